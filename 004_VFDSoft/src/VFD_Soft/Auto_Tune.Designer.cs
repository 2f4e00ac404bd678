namespace VFD_Soft
{
    partial class Auto_Tune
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
            this.status_lbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // status_lbl
            // 
            this.status_lbl.Location = new System.Drawing.Point(20, 80);
            this.status_lbl.Name = "status_lbl";
            this.status_lbl.Size = new System.Drawing.Size(380, 40);
            this.status_lbl.TabIndex = 0;
            this.status_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Auto_Tune
            // 
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.status_lbl);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Auto_Tune";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Auto Detect";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label status_lbl;
    }
}
