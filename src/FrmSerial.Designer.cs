namespace FENMEFEN
{
    partial class FrmSerial
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox cbo_StopBits;
        private System.Windows.Forms.Label lbl_Parity;
        private System.Windows.Forms.ComboBox cbo_Parity;
        private System.Windows.Forms.Label lbl_StopBits;
        private System.Windows.Forms.Label lbl_WriteTimeOut;
        private System.Windows.Forms.NumericUpDown nud_WriteTimeOut;
        private System.Windows.Forms.Label lbl_PortName;
        private System.Windows.Forms.ComboBox cbo_DataBits;
        private System.Windows.Forms.Label lbl_DataBits;
        private System.Windows.Forms.Label lbl_ReadTimeOut;
        private System.Windows.Forms.Button btn_Accept;
        private System.Windows.Forms.NumericUpDown nud_ReadTimeOut;
        private System.Windows.Forms.ComboBox cbo_PortName;
        private System.Windows.Forms.ComboBox cbo_BaudRate;
        private System.Windows.Forms.Label lbl_BaudRate;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btn_Connect;
        private System.Windows.Forms.Label lbl_Port;
        private System.Windows.Forms.Label lbl_IP;
        private System.Windows.Forms.NumericUpDown nud_Port;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.NumericUpDown num_Address;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.NumericUpDown nud_ScanAddressBegin;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.NumericUpDown nud_ScanAddressEnd;
        private System.Windows.Forms.Label lbl_spstatus;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_Address;
        private System.Windows.Forms.ComboBox cbo_AddressSystem;
        private System.Windows.Forms.Button btn_SelectFile;
        private IPAddressControlLib.IPAddressControl mtxt_IP;
        private System.Windows.Forms.Label lbl_Choice;
        private System.Windows.Forms.ComboBox cbo_Meter;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbl_Choice = new System.Windows.Forms.Label();
            this.cbo_Meter = new System.Windows.Forms.ComboBox();
            this.lbl_Address = new System.Windows.Forms.Label();
            this.cbo_AddressSystem = new System.Windows.Forms.ComboBox();
            this.cbo_StopBits = new System.Windows.Forms.ComboBox();
            this.lbl_Parity = new System.Windows.Forms.Label();
            this.cbo_Parity = new System.Windows.Forms.ComboBox();
            this.lbl_StopBits = new System.Windows.Forms.Label();
            this.lbl_WriteTimeOut = new System.Windows.Forms.Label();
            this.nud_WriteTimeOut = new System.Windows.Forms.NumericUpDown();
            this.lbl_PortName = new System.Windows.Forms.Label();
            this.cbo_DataBits = new System.Windows.Forms.ComboBox();
            this.lbl_DataBits = new System.Windows.Forms.Label();
            this.lbl_ReadTimeOut = new System.Windows.Forms.Label();
            this.btn_Accept = new System.Windows.Forms.Button();
            this.nud_ReadTimeOut = new System.Windows.Forms.NumericUpDown();
            this.cbo_PortName = new System.Windows.Forms.ComboBox();
            this.cbo_BaudRate = new System.Windows.Forms.ComboBox();
            this.lbl_BaudRate = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.mtxt_IP = new IPAddressControlLib.IPAddressControl();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.lbl_Port = new System.Windows.Forms.Label();
            this.lbl_IP = new System.Windows.Forms.Label();
            this.nud_Port = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.num_Address = new System.Windows.Forms.NumericUpDown();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.nud_ScanAddressBegin = new System.Windows.Forms.NumericUpDown();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.nud_ScanAddressEnd = new System.Windows.Forms.NumericUpDown();
            this.lbl_spstatus = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_SelectFile = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_WriteTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ReadTimeOut)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Port)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Address)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ScanAddressBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ScanAddressEnd)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Location = new System.Drawing.Point(31, 69);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(430, 545);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PC";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(28, 42);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(369, 477);
            this.tabControl1.TabIndex = 35;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbl_Choice);
            this.tabPage1.Controls.Add(this.cbo_Meter);
            this.tabPage1.Controls.Add(this.lbl_Address);
            this.tabPage1.Controls.Add(this.cbo_AddressSystem);
            this.tabPage1.Controls.Add(this.cbo_StopBits);
            this.tabPage1.Controls.Add(this.lbl_Parity);
            this.tabPage1.Controls.Add(this.cbo_Parity);
            this.tabPage1.Controls.Add(this.lbl_StopBits);
            this.tabPage1.Controls.Add(this.lbl_WriteTimeOut);
            this.tabPage1.Controls.Add(this.nud_WriteTimeOut);
            this.tabPage1.Controls.Add(this.lbl_PortName);
            this.tabPage1.Controls.Add(this.cbo_DataBits);
            this.tabPage1.Controls.Add(this.lbl_DataBits);
            this.tabPage1.Controls.Add(this.lbl_ReadTimeOut);
            this.tabPage1.Controls.Add(this.btn_Accept);
            this.tabPage1.Controls.Add(this.nud_ReadTimeOut);
            this.tabPage1.Controls.Add(this.cbo_PortName);
            this.tabPage1.Controls.Add(this.cbo_BaudRate);
            this.tabPage1.Controls.Add(this.lbl_BaudRate);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage1.Size = new System.Drawing.Size(361, 451);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "串口  ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lbl_Choice
            // 
            this.lbl_Choice.AutoSize = true;
            this.lbl_Choice.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Choice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_Choice.Location = new System.Drawing.Point(39, 22);
            this.lbl_Choice.Name = "lbl_Choice";
            this.lbl_Choice.Size = new System.Drawing.Size(79, 15);
            this.lbl_Choice.TabIndex = 21;
            this.lbl_Choice.Text = "仪表类型选择";
            // 
            // cbo_Meter
            // 
            this.cbo_Meter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Meter.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_Meter.FormattingEnabled = true;
            this.cbo_Meter.Items.AddRange(new object[] {
            "DTS1946-4P",
            "DTSF1946-4P"});
            this.cbo_Meter.Location = new System.Drawing.Point(202, 22);
            this.cbo_Meter.Name = "cbo_Meter";
            this.cbo_Meter.Size = new System.Drawing.Size(125, 23);
            this.cbo_Meter.TabIndex = 20;
            // 
            // lbl_Address
            // 
            this.lbl_Address.AutoSize = true;
            this.lbl_Address.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Address.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_Address.Location = new System.Drawing.Point(39, 62);
            this.lbl_Address.Name = "lbl_Address";
            this.lbl_Address.Size = new System.Drawing.Size(55, 15);
            this.lbl_Address.TabIndex = 17;
            this.lbl_Address.Text = "地址进制";
            // 
            // cbo_AddressSystem
            // 
            this.cbo_AddressSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_AddressSystem.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_AddressSystem.FormattingEnabled = true;
            this.cbo_AddressSystem.Items.AddRange(new object[] {
            "十进制",
            "十六进制"});
            this.cbo_AddressSystem.Location = new System.Drawing.Point(202, 62);
            this.cbo_AddressSystem.Name = "cbo_AddressSystem";
            this.cbo_AddressSystem.Size = new System.Drawing.Size(125, 23);
            this.cbo_AddressSystem.TabIndex = 16;
            // 
            // cbo_StopBits
            // 
            this.cbo_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_StopBits.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_StopBits.FormattingEnabled = true;
            this.cbo_StopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.cbo_StopBits.Location = new System.Drawing.Point(201, 274);
            this.cbo_StopBits.Name = "cbo_StopBits";
            this.cbo_StopBits.Size = new System.Drawing.Size(125, 23);
            this.cbo_StopBits.TabIndex = 4;
            // 
            // lbl_Parity
            // 
            this.lbl_Parity.AutoSize = true;
            this.lbl_Parity.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Parity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_Parity.Location = new System.Drawing.Point(41, 191);
            this.lbl_Parity.Name = "lbl_Parity";
            this.lbl_Parity.Size = new System.Drawing.Size(43, 15);
            this.lbl_Parity.TabIndex = 13;
            this.lbl_Parity.Text = "校验位";
            // 
            // cbo_Parity
            // 
            this.cbo_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Parity.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_Parity.FormattingEnabled = true;
            this.cbo_Parity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.cbo_Parity.Location = new System.Drawing.Point(202, 188);
            this.cbo_Parity.Name = "cbo_Parity";
            this.cbo_Parity.Size = new System.Drawing.Size(125, 23);
            this.cbo_Parity.TabIndex = 2;
            // 
            // lbl_StopBits
            // 
            this.lbl_StopBits.AutoSize = true;
            this.lbl_StopBits.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_StopBits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_StopBits.Location = new System.Drawing.Point(42, 277);
            this.lbl_StopBits.Name = "lbl_StopBits";
            this.lbl_StopBits.Size = new System.Drawing.Size(43, 15);
            this.lbl_StopBits.TabIndex = 12;
            this.lbl_StopBits.Text = "停止位";
            // 
            // lbl_WriteTimeOut
            // 
            this.lbl_WriteTimeOut.AutoSize = true;
            this.lbl_WriteTimeOut.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_WriteTimeOut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_WriteTimeOut.Location = new System.Drawing.Point(42, 319);
            this.lbl_WriteTimeOut.Name = "lbl_WriteTimeOut";
            this.lbl_WriteTimeOut.Size = new System.Drawing.Size(43, 15);
            this.lbl_WriteTimeOut.TabIndex = 14;
            this.lbl_WriteTimeOut.Text = "写超时";
            // 
            // nud_WriteTimeOut
            // 
            this.nud_WriteTimeOut.Font = new System.Drawing.Font("Arial", 9F);
            this.nud_WriteTimeOut.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nud_WriteTimeOut.Location = new System.Drawing.Point(203, 317);
            this.nud_WriteTimeOut.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nud_WriteTimeOut.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nud_WriteTimeOut.Name = "nud_WriteTimeOut";
            this.nud_WriteTimeOut.Size = new System.Drawing.Size(124, 21);
            this.nud_WriteTimeOut.TabIndex = 5;
            this.nud_WriteTimeOut.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // lbl_PortName
            // 
            this.lbl_PortName.AutoSize = true;
            this.lbl_PortName.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_PortName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_PortName.Location = new System.Drawing.Point(40, 105);
            this.lbl_PortName.Name = "lbl_PortName";
            this.lbl_PortName.Size = new System.Drawing.Size(31, 15);
            this.lbl_PortName.TabIndex = 9;
            this.lbl_PortName.Text = "串口";
            // 
            // cbo_DataBits
            // 
            this.cbo_DataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_DataBits.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_DataBits.FormattingEnabled = true;
            this.cbo_DataBits.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cbo_DataBits.Location = new System.Drawing.Point(203, 231);
            this.cbo_DataBits.Name = "cbo_DataBits";
            this.cbo_DataBits.Size = new System.Drawing.Size(125, 23);
            this.cbo_DataBits.TabIndex = 3;
            // 
            // lbl_DataBits
            // 
            this.lbl_DataBits.AutoSize = true;
            this.lbl_DataBits.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_DataBits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_DataBits.Location = new System.Drawing.Point(41, 234);
            this.lbl_DataBits.Name = "lbl_DataBits";
            this.lbl_DataBits.Size = new System.Drawing.Size(43, 15);
            this.lbl_DataBits.TabIndex = 11;
            this.lbl_DataBits.Text = "数据位";
            // 
            // lbl_ReadTimeOut
            // 
            this.lbl_ReadTimeOut.AutoSize = true;
            this.lbl_ReadTimeOut.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_ReadTimeOut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_ReadTimeOut.Location = new System.Drawing.Point(42, 360);
            this.lbl_ReadTimeOut.Name = "lbl_ReadTimeOut";
            this.lbl_ReadTimeOut.Size = new System.Drawing.Size(43, 15);
            this.lbl_ReadTimeOut.TabIndex = 15;
            this.lbl_ReadTimeOut.Text = "读超时";
            // 
            // btn_Accept
            // 
            this.btn_Accept.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_Accept.Location = new System.Drawing.Point(237, 399);
            this.btn_Accept.Name = "btn_Accept";
            this.btn_Accept.Size = new System.Drawing.Size(90, 30);
            this.btn_Accept.TabIndex = 7;
            this.btn_Accept.Text = "确定";
            this.btn_Accept.UseVisualStyleBackColor = true;
            this.btn_Accept.Click += new System.EventHandler(this.btn_Accept_Click);
            // 
            // nud_ReadTimeOut
            // 
            this.nud_ReadTimeOut.Font = new System.Drawing.Font("Arial", 9F);
            this.nud_ReadTimeOut.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nud_ReadTimeOut.Location = new System.Drawing.Point(202, 358);
            this.nud_ReadTimeOut.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.nud_ReadTimeOut.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nud_ReadTimeOut.Name = "nud_ReadTimeOut";
            this.nud_ReadTimeOut.Size = new System.Drawing.Size(124, 21);
            this.nud_ReadTimeOut.TabIndex = 6;
            this.nud_ReadTimeOut.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // cbo_PortName
            // 
            this.cbo_PortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_PortName.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_PortName.FormattingEnabled = true;
            this.cbo_PortName.Location = new System.Drawing.Point(202, 102);
            this.cbo_PortName.Name = "cbo_PortName";
            this.cbo_PortName.Size = new System.Drawing.Size(125, 23);
            this.cbo_PortName.TabIndex = 0;
            // 
            // cbo_BaudRate
            // 
            this.cbo_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_BaudRate.Font = new System.Drawing.Font("Arial", 9F);
            this.cbo_BaudRate.FormattingEnabled = true;
            this.cbo_BaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600"});
            this.cbo_BaudRate.Location = new System.Drawing.Point(202, 145);
            this.cbo_BaudRate.Name = "cbo_BaudRate";
            this.cbo_BaudRate.Size = new System.Drawing.Size(125, 23);
            this.cbo_BaudRate.TabIndex = 1;
            // 
            // lbl_BaudRate
            // 
            this.lbl_BaudRate.AutoSize = true;
            this.lbl_BaudRate.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_BaudRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_BaudRate.Location = new System.Drawing.Point(41, 148);
            this.lbl_BaudRate.Name = "lbl_BaudRate";
            this.lbl_BaudRate.Size = new System.Drawing.Size(43, 15);
            this.lbl_BaudRate.TabIndex = 10;
            this.lbl_BaudRate.Text = "波特率";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.mtxt_IP);
            this.tabPage2.Controls.Add(this.btn_Connect);
            this.tabPage2.Controls.Add(this.lbl_Port);
            this.tabPage2.Controls.Add(this.lbl_IP);
            this.tabPage2.Controls.Add(this.nud_Port);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage2.Size = new System.Drawing.Size(361, 451);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "网口  ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // mtxt_IP
            // 
            this.mtxt_IP.AutoSize = false;
            this.mtxt_IP.BackColor = System.Drawing.SystemColors.Window;
            this.mtxt_IP.Location = new System.Drawing.Point(201, 47);
            this.mtxt_IP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mtxt_IP.MinimumSize = new System.Drawing.Size(116, 21);
            this.mtxt_IP.Name = "mtxt_IP";
            this.mtxt_IP.ReadOnly = false;
            this.mtxt_IP.Size = new System.Drawing.Size(116, 21);
            this.mtxt_IP.TabIndex = 69;
            // 
            // btn_Connect
            // 
            this.btn_Connect.BackColor = System.Drawing.Color.Transparent;
            this.btn_Connect.Location = new System.Drawing.Point(227, 356);
            this.btn_Connect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(90, 30);
            this.btn_Connect.TabIndex = 66;
            this.btn_Connect.Text = "确定";
            this.btn_Connect.UseVisualStyleBackColor = false;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // lbl_Port
            // 
            this.lbl_Port.AutoSize = true;
            this.lbl_Port.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Port.Location = new System.Drawing.Point(53, 88);
            this.lbl_Port.Name = "lbl_Port";
            this.lbl_Port.Size = new System.Drawing.Size(29, 12);
            this.lbl_Port.TabIndex = 65;
            this.lbl_Port.Text = "Port";
            // 
            // lbl_IP
            // 
            this.lbl_IP.AutoSize = true;
            this.lbl_IP.BackColor = System.Drawing.Color.Transparent;
            this.lbl_IP.Location = new System.Drawing.Point(53, 50);
            this.lbl_IP.Name = "lbl_IP";
            this.lbl_IP.Size = new System.Drawing.Size(17, 12);
            this.lbl_IP.TabIndex = 67;
            this.lbl_IP.Text = "IP";
            // 
            // nud_Port
            // 
            this.nud_Port.Location = new System.Drawing.Point(201, 88);
            this.nud_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nud_Port.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_Port.Name = "nud_Port";
            this.nud_Port.Size = new System.Drawing.Size(116, 21);
            this.nud_Port.TabIndex = 64;
            this.nud_Port.Value = new decimal(new int[] {
            502,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tabControl2);
            this.groupBox2.Location = new System.Drawing.Point(502, 69);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(412, 545);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "仪表地址";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl2.Location = new System.Drawing.Point(21, 42);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(369, 473);
            this.tabControl2.TabIndex = 36;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.num_Address);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage3.Size = new System.Drawing.Size(361, 447);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "手动设置";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // num_Address
            // 
            this.num_Address.Location = new System.Drawing.Point(205, 41);
            this.num_Address.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.num_Address.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.num_Address.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Address.Name = "num_Address";
            this.num_Address.Size = new System.Drawing.Size(111, 21);
            this.num_Address.TabIndex = 39;
            this.num_Address.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(226, 399);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 30);
            this.button2.TabIndex = 38;
            this.button2.Text = "手动设置";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.progressBar1);
            this.tabPage4.Controls.Add(this.nud_ScanAddressBegin);
            this.tabPage4.Controls.Add(this.textBox1);
            this.tabPage4.Controls.Add(this.nud_ScanAddressEnd);
            this.tabPage4.Controls.Add(this.lbl_spstatus);
            this.tabPage4.Controls.Add(this.button1);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage4.Size = new System.Drawing.Size(361, 447);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "自动扫描";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(52, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 14);
            this.label1.TabIndex = 29;
            this.label1.Text = "扫描开始地址";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(52, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 31;
            this.label3.Text = "扫描地址";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(54, 217);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(277, 21);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 32;
            // 
            // nud_ScanAddressBegin
            // 
            this.nud_ScanAddressBegin.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ScanAddressBegin.Location = new System.Drawing.Point(206, 35);
            this.nud_ScanAddressBegin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nud_ScanAddressBegin.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.nud_ScanAddressBegin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_ScanAddressBegin.Name = "nud_ScanAddressBegin";
            this.nud_ScanAddressBegin.Size = new System.Drawing.Size(117, 22);
            this.nud_ScanAddressBegin.TabIndex = 27;
            this.nud_ScanAddressBegin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(205, 121);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(118, 22);
            this.textBox1.TabIndex = 30;
            // 
            // nud_ScanAddressEnd
            // 
            this.nud_ScanAddressEnd.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ScanAddressEnd.Location = new System.Drawing.Point(206, 78);
            this.nud_ScanAddressEnd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nud_ScanAddressEnd.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.nud_ScanAddressEnd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_ScanAddressEnd.Name = "nud_ScanAddressEnd";
            this.nud_ScanAddressEnd.Size = new System.Drawing.Size(117, 22);
            this.nud_ScanAddressEnd.TabIndex = 26;
            this.nud_ScanAddressEnd.Value = new decimal(new int[] {
            247,
            0,
            0,
            0});
            // 
            // lbl_spstatus
            // 
            this.lbl_spstatus.AutoSize = true;
            this.lbl_spstatus.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_spstatus.Location = new System.Drawing.Point(51, 172);
            this.lbl_spstatus.Name = "lbl_spstatus";
            this.lbl_spstatus.Size = new System.Drawing.Size(55, 14);
            this.lbl_spstatus.TabIndex = 33;
            this.lbl_spstatus.Text = "扫描进度";
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(233, 358);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 30);
            this.button1.TabIndex = 34;
            this.button1.Text = "自动扫描";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(51, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 28;
            this.label2.Text = "扫描结束地址";
            // 
            // btn_SelectFile
            // 
            this.btn_SelectFile.Location = new System.Drawing.Point(59, 32);
            this.btn_SelectFile.Name = "btn_SelectFile";
            this.btn_SelectFile.Size = new System.Drawing.Size(98, 23);
            this.btn_SelectFile.TabIndex = 44;
            this.btn_SelectFile.Text = "选择文件";
            this.btn_SelectFile.UseVisualStyleBackColor = true;
            this.btn_SelectFile.Visible = false;
            this.btn_SelectFile.Click += new System.EventHandler(this.btn_SelectFile_Click);
            // 
            // FrmSerial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(937, 653);
            this.Controls.Add(this.btn_SelectFile);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmSerial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmSerial_Activated);
            this.Load += new System.EventHandler(this.FrmSerial_Load);
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_WriteTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ReadTimeOut)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Port)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_Address)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ScanAddressBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ScanAddressEnd)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
