namespace VFD_Soft
{
    partial class Variable_Monitor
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
            this.components = new System.ComponentModel.Container();
            this.monitor_lv = new System.Windows.Forms.ListView();
            this.Address_col = new System.Windows.Forms.ColumnHeader();
            this.Value_col = new System.Windows.Forms.ColumnHeader();
            this.Hex_col = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // monitor_lv
            // 
            this.monitor_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Address_col,
            this.Value_col,
            this.Hex_col});
            this.monitor_lv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monitor_lv.FullRowSelect = true;
            this.monitor_lv.GridLines = true;
            this.monitor_lv.Name = "monitor_lv";
            this.monitor_lv.TabIndex = 0;
            this.monitor_lv.View = System.Windows.Forms.View.Details;
            // 
            // Address_col
            // 
            this.Address_col.Text = "Address";
            this.Address_col.Width = 120;
            // 
            // Value_col
            // 
            this.Value_col.Text = "Value";
            this.Value_col.Width = 120;
            // 
            // Hex_col
            // 
            this.Hex_col.Text = "Hex";
            this.Hex_col.Width = 120;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Variable_Monitor
            // 
            this.ClientSize = new System.Drawing.Size(400, 600);
            this.Controls.Add(this.monitor_lv);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Variable_Monitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor Screen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Variable_Monitor_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView monitor_lv;
        private System.Windows.Forms.ColumnHeader Address_col;
        private System.Windows.Forms.ColumnHeader Value_col;
        private System.Windows.Forms.ColumnHeader Hex_col;
        public System.Windows.Forms.Timer timer1;
    }
}
