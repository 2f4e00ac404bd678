namespace VFD_Soft
{
    partial class Network_Card_Upgrade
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
            this.ncu_listbox = new System.Windows.Forms.ListBox();
            this.ncu_open_bt = new System.Windows.Forms.Button();
            this.ncu_exit_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ncu_listbox
            // 
            this.ncu_listbox.FormattingEnabled = true;
            this.ncu_listbox.HorizontalScrollbar = true;
            this.ncu_listbox.ItemHeight = 15;
            this.ncu_listbox.Location = new System.Drawing.Point(6, 4);
            this.ncu_listbox.Name = "ncu_listbox";
            this.ncu_listbox.Size = new System.Drawing.Size(537, 154);
            this.ncu_listbox.TabIndex = 0;
            // 
            // ncu_open_bt
            // 
            this.ncu_open_bt.Location = new System.Drawing.Point(321, 165);
            this.ncu_open_bt.Name = "ncu_open_bt";
            this.ncu_open_bt.Size = new System.Drawing.Size(80, 30);
            this.ncu_open_bt.TabIndex = 1;
            this.ncu_open_bt.Text = "Open File";
            this.ncu_open_bt.UseVisualStyleBackColor = true;
            this.ncu_open_bt.Click += new System.EventHandler(this.ncu_open_bt_Click);
            // 
            // ncu_exit_bt
            // 
            this.ncu_exit_bt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ncu_exit_bt.Location = new System.Drawing.Point(408, 165);
            this.ncu_exit_bt.Name = "ncu_exit_bt";
            this.ncu_exit_bt.Size = new System.Drawing.Size(80, 30);
            this.ncu_exit_bt.TabIndex = 2;
            this.ncu_exit_bt.Text = "Exit";
            this.ncu_exit_bt.UseVisualStyleBackColor = true;
            // 
            // Network_Card_Upgrade
            // 
            this.CancelButton = this.ncu_exit_bt;
            this.ClientSize = new System.Drawing.Size(547, 201);
            this.Controls.Add(this.ncu_exit_bt);
            this.Controls.Add(this.ncu_open_bt);
            this.Controls.Add(this.ncu_listbox);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Network_Card_Upgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comm Card Firmware Upgrade";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox ncu_listbox;
        private System.Windows.Forms.Button ncu_open_bt;
        private System.Windows.Forms.Button ncu_exit_bt;
    }
}
