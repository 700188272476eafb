namespace RFIDReaderTool.APP.WhiteList
{
    partial class WriteListSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private System.Windows.Forms.ComboBox cbo_macthType;
        private System.Windows.Forms.CheckBox cb_macthType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_swith;
        private System.Windows.Forms.ComboBox cb_dataType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_time;
        private System.Windows.Forms.TextBox txt_RelayNo;
        private System.Windows.Forms.Label label1;
        private MyControl.ButtonBlue bnt_Set;
        private MyControl.ButtonBlue btn_Get;
        private System.Windows.Forms.CheckBox cb_Relay2;
        private System.Windows.Forms.TextBox txt_Relay2No;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteListSetting));
            this.cbo_macthType = new System.Windows.Forms.ComboBox();
            this.cb_macthType = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_swith = new System.Windows.Forms.ComboBox();
            this.cb_dataType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_time = new System.Windows.Forms.TextBox();
            this.txt_RelayNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnt_Set = new MyControl.ButtonBlue();
            this.btn_Get = new MyControl.ButtonBlue();
            this.cb_Relay2 = new System.Windows.Forms.CheckBox();
            this.txt_Relay2No = new System.Windows.Forms.TextBox();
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
            // cbo_macthType
            // 
            resources.ApplyResources(this.cbo_macthType, "cbo_macthType");
            this.cbo_macthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_macthType.FormattingEnabled = true;
            this.cbo_macthType.Items.AddRange(new object[] {
            resources.GetString("cbo_macthType.Items"),
            resources.GetString("cbo_macthType.Items1"),
            resources.GetString("cbo_macthType.Items2")});
            this.cbo_macthType.Name = "cbo_macthType";
            // 
            // cb_macthType
            // 
            resources.ApplyResources(this.cb_macthType, "cb_macthType");
            this.cb_macthType.BackColor = System.Drawing.Color.Transparent;
            this.cb_macthType.Name = "cb_macthType";
            this.cb_macthType.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // cb_swith
            // 
            resources.ApplyResources(this.cb_swith, "cb_swith");
            this.cb_swith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_swith.FormattingEnabled = true;
            this.cb_swith.Items.AddRange(new object[] {
            resources.GetString("cb_swith.Items"),
            resources.GetString("cb_swith.Items1"),
            resources.GetString("cb_swith.Items2"),
            resources.GetString("cb_swith.Items3"),
            resources.GetString("cb_swith.Items4")});
            this.cb_swith.Name = "cb_swith";
            // 
            // cb_dataType
            // 
            resources.ApplyResources(this.cb_dataType, "cb_dataType");
            this.cb_dataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dataType.FormattingEnabled = true;
            this.cb_dataType.Items.AddRange(new object[] {
            resources.GetString("cb_dataType.Items"),
            resources.GetString("cb_dataType.Items1"),
            resources.GetString("cb_dataType.Items2")});
            this.cb_dataType.Name = "cb_dataType";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // txt_time
            // 
            resources.ApplyResources(this.txt_time, "txt_time");
            this.txt_time.Name = "txt_time";
            // 
            // txt_RelayNo
            // 
            resources.ApplyResources(this.txt_RelayNo, "txt_RelayNo");
            this.txt_RelayNo.Name = "txt_RelayNo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // bnt_Set
            // 
            resources.ApplyResources(this.bnt_Set, "bnt_Set");
            this.bnt_Set.BackColor = System.Drawing.Color.Transparent;
            this.bnt_Set.DownImage = ((System.Drawing.Image)(resources.GetObject("bnt_Set.DownImage")));
            this.bnt_Set.ForeColor = System.Drawing.Color.White;
            this.bnt_Set.IsShowBorder = true;
            this.bnt_Set.MoveImage = ((System.Drawing.Image)(resources.GetObject("bnt_Set.MoveImage")));
            this.bnt_Set.Name = "bnt_Set";
            this.bnt_Set.NormalImage = ((System.Drawing.Image)(resources.GetObject("bnt_Set.NormalImage")));
            this.bnt_Set.UseVisualStyleBackColor = true;
            this.bnt_Set.Click += new System.EventHandler(this.bnt_Set_Click);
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
            // cb_Relay2
            // 
            resources.ApplyResources(this.cb_Relay2, "cb_Relay2");
            this.cb_Relay2.BackColor = System.Drawing.Color.Transparent;
            this.cb_Relay2.Name = "cb_Relay2";
            this.cb_Relay2.UseVisualStyleBackColor = false;
            // 
            // txt_Relay2No
            // 
            resources.ApplyResources(this.txt_Relay2No, "txt_Relay2No");
            this.txt_Relay2No.Name = "txt_Relay2No";
            // 
            // WriteListSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_Relay2No);
            this.Controls.Add(this.cb_Relay2);
            this.Controls.Add(this.cbo_macthType);
            this.Controls.Add(this.cb_macthType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_swith);
            this.Controls.Add(this.cb_dataType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_time);
            this.Controls.Add(this.txt_RelayNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnt_Set);
            this.Controls.Add(this.btn_Get);
            this.Name = "WriteListSetting";
            this.Load += new System.EventHandler(this.WriteListSetting_Load);
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.Controls.SetChildIndex(this.btn_Get, 0);
            this.Controls.SetChildIndex(this.bnt_Set, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txt_RelayNo, 0);
            this.Controls.SetChildIndex(this.txt_time, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.cb_dataType, 0);
            this.Controls.SetChildIndex(this.cb_swith, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.cb_macthType, 0);
            this.Controls.SetChildIndex(this.cbo_macthType, 0);
            this.Controls.SetChildIndex(this.cb_Relay2, 0);
            this.Controls.SetChildIndex(this.txt_Relay2No, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
