/*
 * Shows up to four monitored drive parameters as waveforms on a NationalInstruments WaveformGraph,
 * alongside LEDs, digital I/O check boxes, per-channel statistics and drive identification boxes
 * on a tabbed panel. The constructor wires the graph's cursor, zoom and mouse events, gathers 32
 * LEDs into one array and preallocates per-frame sample buffers. Scope_Load then fills the
 * parameter combos while Global.Scope_Load_Flag is still false and picks defaults. Closing only
 * hides the form, stopping a running capture and its timers, while resource_release tears the
 * graph down. Drive_information_Get reads identification values from the owning Form1's parameter
 * table.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VFD_Soft.Connector;
using VFD_Soft.MNTR;

namespace VFD_Soft
{
    public partial class Scope : System.Windows.Forms.Form
    {
        private Color Plot1_LineColor;
        private Color Plot2_LineColor;
        private Color Plot3_LineColor;
        private Color Plot4_LineColor;
        public float Form_height;
        public float Form_width;
        private byte times_mutiple;
        private byte[] scope_data_buffer;
        private Panel panel6;
        private Button scope_frm_exit_btn;
        private Button scope_frm_keypad_btn;
        private Button scope_frm_zoom_out_btn;
        private Button scope_frm_zoom_in_btn;
        private Button scope_frm_save_btn;
        private Button scope_frm_zoom_all_btn;
        private Button scope_frm_clear_screen_btn;
        private Button scope_frm_load_file_btn;
        private Button scope_frm_save_jpg_btn;
        private Panel panel1;
        private Panel panel19;
        private TextBox delta_time_sec_divid1_tb;
        private TextBox delta_time_sec_tb;
        private Label label26;
        private TextBox time_sec_tb;
        private Label label25;
        private Label label24;
        private Label label11;
        private Panel panel11;
        private TextBox delta_Y4_tb;
        private TextBox delta_Y3_tb;
        private TextBox delta_Y2_tb;
        private TextBox delta_Y1_tb;
        private Label label10;
        private Panel panel10;
        private TextBox value_3;
        private TextBox value_2;
        private TextBox value_1;
        private TextBox value_0;
        private Label label5;
        private Panel panel5;
        private Label label9;
        private Panel panel4;
        public ComboBox Address_cbo3;
        public ComboBox Address_cbo2;
        public ComboBox Address_cbo1;
        public ComboBox Address_cbo0;
        private Panel panel3;
        private Label Fourth_Color;
        private Label Second_Color;
        private Label Third_Color;
        private Label First_Color;
        private Panel panel2;
        private Label label1;
        private CheckBox checkBox2;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label lable1;
        public System.Windows.Forms.Timer timer1;
        private Label label6;
        private Button recovery_btn;
        public TabControl tabControl1;
        private TabPage tabPage1;
        private Panel panel26;
        private Led led_01;
        private Led led_04;
        private Led led_02;
        private Led led_03;
        private Panel panel13;
        private Led led_1;
        private Led led_4;
        private Led led_2;
        private Led led_3;
        private Panel panel23;
        private Led led_05;
        private Led led_08;
        private Led led_06;
        private Led led_07;
        private Panel panel24;
        private Led led_09;
        private Led led_012;
        private Led led_010;
        private Led led_011;
        private Panel panel25;
        private Led led_013;
        private Led led_016;
        private Led led_014;
        private Led led_015;
        private TextBox textBox31;
        private Label label29;
        private Panel panel22;
        private Led led_5;
        private Led led_8;
        private Led led_6;
        private Led led_7;
        private Panel panel21;
        private Led led_9;
        private Led led_12;
        private Led led_10;
        private Led led_11;
        private Panel panel20;
        private Led led_13;
        private Led led_16;
        private Led led_14;
        private Led led_15;
        private TextBox textBox30;
        private Label label28;
        public TabPage tabPage2;
        private Label tabctrl_label_channel1;
        private Panel panel27;
        private TextBox ch1_average_tb;
        private TextBox ch1_min_tb;
        public TextBox ch1_max_tb;
        private Label label16;
        private TabPage tabPage3;
        private Label tabctrl_label_channel2;
        private Panel panel28;
        private TextBox ch2_average_tb;
        private TextBox ch2_min_tb;
        private TextBox ch2_max_tb;
        private Label label22;
        private TabPage tabPage4;
        private Label tabctrl_label_channel3;
        private Panel panel29;
        private TextBox ch3_average_tb;
        private TextBox ch3_min_tb;
        private TextBox ch3_max_tb;
        private Label label32;
        private TabPage tabPage5;
        private Label tabctrl_label_channel4;
        private Panel panel30;
        private TextBox ch4_average_tb;
        private TextBox ch4_min_tb;
        private TextBox ch4_max_tb;
        private Label label35;
        private ComboBox Data_Type_cb3;
        private ComboBox Data_Type_cb2;
        private ComboBox Data_Type_cb1;
        private ComboBox Data_Type_cb0;
        private Panel panel7;
        private ComboBox Fourth_hexdecimal_cb;
        private ComboBox Second_hexdecimal_cb;
        private ComboBox First_hexdecimal_cb;
        private ComboBox Third_hexdecimal_cb;
        private TextBox textBox1;
        public Button RUN_btn;
        private WaveformGraph waveformGraph1;
        public Button scope_Help;
        private CheckBox DOChk1;
        private CheckBox DOChk2;
        private CheckBox DOChk3;
        private CheckBox DOChk4;
        private CheckBox DIChk1;
        private CheckBox DIChk2;
        private CheckBox DIChk3;
        private CheckBox DIChk4;
        private CheckBox DOChk5;
        private CheckBox DOChk6;
        private CheckBox DOChk7;
        private CheckBox DOChk8;
        private CheckBox DOChk9;
        private CheckBox DOChk10;
        private CheckBox DOChk11;
        private CheckBox DOChk12;
        private CheckBox DOChk13;
        private CheckBox DOChk14;
        private CheckBox DOChk15;
        private CheckBox DOChk16;
        private CheckBox DIChk5;
        private CheckBox DIChk6;
        private CheckBox DIChk7;
        private CheckBox DIChk8;
        private CheckBox DIChk9;
        private CheckBox DIChk10;
        private CheckBox DIChk11;
        private CheckBox DIChk12;
        private CheckBox DIChk13;
        private CheckBox DIChk14;
        private CheckBox DIChk15;
        private CheckBox DIChk16;
        public Button scope_parameters_btn;
        private GroupBox groupBox1;
        private TextBox VFD_ratev_tb;
        private TextBox VFD_power_tb;
        private TextBox VFD_ver_tb;
        private TextBox VFD_type_tb;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label8;
        private Label label7;
        private TextBox VFD_ratec_tb;
        private GroupBox groupBox2;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label15;
        private System.Windows.Forms.Timer timer2;
        public Led Run_scope_led;
        public Led Rev_scope_led;
        public Led Stop_scope_led;
        public Led Fwd_scope_led;
        public Led Jog_scope_led;
        private GroupBox groupBox3;
        private CheckBox checkBox5;
        private TextBox value_7;
        private TextBox value_6;
        private TextBox value_5;
        private Label label30;
        private Label label27;
        private Label label23;
        private Label FwdRev_Status;
        private Label FwdRev_Cmd;
        private Label RunStop_Status;
        private Panel panel14;
        private Panel panel12;
        private Panel panel9;
        private Panel panel8;
        private Label RunStop_Cmd;
        private Label label21;
        private TextBox value_4;
        private TextBox textBox3;
        private TextBox textBox2;
        private Label label31;
        public Led Error_scope_led;
        private Button button1;
        /// <summary>
        /// The owning main form, or null when the constructor's argument is not a Form1;
        /// Drive_information_Get and Scope_FormClosing dereference it without a check.
        /// </summary>
        private Form1 frm1 = null;
        public ErrorRecord Errfrm = new ErrorRecord();
        private ColorDialog First_Line_AxesColorDialog = new ColorDialog();
        private ColorDialog Second_Line_AxesColorDialog = new ColorDialog();
        private ColorDialog Third_Line_AxesColorDialog = new ColorDialog();
        private ColorDialog Fourth_Line_AxesColorDialog = new ColorDialog();
        /// <summary>
        /// Nine rows by four columns, the same count of nine as PlotData_offset and as the waveform
        /// plots released in resource_release.
        /// </summary>
        private double[,] tmp_WaveData = new double[9, 4];
        private double[,] tmp_vfdstatus_WaveData = new double[4, 100];
        /// <summary>
        /// Same 200000-sample length as each of the nine chN_wave_Data arrays below, so each array
        /// takes about 1.6 MB (200000 × 8 bytes) and these ten take about 16 MB together.
        /// </summary>
        private double[] tmp_History_Data = new double[200000];
        private byte monitor_step = 0;
        private uint scope_count = 0;
        private double time_Cursor1 = 0;
        private double time_Cursor2 = 0;
        /// <summary>
        /// One row per block of 100 samples, 8 bytes per sample: four big-endian 16-bit channel
        /// words. Sized for 2000 frames; the inner arrays are created in the constructor.
        /// </summary>
        private byte[][] ChannelData = new byte[2000][];
        /// <summary>
        /// Parallel to ChannelData by frame index; the constructor gives each row four bytes, one
        /// per channel, like ch_data_type.
        /// </summary>
        private byte[][] tmp_data_type = new byte[2000][];
        /// <summary>
        /// The constructor gives each row 800 bytes, two fewer than a ChannelData row.
        /// </summary>
        private byte[][] VfdStatus_ChannelData = new byte[2000][];
        /// <summary>
        /// Four per-channel work buffers; the constructor sizes ScopeData_tmp rows at 800 bytes and
        /// ScopeData_Modbus_tmp rows at 802, the same two-byte difference as between
        /// VfdStatus_ChannelData and ChannelData.
        /// </summary>
        private byte[][] ScopeData_tmp = new byte[4][];
        private byte[][] ScopeData_Modbus_tmp = new byte[4][];
        private byte[] ch_data_type = new byte[4];
        private object DoMonitor_WDTLocker = new object();
        private double save_range = 0;
        private bool cursor_on_focus = false;
        private bool ch1_wr_error = false;
        private bool ch2_wr_error = false;
        private bool ch3_wr_error = false;
        private bool ch4_wr_error = false;
        private int First_hexdecimal = 0;
        private int Second_hexdecimal = 0;
        private int Third_hexdecimal = 0;
        private int Fourth_hexdecimal = 0;
        private double[] PlotData_offset = new double[9];
        private double vfdstatus_valuegain = 500;
        /// <summary>
        /// Filled in the constructor: slots 0 to 15 hold led_1 to led_16 and slots 16 to 31 hold
        /// led_01 to led_016.
        /// </summary>
        private Led[] ledArray = new Led[32];
        private SaveFileDialog saveFileDialog1 = null;
        private VFD_Soft.MNTR.MNTR_TCP_RoutineTask routineTask = new VFD_Soft.MNTR.MNTR_TCP_RoutineTask();
        private VFD_Soft.Connector.TCPConnector tcpConn = new VFD_Soft.Connector.TCPConnector();
        private double start_x = 0;
        private double start_y = 0;
        public int ModbusAckLen = 0;
        private byte[] remain_scope_data = new byte[6416];
        private bool spare_data_enable = false;
        private bool play_end = false;
        /// <summary>
        /// Microseconds per Stopwatch tick; with a Stopwatch.Frequency of 10,000,000 ticks per
        /// second this is 1000000 / 10000000 = 0.1, so an elapsed tick count times this value gives
        /// microseconds.
        /// </summary>
        private readonly double microSecPerTick = 1000000d / System.Diagnostics.Stopwatch.Frequency;
        private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
        private long timerIntervalInMicroSec_start = 0;
        private long timerIntervalInMicroSec_end = 0;
        private int crcerr_cnt = 0;
        private uint drawcount = 0;
        private int n_count500 = 0;
        private bool[] DI_Channel = new bool[4];
        private bool[] DO_Channel = new bool[4];
        private int DI_And_Val = 0;
        private int DO_And_Val = 0;
        private int iFoundIndex = 0;
        private string address_cb_text = null;
        private double[] ch1_wave_Data = new double[200000];
        private double[] ch2_wave_Data = new double[200000];
        private double[] ch3_wave_Data = new double[200000];
        private double[] ch4_wave_Data = new double[200000];
        private double[] ch5_wave_Data = new double[200000];
        private double[] ch6_wave_Data = new double[200000];
        private double[] ch7_wave_Data = new double[200000];
        private double[] ch8_wave_Data = new double[200000];
        private double[] ch9_wave_Data = new double[200000];
        private System.ComponentModel.IContainer components = null;

        public Scope(System.Windows.Forms.Form callingForm)
        {
            // The as-cast yields null for any form that is not a Form1, and later code uses frm1
            // unchecked, so callers must pass the main Form1.
            this.frm1 = callingForm as Form1;

            // InitializeComponent must run first: waveformGraph1, tabControl1 and every LED are
            // created there, and all the wiring below dereferences them.
            InitializeComponent();

            // Scope_FormClosing cancels the close and hides the form, so this instance, its
            // buffers and its graph survive between showings.
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Scope_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Scope_FormClosing);
            this.Load += new System.EventHandler(this.Scope_Load);
            // Activated fires each time the form regains focus, not only on first show, so
            // ScopeForm_Shown can run many times per instance.
            this.Activated += new System.EventHandler(ScopeForm_Shown);

            waveformGraph1.xyCursor1.AfterMove += OnCursor1AfterMove;
            waveformGraph1.xyCursor2.AfterMove += OnCursor2AfterMove;
            waveformGraph1.graph.PlotAreaMouseDown += OnGraphPlotAreaMouseDown;
            waveformGraph1.graph.PlotAreaMouseUp += OnGraphPlotAreaMouseUp;
            waveformGraph1.graph.CursorChanged += waveformGraph_CursorChanged;
            waveformGraph1.graph.Zoom += waveformGraph_Zoom;
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            tabControl1.Selected += new TabControlEventHandler(tabControl1_Selected);

            // Controls.Find with searchAllChildren true looks inside nested panels. For i = 0 it
            // stores led_1 in slot 0 and led_01 in slot 16, and for i = 15 it stores led_16 in
            // slot 31. A missing name leaves a null slot, and resource_release disposes every slot
            // without a null check, so all 32 names must exist.
            for (int i = 0; i < 16; i++)
            {
                ledArray[i] = this.Controls.Find("led_" + (i + 1), true).FirstOrDefault() as Led;
                ledArray[i + 16] = this.Controls.Find("led_0" + (i + 1), true).FirstOrDefault() as Led;
            }
            // All 2000 frames are allocated up front at 802 + 4 + 800 = 1606 bytes per frame,
            // about 3.2 MB in total, so the buffers exist before any capture runs.
            for (int i = 0; i < ChannelData.Length; i++)
            {
                ChannelData[i] = new byte[802];
                tmp_data_type[i] = new byte[4];
                VfdStatus_ChannelData[i] = new byte[800];
            }
            for (int i = 0; i < 4; i++)
            {
                ScopeData_tmp[i] = new byte[800];
                ScopeData_Modbus_tmp[i] = new byte[802];
            }
            // Entries 0 to 4 stay zero, which restates the array default, while entries 5 to 8
            // step down by 1000 each and end at -4000 for the ninth entry.
            PlotData_offset[0] = 0;
            PlotData_offset[1] = 0;
            PlotData_offset[2] = 0;
            PlotData_offset[3] = 0;
            PlotData_offset[4] = 0;
            PlotData_offset[5] = -1000;
            PlotData_offset[6] = -2000;
            PlotData_offset[7] = -3000;
            PlotData_offset[8] = -4000;
            // Form_width and Form_height are read after SetTag and before Load, so they hold the
            // designer size rather than any size applied in Scope_Load.
            Global.fun.SetTag(this);
            Form_width = this.Width;
            Form_height = this.Height;
        }

        /// <summary>
        /// Fills the identification text boxes for the drive family in Global.VFD_Model_ID (0 to
        /// 4); any other ID leaves them unchanged. Bits 8 and 9 of a parameter's Attribute (mask
        /// 768 = 0x300) give its decimal places, so Attribute 0x0200 with DataContent 125 gives 125
        /// / 10^2 = 1.25, shown as "1.25A". The model string is split on spaces. Token 1 with "("
        /// removed fills the voltage box and token 3 with ")" removed fills the power box, so "a (b
        /// c d)" yields "b" and "d", and a string with fewer than four tokens throws.
        /// </summary>
        public void Drive_information_Get()
        {
            switch (Global.VFD_Model_ID) {
                case 0:
                    {
                        // GS4
                        VFD_type_tb.Text = "GS4";
                        // GS4 and GS2 read row 9 of frm1.prtb and index the model-string table
                        // directly by entry 42's value, so that value must be a valid index into
                        // the table.
                        VFD_ver_tb.Text = Global.fun.n_digit_show((byte)((frm1.prtb[9, 39].Attribute & 768) >> 8), frm1.prtb[9, 39].DataContent, true);
                        VFD_ratec_tb.Text = (Convert.ToString(frm1.prtb[9, 33].DataContent / (Math.Pow(10d, ((float)((frm1.prtb[9, 33].Attribute & 768) >> 8))))) + "A");
                        string tmp_GS4_String = Global.GS4_VFD_Model_String[(int)frm1.prtb[9, 42].DataContent];
                        var split_ary = tmp_GS4_String.Split(' ');
                        VFD_ratev_tb.Text = split_ary[1].Replace("(", "");
                        VFD_power_tb.Text = split_ary[3].Replace(")", "");
                        break;
                    }
                case 1:
                    {
                        // GS20
                        VFD_type_tb.Text = "GS20";
                        // GS20, GS10 and GS30 read row 0 instead and search a model-number table
                        // for entry 0's value; when nothing matches, tmp_g20 stays 0 and the first
                        // model string is shown.
                        VFD_ver_tb.Text = Global.fun.n_digit_show((byte)((frm1.prtb[0, 6].Attribute & 768) >> 8), frm1.prtb[0, 6].DataContent, true);
                        VFD_ratec_tb.Text = (Convert.ToString(frm1.prtb[0, 1].DataContent / (Math.Pow(10d, ((float)((frm1.prtb[0, 1].Attribute & 768) >> 8))))) + "A");
                        int tmp_g20 = 0;
                        for (int i = 0; i < Global.G20_VFD_Model_Number.Length; i++) {
                            if (Global.G20_VFD_Model_Number[i] == frm1.prtb[0, 0].DataContent) {
                                tmp_g20 = i;
                                break;
                            }
                        }
                        string tmp_GS20_string = Global.GS20_VFD_Model_String[tmp_g20];
                        var split_ary = tmp_GS20_string.Split(' ');
                        VFD_ratev_tb.Text = split_ary[1].Replace("(", "");
                        VFD_power_tb.Text = split_ary[3].Replace(")", "");
                        break;
                    }
                case 2:
                    {
                        // GS2
                        VFD_type_tb.Text = "GS2";
                        VFD_ver_tb.Text = Global.fun.n_digit_show((byte)((frm1.prtb[9, 39].Attribute & 768) >> 8), frm1.prtb[9, 39].DataContent, true);
                        VFD_ratec_tb.Text = (Convert.ToString(frm1.prtb[9, 33].DataContent / (Math.Pow(10d, ((float)((frm1.prtb[9, 33].Attribute & 768) >> 8))))) + "A");
                        string tmp_GS2_String = Global.GS2_VFD_Model_String[(int)frm1.prtb[9, 42].DataContent];
                        var split_ary = tmp_GS2_String.Split(' ');
                        VFD_ratev_tb.Text = split_ary[1].Replace("(", "");
                        VFD_power_tb.Text = split_ary[3].Replace(")", "");
                        break;
                    }
                case 3:
                    {
                        // GS10
                        VFD_type_tb.Text = "GS10";
                        VFD_ver_tb.Text = Global.fun.n_digit_show((byte)((frm1.prtb[0, 6].Attribute & 768) >> 8), frm1.prtb[0, 6].DataContent, true);
                        VFD_ratec_tb.Text = (Convert.ToString(frm1.prtb[0, 1].DataContent / (Math.Pow(10d, ((float)((frm1.prtb[0, 1].Attribute & 768) >> 8))))) + "A");
                        // As in the GS20 case, an unmatched model number falls back to model
                        // string 0.
                        int tmp_g10 = 0;
                        for (int i = 0; i < Global.G10_VFD_Model_Number.Length; i++) {
                            if (Global.G10_VFD_Model_Number[i] == frm1.prtb[0, 0].DataContent) {
                                tmp_g10 = i;
                                break;
                            }
                        }
                        string tmp_GS10_string = Global.GS10_VFD_Model_String[tmp_g10];
                        var split_ary = tmp_GS10_string.Split(' ');
                        VFD_ratev_tb.Text = split_ary[1].Replace("(", "");
                        VFD_power_tb.Text = split_ary[3].Replace(")", "");
                        break;
                    }
                case 4:
                    {
                        // GS30
                        VFD_type_tb.Text = "GS30";
                        VFD_ver_tb.Text = Global.fun.n_digit_show((byte)((frm1.prtb[0, 6].Attribute & 768) >> 8), frm1.prtb[0, 6].DataContent, true);
                        VFD_ratec_tb.Text = (Convert.ToString(frm1.prtb[0, 1].DataContent / (Math.Pow(10d, ((float)((frm1.prtb[0, 1].Attribute & 768) >> 8))))) + "A");
                        // Same lookup as GS20, with the same fallback to index 0 when no number
                        // matches.
                        int tmp_g30 = 0;
                        for (int i = 0; i < Global.G30_VFD_Model_Number.Length; i++) {
                            if (Global.G30_VFD_Model_Number[i] == frm1.prtb[0, 0].DataContent) {
                                tmp_g30 = i;
                                break;
                            }
                        }
                        string tmp_GS30_string = Global.GS30_VFD_Model_String[tmp_g30];
                        var split_ary = tmp_GS30_string.Split(' ');
                        VFD_ratev_tb.Text = split_ary[1].Replace("(", "");
                        VFD_power_tb.Text = split_ary[3].Replace(")", "");
                        break;
                    }
            }
        }

        private void Scope_Load(object sender, System.EventArgs e)
        {
            // Form_Resize runs on every load, before the list fill that is guarded by the flag.
            Global.fun.Form_Resize(this);
            // The flag is set before filling, so the combo lists are appended only while it is
            // still false; without this guard each load would add every parameter again.
            if (Global.Scope_Load_Flag == false)
            {
                Global.Scope_Load_Flag = true;
                for (int i = 0; i < Global.MntrPrCnt; i++)
                {
                    Address_cbo0.Items.Add(Global.sMntrPrAtr[i].ParameterDescription);
                    // Address_cbo1 and Address_cbo3 get only parameters whose DataType is below
                    // UNSIGNED_32_bits, so the same parameter can sit at a different index in them
                    // than in Address_cbo0 and Address_cbo2.
                    if (Global.sMntrPrAtr[i].DataType < (byte)Data_Type.UNSIGNED_32_bits)
                    {
                        Address_cbo1.Items.Add(Global.sMntrPrAtr[i].ParameterDescription);
                    }
                    Address_cbo2.Items.Add(Global.sMntrPrAtr[i].ParameterDescription);
                    if (Global.sMntrPrAtr[i].DataType < (byte)Data_Type.UNSIGNED_32_bits)
                    {
                        Address_cbo3.Items.Add(Global.sMntrPrAtr[i].ParameterDescription);
                    }
                }
            }
            System.Console.WriteLine("Scope_Load");

            // Each of the eight selector combos gets a default index before SetDataType runs, so
            // all four channels have a defined selection when it reads them.
            Data_Type_cb0.SelectedIndex = 2;
            Data_Type_cb1.SelectedIndex = 2;
            Data_Type_cb2.SelectedIndex = 2;
            Data_Type_cb3.SelectedIndex = 2;
            First_hexdecimal_cb.SelectedIndex = 0;
            Second_hexdecimal_cb.SelectedIndex = 0;
            Third_hexdecimal_cb.SelectedIndex = 0;
            Fourth_hexdecimal_cb.SelectedIndex = 0;
            SetDataType();

            // The TextChanged and KeyUp handlers are attached before the default selections
            // below, so each default channel takes its parameter's own data type.
            for (int i = 0; i < 4; i++)
            {
                // A combo missing from the control tree is reported in a message box and skipped,
                // so no change handlers are attached for that channel.
                ComboBox combo = this.Controls.Find("Address_cbo" + i, true).FirstOrDefault() as ComboBox;
                if (combo != null)
                {
                    combo.TextChanged += new System.EventHandler(this.Address_cbo_TextChanged);
                    combo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Address_cbo_KeyUp);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Address_cbx " + i.ToString() + " is NULL");
                }
            }
            // Defaults are chosen only while Global.communication_flag is set. Index 2 in
            // Address_cbo1 counts within its filtered list, and Address_cbo2 needs at least six
            // items or setting index 5 throws ArgumentOutOfRangeException.
            if (Global.communication_flag == true)
            {
                Address_cbo0.SelectedIndex = 1;
                Address_cbo1.SelectedIndex = 2;
                Address_cbo2.SelectedIndex = 5;
                Address_cbo3.SelectedIndex = 3;
            }
            // The flag is set before Close, so the keypad form is closed from here only while
            // Global.keyPad_form_close is false, and at most once until that flag is cleared.
            if (Global.keyPad_form_close == false)
            {
                Global.keyPad_form_close = true;
                Global.keypad_frm.Close();
            }
        }

        private void Scope_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancelling keeps the form object alive and Hide only takes it off screen, so the
            // next show reuses the same instance with its lists and buffers.
            e.Cancel = true;
            this.Hide();
            // A running capture is stopped first and only then is frm1.DoRecvWatchDogTimer
            // started; both timers below are stopped whether or not a capture was running.
            if (Global.Scope_Run_flag == true)
            {
                Scope_Stop_Process();
                frm1.DoRecvWatchDogTimer.Start();
            }
            timer1.Stop(); //圖面顯示
            timer2.Stop(); //状態顯示
        }

        /// <summary>
        /// Stops a running capture and timer2 but, unlike Scope_FormClosing, leaves timer1 alone
        /// and does not restart frm1's receive watchdog.
        /// </summary>
        private void Scope_FormClosed(object sender, System.EventArgs e)
        {
            if (Global.Scope_Run_flag == true)
            {
                Scope_Stop_Process();
            }
            timer2.Stop(); //状態顯示
        }

        /// <summary>
        /// Disposes the graph's nine plots, both axes, both cursors and the graph object, then all
        /// 32 LEDs, so the graph cannot be drawn afterwards and the form should not be shown again.
        /// </summary>
        public void resource_release()
        {
            // timer1 is stopped before anything is disposed, so no further tick reaches the plots
            // being torn down.
            timer1.Stop(); //圖面顯示
            waveformGraph1.waveformPlot1.Dispose();
            waveformGraph1.waveformPlot2.Dispose();
            waveformGraph1.waveformPlot3.Dispose();
            waveformGraph1.waveformPlot4.Dispose();
            waveformGraph1.waveformPlot5.Dispose();
            waveformGraph1.waveformPlot6.Dispose();
            waveformGraph1.waveformPlot7.Dispose();
            waveformGraph1.waveformPlot8.Dispose();
            waveformGraph1.waveformPlot9.Dispose();
            waveformGraph1.xAxis.Dispose();
            waveformGraph1.yAxis.Dispose();
            waveformGraph1.xyCursor1.Dispose();
            waveformGraph1.xyCursor2.Dispose();
            waveformGraph1.graph.Dispose();
            for (int i = 0; i < 32; i++)
                ledArray[i].Dispose();
        }
    }
}
