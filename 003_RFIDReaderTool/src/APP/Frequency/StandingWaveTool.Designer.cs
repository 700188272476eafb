namespace RFIDReaderTool.APP.Frequency
{
    partial class StandingWaveTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_Ant;
        private System.Windows.Forms.ListView lv_Ratio;
        private System.Windows.Forms.ColumnHeader ch_Ant;
        private System.Windows.Forms.ColumnHeader ch_Ratio;
        private MyControl.ButtonBlue btn_Get;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandingWaveTool));
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Ant = new System.Windows.Forms.TextBox();
            this.lv_Ratio = new System.Windows.Forms.ListView();
            this.ch_Ant = new System.Windows.Forms.ColumnHeader();
            this.ch_Ratio = new System.Windows.Forms.ColumnHeader();
            this.btn_Get = new MyControl.ButtonBlue();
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
            // tb_Ant
            // 
            resources.ApplyResources(this.tb_Ant, "tb_Ant");
            this.tb_Ant.Name = "tb_Ant";
            // 
            // lv_Ratio
            // 
            resources.ApplyResources(this.lv_Ratio, "lv_Ratio");
            this.lv_Ratio.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_Ant,
            this.ch_Ratio});
            this.lv_Ratio.FullRowSelect = true;
            this.lv_Ratio.GridLines = true;
            this.lv_Ratio.Name = "lv_Ratio";
            this.lv_Ratio.UseCompatibleStateImageBehavior = false;
            this.lv_Ratio.View = System.Windows.Forms.View.Details;
            // 
            // ch_Ant
            // 
            resources.ApplyResources(this.ch_Ant, "ch_Ant");
            // 
            // ch_Ratio
            // 
            resources.ApplyResources(this.ch_Ratio, "ch_Ratio");
            // 
            // btn_Get
            // 
            resources.ApplyResources(this.btn_Get, "btn_Get");
            this.btn_Get.BackColor = System.Drawing.Color.Transparent;
            this.btn_Get.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Get.DownImage")));
            this.btn_Get.ForeColor = System.Drawing.Color.White;
            this.btn_Get.IsShowBorder = true;
            this.btn_Get.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Get.MoveImage")));
            this.btn_Get.Name = "btn_Get";
            this.btn_Get.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Get.NormalImage")));
            this.btn_Get.UseVisualStyleBackColor = true;
            this.btn_Get.Click += new System.EventHandler(this.btn_Get_Click);
            // 
            // StandingWaveTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_Ant);
            this.Controls.Add(this.lv_Ratio);
            this.Controls.Add(this.btn_Get);
            this.Name = "StandingWaveTool";
            this.Load += new System.EventHandler(this.StandingWaveTool_Load);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
