using System.IO;
using Xunit;

namespace FENMEFEN.Tests
{
    /// <summary>
    /// The rules the jobs rest on: block splitting and offsets, multiplier text, bit fields, the
    /// byte helpers and the TCP link.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void SettingsUpload_SplitsLongBlockInDecimalAddressingAndParsesMultiplierText()
        {
            // One block of 133 registers (0 to 132) is read as 120 and 13; its last values lie in
            // the second request.
            using (Meter meter = new Meter("0=1234", "130=0xFFFB", "131=0x0001", "132=0xE240"))
            {
                FrmMain main = meter.ShowMain();
                GlobalClass.FilePath = Path.GetFullPath("data/Blocks.xlsx");
                GlobalClass.AddressSystem = "十进制";
                FrmSetup setup = UI.Open<FrmSetup>(main, "TSMI_Setup");

                Assert.Contains("上传完成", UI.Messages(UI.Get<System.Windows.Forms.Button>(setup, "btn_Upload").PerformClick));
                Assert.Equal(new[] { "12.34", "", "-50", "123456" }, UI.Values(UI.Grid(setup, 0)));
            }
        }

        [Fact]
        public void Measuring_ReadsThirdRequestOfLongBlockFromSheetWithoutEndRow()
        {
            // One block of 301 registers (0000 to 012C) is read as 120, 120 and 61; its last value
            // lies in the third request. The sheet has no blank row after its data.
            using (Meter meter = new Meter("0=11", "0x12C=22"))
            {
                FrmMain main = meter.ShowMain();
                GlobalClass.FilePath = Path.GetFullPath("data/Long.xlsx");
                FrmMeasuring measuring = UI.Open<FrmMeasuring>(main, "TSMI_Measuring");
                System.Windows.Forms.DataGridView grid = UI.Grid(measuring, 0);
                UI.Pump(() => grid.RowCount == 4 && grid.Rows[3].Cells[10].Value != null);
                GlobalClass.clsbool.led = false;
                UI.Get<System.Threading.Thread>(measuring, "th").Join(10000);

                Assert.Equal(new[] { "11", "", "22" }, UI.Values(grid));
            }
        }

        [Fact]
        public void Settings_ReadLongBlockAndKeepOtherBitsOfRangeRegister()
        {
            // The same long block, then two bit fields of the register pair 0200-0201: bits 31-28
            // and bits 3-0, the second with an empty multiplier cell. Bit 31 is the top bit of 0201,
            // as on the measuring screen.
            using (Meter meter = new Meter("0=11", "0x12C=22", "0x200=0x1234", "0x201=0x5678"))
            {
                FrmMain main = meter.ShowMain();
                GlobalClass.FilePath = Path.GetFullPath("data/Long.xlsx");
                FrmSetup setup = UI.Open<FrmSetup>(main, "TSMI_Setup");
                System.Windows.Forms.DataGridView grid = UI.Grid(setup, 1);

                Assert.Equal(new[] { "上传完成" }, UI.Messages(UI.Get<System.Windows.Forms.Button>(setup, "btn_Upload").PerformClick));
                Assert.Equal(new[] { "11", "", "22", "5", "4" }, UI.Values(grid));

                grid.Rows[4].Cells[10].Value = "9";
                Assert.Equal(new[] { "下载完成" }, UI.Messages(UI.Get<System.Windows.Forms.Button>(setup, "btn_Download").PerformClick));
                Assert.Equal(new ushort[] { 0x1234, 0x9678 }, meter.Registers("0200", 2));
            }
        }

        [Fact]
        public void ByteHelpers_InvertFENMEFENConverters()
        {
            Assert.Equal(-1234, BaseData.BaseData.ByteToInt16(FENMEFEN.InttoByte(-1234), 0));
            Assert.Equal(54321, BaseData.BaseData.ByteToUInt16(FENMEFEN.InttoByte(54321), 0));
            Assert.Equal(-123456789, BaseData.BaseData.ByteToInt32(FENMEFEN.LongtoByte(-123456789), 0));
            Assert.Equal(50.125f, BaseData.BaseData.ByteToFloatInverse(FENMEFEN.FloattoByte(50.125f), 0));
        }

        [Fact]
        public void TcpLink_ReadsInputRegistersAndDlt645Reply()
        {
            using (Meter meter = new Meter("0x20=0x8001", "0x21=7"))
            {
                short[] values = new short[2];
                string msg = "";
                Assert.True(SharingFunction.GETorSET("127.0.0.1", Meter.TcpPort, null, 0, 0, null, null, 0, 0, "1", "04", "20", ref values, ref msg), msg);
                Assert.Equal(new short[] { -32767, 7 }, values);

                byte[] reply = new byte[12];
                Assert.True(FENMEFEN.DLT645("127.0.0.1", Meter.TcpPort, null, 0, 0, null, null, 0, 0, "1", ref reply, ref msg), msg);
                Assert.True(meter.Logged("command 68010000000000680407212133333333331d16"));
                Assert.Equal(new byte[] { 0x68, 1, 0, 0, 0, 0, 0, 0x68, 0x84, 0, 0x55, 0x16 }, reply);
            }
        }
    }
}
