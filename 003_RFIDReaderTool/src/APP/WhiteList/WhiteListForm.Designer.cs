namespace RFIDReaderTool.APP.WhiteList
{
    partial class WhiteListForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbo_Type;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_File;
        private System.Windows.Forms.Button btn_Browse;
        private MyControl.ButtonBlue btn_Import;
        private System.Windows.Forms.DataGridView dgv_List;
        private System.Windows.Forms.Label lb_Result;
        private MyControl.ButtonBlue btn_Setting;
        private MyControl.ButtonBlue btn_Load;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteListForm));
            this.label1 = new System.Windows.Forms.Label();
            this.cbo_Type = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_File = new System.Windows.Forms.TextBox();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.btn_Import = new MyControl.ButtonBlue();
            this.dgv_List = new System.Windows.Forms.DataGridView();
            this.lb_Result = new System.Windows.Forms.Label();
            this.btn_Setting = new MyControl.ButtonBlue();
            this.btn_Load = new MyControl.ButtonBlue();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).BeginInit();
            this.pl_title.SuspendLayout();
            this.SuspendLayout();
            // 
            // pl_title
            // 
            resources.ApplyResources(this.pl_title, "pl_title");
            // 
            // lb_FormTitle
            // 
            resources.ApplyResources(this.lb_FormTitle, "lb_FormTitle");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // cbo_Type
            // 
            resources.ApplyResources(this.cbo_Type, "cbo_Type");
            this.cbo_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Type.FormattingEnabled = true;
            this.cbo_Type.Items.AddRange(new object[] {
            resources.GetString("cbo_Type.Items"),
            resources.GetString("cbo_Type.Items1")});
            this.cbo_Type.Name = "cbo_Type";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // tb_File
            // 
            resources.ApplyResources(this.tb_File, "tb_File");
            this.tb_File.Name = "tb_File";
            // 
            // btn_Browse
            // 
            resources.ApplyResources(this.btn_Browse, "btn_Browse");
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.UseVisualStyleBackColor = true;
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // btn_Import
            // 
            resources.ApplyResources(this.btn_Import, "btn_Import");
            this.btn_Import.BackColor = System.Drawing.Color.Transparent;
            this.btn_Import.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Import.DownImage")));
            this.btn_Import.ForeColor = System.Drawing.Color.White;
            this.btn_Import.IsShowBorder = true;
            this.btn_Import.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Import.MoveImage")));
            this.btn_Import.Name = "btn_Import";
            this.btn_Import.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Import.NormalImage")));
            this.btn_Import.UseVisualStyleBackColor = true;
            this.btn_Import.Click += new System.EventHandler(this.btn_Import_Click);
            // 
            // dgv_List
            // 
            resources.ApplyResources(this.dgv_List, "dgv_List");
            this.dgv_List.AllowUserToAddRows = false;
            this.dgv_List.AllowUserToDeleteRows = false;
            this.dgv_List.BackgroundColor = System.Drawing.Color.White;
            this.dgv_List.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_List.Name = "dgv_List";
            this.dgv_List.ReadOnly = true;
            this.dgv_List.RowHeadersVisible = false;
            this.dgv_List.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // lb_Result
            // 
            resources.ApplyResources(this.lb_Result, "lb_Result");
            this.lb_Result.BackColor = System.Drawing.Color.Transparent;
            this.lb_Result.Name = "lb_Result";
            // 
            // btn_Setting
            // 
            resources.ApplyResources(this.btn_Setting, "btn_Setting");
            this.btn_Setting.BackColor = System.Drawing.Color.Transparent;
            this.btn_Setting.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Setting.DownImage")));
            this.btn_Setting.ForeColor = System.Drawing.Color.White;
            this.btn_Setting.IsShowBorder = true;
            this.btn_Setting.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Setting.MoveImage")));
            this.btn_Setting.Name = "btn_Setting";
            this.btn_Setting.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Setting.NormalImage")));
            this.btn_Setting.UseVisualStyleBackColor = true;
            this.btn_Setting.Click += new System.EventHandler(this.btn_Setting_Click);
            // 
            // btn_Load
            // 
            resources.ApplyResources(this.btn_Load, "btn_Load");
            this.btn_Load.BackColor = System.Drawing.Color.Transparent;
            this.btn_Load.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Load.DownImage")));
            this.btn_Load.ForeColor = System.Drawing.Color.White;
            this.btn_Load.IsShowBorder = true;
            this.btn_Load.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Load.MoveImage")));
            this.btn_Load.Name = "btn_Load";
            this.btn_Load.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Load.NormalImage")));
            this.btn_Load.UseVisualStyleBackColor = true;
            this.btn_Load.Click += new System.EventHandler(this.btn_Load_Click);
            // 
            // WhiteListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_Type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_File);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.btn_Import);
            this.Controls.Add(this.dgv_List);
            this.Controls.Add(this.lb_Result);
            this.Controls.Add(this.btn_Setting);
            this.Controls.Add(this.btn_Load);
            this.Name = "WhiteListForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).EndInit();
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
