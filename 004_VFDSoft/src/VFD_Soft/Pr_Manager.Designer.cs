namespace VFD_Soft
{
    partial class Pr_Manager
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("VFD");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("File");
            this.button_panel = new System.Windows.Forms.Panel();
            this.file_new_btn = new System.Windows.Forms.Button();
            this.file_open_btn = new System.Windows.Forms.Button();
            this.pr_save_btn = new System.Windows.Forms.Button();
            this.Change_Rating_btn = new System.Windows.Forms.Button();
            this.vfd_rd_btn = new System.Windows.Forms.Button();
            this.vfd_wr_all_btn = new System.Windows.Forms.Button();
            this.compare_vfd_btn = new System.Windows.Forms.Button();
            this.pr_wizard_btn = new System.Windows.Forms.Button();
            this.keypad_table_btn = new System.Windows.Forms.Button();
            this.message_lbl = new System.Windows.Forms.Label();
            this.pr_treeView = new System.Windows.Forms.TreeView();
            this.PrdataGridView = new System.Windows.Forms.DataGridView();
            this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pr_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Default = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Attribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.VFD_Info_gb = new System.Windows.Forms.GroupBox();
            this.VFD_Type_tb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SW_Version_tb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.time_tb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Pr_timer = new System.Windows.Forms.Timer(this.components);
            this.button_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrdataGridView)).BeginInit();
            this.VFD_Info_gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_panel
            // 
            this.button_panel.Controls.Add(this.keypad_table_btn);
            this.button_panel.Controls.Add(this.pr_wizard_btn);
            this.button_panel.Controls.Add(this.compare_vfd_btn);
            this.button_panel.Controls.Add(this.vfd_wr_all_btn);
            this.button_panel.Controls.Add(this.vfd_rd_btn);
            this.button_panel.Controls.Add(this.Change_Rating_btn);
            this.button_panel.Controls.Add(this.pr_save_btn);
            this.button_panel.Controls.Add(this.file_open_btn);
            this.button_panel.Controls.Add(this.file_new_btn);
            this.button_panel.Location = new System.Drawing.Point(2, 2);
            this.button_panel.Name = "button_panel";
            this.button_panel.Size = new System.Drawing.Size(880, 40);
            this.button_panel.TabIndex = 0;
            // 
            // file_new_btn
            // 
            this.file_new_btn.Location = new System.Drawing.Point(4, 6);
            this.file_new_btn.Name = "file_new_btn";
            this.file_new_btn.Size = new System.Drawing.Size(94, 28);
            this.file_new_btn.TabIndex = 0;
            this.file_new_btn.Text = "New";
            this.file_new_btn.UseVisualStyleBackColor = true;
            // 
            // file_open_btn
            // 
            this.file_open_btn.Location = new System.Drawing.Point(104, 6);
            this.file_open_btn.Name = "file_open_btn";
            this.file_open_btn.Size = new System.Drawing.Size(94, 28);
            this.file_open_btn.TabIndex = 1;
            this.file_open_btn.Text = "Open";
            this.file_open_btn.UseVisualStyleBackColor = true;
            // 
            // pr_save_btn
            // 
            this.pr_save_btn.Location = new System.Drawing.Point(204, 6);
            this.pr_save_btn.Name = "pr_save_btn";
            this.pr_save_btn.Size = new System.Drawing.Size(94, 28);
            this.pr_save_btn.TabIndex = 2;
            this.pr_save_btn.Text = "Save";
            this.pr_save_btn.UseVisualStyleBackColor = true;
            // 
            // Change_Rating_btn
            // 
            this.Change_Rating_btn.Location = new System.Drawing.Point(304, 6);
            this.Change_Rating_btn.Name = "Change_Rating_btn";
            this.Change_Rating_btn.Size = new System.Drawing.Size(94, 28);
            this.Change_Rating_btn.TabIndex = 3;
            this.Change_Rating_btn.Text = "Change Rating";
            this.Change_Rating_btn.UseVisualStyleBackColor = true;
            // 
            // vfd_rd_btn
            // 
            this.vfd_rd_btn.Enabled = false;
            this.vfd_rd_btn.Location = new System.Drawing.Point(404, 6);
            this.vfd_rd_btn.Name = "vfd_rd_btn";
            this.vfd_rd_btn.Size = new System.Drawing.Size(94, 28);
            this.vfd_rd_btn.TabIndex = 4;
            this.vfd_rd_btn.Text = "Read VFD";
            this.vfd_rd_btn.UseVisualStyleBackColor = true;
            this.vfd_rd_btn.Click += new System.EventHandler(this.vfd_rd_btn_Click);
            // 
            // vfd_wr_all_btn
            // 
            this.vfd_wr_all_btn.Enabled = false;
            this.vfd_wr_all_btn.Location = new System.Drawing.Point(504, 6);
            this.vfd_wr_all_btn.Name = "vfd_wr_all_btn";
            this.vfd_wr_all_btn.Size = new System.Drawing.Size(94, 28);
            this.vfd_wr_all_btn.TabIndex = 5;
            this.vfd_wr_all_btn.Text = "Write All";
            this.vfd_wr_all_btn.UseVisualStyleBackColor = true;
            // 
            // compare_vfd_btn
            // 
            this.compare_vfd_btn.Enabled = false;
            this.compare_vfd_btn.Location = new System.Drawing.Point(604, 6);
            this.compare_vfd_btn.Name = "compare_vfd_btn";
            this.compare_vfd_btn.Size = new System.Drawing.Size(94, 28);
            this.compare_vfd_btn.TabIndex = 6;
            this.compare_vfd_btn.Text = "Compare VFD";
            this.compare_vfd_btn.UseVisualStyleBackColor = true;
            // 
            // pr_wizard_btn
            // 
            this.pr_wizard_btn.Enabled = false;
            this.pr_wizard_btn.Location = new System.Drawing.Point(704, 6);
            this.pr_wizard_btn.Name = "pr_wizard_btn";
            this.pr_wizard_btn.Size = new System.Drawing.Size(94, 28);
            this.pr_wizard_btn.TabIndex = 7;
            this.pr_wizard_btn.Text = "Wizard";
            this.pr_wizard_btn.UseVisualStyleBackColor = true;
            this.pr_wizard_btn.Click += new System.EventHandler(this.pr_wizard_btn_Click);
            // 
            // keypad_table_btn
            // 
            this.keypad_table_btn.Location = new System.Drawing.Point(804, 6);
            this.keypad_table_btn.Name = "keypad_table_btn";
            this.keypad_table_btn.Size = new System.Drawing.Size(74, 28);
            this.keypad_table_btn.TabIndex = 8;
            this.keypad_table_btn.Text = "Keypad Table";
            this.keypad_table_btn.UseVisualStyleBackColor = true;
            this.keypad_table_btn.Click += new System.EventHandler(this.keypad_table_btn_Click);
            // 
            // pr_treeView
            // 
            this.pr_treeView.HideSelection = false;
            this.pr_treeView.Location = new System.Drawing.Point(4, 46);
            this.pr_treeView.Name = "pr_treeView";
            treeNode1.Name = "VFD";
            treeNode1.Text = "VFD";
            treeNode2.Name = "File";
            treeNode2.Text = "File";
            this.pr_treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.pr_treeView.Size = new System.Drawing.Size(180, 340);
            this.pr_treeView.TabIndex = 1;
            this.pr_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.pr_treeView_AfterSelect);
            // 
            // PrdataGridView
            // 
            this.PrdataGridView.AllowUserToAddRows = false;
            this.PrdataGridView.AllowUserToDeleteRows = false;
            this.PrdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PrdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Index,
            this.Address,
            this.Pr_Name,
            this.Unit,
            this.Value,
            this.Default,
            this.Min,
            this.Max,
            this.Attribute});
            this.PrdataGridView.Location = new System.Drawing.Point(190, 46);
            this.PrdataGridView.Name = "PrdataGridView";
            this.PrdataGridView.RowHeadersVisible = false;
            this.PrdataGridView.Size = new System.Drawing.Size(690, 450);
            this.PrdataGridView.TabIndex = 2;
            this.PrdataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.PrdataGridView_CellBeginEdit);
            this.PrdataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.PrdataGridView_CellEndEdit);
            // 
            // Index
            // 
            this.Index.HeaderText = "Index";
            this.Index.Name = "Index";
            this.Index.Width = 50;
            // 
            // Address
            // 
            this.Address.HeaderText = "Address";
            this.Address.Name = "Address";
            this.Address.Width = 50;
            // 
            // Pr_Name
            // 
            this.Pr_Name.HeaderText = "Name";
            this.Pr_Name.Name = "Pr_Name";
            this.Pr_Name.Width = 110;
            // 
            // Unit
            // 
            this.Unit.HeaderText = "Unit";
            this.Unit.Name = "Unit";
            this.Unit.Width = 50;
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.Width = 120;
            // 
            // Default
            // 
            this.Default.HeaderText = "Default";
            this.Default.Name = "Default";
            this.Default.Width = 70;
            // 
            // Min
            // 
            this.Min.HeaderText = "Min";
            this.Min.Name = "Min";
            this.Min.Width = 70;
            // 
            // Max
            // 
            this.Max.HeaderText = "Max";
            this.Max.Name = "Max";
            this.Max.Width = 70;
            // 
            // Attribute
            // 
            this.Attribute.HeaderText = "Attribute";
            this.Attribute.Name = "Attribute";
            this.Attribute.Width = 70;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 15;
            this.listBox1.Location = new System.Drawing.Point(4, 392);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(180, 94);
            this.listBox1.TabIndex = 3;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // message_lbl
            // 
            this.message_lbl.Location = new System.Drawing.Point(4, 500);
            this.message_lbl.Name = "message_lbl";
            this.message_lbl.Size = new System.Drawing.Size(180, 50);
            this.message_lbl.TabIndex = 5;
            // 
            // VFD_Info_gb
            // 
            this.VFD_Info_gb.Controls.Add(this.VFD_Type_tb);
            this.VFD_Info_gb.Controls.Add(this.label1);
            this.VFD_Info_gb.Controls.Add(this.SW_Version_tb);
            this.VFD_Info_gb.Controls.Add(this.label2);
            this.VFD_Info_gb.Controls.Add(this.time_tb);
            this.VFD_Info_gb.Controls.Add(this.label3);
            this.VFD_Info_gb.Location = new System.Drawing.Point(190, 500);
            this.VFD_Info_gb.Name = "VFD_Info_gb";
            this.VFD_Info_gb.Size = new System.Drawing.Size(690, 50);
            this.VFD_Info_gb.TabIndex = 4;
            this.VFD_Info_gb.TabStop = false;
            this.VFD_Info_gb.Text = "Keypad Table";
            this.VFD_Info_gb.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "VFD Type";
            // 
            // VFD_Type_tb
            // 
            this.VFD_Type_tb.Location = new System.Drawing.Point(80, 18);
            this.VFD_Type_tb.Name = "VFD_Type_tb";
            this.VFD_Type_tb.ReadOnly = true;
            this.VFD_Type_tb.Size = new System.Drawing.Size(140, 22);
            this.VFD_Type_tb.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(236, 22);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "SW Version";
            // 
            // SW_Version_tb
            // 
            this.SW_Version_tb.Location = new System.Drawing.Point(308, 18);
            this.SW_Version_tb.Name = "SW_Version_tb";
            this.SW_Version_tb.ReadOnly = true;
            this.SW_Version_tb.Size = new System.Drawing.Size(140, 22);
            this.SW_Version_tb.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(464, 22);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Time";
            // 
            // time_tb
            // 
            this.time_tb.Location = new System.Drawing.Point(536, 18);
            this.time_tb.Name = "time_tb";
            this.time_tb.ReadOnly = true;
            this.time_tb.Size = new System.Drawing.Size(140, 22);
            this.time_tb.TabIndex = 5;
            // 
            // Pr_timer
            // 
            this.Pr_timer.Interval = 100;
            this.Pr_timer.Tick += new System.EventHandler(this.Pr_timer_Tick);
            // 
            // Pr_Manager
            // 
            this.ClientSize = new System.Drawing.Size(884, 556);
            this.Controls.Add(this.message_lbl);
            this.Controls.Add(this.VFD_Info_gb);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.PrdataGridView);
            this.Controls.Add(this.pr_treeView);
            this.Controls.Add(this.button_panel);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Pr_Manager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parameter Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pr_Manager_FormClosing);
            this.button_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PrdataGridView)).EndInit();
            this.VFD_Info_gb.ResumeLayout(false);
            this.VFD_Info_gb.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel button_panel;
        public System.Windows.Forms.Button file_new_btn;
        public System.Windows.Forms.Button file_open_btn;
        public System.Windows.Forms.Button pr_save_btn;
        public System.Windows.Forms.Button Change_Rating_btn;
        public System.Windows.Forms.Button vfd_rd_btn;
        public System.Windows.Forms.Button vfd_wr_all_btn;
        public System.Windows.Forms.Button compare_vfd_btn;
        public System.Windows.Forms.Button pr_wizard_btn;
        public System.Windows.Forms.Button keypad_table_btn;
        public System.Windows.Forms.Label message_lbl;
        public System.Windows.Forms.TreeView pr_treeView;
        public System.Windows.Forms.DataGridView PrdataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Address;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pr_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Default;
        private System.Windows.Forms.DataGridViewTextBoxColumn Min;
        private System.Windows.Forms.DataGridViewTextBoxColumn Max;
        private System.Windows.Forms.DataGridViewTextBoxColumn Attribute;
        public System.Windows.Forms.ListBox listBox1;
        public System.Windows.Forms.GroupBox VFD_Info_gb;
        public System.Windows.Forms.TextBox VFD_Type_tb;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox SW_Version_tb;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox time_tb;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Timer Pr_timer;
    }
}
