namespace VFD_Soft
{
    partial class Scope
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel6 = new System.Windows.Forms.Panel();
            this.scope_frm_exit_btn = new System.Windows.Forms.Button();
            this.scope_frm_keypad_btn = new System.Windows.Forms.Button();
            this.scope_frm_zoom_out_btn = new System.Windows.Forms.Button();
            this.scope_frm_zoom_in_btn = new System.Windows.Forms.Button();
            this.scope_frm_save_btn = new System.Windows.Forms.Button();
            this.scope_frm_zoom_all_btn = new System.Windows.Forms.Button();
            this.scope_frm_clear_screen_btn = new System.Windows.Forms.Button();
            this.scope_frm_load_file_btn = new System.Windows.Forms.Button();
            this.scope_frm_save_jpg_btn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.delta_time_sec_divid1_tb = new System.Windows.Forms.TextBox();
            this.delta_time_sec_tb = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.time_sec_tb = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.delta_Y4_tb = new System.Windows.Forms.TextBox();
            this.delta_Y3_tb = new System.Windows.Forms.TextBox();
            this.delta_Y2_tb = new System.Windows.Forms.TextBox();
            this.delta_Y1_tb = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.value_3 = new System.Windows.Forms.TextBox();
            this.value_2 = new System.Windows.Forms.TextBox();
            this.value_1 = new System.Windows.Forms.TextBox();
            this.value_0 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.Address_cbo3 = new System.Windows.Forms.ComboBox();
            this.Address_cbo2 = new System.Windows.Forms.ComboBox();
            this.Address_cbo1 = new System.Windows.Forms.ComboBox();
            this.Address_cbo0 = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Fourth_Color = new System.Windows.Forms.Label();
            this.Second_Color = new System.Windows.Forms.Label();
            this.Third_Color = new System.Windows.Forms.Label();
            this.First_Color = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lable1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.recovery_btn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel26 = new System.Windows.Forms.Panel();
            this.led_01 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_04 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_02 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_03 = new NationalInstruments.UI.WindowsForms.Led();
            this.panel13 = new System.Windows.Forms.Panel();
            this.led_1 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_4 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_2 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_3 = new NationalInstruments.UI.WindowsForms.Led();
            this.panel23 = new System.Windows.Forms.Panel();
            this.led_05 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_08 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_06 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_07 = new NationalInstruments.UI.WindowsForms.Led();
            this.panel24 = new System.Windows.Forms.Panel();
            this.led_09 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_012 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_010 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_011 = new NationalInstruments.UI.WindowsForms.Led();
            this.panel25 = new System.Windows.Forms.Panel();
            this.led_013 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_016 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_014 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_015 = new NationalInstruments.UI.WindowsForms.Led();
            this.textBox31 = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.panel22 = new System.Windows.Forms.Panel();
            this.led_5 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_8 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_6 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_7 = new NationalInstruments.UI.WindowsForms.Led();
            this.panel21 = new System.Windows.Forms.Panel();
            this.led_9 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_12 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_10 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_11 = new NationalInstruments.UI.WindowsForms.Led();
            this.panel20 = new System.Windows.Forms.Panel();
            this.led_13 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_16 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_14 = new NationalInstruments.UI.WindowsForms.Led();
            this.led_15 = new NationalInstruments.UI.WindowsForms.Led();
            this.textBox30 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabctrl_label_channel1 = new System.Windows.Forms.Label();
            this.panel27 = new System.Windows.Forms.Panel();
            this.ch1_average_tb = new System.Windows.Forms.TextBox();
            this.ch1_min_tb = new System.Windows.Forms.TextBox();
            this.ch1_max_tb = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabctrl_label_channel2 = new System.Windows.Forms.Label();
            this.panel28 = new System.Windows.Forms.Panel();
            this.ch2_average_tb = new System.Windows.Forms.TextBox();
            this.ch2_min_tb = new System.Windows.Forms.TextBox();
            this.ch2_max_tb = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabctrl_label_channel3 = new System.Windows.Forms.Label();
            this.panel29 = new System.Windows.Forms.Panel();
            this.ch3_average_tb = new System.Windows.Forms.TextBox();
            this.ch3_min_tb = new System.Windows.Forms.TextBox();
            this.ch3_max_tb = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabctrl_label_channel4 = new System.Windows.Forms.Label();
            this.panel30 = new System.Windows.Forms.Panel();
            this.ch4_average_tb = new System.Windows.Forms.TextBox();
            this.ch4_min_tb = new System.Windows.Forms.TextBox();
            this.ch4_max_tb = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.Data_Type_cb3 = new System.Windows.Forms.ComboBox();
            this.Data_Type_cb2 = new System.Windows.Forms.ComboBox();
            this.Data_Type_cb1 = new System.Windows.Forms.ComboBox();
            this.Data_Type_cb0 = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.Fourth_hexdecimal_cb = new System.Windows.Forms.ComboBox();
            this.Second_hexdecimal_cb = new System.Windows.Forms.ComboBox();
            this.First_hexdecimal_cb = new System.Windows.Forms.ComboBox();
            this.Third_hexdecimal_cb = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.RUN_btn = new System.Windows.Forms.Button();
            this.waveformGraph1 = new VFD_Soft.WaveformGraph();
            this.scope_Help = new System.Windows.Forms.Button();
            this.DOChk1 = new System.Windows.Forms.CheckBox();
            this.DOChk2 = new System.Windows.Forms.CheckBox();
            this.DOChk3 = new System.Windows.Forms.CheckBox();
            this.DOChk4 = new System.Windows.Forms.CheckBox();
            this.DIChk1 = new System.Windows.Forms.CheckBox();
            this.DIChk2 = new System.Windows.Forms.CheckBox();
            this.DIChk3 = new System.Windows.Forms.CheckBox();
            this.DIChk4 = new System.Windows.Forms.CheckBox();
            this.DOChk5 = new System.Windows.Forms.CheckBox();
            this.DOChk6 = new System.Windows.Forms.CheckBox();
            this.DOChk7 = new System.Windows.Forms.CheckBox();
            this.DOChk8 = new System.Windows.Forms.CheckBox();
            this.DOChk9 = new System.Windows.Forms.CheckBox();
            this.DOChk10 = new System.Windows.Forms.CheckBox();
            this.DOChk11 = new System.Windows.Forms.CheckBox();
            this.DOChk12 = new System.Windows.Forms.CheckBox();
            this.DOChk13 = new System.Windows.Forms.CheckBox();
            this.DOChk14 = new System.Windows.Forms.CheckBox();
            this.DOChk15 = new System.Windows.Forms.CheckBox();
            this.DOChk16 = new System.Windows.Forms.CheckBox();
            this.DIChk5 = new System.Windows.Forms.CheckBox();
            this.DIChk6 = new System.Windows.Forms.CheckBox();
            this.DIChk7 = new System.Windows.Forms.CheckBox();
            this.DIChk8 = new System.Windows.Forms.CheckBox();
            this.DIChk9 = new System.Windows.Forms.CheckBox();
            this.DIChk10 = new System.Windows.Forms.CheckBox();
            this.DIChk11 = new System.Windows.Forms.CheckBox();
            this.DIChk12 = new System.Windows.Forms.CheckBox();
            this.DIChk13 = new System.Windows.Forms.CheckBox();
            this.DIChk14 = new System.Windows.Forms.CheckBox();
            this.DIChk15 = new System.Windows.Forms.CheckBox();
            this.DIChk16 = new System.Windows.Forms.CheckBox();
            this.scope_parameters_btn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.VFD_ratev_tb = new System.Windows.Forms.TextBox();
            this.VFD_power_tb = new System.Windows.Forms.TextBox();
            this.VFD_ver_tb = new System.Windows.Forms.TextBox();
            this.VFD_type_tb = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.VFD_ratec_tb = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.Run_scope_led = new NationalInstruments.UI.WindowsForms.Led();
            this.Rev_scope_led = new NationalInstruments.UI.WindowsForms.Led();
            this.Stop_scope_led = new NationalInstruments.UI.WindowsForms.Led();
            this.Fwd_scope_led = new NationalInstruments.UI.WindowsForms.Led();
            this.Jog_scope_led = new NationalInstruments.UI.WindowsForms.Led();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.value_7 = new System.Windows.Forms.TextBox();
            this.value_6 = new System.Windows.Forms.TextBox();
            this.value_5 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.FwdRev_Status = new System.Windows.Forms.Label();
            this.FwdRev_Cmd = new System.Windows.Forms.Label();
            this.RunStop_Status = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.RunStop_Cmd = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.value_4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.Error_scope_led = new NationalInstruments.UI.WindowsForms.Led();
            this.button1 = new System.Windows.Forms.Button();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel26.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel25.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel20.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel27.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel28.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel29.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.led_01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_012)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_010)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_011)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_013)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_016)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_014)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_015)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Run_scope_led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rev_scope_led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Stop_scope_led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fwd_scope_led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Jog_scope_led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Error_scope_led)).BeginInit();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.scope_frm_exit_btn);
            this.panel6.Controls.Add(this.scope_Help);
            this.panel6.Controls.Add(this.button1);
            this.panel6.Controls.Add(this.scope_parameters_btn);
            this.panel6.Controls.Add(this.scope_frm_keypad_btn);
            this.panel6.Controls.Add(this.scope_frm_save_jpg_btn);
            this.panel6.Controls.Add(this.scope_frm_save_btn);
            this.panel6.Controls.Add(this.scope_frm_load_file_btn);
            this.panel6.Controls.Add(this.scope_frm_clear_screen_btn);
            this.panel6.Controls.Add(this.scope_frm_zoom_out_btn);
            this.panel6.Controls.Add(this.scope_frm_zoom_in_btn);
            this.panel6.Controls.Add(this.scope_frm_zoom_all_btn);
            this.panel6.Controls.Add(this.recovery_btn);
            this.panel6.Controls.Add(this.RUN_btn);
            this.panel6.Location = new System.Drawing.Point(4, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1584, 52);
            this.panel6.TabIndex = 0;
            // 
            // RUN_btn
            // 
            this.RUN_btn.Image = global::VFD_Soft.Properties.Resources.RUN;
            this.RUN_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RUN_btn.Location = new System.Drawing.Point(3, 3);
            this.RUN_btn.Name = "RUN_btn";
            this.RUN_btn.Size = new System.Drawing.Size(108, 42);
            this.RUN_btn.TabIndex = 1;
            this.RUN_btn.Text = "Record";
            this.RUN_btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RUN_btn.UseVisualStyleBackColor = true;
            this.RUN_btn.Click += new System.EventHandler(this.RUN_btn_Click);
            // 
            // recovery_btn
            // 
            this.recovery_btn.Location = new System.Drawing.Point(115, 3);
            this.recovery_btn.Name = "recovery_btn";
            this.recovery_btn.Size = new System.Drawing.Size(108, 42);
            this.recovery_btn.TabIndex = 2;
            this.recovery_btn.Text = "Default Scale";
            this.recovery_btn.UseVisualStyleBackColor = true;
            this.recovery_btn.Click += new System.EventHandler(this.recovery_btn_Click);
            // 
            // scope_frm_zoom_all_btn
            // 
            this.scope_frm_zoom_all_btn.Location = new System.Drawing.Point(227, 3);
            this.scope_frm_zoom_all_btn.Name = "scope_frm_zoom_all_btn";
            this.scope_frm_zoom_all_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_zoom_all_btn.TabIndex = 3;
            this.scope_frm_zoom_all_btn.Text = "Zoom All";
            this.scope_frm_zoom_all_btn.UseVisualStyleBackColor = true;
            this.scope_frm_zoom_all_btn.Click += new System.EventHandler(this.scope_frm_zoom_all_btn_Click);
            // 
            // scope_frm_zoom_in_btn
            // 
            this.scope_frm_zoom_in_btn.Location = new System.Drawing.Point(339, 3);
            this.scope_frm_zoom_in_btn.Name = "scope_frm_zoom_in_btn";
            this.scope_frm_zoom_in_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_zoom_in_btn.TabIndex = 4;
            this.scope_frm_zoom_in_btn.Text = "Zoom In";
            this.scope_frm_zoom_in_btn.UseVisualStyleBackColor = true;
            this.scope_frm_zoom_in_btn.Click += new System.EventHandler(this.scope_frm_zoom_in_btn_Click);
            // 
            // scope_frm_zoom_out_btn
            // 
            this.scope_frm_zoom_out_btn.Location = new System.Drawing.Point(451, 3);
            this.scope_frm_zoom_out_btn.Name = "scope_frm_zoom_out_btn";
            this.scope_frm_zoom_out_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_zoom_out_btn.TabIndex = 5;
            this.scope_frm_zoom_out_btn.Text = "Zoom Out";
            this.scope_frm_zoom_out_btn.UseVisualStyleBackColor = true;
            this.scope_frm_zoom_out_btn.Click += new System.EventHandler(this.scope_frm_zoom_out_btn_Click);
            // 
            // scope_frm_clear_screen_btn
            // 
            this.scope_frm_clear_screen_btn.Location = new System.Drawing.Point(563, 3);
            this.scope_frm_clear_screen_btn.Name = "scope_frm_clear_screen_btn";
            this.scope_frm_clear_screen_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_clear_screen_btn.TabIndex = 6;
            this.scope_frm_clear_screen_btn.Text = "Clear";
            this.scope_frm_clear_screen_btn.UseVisualStyleBackColor = true;
            this.scope_frm_clear_screen_btn.Click += new System.EventHandler(this.scope_frm_clear_screen_btn_Click);
            // 
            // scope_frm_load_file_btn
            // 
            this.scope_frm_load_file_btn.Location = new System.Drawing.Point(675, 3);
            this.scope_frm_load_file_btn.Name = "scope_frm_load_file_btn";
            this.scope_frm_load_file_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_load_file_btn.TabIndex = 7;
            this.scope_frm_load_file_btn.Text = "Load File";
            this.scope_frm_load_file_btn.UseVisualStyleBackColor = true;
            this.scope_frm_load_file_btn.Click += new System.EventHandler(this.scope_frm_load_file_btn_Click);
            // 
            // scope_frm_save_btn
            // 
            this.scope_frm_save_btn.Location = new System.Drawing.Point(787, 3);
            this.scope_frm_save_btn.Name = "scope_frm_save_btn";
            this.scope_frm_save_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_save_btn.TabIndex = 8;
            this.scope_frm_save_btn.Text = "Save File";
            this.scope_frm_save_btn.UseVisualStyleBackColor = true;
            this.scope_frm_save_btn.Click += new System.EventHandler(this.scope_frm_save_btn_Click);
            // 
            // scope_frm_save_jpg_btn
            // 
            this.scope_frm_save_jpg_btn.Location = new System.Drawing.Point(899, 3);
            this.scope_frm_save_jpg_btn.Name = "scope_frm_save_jpg_btn";
            this.scope_frm_save_jpg_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_save_jpg_btn.TabIndex = 9;
            this.scope_frm_save_jpg_btn.Text = "Save JPG";
            this.scope_frm_save_jpg_btn.UseVisualStyleBackColor = true;
            this.scope_frm_save_jpg_btn.Click += new System.EventHandler(this.scope_frm_save_jpg_btn_Click);
            // 
            // scope_frm_keypad_btn
            // 
            this.scope_frm_keypad_btn.Location = new System.Drawing.Point(1011, 3);
            this.scope_frm_keypad_btn.Name = "scope_frm_keypad_btn";
            this.scope_frm_keypad_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_keypad_btn.TabIndex = 10;
            this.scope_frm_keypad_btn.Text = "KeyPad";
            this.scope_frm_keypad_btn.UseVisualStyleBackColor = true;
            this.scope_frm_keypad_btn.Click += new System.EventHandler(this.scope_frm_keypad_btn_Click);
            // 
            // scope_parameters_btn
            // 
            this.scope_parameters_btn.Location = new System.Drawing.Point(1123, 3);
            this.scope_parameters_btn.Name = "scope_parameters_btn";
            this.scope_parameters_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_parameters_btn.TabIndex = 11;
            this.scope_parameters_btn.Text = "Parameters";
            this.scope_parameters_btn.UseVisualStyleBackColor = true;
            this.scope_parameters_btn.Click += new System.EventHandler(this.scope_parameters_btn_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1235, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 42);
            this.button1.TabIndex = 12;
            this.button1.Text = "Error Record";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // scope_Help
            // 
            this.scope_Help.Location = new System.Drawing.Point(1347, 3);
            this.scope_Help.Name = "scope_Help";
            this.scope_Help.Size = new System.Drawing.Size(108, 42);
            this.scope_Help.TabIndex = 13;
            this.scope_Help.Text = "Help";
            this.scope_Help.UseVisualStyleBackColor = true;
            this.scope_Help.Click += new System.EventHandler(this.scope_Help_Click);
            // 
            // scope_frm_exit_btn
            // 
            this.scope_frm_exit_btn.Location = new System.Drawing.Point(1459, 3);
            this.scope_frm_exit_btn.Name = "scope_frm_exit_btn";
            this.scope_frm_exit_btn.Size = new System.Drawing.Size(108, 42);
            this.scope_frm_exit_btn.TabIndex = 14;
            this.scope_frm_exit_btn.Text = "Exit";
            this.scope_frm_exit_btn.UseVisualStyleBackColor = true;
            this.scope_frm_exit_btn.Click += new System.EventHandler(this.scope_frm_exit_btn_Click);
            // 
            // waveformGraph1
            // 
            this.waveformGraph1.Location = new System.Drawing.Point(4, 60);
            this.waveformGraph1.Name = "waveformGraph1";
            this.waveformGraph1.Size = new System.Drawing.Size(1580, 499);
            this.waveformGraph1.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.panel19);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.panel11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.panel10);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.Data_Type_cb3);
            this.panel1.Controls.Add(this.Data_Type_cb2);
            this.panel1.Controls.Add(this.Data_Type_cb1);
            this.panel1.Controls.Add(this.Data_Type_cb0);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lable1);
            this.panel1.Location = new System.Drawing.Point(4, 566);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 180);
            this.panel1.TabIndex = 16;
            // 
            // lable1
            // 
            this.lable1.AutoSize = true;
            this.lable1.Location = new System.Drawing.Point(4, 31);
            this.lable1.Name = "lable1";
            this.lable1.Size = new System.Drawing.Size(35, 15);
            this.lable1.TabIndex = 17;
            this.lable1.Text = "CH1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "CH2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 15);
            this.label3.TabIndex = 19;
            this.label3.Text = "CH3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "CH4";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox4);
            this.panel2.Controls.Add(this.checkBox3);
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(42, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(46, 140);
            this.panel2.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 15);
            this.label1.TabIndex = 22;
            this.label1.Text = "Show";
            // 
            // checkBox1
            // 
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Checked = true;
            this.checkBox1.Location = new System.Drawing.Point(14, 30);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(18, 17);
            this.checkBox1.TabIndex = 23;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Checked = true;
            this.checkBox2.Location = new System.Drawing.Point(14, 58);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(18, 17);
            this.checkBox2.TabIndex = 24;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Checked = true;
            this.checkBox3.Location = new System.Drawing.Point(14, 86);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(18, 17);
            this.checkBox3.TabIndex = 25;
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Checked = true;
            this.checkBox4.Location = new System.Drawing.Point(14, 114);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(18, 17);
            this.checkBox4.TabIndex = 26;
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(92, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 15);
            this.label6.TabIndex = 27;
            this.label6.Text = "Color";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Fourth_Color);
            this.panel3.Controls.Add(this.Third_Color);
            this.panel3.Controls.Add(this.Second_Color);
            this.panel3.Controls.Add(this.First_Color);
            this.panel3.Location = new System.Drawing.Point(90, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(46, 114);
            this.panel3.TabIndex = 28;
            // 
            // First_Color
            // 
            this.First_Color.BackColor = System.Drawing.Color.Red;
            this.First_Color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.First_Color.Cursor = System.Windows.Forms.Cursors.Hand;
            this.First_Color.Location = new System.Drawing.Point(6, 5);
            this.First_Color.Name = "First_Color";
            this.First_Color.Size = new System.Drawing.Size(32, 18);
            this.First_Color.TabIndex = 29;
            this.First_Color.Text = "";
            this.First_Color.Click += new System.EventHandler(this.First_Color_Click);
            // 
            // Second_Color
            // 
            this.Second_Color.BackColor = System.Drawing.Color.Chartreuse;
            this.Second_Color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Second_Color.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Second_Color.Location = new System.Drawing.Point(6, 33);
            this.Second_Color.Name = "Second_Color";
            this.Second_Color.Size = new System.Drawing.Size(32, 18);
            this.Second_Color.TabIndex = 30;
            this.Second_Color.Text = "";
            this.Second_Color.Click += new System.EventHandler(this.Second_Color_Click);
            // 
            // Third_Color
            // 
            this.Third_Color.BackColor = System.Drawing.Color.Cyan;
            this.Third_Color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Third_Color.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Third_Color.Location = new System.Drawing.Point(6, 61);
            this.Third_Color.Name = "Third_Color";
            this.Third_Color.Size = new System.Drawing.Size(32, 18);
            this.Third_Color.TabIndex = 31;
            this.Third_Color.Text = "";
            this.Third_Color.Click += new System.EventHandler(this.Third_Color_Click);
            // 
            // Fourth_Color
            // 
            this.Fourth_Color.BackColor = System.Drawing.Color.Yellow;
            this.Fourth_Color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Fourth_Color.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Fourth_Color.Location = new System.Drawing.Point(6, 89);
            this.Fourth_Color.Name = "Fourth_Color";
            this.Fourth_Color.Size = new System.Drawing.Size(32, 18);
            this.Fourth_Color.TabIndex = 32;
            this.Fourth_Color.Text = "";
            this.Fourth_Color.Click += new System.EventHandler(this.Fourth_Color_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label9);
            this.panel5.Location = new System.Drawing.Point(140, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(400, 26);
            this.panel5.TabIndex = 33;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(2, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(300, 15);
            this.label9.TabIndex = 34;
            this.label9.Text = "Parameter (name, or page + address in hex) / Type / Display";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.Address_cbo3);
            this.panel4.Controls.Add(this.Address_cbo2);
            this.panel4.Controls.Add(this.Address_cbo1);
            this.panel4.Controls.Add(this.Address_cbo0);
            this.panel4.Location = new System.Drawing.Point(140, 26);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(264, 114);
            this.panel4.TabIndex = 35;
            // 
            // Address_cbo0
            // 
            this.Address_cbo0.FormattingEnabled = true;
            this.Address_cbo0.Location = new System.Drawing.Point(4, 2);
            this.Address_cbo0.MaxDropDownItems = 20;
            this.Address_cbo0.Name = "Address_cbo0";
            this.Address_cbo0.Size = new System.Drawing.Size(256, 23);
            this.Address_cbo0.TabIndex = 36;
            // 
            // Address_cbo1
            // 
            this.Address_cbo1.FormattingEnabled = true;
            this.Address_cbo1.Location = new System.Drawing.Point(4, 30);
            this.Address_cbo1.MaxDropDownItems = 20;
            this.Address_cbo1.Name = "Address_cbo1";
            this.Address_cbo1.Size = new System.Drawing.Size(256, 23);
            this.Address_cbo1.TabIndex = 37;
            // 
            // Address_cbo2
            // 
            this.Address_cbo2.FormattingEnabled = true;
            this.Address_cbo2.Location = new System.Drawing.Point(4, 58);
            this.Address_cbo2.MaxDropDownItems = 20;
            this.Address_cbo2.Name = "Address_cbo2";
            this.Address_cbo2.Size = new System.Drawing.Size(256, 23);
            this.Address_cbo2.TabIndex = 38;
            // 
            // Address_cbo3
            // 
            this.Address_cbo3.FormattingEnabled = true;
            this.Address_cbo3.Location = new System.Drawing.Point(4, 86);
            this.Address_cbo3.MaxDropDownItems = 20;
            this.Address_cbo3.Name = "Address_cbo3";
            this.Address_cbo3.Size = new System.Drawing.Size(256, 23);
            this.Address_cbo3.TabIndex = 39;
            // 
            // Data_Type_cb0
            // 
            this.Data_Type_cb0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Data_Type_cb0.FormattingEnabled = true;
            this.Data_Type_cb0.Items.AddRange(new object[] {
            "U8",
            "I8",
            "U16",
            "I16",
            "U32",
            "I32",
            "SGL"});
            this.Data_Type_cb0.Location = new System.Drawing.Point(408, 28);
            this.Data_Type_cb0.Name = "Data_Type_cb0";
            this.Data_Type_cb0.Size = new System.Drawing.Size(62, 23);
            this.Data_Type_cb0.TabIndex = 40;
            this.Data_Type_cb0.SelectedIndexChanged += new System.EventHandler(this.First_Data_Type_cb_SelectedIndexChanged);
            // 
            // Data_Type_cb1
            // 
            this.Data_Type_cb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Data_Type_cb1.FormattingEnabled = true;
            this.Data_Type_cb1.Items.AddRange(new object[] {
            "U8",
            "I8",
            "U16",
            "I16",
            "U32",
            "I32",
            "SGL"});
            this.Data_Type_cb1.Location = new System.Drawing.Point(408, 56);
            this.Data_Type_cb1.Name = "Data_Type_cb1";
            this.Data_Type_cb1.Size = new System.Drawing.Size(62, 23);
            this.Data_Type_cb1.TabIndex = 41;
            // 
            // Data_Type_cb2
            // 
            this.Data_Type_cb2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Data_Type_cb2.FormattingEnabled = true;
            this.Data_Type_cb2.Items.AddRange(new object[] {
            "U8",
            "I8",
            "U16",
            "I16",
            "U32",
            "I32",
            "SGL"});
            this.Data_Type_cb2.Location = new System.Drawing.Point(408, 84);
            this.Data_Type_cb2.Name = "Data_Type_cb2";
            this.Data_Type_cb2.Size = new System.Drawing.Size(62, 23);
            this.Data_Type_cb2.TabIndex = 42;
            this.Data_Type_cb2.SelectedIndexChanged += new System.EventHandler(this.Third_Data_Type_cb_SelectedIndexChanged);
            // 
            // Data_Type_cb3
            // 
            this.Data_Type_cb3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Data_Type_cb3.FormattingEnabled = true;
            this.Data_Type_cb3.Items.AddRange(new object[] {
            "U8",
            "I8",
            "U16",
            "I16",
            "U32",
            "I32",
            "SGL"});
            this.Data_Type_cb3.Location = new System.Drawing.Point(408, 112);
            this.Data_Type_cb3.Name = "Data_Type_cb3";
            this.Data_Type_cb3.Size = new System.Drawing.Size(62, 23);
            this.Data_Type_cb3.TabIndex = 43;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.Fourth_hexdecimal_cb);
            this.panel7.Controls.Add(this.Third_hexdecimal_cb);
            this.panel7.Controls.Add(this.Second_hexdecimal_cb);
            this.panel7.Controls.Add(this.First_hexdecimal_cb);
            this.panel7.Location = new System.Drawing.Point(474, 26);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(66, 114);
            this.panel7.TabIndex = 44;
            // 
            // First_hexdecimal_cb
            // 
            this.First_hexdecimal_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.First_hexdecimal_cb.FormattingEnabled = true;
            this.First_hexdecimal_cb.Items.AddRange(new object[] {
            "DEC",
            "HEX"});
            this.First_hexdecimal_cb.Location = new System.Drawing.Point(2, 2);
            this.First_hexdecimal_cb.Name = "First_hexdecimal_cb";
            this.First_hexdecimal_cb.Size = new System.Drawing.Size(62, 23);
            this.First_hexdecimal_cb.TabIndex = 45;
            // 
            // Second_hexdecimal_cb
            // 
            this.Second_hexdecimal_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Second_hexdecimal_cb.FormattingEnabled = true;
            this.Second_hexdecimal_cb.Items.AddRange(new object[] {
            "DEC",
            "HEX"});
            this.Second_hexdecimal_cb.Location = new System.Drawing.Point(2, 30);
            this.Second_hexdecimal_cb.Name = "Second_hexdecimal_cb";
            this.Second_hexdecimal_cb.Size = new System.Drawing.Size(62, 23);
            this.Second_hexdecimal_cb.TabIndex = 46;
            // 
            // Third_hexdecimal_cb
            // 
            this.Third_hexdecimal_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Third_hexdecimal_cb.FormattingEnabled = true;
            this.Third_hexdecimal_cb.Items.AddRange(new object[] {
            "DEC",
            "HEX"});
            this.Third_hexdecimal_cb.Location = new System.Drawing.Point(2, 58);
            this.Third_hexdecimal_cb.Name = "Third_hexdecimal_cb";
            this.Third_hexdecimal_cb.Size = new System.Drawing.Size(62, 23);
            this.Third_hexdecimal_cb.TabIndex = 47;
            // 
            // Fourth_hexdecimal_cb
            // 
            this.Fourth_hexdecimal_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Fourth_hexdecimal_cb.FormattingEnabled = true;
            this.Fourth_hexdecimal_cb.Items.AddRange(new object[] {
            "DEC",
            "HEX"});
            this.Fourth_hexdecimal_cb.Location = new System.Drawing.Point(2, 86);
            this.Fourth_hexdecimal_cb.Name = "Fourth_hexdecimal_cb";
            this.Fourth_hexdecimal_cb.Size = new System.Drawing.Size(62, 23);
            this.Fourth_hexdecimal_cb.TabIndex = 48;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(548, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 15);
            this.label5.TabIndex = 49;
            this.label5.Text = "Value";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.value_3);
            this.panel10.Controls.Add(this.value_2);
            this.panel10.Controls.Add(this.value_1);
            this.panel10.Controls.Add(this.value_0);
            this.panel10.Location = new System.Drawing.Point(544, 26);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(96, 114);
            this.panel10.TabIndex = 50;
            // 
            // value_0
            // 
            this.value_0.Location = new System.Drawing.Point(2, 3);
            this.value_0.Name = "value_0";
            this.value_0.ReadOnly = true;
            this.value_0.Size = new System.Drawing.Size(92, 21);
            this.value_0.TabIndex = 51;
            // 
            // value_1
            // 
            this.value_1.Location = new System.Drawing.Point(2, 31);
            this.value_1.Name = "value_1";
            this.value_1.ReadOnly = true;
            this.value_1.Size = new System.Drawing.Size(92, 21);
            this.value_1.TabIndex = 52;
            // 
            // value_2
            // 
            this.value_2.Location = new System.Drawing.Point(2, 59);
            this.value_2.Name = "value_2";
            this.value_2.ReadOnly = true;
            this.value_2.Size = new System.Drawing.Size(92, 21);
            this.value_2.TabIndex = 53;
            // 
            // value_3
            // 
            this.value_3.Location = new System.Drawing.Point(2, 87);
            this.value_3.Name = "value_3";
            this.value_3.ReadOnly = true;
            this.value_3.Size = new System.Drawing.Size(92, 21);
            this.value_3.TabIndex = 54;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(646, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 15);
            this.label10.TabIndex = 55;
            this.label10.Text = "ΔY (C2 - C1)";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.delta_Y4_tb);
            this.panel11.Controls.Add(this.delta_Y3_tb);
            this.panel11.Controls.Add(this.delta_Y2_tb);
            this.panel11.Controls.Add(this.delta_Y1_tb);
            this.panel11.Location = new System.Drawing.Point(642, 26);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(96, 114);
            this.panel11.TabIndex = 56;
            // 
            // delta_Y1_tb
            // 
            this.delta_Y1_tb.Location = new System.Drawing.Point(2, 3);
            this.delta_Y1_tb.Name = "delta_Y1_tb";
            this.delta_Y1_tb.ReadOnly = true;
            this.delta_Y1_tb.Size = new System.Drawing.Size(92, 21);
            this.delta_Y1_tb.TabIndex = 57;
            // 
            // delta_Y2_tb
            // 
            this.delta_Y2_tb.Location = new System.Drawing.Point(2, 31);
            this.delta_Y2_tb.Name = "delta_Y2_tb";
            this.delta_Y2_tb.ReadOnly = true;
            this.delta_Y2_tb.Size = new System.Drawing.Size(92, 21);
            this.delta_Y2_tb.TabIndex = 58;
            // 
            // delta_Y3_tb
            // 
            this.delta_Y3_tb.Location = new System.Drawing.Point(2, 59);
            this.delta_Y3_tb.Name = "delta_Y3_tb";
            this.delta_Y3_tb.ReadOnly = true;
            this.delta_Y3_tb.Size = new System.Drawing.Size(92, 21);
            this.delta_Y3_tb.TabIndex = 59;
            // 
            // delta_Y4_tb
            // 
            this.delta_Y4_tb.Location = new System.Drawing.Point(2, 87);
            this.delta_Y4_tb.Name = "delta_Y4_tb";
            this.delta_Y4_tb.ReadOnly = true;
            this.delta_Y4_tb.Size = new System.Drawing.Size(92, 21);
            this.delta_Y4_tb.TabIndex = 60;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 150);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 15);
            this.label11.TabIndex = 61;
            this.label11.Text = "Cursor";
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.delta_time_sec_divid1_tb);
            this.panel19.Controls.Add(this.label26);
            this.panel19.Controls.Add(this.delta_time_sec_tb);
            this.panel19.Controls.Add(this.label25);
            this.panel19.Controls.Add(this.time_sec_tb);
            this.panel19.Controls.Add(this.label24);
            this.panel19.Location = new System.Drawing.Point(60, 143);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(560, 30);
            this.panel19.TabIndex = 62;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(2, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(60, 15);
            this.label24.TabIndex = 63;
            this.label24.Text = "Time (s)";
            // 
            // time_sec_tb
            // 
            this.time_sec_tb.Location = new System.Drawing.Point(72, 3);
            this.time_sec_tb.Name = "time_sec_tb";
            this.time_sec_tb.ReadOnly = true;
            this.time_sec_tb.Size = new System.Drawing.Size(100, 21);
            this.time_sec_tb.TabIndex = 64;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(188, 7);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(60, 15);
            this.label25.TabIndex = 65;
            this.label25.Text = "ΔT (s)";
            // 
            // delta_time_sec_tb
            // 
            this.delta_time_sec_tb.Location = new System.Drawing.Point(258, 3);
            this.delta_time_sec_tb.Name = "delta_time_sec_tb";
            this.delta_time_sec_tb.ReadOnly = true;
            this.delta_time_sec_tb.Size = new System.Drawing.Size(100, 21);
            this.delta_time_sec_tb.TabIndex = 66;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(374, 7);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(60, 15);
            this.label26.TabIndex = 67;
            this.label26.Text = "1/ΔT (Hz)";
            // 
            // delta_time_sec_divid1_tb
            // 
            this.delta_time_sec_divid1_tb.Location = new System.Drawing.Point(444, 3);
            this.delta_time_sec_divid1_tb.Name = "delta_time_sec_divid1_tb";
            this.delta_time_sec_divid1_tb.ReadOnly = true;
            this.delta_time_sec_divid1_tb.Size = new System.Drawing.Size(100, 21);
            this.delta_time_sec_divid1_tb.TabIndex = 68;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(630, 146);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 69;
            this.textBox1.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.value_7);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.FwdRev_Cmd);
            this.groupBox3.Controls.Add(this.panel14);
            this.groupBox3.Controls.Add(this.value_6);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.FwdRev_Status);
            this.groupBox3.Controls.Add(this.panel12);
            this.groupBox3.Controls.Add(this.value_5);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.RunStop_Cmd);
            this.groupBox3.Controls.Add(this.panel9);
            this.groupBox3.Controls.Add(this.value_4);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.RunStop_Status);
            this.groupBox3.Controls.Add(this.panel8);
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Location = new System.Drawing.Point(4, 750);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(744, 118);
            this.groupBox3.TabIndex = 70;
            this.groupBox3.Text = "Drive status traces";
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.Checked = true;
            this.checkBox5.Location = new System.Drawing.Point(12, 22);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(220, 19);
            this.checkBox5.TabIndex = 71;
            this.checkBox5.Text = "Show the drive status traces";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.DarkGreen;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Location = new System.Drawing.Point(12, 54);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(16, 16);
            this.panel8.TabIndex = 72;
            // 
            // RunStop_Status
            // 
            this.RunStop_Status.AutoSize = true;
            this.RunStop_Status.Location = new System.Drawing.Point(34, 55);
            this.RunStop_Status.Name = "RunStop_Status";
            this.RunStop_Status.Size = new System.Drawing.Size(110, 15);
            this.RunStop_Status.TabIndex = 73;
            this.RunStop_Status.Text = "Run/Stop status";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(152, 55);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(90, 15);
            this.label21.TabIndex = 74;
            this.label21.Text = "1: Run  0: Stop";
            // 
            // value_4
            // 
            this.value_4.Location = new System.Drawing.Point(252, 52);
            this.value_4.Name = "value_4";
            this.value_4.ReadOnly = true;
            this.value_4.Size = new System.Drawing.Size(80, 21);
            this.value_4.TabIndex = 75;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.SteelBlue;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Location = new System.Drawing.Point(378, 54);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(16, 16);
            this.panel9.TabIndex = 76;
            // 
            // RunStop_Cmd
            // 
            this.RunStop_Cmd.AutoSize = true;
            this.RunStop_Cmd.Location = new System.Drawing.Point(400, 55);
            this.RunStop_Cmd.Name = "RunStop_Cmd";
            this.RunStop_Cmd.Size = new System.Drawing.Size(110, 15);
            this.RunStop_Cmd.TabIndex = 77;
            this.RunStop_Cmd.Text = "Run/Stop command";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(518, 55);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(90, 15);
            this.label23.TabIndex = 78;
            this.label23.Text = "1: Run  0: Stop";
            // 
            // value_5
            // 
            this.value_5.Location = new System.Drawing.Point(618, 52);
            this.value_5.Name = "value_5";
            this.value_5.ReadOnly = true;
            this.value_5.Size = new System.Drawing.Size(80, 21);
            this.value_5.TabIndex = 79;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Orange;
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Location = new System.Drawing.Point(12, 84);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(16, 16);
            this.panel12.TabIndex = 80;
            // 
            // FwdRev_Status
            // 
            this.FwdRev_Status.AutoSize = true;
            this.FwdRev_Status.Location = new System.Drawing.Point(34, 85);
            this.FwdRev_Status.Name = "FwdRev_Status";
            this.FwdRev_Status.Size = new System.Drawing.Size(110, 15);
            this.FwdRev_Status.TabIndex = 81;
            this.FwdRev_Status.Text = "Fwd/Rev status";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(152, 85);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(90, 15);
            this.label27.TabIndex = 82;
            this.label27.Text = "1: Fwd  0: Rev";
            // 
            // value_6
            // 
            this.value_6.Location = new System.Drawing.Point(252, 82);
            this.value_6.Name = "value_6";
            this.value_6.ReadOnly = true;
            this.value_6.Size = new System.Drawing.Size(80, 21);
            this.value_6.TabIndex = 83;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Chartreuse;
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel14.Location = new System.Drawing.Point(378, 84);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(16, 16);
            this.panel14.TabIndex = 84;
            // 
            // FwdRev_Cmd
            // 
            this.FwdRev_Cmd.AutoSize = true;
            this.FwdRev_Cmd.Location = new System.Drawing.Point(400, 85);
            this.FwdRev_Cmd.Name = "FwdRev_Cmd";
            this.FwdRev_Cmd.Size = new System.Drawing.Size(110, 15);
            this.FwdRev_Cmd.TabIndex = 85;
            this.FwdRev_Cmd.Text = "Fwd/Rev command";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(518, 85);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(90, 15);
            this.label30.TabIndex = 86;
            this.label30.Text = "1: Fwd  0: Rev";
            // 
            // value_7
            // 
            this.value_7.Location = new System.Drawing.Point(618, 82);
            this.value_7.Name = "value_7";
            this.value_7.ReadOnly = true;
            this.value_7.Size = new System.Drawing.Size(80, 21);
            this.value_7.TabIndex = 87;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(752, 566);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(516, 302);
            this.tabControl1.TabIndex = 88;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBox31);
            this.tabPage1.Controls.Add(this.DOChk16);
            this.tabPage1.Controls.Add(this.DOChk15);
            this.tabPage1.Controls.Add(this.DOChk14);
            this.tabPage1.Controls.Add(this.DOChk13);
            this.tabPage1.Controls.Add(this.panel25);
            this.tabPage1.Controls.Add(this.DOChk12);
            this.tabPage1.Controls.Add(this.DOChk11);
            this.tabPage1.Controls.Add(this.DOChk10);
            this.tabPage1.Controls.Add(this.DOChk9);
            this.tabPage1.Controls.Add(this.panel24);
            this.tabPage1.Controls.Add(this.DOChk8);
            this.tabPage1.Controls.Add(this.DOChk7);
            this.tabPage1.Controls.Add(this.DOChk6);
            this.tabPage1.Controls.Add(this.DOChk5);
            this.tabPage1.Controls.Add(this.panel23);
            this.tabPage1.Controls.Add(this.DOChk4);
            this.tabPage1.Controls.Add(this.DOChk3);
            this.tabPage1.Controls.Add(this.DOChk2);
            this.tabPage1.Controls.Add(this.DOChk1);
            this.tabPage1.Controls.Add(this.panel26);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.textBox30);
            this.tabPage1.Controls.Add(this.DIChk16);
            this.tabPage1.Controls.Add(this.DIChk15);
            this.tabPage1.Controls.Add(this.DIChk14);
            this.tabPage1.Controls.Add(this.DIChk13);
            this.tabPage1.Controls.Add(this.panel20);
            this.tabPage1.Controls.Add(this.DIChk12);
            this.tabPage1.Controls.Add(this.DIChk11);
            this.tabPage1.Controls.Add(this.DIChk10);
            this.tabPage1.Controls.Add(this.DIChk9);
            this.tabPage1.Controls.Add(this.panel21);
            this.tabPage1.Controls.Add(this.DIChk8);
            this.tabPage1.Controls.Add(this.DIChk7);
            this.tabPage1.Controls.Add(this.DIChk6);
            this.tabPage1.Controls.Add(this.DIChk5);
            this.tabPage1.Controls.Add(this.panel22);
            this.tabPage1.Controls.Add(this.DIChk4);
            this.tabPage1.Controls.Add(this.DIChk3);
            this.tabPage1.Controls.Add(this.DIChk2);
            this.tabPage1.Controls.Add(this.DIChk1);
            this.tabPage1.Controls.Add(this.panel13);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(508, 274);
            this.tabPage1.TabIndex = 89;
            this.tabPage1.Text = "DI / DO bits";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(4, 18);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(45, 15);
            this.label28.TabIndex = 90;
            this.label28.Text = "2210H";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.led_4);
            this.panel13.Controls.Add(this.led_3);
            this.panel13.Controls.Add(this.led_2);
            this.panel13.Controls.Add(this.led_1);
            this.panel13.Location = new System.Drawing.Point(54, 12);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(110, 28);
            this.panel13.TabIndex = 91;
            // 
            // led_1
            // 
            this.led_1.Location = new System.Drawing.Point(2, 2);
            this.led_1.Name = "led_1";
            this.led_1.Size = new System.Drawing.Size(24, 24);
            this.led_1.TabIndex = 92;
            // 
            // led_2
            // 
            this.led_2.Location = new System.Drawing.Point(29, 2);
            this.led_2.Name = "led_2";
            this.led_2.Size = new System.Drawing.Size(24, 24);
            this.led_2.TabIndex = 93;
            // 
            // led_3
            // 
            this.led_3.Location = new System.Drawing.Point(56, 2);
            this.led_3.Name = "led_3";
            this.led_3.Size = new System.Drawing.Size(24, 24);
            this.led_3.TabIndex = 94;
            // 
            // led_4
            // 
            this.led_4.Location = new System.Drawing.Point(83, 2);
            this.led_4.Name = "led_4";
            this.led_4.Size = new System.Drawing.Size(24, 24);
            this.led_4.TabIndex = 95;
            // 
            // DIChk1
            // 
            this.DIChk1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk1.Location = new System.Drawing.Point(55, 42);
            this.DIChk1.Name = "DIChk1";
            this.DIChk1.Size = new System.Drawing.Size(26, 34);
            this.DIChk1.TabIndex = 96;
            this.DIChk1.Text = "1";
            this.DIChk1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk1.UseVisualStyleBackColor = true;
            // 
            // DIChk2
            // 
            this.DIChk2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk2.Location = new System.Drawing.Point(82, 42);
            this.DIChk2.Name = "DIChk2";
            this.DIChk2.Size = new System.Drawing.Size(26, 34);
            this.DIChk2.TabIndex = 97;
            this.DIChk2.Text = "2";
            this.DIChk2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk2.UseVisualStyleBackColor = true;
            // 
            // DIChk3
            // 
            this.DIChk3.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk3.Location = new System.Drawing.Point(109, 42);
            this.DIChk3.Name = "DIChk3";
            this.DIChk3.Size = new System.Drawing.Size(26, 34);
            this.DIChk3.TabIndex = 98;
            this.DIChk3.Text = "3";
            this.DIChk3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk3.UseVisualStyleBackColor = true;
            // 
            // DIChk4
            // 
            this.DIChk4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk4.Location = new System.Drawing.Point(136, 42);
            this.DIChk4.Name = "DIChk4";
            this.DIChk4.Size = new System.Drawing.Size(26, 34);
            this.DIChk4.TabIndex = 99;
            this.DIChk4.Text = "4";
            this.DIChk4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk4.UseVisualStyleBackColor = true;
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.led_8);
            this.panel22.Controls.Add(this.led_7);
            this.panel22.Controls.Add(this.led_6);
            this.panel22.Controls.Add(this.led_5);
            this.panel22.Location = new System.Drawing.Point(166, 12);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(110, 28);
            this.panel22.TabIndex = 100;
            // 
            // led_5
            // 
            this.led_5.Location = new System.Drawing.Point(2, 2);
            this.led_5.Name = "led_5";
            this.led_5.Size = new System.Drawing.Size(24, 24);
            this.led_5.TabIndex = 101;
            // 
            // led_6
            // 
            this.led_6.Location = new System.Drawing.Point(29, 2);
            this.led_6.Name = "led_6";
            this.led_6.Size = new System.Drawing.Size(24, 24);
            this.led_6.TabIndex = 102;
            // 
            // led_7
            // 
            this.led_7.Location = new System.Drawing.Point(56, 2);
            this.led_7.Name = "led_7";
            this.led_7.Size = new System.Drawing.Size(24, 24);
            this.led_7.TabIndex = 103;
            // 
            // led_8
            // 
            this.led_8.Location = new System.Drawing.Point(83, 2);
            this.led_8.Name = "led_8";
            this.led_8.Size = new System.Drawing.Size(24, 24);
            this.led_8.TabIndex = 104;
            // 
            // DIChk5
            // 
            this.DIChk5.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk5.Location = new System.Drawing.Point(167, 42);
            this.DIChk5.Name = "DIChk5";
            this.DIChk5.Size = new System.Drawing.Size(26, 34);
            this.DIChk5.TabIndex = 105;
            this.DIChk5.Text = "5";
            this.DIChk5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk5.UseVisualStyleBackColor = true;
            // 
            // DIChk6
            // 
            this.DIChk6.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk6.Location = new System.Drawing.Point(194, 42);
            this.DIChk6.Name = "DIChk6";
            this.DIChk6.Size = new System.Drawing.Size(26, 34);
            this.DIChk6.TabIndex = 106;
            this.DIChk6.Text = "6";
            this.DIChk6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk6.UseVisualStyleBackColor = true;
            // 
            // DIChk7
            // 
            this.DIChk7.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk7.Location = new System.Drawing.Point(221, 42);
            this.DIChk7.Name = "DIChk7";
            this.DIChk7.Size = new System.Drawing.Size(26, 34);
            this.DIChk7.TabIndex = 107;
            this.DIChk7.Text = "7";
            this.DIChk7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk7.UseVisualStyleBackColor = true;
            // 
            // DIChk8
            // 
            this.DIChk8.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk8.Location = new System.Drawing.Point(248, 42);
            this.DIChk8.Name = "DIChk8";
            this.DIChk8.Size = new System.Drawing.Size(26, 34);
            this.DIChk8.TabIndex = 108;
            this.DIChk8.Text = "8";
            this.DIChk8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk8.UseVisualStyleBackColor = true;
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.led_12);
            this.panel21.Controls.Add(this.led_11);
            this.panel21.Controls.Add(this.led_10);
            this.panel21.Controls.Add(this.led_9);
            this.panel21.Location = new System.Drawing.Point(278, 12);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(110, 28);
            this.panel21.TabIndex = 109;
            // 
            // led_9
            // 
            this.led_9.Location = new System.Drawing.Point(2, 2);
            this.led_9.Name = "led_9";
            this.led_9.Size = new System.Drawing.Size(24, 24);
            this.led_9.TabIndex = 110;
            // 
            // led_10
            // 
            this.led_10.Location = new System.Drawing.Point(29, 2);
            this.led_10.Name = "led_10";
            this.led_10.Size = new System.Drawing.Size(24, 24);
            this.led_10.TabIndex = 111;
            // 
            // led_11
            // 
            this.led_11.Location = new System.Drawing.Point(56, 2);
            this.led_11.Name = "led_11";
            this.led_11.Size = new System.Drawing.Size(24, 24);
            this.led_11.TabIndex = 112;
            // 
            // led_12
            // 
            this.led_12.Location = new System.Drawing.Point(83, 2);
            this.led_12.Name = "led_12";
            this.led_12.Size = new System.Drawing.Size(24, 24);
            this.led_12.TabIndex = 113;
            // 
            // DIChk9
            // 
            this.DIChk9.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk9.Location = new System.Drawing.Point(279, 42);
            this.DIChk9.Name = "DIChk9";
            this.DIChk9.Size = new System.Drawing.Size(26, 34);
            this.DIChk9.TabIndex = 114;
            this.DIChk9.Text = "9";
            this.DIChk9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk9.UseVisualStyleBackColor = true;
            // 
            // DIChk10
            // 
            this.DIChk10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk10.Location = new System.Drawing.Point(306, 42);
            this.DIChk10.Name = "DIChk10";
            this.DIChk10.Size = new System.Drawing.Size(26, 34);
            this.DIChk10.TabIndex = 115;
            this.DIChk10.Text = "10";
            this.DIChk10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk10.UseVisualStyleBackColor = true;
            // 
            // DIChk11
            // 
            this.DIChk11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk11.Location = new System.Drawing.Point(333, 42);
            this.DIChk11.Name = "DIChk11";
            this.DIChk11.Size = new System.Drawing.Size(26, 34);
            this.DIChk11.TabIndex = 116;
            this.DIChk11.Text = "11";
            this.DIChk11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk11.UseVisualStyleBackColor = true;
            // 
            // DIChk12
            // 
            this.DIChk12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk12.Location = new System.Drawing.Point(360, 42);
            this.DIChk12.Name = "DIChk12";
            this.DIChk12.Size = new System.Drawing.Size(26, 34);
            this.DIChk12.TabIndex = 117;
            this.DIChk12.Text = "12";
            this.DIChk12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk12.UseVisualStyleBackColor = true;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.led_16);
            this.panel20.Controls.Add(this.led_15);
            this.panel20.Controls.Add(this.led_14);
            this.panel20.Controls.Add(this.led_13);
            this.panel20.Location = new System.Drawing.Point(390, 12);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(110, 28);
            this.panel20.TabIndex = 118;
            // 
            // led_13
            // 
            this.led_13.Location = new System.Drawing.Point(2, 2);
            this.led_13.Name = "led_13";
            this.led_13.Size = new System.Drawing.Size(24, 24);
            this.led_13.TabIndex = 119;
            // 
            // led_14
            // 
            this.led_14.Location = new System.Drawing.Point(29, 2);
            this.led_14.Name = "led_14";
            this.led_14.Size = new System.Drawing.Size(24, 24);
            this.led_14.TabIndex = 120;
            // 
            // led_15
            // 
            this.led_15.Location = new System.Drawing.Point(56, 2);
            this.led_15.Name = "led_15";
            this.led_15.Size = new System.Drawing.Size(24, 24);
            this.led_15.TabIndex = 121;
            // 
            // led_16
            // 
            this.led_16.Location = new System.Drawing.Point(83, 2);
            this.led_16.Name = "led_16";
            this.led_16.Size = new System.Drawing.Size(24, 24);
            this.led_16.TabIndex = 122;
            // 
            // DIChk13
            // 
            this.DIChk13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk13.Location = new System.Drawing.Point(391, 42);
            this.DIChk13.Name = "DIChk13";
            this.DIChk13.Size = new System.Drawing.Size(26, 34);
            this.DIChk13.TabIndex = 123;
            this.DIChk13.Text = "13";
            this.DIChk13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk13.UseVisualStyleBackColor = true;
            // 
            // DIChk14
            // 
            this.DIChk14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk14.Location = new System.Drawing.Point(418, 42);
            this.DIChk14.Name = "DIChk14";
            this.DIChk14.Size = new System.Drawing.Size(26, 34);
            this.DIChk14.TabIndex = 124;
            this.DIChk14.Text = "14";
            this.DIChk14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk14.UseVisualStyleBackColor = true;
            // 
            // DIChk15
            // 
            this.DIChk15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk15.Location = new System.Drawing.Point(445, 42);
            this.DIChk15.Name = "DIChk15";
            this.DIChk15.Size = new System.Drawing.Size(26, 34);
            this.DIChk15.TabIndex = 125;
            this.DIChk15.Text = "15";
            this.DIChk15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk15.UseVisualStyleBackColor = true;
            // 
            // DIChk16
            // 
            this.DIChk16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DIChk16.Location = new System.Drawing.Point(472, 42);
            this.DIChk16.Name = "DIChk16";
            this.DIChk16.Size = new System.Drawing.Size(26, 34);
            this.DIChk16.TabIndex = 126;
            this.DIChk16.Text = "16";
            this.DIChk16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DIChk16.UseVisualStyleBackColor = true;
            // 
            // textBox30
            // 
            this.textBox30.Location = new System.Drawing.Point(4, 52);
            this.textBox30.Name = "textBox30";
            this.textBox30.ReadOnly = true;
            this.textBox30.Size = new System.Drawing.Size(45, 21);
            this.textBox30.TabIndex = 127;
            this.textBox30.Visible = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(4, 118);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 15);
            this.label29.TabIndex = 128;
            this.label29.Text = "2211H";
            // 
            // panel26
            // 
            this.panel26.Controls.Add(this.led_04);
            this.panel26.Controls.Add(this.led_03);
            this.panel26.Controls.Add(this.led_02);
            this.panel26.Controls.Add(this.led_01);
            this.panel26.Location = new System.Drawing.Point(54, 112);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(110, 28);
            this.panel26.TabIndex = 129;
            // 
            // led_01
            // 
            this.led_01.Location = new System.Drawing.Point(2, 2);
            this.led_01.Name = "led_01";
            this.led_01.Size = new System.Drawing.Size(24, 24);
            this.led_01.TabIndex = 130;
            // 
            // led_02
            // 
            this.led_02.Location = new System.Drawing.Point(29, 2);
            this.led_02.Name = "led_02";
            this.led_02.Size = new System.Drawing.Size(24, 24);
            this.led_02.TabIndex = 131;
            // 
            // led_03
            // 
            this.led_03.Location = new System.Drawing.Point(56, 2);
            this.led_03.Name = "led_03";
            this.led_03.Size = new System.Drawing.Size(24, 24);
            this.led_03.TabIndex = 132;
            // 
            // led_04
            // 
            this.led_04.Location = new System.Drawing.Point(83, 2);
            this.led_04.Name = "led_04";
            this.led_04.Size = new System.Drawing.Size(24, 24);
            this.led_04.TabIndex = 133;
            // 
            // DOChk1
            // 
            this.DOChk1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk1.Location = new System.Drawing.Point(55, 142);
            this.DOChk1.Name = "DOChk1";
            this.DOChk1.Size = new System.Drawing.Size(26, 34);
            this.DOChk1.TabIndex = 134;
            this.DOChk1.Text = "1";
            this.DOChk1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk1.UseVisualStyleBackColor = true;
            // 
            // DOChk2
            // 
            this.DOChk2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk2.Location = new System.Drawing.Point(82, 142);
            this.DOChk2.Name = "DOChk2";
            this.DOChk2.Size = new System.Drawing.Size(26, 34);
            this.DOChk2.TabIndex = 135;
            this.DOChk2.Text = "2";
            this.DOChk2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk2.UseVisualStyleBackColor = true;
            // 
            // DOChk3
            // 
            this.DOChk3.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk3.Location = new System.Drawing.Point(109, 142);
            this.DOChk3.Name = "DOChk3";
            this.DOChk3.Size = new System.Drawing.Size(26, 34);
            this.DOChk3.TabIndex = 136;
            this.DOChk3.Text = "3";
            this.DOChk3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk3.UseVisualStyleBackColor = true;
            // 
            // DOChk4
            // 
            this.DOChk4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk4.Location = new System.Drawing.Point(136, 142);
            this.DOChk4.Name = "DOChk4";
            this.DOChk4.Size = new System.Drawing.Size(26, 34);
            this.DOChk4.TabIndex = 137;
            this.DOChk4.Text = "4";
            this.DOChk4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk4.UseVisualStyleBackColor = true;
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.led_08);
            this.panel23.Controls.Add(this.led_07);
            this.panel23.Controls.Add(this.led_06);
            this.panel23.Controls.Add(this.led_05);
            this.panel23.Location = new System.Drawing.Point(166, 112);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(110, 28);
            this.panel23.TabIndex = 138;
            // 
            // led_05
            // 
            this.led_05.Location = new System.Drawing.Point(2, 2);
            this.led_05.Name = "led_05";
            this.led_05.Size = new System.Drawing.Size(24, 24);
            this.led_05.TabIndex = 139;
            // 
            // led_06
            // 
            this.led_06.Location = new System.Drawing.Point(29, 2);
            this.led_06.Name = "led_06";
            this.led_06.Size = new System.Drawing.Size(24, 24);
            this.led_06.TabIndex = 140;
            // 
            // led_07
            // 
            this.led_07.Location = new System.Drawing.Point(56, 2);
            this.led_07.Name = "led_07";
            this.led_07.Size = new System.Drawing.Size(24, 24);
            this.led_07.TabIndex = 141;
            // 
            // led_08
            // 
            this.led_08.Location = new System.Drawing.Point(83, 2);
            this.led_08.Name = "led_08";
            this.led_08.Size = new System.Drawing.Size(24, 24);
            this.led_08.TabIndex = 142;
            // 
            // DOChk5
            // 
            this.DOChk5.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk5.Location = new System.Drawing.Point(167, 142);
            this.DOChk5.Name = "DOChk5";
            this.DOChk5.Size = new System.Drawing.Size(26, 34);
            this.DOChk5.TabIndex = 143;
            this.DOChk5.Text = "5";
            this.DOChk5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk5.UseVisualStyleBackColor = true;
            // 
            // DOChk6
            // 
            this.DOChk6.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk6.Location = new System.Drawing.Point(194, 142);
            this.DOChk6.Name = "DOChk6";
            this.DOChk6.Size = new System.Drawing.Size(26, 34);
            this.DOChk6.TabIndex = 144;
            this.DOChk6.Text = "6";
            this.DOChk6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk6.UseVisualStyleBackColor = true;
            // 
            // DOChk7
            // 
            this.DOChk7.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk7.Location = new System.Drawing.Point(221, 142);
            this.DOChk7.Name = "DOChk7";
            this.DOChk7.Size = new System.Drawing.Size(26, 34);
            this.DOChk7.TabIndex = 145;
            this.DOChk7.Text = "7";
            this.DOChk7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk7.UseVisualStyleBackColor = true;
            // 
            // DOChk8
            // 
            this.DOChk8.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk8.Location = new System.Drawing.Point(248, 142);
            this.DOChk8.Name = "DOChk8";
            this.DOChk8.Size = new System.Drawing.Size(26, 34);
            this.DOChk8.TabIndex = 146;
            this.DOChk8.Text = "8";
            this.DOChk8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk8.UseVisualStyleBackColor = true;
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.led_012);
            this.panel24.Controls.Add(this.led_011);
            this.panel24.Controls.Add(this.led_010);
            this.panel24.Controls.Add(this.led_09);
            this.panel24.Location = new System.Drawing.Point(278, 112);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(110, 28);
            this.panel24.TabIndex = 147;
            // 
            // led_09
            // 
            this.led_09.Location = new System.Drawing.Point(2, 2);
            this.led_09.Name = "led_09";
            this.led_09.Size = new System.Drawing.Size(24, 24);
            this.led_09.TabIndex = 148;
            // 
            // led_010
            // 
            this.led_010.Location = new System.Drawing.Point(29, 2);
            this.led_010.Name = "led_010";
            this.led_010.Size = new System.Drawing.Size(24, 24);
            this.led_010.TabIndex = 149;
            // 
            // led_011
            // 
            this.led_011.Location = new System.Drawing.Point(56, 2);
            this.led_011.Name = "led_011";
            this.led_011.Size = new System.Drawing.Size(24, 24);
            this.led_011.TabIndex = 150;
            // 
            // led_012
            // 
            this.led_012.Location = new System.Drawing.Point(83, 2);
            this.led_012.Name = "led_012";
            this.led_012.Size = new System.Drawing.Size(24, 24);
            this.led_012.TabIndex = 151;
            // 
            // DOChk9
            // 
            this.DOChk9.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk9.Location = new System.Drawing.Point(279, 142);
            this.DOChk9.Name = "DOChk9";
            this.DOChk9.Size = new System.Drawing.Size(26, 34);
            this.DOChk9.TabIndex = 152;
            this.DOChk9.Text = "9";
            this.DOChk9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk9.UseVisualStyleBackColor = true;
            // 
            // DOChk10
            // 
            this.DOChk10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk10.Location = new System.Drawing.Point(306, 142);
            this.DOChk10.Name = "DOChk10";
            this.DOChk10.Size = new System.Drawing.Size(26, 34);
            this.DOChk10.TabIndex = 153;
            this.DOChk10.Text = "10";
            this.DOChk10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk10.UseVisualStyleBackColor = true;
            // 
            // DOChk11
            // 
            this.DOChk11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk11.Location = new System.Drawing.Point(333, 142);
            this.DOChk11.Name = "DOChk11";
            this.DOChk11.Size = new System.Drawing.Size(26, 34);
            this.DOChk11.TabIndex = 154;
            this.DOChk11.Text = "11";
            this.DOChk11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk11.UseVisualStyleBackColor = true;
            // 
            // DOChk12
            // 
            this.DOChk12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk12.Location = new System.Drawing.Point(360, 142);
            this.DOChk12.Name = "DOChk12";
            this.DOChk12.Size = new System.Drawing.Size(26, 34);
            this.DOChk12.TabIndex = 155;
            this.DOChk12.Text = "12";
            this.DOChk12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk12.UseVisualStyleBackColor = true;
            // 
            // panel25
            // 
            this.panel25.Controls.Add(this.led_016);
            this.panel25.Controls.Add(this.led_015);
            this.panel25.Controls.Add(this.led_014);
            this.panel25.Controls.Add(this.led_013);
            this.panel25.Location = new System.Drawing.Point(390, 112);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(110, 28);
            this.panel25.TabIndex = 156;
            // 
            // led_013
            // 
            this.led_013.Location = new System.Drawing.Point(2, 2);
            this.led_013.Name = "led_013";
            this.led_013.Size = new System.Drawing.Size(24, 24);
            this.led_013.TabIndex = 157;
            // 
            // led_014
            // 
            this.led_014.Location = new System.Drawing.Point(29, 2);
            this.led_014.Name = "led_014";
            this.led_014.Size = new System.Drawing.Size(24, 24);
            this.led_014.TabIndex = 158;
            // 
            // led_015
            // 
            this.led_015.Location = new System.Drawing.Point(56, 2);
            this.led_015.Name = "led_015";
            this.led_015.Size = new System.Drawing.Size(24, 24);
            this.led_015.TabIndex = 159;
            // 
            // led_016
            // 
            this.led_016.Location = new System.Drawing.Point(83, 2);
            this.led_016.Name = "led_016";
            this.led_016.Size = new System.Drawing.Size(24, 24);
            this.led_016.TabIndex = 160;
            // 
            // DOChk13
            // 
            this.DOChk13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk13.Location = new System.Drawing.Point(391, 142);
            this.DOChk13.Name = "DOChk13";
            this.DOChk13.Size = new System.Drawing.Size(26, 34);
            this.DOChk13.TabIndex = 161;
            this.DOChk13.Text = "13";
            this.DOChk13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk13.UseVisualStyleBackColor = true;
            // 
            // DOChk14
            // 
            this.DOChk14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk14.Location = new System.Drawing.Point(418, 142);
            this.DOChk14.Name = "DOChk14";
            this.DOChk14.Size = new System.Drawing.Size(26, 34);
            this.DOChk14.TabIndex = 162;
            this.DOChk14.Text = "14";
            this.DOChk14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk14.UseVisualStyleBackColor = true;
            // 
            // DOChk15
            // 
            this.DOChk15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk15.Location = new System.Drawing.Point(445, 142);
            this.DOChk15.Name = "DOChk15";
            this.DOChk15.Size = new System.Drawing.Size(26, 34);
            this.DOChk15.TabIndex = 163;
            this.DOChk15.Text = "15";
            this.DOChk15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk15.UseVisualStyleBackColor = true;
            // 
            // DOChk16
            // 
            this.DOChk16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DOChk16.Location = new System.Drawing.Point(472, 142);
            this.DOChk16.Name = "DOChk16";
            this.DOChk16.Size = new System.Drawing.Size(26, 34);
            this.DOChk16.TabIndex = 164;
            this.DOChk16.Text = "16";
            this.DOChk16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DOChk16.UseVisualStyleBackColor = true;
            // 
            // textBox31
            // 
            this.textBox31.Location = new System.Drawing.Point(4, 152);
            this.textBox31.Name = "textBox31";
            this.textBox31.ReadOnly = true;
            this.textBox31.Size = new System.Drawing.Size(45, 21);
            this.textBox31.TabIndex = 165;
            this.textBox31.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel27);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.tabctrl_label_channel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(508, 274);
            this.tabPage2.TabIndex = 166;
            this.tabPage2.Text = "CH1";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabctrl_label_channel1
            // 
            this.tabctrl_label_channel1.Location = new System.Drawing.Point(8, 12);
            this.tabctrl_label_channel1.Name = "tabctrl_label_channel1";
            this.tabctrl_label_channel1.Size = new System.Drawing.Size(490, 18);
            this.tabctrl_label_channel1.TabIndex = 167;
            this.tabctrl_label_channel1.Text = "Channel 1";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 46);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 75);
            this.label16.TabIndex = 168;
            this.label16.Text = "Maximum\r\n\r\nMinimum\r\n\r\nAverage";
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.ch1_average_tb);
            this.panel27.Controls.Add(this.ch1_min_tb);
            this.panel27.Controls.Add(this.ch1_max_tb);
            this.panel27.Location = new System.Drawing.Point(84, 40);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(136, 90);
            this.panel27.TabIndex = 169;
            // 
            // ch1_max_tb
            // 
            this.ch1_max_tb.Location = new System.Drawing.Point(4, 3);
            this.ch1_max_tb.Name = "ch1_max_tb";
            this.ch1_max_tb.ReadOnly = true;
            this.ch1_max_tb.Size = new System.Drawing.Size(126, 21);
            this.ch1_max_tb.TabIndex = 170;
            // 
            // ch1_min_tb
            // 
            this.ch1_min_tb.Location = new System.Drawing.Point(4, 33);
            this.ch1_min_tb.Name = "ch1_min_tb";
            this.ch1_min_tb.ReadOnly = true;
            this.ch1_min_tb.Size = new System.Drawing.Size(126, 21);
            this.ch1_min_tb.TabIndex = 171;
            // 
            // ch1_average_tb
            // 
            this.ch1_average_tb.Location = new System.Drawing.Point(4, 63);
            this.ch1_average_tb.Name = "ch1_average_tb";
            this.ch1_average_tb.ReadOnly = true;
            this.ch1_average_tb.Size = new System.Drawing.Size(126, 21);
            this.ch1_average_tb.TabIndex = 172;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel28);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.tabctrl_label_channel2);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(508, 274);
            this.tabPage3.TabIndex = 173;
            this.tabPage3.Text = "CH2";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabctrl_label_channel2
            // 
            this.tabctrl_label_channel2.Location = new System.Drawing.Point(8, 12);
            this.tabctrl_label_channel2.Name = "tabctrl_label_channel2";
            this.tabctrl_label_channel2.Size = new System.Drawing.Size(490, 18);
            this.tabctrl_label_channel2.TabIndex = 174;
            this.tabctrl_label_channel2.Text = "Channel 2";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 46);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 75);
            this.label22.TabIndex = 175;
            this.label22.Text = "Maximum\r\n\r\nMinimum\r\n\r\nAverage";
            // 
            // panel28
            // 
            this.panel28.Controls.Add(this.ch2_average_tb);
            this.panel28.Controls.Add(this.ch2_min_tb);
            this.panel28.Controls.Add(this.ch2_max_tb);
            this.panel28.Location = new System.Drawing.Point(84, 40);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(136, 90);
            this.panel28.TabIndex = 176;
            // 
            // ch2_max_tb
            // 
            this.ch2_max_tb.Location = new System.Drawing.Point(4, 3);
            this.ch2_max_tb.Name = "ch2_max_tb";
            this.ch2_max_tb.ReadOnly = true;
            this.ch2_max_tb.Size = new System.Drawing.Size(126, 21);
            this.ch2_max_tb.TabIndex = 177;
            // 
            // ch2_min_tb
            // 
            this.ch2_min_tb.Location = new System.Drawing.Point(4, 33);
            this.ch2_min_tb.Name = "ch2_min_tb";
            this.ch2_min_tb.ReadOnly = true;
            this.ch2_min_tb.Size = new System.Drawing.Size(126, 21);
            this.ch2_min_tb.TabIndex = 178;
            // 
            // ch2_average_tb
            // 
            this.ch2_average_tb.Location = new System.Drawing.Point(4, 63);
            this.ch2_average_tb.Name = "ch2_average_tb";
            this.ch2_average_tb.ReadOnly = true;
            this.ch2_average_tb.Size = new System.Drawing.Size(126, 21);
            this.ch2_average_tb.TabIndex = 179;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel29);
            this.tabPage4.Controls.Add(this.label32);
            this.tabPage4.Controls.Add(this.tabctrl_label_channel3);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(508, 274);
            this.tabPage4.TabIndex = 180;
            this.tabPage4.Text = "CH3";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabctrl_label_channel3
            // 
            this.tabctrl_label_channel3.Location = new System.Drawing.Point(8, 12);
            this.tabctrl_label_channel3.Name = "tabctrl_label_channel3";
            this.tabctrl_label_channel3.Size = new System.Drawing.Size(490, 18);
            this.tabctrl_label_channel3.TabIndex = 181;
            this.tabctrl_label_channel3.Text = "Channel 3";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 46);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 75);
            this.label32.TabIndex = 182;
            this.label32.Text = "Maximum\r\n\r\nMinimum\r\n\r\nAverage";
            // 
            // panel29
            // 
            this.panel29.Controls.Add(this.ch3_average_tb);
            this.panel29.Controls.Add(this.ch3_min_tb);
            this.panel29.Controls.Add(this.ch3_max_tb);
            this.panel29.Location = new System.Drawing.Point(84, 40);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(136, 90);
            this.panel29.TabIndex = 183;
            // 
            // ch3_max_tb
            // 
            this.ch3_max_tb.Location = new System.Drawing.Point(4, 3);
            this.ch3_max_tb.Name = "ch3_max_tb";
            this.ch3_max_tb.ReadOnly = true;
            this.ch3_max_tb.Size = new System.Drawing.Size(126, 21);
            this.ch3_max_tb.TabIndex = 184;
            // 
            // ch3_min_tb
            // 
            this.ch3_min_tb.Location = new System.Drawing.Point(4, 33);
            this.ch3_min_tb.Name = "ch3_min_tb";
            this.ch3_min_tb.ReadOnly = true;
            this.ch3_min_tb.Size = new System.Drawing.Size(126, 21);
            this.ch3_min_tb.TabIndex = 185;
            // 
            // ch3_average_tb
            // 
            this.ch3_average_tb.Location = new System.Drawing.Point(4, 63);
            this.ch3_average_tb.Name = "ch3_average_tb";
            this.ch3_average_tb.ReadOnly = true;
            this.ch3_average_tb.Size = new System.Drawing.Size(126, 21);
            this.ch3_average_tb.TabIndex = 186;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.panel30);
            this.tabPage5.Controls.Add(this.label35);
            this.tabPage5.Controls.Add(this.tabctrl_label_channel4);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(508, 274);
            this.tabPage5.TabIndex = 187;
            this.tabPage5.Text = "CH4";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabctrl_label_channel4
            // 
            this.tabctrl_label_channel4.Location = new System.Drawing.Point(8, 12);
            this.tabctrl_label_channel4.Name = "tabctrl_label_channel4";
            this.tabctrl_label_channel4.Size = new System.Drawing.Size(490, 18);
            this.tabctrl_label_channel4.TabIndex = 188;
            this.tabctrl_label_channel4.Text = "Channel 4";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(8, 46);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(70, 75);
            this.label35.TabIndex = 189;
            this.label35.Text = "Maximum\r\n\r\nMinimum\r\n\r\nAverage";
            // 
            // panel30
            // 
            this.panel30.Controls.Add(this.ch4_average_tb);
            this.panel30.Controls.Add(this.ch4_min_tb);
            this.panel30.Controls.Add(this.ch4_max_tb);
            this.panel30.Location = new System.Drawing.Point(84, 40);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(136, 90);
            this.panel30.TabIndex = 190;
            // 
            // ch4_max_tb
            // 
            this.ch4_max_tb.Location = new System.Drawing.Point(4, 3);
            this.ch4_max_tb.Name = "ch4_max_tb";
            this.ch4_max_tb.ReadOnly = true;
            this.ch4_max_tb.Size = new System.Drawing.Size(126, 21);
            this.ch4_max_tb.TabIndex = 191;
            // 
            // ch4_min_tb
            // 
            this.ch4_min_tb.Location = new System.Drawing.Point(4, 33);
            this.ch4_min_tb.Name = "ch4_min_tb";
            this.ch4_min_tb.ReadOnly = true;
            this.ch4_min_tb.Size = new System.Drawing.Size(126, 21);
            this.ch4_min_tb.TabIndex = 192;
            // 
            // ch4_average_tb
            // 
            this.ch4_average_tb.Location = new System.Drawing.Point(4, 63);
            this.ch4_average_tb.Name = "ch4_average_tb";
            this.ch4_average_tb.ReadOnly = true;
            this.ch4_average_tb.Size = new System.Drawing.Size(126, 21);
            this.ch4_average_tb.TabIndex = 193;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.VFD_power_tb);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.VFD_ratev_tb);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.VFD_ratec_tb);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.VFD_ver_tb);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.VFD_type_tb);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(1272, 566);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 160);
            this.groupBox1.TabIndex = 194;
            this.groupBox1.Text = "Drive information";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 15);
            this.label7.TabIndex = 195;
            this.label7.Text = "Drive type";
            // 
            // VFD_type_tb
            // 
            this.VFD_type_tb.Location = new System.Drawing.Point(130, 24);
            this.VFD_type_tb.Name = "VFD_type_tb";
            this.VFD_type_tb.ReadOnly = true;
            this.VFD_type_tb.Size = new System.Drawing.Size(174, 21);
            this.VFD_type_tb.TabIndex = 196;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 15);
            this.label8.TabIndex = 197;
            this.label8.Text = "Firmware version";
            // 
            // VFD_ver_tb
            // 
            this.VFD_ver_tb.Location = new System.Drawing.Point(130, 50);
            this.VFD_ver_tb.Name = "VFD_ver_tb";
            this.VFD_ver_tb.ReadOnly = true;
            this.VFD_ver_tb.Size = new System.Drawing.Size(174, 21);
            this.VFD_ver_tb.TabIndex = 198;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 15);
            this.label12.TabIndex = 199;
            this.label12.Text = "Rated current";
            // 
            // VFD_ratec_tb
            // 
            this.VFD_ratec_tb.Location = new System.Drawing.Point(130, 76);
            this.VFD_ratec_tb.Name = "VFD_ratec_tb";
            this.VFD_ratec_tb.ReadOnly = true;
            this.VFD_ratec_tb.Size = new System.Drawing.Size(174, 21);
            this.VFD_ratec_tb.TabIndex = 200;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 105);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 15);
            this.label13.TabIndex = 201;
            this.label13.Text = "Rated voltage";
            // 
            // VFD_ratev_tb
            // 
            this.VFD_ratev_tb.Location = new System.Drawing.Point(130, 102);
            this.VFD_ratev_tb.Name = "VFD_ratev_tb";
            this.VFD_ratev_tb.ReadOnly = true;
            this.VFD_ratev_tb.Size = new System.Drawing.Size(174, 21);
            this.VFD_ratev_tb.TabIndex = 202;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 131);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 15);
            this.label14.TabIndex = 203;
            this.label14.Text = "Power";
            // 
            // VFD_power_tb
            // 
            this.VFD_power_tb.Location = new System.Drawing.Point(130, 128);
            this.VFD_power_tb.Name = "VFD_power_tb";
            this.VFD_power_tb.ReadOnly = true;
            this.VFD_power_tb.Size = new System.Drawing.Size(174, 21);
            this.VFD_power_tb.TabIndex = 204;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox3);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.Error_scope_led);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.Jog_scope_led);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.Rev_scope_led);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.Fwd_scope_led);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.Stop_scope_led);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.Run_scope_led);
            this.groupBox2.Location = new System.Drawing.Point(1272, 730);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 138);
            this.groupBox2.TabIndex = 205;
            this.groupBox2.Text = "Drive status";
            // 
            // Run_scope_led
            // 
            this.Run_scope_led.Location = new System.Drawing.Point(22, 20);
            this.Run_scope_led.Name = "Run_scope_led";
            this.Run_scope_led.Size = new System.Drawing.Size(30, 30);
            this.Run_scope_led.TabIndex = 206;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(20, 52);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 15);
            this.label15.TabIndex = 207;
            this.label15.Text = "RUN";
            // 
            // Stop_scope_led
            // 
            this.Stop_scope_led.Location = new System.Drawing.Point(80, 20);
            this.Stop_scope_led.Name = "Stop_scope_led";
            this.Stop_scope_led.OffColor = System.Drawing.Color.DarkRed;
            this.Stop_scope_led.OnColor = System.Drawing.Color.Red;
            this.Stop_scope_led.Size = new System.Drawing.Size(30, 30);
            this.Stop_scope_led.TabIndex = 208;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(78, 52);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 15);
            this.label17.TabIndex = 209;
            this.label17.Text = "STOP";
            // 
            // Fwd_scope_led
            // 
            this.Fwd_scope_led.Location = new System.Drawing.Point(138, 20);
            this.Fwd_scope_led.Name = "Fwd_scope_led";
            this.Fwd_scope_led.Size = new System.Drawing.Size(30, 30);
            this.Fwd_scope_led.TabIndex = 210;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(136, 52);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 15);
            this.label18.TabIndex = 211;
            this.label18.Text = "FWD";
            // 
            // Rev_scope_led
            // 
            this.Rev_scope_led.Location = new System.Drawing.Point(196, 20);
            this.Rev_scope_led.Name = "Rev_scope_led";
            this.Rev_scope_led.Size = new System.Drawing.Size(30, 30);
            this.Rev_scope_led.TabIndex = 212;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(194, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 15);
            this.label19.TabIndex = 213;
            this.label19.Text = "REV";
            // 
            // Jog_scope_led
            // 
            this.Jog_scope_led.Location = new System.Drawing.Point(254, 20);
            this.Jog_scope_led.Name = "Jog_scope_led";
            this.Jog_scope_led.Size = new System.Drawing.Size(30, 30);
            this.Jog_scope_led.TabIndex = 214;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(252, 52);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 15);
            this.label20.TabIndex = 215;
            this.label20.Text = "JOG";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 94);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 15);
            this.label31.TabIndex = 216;
            this.label31.Text = "Error";
            // 
            // Error_scope_led
            // 
            this.Error_scope_led.Location = new System.Drawing.Point(50, 86);
            this.Error_scope_led.Name = "Error_scope_led";
            this.Error_scope_led.OffColor = System.Drawing.Color.DarkRed;
            this.Error_scope_led.OnColor = System.Drawing.Color.Red;
            this.Error_scope_led.Size = new System.Drawing.Size(30, 30);
            this.Error_scope_led.TabIndex = 217;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(86, 91);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(40, 21);
            this.textBox2.TabIndex = 218;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(130, 91);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(176, 21);
            this.textBox3.TabIndex = 219;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_status_Tick);
            // 
            // Scope
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1592, 872);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.waveformGraph1);
            this.Controls.Add(this.panel6);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Scope";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scope";
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.panel6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_03)).EndInit();
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_3)).EndInit();
            this.panel23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_07)).EndInit();
            this.panel24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_012)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_010)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_011)).EndInit();
            this.panel25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_013)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_016)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_014)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_015)).EndInit();
            this.panel22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_7)).EndInit();
            this.panel21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_11)).EndInit();
            this.panel20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.led_13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led_15)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.panel30.ResumeLayout(false);
            this.panel30.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Run_scope_led)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rev_scope_led)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Stop_scope_led)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fwd_scope_led)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Jog_scope_led)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Error_scope_led)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
