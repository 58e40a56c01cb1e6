/*
 * Main MDI window of the application. Each menu command opens one of four child forms (interface,
 * measuring, setup, calibration), shown maximized without a control box, and hides the start
 * panel. Each child is kept in a field and reused until it is disposed. Measuring and setup open
 * only when GlobalClass.FilePath names an existing file that can be opened exclusively. Switching
 * language re-reads all menu text from the Ini file for that language and swaps the CExcel/EExcel
 * folder in FilePath. It then closes every child and reopens a fresh interface form. The forms
 * share state through GlobalClass fields, mainly FormType, clsbool.StrValue, clsbool.led, blRTU
 * and strLanguage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using Language;
using System.Linq;

namespace FENMEFEN
{
    /// <summary>
    /// 主窗体的类
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Recreated on every SetMultiLanguage call from the current GlobalClass.strLanguage, so it
        /// always reads the language file selected last.
        /// </summary>
        private Ini ini;
        #region "变量定义"
        /// <summary>
        /// Null until SetMultiLanguage reads it; this is the text shown when measuring or setup is
        /// refused because the file check fails.
        /// </summary>
        private string PleaseSelectTheFileFirst;

        private string file;
        #endregion
        #region "构造函数"
        /// <summary>
        /// Sets the thread's UI culture from the configured language before the menu checks and
        /// text are applied.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            // 检测读取到的配置文件
            switch (GlobalClass.strLanguage.ToLower())
            {
                // The match here ignores case, so "ZH-CN" also lands in this case, and the
                // configured string itself is used as the culture name; any value other than the
                // two known names falls back to en-US.
                case "zh-cn":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GlobalClass.strLanguage);
                    break;
                case "en-us":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    break;
                default:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    break;
            }

            //初始化窗体子控件
            InitializeComponent2();
        }



        /// <summary>
        /// 为客户端窗体构造函数窗体程序中所有子控件添加初始化数据信息
        /// </summary>
        private void InitializeComponent2()
        {
            //修改语系选项
            switch (GlobalClass.strLanguage)
            {
                // This match is case-sensitive; any other value checks the English item. The
                // designer leaves both items unchecked, so this sets the initial check.
                case "zh-CN":
                    this.TSMI_CN.Checked = true;
                    break;
                case "en-US":
                    this.TSMI_EN.Checked = true;
                    break;
                default:
                    this.TSMI_EN.Checked = true;
                    break;
            }
            // Menu text is loaded here and loaded again in FrmMain_Load at 256.
            this.SetMultiLanguage();
        }
        #endregion
        #region "窗体加载卸载时发生的事件"

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The property is static, so this turns off the cross-thread check for the whole
            // application, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            //初始化字体
            this.Font = new System.Drawing.Font(this.Font.FontFamily, 9F, Font.Style);

            // Menu text is read again before GlobalClass.ReadConfig runs, so it uses the language
            // value held before that call.
            SetMultiLanguage();
            GlobalClass.ReadConfig();
        }
        #endregion

        /// <summary>
        /// Child form cache: each field stays null until its menu item is first used, and is
        /// rebuilt whenever the form has been disposed, for example after FormType closes it.
        /// </summary>
        private FrmMeasuring frmmeas;
        private FrmSerial frmsp;
        private FrmSetup frmset;
        private FrmPassWord frmPassWord;
        private FrmCalibr frmcalibr;



        #region "菜单单击事件"

        /// <summary>
        /// 所有状态的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSMI_Serial_Click(object sender, EventArgs e)
        {
            // Any exception while opening a child is shown to the user as its full text instead of
            // being rethrown.
            try
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;

                // One handler serves TSMI_Serial, TSMI_Interface, TSMI_Measuring, TSMI_Setup and
                // TSMI_Calibr, split by the sender's Name. The name "TSMI_Serial" matches no case,
                // so clicking that top-level item does nothing here.
                switch (item.Name)
                {
                    case "TSMI_Interface":
                        // FormType records the active child: 0 interface, 1 measuring, 2 setup, 3
                        // calibration.
                        GlobalClass.FormType = 0;
                        GlobalClass.clsbool.StrValue = false;
                        GlobalClass.clsbool.led = false;
                        // Both branches apply the same MDI settings before Show, so a reused form
                        // comes back maximized and inside this window just like a new one.
                        if (frmsp == null || frmsp.IsDisposed)
                        {
                            frmsp = new FrmSerial();
                            frmsp.MdiParent = this;
                            frmsp.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                            frmsp.ControlBox = false;
                            frmsp.Height = this.Height;
                            frmsp.Show();
                        }
                        else
                        {
                            frmsp.MdiParent = this;
                            frmsp.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                            frmsp.ControlBox = false;
                            frmsp.Height = this.Height;
                            frmsp.Show();
                        }
                        // panel1 holds the start picture; it is hidden so it does not sit over the
                        // child form.
                        this.panel1.Visible = false;
                        break;
                    case "TSMI_Measuring":
                        // StrValue is set before the file check, so it stays true even when the
                        // request is refused. led and FormType change only on success.
                        GlobalClass.clsbool.StrValue = true;
                        // All four checks must pass. For example, a file held open by another
                        // program fails the exclusive open in IsFileInUse and produces the message
                        // instead of the form.
                        if (GlobalClass.FilePath != null && GlobalClass.FilePath != "" && System.IO.File.Exists(GlobalClass.FilePath) && IsFileInUse(GlobalClass.FilePath) == false)
                        {
                            GlobalClass.clsbool.led = true;
                            GlobalClass.FormType = 1;
                            if (frmmeas == null || frmmeas.IsDisposed)
                            {
                                frmmeas = new FrmMeasuring();
                                frmmeas.MdiParent = this;
                                frmmeas.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                                frmmeas.ControlBox = false;
                                frmmeas.Height = this.Height;
                                frmmeas.Show();
                            }
                            else
                            {
                                frmmeas.MdiParent = this;
                                frmmeas.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                                frmmeas.ControlBox = false;
                                frmmeas.Height = this.Height;
                                frmmeas.Show();
                            }
                            this.panel1.Visible = false;
                        }
                        else
                        {
                            MessageBox.Show(PleaseSelectTheFileFirst);
                        }
                        break;
                    case "TSMI_Setup":
                        // Both flags are cleared even when the file check then fails. FormType
                        // changes only when the form actually opens.
                        GlobalClass.clsbool.StrValue = false;
                        GlobalClass.clsbool.led = false;
                        if (GlobalClass.FilePath != null && GlobalClass.FilePath != "" && System.IO.File.Exists(GlobalClass.FilePath) && IsFileInUse(GlobalClass.FilePath) == false)
                        {
                            GlobalClass.FormType = 2;

                            if (frmset == null || frmset.IsDisposed)
                            {
                                frmset = new FrmSetup();
                                frmset.MdiParent = this;
                                frmset.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                                frmset.ControlBox = false;
                                frmset.Height = this.Height;
                                frmset.Show();
                            }
                            else
                            {
                                frmset.MdiParent = this;
                                frmset.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                                frmset.ControlBox = false;
                                frmset.Height = this.Height;
                                frmset.Show();
                            }
                            this.panel1.Visible = false;
                        }
                        else
                        {
                            MessageBox.Show(PleaseSelectTheFileFirst);
                        }
                        break;
                    case "TSMI_Calibr":
                        // Calibration needs no file check and opens whatever the state of
                        // FilePath.
                        GlobalClass.FormType = 3;
                        GlobalClass.clsbool.StrValue = false;
                        GlobalClass.clsbool.led = false;
                        if (frmcalibr == null || frmcalibr.IsDisposed)
                        {
                            frmcalibr = new FrmCalibr();
                            frmcalibr.MdiParent = this;
                            frmcalibr.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                            frmcalibr.ControlBox = false;
                            frmcalibr.Height = this.Height;
                            frmcalibr.Show();
                        }
                        else
                        {
                            frmcalibr.MdiParent = this;
                            frmcalibr.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                            frmcalibr.ControlBox = false;
                            frmcalibr.Height = this.Height;
                            frmcalibr.Show();
                        }
                        this.panel1.Visible = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void TSMI_EN_Click(object sender, EventArgs e)
        {
            // Menu text is updated at once. Open children are not relabelled; FormType closes them
            // and opens a new interface form instead.
            GlobalClass.strLanguage = "en-US";
            this.SetMultiLanguage();
            this.TSMI_EN.Checked = true;
            this.TSMI_CN.Checked = false;
            FormType();
        }

        private void TSMI_CN_Click(object sender, EventArgs e)
        {
            // Same sequence as the English item, but with the Chinese language and the check marks
            // the other way round.
            GlobalClass.strLanguage = "zh-CN";
            this.SetMultiLanguage();
            this.TSMI_CN.Checked = true;
            this.TSMI_EN.Checked = false;
            FormType();
        }
        #endregion

        #region 判断文件是否被使用
        /// <summary> 
        /// 判断文件是否被使用
        /// </summary> 
        /// <param name="fileName">文件名路径</param> 
        /// <returns></returns> 
        public static bool IsFileInUse(string fileName)
        {
            // Starts as true, so any failure to open the file counts as in use.
            bool inUse = true;

            if (System.IO.File.Exists(fileName))
            {
                System.IO.FileStream fs = null;
                try
                {
                    // FileShare.None succeeds only when no other handle to the file is open. Any
                    // exception, such as a sharing violation or denied access, leaves inUse true.
                    fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);

                    inUse = false;
                }
                catch (Exception ex)
                {
                    // The reason is only written to the console; callers see just the boolean.
                    Console.WriteLine(ex.Message.ToString());
                }
                finally
                {
                    // The handle is closed at once so that the check itself does not keep the file
                    // locked.
                    if (fs != null)
                        fs.Close();
                }
                return inUse;//true表示正在使用,false没有使用
            }
            else
            {//文件不存在
                // A missing file reports false. Both callers test File.Exists first, so this
                // branch does not decide their result.
                return false;
            }
        }
        #endregion

        #region 格式化窗体
        private void FormType()
        {
            // 如果FilePath存在档案的话开始判断
            if (GlobalClass.FilePath.Contains(@"\"))
            {
                if (GlobalClass.strLanguage == "en-US")
                {
                    if (GlobalClass.FilePath.Contains(@"CExcel"))
                    {
                        GlobalClass.FilePath = GlobalClass.FilePath.Replace("CExcel", "EExcel");
                    }
                }
                else if (GlobalClass.strLanguage == "zh-CN")
                {
                    if (GlobalClass.FilePath.Contains(@"EExcel"))
                    {
                        GlobalClass.FilePath = GlobalClass.FilePath.Replace("EExcel", "CExcel");
                    }
                }
            }
            // Close disposes a shown modeless form, so after these four calls every cached child
            // reports IsDisposed.
            if (frmsp != null && !frmsp.IsDisposed)
            {
                frmsp.Close();
            }

            if (frmmeas != null && !frmmeas.IsDisposed)
            {
                frmmeas.Close();
            }

            if (frmset != null && !frmset.IsDisposed)
            {
                frmset.Close();
            }

            if (frmcalibr != null && !frmcalibr.IsDisposed)
            {
                frmcalibr.Close();
            }

            // Resets the shared state to the same values the interface menu item sets.
            GlobalClass.FormType = 0;
            GlobalClass.clsbool.StrValue = false;
            GlobalClass.clsbool.led = false;

            // After the closes above, this branch builds a new FrmSerial, and that form loads
            // under the new language.
            if (frmsp == null || frmsp.IsDisposed)
            {
                frmsp = new FrmSerial();
                frmsp.MdiParent = this;
                frmsp.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                frmsp.ControlBox = false;
                frmsp.Height = this.Height;
                frmsp.Show();
            }
            else
            {
                frmsp.MdiParent = this;
                frmsp.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                frmsp.ControlBox = false;
                frmsp.Height = this.Height;
                frmsp.Show();
            }
            this.panel1.Visible = false;
        }
        #endregion

        #region "修改多语言"

        /// <summary>
        /// 动态修改该窗体的多语言
        /// </summary>
        private void SetMultiLanguage()
        {
            try
            {
                // The language name picks the Ini file. Each text below comes from a section and
                // key in that file.
                ini = new Ini(GlobalClass.strLanguage);
                this.TSMI_Language.Text = this.ini.ReadValue("Main", "LanguageSetting");
                this.TSMI_Serial.Text = this.ini.ReadValue("Main", "Serial");
                this.TSMI_Measuring.Text = this.ini.ReadValue("Main", "Measuring");
                this.TSMI_Setup.Text = this.ini.ReadValue("Main", "Setup");
                this.TSMI_Calibr.Text = this.ini.ReadValue("Main", "Calibration");
                this.TSMI_Help.Text = this.ini.ReadValue("Main", "Help");
                this.TSMI_CN.Text = this.ini.ReadValue("Main", "Chinese");
                this.TSMI_EN.Text = this.ini.ReadValue("Main", "English");
                this.TSMI_Protocol.Text = this.ini.ReadValue("Main", "Protocol");
                this.TSMI_Interface.Text = this.ini.ReadValue("Main", "Interface");

                this.PleaseSelectTheFileFirst = this.ini.ReadValue("Main", "PleaseSelectTheFileFirst");

                file = this.ini.ReadValue("Serial", "File");
            }
            catch (Exception ex)
            {
                // Errors are only logged. Items assigned before the failure keep their new text,
                // while the later ones keep their old text.
                BaseData.BaseData.WriteLog(GlobalClass.blWriteLog, "FrmMain:SetMultiLanguage():" + ex.ToString());
            }
        }
        #endregion

        private void TSMI_TCP_Click(object sender, EventArgs e)
        {
            // Each item checks itself and unchecks the other, so exactly one stays checked, the
            // one that blRTU names. TSMI_TCP is hidden in the designer, so RTU is the only item the
            // menu shows.
            this.TSMI_TCP.Checked = true;
            this.TSMI_RTU.Checked = !TSMI_TCP.Checked;
            GlobalClass.blRTU = false;
        }

        private void TSMI_RTU_Click(object sender, EventArgs e)
        {
            this.TSMI_RTU.Checked = true;
            this.TSMI_TCP.Checked = !TSMI_RTU.Checked;
            GlobalClass.blRTU = true;
        }

        private void TSMI_Help_Click(object sender, EventArgs e)
        {
            // A new help dialog is created on each click and shown modally, outside the MDI
            // children.
            FrmHelp help = new FrmHelp();
            help.ShowDialog();
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.Menu = new System.Windows.Forms.MenuStrip();
            this.TSMI_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_CN = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_EN = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Serial = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Protocol = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_RTU = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMI_TCP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMI_Interface = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Measuring = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Setup = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Calibr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMI_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Menu.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Menu
            // 
            this.Menu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Language,
            this.TSMI_Serial,
            this.TSMI_Measuring,
            this.TSMI_Setup,
            this.TSMI_Calibr,
            this.toolStripMenuItem1,
            this.TSMI_Help});
            this.Menu.Location = new System.Drawing.Point(0, 0);
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(945, 25);
            this.Menu.TabIndex = 3;
            this.Menu.Text = "menuStrip1";
            // 
            // TSMI_Language
            // 
            this.TSMI_Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_CN,
            this.TSMI_EN});
            this.TSMI_Language.Name = "TSMI_Language";
            this.TSMI_Language.Size = new System.Drawing.Size(68, 21);
            this.TSMI_Language.Text = "语言设置";
            // 
            // TSMI_CN
            // 
            this.TSMI_CN.Name = "TSMI_CN";
            this.TSMI_CN.Size = new System.Drawing.Size(100, 22);
            this.TSMI_CN.Text = "中文";
            this.TSMI_CN.Click += new System.EventHandler(this.TSMI_CN_Click);
            // 
            // TSMI_EN
            // 
            this.TSMI_EN.Name = "TSMI_EN";
            this.TSMI_EN.Size = new System.Drawing.Size(100, 22);
            this.TSMI_EN.Text = "英文";
            this.TSMI_EN.Click += new System.EventHandler(this.TSMI_EN_Click);
            // 
            // TSMI_Serial
            // 
            this.TSMI_Serial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Protocol,
            this.toolStripSeparator2,
            this.TSMI_Interface});
            this.TSMI_Serial.Name = "TSMI_Serial";
            this.TSMI_Serial.Size = new System.Drawing.Size(44, 21);
            this.TSMI_Serial.Text = "连接";
            this.TSMI_Serial.Click += new System.EventHandler(this.TSMI_Serial_Click);
            // 
            // TSMI_Protocol
            // 
            this.TSMI_Protocol.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_RTU,
            this.toolStripSeparator1,
            this.TSMI_TCP});
            this.TSMI_Protocol.Name = "TSMI_Protocol";
            this.TSMI_Protocol.Size = new System.Drawing.Size(100, 22);
            this.TSMI_Protocol.Text = "协议";
            // 
            // TSMI_RTU
            // 
            this.TSMI_RTU.Checked = true;
            this.TSMI_RTU.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMI_RTU.Name = "TSMI_RTU";
            this.TSMI_RTU.Size = new System.Drawing.Size(154, 22);
            this.TSMI_RTU.Text = "Modbus-RTU";
            this.TSMI_RTU.Click += new System.EventHandler(this.TSMI_RTU_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // TSMI_TCP
            // 
            this.TSMI_TCP.Name = "TSMI_TCP";
            this.TSMI_TCP.Size = new System.Drawing.Size(154, 22);
            this.TSMI_TCP.Text = "Modbus-TCP";
            this.TSMI_TCP.Visible = false;
            this.TSMI_TCP.Click += new System.EventHandler(this.TSMI_TCP_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(97, 6);
            // 
            // TSMI_Interface
            // 
            this.TSMI_Interface.Name = "TSMI_Interface";
            this.TSMI_Interface.Size = new System.Drawing.Size(100, 22);
            this.TSMI_Interface.Text = "接口";
            this.TSMI_Interface.Click += new System.EventHandler(this.TSMI_Serial_Click);
            // 
            // TSMI_Measuring
            // 
            this.TSMI_Measuring.Name = "TSMI_Measuring";
            this.TSMI_Measuring.Size = new System.Drawing.Size(44, 21);
            this.TSMI_Measuring.Text = "测量";
            this.TSMI_Measuring.Click += new System.EventHandler(this.TSMI_Serial_Click);
            // 
            // TSMI_Setup
            // 
            this.TSMI_Setup.Name = "TSMI_Setup";
            this.TSMI_Setup.Size = new System.Drawing.Size(44, 21);
            this.TSMI_Setup.Text = "设置";
            this.TSMI_Setup.Click += new System.EventHandler(this.TSMI_Serial_Click);
            // 
            // TSMI_Calibr
            // 
            this.TSMI_Calibr.Name = "TSMI_Calibr";
            this.TSMI_Calibr.Size = new System.Drawing.Size(44, 21);
            this.TSMI_Calibr.Text = "校准";
            this.TSMI_Calibr.Click += new System.EventHandler(this.TSMI_Serial_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(12, 21);
            // 
            // TSMI_Help
            // 
            this.TSMI_Help.Name = "TSMI_Help";
            this.TSMI_Help.Size = new System.Drawing.Size(44, 21);
            this.TSMI_Help.Text = "帮助";
            this.TSMI_Help.Click += new System.EventHandler(this.TSMI_Help_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(1, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(944, 637);
            this.panel1.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(814, 530);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(130, 107);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(945, 663);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Menu);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DTSF1946-4p，DTS1946-4p";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Serial;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Protocol;
        private System.Windows.Forms.ToolStripMenuItem TSMI_RTU;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem TSMI_TCP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Interface;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Measuring;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Setup;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Calibr;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Language;
        private System.Windows.Forms.ToolStripMenuItem TSMI_CN;
        private System.Windows.Forms.ToolStripMenuItem TSMI_EN;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Help;
        private System.Windows.Forms.Panel panel1;
        private PictureBox pictureBox1;

        private System.ComponentModel.IContainer components = null;
    }
}
