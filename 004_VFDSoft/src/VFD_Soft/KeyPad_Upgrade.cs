/*
 * Two Windows Forms dialogs and a set of Win32 serial-port and power-state interop declarations.
 * KeyPad_Upgrade lets the user pick a COM port and a firmware file. Over that port it sends a
 * probe command, checks the reply, sends a second command, and polls until a long enough reply
 * arrives. It then passes the file bytes to an XMODEM 1K sender that updates the form's progress
 * bar and list box. The Open File click and the form's Closed event both call
 * Global.fun.Change_CP2103_Setting, linked by the kpu_cp210x_PortConfig flag. Load_Pr is a small
 * progress window whose two bars and labels are public fields for a caller to update.
 */
namespace VFD_Soft {
   using System ;
   using System.ComponentModel ;
   using System.Windows.Forms ;
   using System.Drawing ;
   using System.IO.Ports ;
   using System.IO ;
   using System.Text ;
   using System.Threading ;
   using System.Linq ;

   using System.Runtime.InteropServices ;
   using Microsoft.Win32.SafeHandles ;

   /// <summary>
   /// P/Invoke declarations into kernel32; the ES_ constants are flag values for
   /// SetThreadExecutionState and are combined with bitwise OR when passed to it.
   /// </summary>
   internal class NativeMethods {
      public const uint ES_CONTINUOUS = 0x80000000 ;
      public const uint ES_SYSTEM_REQUIRED = 0x00000001 ;
      public const uint ES_DISPLAY_REQUIRED = 0x00000002 ;
      /// <summary>
      /// SetLastError lets a caller read the Win32 error code through Marshal.GetLastWin32Error
      /// after a false return; the DCB is passed by reference for input only.
      /// </summary>
      [DllImport ("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
      internal static extern bool SetCommState ( SafeFileHandle hFile ,
                                                 [In] ref DCB lpDCB ) ;
      [DllImport ("kernel32.dll")]
      internal static extern bool SetCommMask ( SafeFileHandle hFile ,
                                                uint dwEvtMask ) ;
      /// <summary>
      /// Sequential layout keeps the fields in declared order so the struct matches the native DCB;
      /// Windows expects DCBlength to hold the struct size, normally from Marshal.SizeOf.
      /// </summary>
      [StructLayout (LayoutKind.Sequential)]
      internal struct DCB {
         public uint DCBlength ;
         public uint BaudRate ;
         /// <summary>
         /// Packs all of the native DCB's one-bit and two-bit fields into one 32-bit word, so
         /// individual settings must be set with masks.
         /// </summary>
         public uint Flags ;
         public ushort wReserved ;
         public ushort XonLim ;
         public ushort XoffLim ;
         public byte ByteSize ;
         public byte Parity ;
         public byte StopBits ;
         public byte XonChar ;
         public byte XoffChar ;
         public byte ErrorChar ;
         public byte EofChar ;
         public byte EvtChar ;
         public ushort wReserved1 ;
      } ;

      [DllImport ("kernel32.dll")]
      public static extern uint SetThreadExecutionState ( uint esFlags ) ;
   }

   /// <summary>
   /// Firmware upgrade dialog; each Upgrade click opens its own port, runs the handshake and
   /// transfer synchronously on the UI thread, and closes the port before returning.
   /// </summary>
   public class KeyPad_Upgrade : Form {
      /// <summary>
      /// Created anew on every Upgrade click and closed at the end of that click, in either the
      /// normal or the error path.
      /// </summary>
      private SerialPortExtension sp ;
      public ProgressBar kpu_progressbar ;
      public Button kpu_open_bt ;

      private Button kpu_exit_bt ;
      public Button kpu_up_btn ;
      private Label label1 ;
      private ComboBox kpu_com_cbo ;
      private ListBox kpu_listbox ;
      /// <summary>
      /// Snapshot of port names taken once in the constructor; ports plugged in later do not appear
      /// until the form is recreated.
      /// </summary>
      private String[] ArrayComPortsNames = null ;
      /// <summary>
      /// Empty means no file has been chosen yet; the Upgrade click refuses to start in that case.
      /// </summary>
      private String file_path = String.Empty ;
      /// <summary>
      /// Null when the calling form is not a Form1, because of the "as" cast in the constructor.
      /// </summary>
      private Form1 frm1 = null ;
      /// <summary>
      /// Set after Change_CP2103_Setting(0, 1) returns true in the Open File click; kpu_Closed
      /// checks it to decide whether to call the setting routine again.
      /// </summary>
      private Boolean kpu_cp210x_PortConfig = false ;
      private Button kpu_help ;
      private IContainer components = null ;

      /// <summary>
      /// Fills the port combo from the port-name snapshot and selects the first entry. With no
      /// ports it shows "none" and disables Upgrade, so the handler never tries to open a port with
      /// that name. The list box is switched to owner-draw variable height, so each message can
      /// wrap over several lines.
      /// </summary>
      public KeyPad_Upgrade ( Form callingForm ) {
         frm1 = callingForm as Form1 ;
         InitializeComponent () ;
         Load += new EventHandler ( kpu_Load ) ;
         Closed += new EventHandler ( kpu_Closed ) ;
         ArrayComPortsNames = SerialPort.GetPortNames () ;
         for ( Int32 i = 0 ; i < kpu_com_cbo.Items.Count ; i++ ) {
            kpu_com_cbo.Items.RemoveAt ( i ) ;
         }
         foreach ( String port in ArrayComPortsNames ) {
            kpu_com_cbo.Items.Add ( port ) ;
         }
         // For example, with ports COM3 and COM5 found, the combo starts on COM3.
         if ( kpu_com_cbo.Items.Count != 0 ) {
            kpu_com_cbo.Text = ArrayComPortsNames [0] ;
         }
         else {
            kpu_com_cbo.Text = "none" ;
            kpu_up_btn.Enabled = false ;
         }
         // The measure and draw handlers below only take effect because of this mode; in normal
         // mode, long instructions would be cut off at one line.
         kpu_listbox.DrawMode = DrawMode.OwnerDrawVariable ;
         kpu_listbox.MeasureItem += new MeasureItemEventHandler ( lst_MeasureItem ) ;
         kpu_listbox.DrawItem += new DrawItemEventHandler ( lst_DrawItem ) ;
      }
      /// <summary>
      /// Gives each list item a height equal to its text measured with wrapping at the list box
      /// width, so a long instruction gets a taller row; a negative index is skipped.
      /// </summary>
      private void lst_MeasureItem ( object sender ,
                                     System.Windows.Forms.MeasureItemEventArgs e )
      {
         if ( e.Index < 0 )
            return ;

         // Set the height of the specified item:
         e.ItemHeight = ( int ) e.Graphics.MeasureString ( kpu_listbox.Items [e.Index].ToString () , kpu_listbox.Font , kpu_listbox.Width ).Height ;
      }
      /// <summary>
      /// Paints one list item. Background and focus are drawn before the index check, so an empty
      /// list still repaints cleanly. The text is drawn into e.Bounds, so it wraps within the
      /// height set by lst_MeasureItem. e.ForeColor follows the item's selection state.
      /// </summary>
      private void lst_DrawItem ( object sender , DrawItemEventArgs e ) {
         // Draw the background of the ListBox control for each item.
         e.DrawBackground () ;
         e.DrawFocusRectangle () ;

         if ( e.Index < 0 )
            return ;   // nothing to draw yet since we are still initializing the listbox since items are being added

         // Draw the text for the item at the current index;
         using ( SolidBrush brush = new SolidBrush ( e.ForeColor ) ) {
            e.Graphics.DrawString ( kpu_listbox.Items [e.Index].ToString () , e.Font ,
                                    brush ,
                                    e.Bounds ) ;
         }
      }

      /// <summary>
      /// Global.fun.Form_Resize is run when the form loads.
      /// </summary>
      private void kpu_Load ( Object sender , EventArgs e ) {
         Global.fun.Form_Resize ( this ) ;
      }

      /// <summary>
      /// Runs only if the Open File click got a true result from Change_CP2103_Setting; calls the
      /// routine with argument 1 and then 0, and clears the flag so a repeat Closed event makes no
      /// further calls.
      /// </summary>
      private void kpu_Closed ( object sender , EventArgs e ) {
         if ( kpu_cp210x_PortConfig ) {
            Global.fun.Change_CP2103_Setting ( 1 , 3 ) ;
            Global.fun.Change_CP2103_Setting ( 0 , 3 ) ;
            kpu_cp210x_PortConfig = false ;
         }
      }

      /// <summary>
      /// Lets the user choose a firmware file, starting in the last folder used. It records the
      /// path and shows the instructions for putting the keypad into upgrade mode.
      /// </summary>
      private void kpu_open_bt_Click ( object sender , EventArgs e ) {
         OpenFileDialog fileDialog = new OpenFileDialog () ;

         fileDialog.InitialDirectory = Global.kpu_lastPath ;
         fileDialog.Filter = "All files (*.*)|*.*" ;
         fileDialog.FilterIndex = 1 ;
         fileDialog.RestoreDirectory = true ;
         if ( fileDialog.ShowDialog () == DialogResult.OK ) {
            file_path = fileDialog.FileName ;
            // Guards the folder update so an empty name never replaces the stored last path.
            if ( fileDialog.FileName.Length > 0 ) {
               Global.kpu_lastPath = Path.GetDirectoryName ( file_path ) ;
               // Assigned to the settings object only; nothing here calls Save, so whether the
               // value persists depends on code elsewhere.
               Properties.Settings.Default.kpu_lastPath = Global.kpu_lastPath ;
            }
            // The list is cleared first, so a new file choice replaces any messages left from a
            // previous run.
            kpu_listbox.Items.Clear () ;
            kpu_listbox.Items.Add ( "Selected file is " + file_path ) ;
            kpu_listbox.Items.Add ( " " ) ;
            kpu_listbox.Items.Add ( "Press and hold the MENU and UP button on the keypad and while continuing to depress,click the GSoft2 Keypad Firmware Upgrade button below then release buttons once upgrade starts" ) ;

            kpu_listbox.Refresh () ;
         }
         fileDialog.Dispose () ;
         GC.Collect () ;
         // Runs whether the dialog was accepted or cancelled; the flag is only ever set here,
         // never cleared.
         if ( Global.fun.Change_CP2103_Setting ( 0 , 1 ) ) {
            kpu_cp210x_PortConfig = true ;
         }
      }

      /// <summary>
      /// Runs the whole upgrade on the UI thread. Steps: open the port at 38400 baud with 8 data
      /// bits, no parity and one stop bit; send a probe; send a second command and poll for a
      /// reply; then XMODEM 1K the file. Any failure at the probe or poll stage sets com_Fault,
      /// which skips the transfer but still restores the controls.
      /// </summary>
      private void kp_up_btn_Click ( object sender , EventArgs e ) {
         Boolean fw_Upgrade = false ;
         Boolean com_Fault = false ;
         String str = "Erase Flash" ;
         if ( file_path == String.Empty ) {
            MessageBox.Show ( "There is no upgrade file" ) ;
         }
         else {
            // Port, file and exit controls stay disabled for the whole run, so the port or file
            // cannot change mid-transfer. The normal path and the catch block re-enable all four.
            kpu_com_cbo.Enabled = false ;
            kpu_com_cbo.Refresh () ;
            kpu_up_btn.Enabled = false ;
            kpu_exit_bt.Enabled = false ;
            kpu_open_bt.Enabled = false ;
            // Called with (1, 1) just before the port is opened, followed by a one-second pause
            // before the port is created.
            Global.fun.Change_CP2103_Setting ( 1 , 1 ) ;
            Thread.Sleep ( 1000 ) ;
            sp = new SerialPortExtension () ;
            sp.PortName = kpu_com_cbo.Text ;
            try {
               sp.StopBits = StopBits.One ;
               sp.DataBits = 8 ;
               sp.Parity = Parity.None ;
               sp.BaudRate = 38400 ;
               sp.Open () ;
               // RTS is raised only after Open succeeds.
               sp.RtsEnable = true ;
               if ( sp.IsOpen ) {
                  byte[] wdata = new byte [3] ;
                  String readBuffer = String.Empty ;
                  wdata [0] = 0x33 ;
                  wdata [1] = 0x0d ;
                  wdata [2] = 0x0a ;
                  // Sends the three probe bytes, waits 200 ms, then reads whatever has arrived.
                  // With no reply, fault message 1 is shown; a reply whose first byte is 0x08
                  // gives fault message 0. Either result blocks the transfer.
                  sp.Write ( wdata , 0 , 3 ) ;
                  Thread.Sleep ( 200 ) ;
                  if ( sp.BytesToRead > 0 ) {
                     byte[] rdata = new byte [sp.BytesToRead] ;
                     Int32 bytes, nread = 0 ;
                     // Reads into a buffer sized to the bytes already waiting, adding each Read's
                     // count to nread until the call returns 0.
                     while ( ( bytes = sp.Read ( rdata , nread , rdata.Length - nread ) ) > 0 )
                        nread += bytes ;
                     if ( rdata [0] == 0x08 ) {
                        Global.fun.COM_Fault_Message ( sp , 0 , null ) ;
                        com_Fault = true ;
                     }
                  }
                  else {
                     Global.fun.COM_Fault_Message ( sp , 1 , null ) ;
                     com_Fault = true ;
                  }
                  if ( !com_Fault ) {
                     // Polls up to 20 times, one second apart (about 20 seconds). Each poll with
                     // 120 or fewer bytes waiting replaces the last list line with str plus one
                     // more dot: "Erase Flash", "Erase Flash.", "Erase Flash..". Once more than
                     // 120 bytes wait, they are read and split into lines, and the first line is
                     // shown. fw_Upgrade becomes true unless a line contains the program-menu
                     // title text.
                     wdata [0] = 0x79 ;
                     wdata [1] = 0x0d ;
                     wdata [2] = 0x0a ;
                     sp.Write ( wdata , 0 , 3 ) ;
                     kpu_listbox.Items.Add ( str ) ;
                     kpu_listbox.Refresh () ;

                     for ( Int32 cnt = 0 ; cnt < 20 ; cnt++ ) {
                        if ( sp.BytesToRead > 120 ) {
                           byte[] rdata = new byte [sp.BytesToRead] ;
                           Int32 bytes, nread = 0 ;
                           while ( ( bytes = sp.Read ( rdata , nread , rdata.Length - nread ) ) > 0 )
                              nread += bytes ;
                           readBuffer = Encoding.Default.GetString ( rdata ) ;
                           String[] splitArray = readBuffer.Split ( new string [] { "\r\n" , "\n" } , StringSplitOptions.None );
                           kpu_listbox.Items.Add ( splitArray [0] ) ;
                           kpu_listbox.Refresh () ;
                           kpu_listbox.Items.Add ( "Press and hold MENU key until FW upgrade starts (about 3 seconds)" ) ;
                           kpu_listbox.Refresh () ;
                           fw_Upgrade = true ;
                           for ( Int32 i = 0 ; i < splitArray.Count () ; i++ ) {
                              if ( splitArray [i].Contains ( "DELTA ACMD KPC Keypad MCU Program Menu" ) ) {
                                 fw_Upgrade = false ;
                                 break ;
                              }
                           }
                           // Leaves the poll loop after the first large reply, whatever fw_Upgrade
                           // was set to.
                           break ;
                        }
                        else {
                           if ( kpu_listbox.Items.Count >= 1 ) {
                              kpu_listbox.Items.RemoveAt ( kpu_listbox.Items.Count - 1 ) ;
                              kpu_listbox.Refresh () ;
                              str += "." ;
                              kpu_listbox.Items.Add ( str ) ;
                              kpu_listbox.Refresh ();
                           }
                        }
                        Thread.Sleep ( 1000 ) ;
                     }
                     // Covers both a timeout after 20 polls and a reply that contained the menu
                     // title; both show fault message 1 and skip the transfer.
                     if ( fw_Upgrade == false ) {
                        Global.fun.COM_Fault_Message ( sp , 1 , null ) ;
                        com_Fault = true ;
                     }
                  }
               }
               if ( !com_Fault ) {
                  // Uses the XModem1K variant on the already open port; the sender reports into
                  // the progress bar and list box. The arguments 26 and 4 are passed through
                  // unchanged.
                  XMODEM_FullDotNET Modem2 = new XMODEM_FullDotNET ( sp , XMODEM_FullDotNET.Variants.XModem1K , kpu_progressbar , kpu_listbox , 26 , 4 ) ;
                  byte[] ByteArray = File.ReadAllBytes ( file_path ) ;
                  kpu_progressbar.Minimum = 1 ;
                  // The bar counts 128-byte units; for example, a 65536-byte file gives a maximum
                  // of 512, with Minimum set to 1.
                  kpu_progressbar.Maximum = ByteArray.Length / 128 ;
                  kpu_progressbar.Step = 1 ;
                  Modem2.Send ( ByteArray ) ;
                  // Only an EndOfFile termination counts as success; any other reason shows the
                  // error box and clears the list.
                  if ( Modem2.TerminationReason == XMODEM_FullDotNET.TerminationReasonEnum.EndOfFile ) {
                     kpu_listbox.Items.Add ( "Keypad Firmware Upgrade has been successfully completed, please press Exit to finish" ) ;
                     kpu_listbox.Refresh () ;
                     MessageBox.Show ( "You may now use your updated Keypad" ) ;
                  }
                  else {
                     String errMsg = "Keypad Firmware Upgrade has not successfully" ;
                     MessageBox.Show ( errMsg + Environment.NewLine , "Keypad Upgrade Error" , MessageBoxButtons.OK , MessageBoxIcon.Error ) ;
                     kpu_listbox.Items.Clear () ;
                  }
               }
               // Controls come back on here after a finished or faulted run; the port is closed
               // only if it is still open.
               kpu_up_btn.Enabled = true ;
               kpu_exit_bt.Enabled = true ;
               kpu_open_bt.Enabled = true ;
               kpu_com_cbo.Enabled = true ;
               if ( sp.IsOpen ) {
                  sp.Close () ;
               }
            }
            catch ( Exception ex ) {
               // Any exception during port setup, the handshake, the file read or the send ends
               // here: the port is closed, the exception goes to COM_Fault_Message with code 1,
               // and all four controls are re-enabled.
               sp.Close () ;
               Global.fun.COM_Fault_Message ( sp , 1 , ex ) ;
               kpu_up_btn.Enabled = true ;
               kpu_exit_bt.Enabled = true ;
               kpu_open_bt.Enabled = true ;
               kpu_com_cbo.Enabled = true ;
            }
         }
      }

      /// <summary>
      /// Closing the form raises Closed, which runs kpu_Closed.
      /// </summary>
      private void kpu_exit_bt_Click ( object sender , EventArgs e ) {
         Close () ;
      }

      /// <summary>
      /// Opens the help file with topic number 8 for this dialog.
      /// </summary>
      private void kpu_help_Click ( object sender , EventArgs e ) {
         Global.fun.Open_Help_File ( this , 8 ) ;
      }

      /// <summary>
      /// Disposes the designer component container, if one exists, before the base form disposes
      /// its controls.
      /// </summary>
      protected override void Dispose ( bool disposing ) {
         if ( disposing && ( components != null ) ) {
            components.Dispose () ;
         }
         base.Dispose ( disposing ) ;
      }

      /// <summary>
      /// Builds and places the controls and wires the button click handlers; the list box measure
      /// and draw handlers are attached in the constructor instead.
      /// </summary>
      private void InitializeComponent () {
         ComponentResourceManager resources = new ComponentResourceManager ( typeof ( KeyPad_Upgrade ) ) ;
         kpu_progressbar = new ProgressBar () ;
         kpu_open_bt = new Button () ;
         kpu_exit_bt = new Button () ;
         kpu_up_btn = new Button () ;
         label1 = new Label () ;
         kpu_com_cbo = new ComboBox () ;
         kpu_listbox = new ListBox () ;
         kpu_help = new Button () ;
         SuspendLayout () ;
         // kpu_progressbar
         kpu_progressbar.Location = new Point ( 6 , 165 ) ;
         kpu_progressbar.Name = "kpu_progressbar" ;
         kpu_progressbar.Size = new Size ( 515 , 23 ) ;
         kpu_progressbar.TabIndex = 19 ;
         // kpu_open_bt
         kpu_open_bt.Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         kpu_open_bt.Location = new Point ( 235 , 195 ) ;
         kpu_open_bt.Margin = new Padding ( 3 , 4 , 3 , 4 ) ;
         kpu_open_bt.Name = "kpu_open_bt" ;
         kpu_open_bt.Size = new Size ( 80 , 30 ) ;
         kpu_open_bt.TabIndex = 18 ;
         kpu_open_bt.Text = "Open File" ;
         kpu_open_bt.UseVisualStyleBackColor = true ;
         kpu_open_bt.Click += new EventHandler ( kpu_open_bt_Click ) ;
         // kpu_exit_bt
         kpu_exit_bt.Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         kpu_exit_bt.Location = new Point ( 408 , 195 ) ;
         kpu_exit_bt.Margin = new Padding ( 3 , 4 , 3 , 4 ) ;
         kpu_exit_bt.Name = "kpu_exit_bt" ;
         kpu_exit_bt.Size = new Size ( 80 , 30 ) ;
         kpu_exit_bt.TabIndex = 17 ;
         kpu_exit_bt.Text = "Exit" ;
         kpu_exit_bt.UseVisualStyleBackColor = true ;
         kpu_exit_bt.Click += new EventHandler ( kpu_exit_bt_Click ) ;
         // kpu_up_btn
         kpu_up_btn.Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         kpu_up_btn.Location = new Point ( 321 , 195 ) ;
         kpu_up_btn.Margin = new Padding ( 3 , 4 , 3 , 4 ) ;
         kpu_up_btn.Name = "kpu_up_btn" ;
         kpu_up_btn.Size = new Size ( 80 , 30 ) ;
         kpu_up_btn.TabIndex = 16 ;
         kpu_up_btn.Text = "Upgrade" ;
         kpu_up_btn.UseVisualStyleBackColor = true ;
         kpu_up_btn.Click += new EventHandler ( kp_up_btn_Click ) ;
         // label1
         label1.AutoSize = true ;
         label1.Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         label1.Location = new Point ( 10 , 199 ) ;
         label1.Name = "label1" ;
         label1.Size = new Size ( 61 , 15 ) ;
         label1.TabIndex = 15 ;
         label1.Text = "Com Select" ;
         // kpu_com_cbo
         kpu_com_cbo.DropDownStyle = ComboBoxStyle.DropDownList ;
         kpu_com_cbo.FlatStyle = FlatStyle.Popup ;
         kpu_com_cbo.FormattingEnabled = true ;
         kpu_com_cbo.Location = new Point ( 72 , 197 ) ;
         kpu_com_cbo.Margin = new Padding ( 3 , 4 , 3 , 4 ) ;
         kpu_com_cbo.Name = "kpu_com_cbo" ;
         kpu_com_cbo.Size = new Size ( 157 , 23 ) ;
         kpu_com_cbo.TabIndex = 14 ;
         // kpu_listbox
         kpu_listbox.FormattingEnabled = true ;
         // This fixed height is replaced per item by lst_MeasureItem once the constructor sets the
         // owner-draw variable mode.
         kpu_listbox.ItemHeight = 15 ;
         kpu_listbox.Location = new Point ( 6 , 4 ) ;
         kpu_listbox.Margin = new Padding ( 3 , 4 , 3 , 4 ) ;
         kpu_listbox.Name = "kpu_listbox" ;
         kpu_listbox.Size = new Size ( 537 , 154 ) ;
         kpu_listbox.TabIndex = 13 ;
         // kpu_help
         kpu_help.Image = ( ( Image ) ( resources.GetObject ( "kpu_help.Image" ) ) ) ;
         kpu_help.Location = new Point ( 496 , 195 ) ;
         kpu_help.Name = "kpu_help" ;
         kpu_help.Size = new Size ( 25 , 30 ) ;
         kpu_help.TabIndex = 20 ;
         kpu_help.UseVisualStyleBackColor = true ;
         kpu_help.Click += new EventHandler ( kpu_help_Click ) ;
         // KeyPad_Upgrade
         AutoScaleMode = AutoScaleMode.None ;
         ClientSize = new Size ( 547 , 231 ) ;
         Controls.Add ( kpu_help ) ;
         Controls.Add ( kpu_progressbar ) ;
         Controls.Add ( kpu_open_bt ) ;
         Controls.Add ( kpu_exit_bt ) ;
         Controls.Add ( kpu_up_btn ) ;
         Controls.Add ( label1 ) ;
         Controls.Add ( kpu_com_cbo ) ;
         Controls.Add ( kpu_listbox ) ;
         Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         Icon = ( ( Icon ) ( resources.GetObject ( "$this.Icon" ) ) ) ;
         MaximizeBox = false ;
         MinimizeBox = false ;
         Name = "KeyPad_Upgrade" ;
         StartPosition = FormStartPosition.CenterScreen ;
         Text = "KeyPad Firmware Upgrade" ;
         ResumeLayout ( false ) ;
         PerformLayout () ;
      }
   }

   /// <summary>
   /// Progress window for a parameter load. It has no control box and a fixed border, so it cannot
   /// be closed or resized from the title bar. Whoever shows it sets the public progress bars and
   /// labels.
   /// </summary>
   public class Load_Pr : Form {
      private Panel panel1 ;
      public ProgressBar progressBar1 ;
      public Label group_label ;
      public ProgressBar progressBar2 ;
      public Label parameter_label ;
      private IContainer components = null ;

      public Load_Pr () {
         InitializeComponent () ;
         Load += new EventHandler ( Load_Pr_Load ) ;
      }
      private void Load_Pr_Load ( Object sender , EventArgs e ) {
         Global.fun.Form_Resize ( this ) ;
      }

      protected override void Dispose ( bool disposing ) {
         if ( disposing && ( components != null ) ) {
            components.Dispose () ;
         }
         base.Dispose ( disposing ) ;
      }

      private void InitializeComponent () {
         ComponentResourceManager resources = new ComponentResourceManager ( typeof ( Load_Pr ) ) ;
         panel1 = new Panel () ;
         progressBar1 = new ProgressBar () ;
         group_label = new Label () ;
         progressBar2 = new ProgressBar () ;
         parameter_label = new Label () ;
         // Layout is suspended on the panel and the form while the controls are set up, then
         // resumed in reverse order at the end.
         panel1.SuspendLayout () ;
         SuspendLayout () ;
         // panel1
         panel1.BorderStyle = BorderStyle.Fixed3D ;
         // All four progress controls sit inside the 3D-bordered panel, so their locations are
         // relative to the panel, not the form.
         panel1.Controls.Add ( progressBar1 ) ;
         panel1.Controls.Add ( group_label ) ;
         panel1.Controls.Add ( progressBar2 ) ;
         panel1.Controls.Add ( parameter_label ) ;
         panel1.Location = new Point ( 3 , 6 ) ;
         panel1.Name = "panel1" ;
         panel1.Size = new Size ( 302 , 79 ) ;
         panel1.TabIndex = 5 ;
         // progressBar1
         progressBar1.Location = new Point ( 65 , 7 ) ;
         progressBar1.Name = "progressBar1" ;
         progressBar1.Size = new Size ( 228 , 23 ) ;
         progressBar1.TabIndex = 2 ;
         // group_label
         group_label.AutoSize = true ;
         group_label.Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         group_label.Location = new Point ( 22 , 11 ) ;
         group_label.Name = "group_label" ;
         group_label.Size = new Size ( 39 , 15 ) ;
         group_label.TabIndex = 0 ;
         group_label.Text = "Group" ;
         // progressBar2
         progressBar2.Location = new Point ( 65 , 48 ) ;
         progressBar2.Name = "progressBar2" ;
         progressBar2.Size = new Size ( 228 , 23 ) ;
         progressBar2.TabIndex = 3 ;
         // parameter_label
         parameter_label.AutoSize = true ;
         parameter_label.Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         parameter_label.Location = new Point ( 5 , 52 ) ;
         parameter_label.Name = "parameter_label" ;
         parameter_label.Size = new Size ( 55 , 15 ) ;
         parameter_label.TabIndex = 1 ;
         parameter_label.Text = "Parameter" ;
         parameter_label.TextAlign = ContentAlignment.TopCenter ;
         // Load_Pr
         AutoScaleMode = AutoScaleMode.None ;
         ClientSize = new Size ( 307 , 87 ) ;
         // Removing the control box hides the close, minimize and maximize buttons, so this window
         // can only be closed by code.
         ControlBox = false ;
         Controls.Add ( panel1 ) ;
         Font = new Font ( "Times New Roman" , 9F , FontStyle.Regular , GraphicsUnit.Point , ( ( byte ) ( 0 ) ) ) ;
         FormBorderStyle = FormBorderStyle.FixedSingle ;
         Icon = ( ( Icon ) ( resources.GetObject ( "$this.Icon" ) ) ) ;
         MaximizeBox = false ;
         MinimizeBox = false ;
         Name = "Load_Pr" ;
         StartPosition = FormStartPosition.CenterScreen ;
         Text = "Load Parameters" ;
         panel1.ResumeLayout ( false ) ;
         panel1.PerformLayout () ;
         ResumeLayout ( false ) ;
      }
   }
}
