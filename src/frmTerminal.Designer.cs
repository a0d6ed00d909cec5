namespace NaviViewer
{
    partial class frmTerminal
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminal));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDeviation = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiENU = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiNMEASetting = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAltitude = new System.Windows.Forms.Label();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblVDOP = new System.Windows.Forms.Label();
            this.lblHDOP = new System.Windows.Forms.Label();
            this.lblPDOP = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblCourse = new System.Windows.Forms.Label();
            this.lbl3D = new System.Windows.Forms.Label();
            this.lbl2D = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.picSatView = new System.Windows.Forms.PictureBox();
            this.labelSatellitesInView = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.picSNR = new System.Windows.Forms.PictureBox();
            this.cmbDetect = new System.Windows.Forms.ComboBox();
            this.btnHotStart = new System.Windows.Forms.Button();
            this.btnWarmStart = new System.Windows.Forms.Button();
            this.btnOpenPort = new System.Windows.Forms.Button();
            this.btnColdStart = new System.Windows.Forms.Button();
            this.btnFactoryReset = new System.Windows.Forms.Button();
            this.btnLog = new System.Windows.Forms.Button();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tmAutoDetect = new System.Windows.Forms.Timer(this.components);
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLogPortBaudrate = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblS = new System.Windows.Forms.Label();
            this.lblN = new System.Windows.Forms.Label();
            this.lblW = new System.Windows.Forms.Label();
            this.lblE = new System.Windows.Forms.Label();
            this.lblFixed = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTimeLocal = new System.Windows.Forms.Label();
            this.cmbLogPortBaudRate = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnDump = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnStop = new System.Windows.Forms.Button();
            this.picSats = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSatView)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSNR)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4});
            this.statusStrip1.Location = new System.Drawing.Point(0, 519);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(418, 25);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(43, 20);
            this.toolStripStatusLabel1.Text = "Close";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(52, 20);
            this.toolStripStatusLabel2.Text = "COM:4";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(79, 20);
            this.toolStripStatusLabel3.Text = "BR:4800bps";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(0, 20);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.helpToolStripMenuItem,
            this.helpToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(418, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(46, 20);
            this.toolStripMenuItem1.Text = "Chip";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Checked = true;
            this.toolStripMenuItem3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem3.Text = "SiRF";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiDeviation,
            this.tmiENU});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(47, 20);
            this.toolStripMenuItem2.Text = "Map";
            // 
            // tmiDeviation
            // 
            this.tmiDeviation.Name = "tmiDeviation";
            this.tmiDeviation.Size = new System.Drawing.Size(130, 22);
            this.tmiDeviation.Text = "Deviation";
            this.tmiDeviation.Click += new System.EventHandler(this.tmiDeviation_Click);
            // 
            // tmiENU
            // 
            this.tmiENU.Name = "tmiENU";
            this.tmiENU.Size = new System.Drawing.Size(130, 22);
            this.tmiENU.Text = "ENU";
            this.tmiENU.Click += new System.EventHandler(this.tmiENU_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiNMEASetting});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.helpToolStripMenuItem.Text = "Setting";
            // 
            // tmiNMEASetting
            // 
            this.tmiNMEASetting.Name = "tmiNMEASetting";
            this.tmiNMEASetting.Size = new System.Drawing.Size(113, 22);
            this.tmiNMEASetting.Text = "NMEA";
            this.tmiNMEASetting.Click += new System.EventHandler(this.tmiNMEASetting_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiAbout});
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(47, 20);
            this.helpToolStripMenuItem1.Text = "Help";
            // 
            // tmiAbout
            // 
            this.tmiAbout.Name = "tmiAbout";
            this.tmiAbout.Size = new System.Drawing.Size(111, 22);
            this.tmiAbout.Text = "About";
            this.tmiAbout.Click += new System.EventHandler(this.tmiAbout_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblAltitude);
            this.panel2.Controls.Add(this.lblLongitude);
            this.panel2.Controls.Add(this.lblLatitude);
            this.panel2.Location = new System.Drawing.Point(218, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(100, 53);
            this.panel2.TabIndex = 3;
            // 
            // lblAltitude
            // 
            this.lblAltitude.Location = new System.Drawing.Point(3, 31);
            this.lblAltitude.Name = "lblAltitude";
            this.lblAltitude.Size = new System.Drawing.Size(98, 11);
            this.lblAltitude.TabIndex = 9;
            this.lblAltitude.Text = "ALT:";
            // 
            // lblLongitude
            // 
            this.lblLongitude.Location = new System.Drawing.Point(3, 20);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(98, 11);
            this.lblLongitude.TabIndex = 8;
            this.lblLongitude.Text = "LON:";
            // 
            // lblLatitude
            // 
            this.lblLatitude.Location = new System.Drawing.Point(3, 9);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(98, 11);
            this.lblLatitude.TabIndex = 7;
            this.lblLatitude.Text = "LAT:";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblVDOP);
            this.panel3.Controls.Add(this.lblHDOP);
            this.panel3.Controls.Add(this.lblPDOP);
            this.panel3.Location = new System.Drawing.Point(320, 27);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(96, 53);
            this.panel3.TabIndex = 4;
            // 
            // lblVDOP
            // 
            this.lblVDOP.Location = new System.Drawing.Point(3, 31);
            this.lblVDOP.Name = "lblVDOP";
            this.lblVDOP.Size = new System.Drawing.Size(104, 11);
            this.lblVDOP.TabIndex = 12;
            this.lblVDOP.Text = "VDOP:";
            // 
            // lblHDOP
            // 
            this.lblHDOP.Location = new System.Drawing.Point(3, 20);
            this.lblHDOP.Name = "lblHDOP";
            this.lblHDOP.Size = new System.Drawing.Size(104, 11);
            this.lblHDOP.TabIndex = 11;
            this.lblHDOP.Text = "HDOP:";
            // 
            // lblPDOP
            // 
            this.lblPDOP.Location = new System.Drawing.Point(3, 9);
            this.lblPDOP.Name = "lblPDOP";
            this.lblPDOP.Size = new System.Drawing.Size(104, 11);
            this.lblPDOP.TabIndex = 10;
            this.lblPDOP.Text = "PDOP:";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.lblSpeed);
            this.panel4.Controls.Add(this.lblCourse);
            this.panel4.Controls.Add(this.lbl3D);
            this.panel4.Controls.Add(this.lbl2D);
            this.panel4.Location = new System.Drawing.Point(218, 82);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(198, 36);
            this.panel4.TabIndex = 5;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(105, 5);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(104, 11);
            this.lblSpeed.TabIndex = 6;
            this.lblSpeed.Text = "Speed:";
            // 
            // lblCourse
            // 
            this.lblCourse.Location = new System.Drawing.Point(3, 5);
            this.lblCourse.Name = "lblCourse";
            this.lblCourse.Size = new System.Drawing.Size(98, 11);
            this.lblCourse.TabIndex = 5;
            this.lblCourse.Text = "Course:";
            // 
            // lbl3D
            // 
            this.lbl3D.Location = new System.Drawing.Point(105, 17);
            this.lbl3D.Name = "lbl3D";
            this.lbl3D.Size = new System.Drawing.Size(108, 11);
            this.lbl3D.TabIndex = 4;
            this.lbl3D.Text = "3D:0 sec";
            // 
            // lbl2D
            // 
            this.lbl2D.Location = new System.Drawing.Point(3, 17);
            this.lbl2D.Name = "lbl2D";
            this.lbl2D.Size = new System.Drawing.Size(102, 11);
            this.lbl2D.TabIndex = 2;
            this.lbl2D.Text = "2D:0 sec";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.picSatView);
            this.panel5.Controls.Add(this.labelSatellitesInView);
            this.panel5.Location = new System.Drawing.Point(218, 122);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(198, 58);
            this.panel5.TabIndex = 6;
            // 
            // picSatView
            // 
            this.picSatView.BackColor = System.Drawing.Color.Black;
            this.picSatView.Location = new System.Drawing.Point(-1, -1);
            this.picSatView.Name = "picSatView";
            this.picSatView.Size = new System.Drawing.Size(180, 58);
            this.picSatView.TabIndex = 1;
            this.picSatView.TabStop = false;
            // 
            // labelSatellitesInView
            // 
            this.labelSatellitesInView.BackColor = System.Drawing.Color.Black;
            this.labelSatellitesInView.ForeColor = System.Drawing.Color.White;
            this.labelSatellitesInView.Location = new System.Drawing.Point(179, 0);
            this.labelSatellitesInView.Name = "labelSatellitesInView";
            this.labelSatellitesInView.Size = new System.Drawing.Size(18, 56);
            this.labelSatellitesInView.TabIndex = 0;
            this.labelSatellitesInView.Text = "0";
            this.labelSatellitesInView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.picSNR);
            this.panel6.Location = new System.Drawing.Point(0, 246);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(216, 131);
            this.panel6.TabIndex = 7;
            // 
            // picSNR
            // 
            this.picSNR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSNR.Location = new System.Drawing.Point(0, 0);
            this.picSNR.Name = "picSNR";
            this.picSNR.Size = new System.Drawing.Size(216, 131);
            this.picSNR.TabIndex = 0;
            this.picSNR.TabStop = false;
            // 
            // cmbDetect
            // 
            this.cmbDetect.FormattingEnabled = true;
            this.cmbDetect.Items.AddRange(new object[] {
            "General",
            "Port Detect",
            "BR Detect",
            "Auto Detect"});
            this.cmbDetect.Location = new System.Drawing.Point(317, 246);
            this.cmbDetect.Name = "cmbDetect";
            this.cmbDetect.Size = new System.Drawing.Size(98, 20);
            this.cmbDetect.TabIndex = 11;
            // 
            // btnHotStart
            // 
            this.btnHotStart.Location = new System.Drawing.Point(216, 292);
            this.btnHotStart.Name = "btnHotStart";
            this.btnHotStart.Size = new System.Drawing.Size(98, 20);
            this.btnHotStart.TabIndex = 12;
            this.btnHotStart.Text = "HOT";
            this.btnHotStart.UseVisualStyleBackColor = true;
            this.btnHotStart.Click += new System.EventHandler(this.btnHotStart_Click);
            // 
            // btnWarmStart
            // 
            this.btnWarmStart.Location = new System.Drawing.Point(216, 313);
            this.btnWarmStart.Name = "btnWarmStart";
            this.btnWarmStart.Size = new System.Drawing.Size(98, 20);
            this.btnWarmStart.TabIndex = 13;
            this.btnWarmStart.Text = "WARM";
            this.btnWarmStart.UseVisualStyleBackColor = true;
            this.btnWarmStart.Click += new System.EventHandler(this.btnWarmStart_Click);
            // 
            // btnOpenPort
            // 
            this.btnOpenPort.Location = new System.Drawing.Point(317, 269);
            this.btnOpenPort.Name = "btnOpenPort";
            this.btnOpenPort.Size = new System.Drawing.Size(98, 20);
            this.btnOpenPort.TabIndex = 14;
            this.btnOpenPort.Text = "Open";
            this.btnOpenPort.UseVisualStyleBackColor = true;
            this.btnOpenPort.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnColdStart
            // 
            this.btnColdStart.Location = new System.Drawing.Point(216, 334);
            this.btnColdStart.Name = "btnColdStart";
            this.btnColdStart.Size = new System.Drawing.Size(98, 20);
            this.btnColdStart.TabIndex = 15;
            this.btnColdStart.Text = "COLD";
            this.btnColdStart.UseVisualStyleBackColor = true;
            this.btnColdStart.Click += new System.EventHandler(this.btnColdStart_Click);
            // 
            // btnFactoryReset
            // 
            this.btnFactoryReset.Location = new System.Drawing.Point(317, 334);
            this.btnFactoryReset.Name = "btnFactoryReset";
            this.btnFactoryReset.Size = new System.Drawing.Size(98, 20);
            this.btnFactoryReset.TabIndex = 16;
            this.btnFactoryReset.Text = "Factory Rst";
            this.btnFactoryReset.UseVisualStyleBackColor = true;
            this.btnFactoryReset.Click += new System.EventHandler(this.btnFactoryReset_Click);
            // 
            // btnLog
            // 
            this.btnLog.Location = new System.Drawing.Point(317, 292);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(98, 20);
            this.btnLog.TabIndex = 17;
            this.btnLog.Text = "Log";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // cmbPortName
            // 
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.cmbPortName.Location = new System.Drawing.Point(217, 246);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(98, 20);
            this.cmbPortName.TabIndex = 1;
            this.cmbPortName.Click += new System.EventHandler(this.cmbPortName_Click);
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaudRate.Location = new System.Drawing.Point(217, 269);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(98, 20);
            this.cmbBaudRate.TabIndex = 3;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Captured NMEA Files|*.txt";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tmAutoDetect
            // 
            this.tmAutoDetect.Enabled = true;
            this.tmAutoDetect.Interval = 2000;
            this.tmAutoDetect.Tick += new System.EventHandler(this.tmAutoDetect_Tick);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.Color.Black;
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.ForeColor = System.Drawing.Color.White;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 384);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(416, 140);
            this.listBox1.TabIndex = 18;
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            this.listBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox1_KeyPress);
            this.listBox1.Click += new System.EventHandler(this.listBox1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Copy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(107, 26);
            // 
            // Copy
            // 
            this.Copy.Name = "Copy";
            this.Copy.Size = new System.Drawing.Size(106, 22);
            this.Copy.Text = "Copy";
            this.Copy.Click += new System.EventHandler(this.Copy_Click);
            // 
            // btnLogPortBaudrate
            // 
            this.btnLogPortBaudrate.Location = new System.Drawing.Point(317, 356);
            this.btnLogPortBaudrate.Name = "btnLogPortBaudrate";
            this.btnLogPortBaudrate.Size = new System.Drawing.Size(48, 20);
            this.btnLogPortBaudrate.TabIndex = 19;
            this.btnLogPortBaudrate.Text = "Set";
            this.btnLogPortBaudrate.UseVisualStyleBackColor = true;
            this.btnLogPortBaudrate.Click += new System.EventHandler(this.btnLogPortBaudrate_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.Black;
            this.richTextBox1.ForeColor = System.Drawing.Color.White;
            this.richTextBox1.Location = new System.Drawing.Point(0, 377);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(416, 140);
            this.richTextBox1.TabIndex = 20;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            this.richTextBox1.DoubleClick += new System.EventHandler(this.richTextBox1_DoubleClick);
            this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
            this.richTextBox1.Click += new System.EventHandler(this.richTextBox1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblS);
            this.panel1.Controls.Add(this.lblN);
            this.panel1.Controls.Add(this.lblW);
            this.panel1.Controls.Add(this.lblE);
            this.panel1.Controls.Add(this.lblFixed);
            this.panel1.Controls.Add(this.lblDate);
            this.panel1.Controls.Add(this.lblTime);
            this.panel1.Controls.Add(this.lblTimeLocal);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(216, 245);
            this.panel1.TabIndex = 24;
            this.panel1.DoubleClick += new System.EventHandler(this.panel1_DoubleClick);
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            // 
            // lblS
            // 
            this.lblS.BackColor = System.Drawing.Color.Black;
            this.lblS.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblS.ForeColor = System.Drawing.Color.White;
            this.lblS.Location = new System.Drawing.Point(100, 198);
            this.lblS.Name = "lblS";
            this.lblS.Size = new System.Drawing.Size(19, 22);
            this.lblS.TabIndex = 7;
            this.lblS.Text = "S";
            this.lblS.Visible = false;
            // 
            // lblN
            // 
            this.lblN.BackColor = System.Drawing.Color.Black;
            this.lblN.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblN.ForeColor = System.Drawing.Color.White;
            this.lblN.Location = new System.Drawing.Point(98, 2);
            this.lblN.Name = "lblN";
            this.lblN.Size = new System.Drawing.Size(23, 22);
            this.lblN.TabIndex = 6;
            this.lblN.Text = "N";
            this.lblN.Visible = false;
            // 
            // lblW
            // 
            this.lblW.BackColor = System.Drawing.Color.Black;
            this.lblW.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblW.ForeColor = System.Drawing.Color.White;
            this.lblW.Location = new System.Drawing.Point(0, 100);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(22, 22);
            this.lblW.TabIndex = 5;
            this.lblW.Text = "W";
            this.lblW.Visible = false;
            // 
            // lblE
            // 
            this.lblE.BackColor = System.Drawing.Color.Black;
            this.lblE.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblE.ForeColor = System.Drawing.Color.White;
            this.lblE.Location = new System.Drawing.Point(194, 100);
            this.lblE.Name = "lblE";
            this.lblE.Size = new System.Drawing.Size(20, 22);
            this.lblE.TabIndex = 4;
            this.lblE.Text = "E";
            this.lblE.Visible = false;
            // 
            // lblFixed
            // 
            this.lblFixed.BackColor = System.Drawing.Color.Transparent;
            this.lblFixed.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblFixed.ForeColor = System.Drawing.Color.Red;
            this.lblFixed.Location = new System.Drawing.Point(125, 198);
            this.lblFixed.Name = "lblFixed";
            this.lblFixed.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblFixed.Size = new System.Drawing.Size(91, 22);
            this.lblFixed.TabIndex = 3;
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.Location = new System.Drawing.Point(0, 204);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(86, 22);
            this.lblDate.TabIndex = 2;
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(138, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(78, 22);
            this.lblTime.TabIndex = 1;
            // 
            // lblTimeLocal
            // 
            this.lblTimeLocal.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeLocal.ForeColor = System.Drawing.Color.White;
            this.lblTimeLocal.Location = new System.Drawing.Point(0, 0);
            this.lblTimeLocal.Name = "lblTimeLocal";
            this.lblTimeLocal.Size = new System.Drawing.Size(86, 22);
            this.lblTimeLocal.TabIndex = 0;
            // 
            // cmbLogPortBaudRate
            // 
            this.cmbLogPortBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogPortBaudRate.FormattingEnabled = true;
            this.cmbLogPortBaudRate.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbLogPortBaudRate.Location = new System.Drawing.Point(216, 357);
            this.cmbLogPortBaudRate.Name = "cmbLogPortBaudRate";
            this.cmbLogPortBaudRate.Size = new System.Drawing.Size(98, 20);
            this.cmbLogPortBaudRate.TabIndex = 25;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(317, 313);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(48, 20);
            this.button1.TabIndex = 26;
            this.button1.Text = "Play";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnDump
            // 
            this.btnDump.Location = new System.Drawing.Point(367, 356);
            this.btnDump.Name = "btnDump";
            this.btnDump.Size = new System.Drawing.Size(48, 20);
            this.btnDump.TabIndex = 27;
            this.btnDump.Text = "Dump";
            this.btnDump.UseVisualStyleBackColor = true;
            this.btnDump.Click += new System.EventHandler(this.btnDump_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(367, 313);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(48, 20);
            this.btnStop.TabIndex = 28;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // picSats
            // 
            this.picSats.BackColor = System.Drawing.Color.Black;
            this.picSats.Location = new System.Drawing.Point(0, 27);
            this.picSats.Name = "picSats";
            this.picSats.Size = new System.Drawing.Size(216, 218);
            this.picSats.TabIndex = 22;
            this.picSats.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.Image = global::NaviViewer.Properties.Resources.Welteza_Logo_m_81x44;
            this.picLogo.InitialImage = null;
            this.picLogo.Location = new System.Drawing.Point(218, 182);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(197, 63);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 21;
            this.picLogo.TabStop = false;
            // 
            // frmTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 544);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnDump);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbLogPortBaudRate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.picSats);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnLogPortBaudrate);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.cmbBaudRate);
            this.Controls.Add(this.cmbPortName);
            this.Controls.Add(this.btnLog);
            this.Controls.Add(this.btnFactoryReset);
            this.Controls.Add(this.btnColdStart);
            this.Controls.Add(this.btnOpenPort);
            this.Controls.Add(this.btnWarmStart);
            this.Controls.Add(this.btnHotStart);
            this.Controls.Add(this.cmbDetect);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmTerminal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NaviViewerSf_v0.0.0.9";
            this.Load += new System.EventHandler(this.frmTerminal_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTerminal_FormClosed);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSatView)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSNR)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ComboBox cmbDetect;
        private System.Windows.Forms.Button btnHotStart;
        private System.Windows.Forms.Button btnWarmStart;
        private System.Windows.Forms.Button btnOpenPort;
        private System.Windows.Forms.Button btnColdStart;
        private System.Windows.Forms.Button btnFactoryReset;
        private System.Windows.Forms.Button btnLog;
        private System.Windows.Forms.Label lbl3D;
        private System.Windows.Forms.Label lbl2D;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label labelSatellitesInView;
        private System.Windows.Forms.PictureBox picSNR;
        private System.Windows.Forms.Label lblLongitude;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.Label lblAltitude;
        private System.Windows.Forms.Label lblVDOP;
        private System.Windows.Forms.Label lblHDOP;
        private System.Windows.Forms.Label lblPDOP;
        private System.Windows.Forms.Label lblCourse;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.PictureBox picSatView;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tmiNMEASetting;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tmiAbout;
        private System.Windows.Forms.Timer tmAutoDetect;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnLogPortBaudrate;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.PictureBox picSats;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblS;
        private System.Windows.Forms.Label lblN;
        private System.Windows.Forms.Label lblW;
        private System.Windows.Forms.Label lblE;
        private System.Windows.Forms.Label lblFixed;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblTimeLocal;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Copy;
        private System.Windows.Forms.ComboBox cmbLogPortBaudRate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnDump;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem tmiDeviation;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ToolStripMenuItem tmiENU;
    }
}
