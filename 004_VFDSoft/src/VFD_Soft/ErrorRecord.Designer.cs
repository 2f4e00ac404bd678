namespace VFD_Soft
{
    partial class ErrorRecord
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
            this.ErrRecord_lv = new System.Windows.Forms.ListView();
            this.No_col = new System.Windows.Forms.ColumnHeader();
            this.Code_col = new System.Windows.Forms.ColumnHeader();
            this.Description_col = new System.Windows.Forms.ColumnHeader();
            this.Time_col = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ErrRecord_lv
            // 
            this.ErrRecord_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.No_col,
            this.Code_col,
            this.Description_col,
            this.Time_col});
            this.ErrRecord_lv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrRecord_lv.FullRowSelect = true;
            this.ErrRecord_lv.GridLines = true;
            this.ErrRecord_lv.Name = "ErrRecord_lv";
            this.ErrRecord_lv.TabIndex = 0;
            this.ErrRecord_lv.View = System.Windows.Forms.View.Details;
            // 
            // No_col
            // 
            this.No_col.Text = "No.";
            this.No_col.Width = 50;
            // 
            // Code_col
            // 
            this.Code_col.Text = "Code";
            this.Code_col.Width = 60;
            // 
            // Description_col
            // 
            this.Description_col.Text = "Description";
            this.Description_col.Width = 220;
            // 
            // Time_col
            // 
            this.Time_col.Text = "Time";
            this.Time_col.Width = 160;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ErrorRecord
            // 
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.ErrRecord_lv);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ErrorRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error Record";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ErrorRecord_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView ErrRecord_lv;
        private System.Windows.Forms.ColumnHeader No_col;
        private System.Windows.Forms.ColumnHeader Code_col;
        private System.Windows.Forms.ColumnHeader Description_col;
        private System.Windows.Forms.ColumnHeader Time_col;
        public System.Windows.Forms.Timer timer1;
    }
}
