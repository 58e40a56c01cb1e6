/*
 * Drives the application's forms through their own controls and handlers against the Meter
 * fixture, one test per job. The UI helper opens forms from menu items, finds controls by field
 * name, pumps the message loop and collects the message boxes a click raises. Each test checks
 * what lands on screen, in the GlobalClass settings and in the registers or command log of the
 * Meter. The tests share static GlobalClass state, so each one sets the globals it relies on
 * before acting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FENMEFEN.Tests
{
    /// <summary>
    /// One test a job, through the screens' own handlers, against the meter stand-in.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_ShowsMenuFromLanguageFileAndReadsConfig()
        {
            // Clears the globals the configuration sets, so the values asserted below can only
            // come from reading the configuration at startup.
            GlobalClass.strLanguage = "zh-CN";
            GlobalClass.iBaudRate = 0;
            GlobalClass.strAddress = null;
            FrmMain main = UI.ShowMain();
            try
            {
                Assert.Equal("测量", UI.Get<ToolStripMenuItem>(main, "TSMI_Measuring").Text);
                Assert.Equal("语言设置", UI.Get<ToolStripMenuItem>(main, "TSMI_Language").Text);
                Assert.Equal(9600, GlobalClass.iBaudRate);
                Assert.Equal("1", GlobalClass.strAddress);
                Assert.Equal("/dev/ttyUSB0", GlobalClass.strPortName);
                Assert.Equal(600, GlobalClass.iReadtimeout);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void LanguageMenu_SwitchesTextsReopensInterfaceAndMovesWorkbook()
        {
            using (Meter meter = new Meter())
            {
                FrmMain main = meter.ShowMain();
                // Switching to English rebuilds the menu texts, reopens the interface screen as an
                // MDI child and points the workbook path at the EExcel folder.
                UI.Get<ToolStripMenuItem>(main, "TSMI_EN").PerformClick();
                Application.DoEvents();
                Assert.Equal("Measuring", UI.Get<ToolStripMenuItem>(main, "TSMI_Measuring").Text);
                Assert.Equal("Accept", UI.Get<Button>(main.MdiChildren.OfType<FrmSerial>().Single(), "btn_Accept").Text);
                Assert.False(UI.Get<Panel>(main, "panel1").Visible);
                Assert.Contains("EExcel", GlobalClass.FilePath);
                Assert.True(File.Exists(GlobalClass.FilePath));

                // Switching back proves that the texts and the workbook folder follow the current
                // language in both directions.
                UI.Get<ToolStripMenuItem>(main, "TSMI_CN").PerformClick();
                Assert.Equal("测量", UI.Get<ToolStripMenuItem>(main, "TSMI_Measuring").Text);
                Assert.Contains("CExcel", GlobalClass.FilePath);
            }
        }

        [Fact]
        public void InterfaceAccept_StoresLinkSettingsAndWorkbook()
        {
            using (Meter meter = new Meter())
            {
                FrmSerial serial = UI.Open<FrmSerial>(meter.ShowMain(), "TSMI_Interface");
                UI.Get<ComboBox>(serial, "cbo_PortName").SelectedItem = Meter.Port;
                UI.Get<ComboBox>(serial, "cbo_BaudRate").Text = "19200";
                UI.Get<ComboBox>(serial, "cbo_Parity").Text = "Even";
                UI.Get<ComboBox>(serial, "cbo_DataBits").Text = "7";
                UI.Get<ComboBox>(serial, "cbo_StopBits").Text = "2";
                UI.Get<NumericUpDown>(serial, "nud_WriteTimeOut").Value = 800;
                UI.Get<NumericUpDown>(serial, "nud_ReadTimeOut").Value = 900;
                UI.Get<ComboBox>(serial, "cbo_AddressSystem").SelectedIndex = 1;
                UI.Get<ComboBox>(serial, "cbo_Meter").SelectedIndex = 1;
                // Activating the form before clicking runs its Activated handler, which the accept
                // step depends on.
                UI.Activate(serial);
                Button accept = UI.Get<Button>(serial, "btn_Accept");

                Assert.Equal(new[] { "串口设置成功" }, UI.Messages(accept.PerformClick));
                Assert.Equal(Meter.Port, GlobalClass.strPortName);
                Assert.Equal(19200, GlobalClass.iBaudRate);
                Assert.Equal("Even", GlobalClass.strParity);
                Assert.Equal(7, GlobalClass.iDatabits);
                Assert.Equal("2", GlobalClass.strStopbits);
                Assert.Equal(800, GlobalClass.iWritetimeout);
                Assert.Equal(900, GlobalClass.iReadtimeout);
                Assert.Equal("十进制", GlobalClass.AddressSystem);
                // The workbook path is resolved against the current directory at the time of
                // accept.
                Assert.Equal(Path.GetFullPath(@"CExcel\DTSF1946-4P.xlsx"), GlobalClass.FilePath);

                // Moving the current directory away makes the relative workbook path point at a
                // file that does not exist, so the same click now reports the missing file.
                Directory.SetCurrentDirectory(Path.GetTempPath());
                Assert.Equal(new[] { "文件不存在，请重新选择" }, UI.Messages(accept.PerformClick));
            }
        }

        [Fact]
        public void InterfaceManualAddress_SetsMeterAddress()
        {
            using (Meter meter = new Meter())
            {
                FrmSerial serial = UI.Open<FrmSerial>(meter.ShowMain(), "TSMI_Interface");
                UI.Get<NumericUpDown>(serial, "num_Address").Value = 17;
                Assert.Equal(new[] { "地址设置成功" }, UI.Messages(UI.Get<Button>(serial, "button2").PerformClick));
                Assert.Equal("17", GlobalClass.strAddress);
            }
        }

        [Fact]
        public void Measuring_PollsAndDecodesRegistersAndShowsHeartbeat()
        {
            // The register words map to the expected strings. 2305 becomes 230.5, 0xFF6A read as
            // signed is −150 and gives −1.50, 0x0203 splits into bytes 2 and 3, registers 4–5 join
            // into 0x12D687 = 1234567, and registers 8–9 join into 0x1E240 = 123456, shown as
            // 1234.56.
            using (Meter meter = new Meter("0=2305", "1=0xFF6A", "2=0x0203", "4=0x0012", "5=0xD687", "6=0x4248", "7=0x8000", "8=1", "9=0xE240", "10=0x00A1"))
            {
                FrmMeasuring measuring = UI.Open<FrmMeasuring>(meter.ShowMain(), "TSMI_Measuring");
                DataGridView grid = UI.Grid(measuring, 0);
                // Waits until the last grid row is filled and the heartbeat label has turned Lime,
                // so at least one full poll has finished.
                UI.Pump(() => grid.Rows[10].Cells[10].Value != null && UI.Get<Label>(measuring, "lbl_Heartbeat").ForeColor == System.Drawing.Color.Lime);
                Thread polling = UI.Get<Thread>(measuring, "th");
                UI.Activate(measuring);
                // Activating the form a second time must reuse the running polling thread and the
                // same grid rather than starting new ones.
                Assert.Same(polling, UI.Get<Thread>(measuring, "th"));
                Assert.Same(grid, UI.Grid(measuring, 0));
                // Clears the shared flag and waits up to 10 s for the polling thread, so the
                // values are read after polling has stopped.
                GlobalClass.clsbool.led = false;
                polling.Join(10000);

                Assert.Equal("测量数据", UI.Get<TabControl>(measuring, "tb").TabPages[0].Text);
                Assert.Equal("数值", grid.Rows[0].Cells[10].Value);
                Assert.Equal(new[] { "230.5", "-1.50", "2", "3", "", "1234567", "50.13", "1234.56", "1", "10" }, UI.Values(grid));
                Assert.Equal(System.Drawing.Color.Lime, UI.Get<Label>(measuring, "lbl_Heartbeat").ForeColor);
            }
        }

        [Fact]
        public void SettingsUpload_ShowsMeterParameters()
        {
            // The upload shows 0x0A05 as 10 and 5, joins 0x104–0x105 into 0x186A0 = 100000, and
            // shows register 0x106 as 0 and 3. The blank row stands for the unset register 0x103.
            using (Meter meter = new Meter("0x100=1", "0x101=40000", "0x102=0x0A05", "0x104=1", "0x105=0x86A0", "0x106=0x5A30"))
            {
                FrmSetup setup = UI.Open<FrmSetup>(meter.ShowMain(), "TSMI_Setup");
                Assert.Equal("参数设置", UI.Get<TabControl>(setup, "tb").SelectedTab.Text);

                Assert.Contains("上传完成", UI.Messages(UI.Get<Button>(setup, "btn_Upload").PerformClick));
                UI.Activate(setup);
                Assert.Equal(new[] { "1", "40000", "10", "5", "", "100000", "0", "3" }, UI.Values(UI.Grid(setup, 1)));
            }
        }

        [Fact]
        public void SettingsDownload_WritesEditedValuesAndRefusesText()
        {
            using (Meter meter = new Meter("0x100=1", "0x101=40000", "0x102=0x0A05", "0x104=1", "0x105=0x86A0", "0x106=0x5A30"))
            {
                FrmSetup setup = UI.Open<FrmSetup>(meter.ShowMain(), "TSMI_Setup");
                DataGridView grid = UI.Grid(setup, 1);
                UI.Messages(UI.Get<Button>(setup, "btn_Upload").PerformClick);
                // Row 0 is the header, so the edits fill rows 1–8. The null stays on the blank
                // row.
                string[] edits = { "7", "1200", "20", "30", null, "250000", "1", "9" };
                for (int row = 0; row < edits.Length; row++)
                {
                    grid.Rows[row + 1].Cells[10].Value = edits[row];
                }
                Button download = UI.Get<Button>(setup, "btn_Download");

                Assert.Equal(new[] { "下载完成" }, UI.Messages(download.PerformClick));
                // 20 and 30 pack into 0x141E as high and low bytes, and 250000 = 0x3D090 splits
                // into 0x0003 and 0xD090.
                ushort[] written = { 7, 1200, 0x141E, 0, 0x0003, 0xD090, 0x5A91 };
                Assert.Equal(written, meter.Registers("0100", 7));

                grid.Rows[2].Cells[10].Value = "abc";
                // With row 2 unparseable, the valid 9 in row 1 must not reach the meter either,
                // which shows every value is parsed before any register is written.
                grid.Rows[1].Cells[10].Value = "9";
                Assert.Equal(new[] { "输入字符串的格式不正确" }, UI.Messages(download.PerformClick));
                Assert.Equal(written, meter.Registers("0100", 7));

                grid.Rows[2].Cells[10].Value = "1200";
                // Addressing unit 2 with a 100 ms read timeout gets no acknowledgement, and the
                // form reports failure instead of hanging.
                GlobalClass.strAddress = "2";
                GlobalClass.iReadtimeout = 100;
                Assert.Equal(new[] { "失败" }, UI.Messages(download.PerformClick));
            }
        }

        [Fact]
        public void Calibration_ReadsAndSetsClockAndClearsEnergy()
        {
            // These three words read back as 2024-03-05 08:07:09, because 0x1803 gives 24 and 3,
            // 0x0508 gives 5 and 8, and 0x0709 gives 7 and 9.
            using (Meter meter = new Meter("0x6B4=0x1803", "0x6B5=0x0508", "0x6B6=0x0709"))
            {
                FrmCalibr calibr = UI.Open<FrmCalibr>(meter.ShowMain(), "TSMI_Calibr");
                TextBox time = UI.Get<TextBox>(calibr, "textBox1");
                Button read = UI.Get<Button>(calibr, "btn_Read");

                Assert.Empty(UI.Messages(read.PerformClick));
                Assert.Equal("2024-03-05 08:07:09", time.Text);

                time.Text = "2025-12-31 23:59:58";
                Assert.Empty(UI.Messages(UI.Get<Button>(calibr, "btn_TimeCal").PerformClick));
                // Setting the time returns before the frame reaches the meter, so the test pumps
                // until the Meter logs the command and only then reads the clock back.
                UI.Pump(() => meter.Logged("command 0ea502190c1f173b3a"));
                time.Text = "";
                read.PerformClick();
                Assert.Equal("2025-12-31 23:59:58", time.Text);

                Assert.Empty(UI.Messages(UI.Get<Button>(calibr, "btn_Engeryclear").PerformClick));
                Assert.True(meter.Logged("command 0ea778000000002100"));
            }
        }

        [Fact]
        public void Help_ShowsInstrumentVersion()
        {
            using (new Meter())
            {
                FrmHelp help = new FrmHelp();
                TextBox version = UI.Get<TextBox>(help, "txt_MainVersion");
                int writer = 0;
                // Records which thread writes the version text, so the test can require that the
                // write is marshalled onto the UI thread.
                version.TextChanged += (sender, e) => writer = Thread.CurrentThread.ManagedThreadId;
                help.Show();
                UI.Pump(() => version.Text != "");
                Assert.Equal("METER V1.00", version.Text.Trim());
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, writer);
                Assert.Equal("仪表版本", UI.Get<Label>(help, "label2").Text);
            }
        }

        [Fact]
        public void EnterCalibration_SendsCommandFrameAndFailsWithoutReply()
        {
            using (Meter meter = new Meter())
            {
                string msg = "";
                Assert.True(FENMEFEN.SetEnterCalibration(null, 0, Meter.Port, 9600, 8, "None", "1", 600, 600, "1", ref msg), msg);
                Assert.True(meter.Logged("command 0eaa005555555555555555"));

                Stopwatch watch = Stopwatch.StartNew();
                // Unit 2 gets no answer, and the 600 ms read timeout must end the call within 1.5
                // s with a message starting with Timeout.
                Assert.False(FENMEFEN.SetEnterCalibration(null, 0, Meter.Port, 9600, 8, "None", "1", 600, 600, "2", ref msg));
                Assert.InRange(watch.ElapsedMilliseconds, 0, 1500);
                Assert.StartsWith("Timeout", msg);
            }
        }
    }
}
