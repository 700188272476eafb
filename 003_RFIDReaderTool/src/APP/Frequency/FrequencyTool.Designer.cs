namespace RFIDReaderTool.APP.Frequency
{
    partial class FrequencyTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_Region;
        private System.Windows.Forms.CheckBox cb_Auto;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox clb_Freq;
        private System.Windows.Forms.Label lb_Status;
        private MyControl.ButtonBlue btn_Get;
        private MyControl.ButtonBlue btn_Set;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrequencyTool));
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Region = new System.Windows.Forms.ComboBox();
            this.cb_Auto = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.clb_Freq = new System.Windows.Forms.CheckedListBox();
            this.lb_Status = new System.Windows.Forms.Label();
            this.btn_Get = new MyControl.ButtonBlue();
            this.btn_Set = new MyControl.ButtonBlue();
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
            // cb_Region
            // 
            resources.ApplyResources(this.cb_Region, "cb_Region");
            this.cb_Region.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Region.FormattingEnabled = true;
            this.cb_Region.Name = "cb_Region";
            this.cb_Region.SelectedIndexChanged += new System.EventHandler(this.cb_Region_SelectedIndexChanged);
            // 
            // cb_Auto
            // 
            resources.ApplyResources(this.cb_Auto, "cb_Auto");
            this.cb_Auto.BackColor = System.Drawing.Color.Transparent;
            this.cb_Auto.Name = "cb_Auto";
            this.cb_Auto.UseVisualStyleBackColor = false;
            this.cb_Auto.CheckedChanged += new System.EventHandler(this.cb_Auto_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // clb_Freq
            // 
            resources.ApplyResources(this.clb_Freq, "clb_Freq");
            this.clb_Freq.CheckOnClick = true;
            this.clb_Freq.FormattingEnabled = true;
            this.clb_Freq.MultiColumn = true;
            this.clb_Freq.Name = "clb_Freq";
            // 
            // lb_Status
            // 
            resources.ApplyResources(this.lb_Status, "lb_Status");
            this.lb_Status.BackColor = System.Drawing.Color.Transparent;
            this.lb_Status.Name = "lb_Status";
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
            // btn_Set
            // 
            resources.ApplyResources(this.btn_Set, "btn_Set");
            this.btn_Set.BackColor = System.Drawing.Color.Transparent;
            this.btn_Set.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Set.DownImage")));
            this.btn_Set.ForeColor = System.Drawing.Color.White;
            this.btn_Set.IsShowBorder = true;
            this.btn_Set.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Set.MoveImage")));
            this.btn_Set.Name = "btn_Set";
            this.btn_Set.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Set.NormalImage")));
            this.btn_Set.UseVisualStyleBackColor = true;
            this.btn_Set.Click += new System.EventHandler(this.btn_Set_Click);
            // 
            // FrequencyTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Region);
            this.Controls.Add(this.cb_Auto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clb_Freq);
            this.Controls.Add(this.lb_Status);
            this.Controls.Add(this.btn_Get);
            this.Controls.Add(this.btn_Set);
            this.Name = "FrequencyTool";
            this.Load += new System.EventHandler(this.FrequencyTool_Load);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
