/*
 * Collects the connection settings (meter type, address base, serial or network parameters, and
 * meter address) and copies each choice into static GlobalClass fields that other code reads. The
 * constructor builds the controls and then fills every caption and message from a language ini via
 * ModifyLanguage. Load sets the serial defaults and keeps only the serial tab or only the network
 * tab, depending on GlobalClass.blRTU. Activated reloads the captions each time the form gains
 * focus. The serial accept button also builds the spreadsheet path from the localized "File" value
 * and the meter name, then checks it with IsFileInUse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseData;
using System.IO;

namespace FENMEFEN
{
    /// <summary>
    /// 串口界面
    /// </summary>
    public partial class FrmSerial : System.Windows.Forms.Form
    {
        #region 字段
        Language.Ini ini;
        /// <summary>
        /// Localized captions that become the two address-base entries, so
        /// GlobalClass.AddressSystem receives one of these strings and not a fixed token.
        /// </summary>
        string Hex = null;
        string Dec = null;
        string AddSet;
        string PortSet;
        /// <summary>
        /// Folder part of the spreadsheet path built in btn_Accept_Click, read from the ini like
        /// the messages.
        /// </summary>
        string file;
        string TheFileDoesNotExistPleaseSelectItAgain;
        string TheFileIsInUsePleaseCloseItFirst;
        string NoFileSelected;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSerial()
        {
            InitializeComponent();
            this.ModifyLanguage();
        }


        #region 修改语言
        /// <summary>
        /// 修改语言
        /// </summary>
        private void ModifyLanguage()
        {
            try
            {
                // If the ini cannot be opened or a key read throws, the exception is shown and
                // every later caption keeps its previous text.
                ini = new Language.Ini(GlobalClass.strLanguage);
                this.tabPage1.Text = ini.ReadValue("Serial", "Port");
                this.lbl_Choice.Text = ini.ReadValue("Serial", "SelectInstrumentType");
                this.lbl_Address.Text = ini.ReadValue("Serial", "AddressIntoTheSystem");
                this.Hex = ini.ReadValue("Serial", "Hexadecimal");
                this.Dec = ini.ReadValue("Serial", "Decimalism");
                // Refilling replaces the designer's items with Hex at index 0 and Dec at index 1.
                // Setting Text selects the matching item, because the list is DropDownList.
                this.cbo_AddressSystem.Items.Clear();
                this.cbo_AddressSystem.Items.Add(this.Hex);
                this.cbo_AddressSystem.Items.Add(this.Dec);
                this.cbo_AddressSystem.Text = this.Hex;
                this.lbl_PortName.Text = ini.ReadValue("Serial", "PortName");
                this.lbl_BaudRate.Text = ini.ReadValue("Serial", "BaudRate");
                this.lbl_Parity.Text = ini.ReadValue("Serial", "Parity");
                this.lbl_DataBits.Text = ini.ReadValue("Serial", "DataBits");
                this.lbl_StopBits.Text = ini.ReadValue("Serial", "StopBits");
                this.lbl_WriteTimeOut.Text = ini.ReadValue("Serial", "WriteTimeout");
                this.lbl_ReadTimeOut.Text = ini.ReadValue("Serial", "ReadTimeout");
                this.btn_Accept.Text = ini.ReadValue("Serial", "Accept");
                this.groupBox2.Text = ini.ReadValue("Serial", "InstrumentAddress");
                this.tabPage3.Text = ini.ReadValue("Serial", "ManualSetup");
                this.button2.Text = ini.ReadValue("Serial", "ManualSetup");
                PortSet = ini.ReadValue("Serial", "SerialPortSetUpSuccessfully");
                AddSet = ini.ReadValue("Serial", "AddressSetSuccessfully");
                file = ini.ReadValue("Serial", "File");
                this.lbl_PortName.Text = ini.ReadValue("Serial", "PortName");
                this.lbl_BaudRate.Text = ini.ReadValue("Serial", "BaudRate");
                this.lbl_Parity.Text = ini.ReadValue("Serial", "Parity");
                this.lbl_DataBits.Text = ini.ReadValue("Serial", "DataBits");
                this.lbl_StopBits.Text = ini.ReadValue("Serial", "StopBits");
                TheFileDoesNotExistPleaseSelectItAgain = ini.ReadValue("Serial", "TheFileDoesNotExistPleaseSelectItAgain");
                TheFileIsInUsePleaseCloseItFirst = ini.ReadValue("Serial", "TheFileIsInUsePleaseCloseItFirst");
                this.btn_SelectFile.Text = ini.ReadValue("Serial", "SelectFile");
                NoFileSelected = ini.ReadValue("Serial", "NoFileSelected");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        #region 加载
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSerial_Load(object sender, EventArgs e)
        {
            this.MaximizeBox = true;//开启最大化按钮
            // This is a static switch, so it turns off the cross-thread check for every control in
            // the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;//标志位  
            try

            {
                // Selects the first meter, which names the spreadsheet file btn_Accept_Click looks
                // for.
                this.cbo_Meter.SelectedIndex = 0;
                //初始化串口设置
                this.cbo_BaudRate.Text = "9600";
                // Each text matches an entry in the designer's list for that combo, so each one
                // becomes the selected item.
                this.cbo_DataBits.Text = "8";
                this.cbo_Parity.Text = "None";
                this.cbo_StopBits.Text = "1";
                //加载串口列表
                this.cbo_PortName.DataSource = BaseData.BaseData.GetSerialPort();
                //自动扫描暂时隐藏
                if (this.tabControl2.Contains(this.tabPage4))
                {
                    // The auto-scan tab is removed on every load, which leaves only manual address
                    // entry.
                    this.tabControl2.TabPages.Remove(this.tabPage4);
                }
                // Exactly one connection tab stays: serial when blRTU is true, network otherwise,
                // so only one of the two accept handlers can be reached.
                if (GlobalClass.blRTU == true)
                {
                    if (this.tabControl1.Contains(this.tabPage2))
                    {
                        this.tabControl1.TabPages.Remove(this.tabPage2);
                    }
                }
                else
                {
                    if (this.tabControl1.Contains(this.tabPage1))
                    {
                        this.tabControl1.TabPages.Remove(this.tabPage1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
        #endregion
        #region 点击串口确定按钮
        /// <summary>
        /// 点击串口确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Accept_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are stored before the file checks, so they stay in GlobalClass even
                // when a check below then warns.
                GlobalClass.strPortName = this.cbo_PortName.Text;
                // With no item selected the text is empty and Parse throws. The catch shows the
                // error, and the fields assigned before it remain updated.
                GlobalClass.iBaudRate = Int32.Parse(this.cbo_BaudRate.Text);
                GlobalClass.strParity = this.cbo_Parity.Text;
                GlobalClass.iDatabits = Int32.Parse(this.cbo_DataBits.Text);
                GlobalClass.strStopbits = this.cbo_StopBits.Text;
                // The Value has no decimal places, so its text parses cleanly; the ranges are
                // 100–2000 and 100–3000, with 600 as the default.
                GlobalClass.iWritetimeout = Int32.Parse(this.nud_WriteTimeOut.Value.ToString());
                GlobalClass.iReadtimeout = Int32.Parse(this.nud_ReadTimeOut.Value.ToString());
                GlobalClass.AddressSystem = this.cbo_AddressSystem.Text;
                // Example: if file is "Tables" and the meter is DTS1946-4P, the result is
                // "Tables\DTS1946-4P.xlsx", resolved against the current directory.
                GlobalClass.FilePath = Path.GetFullPath(file + @"\" + cbo_Meter.Text + ".xlsx");

                // The success message appears only when the file exists and can be opened
                // exclusively; the other two cases only warn.
                if (!File.Exists(GlobalClass.FilePath))
                {
                    MessageBox.Show(TheFileDoesNotExistPleaseSelectItAgain);
                }
                else if (IsFileInUse(GlobalClass.FilePath))
                {
                    MessageBox.Show(TheFileIsInUsePleaseCloseItFirst);
                }
                else
                {
                    MessageBox.Show(PortSet);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        #region 切换窗口时刷新
        /// <summary>
        /// 切换窗口时刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSerial_Activated(object sender, EventArgs e)
        {
            // This runs on every activation, so labels follow a language change made elsewhere. It
            // also refills the address-base list, and the user's earlier pick is selected again.
            int addressSystem = this.cbo_AddressSystem.SelectedIndex;
            ModifyLanguage();
            // The list is refilled in the same order, so the saved index keeps the same meaning in
            // the new language.
            this.cbo_AddressSystem.SelectedIndex = addressSystem;
        }
        #endregion
        #region 选择文件
        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // This filter also accepts .xls, while btn_Accept_Click only builds .xlsx paths.
                openFileDialog.Filter = "Files|*.xls;*.xlsx";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The path is stored before the checks, so a locked file still becomes the
                    // current FilePath.
                    GlobalClass.FilePath = openFileDialog.FileName;
                    if (!File.Exists(GlobalClass.FilePath))
                    {
                        MessageBox.Show(TheFileDoesNotExistPleaseSelectItAgain);
                    }
                    else if (IsFileInUse(GlobalClass.FilePath))
                    {
                        MessageBox.Show(TheFileIsInUsePleaseCloseItFirst);
                    }

                }
                else
                {
                    // Cancelling leaves GlobalClass.FilePath unchanged.
                    MessageBox.Show(NoFileSelected);
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region 目标文件被占用时返回True
        /// <summary>
        /// 目标文件被占用时返回True
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsFileInUse(string fileName)
        {
            // Only a successful exclusive open clears this flag. Any open failure, including a
            // denied permission, is reported as in use.
            bool inUse = true;

            if (File.Exists(fileName))
            {
                FileStream fs = null;

                try
                {

                    // FileShare.None makes the open fail while any other handle to the file is
                    // open.
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read,
                    FileShare.None);
                    inUse = false;
                }
                catch (Exception e)
                {

                    // The reason is written only to the console; the caller sees just true.
                    Console.WriteLine(e.Message.ToString());

                }
                finally
                {
                    // The stream exists only for the test and is closed at once, so the check does
                    // not itself leave the file locked.
                    if (fs != null)
                        fs.Close();
                }
                return inUse;//true表示正在使用,false没有使用

            }
            else
            {
                // A missing file reports false, which is why callers test File.Exists first to
                // tell "missing" apart from "locked".
                return false;
            }
        }
        #endregion
        #region 点击手动设置按钮
        /// <summary>
        /// 点击手动设置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The value is an integer from 1 to 247 and is stored as decimal digits, for example
            // "17". This handler does not read the address-base choice.
            GlobalClass.strAddress = this.num_Address.Value.ToString();
            MessageBox.Show(AddSet);
        }
        #endregion
        #region 点击网口确定按钮
        /// <summary>
        /// 点击网口确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            try
            {
                // The control's text is stored as it is, without being parsed as an address here.
                GlobalClass.strIP = this.mtxt_IP.Text;
                // The cast is exact because the control holds integers from 1 to 65535 (default
                // 502). Unlike the serial button, no confirmation is shown.
                GlobalClass.iPort = (int)this.nud_Port.Value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
