namespace RFIDReaderTool.APP.Tool
{
    partial class PSAMTestTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_Slot;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_APDU;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_Result;
        private MyControl.ButtonBlue btn_Reset;
        private MyControl.ButtonBlue btn_Send;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSAMTestTool));
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Slot = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_APDU = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_Result = new System.Windows.Forms.TextBox();
            this.btn_Reset = new MyControl.ButtonBlue();
            this.btn_Send = new MyControl.ButtonBlue();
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
            // cb_Slot
            // 
            resources.ApplyResources(this.cb_Slot, "cb_Slot");
            this.cb_Slot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Slot.FormattingEnabled = true;
            this.cb_Slot.Items.AddRange(new object[] {
            resources.GetString("cb_Slot.Items"),
            resources.GetString("cb_Slot.Items1"),
            resources.GetString("cb_Slot.Items2"),
            resources.GetString("cb_Slot.Items3")});
            this.cb_Slot.Name = "cb_Slot";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // tb_APDU
            // 
            resources.ApplyResources(this.tb_APDU, "tb_APDU");
            this.tb_APDU.Name = "tb_APDU";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // tb_Result
            // 
            resources.ApplyResources(this.tb_Result, "tb_Result");
            this.tb_Result.Multiline = true;
            this.tb_Result.ReadOnly = true;
            this.tb_Result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_Result.Name = "tb_Result";
            // 
            // btn_Reset
            // 
            resources.ApplyResources(this.btn_Reset, "btn_Reset");
            this.btn_Reset.BackColor = System.Drawing.Color.Transparent;
            this.btn_Reset.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Reset.DownImage")));
            this.btn_Reset.ForeColor = System.Drawing.Color.White;
            this.btn_Reset.IsShowBorder = true;
            this.btn_Reset.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Reset.MoveImage")));
            this.btn_Reset.Name = "btn_Reset";
            this.btn_Reset.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Reset.NormalImage")));
            this.btn_Reset.UseVisualStyleBackColor = true;
            this.btn_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            // 
            // btn_Send
            // 
            resources.ApplyResources(this.btn_Send, "btn_Send");
            this.btn_Send.BackColor = System.Drawing.Color.Transparent;
            this.btn_Send.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Send.DownImage")));
            this.btn_Send.ForeColor = System.Drawing.Color.White;
            this.btn_Send.IsShowBorder = true;
            this.btn_Send.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Send.MoveImage")));
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Send.NormalImage")));
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // PSAMTestTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Slot);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_APDU);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_Result);
            this.Controls.Add(this.btn_Reset);
            this.Controls.Add(this.btn_Send);
            this.Name = "PSAMTestTool";
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
