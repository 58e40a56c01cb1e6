using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not safe for forms on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENMEFEN.Tests
{
    /// <summary>
    /// Runs stubs/meter.py on a pseudo-terminal for one test, and points GlobalClass at it the
    /// way the interface screen's Accept does.
    /// </summary>
    sealed class Meter : IDisposable
    {
        public const string Port = "/dev/ttyUSB9";
        public const int TcpPort = 15020;
        private Process process;
        private List<string> lines = new List<string>();

        public Meter(params string[] registers)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs/meter.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            ProcessStartInfo start = new ProcessStartInfo("python3", root + "/stubs/meter.py " + Port + " --tcp " + TcpPort + " " + string.Join(" ", registers));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            UI.Pump(() => Logged("meter ready"));
            Link();
        }

        /// <summary>
        /// Shows the main window, which reads App.config, then links to the stand-in.
        /// </summary>
        public FrmMain ShowMain()
        {
            FrmMain main = UI.ShowMain();
            Link();
            return main;
        }

        private static void Link()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            GlobalClass.strIP = null;
            GlobalClass.strPortName = Port;
            GlobalClass.iBaudRate = 9600;
            GlobalClass.iDatabits = 8;
            GlobalClass.strParity = "None";
            GlobalClass.strStopbits = "1";
            GlobalClass.iWritetimeout = 600;
            GlobalClass.iReadtimeout = 600;
            GlobalClass.strAddress = "1";
            GlobalClass.AddressSystem = "十六进制";
            GlobalClass.strLanguage = "zh-CN";
            GlobalClass.FilePath = Path.GetFullPath(@"CExcel\DTS1946-4P.xlsx");
        }

        public bool Logged(string text)
        {
            lock (lines)
            {
                return lines.Any(line => line != null && line.Contains(text));
            }
        }

        /// <summary>
        /// Reads registers through SharingFunction, as the screens do.
        /// </summary>
        public ushort[] Registers(string start, int count)
        {
            ushort[] values = new ushort[count];
            string msg = "";
            Assert.True(SharingFunction.GETorSET(null, 0, Port, 9600, 8, "None", "1", 600, 600, "1", "03", start, ref values, ref msg), msg);
            return values;
        }

        public void Dispose()
        {
            GlobalClass.clsbool.led = false;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            process.Kill();
            process.WaitForExit();
        }
    }

    static class UI
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the message loop until done is true, for 10 s at most.
        /// </summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs action and closes each message box it shows, returning their texts.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add(Get<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        public static FrmMain ShowMain()
        {
            FrmMain main = new FrmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Clicks a menu item of the main window and returns the screen it opens.
        /// </summary>
        public static T Open<T>(FrmMain main, string item) where T : Form
        {
            Get<ToolStripMenuItem>(main, item).PerformClick();
            Pump(() => main.MdiChildren.OfType<T>().Any());
            Application.DoEvents();
            return main.MdiChildren.OfType<T>().Single();
        }

        /// <summary>
        /// Raises the screen's Activated event, as Windows does each time the screen becomes active
        /// again; Mono raises it only when the screen is first shown.
        /// </summary>
        public static void Activate(Form screen)
        {
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { EventArgs.Empty });
        }

        public static DataGridView Grid(Form screen, int sheet)
        {
            return (DataGridView)screen.Controls.Find("dataGridView_" + sheet, true).Single();
        }

        /// <summary>
        /// Column 10 (the value) of each data row, as text.
        /// </summary>
        public static string[] Values(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Skip(1).Select(row => Convert.ToString(row.Cells[10].Value)).ToArray();
        }
    }
}
