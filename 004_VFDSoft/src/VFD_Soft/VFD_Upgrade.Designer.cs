namespace VFD_Soft
{
    partial class VFD_Upgrade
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
            this.vfdup_listbox = new System.Windows.Forms.ListBox();
            this.vfdup_open_bt = new System.Windows.Forms.Button();
            this.vfdup_exit_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // vfdup_listbox
            // 
            this.vfdup_listbox.FormattingEnabled = true;
            this.vfdup_listbox.HorizontalScrollbar = true;
            this.vfdup_listbox.ItemHeight = 15;
            this.vfdup_listbox.Location = new System.Drawing.Point(6, 4);
            this.vfdup_listbox.Name = "vfdup_listbox";
            this.vfdup_listbox.Size = new System.Drawing.Size(537, 154);
            this.vfdup_listbox.TabIndex = 0;
            // 
            // vfdup_open_bt
            // 
            this.vfdup_open_bt.Location = new System.Drawing.Point(321, 165);
            this.vfdup_open_bt.Name = "vfdup_open_bt";
            this.vfdup_open_bt.Size = new System.Drawing.Size(80, 30);
            this.vfdup_open_bt.TabIndex = 1;
            this.vfdup_open_bt.Text = "Open File";
            this.vfdup_open_bt.UseVisualStyleBackColor = true;
            this.vfdup_open_bt.Click += new System.EventHandler(this.vfdup_open_bt_Click);
            // 
            // vfdup_exit_bt
            // 
            this.vfdup_exit_bt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vfdup_exit_bt.Location = new System.Drawing.Point(408, 165);
            this.vfdup_exit_bt.Name = "vfdup_exit_bt";
            this.vfdup_exit_bt.Size = new System.Drawing.Size(80, 30);
            this.vfdup_exit_bt.TabIndex = 2;
            this.vfdup_exit_bt.Text = "Exit";
            this.vfdup_exit_bt.UseVisualStyleBackColor = true;
            // 
            // VFD_Upgrade
            // 
            this.CancelButton = this.vfdup_exit_bt;
            this.ClientSize = new System.Drawing.Size(547, 201);
            this.Controls.Add(this.vfdup_exit_bt);
            this.Controls.Add(this.vfdup_open_bt);
            this.Controls.Add(this.vfdup_listbox);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VFD_Upgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VFD Firmware Upgrade";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox vfdup_listbox;
        private System.Windows.Forms.Button vfdup_open_bt;
        private System.Windows.Forms.Button vfdup_exit_bt;
    }
}
