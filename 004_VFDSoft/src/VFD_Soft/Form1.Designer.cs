namespace VFD_Soft
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pRManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gS4LegacyCommCardFWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gS4KeypadFWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ethercat_bt = new System.Windows.Forms.Button();
            this.variable_monitor = new System.Windows.Forms.Button();
            this.ncup1_bt = new System.Windows.Forms.Button();
            this.form1_help = new System.Windows.Forms.Button();
            this.VFD_up_bt = new System.Windows.Forms.Button();
            this.IPConfig_bt = new System.Windows.Forms.Button();
            this.connect_btn = new System.Windows.Forms.Button();
            this.main_frm_exit_btn = new System.Windows.Forms.Button();
            this.scope_btn = new System.Windows.Forms.Button();
            this.parameters_btn = new System.Windows.Forms.Button();
            this.KeyPad_btn = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.message_lbl = new System.Windows.Forms.Label();
            this.led1 = new NationalInstruments.UI.WindowsForms.Led();
            this.connect_status_tb = new System.Windows.Forms.TextBox();
            this.DoRecvWatchDogTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.pRManagerToolStripMenuItem,
            this.keyPadToolStripMenuItem,
            this.scopeToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(928, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(69, 23);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // pRManagerToolStripMenuItem
            // 
            this.pRManagerToolStripMenuItem.Enabled = false;
            this.pRManagerToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pRManagerToolStripMenuItem.Name = "pRManagerToolStripMenuItem";
            this.pRManagerToolStripMenuItem.Size = new System.Drawing.Size(88, 23);
            this.pRManagerToolStripMenuItem.Text = "Parameters";
            this.pRManagerToolStripMenuItem.Click += new System.EventHandler(this.pRManagerToolStripMenuItem_Click);
            // 
            // keyPadToolStripMenuItem
            // 
            this.keyPadToolStripMenuItem.Enabled = false;
            this.keyPadToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keyPadToolStripMenuItem.Name = "keyPadToolStripMenuItem";
            this.keyPadToolStripMenuItem.Size = new System.Drawing.Size(72, 23);
            this.keyPadToolStripMenuItem.Text = "Key Pad";
            this.keyPadToolStripMenuItem.Click += new System.EventHandler(this.keyPadToolStripMenuItem_Click);
            // 
            // scopeToolStripMenuItem
            // 
            this.scopeToolStripMenuItem.Enabled = false;
            this.scopeToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scopeToolStripMenuItem.Name = "scopeToolStripMenuItem";
            this.scopeToolStripMenuItem.Size = new System.Drawing.Size(56, 23);
            this.scopeToolStripMenuItem.Text = "Scope";
            this.scopeToolStripMenuItem.Click += new System.EventHandler(this.scopeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gS4LegacyCommCardFWToolStripMenuItem,
            this.gS4KeypadFWToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(58, 23);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // gS4LegacyCommCardFWToolStripMenuItem
            // 
            this.gS4LegacyCommCardFWToolStripMenuItem.Name = "gS4LegacyCommCardFWToolStripMenuItem";
            this.gS4LegacyCommCardFWToolStripMenuItem.Size = new System.Drawing.Size(282, 26);
            this.gS4LegacyCommCardFWToolStripMenuItem.Text = "GS4 Legacy Comm Card FW";
            this.gS4LegacyCommCardFWToolStripMenuItem.Click += new System.EventHandler(this.gS4LegacyCommCardFWToolStripMenuItem_Click);
            // 
            // gS4KeypadFWToolStripMenuItem
            // 
            this.gS4KeypadFWToolStripMenuItem.Name = "gS4KeypadFWToolStripMenuItem";
            this.gS4KeypadFWToolStripMenuItem.Size = new System.Drawing.Size(282, 26);
            this.gS4KeypadFWToolStripMenuItem.Text = "GS4 Keypad FW";
            this.gS4KeypadFWToolStripMenuItem.Click += new System.EventHandler(this.gS4KeypadFWToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(63, 23);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(178, 26);
            this.aboutToolStripMenuItem1.Text = "About GSoft2";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.ethercat_bt);
            this.panel1.Controls.Add(this.variable_monitor);
            this.panel1.Controls.Add(this.ncup1_bt);
            this.panel1.Controls.Add(this.form1_help);
            this.panel1.Controls.Add(this.VFD_up_bt);
            this.panel1.Controls.Add(this.IPConfig_bt);
            this.panel1.Controls.Add(this.connect_btn);
            this.panel1.Controls.Add(this.main_frm_exit_btn);
            this.panel1.Location = new System.Drawing.Point(2, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(923, 78);
            this.panel1.TabIndex = 1;
            // 
            // ethercat_bt
            // 
            this.ethercat_bt.FlatAppearance.BorderSize = 0;
            this.ethercat_bt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ethercat_bt.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ethercat_bt.Image = ((System.Drawing.Image)(resources.GetObject("ethercat_bt.Image")));
            this.ethercat_bt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ethercat_bt.Location = new System.Drawing.Point(725, 3);
            this.ethercat_bt.Name = "ethercat_bt";
            this.ethercat_bt.Size = new System.Drawing.Size(93, 71);
            this.ethercat_bt.TabIndex = 27;
            this.ethercat_bt.Text = "EtherCat Card FW";
            this.ethercat_bt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ethercat_bt.UseVisualStyleBackColor = true;
            this.ethercat_bt.Click += new System.EventHandler(this.ethercat_bt_Click);
            // 
            // variable_monitor
            // 
            this.variable_monitor.FlatAppearance.BorderSize = 0;
            this.variable_monitor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.variable_monitor.Font = new System.Drawing.Font("Times New Roman", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.variable_monitor.Image = ((System.Drawing.Image)(resources.GetObject("variable_monitor.Image")));
            this.variable_monitor.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.variable_monitor.Location = new System.Drawing.Point(392, 5);
            this.variable_monitor.Name = "variable_monitor";
            this.variable_monitor.Size = new System.Drawing.Size(84, 71);
            this.variable_monitor.TabIndex = 24;
            this.variable_monitor.Text = "Monitor Screen";
            this.variable_monitor.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.variable_monitor.UseVisualStyleBackColor = true;
            this.variable_monitor.Click += new System.EventHandler(this.variable_monitor_Click);
            // 
            // ncup1_bt
            // 
            this.ncup1_bt.FlatAppearance.BorderSize = 0;
            this.ncup1_bt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ncup1_bt.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ncup1_bt.Image = ((System.Drawing.Image)(resources.GetObject("ncup1_bt.Image")));
            this.ncup1_bt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ncup1_bt.Location = new System.Drawing.Point(635, 3);
            this.ncup1_bt.Name = "ncup1_bt";
            this.ncup1_bt.Size = new System.Drawing.Size(93, 71);
            this.ncup1_bt.TabIndex = 26;
            this.ncup1_bt.Text = "Comm Card FW";
            this.ncup1_bt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ncup1_bt.UseVisualStyleBackColor = true;
            this.ncup1_bt.Click += new System.EventHandler(this.ncup1_bt_Click);
            // 
            // form1_help
            // 
            this.form1_help.FlatAppearance.BorderSize = 0;
            this.form1_help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.form1_help.Image = ((System.Drawing.Image)(resources.GetObject("form1_help.Image")));
            this.form1_help.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.form1_help.Location = new System.Drawing.Point(824, 1);
            this.form1_help.Name = "form1_help";
            this.form1_help.Size = new System.Drawing.Size(70, 71);
            this.form1_help.TabIndex = 25;
            this.form1_help.Text = "Help";
            this.form1_help.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.form1_help.UseVisualStyleBackColor = true;
            this.form1_help.Click += new System.EventHandler(this.form1_help_Click);
            // 
            // VFD_up_bt
            // 
            this.VFD_up_bt.FlatAppearance.BorderSize = 0;
            this.VFD_up_bt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VFD_up_bt.Image = ((System.Drawing.Image)(resources.GetObject("VFD_up_bt.Image")));
            this.VFD_up_bt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.VFD_up_bt.Location = new System.Drawing.Point(564, 3);
            this.VFD_up_bt.Name = "VFD_up_bt";
            this.VFD_up_bt.Size = new System.Drawing.Size(70, 71);
            this.VFD_up_bt.TabIndex = 22;
            this.VFD_up_bt.Text = "VFD FW";
            this.VFD_up_bt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.VFD_up_bt.UseVisualStyleBackColor = true;
            this.VFD_up_bt.Click += new System.EventHandler(this.VFD_up_bt_Click);
            // 
            // IPConfig_bt
            // 
            this.IPConfig_bt.Enabled = false;
            this.IPConfig_bt.FlatAppearance.BorderSize = 0;
            this.IPConfig_bt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.IPConfig_bt.Image = ((System.Drawing.Image)(resources.GetObject("IPConfig_bt.Image")));
            this.IPConfig_bt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.IPConfig_bt.Location = new System.Drawing.Point(481, 3);
            this.IPConfig_bt.Name = "IPConfig_bt";
            this.IPConfig_bt.Size = new System.Drawing.Size(70, 71);
            this.IPConfig_bt.TabIndex = 20;
            this.IPConfig_bt.TabStop = false;
            this.IPConfig_bt.Text = "IP Config";
            this.IPConfig_bt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.IPConfig_bt.UseVisualStyleBackColor = true;
            this.IPConfig_bt.Click += new System.EventHandler(this.IPConfig_bt_Click);
            // 
            // connect_btn
            // 
            this.connect_btn.FlatAppearance.BorderSize = 0;
            this.connect_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connect_btn.Image = ((System.Drawing.Image)(resources.GetObject("connect_btn.Image")));
            this.connect_btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.connect_btn.Location = new System.Drawing.Point(73, 3);
            this.connect_btn.Name = "connect_btn";
            this.connect_btn.Size = new System.Drawing.Size(70, 71);
            this.connect_btn.TabIndex = 13;
            this.connect_btn.Text = "Connect";
            this.connect_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.connect_btn.UseVisualStyleBackColor = true;
            this.connect_btn.Click += new System.EventHandler(this.connect_btn_Click);
            // 
            // main_frm_exit_btn
            // 
            this.main_frm_exit_btn.FlatAppearance.BorderSize = 0;
            this.main_frm_exit_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.main_frm_exit_btn.Image = ((System.Drawing.Image)(resources.GetObject("main_frm_exit_btn.Image")));
            this.main_frm_exit_btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.main_frm_exit_btn.Location = new System.Drawing.Point(3, 3);
            this.main_frm_exit_btn.Name = "main_frm_exit_btn";
            this.main_frm_exit_btn.Size = new System.Drawing.Size(64, 71);
            this.main_frm_exit_btn.TabIndex = 14;
            this.main_frm_exit_btn.Text = "Exit";
            this.main_frm_exit_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.main_frm_exit_btn.UseVisualStyleBackColor = true;
            this.main_frm_exit_btn.Click += new System.EventHandler(this.main_frm_exit_btn_Click);
            // 
            // scope_btn
            // 
            this.scope_btn.Enabled = false;
            this.scope_btn.FlatAppearance.BorderSize = 0;
            this.scope_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scope_btn.Image = ((System.Drawing.Image)(resources.GetObject("scope_btn.Image")));
            this.scope_btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.scope_btn.Location = new System.Drawing.Point(318, 32);
            this.scope_btn.Name = "scope_btn";
            this.scope_btn.Size = new System.Drawing.Size(70, 71);
            this.scope_btn.TabIndex = 16;
            this.scope_btn.Text = "Scope";
            this.scope_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.scope_btn.UseVisualStyleBackColor = true;
            this.scope_btn.Click += new System.EventHandler(this.scope_btn_Click);
            // 
            // parameters_btn
            // 
            this.parameters_btn.FlatAppearance.BorderSize = 0;
            this.parameters_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.parameters_btn.Image = ((System.Drawing.Image)(resources.GetObject("parameters_btn.Image")));
            this.parameters_btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.parameters_btn.Location = new System.Drawing.Point(157, 32);
            this.parameters_btn.Name = "parameters_btn";
            this.parameters_btn.Size = new System.Drawing.Size(70, 71);
            this.parameters_btn.TabIndex = 15;
            this.parameters_btn.Text = "Parameters";
            this.parameters_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.parameters_btn.UseVisualStyleBackColor = true;
            this.parameters_btn.Click += new System.EventHandler(this.parameters_btn_Click);
            // 
            // KeyPad_btn
            // 
            this.KeyPad_btn.Enabled = false;
            this.KeyPad_btn.FlatAppearance.BorderSize = 0;
            this.KeyPad_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.KeyPad_btn.Image = ((System.Drawing.Image)(resources.GetObject("KeyPad_btn.Image")));
            this.KeyPad_btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.KeyPad_btn.Location = new System.Drawing.Point(238, 32);
            this.KeyPad_btn.Name = "KeyPad_btn";
            this.KeyPad_btn.Size = new System.Drawing.Size(70, 71);
            this.KeyPad_btn.TabIndex = 17;
            this.KeyPad_btn.Text = "Key Pad";
            this.KeyPad_btn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.KeyPad_btn.UseVisualStyleBackColor = true;
            this.KeyPad_btn.Click += new System.EventHandler(this.KeyPad_btn_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Location = new System.Drawing.Point(6, 109);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(925, 530);
            this.panel2.TabIndex = 22;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.message_lbl);
            this.panel3.Controls.Add(this.led1);
            this.panel3.Controls.Add(this.connect_status_tb);
            this.panel3.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(1, 647);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(924, 30);
            this.panel3.TabIndex = 23;
            // 
            // message_lbl
            // 
            this.message_lbl.AutoSize = true;
            this.message_lbl.Location = new System.Drawing.Point(3, 7);
            this.message_lbl.Name = "message_lbl";
            this.message_lbl.Size = new System.Drawing.Size(61, 17);
            this.message_lbl.TabIndex = 2;
            this.message_lbl.Text = "Message";
            // 
            // led1
            // 
            this.led1.Location = new System.Drawing.Point(600, -4);
            this.led1.Name = "led1";
            this.led1.OffColor = System.Drawing.Color.DarkRed;
            this.led1.Size = new System.Drawing.Size(36, 36);
            this.led1.TabIndex = 1;
            // 
            // connect_status_tb
            // 
            this.connect_status_tb.BackColor = System.Drawing.SystemColors.Control;
            this.connect_status_tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.connect_status_tb.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connect_status_tb.Location = new System.Drawing.Point(635, 6);
            this.connect_status_tb.Name = "connect_status_tb";
            this.connect_status_tb.ReadOnly = true;
            this.connect_status_tb.Size = new System.Drawing.Size(260, 18);
            this.connect_status_tb.TabIndex = 0;
            // 
            // DoRecvWatchDogTimer
            // 
            this.DoRecvWatchDogTimer.Interval = 500;
            this.DoRecvWatchDogTimer.Tick += new System.EventHandler(this.DoRecvWatchDogTimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(928, 682);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.scope_btn);
            this.Controls.Add(this.parameters_btn);
            this.Controls.Add(this.KeyPad_btn);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GSoft2_3.0.1";
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button main_frm_exit_btn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        public NationalInstruments.UI.WindowsForms.Led led1;
        public System.Windows.Forms.TextBox connect_status_tb;
        public System.Windows.Forms.Button scope_btn;
        public System.Windows.Forms.Button parameters_btn;
        public System.Windows.Forms.Button KeyPad_btn;
        public System.Windows.Forms.Button connect_btn;
        public System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.Label message_lbl;
        public System.Windows.Forms.ToolStripMenuItem pRManagerToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem keyPadToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem scopeToolStripMenuItem;
        public System.Windows.Forms.Timer DoRecvWatchDogTimer;
        public System.Windows.Forms.Button IPConfig_bt;
        public System.Windows.Forms.Button VFD_up_bt;
        public System.Windows.Forms.Button form1_help;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        public System.Windows.Forms.Button ncup1_bt;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gS4LegacyCommCardFWToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gS4KeypadFWToolStripMenuItem;
        public System.Windows.Forms.Button variable_monitor;
        public System.Windows.Forms.Button ethercat_bt;
    }
}
