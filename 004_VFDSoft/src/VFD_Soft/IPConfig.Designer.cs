namespace VFD_Soft
{
    partial class IPConfig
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
            this.ip_lbl = new System.Windows.Forms.Label();
            this.ip_tbx = new System.Windows.Forms.TextBox();
            this.subnet_lbl = new System.Windows.Forms.Label();
            this.subnet_tbx = new System.Windows.Forms.TextBox();
            this.gateway_lbl = new System.Windows.Forms.Label();
            this.gateway_tbx = new System.Windows.Forms.TextBox();
            this.dns1_lbl = new System.Windows.Forms.Label();
            this.dns1_tbx = new System.Windows.Forms.TextBox();
            this.dns2_lbl = new System.Windows.Forms.Label();
            this.dns2_tbx = new System.Windows.Forms.TextBox();
            this.ok_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ip_lbl
            // 
            this.ip_lbl.Location = new System.Drawing.Point(20, 23);
            this.ip_lbl.Name = "ip_lbl";
            this.ip_lbl.Size = new System.Drawing.Size(110, 20);
            this.ip_lbl.TabIndex = 0;
            this.ip_lbl.Text = "IP Address";
            // 
            // ip_tbx
            // 
            this.ip_tbx.Location = new System.Drawing.Point(140, 20);
            this.ip_tbx.Name = "ip_tbx";
            this.ip_tbx.ReadOnly = true;
            this.ip_tbx.Size = new System.Drawing.Size(150, 21);
            this.ip_tbx.TabIndex = 1;
            // 
            // subnet_lbl
            // 
            this.subnet_lbl.Location = new System.Drawing.Point(20, 55);
            this.subnet_lbl.Name = "subnet_lbl";
            this.subnet_lbl.Size = new System.Drawing.Size(110, 20);
            this.subnet_lbl.TabIndex = 2;
            this.subnet_lbl.Text = "Subnet Mask";
            // 
            // subnet_tbx
            // 
            this.subnet_tbx.Location = new System.Drawing.Point(140, 52);
            this.subnet_tbx.Name = "subnet_tbx";
            this.subnet_tbx.ReadOnly = true;
            this.subnet_tbx.Size = new System.Drawing.Size(150, 21);
            this.subnet_tbx.TabIndex = 3;
            // 
            // gateway_lbl
            // 
            this.gateway_lbl.Location = new System.Drawing.Point(20, 87);
            this.gateway_lbl.Name = "gateway_lbl";
            this.gateway_lbl.Size = new System.Drawing.Size(110, 20);
            this.gateway_lbl.TabIndex = 4;
            this.gateway_lbl.Text = "Gateway";
            // 
            // gateway_tbx
            // 
            this.gateway_tbx.Location = new System.Drawing.Point(140, 84);
            this.gateway_tbx.Name = "gateway_tbx";
            this.gateway_tbx.ReadOnly = true;
            this.gateway_tbx.Size = new System.Drawing.Size(150, 21);
            this.gateway_tbx.TabIndex = 5;
            // 
            // dns1_lbl
            // 
            this.dns1_lbl.Location = new System.Drawing.Point(20, 119);
            this.dns1_lbl.Name = "dns1_lbl";
            this.dns1_lbl.Size = new System.Drawing.Size(110, 20);
            this.dns1_lbl.TabIndex = 6;
            this.dns1_lbl.Text = "DNS Server 1";
            // 
            // dns1_tbx
            // 
            this.dns1_tbx.Location = new System.Drawing.Point(140, 116);
            this.dns1_tbx.Name = "dns1_tbx";
            this.dns1_tbx.ReadOnly = true;
            this.dns1_tbx.Size = new System.Drawing.Size(150, 21);
            this.dns1_tbx.TabIndex = 7;
            // 
            // dns2_lbl
            // 
            this.dns2_lbl.Location = new System.Drawing.Point(20, 151);
            this.dns2_lbl.Name = "dns2_lbl";
            this.dns2_lbl.Size = new System.Drawing.Size(110, 20);
            this.dns2_lbl.TabIndex = 8;
            this.dns2_lbl.Text = "DNS Server 2";
            // 
            // dns2_tbx
            // 
            this.dns2_tbx.Location = new System.Drawing.Point(140, 148);
            this.dns2_tbx.Name = "dns2_tbx";
            this.dns2_tbx.ReadOnly = true;
            this.dns2_tbx.Size = new System.Drawing.Size(150, 21);
            this.dns2_tbx.TabIndex = 9;
            // 
            // ok_btn
            // 
            this.ok_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_btn.Location = new System.Drawing.Point(120, 186);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(80, 30);
            this.ok_btn.TabIndex = 10;
            this.ok_btn.Text = "OK";
            this.ok_btn.UseVisualStyleBackColor = true;
            // 
            // IPConfig
            // 
            this.AcceptButton = this.ok_btn;
            this.ClientSize = new System.Drawing.Size(320, 230);
            this.Controls.Add(this.ok_btn);
            this.Controls.Add(this.ip_tbx);
            this.Controls.Add(this.ip_lbl);
            this.Controls.Add(this.subnet_tbx);
            this.Controls.Add(this.subnet_lbl);
            this.Controls.Add(this.gateway_tbx);
            this.Controls.Add(this.gateway_lbl);
            this.Controls.Add(this.dns1_tbx);
            this.Controls.Add(this.dns1_lbl);
            this.Controls.Add(this.dns2_tbx);
            this.Controls.Add(this.dns2_lbl);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IP Config";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ip_lbl;
        private System.Windows.Forms.TextBox ip_tbx;
        private System.Windows.Forms.Label subnet_lbl;
        private System.Windows.Forms.TextBox subnet_tbx;
        private System.Windows.Forms.Label gateway_lbl;
        private System.Windows.Forms.TextBox gateway_tbx;
        private System.Windows.Forms.Label dns1_lbl;
        private System.Windows.Forms.TextBox dns1_tbx;
        private System.Windows.Forms.Label dns2_lbl;
        private System.Windows.Forms.TextBox dns2_tbx;
        private System.Windows.Forms.Button ok_btn;
    }
}
