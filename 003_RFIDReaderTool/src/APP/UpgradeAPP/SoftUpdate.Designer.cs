namespace RFIDReaderTool.APP.UpgradeAPP
{
    partial class SoftUpdate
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
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lb_Result;
        private MyControl.ButtonBlue btn_Start;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftUpdate));
            this.label1 = new System.Windows.Forms.Label();
            this.cbo_Type = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_File = new System.Windows.Forms.TextBox();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lb_Result = new System.Windows.Forms.Label();
            this.btn_Start = new MyControl.ButtonBlue();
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
            resources.GetString("cbo_Type.Items1"),
            resources.GetString("cbo_Type.Items2")});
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
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // lb_Result
            // 
            resources.ApplyResources(this.lb_Result, "lb_Result");
            this.lb_Result.BackColor = System.Drawing.Color.Transparent;
            this.lb_Result.Name = "lb_Result";
            // 
            // btn_Start
            // 
            resources.ApplyResources(this.btn_Start, "btn_Start");
            this.btn_Start.BackColor = System.Drawing.Color.Transparent;
            this.btn_Start.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Start.DownImage")));
            this.btn_Start.ForeColor = System.Drawing.Color.White;
            this.btn_Start.IsShowBorder = true;
            this.btn_Start.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Start.MoveImage")));
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Start.NormalImage")));
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // SoftUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_Type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_File);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lb_Result);
            this.Controls.Add(this.btn_Start);
            this.Name = "SoftUpdate";
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
