namespace VFD_Soft
{
    partial class Com_Port
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Com_Port));
            this.Com_panel = new System.Windows.Forms.Panel();
            this.ASCII_RTU_cbo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnComTest = new System.Windows.Forms.Button();
            this.fault_lbl = new System.Windows.Forms.Label();
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.com_port_help = new System.Windows.Forms.Button();
            this.VFD_ID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboStopBits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboDataBits = new System.Windows.Forms.ComboBox();
            this.cboBaudRate = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnAutoTune = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnComplete = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.protocol_cbo = new System.Windows.Forms.ComboBox();
            this.timeout_tbx = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.connect_progressBar = new System.Windows.Forms.ProgressBar();
            this.IP_panel = new System.Windows.Forms.Panel();
            this.cboPCIP = new System.Windows.Forms.ComboBox();
            this.lbFindCardStatus = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.Network_cbo = new System.Windows.Forms.ComboBox();
            this.PCPort_text = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.EIPIP_text4 = new System.Windows.Forms.TextBox();
            this.EIPIP_text3 = new System.Windows.Forms.TextBox();
            this.EIPIP_text2 = new System.Windows.Forms.TextBox();
            this.EIPIP_text1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Com_panel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.IP_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Com_panel
            // 
            this.Com_panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Com_panel.Controls.Add(this.ASCII_RTU_cbo);
            this.Com_panel.Controls.Add(this.label4);
            this.Com_panel.Controls.Add(this.panel2);
            this.Com_panel.Controls.Add(this.cboPorts);
            this.Com_panel.Controls.Add(this.com_port_help);
            this.Com_panel.Controls.Add(this.VFD_ID);
            this.Com_panel.Controls.Add(this.label2);
            this.Com_panel.Controls.Add(this.cboStopBits);
            this.Com_panel.Controls.Add(this.label1);
            this.Com_panel.Controls.Add(this.cboParity);
            this.Com_panel.Controls.Add(this.cboDataBits);
            this.Com_panel.Controls.Add(this.cboBaudRate);
            this.Com_panel.Controls.Add(this.label8);
            this.Com_panel.Controls.Add(this.label7);
            this.Com_panel.Controls.Add(this.label6);
            this.Com_panel.Controls.Add(this.label5);
            this.Com_panel.Location = new System.Drawing.Point(4, 74);
            this.Com_panel.Name = "Com_panel";
            this.Com_panel.Size = new System.Drawing.Size(416, 178);
            this.Com_panel.TabIndex = 21;
            // 
            // ASCII_RTU_cbo
            // 
            this.ASCII_RTU_cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ASCII_RTU_cbo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ASCII_RTU_cbo.FormattingEnabled = true;
            this.ASCII_RTU_cbo.Items.AddRange(new object[] {
            "RTU",
            "ASCII"});
            this.ASCII_RTU_cbo.Location = new System.Drawing.Point(294, 24);
            this.ASCII_RTU_cbo.Name = "ASCII_RTU_cbo";
            this.ASCII_RTU_cbo.Size = new System.Drawing.Size(101, 25);
            this.ASCII_RTU_cbo.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(210, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "ASCII/RTU:";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnComTest);
            this.panel2.Controls.Add(this.fault_lbl);
            this.panel2.Location = new System.Drawing.Point(5, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(199, 41);
            this.panel2.TabIndex = 27;
            // 
            // btnComTest
            // 
            this.btnComTest.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComTest.Location = new System.Drawing.Point(12, 5);
            this.btnComTest.Name = "btnComTest";
            this.btnComTest.Size = new System.Drawing.Size(75, 23);
            this.btnComTest.TabIndex = 6;
            this.btnComTest.Text = "COM Test";
            this.btnComTest.UseVisualStyleBackColor = true;
            this.btnComTest.Click += new System.EventHandler(this.btnComTest_Click);
            // 
            // fault_lbl
            // 
            this.fault_lbl.AutoSize = true;
            this.fault_lbl.BackColor = System.Drawing.Color.Red;
            this.fault_lbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fault_lbl.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fault_lbl.Location = new System.Drawing.Point(110, 7);
            this.fault_lbl.Name = "fault_lbl";
            this.fault_lbl.Size = new System.Drawing.Size(39, 19);
            this.fault_lbl.TabIndex = 7;
            this.fault_lbl.Text = "Fault";
            this.fault_lbl.Visible = false;
            // 
            // cboPorts
            // 
            this.cboPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPorts.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboPorts.FormattingEnabled = true;
            this.cboPorts.Location = new System.Drawing.Point(97, 54);
            this.cboPorts.Name = "cboPorts";
            this.cboPorts.Size = new System.Drawing.Size(92, 25);
            this.cboPorts.TabIndex = 23;
            // 
            // com_port_help
            // 
            this.com_port_help.Image = ((System.Drawing.Image)(resources.GetObject("com_port_help.Image")));
            this.com_port_help.Location = new System.Drawing.Point(388, 3);
            this.com_port_help.Name = "com_port_help";
            this.com_port_help.Size = new System.Drawing.Size(21, 23);
            this.com_port_help.TabIndex = 13;
            this.com_port_help.UseVisualStyleBackColor = true;
            this.com_port_help.Click += new System.EventHandler(this.com_port_help_Click);
            // 
            // VFD_ID
            // 
            this.VFD_ID.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VFD_ID.Location = new System.Drawing.Point(97, 27);
            this.VFD_ID.Name = "VFD_ID";
            this.VFD_ID.Size = new System.Drawing.Size(92, 25);
            this.VFD_ID.TabIndex = 24;
            this.VFD_ID.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 17);
            this.label2.TabIndex = 26;
            this.label2.Text = "COM Port :";
            // 
            // cboStopBits
            // 
            this.cboStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopBits.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboStopBits.FormattingEnabled = true;
            this.cboStopBits.Items.AddRange(new object[] {
            "1 Stop bits",
            "2 Stop bits"});
            this.cboStopBits.Location = new System.Drawing.Point(294, 144);
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.Size = new System.Drawing.Size(101, 25);
            this.cboStopBits.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 17);
            this.label1.TabIndex = 25;
            this.label1.Text = "VFD ID :";
            // 
            // cboParity
            // 
            this.cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboParity.FormattingEnabled = true;
            this.cboParity.Items.AddRange(new object[] {
            "NONE",
            "ODD",
            "EVEN"});
            this.cboParity.Location = new System.Drawing.Point(294, 114);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(101, 25);
            this.cboParity.TabIndex = 10;
            // 
            // cboDataBits
            // 
            this.cboDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataBits.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboDataBits.FormattingEnabled = true;
            this.cboDataBits.Items.AddRange(new object[] {
            "7",
            "8"});
            this.cboDataBits.Location = new System.Drawing.Point(294, 84);
            this.cboDataBits.Name = "cboDataBits";
            this.cboDataBits.Size = new System.Drawing.Size(101, 25);
            this.cboDataBits.TabIndex = 9;
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboBaudRate.FormattingEnabled = true;
            this.cboBaudRate.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cboBaudRate.Location = new System.Drawing.Point(294, 54);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(101, 25);
            this.cboBaudRate.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(210, 147);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 17);
            this.label8.TabIndex = 6;
            this.label8.Text = "Stop Bits :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(210, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 17);
            this.label7.TabIndex = 5;
            this.label7.Text = "Parity :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(210, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "Data Bits :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(210, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Baud Rate :";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.btnAutoTune);
            this.panel4.Location = new System.Drawing.Point(4, 259);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(199, 41);
            this.panel4.TabIndex = 20;
            // 
            // btnAutoTune
            // 
            this.btnAutoTune.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoTune.Location = new System.Drawing.Point(5, 2);
            this.btnAutoTune.Name = "btnAutoTune";
            this.btnAutoTune.Size = new System.Drawing.Size(184, 31);
            this.btnAutoTune.TabIndex = 1;
            this.btnAutoTune.Text = "Auto Detect";
            this.btnAutoTune.UseVisualStyleBackColor = true;
            this.btnAutoTune.Click += new System.EventHandler(this.btnAutoTune_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnComplete);
            this.panel3.Location = new System.Drawing.Point(209, 258);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(211, 41);
            this.panel3.TabIndex = 19;
            // 
            // btnComplete
            // 
            this.btnComplete.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComplete.Location = new System.Drawing.Point(11, 3);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new System.Drawing.Size(184, 31);
            this.btnComplete.TabIndex = 0;
            this.btnComplete.Text = "CONNECT";
            this.btnComplete.UseVisualStyleBackColor = true;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 66);
            this.panel1.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.protocol_cbo);
            this.groupBox1.Controls.Add(this.timeout_tbx);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(406, 55);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // protocol_cbo
            // 
            this.protocol_cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.protocol_cbo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.protocol_cbo.FormattingEnabled = true;
            this.protocol_cbo.Items.AddRange(new object[] {
            "USB",
            "Serial",
            "Ethernet"});
            this.protocol_cbo.Location = new System.Drawing.Point(74, 22);
            this.protocol_cbo.Name = "protocol_cbo";
            this.protocol_cbo.Size = new System.Drawing.Size(127, 25);
            this.protocol_cbo.TabIndex = 29;
            this.protocol_cbo.SelectedIndexChanged += new System.EventHandler(this.protocol_cbo_SelectedIndexChanged);
            // 
            // timeout_tbx
            // 
            this.timeout_tbx.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeout_tbx.Location = new System.Drawing.Point(300, 22);
            this.timeout_tbx.Name = "timeout_tbx";
            this.timeout_tbx.Size = new System.Drawing.Size(92, 25);
            this.timeout_tbx.TabIndex = 4;
            this.timeout_tbx.Text = "500";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 28;
            this.label9.Text = "Protocol:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(222, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "Timeout :";
            // 
            // connect_progressBar
            // 
            this.connect_progressBar.Location = new System.Drawing.Point(8, 305);
            this.connect_progressBar.Name = "connect_progressBar";
            this.connect_progressBar.Size = new System.Drawing.Size(404, 23);
            this.connect_progressBar.TabIndex = 22;
            // 
            // IP_panel
            // 
            this.IP_panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IP_panel.Controls.Add(this.cboPCIP);
            this.IP_panel.Controls.Add(this.lbFindCardStatus);
            this.IP_panel.Controls.Add(this.label19);
            this.IP_panel.Controls.Add(this.Network_cbo);
            this.IP_panel.Controls.Add(this.PCPort_text);
            this.IP_panel.Controls.Add(this.label17);
            this.IP_panel.Controls.Add(this.button2);
            this.IP_panel.Controls.Add(this.label13);
            this.IP_panel.Controls.Add(this.label12);
            this.IP_panel.Controls.Add(this.label14);
            this.IP_panel.Controls.Add(this.EIPIP_text4);
            this.IP_panel.Controls.Add(this.EIPIP_text3);
            this.IP_panel.Controls.Add(this.EIPIP_text2);
            this.IP_panel.Controls.Add(this.EIPIP_text1);
            this.IP_panel.Controls.Add(this.label11);
            this.IP_panel.Controls.Add(this.label10);
            this.IP_panel.Location = new System.Drawing.Point(4, 73);
            this.IP_panel.Name = "IP_panel";
            this.IP_panel.Size = new System.Drawing.Size(416, 179);
            this.IP_panel.TabIndex = 23;
            this.IP_panel.Visible = false;
            // 
            // cboPCIP
            // 
            this.cboPCIP.FormattingEnabled = true;
            this.cboPCIP.Location = new System.Drawing.Point(65, 97);
            this.cboPCIP.Name = "cboPCIP";
            this.cboPCIP.Size = new System.Drawing.Size(245, 25);
            this.cboPCIP.TabIndex = 24;
            // 
            // lbFindCardStatus
            // 
            this.lbFindCardStatus.AutoSize = true;
            this.lbFindCardStatus.Location = new System.Drawing.Point(5, 62);
            this.lbFindCardStatus.Name = "lbFindCardStatus";
            this.lbFindCardStatus.Size = new System.Drawing.Size(44, 17);
            this.lbFindCardStatus.TabIndex = 49;
            this.lbFindCardStatus.Text = "Status";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(4, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 17);
            this.label19.TabIndex = 48;
            this.label19.Text = "Network :";
            // 
            // Network_cbo
            // 
            this.Network_cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Network_cbo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Network_cbo.FormattingEnabled = true;
            this.Network_cbo.Location = new System.Drawing.Point(77, 17);
            this.Network_cbo.Name = "Network_cbo";
            this.Network_cbo.Size = new System.Drawing.Size(332, 25);
            this.Network_cbo.TabIndex = 10;
            this.Network_cbo.SelectedIndexChanged += new System.EventHandler(this.Network_cbo_SelectionChangeCommitted);
            this.Network_cbo.SelectionChangeCommitted += new System.EventHandler(this.Network_cbo_SelectionChangeCommitted);
            // 
            // PCPort_text
            // 
            this.PCPort_text.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PCPort_text.Location = new System.Drawing.Point(359, 97);
            this.PCPort_text.Name = "PCPort_text";
            this.PCPort_text.ReadOnly = true;
            this.PCPort_text.Size = new System.Drawing.Size(50, 25);
            this.PCPort_text.TabIndex = 46;
            this.PCPort_text.Text = "23906";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(316, 102);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(38, 17);
            this.label17.TabIndex = 44;
            this.label17.Text = "port :";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(388, 55);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(21, 23);
            this.button2.TabIndex = 13;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Enabled = false;
            this.label13.Location = new System.Drawing.Point(248, 142);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(12, 17);
            this.label13.TabIndex = 36;
            this.label13.Text = ".";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Enabled = false;
            this.label12.Location = new System.Drawing.Point(183, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 17);
            this.label12.TabIndex = 35;
            this.label12.Text = ".";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Enabled = false;
            this.label14.Location = new System.Drawing.Point(117, 142);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 17);
            this.label14.TabIndex = 34;
            this.label14.Text = ".";
            // 
            // EIPIP_text4
            // 
            this.EIPIP_text4.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EIPIP_text4.Location = new System.Drawing.Point(261, 135);
            this.EIPIP_text4.Name = "EIPIP_text4";
            this.EIPIP_text4.Size = new System.Drawing.Size(50, 25);
            this.EIPIP_text4.TabIndex = 33;
            this.EIPIP_text4.Text = "5";
            // 
            // EIPIP_text3
            // 
            this.EIPIP_text3.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EIPIP_text3.Location = new System.Drawing.Point(196, 135);
            this.EIPIP_text3.Name = "EIPIP_text3";
            this.EIPIP_text3.Size = new System.Drawing.Size(50, 25);
            this.EIPIP_text3.TabIndex = 32;
            this.EIPIP_text3.Text = "1";
            // 
            // EIPIP_text2
            // 
            this.EIPIP_text2.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EIPIP_text2.Location = new System.Drawing.Point(131, 135);
            this.EIPIP_text2.Name = "EIPIP_text2";
            this.EIPIP_text2.Size = new System.Drawing.Size(50, 25);
            this.EIPIP_text2.TabIndex = 31;
            this.EIPIP_text2.Text = "168";
            // 
            // EIPIP_text1
            // 
            this.EIPIP_text1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EIPIP_text1.Location = new System.Drawing.Point(66, 135);
            this.EIPIP_text1.Name = "EIPIP_text1";
            this.EIPIP_text1.Size = new System.Drawing.Size(50, 25);
            this.EIPIP_text1.TabIndex = 10;
            this.EIPIP_text1.Text = "192";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 142);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 17);
            this.label11.TabIndex = 30;
            this.label11.Text = "DRV IP :";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 17);
            this.label10.TabIndex = 28;
            this.label10.Text = "PC IP :";
            // 
            // Com_Port
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(426, 340);
            this.Controls.Add(this.connect_progressBar);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Com_panel);
            this.Controls.Add(this.IP_panel);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Com_Port";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Com Port";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Com_Port_FormClosed);
            this.Com_panel.ResumeLayout(false);
            this.Com_panel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.IP_panel.ResumeLayout(false);
            this.IP_panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel Com_panel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnAutoTune;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnComplete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox timeout_tbx;
        public System.Windows.Forms.ProgressBar connect_progressBar;
        public System.Windows.Forms.ComboBox cboStopBits;
        public System.Windows.Forms.ComboBox cboParity;
        public System.Windows.Forms.ComboBox cboDataBits;
        public System.Windows.Forms.ComboBox cboBaudRate;
        private System.Windows.Forms.Button com_port_help;
        public System.Windows.Forms.ComboBox ASCII_RTU_cbo;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cboPorts;
        public System.Windows.Forms.TextBox VFD_ID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnComTest;
        private System.Windows.Forms.Label fault_lbl;
        private System.Windows.Forms.Panel IP_panel;
        private System.Windows.Forms.TextBox EIPIP_text1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox EIPIP_text4;
        private System.Windows.Forms.TextBox EIPIP_text3;
        private System.Windows.Forms.TextBox EIPIP_text2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox PCPort_text;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox Network_cbo;
        private System.Windows.Forms.Label lbFindCardStatus;
        private System.Windows.Forms.ComboBox cboPCIP;
        public System.Windows.Forms.ComboBox protocol_cbo;
        private System.Windows.Forms.Label label9;
    }
}
