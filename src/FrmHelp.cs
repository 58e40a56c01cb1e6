using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Language;

namespace FENMEFEN
{
    /// <summary>
    /// 帮助类
    /// </summary>
    public class FrmHelp : Form
    {
        private Ini ini;
        private TextBox txt_MainVersion;
        private Label label2;
        private TextBox textBox1;
        private Label label1;

        private System.ComponentModel.IContainer components = null;
        #region "构造与加载"
        public FrmHelp()
        {
            InitializeComponent();
        }
        #endregion


        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <param name="o">object</param>
        private void ReadVersion(object o)
        {
            // Runs on a thread-pool thread so the dialog opens without waiting on the instrument.
            // Any failure is swallowed and leaves the version box empty, including fewer than 32
            // returned bytes, which makes GetString throw, and a dialog already closed.
            try
            {
                byte[] str = new byte[32];
                string strMsg = "";
                // Function code 03 at ff00 fills str with the instrument version on success. All
                // connection settings come from GlobalClass.
                if (SharingFunction.GETorSET(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName, GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity, GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout, GlobalClass.strAddress, "03", "ff00", ref str, ref strMsg))
                {
                    // Decodes all 32 bytes with the system ANSI code page, so any unused bytes at
                    // the end are decoded too. The box is written on the dialog's own thread.
                    string version = System.Text.Encoding.Default.GetString(str, 0, 32);
                    this.BeginInvoke(new MethodInvoker(delegate { txt_MainVersion.Text = version; }));
                }
            }
            catch (Exception) { }
        }

        private void FrmHelp_Load(object sender, EventArgs e)
        {
            // The property is static, so this turns the cross-thread check off for the whole
            // application; ReadVersion still hands the version to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(ReadVersion));
            ModifyLanguage();
        }

        /// <summary>
        /// 修改语言
        /// </summary>
        private void ModifyLanguage()
        {
            try
            {
                ini = new Ini(GlobalClass.strLanguage);
                this.Text = ini.ReadValue("Main", "Help");
                this.label1.Text = ini.ReadValue("Help", "SoftwareVersion");
                this.label2.Text = ini.ReadValue("Help", "InstrumentVersion");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #region "关闭"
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

        #endregion
        #region "生成的代码"

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_MainVersion = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txt_MainVersion
            // 
            this.txt_MainVersion.Location = new System.Drawing.Point(187, 155);
            this.txt_MainVersion.Name = "txt_MainVersion";
            this.txt_MainVersion.ReadOnly = true;
            this.txt_MainVersion.Size = new System.Drawing.Size(136, 21);
            this.txt_MainVersion.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "仪表版本";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(187, 112);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(136, 21);
            this.textBox1.TabIndex = 17;
            this.textBox1.Text = "V1.0.0.0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(52, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "软件版本";
            // 
            // FrmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(381, 312);
            this.Controls.Add(this.txt_MainVersion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "FrmHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "帮助";
            this.Load += new System.EventHandler(this.FrmHelp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
