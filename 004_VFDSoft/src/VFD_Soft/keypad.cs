/*
 * An on-screen drive keypad. Its buttons and arrow keys do one of two things: set request flags in
 * Global under their locks (run, stop or reset, direction, jog, reference frequency, parameter
 * write), or walk a small parameter menu. An 80 ms timer refreshes the LEDs from Global.VFD_status
 * and the display from Global.monitor_address, but only while menu_status is 0. Opening the menu
 * stops the timer, and escaping back to state 0 starts it again. Enter steps menu_status from 0
 * (monitor) to 1 (group list), 2 (one group's parameters) and 3 (editing one value), and Esc steps
 * back one level. Set_up_dowm_pbx_location redraws the three text boxes and the cursor image from
 * row_index and the group and parameter indices. Parameter descriptions, group sizes and cached
 * values come from the calling Form1 (prtb, group_number), so the menu needs a Form1 owner.
 */
namespace VFD_Soft
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// All menu and display state lives in instance fields, except the four static flags that pick
    /// the monitored value, which every KeyPad instance shares.
    /// </summary>
    public class KeyPad : Form
    {
        private Button button10;
        private Button button8;
        /// <summary>
        /// Set_kp_value_index leaves exactly one of F_, H_, U_ and A_label_flag set. Because they
        /// are static, that choice outlives the form and carries over to the next KeyPad that is
        /// created.
        /// </summary>
        private static bool F_label_flag = true;
        private static bool H_label_flag = false;
        /// <summary>
        /// This is the selected parameter group in menu states 1 to 3. The arrow handlers keep it
        /// in 0 to Global.Prgpnum - 1 by wrapping. It is an int so the up handler can see -1 before
        /// it wraps.
        /// </summary>
        private int kp_pr_group_index = 0;
        /// <summary>
        /// This is the selected parameter within the group, kept in 0 to group_number[group] - 1 by
        /// the same wrapping. It resets to 0 each time a group is entered.
        /// </summary>
        private int kp_pr_index = 0;
        private Button kp_up_bt;
        private Button kp_down_bt;
        private Button kp_enter_btn;
        private Button kp_esc_btn;
        private Button kp_menu_btn;
        private Button kp_stp_rst_btn;
        private Button kp_fwd_rev_btn;
        private Button kp_run_btn;
        private PictureBox pictureBox1;
        private NationalInstruments.UI.WindowsForms.Led run_led;
        private NationalInstruments.UI.WindowsForms.Led fwd_rev_led;
        private NationalInstruments.UI.WindowsForms.Led stp_rst_led;
        private Timer kp_timer;
        private Panel panel1;
        private Label kp_title_lbl;
        private Label kp_F_lbl;
        private Label kp_H_lbl;
        private Label kp_U_lbl;
        private Label kp_A_lbl;
        private TextBox kp_value_tb2;
        private TextBox kp_value_tb1;
        private PictureBox up_down_pbx;
        private TextBox kp_value_tb0;
        /// <summary>
        /// In state 0 this is the monitored value, 0 to 3 for F, H, U and A. In the menu it is the
        /// cursor's screen row, 0 to 2.
        /// </summary>
        private byte row_index = 0;
        /// <summary>
        /// 0 shows monitor values, 1 the group list, 2 the parameter list of one group, and 3 edits
        /// one parameter value.
        /// </summary>
        private byte menu_status = 0;
        /// <summary>
        /// This holds the group list's cursor row, saved on entering a group so that Esc can
        /// restore the cursor and the list as they were.
        /// </summary>
        private byte menu_level_1_index = 0;
        private Button kp_remote_btn;
        private Button kp_local_btn;
        private static bool U_label_flag = false;
        private static bool A_label_flag = false;
        private Button kp_1_btn;
        /// <summary>
        /// This supplies the parameter table (prtb), the group sizes and the monitor flag. It is
        /// null when the caller is not a Form1.
        /// </summary>
        private Form1 frm1 = null;
        private Button kp_F2_btn;
        private Button kp_F3_btn;
        private Button kp_F4_btn;
        /// <summary>
        /// This is true while a reference frequency is being typed, and it stops kp_screen_update
        /// from overwriting the text.
        /// </summary>
        private bool kp_value_tb1_edit = false;
        private IContainer components = null;

        /// <summary>
        /// The as cast gives null for any caller that is not a Form1, and the menu and parameter
        /// code later dereferences frm1. KeyPreview lets the form's KeyUp handler see arrow, Esc
        /// and Enter keys before the focused control does.
        /// </summary>
        public KeyPad(Form callingForm)
        {
            this.frm1 = callingForm as Form1;
            this.InitializeComponent();
            this.Closed += new EventHandler(this.KeyPadForm_Closed);
            this.Load += new EventHandler(this.KeyPad_Load);
            this.Activated += new EventHandler(this.KeyPadForm_Activated);
            // A nonzero VFD_Model_ID only changes the window title here.
            if (Global.VFD_Model_ID != 0)
            {
                this.Text = "KeyPad(GSx)";
            }
            this.kp_value_tb1.KeyDown += new KeyEventHandler(this.kp_value_tb1_KeyDown);
            this.kp_value_tb0.KeyPress += new KeyPressEventHandler(this.kp_value_tb_KeyPress);
            this.kp_value_tb1.KeyPress += new KeyPressEventHandler(this.kp_value_tb_KeyPress);
            this.kp_value_tb2.KeyPress += new KeyPressEventHandler(this.kp_value_tb_KeyPress);
            this.KeyUp += new KeyEventHandler(this.KeyPad_KeyUp);
            this.KeyPreview = true;
            // Only the form's direct children are visited, so the text boxes inside panel1 get no
            // PreviewKeyDown handler of their own.
            foreach (Control control in this.Controls)
            {
                control.PreviewKeyDown += new PreviewKeyDownEventHandler(this.control_PreviewKeyDown);
            }
        }

        /// <summary>
        /// Marking the arrow keys as input keys makes them raise the key events instead of moving
        /// focus to another control. KeyPad_KeyUp needs those events to act on Up and Down.
        /// </summary>
        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down)) || (e.KeyCode == Keys.Left))
            {
                e.IsInputKey = true;
            }
            if (e.KeyCode == Keys.Right)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Up and Down act like the arrow buttons in every state. Esc and Enter reach the menu
        /// handlers only when a menu is open, so in state 0 Enter is left to kp_value_tb1_KeyDown
        /// for frequency entry. The handlers ignore their sender and event arguments, so null is
        /// passed.
        /// </summary>
        private void KeyPad_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                this.kp_up_bt_Click(null, null);
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.kp_down_bt_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (this.menu_status > 0)
                {
                    this.kp_esc_btn_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (this.menu_status > 0)
                {
                    this.kp_enter_btn_Click(null, null);
                }
            }
        }

        private void KeyPad_Load(object sender, EventArgs e)
        {
            Global.fun.Form_Resize(this);
        }

        /// <summary>
        /// The timer restarts on every activation, even while a menu is open. In that case a tick
        /// only updates the enabled state of the text boxes.
        /// </summary>
        private void KeyPadForm_Activated(object sender, EventArgs e)
        {
            this.kp_timer.Start();
        }

        /// <summary>
        /// Stopping the timer keeps further ticks from updating the closed form, and
        /// keyPad_form_close records the close in Global.
        /// </summary>
        private void KeyPadForm_Closed(object sender, EventArgs e)
        {
            Global.keyPad_form_close = true;
            this.kp_timer.Stop();
        }

        /// <summary>
        /// The low byte of A_2118 selects the entry in faultTb, the high byte the entry in
        /// warningTb. A nonzero fault, else a nonzero warning, shows the last four characters of
        /// its description instead of the monitor values. The fault length is read before the
        /// check, so faultTb[0] must exist, and each description must be at least four characters
        /// long or Substring throws.
        /// </summary>
        private void kp_screen_update()
        {
            // Example: A_2118 = 0x0305 gives fault 5 and shows its description. A_2118 = 0x0300
            // gives fault 0 and warning 3.
            byte fault_index = (byte) (Global.monitor_address.A_2118 & 0xff);
            int length = Global.faultTb[fault_index].FaultDescription.Length;
            if (fault_index != 0)
            {
                this.kp_value_tb1.Text = Global.faultTb[fault_index].FaultDescription.Substring(length - 4);
            }
            else if ((Global.monitor_address.A_2118 >> 8) != 0)
            {
                length = Global.warningTb[Global.monitor_address.A_2118 >> 8].WarningDescription.Length;
                this.kp_value_tb1.Text = Global.warningTb[Global.monitor_address.A_2118 >> 8].WarningDescription.Substring(length - 4);
            }
            else
            {
                byte n_digit;
                double value;
                // Only one of the four flags is set, so only one of the blocks below writes
                // kp_value_tb1 and the title. The others just turn their letter white. While a
                // frequency is being typed, F's block is skipped and its letter turns white too.
                if (F_label_flag && !this.kp_value_tb1_edit)
                {
                    // The digit count sits in bits 8-9 of A_211D for F and bits 10-11 for H. For
                    // A_211D = 0x0600, F gets 6 & 3 = 2 digits and H gets (6 & 12) >> 2 = 1.
                    n_digit = (byte) ((Global.monitor_address.A_211D >> 8) & 3);
                    value = Global.monitor_address.A_211A;
                    this.kp_value_tb1.Text = Global.fun.n_digit_show(n_digit, value, true);
                    this.kp_title_lbl.Text = "Reference Frequency";
                    this.kp_F_lbl.ForeColor = Color.Red;
                }
                else
                {
                    this.kp_F_lbl.ForeColor = Color.White;
                }
                if (H_label_flag)
                {
                    n_digit = (byte) (((Global.monitor_address.A_211D >> 8) & 12) >> 2);
                    value = Global.monitor_address.A_211C;
                    this.kp_value_tb1.Text = Global.fun.n_digit_show(n_digit, value, true);
                    this.kp_title_lbl.Text = "Output Frequency";
                    this.kp_H_lbl.ForeColor = Color.Red;
                }
                else
                {
                    this.kp_H_lbl.ForeColor = Color.White;
                }
                if (U_label_flag)
                {
                    // The digit count comes from bits 8-9 of A_2117, and bit 15 selects the short
                    // cast of A_2116 for signed display. For A_2117 = 0x8100, digit is 1 and
                    // sign_bit is 1.
                    byte digit = (byte) (((Global.monitor_address.A_2117 & 0xff00) >> 8) & 3);
                    byte sign_bit = (byte) (((Global.monitor_address.A_2117 & 0xff00) >> 15) & 1);
                    value = Global.monitor_address.A_2116;
                    if (sign_bit == 0)
                    {
                        this.kp_value_tb1.Text = Global.fun.n_digit_show(digit, value, true);
                    }
                    else
                    {
                        this.kp_value_tb1.Text = Global.fun.n_digit_show(digit, (short) value, true);
                    }
                    this.kp_title_lbl.Text = "User Defined";
                    this.kp_U_lbl.ForeColor = Color.Red;
                }
                else
                {
                    this.kp_U_lbl.ForeColor = Color.White;
                }
                if (A_label_flag)
                {
                    // Output current takes its digit count from bits 8-9 of A_211F.
                    byte digit = (byte) (((Global.monitor_address.A_211F & 0xff00) >> 8) & 3);
                    value = Global.monitor_address.A_211E;
                    this.kp_value_tb1.Text = Global.fun.n_digit_show(digit, value, true);
                    this.kp_title_lbl.Text = "Output Current";
                    this.kp_A_lbl.ForeColor = Color.Red;
                }
                else
                {
                    this.kp_A_lbl.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Bits 0-1 of value give the run state and bits 3-4 the direction state, so 0x0A gives run
        /// state 2 and direction 1. Run states 0 and 3 set both LEDs to fixed values. In states 1
        /// and 2 one LED flips on every call, so with the timer calling this each tick it blinks.
        /// Direction 0 leaves fwd_rev_led off (lime), 3 turns it on (red), and 1 and 2 make it
        /// flip.
        /// </summary>
        public void Set_Run_Stop_Label_Color(byte value)
        {
            byte run_state = (byte) (value & 3);
            byte dir_state = (byte) ((value & 0x18) >> 3);
            switch (run_state)
            {
                case 0:
                    this.run_led.Value = false;
                    this.stp_rst_led.Value = true;
                    break;

                case 1:
                    this.stp_rst_led.Value = true;
                    if (!this.run_led.Value)
                    {
                        this.run_led.Value = true;
                    }
                    else
                    {
                        this.run_led.Value = false;
                    }
                    break;

                case 2:
                    this.run_led.Value = true;
                    if (!this.stp_rst_led.Value)
                    {
                        this.stp_rst_led.Value = true;
                    }
                    else
                    {
                        this.stp_rst_led.Value = false;
                    }
                    break;

                case 3:
                    this.run_led.Value = true;
                    this.stp_rst_led.Value = false;
                    break;
            }
            switch (dir_state)
            {
                case 0:
                    this.fwd_rev_led.Value = false;
                    break;

                case 1:
                    if (!this.fwd_rev_led.Value)
                    {
                        this.fwd_rev_led.Value = true;
                    }
                    else
                    {
                        this.fwd_rev_led.Value = false;
                    }
                    break;

                case 2:
                    if (!this.fwd_rev_led.Value)
                    {
                        this.fwd_rev_led.Value = true;
                    }
                    else
                    {
                        this.fwd_rev_led.Value = false;
                    }
                    break;

                case 3:
                    this.fwd_rev_led.Value = true;
                    break;
            }
        }

        /// <summary>
        /// An index outside 0 to 3 leaves all four flags unchanged. A change of the shown value ends
        /// an unfinished entry of the reference frequency, so its refresh goes on.
        /// </summary>
        private void Set_kp_value_index(byte index)
        {
            this.kp_value_tb1_edit = false;
            switch (index)
            {
                case 0:
                    F_label_flag = true;
                    H_label_flag = false;
                    U_label_flag = false;
                    A_label_flag = false;
                    break;

                case 1:
                    F_label_flag = false;
                    H_label_flag = true;
                    U_label_flag = false;
                    A_label_flag = false;
                    break;

                case 2:
                    F_label_flag = false;
                    H_label_flag = false;
                    U_label_flag = true;
                    A_label_flag = false;
                    break;

                case 3:
                    F_label_flag = false;
                    H_label_flag = false;
                    U_label_flag = false;
                    A_label_flag = true;
                    break;
            }
        }

        /// <summary>
        /// Run is requested only while communication_flag is set. The request is just btnRun_flag
        /// set under btnRunLocker, and nothing here sends it.
        /// </summary>
        private void kp_run_btn_Click(object sender, EventArgs e)
        {
            bool lockTaken = false;
            object key = null;
            if (Global.communication_flag)
            {
                try
                {
                    Monitor.Enter(key = Global.btnRunLocker, ref lockTaken);
                    Global.btnRun_flag = true;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(key);
                    }
                }
            }
        }

        /// <summary>
        /// When run-state bits 0-1 of VFD_status are both clear, the key requests a reset. In any
        /// other run state it requests a stop. Each request is a flag set under its own lock.
        /// </summary>
        private void kp_stp_rst_btn_Click(object sender, EventArgs e)
        {
            bool lockTaken = false;
            bool stopLockTaken = false;
            object key = null;
            if (Global.communication_flag)
            {
                if ((Global.VFD_status & 3) == 0)
                {
                    try
                    {
                        Monitor.Enter(key = Global.btnResetLocker, ref lockTaken);
                        Global.btnReset_flag = true;
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(key);
                        }
                    }
                }
                else
                {
                    try
                    {
                        Monitor.Enter(key = Global.btnStopLocker, ref stopLockTaken);
                        Global.btnStop_flag = true;
                    }
                    finally
                    {
                        if (stopLockTaken)
                        {
                            Monitor.Exit(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bit 4 of VFD_status picks the request: 0x10 or 0x18 asks for forward, and 0 or 0x08 asks
        /// for reverse. These four cases cover every value of VFD_status &amp; 0x18, so with
        /// communication_flag set each click raises one of the two flags.
        /// </summary>
        private void kp_fwd_rev_btn_Click(object sender, EventArgs e)
        {
            bool lockTaken = false;
            bool revLockTaken = false;
            object key = null;
            if (Global.communication_flag)
            {
                if (((Global.VFD_status & 0x18) == 0x18) || ((Global.VFD_status & 0x18) == 0x10))
                {
                    try
                    {
                        Monitor.Enter(key = Global.btnFwdLocker, ref lockTaken);
                        Global.btnFwd_flag = true;
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(key);
                        }
                    }
                }
                else if (((Global.VFD_status & 0x18) == 0) || ((Global.VFD_status & 0x18) == 0x08))
                {
                    try
                    {
                        Monitor.Enter(key = Global.btnRevLocker, ref revLockTaken);
                        Global.btnRev_flag = true;
                    }
                    finally
                    {
                        if (revLockTaken)
                        {
                            Monitor.Exit(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This opens the group list only when Form1 is not in monitor mode and no menu is open.
        /// Stopping the timer keeps kp_screen_update from overwriting the list. With the cursor at
        /// row 0 and group 0, Set_up_dowm_pbx_location fills the boxes with groups 00, 01 and 02,
        /// given at least three groups.
        /// </summary>
        private void kp_menu_btn_Click(object sender, EventArgs e)
        {
            if (!this.frm1.monitor && (this.menu_status == 0))
            {
                this.kp_timer.Stop();
                this.row_index = 0;
                this.kp_value_tb0.Visible = true;
                this.kp_value_tb2.Visible = true;
                this.up_down_pbx.Visible = true;
                this.kp_title_lbl.Text = "Pr Setup";
                this.menu_status = 1;
                this.kp_pr_group_index = 0;
                this.Set_up_dowm_pbx_location(this.row_index);
            }
        }

        /// <summary>
        /// The text boxes follow communication_flag in every state. The LEDs and display refresh
        /// only in state 0, so an open menu is not overwritten.
        /// </summary>
        private void kp_timer_Tick(object sender, EventArgs e)
        {
            if (!Global.communication_flag)
            {
                this.kp_value_tb0.Enabled = false;
                this.kp_value_tb1.Enabled = false;
                this.kp_value_tb2.Enabled = false;
            }
            else
            {
                this.kp_value_tb0.Enabled = true;
                this.kp_value_tb1.Enabled = true;
                this.kp_value_tb2.Enabled = true;
            }
            if (this.menu_status == 0)
            {
                this.Set_Run_Stop_Label_Color(Global.VFD_status);
                this.kp_screen_update();
            }
        }

        /// <summary>
        /// This moves the cursor image to row index, at y 24, 55 or 86, the tops of kp_value_tb0,
        /// tb1 and tb2. For rows 0 and 2 in states 1 and 2 it also redraws the list so the
        /// selection sits on the cursor row. Row 0 shows the selection and the next two items, row
        /// 2 shows the two items before it and then the selection, and both wrap at the list ends.
        /// Row 1, and states 0 and 3, only move the cursor.
        /// </summary>
        private void Set_up_dowm_pbx_location(byte index)
        {
            switch (index)
            {
                case 0:
                    this.up_down_pbx.Location = new Point(1, 0x18);
                    if (this.menu_status != 1)
                    {
                        if (this.menu_status == 2)
                        {
                            // In the parameter list with the cursor on top, the last item is
                            // followed by items 0 and 1, and the item before last by the last one
                            // and item 0. With group_number 5 and kp_pr_index 4 the rows read 04,
                            // 00, 01.
                            if (this.kp_pr_index == (this.frm1.group_number[this.kp_pr_group_index] - 1))
                            {
                                this.kp_value_tb0.Text = this.kp_pr_index.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].PrDescription;
                                this.kp_value_tb1.Text = 0.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 0].PrDescription;
                                this.kp_value_tb2.Text = 1.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 1].PrDescription;
                            }
                            else if (this.kp_pr_index == (this.frm1.group_number[this.kp_pr_group_index] - 2))
                            {
                                this.kp_value_tb0.Text = this.kp_pr_index.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].PrDescription;
                                this.kp_value_tb1.Text = (this.kp_pr_index + 1).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index + 1].PrDescription;
                                this.kp_value_tb2.Text = 0.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 0].PrDescription;
                            }
                            else
                            {
                                this.kp_value_tb0.Text = this.kp_pr_index.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].PrDescription;
                                this.kp_value_tb1.Text = (this.kp_pr_index + 1).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index + 1].PrDescription;
                                this.kp_value_tb2.Text = (this.kp_pr_index + 2).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index + 2].PrDescription;
                            }
                        }
                        break;
                    }
                    // The group list with the cursor on top wraps the same way. With Prgpnum 10,
                    // group 9 shows 09, 00, 01 and group 8 shows 08, 09, 00.
                    if (this.kp_pr_group_index == (Global.Prgpnum - 1))
                    {
                        this.kp_value_tb0.Text = (Global.Prgpnum - 1).ToString("00") + ":" + Global.pr_group_description[Global.Prgpnum - 1];
                        this.kp_value_tb1.Text = 0.ToString("00") + ":" + Global.pr_group_description[0];
                        this.kp_value_tb2.Text = 1.ToString("00") + ":" + Global.pr_group_description[1];
                        break;
                    }
                    if (this.kp_pr_group_index == (Global.Prgpnum - 2))
                    {
                        this.kp_value_tb0.Text = (Global.Prgpnum - 2).ToString("00") + ":" + Global.pr_group_description[Global.Prgpnum - 2];
                        this.kp_value_tb1.Text = (Global.Prgpnum - 1).ToString("00") + ":" + Global.pr_group_description[Global.Prgpnum - 1];
                        this.kp_value_tb2.Text = 0.ToString("00") + ":" + Global.pr_group_description[0];
                        break;
                    }
                    this.kp_value_tb0.Text = this.kp_pr_group_index.ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index];
                    this.kp_value_tb1.Text = (this.kp_pr_group_index + 1).ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index + 1];
                    this.kp_value_tb2.Text = (this.kp_pr_group_index + 2).ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index + 2];
                    break;

                case 1:
                    this.up_down_pbx.Location = new Point(1, 0x37);
                    break;

                case 2:
                    this.up_down_pbx.Location = new Point(1, 0x56);
                    if (this.menu_status != 1)
                    {
                        if (this.menu_status != 2)
                        {
                            break;
                        }
                        // In the parameter list with the cursor at the bottom, the selection is on
                        // the last row and the list wraps backwards. In a group of 5, kp_pr_index
                        // 0 shows 03, 04, 00 and kp_pr_index 1 shows 04, 00, 01.
                        if (this.kp_pr_index == 0)
                        {
                            this.kp_value_tb0.Text = (this.frm1.group_number[this.kp_pr_group_index] - 2).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.frm1.group_number[this.kp_pr_group_index] - 2].PrDescription;
                            this.kp_value_tb1.Text = (this.frm1.group_number[this.kp_pr_group_index] - 1).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.frm1.group_number[this.kp_pr_group_index] - 1].PrDescription;
                            this.kp_value_tb2.Text = 0.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 0].PrDescription;
                        }
                        else if (this.kp_pr_index == 1)
                        {
                            this.kp_value_tb0.Text = (this.frm1.group_number[this.kp_pr_group_index] - 1).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.frm1.group_number[this.kp_pr_group_index] - 1].PrDescription;
                            this.kp_value_tb1.Text = (this.kp_pr_index - 1).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index - 1].PrDescription;
                            this.kp_value_tb2.Text = this.kp_pr_index.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].PrDescription;
                        }
                        else
                        {
                            this.kp_value_tb0.Text = (this.kp_pr_index - 2).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index - 2].PrDescription;
                            this.kp_value_tb1.Text = (this.kp_pr_index - 1).ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index - 1].PrDescription;
                            this.kp_value_tb2.Text = this.kp_pr_index.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].PrDescription;
                        }
                        break;
                    }
                    // In the group list with the cursor at the bottom and Prgpnum 10, group 0
                    // shows 08, 09, 00 and group 1 shows 09, 00, 01.
                    if (this.kp_pr_group_index == 0)
                    {
                        this.kp_value_tb0.Text = (Global.Prgpnum - 2).ToString("00") + ":" + Global.pr_group_description[Global.Prgpnum - 2];
                        this.kp_value_tb1.Text = (Global.Prgpnum - 1).ToString("00") + ":" + Global.pr_group_description[Global.Prgpnum - 1];
                        this.kp_value_tb2.Text = this.kp_pr_group_index.ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index];
                        break;
                    }
                    if (this.kp_pr_group_index == 1)
                    {
                        this.kp_value_tb0.Text = (Global.Prgpnum - 1).ToString("00") + ":" + Global.pr_group_description[Global.Prgpnum - 1];
                        this.kp_value_tb1.Text = 0.ToString("00") + ":" + Global.pr_group_description[0];
                        this.kp_value_tb2.Text = this.kp_pr_group_index.ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index];
                        break;
                    }
                    this.kp_value_tb0.Text = (this.kp_pr_group_index - 2).ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index - 2];
                    this.kp_value_tb1.Text = (this.kp_pr_group_index - 1).ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index - 1];
                    this.kp_value_tb2.Text = this.kp_pr_group_index.ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index];
                    break;
            }
        }
        
        /// <summary>
        /// In state 0, Down cycles the monitored value through F, H, U, A and back to F. In the
        /// menu it advances the selection with wrap-around, and the cursor moves down to row 2 and
        /// then stays there, so further presses scroll the list. Example: in the group list with
        /// the cursor on row 2 at group 4, Down selects group 5 and the rows read 03, 04, 05.
        /// </summary>
        private void kp_down_bt_Click(object sender, EventArgs e)
        {
            if (this.menu_status == 0)
            {
                if (this.row_index >= 3)
                {
                    this.row_index = 0;
                }
                else
                {
                    this.row_index++;
                }
                this.Set_kp_value_index(this.row_index);
            }
            else if (this.menu_status == 1)
            {
                this.kp_pr_group_index++;
                if (this.kp_pr_group_index > (Global.Prgpnum - 1))
                {
                    this.kp_pr_group_index = 0;
                }
                if (this.row_index >= 2)
                {
                    this.row_index = 2;
                }
                else
                {
                    this.row_index++;
                }
                this.Set_up_dowm_pbx_location(this.row_index);
            }
            else if (this.menu_status == 2)
            {
                this.kp_pr_index++;
                // The current group's group_number is the wrap point: reaching it returns
                // kp_pr_index to 0.
                if (this.kp_pr_index >= this.frm1.group_number[this.kp_pr_group_index])
                {
                    this.kp_pr_index = 0;
                }
                if (this.row_index >= 2)
                {
                    this.row_index = 2;
                }
                else
                {
                    this.row_index++;
                }
                this.Set_up_dowm_pbx_location(this.row_index);
            }
        }

        /// <summary>
        /// This mirrors kp_down_bt_Click. In state 0 it cycles A, U, H, F. In the menu the
        /// selection moves back with wrap-around, and the cursor climbs to row 0 and then stays
        /// there, scrolling the list. Example: with Prgpnum 10, group 0 on row 0 moves to group 9
        /// and the rows read 09, 00, 01.
        /// </summary>
        private void kp_up_bt_Click(object sender, EventArgs e)
        {
            if (this.menu_status == 0)
            {
                if (this.row_index <= 0)
                {
                    this.row_index = 3;
                }
                else
                {
                    this.row_index--;
                }
                this.Set_kp_value_index(this.row_index);
            }
            else if (this.menu_status == 1)
            {
                this.kp_pr_group_index--;
                if (this.kp_pr_group_index < 0)
                {
                    this.kp_pr_group_index = Global.Prgpnum - 1;
                }
                if (this.row_index <= 0)
                {
                    this.row_index = 0;
                }
                else
                {
                    this.row_index--;
                }
                this.Set_up_dowm_pbx_location(this.row_index);
            }
            else if (this.menu_status == 2)
            {
                this.kp_pr_index--;
                if (this.kp_pr_index < 0)
                {
                    this.kp_pr_index = this.frm1.group_number[this.kp_pr_group_index] - 1;
                }
                if (this.row_index <= 0)
                {
                    this.row_index = 0;
                }
                else
                {
                    this.row_index--;
                }
                this.Set_up_dowm_pbx_location(this.row_index);
            }
        }

        /// <summary>
        /// Enter sends the typed reference frequency, scaled by 10 to the power of bits 8-9 of
        /// A_211D. For example, "50.00" with 2 digits becomes 5000. The cast to ushort drops the
        /// remaining fraction. Results below 0 or above 0xFFFF are not sent, and nothing is shown
        /// to the user. In the menu the box holds a list row or a parameter value, not the frequency.
        /// </summary>
        private void kp_value_tb1_KeyDown(object sender, KeyEventArgs e)
        {
            // n_digit is only 0 to 3, so the factor applied on Enter is 1, 10, 100 or 1000.
            byte n_digit = (byte) ((Global.monitor_address.A_211D & 0x300) >> 8);
            if (this.menu_status != 0)
            {
                return;
            }
            // Any key, even one that changes nothing, pauses the timer's refresh of the reference
            // frequency. Enter clears the pause, whether or not the value was accepted, and so does
            // a change of the shown monitor value.
            if (F_label_flag)
            {
                this.kp_value_tb1_edit = true;
            }
            decimal value;
            if (e.KeyData == Keys.Return)
            {
                if (Global.fun.Ckeck_input(1, this.kp_value_tb1.Text))
                {
                    if (decimal.TryParse(this.kp_value_tb1.Text, out value))
                    {
                        value *= (decimal) Math.Pow(10.0, (double) n_digit);
                        if ((value >= 0) && (value <= 0xffff))
                        {
                            bool lockTaken = false;
                            // f_cmd_value is stored before the lock is taken. Only the
                            // f_cmd_change flag is set inside the lock.
                            Global.f_cmd_value = (ushort) value;
                            object fcmdLocker = Global.fcmdLocker;
                            try
                            {
                                Monitor.Enter(fcmdLocker, ref lockTaken);
                                Global.f_cmd_change = true;
                            }
                            finally
                            {
                                if (lockTaken)
                                {
                                    Monitor.Exit(fcmdLocker);
                                }
                            }
                        }
                    }
                }
                this.kp_value_tb1_edit = false;
            }
        }

        /// <summary>
        /// Any key in the menu stops the timer; in state 0 it keeps refreshing while a frequency is
        /// typed. Enter writes the value only in state 3. If Ckeck_input rejects the text, or if
        /// Attribute bit 3 is set, the box is refilled from the stored DataContent and nothing is
        /// written.
        /// </summary>
        private void kp_value_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.menu_status != 0)
            {
                this.kp_timer.Stop();
            }
            if ((e.KeyChar == '\r') && (this.menu_status == 3))
            {
                // sender is cast to TextBox, so this handler must stay attached only to the three
                // value boxes.
                TextBox box = (TextBox) sender;
                if (!Global.fun.Ckeck_input(1, box.Text))
                {
                    box.Text = Global.fun.n_digit_show((byte) ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x300) >> 8), this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent, true);
                }
                else
                {
                    if ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 8) == 0)
                    {
                        if ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x80) != 0)
                        {
                            // When Attribute bit 7 is set, the cached DataContent goes through a
                            // short cast first, as in kp_enter_btn_Click before the value is
                            // shown.
                            this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent = (short) this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent;
                        }
                        // The typed text is scaled by 10 to the power of Attribute bits 8-9 and
                        // cast to ushort, so "1.5" with one digit becomes 15.
                        ushort value = (ushort) (Convert.ToDouble(box.Text) * Math.Pow(10.0, (double) ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x300) >> 8)));
                        // The address packs the group into the high byte and the parameter into
                        // the low byte, so group 3, parameter 5 gives 0x0305.
                        Global.keypad_Parameter_Address = (ushort) ((this.kp_pr_group_index << 8) | this.kp_pr_index);
                        Global.keypad_Parameter_Value = value;
                        bool lockTaken = false;
                        object key = Global.keypad_Parameter_WRLocker;
                        try
                        {
                            Monitor.Enter(key, ref lockTaken);
                            // The error flag is cleared in the same locked step that raises the
                            // write request, so an error left from an earlier write is not read
                            // below.
                            Global.VFD_write_error = false;
                            Global.keypad_Parameter_WR_flag = true;
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(key);
                            }
                        }
                        // This blocks the UI thread for 100 ms, then reads VFD_write_error once to
                        // choose the message.
                        Thread.Sleep(100);
                        if (Global.VFD_write_error)
                        {
                            this.kp_title_lbl.Text = "Parameter write failed";
                            this.kp_title_lbl.ForeColor = Color.Red;
                            box.Text = Global.fun.n_digit_show((byte) ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x300) >> 8), this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent, true);
                        }
                        else
                        {
                            this.kp_title_lbl.Text = "Parameter write successfully";
                            this.kp_title_lbl.ForeColor = Color.Chartreuse;
                            // For group 9, parameter 8, the box is refilled from the cached
                            // DataContent, and the cache does not take the written value.
                            if ((this.kp_pr_group_index == 9) && (this.kp_pr_index == 8))
                            {
                                box.Text = Global.fun.n_digit_show((byte) ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x300) >> 8), this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent, true);
                            }
                            else
                            {
                                // Updating the cache lets later list and edit views show the newly
                                // written value.
                                this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent = value;
                            }
                        }
                    }
                    else
                    {
                        box.Text = Global.fun.n_digit_show((byte) ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x300) >> 8), this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent, true);
                    }
                }
            }
        }

        /// <summary>
        /// In the group list, Enter opens the chosen group. The boxes become read-only, parameters
        /// 00 to 02 fill the list with the cursor on top, and the group-list cursor row is saved
        /// for Esc. In the parameter list, Enter starts editing: all three boxes become editable,
        /// but only the box on the cursor row gets the value and focus. In state 3 a click does
        /// nothing, and kp_value_tb_KeyPress writes the value.
        /// </summary>
        private void kp_enter_btn_Click(object sender, EventArgs e)
        {
            if (this.menu_status == 1)
            {
                this.menu_status = 2;
                this.kp_pr_index = 0;
                this.kp_value_tb0.ReadOnly = true;
                this.kp_value_tb1.ReadOnly = true;
                this.kp_value_tb2.ReadOnly = true;
                this.kp_value_tb0.Text = 0.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 0].PrDescription;
                this.kp_value_tb1.Text = 1.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 1].PrDescription;
                this.kp_value_tb2.Text = 2.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, 2].PrDescription;
                this.up_down_pbx.Location = new Point(1, 0x18);
                this.menu_level_1_index = this.row_index;
                this.kp_title_lbl.Text = this.kp_pr_group_index.ToString("00") + "-" + Global.pr_group_description[this.kp_pr_group_index];
                this.row_index = 0;
            }
            else if (this.menu_status == 2)
            {
                this.menu_status = 3;
                this.kp_value_tb0.ReadOnly = false;
                this.kp_value_tb1.ReadOnly = false;
                this.kp_value_tb2.ReadOnly = false;
                if ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x80) != 0)
                {
                    this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent = (short) this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent;
                }
                // The value is shown with the digit count from Attribute bits 8-9, the same
                // scaling kp_value_tb_KeyPress uses when it writes.
                string value_text = Global.fun.n_digit_show((byte) ((this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].Attribute & 0x300) >> 8), this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].DataContent, true);
                if (this.row_index == 0)
                {
                    this.kp_value_tb0.Text = value_text;
                    this.kp_value_tb0.Focus();
                }
                else if (this.row_index == 1)
                {
                    this.kp_value_tb1.Text = value_text;
                    this.kp_value_tb1.Focus();
                }
                else if (this.row_index == 2)
                {
                    this.kp_value_tb2.Text = value_text;
                    this.kp_value_tb2.Focus();
                }
            }
        }

        /// <summary>
        /// Esc steps back one level. Returning to state 0 hides the list, blanks the boxes, lets the
        /// reference frequency be typed again and restarts the monitor refresh.
        /// </summary>
        private void kp_esc_btn_Click(object sender, EventArgs e)
        {
            if (this.menu_status == 1)
            {
                this.menu_status = 0;
                this.menu_level_1_index = 0;
                this.row_index = 0;
                this.kp_value_tb0.Visible = false;
                this.kp_value_tb2.Visible = false;
                this.up_down_pbx.Visible = false;
                this.kp_value_tb0.Text = " ";
                this.kp_value_tb1.Text = " ";
                this.kp_value_tb2.Text = " ";
                this.kp_value_tb1.ReadOnly = false;
                this.kp_timer.Start();
            }
            else if (this.menu_status == 2)
            {
                this.menu_status = 1;
                this.kp_title_lbl.Text = "Pr Setup";
                // The restored row redraws the list around kp_pr_group_index. Row 1 only moves the
                // cursor, so the groups above and below the selected one are written here.
                this.row_index = this.menu_level_1_index;
                if (this.row_index == 1)
                {
                    this.kp_value_tb0.Text = ((this.kp_pr_group_index + Global.Prgpnum - 1) % Global.Prgpnum).ToString("00") + ":" + Global.pr_group_description[(this.kp_pr_group_index + Global.Prgpnum - 1) % Global.Prgpnum];
                    this.kp_value_tb1.Text = this.kp_pr_group_index.ToString("00") + ":" + Global.pr_group_description[this.kp_pr_group_index];
                    this.kp_value_tb2.Text = ((this.kp_pr_group_index + 1) % Global.Prgpnum).ToString("00") + ":" + Global.pr_group_description[(this.kp_pr_group_index + 1) % Global.Prgpnum];
                }
                this.Set_up_dowm_pbx_location(this.menu_level_1_index);
            }
            else if (this.menu_status == 3)
            {
                this.menu_status = 2;
                this.kp_title_lbl.Text = this.kp_pr_group_index.ToString("00") + "-" + Global.pr_group_description[this.kp_pr_group_index];
                // Rows 0 and 2 rebuild the whole list around kp_pr_index, which also replaces the
                // value that was being edited.
                this.Set_up_dowm_pbx_location(this.row_index);
                // Row 1 only moves the cursor: its box still holds the edited value.
                if (this.row_index == 1)
                {
                    this.kp_value_tb1.Text = this.kp_pr_index.ToString("00") + ":" + this.frm1.prtb[this.kp_pr_group_index, this.kp_pr_index].PrDescription;
                }
            }
        }

        /// <summary>
        /// Unlike the run, stop and direction keys, this sets the jog flag under btnJogLocker
        /// without checking communication_flag.
        /// </summary>
        private void kp_1_btn_Click(object sender, EventArgs e)
        {
            bool lockTaken = false;
            object key = null;
            try
            {
                Monitor.Enter(key = Global.btnJogLocker, ref lockTaken);
                Global.btnJog_flag = true;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(key);
                }
            }
        }

        /// <summary>
        /// Disposing components also disposes kp_timer, which InitializeComponent created inside
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three value boxes sit at y 24, 55 and 86, the rows Set_up_dowm_pbx_location moves
        /// the cursor to. tb0, tb2 and the cursor start hidden, so state 0 shows only kp_value_tb1.
        /// The F letter starts red to match the default F_label_flag, and the 80 ms timer interval
        /// sets both the refresh rate and the LED blink rate. Several buttons, Esc and Menu among
        /// them, are created disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (VFD_Soft.KeyPad));
            this.run_led = new NationalInstruments.UI.WindowsForms.Led();
            this.fwd_rev_led = new NationalInstruments.UI.WindowsForms.Led();
            this.stp_rst_led = new NationalInstruments.UI.WindowsForms.Led();
            this.kp_timer = new Timer(this.components);
            this.panel1 = new Panel();
            this.kp_value_tb2 = new TextBox();
            this.kp_value_tb1 = new TextBox();
            this.up_down_pbx = new PictureBox();
            this.kp_value_tb0 = new TextBox();
            this.kp_title_lbl = new Label();
            this.kp_F_lbl = new Label();
            this.kp_H_lbl = new Label();
            this.kp_U_lbl = new Label();
            this.kp_A_lbl = new Label();
            this.kp_F4_btn = new Button();
            this.kp_F3_btn = new Button();
            this.kp_F2_btn = new Button();
            this.kp_1_btn = new Button();
            this.kp_local_btn = new Button();
            this.kp_remote_btn = new Button();
            this.button10 = new Button();
            this.button8 = new Button();
            this.kp_up_bt = new Button();
            this.kp_down_bt = new Button();
            this.kp_enter_btn = new Button();
            this.kp_esc_btn = new Button();
            this.kp_menu_btn = new Button();
            this.kp_stp_rst_btn = new Button();
            this.kp_fwd_rev_btn = new Button();
            this.kp_run_btn = new Button();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize) this.run_led).BeginInit();
            ((ISupportInitialize) this.fwd_rev_led).BeginInit();
            ((ISupportInitialize) this.stp_rst_led).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.up_down_pbx).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.run_led.BackColor = Color.Black;
            this.run_led.LedStyle = NationalInstruments.UI.LedStyle.Square3D;
            this.run_led.Location = new Point(0x27, 0x16c);
            this.run_led.Name = "run_led";
            this.run_led.OffColor = Color.Gray;
            this.run_led.Size = new Size(40, 20);
            this.run_led.TabIndex = 0x25;
            this.run_led.TabStop = false;
            this.fwd_rev_led.BackColor = Color.Black;
            this.fwd_rev_led.LedStyle = NationalInstruments.UI.LedStyle.Square3D;
            this.fwd_rev_led.Location = new Point(0x73, 0x16c);
            this.fwd_rev_led.Name = "fwd_rev_led";
            this.fwd_rev_led.OffColor = Color.Lime;
            this.fwd_rev_led.OnColor = Color.Red;
            this.fwd_rev_led.Size = new Size(40, 20);
            this.fwd_rev_led.TabIndex = 0x26;
            this.fwd_rev_led.TabStop = false;
            this.stp_rst_led.BackColor = Color.Black;
            this.stp_rst_led.LedStyle = NationalInstruments.UI.LedStyle.Square3D;
            this.stp_rst_led.Location = new Point(0xc2, 0x16c);
            this.stp_rst_led.Name = "stp_rst_led";
            this.stp_rst_led.OffColor = Color.Gray;
            this.stp_rst_led.OnColor = Color.Red;
            this.stp_rst_led.Size = new Size(40, 20);
            this.stp_rst_led.TabIndex = 0x27;
            this.stp_rst_led.TabStop = false;
            this.kp_timer.Interval = 80;
            this.kp_timer.Tick += new EventHandler(this.kp_timer_Tick);
            this.panel1.BackColor = Color.Black;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.kp_value_tb2);
            this.panel1.Controls.Add(this.kp_value_tb1);
            this.panel1.Controls.Add(this.up_down_pbx);
            this.panel1.Controls.Add(this.kp_value_tb0);
            this.panel1.Controls.Add(this.kp_title_lbl);
            this.panel1.Location = new Point(0x2d, 0x23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0xb3, 120);
            this.panel1.TabIndex = 40;
            this.kp_value_tb2.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_value_tb2.Location = new Point(0x1a, 0x56);
            this.kp_value_tb2.Name = "kp_value_tb2";
            this.kp_value_tb2.Size = new Size(0x8d, 0x19);
            this.kp_value_tb2.TabIndex = 0x30;
            this.kp_value_tb2.TabStop = false;
            this.kp_value_tb2.Visible = false;
            this.kp_value_tb1.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_value_tb1.Location = new Point(0x1a, 0x37);
            this.kp_value_tb1.Name = "kp_value_tb1";
            this.kp_value_tb1.Size = new Size(0x8d, 0x19);
            this.kp_value_tb1.TabIndex = 0x2f;
            this.kp_value_tb1.TabStop = false;
            this.up_down_pbx.Image = (Image) resources.GetObject("up_down_pbx.Image");
            this.up_down_pbx.Location = new Point(1, 0x18);
            this.up_down_pbx.Name = "up_down_pbx";
            this.up_down_pbx.Size = new Size(0x18, 0x18);
            this.up_down_pbx.TabIndex = 0x2d;
            this.up_down_pbx.TabStop = false;
            this.up_down_pbx.Visible = false;
            this.kp_value_tb0.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_value_tb0.Location = new Point(0x1a, 0x18);
            this.kp_value_tb0.Name = "kp_value_tb0";
            this.kp_value_tb0.Size = new Size(0x8d, 0x19);
            this.kp_value_tb0.TabIndex = 0x2e;
            this.kp_value_tb0.TabStop = false;
            this.kp_value_tb0.Visible = false;
            this.kp_title_lbl.AutoSize = true;
            this.kp_title_lbl.BackColor = Color.Black;
            this.kp_title_lbl.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_title_lbl.ForeColor = Color.Chartreuse;
            this.kp_title_lbl.Location = new Point(7, 4);
            this.kp_title_lbl.Name = "kp_title_lbl";
            this.kp_title_lbl.Size = new Size(0x88, 0x11);
            this.kp_title_lbl.TabIndex = 0x2d;
            this.kp_title_lbl.Text = "Reference Frequency";
            this.kp_title_lbl.TextAlign = ContentAlignment.MiddleCenter;
            this.kp_F_lbl.AutoSize = true;
            this.kp_F_lbl.BackColor = Color.Black;
            this.kp_F_lbl.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_F_lbl.ForeColor = Color.Red;
            this.kp_F_lbl.Location = new Point(30, 0x33);
            this.kp_F_lbl.Name = "kp_F_lbl";
            this.kp_F_lbl.Size = new Size(0x10, 0x11);
            this.kp_F_lbl.TabIndex = 0x29;
            this.kp_F_lbl.Text = "F";
            this.kp_H_lbl.AutoSize = true;
            this.kp_H_lbl.BackColor = Color.Black;
            this.kp_H_lbl.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_H_lbl.ForeColor = Color.White;
            this.kp_H_lbl.Location = new Point(0x1d, 80);
            this.kp_H_lbl.Name = "kp_H_lbl";
            this.kp_H_lbl.Size = new Size(0x13, 0x11);
            this.kp_H_lbl.TabIndex = 0x2a;
            this.kp_H_lbl.Text = "H";
            this.kp_U_lbl.AutoSize = true;
            this.kp_U_lbl.BackColor = Color.Black;
            this.kp_U_lbl.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_U_lbl.ForeColor = Color.White;
            this.kp_U_lbl.Location = new Point(0x1d, 0x6f);
            this.kp_U_lbl.Name = "kp_U_lbl";
            this.kp_U_lbl.Size = new Size(0x13, 0x11);
            this.kp_U_lbl.TabIndex = 0x2b;
            this.kp_U_lbl.Text = "U";
            this.kp_A_lbl.AutoSize = true;
            this.kp_A_lbl.BackColor = Color.Black;
            this.kp_A_lbl.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.kp_A_lbl.ForeColor = Color.White;
            this.kp_A_lbl.Location = new Point(0x1d, 0x8d);
            this.kp_A_lbl.Name = "kp_A_lbl";
            this.kp_A_lbl.Size = new Size(0x13, 0x11);
            this.kp_A_lbl.TabIndex = 0x2c;
            this.kp_A_lbl.Text = "A";
            this.kp_F4_btn.BackColor = Color.Black;
            this.kp_F4_btn.Enabled = false;
            this.kp_F4_btn.FlatStyle = FlatStyle.Popup;
            this.kp_F4_btn.Image = VFD_Soft.Properties.Resources.F4;
            this.kp_F4_btn.Location = new Point(188, 0x9f);
            this.kp_F4_btn.Name = "kp_F4_btn";
            this.kp_F4_btn.Size = new Size(40, 0x2b);
            this.kp_F4_btn.TabIndex = 0x34;
            this.kp_F4_btn.UseVisualStyleBackColor = false;
            this.kp_F3_btn.BackColor = Color.Black;
            this.kp_F3_btn.Enabled = false;
            this.kp_F3_btn.FlatStyle = FlatStyle.Popup;
            this.kp_F3_btn.Image = VFD_Soft.Properties.Resources.F3;
            this.kp_F3_btn.Location = new Point(140, 0x9f);
            this.kp_F3_btn.Name = "kp_F3_btn";
            this.kp_F3_btn.Size = new Size(40, 0x2b);
            this.kp_F3_btn.TabIndex = 0x33;
            this.kp_F3_btn.UseVisualStyleBackColor = false;
            this.kp_F2_btn.BackColor = Color.Black;
            this.kp_F2_btn.Enabled = false;
            this.kp_F2_btn.FlatStyle = FlatStyle.Popup;
            this.kp_F2_btn.Image = VFD_Soft.Properties.Resources.F2;
            this.kp_F2_btn.Location = new Point(0x5c, 0x9f);
            this.kp_F2_btn.Name = "kp_F2_btn";
            this.kp_F2_btn.Size = new Size(40, 0x2b);
            this.kp_F2_btn.TabIndex = 50;
            this.kp_F2_btn.UseVisualStyleBackColor = false;
            this.kp_1_btn.BackColor = Color.Black;
            this.kp_1_btn.FlatStyle = FlatStyle.Popup;
            this.kp_1_btn.Image = VFD_Soft.Properties.Resources.F1;
            this.kp_1_btn.Location = new Point(0x2c, 0x9f);
            this.kp_1_btn.Name = "kp_1_btn";
            this.kp_1_btn.Size = new Size(40, 0x2b);
            this.kp_1_btn.TabIndex = 0x31;
            this.kp_1_btn.UseVisualStyleBackColor = false;
            this.kp_1_btn.Click += new EventHandler(this.kp_1_btn_Click);
            this.kp_local_btn.BackColor = Color.Black;
            this.kp_local_btn.Enabled = false;
            this.kp_local_btn.FlatStyle = FlatStyle.Popup;
            this.kp_local_btn.Image = VFD_Soft.Properties.Resources.local;
            this.kp_local_btn.Location = new Point(0x18, 320);
            this.kp_local_btn.Name = "kp_local_btn";
            this.kp_local_btn.Size = new Size(60, 40);
            this.kp_local_btn.TabIndex = 0x30;
            this.kp_local_btn.UseVisualStyleBackColor = false;
            this.kp_remote_btn.BackColor = Color.Black;
            this.kp_remote_btn.Enabled = false;
            this.kp_remote_btn.FlatStyle = FlatStyle.Popup;
            this.kp_remote_btn.Image = VFD_Soft.Properties.Resources.Remote1;
            this.kp_remote_btn.Location = new Point(0xba, 0x13f);
            this.kp_remote_btn.Name = "kp_remote_btn";
            this.kp_remote_btn.Size = new Size(60, 40);
            this.kp_remote_btn.TabIndex = 0x2f;
            this.kp_remote_btn.UseVisualStyleBackColor = false;
            this.button10.BackColor = Color.Black;
            this.button10.Enabled = false;
            this.button10.FlatStyle = FlatStyle.Popup;
            this.button10.Image = (Image) resources.GetObject("button10.Image");
            this.button10.Location = new Point(0x1b, 270);
            this.button10.Name = "button10";
            this.button10.Size = new Size(0x33, 0x24);
            this.button10.TabIndex = 0x23;
            this.button10.TabStop = false;
            this.button10.UseVisualStyleBackColor = false;
            this.button8.BackColor = Color.Black;
            this.button8.Enabled = false;
            this.button8.FlatStyle = FlatStyle.Popup;
            this.button8.Image = (Image) resources.GetObject("button8.Image");
            this.button8.Location = new Point(0xbc, 0x10d);
            this.button8.Name = "button8";
            this.button8.Size = new Size(0x30, 40);
            this.button8.TabIndex = 0x22;
            this.button8.TabStop = false;
            this.button8.UseVisualStyleBackColor = false;
            this.kp_up_bt.BackColor = Color.Black;
            this.kp_up_bt.FlatStyle = FlatStyle.Popup;
            this.kp_up_bt.Image = (Image) resources.GetObject("kp_up_bt.Image");
            this.kp_up_bt.Location = new Point(0x6a, 0xd6);
            this.kp_up_bt.Name = "kp_up_bt";
            this.kp_up_bt.Size = new Size(0x38, 0x26);
            this.kp_up_bt.TabIndex = 0x21;
            this.kp_up_bt.TabStop = false;
            this.kp_up_bt.UseVisualStyleBackColor = false;
            this.kp_up_bt.Click += new EventHandler(this.kp_up_bt_Click);
            this.kp_down_bt.BackColor = Color.Black;
            this.kp_down_bt.FlatStyle = FlatStyle.Popup;
            this.kp_down_bt.Image = (Image) resources.GetObject("kp_down_bt.Image");
            this.kp_down_bt.Location = new Point(0x6a, 0x146);
            this.kp_down_bt.Name = "kp_down_bt";
            this.kp_down_bt.Size = new Size(0x38, 0x2a);
            this.kp_down_bt.TabIndex = 0x20;
            this.kp_down_bt.TabStop = false;
            this.kp_down_bt.UseVisualStyleBackColor = false;
            this.kp_down_bt.Click += new EventHandler(this.kp_down_bt_Click);
            this.kp_enter_btn.BackColor = Color.Black;
            this.kp_enter_btn.FlatStyle = FlatStyle.Popup;
            this.kp_enter_btn.Image = (Image) resources.GetObject("kp_enter_btn.Image");
            this.kp_enter_btn.Location = new Point(0x5f, 0x10b);
            this.kp_enter_btn.Name = "kp_enter_btn";
            this.kp_enter_btn.Size = new Size(0x51, 0x2b);
            this.kp_enter_btn.TabIndex = 0x1f;
            this.kp_enter_btn.TabStop = false;
            this.kp_enter_btn.UseVisualStyleBackColor = false;
            this.kp_enter_btn.Click += new EventHandler(this.kp_enter_btn_Click);
            this.kp_esc_btn.BackColor = Color.Black;
            this.kp_esc_btn.Enabled = false;
            this.kp_esc_btn.FlatStyle = FlatStyle.Popup;
            this.kp_esc_btn.Image = (Image) resources.GetObject("kp_esc_btn.Image");
            this.kp_esc_btn.Location = new Point(20, 0xd6);
            this.kp_esc_btn.Name = "kp_esc_btn";
            this.kp_esc_btn.Size = new Size(0x42, 50);
            this.kp_esc_btn.TabIndex = 30;
            this.kp_esc_btn.TabStop = false;
            this.kp_esc_btn.UseVisualStyleBackColor = false;
            this.kp_esc_btn.Click += new EventHandler(this.kp_esc_btn_Click);
            this.kp_menu_btn.BackColor = Color.Black;
            this.kp_menu_btn.Enabled = false;
            this.kp_menu_btn.FlatStyle = FlatStyle.Popup;
            this.kp_menu_btn.Image = (Image) resources.GetObject("kp_menu_btn.Image");
            this.kp_menu_btn.Location = new Point(0xb9, 0xd6);
            this.kp_menu_btn.Name = "kp_menu_btn";
            this.kp_menu_btn.Size = new Size(0x41, 0x30);
            this.kp_menu_btn.TabIndex = 0x1d;
            this.kp_menu_btn.TabStop = false;
            this.kp_menu_btn.UseVisualStyleBackColor = false;
            this.kp_menu_btn.Click += new EventHandler(this.kp_menu_btn_Click);
            this.kp_stp_rst_btn.BackColor = Color.Black;
            this.kp_stp_rst_btn.FlatStyle = FlatStyle.Popup;
            this.kp_stp_rst_btn.Image = (Image) resources.GetObject("kp_stp_rst_btn.Image");
            this.kp_stp_rst_btn.Location = new Point(0xb2, 0x180);
            this.kp_stp_rst_btn.Name = "kp_stp_rst_btn";
            this.kp_stp_rst_btn.Size = new Size(70, 0x2a);
            this.kp_stp_rst_btn.TabIndex = 0x1a;
            this.kp_stp_rst_btn.TabStop = false;
            this.kp_stp_rst_btn.UseVisualStyleBackColor = false;
            this.kp_stp_rst_btn.Click += new EventHandler(this.kp_stp_rst_btn_Click);
            this.kp_fwd_rev_btn.BackColor = Color.Black;
            this.kp_fwd_rev_btn.FlatStyle = FlatStyle.Popup;
            this.kp_fwd_rev_btn.Image = (Image) resources.GetObject("kp_fwd_rev_btn.Image");
            this.kp_fwd_rev_btn.Location = new Point(0x6b, 0x180);
            this.kp_fwd_rev_btn.Name = "kp_fwd_rev_btn";
            this.kp_fwd_rev_btn.Size = new Size(0x39, 0x2c);
            this.kp_fwd_rev_btn.TabIndex = 0x19;
            this.kp_fwd_rev_btn.TabStop = false;
            this.kp_fwd_rev_btn.UseVisualStyleBackColor = false;
            this.kp_fwd_rev_btn.Click += new EventHandler(this.kp_fwd_rev_btn_Click);
            this.kp_run_btn.BackColor = Color.Black;
            this.kp_run_btn.FlatStyle = FlatStyle.Popup;
            this.kp_run_btn.Image = (Image) resources.GetObject("kp_run_btn.Image");
            this.kp_run_btn.ImageAlign = ContentAlignment.BottomCenter;
            this.kp_run_btn.Location = new Point(0x17, 0x17f);
            this.kp_run_btn.Name = "kp_run_btn";
            this.kp_run_btn.Size = new Size(70, 0x2d);
            this.kp_run_btn.TabIndex = 0x17;
            this.kp_run_btn.TabStop = false;
            this.kp_run_btn.UseVisualStyleBackColor = false;
            this.kp_run_btn.Click += new EventHandler(this.kp_run_btn_Click);
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(3, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x106, 0x1b4);
            this.pictureBox1.TabIndex = 0x16;
            this.pictureBox1.TabStop = false;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x109, 0x1b7);
            base.Controls.Add(this.kp_F4_btn);
            base.Controls.Add(this.kp_F3_btn);
            base.Controls.Add(this.kp_F2_btn);
            base.Controls.Add(this.kp_1_btn);
            base.Controls.Add(this.kp_local_btn);
            base.Controls.Add(this.kp_remote_btn);
            base.Controls.Add(this.kp_A_lbl);
            base.Controls.Add(this.kp_U_lbl);
            base.Controls.Add(this.kp_H_lbl);
            base.Controls.Add(this.kp_F_lbl);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.stp_rst_led);
            base.Controls.Add(this.fwd_rev_led);
            base.Controls.Add(this.run_led);
            base.Controls.Add(this.button10);
            base.Controls.Add(this.button8);
            base.Controls.Add(this.kp_up_bt);
            base.Controls.Add(this.kp_down_bt);
            base.Controls.Add(this.kp_enter_btn);
            base.Controls.Add(this.kp_esc_btn);
            base.Controls.Add(this.kp_menu_btn);
            base.Controls.Add(this.kp_stp_rst_btn);
            base.Controls.Add(this.kp_fwd_rev_btn);
            base.Controls.Add(this.kp_run_btn);
            base.Controls.Add(this.pictureBox1);
            this.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "KeyPad";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "KeyPad";
            ((ISupportInitialize) this.run_led).EndInit();
            ((ISupportInitialize) this.fwd_rev_led).EndInit();
            ((ISupportInitialize) this.stp_rst_led).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.up_down_pbx).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
