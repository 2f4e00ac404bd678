namespace FW_Update_Tool
{
    partial class MainForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFWPath = new System.Windows.Forms.TextBox();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lblUpdateSta = new System.Windows.Forms.Label();
            this.pgbUpdate = new System.Windows.Forms.ProgressBar();
            this.lbxMsg = new System.Windows.Forms.ListBox();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ethernet Device";
            // 
            // cbxDevice
            // 
            this.cbxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDevice.FormattingEnabled = true;
            this.cbxDevice.Location = new System.Drawing.Point(110, 12);
            this.cbxDevice.Name = "cbxDevice";
            this.cbxDevice.Size = new System.Drawing.Size(390, 21);
            this.cbxDevice.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "FW File";
            // 
            // txtFWPath
            // 
            this.txtFWPath.Location = new System.Drawing.Point(110, 43);
            this.txtFWPath.Name = "txtFWPath";
            this.txtFWPath.ReadOnly = true;
            this.txtFWPath.Size = new System.Drawing.Size(309, 20);
            this.txtFWPath.TabIndex = 3;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(425, 41);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFile.TabIndex = 4;
            this.btnOpenFile.Text = "Open";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 74);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(90, 23);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblUpdateSta
            // 
            this.lblUpdateSta.AutoSize = true;
            this.lblUpdateSta.Location = new System.Drawing.Point(110, 79);
            this.lblUpdateSta.Name = "lblUpdateSta";
            this.lblUpdateSta.Size = new System.Drawing.Size(0, 13);
            this.lblUpdateSta.TabIndex = 6;
            // 
            // pgbUpdate
            // 
            this.pgbUpdate.Location = new System.Drawing.Point(12, 106);
            this.pgbUpdate.Name = "pgbUpdate";
            this.pgbUpdate.Size = new System.Drawing.Size(488, 23);
            this.pgbUpdate.TabIndex = 7;
            // 
            // lbxMsg
            // 
            this.lbxMsg.FormattingEnabled = true;
            this.lbxMsg.Location = new System.Drawing.Point(12, 138);
            this.lbxMsg.Name = "lbxMsg";
            this.lbxMsg.Size = new System.Drawing.Size(488, 251);
            this.lbxMsg.TabIndex = 8;
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 200;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 401);
            this.Controls.Add(this.lbxMsg);
            this.Controls.Add(this.pgbUpdate);
            this.Controls.Add(this.lblUpdateSta);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.txtFWPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxDevice);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "ECAT Firmware Updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxDevice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFWPath;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label lblUpdateSta;
        private System.Windows.Forms.ProgressBar pgbUpdate;
        private System.Windows.Forms.ListBox lbxMsg;
        private System.Windows.Forms.Timer tmrProgress;
    }
}
