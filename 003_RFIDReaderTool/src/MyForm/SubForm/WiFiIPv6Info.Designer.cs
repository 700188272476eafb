namespace RFIDReaderTool.MyForm.SubForm
{
    partial class WiFiIPv6Info
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        private System.Windows.Forms.GroupBox gb_NowSelectTag;

        private MyControl.ButtonBlue btn_Save_6C;
        private MyFormTemplet.QQTextBoxEx tb_gateway;
        private System.Windows.Forms.Label label1;
        private MyFormTemplet.QQTextBoxEx tb_mark;
        private MyFormTemplet.QQTextBoxEx tb_ip;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private MyFormTemplet.QQTextBoxEx tb_dns;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rad_enableNo;
        private System.Windows.Forms.RadioButton rad_enableYes;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiFiIPv6Info));
            this.gb_NowSelectTag = new System.Windows.Forms.GroupBox();
            this.rad_enableNo = new System.Windows.Forms.RadioButton();
            this.rad_enableYes = new System.Windows.Forms.RadioButton();
            this.tb_dns = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_gateway = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_mark = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.tb_ip = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btn_Save_6C = new MyControl.ButtonBlue();
            this.pl_title.SuspendLayout();
            this.gb_NowSelectTag.SuspendLayout();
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
            // gb_NowSelectTag
            // 
            this.gb_NowSelectTag.BackColor = System.Drawing.Color.Transparent;
            this.gb_NowSelectTag.Controls.Add(this.rad_enableNo);
            this.gb_NowSelectTag.Controls.Add(this.rad_enableYes);
            this.gb_NowSelectTag.Controls.Add(this.tb_dns);
            this.gb_NowSelectTag.Controls.Add(this.label2);
            this.gb_NowSelectTag.Controls.Add(this.tb_gateway);
            this.gb_NowSelectTag.Controls.Add(this.label1);
            this.gb_NowSelectTag.Controls.Add(this.tb_mark);
            this.gb_NowSelectTag.Controls.Add(this.tb_ip);
            this.gb_NowSelectTag.Controls.Add(this.label13);
            this.gb_NowSelectTag.Controls.Add(this.label12);
            this.gb_NowSelectTag.Controls.Add(this.label11);
            resources.ApplyResources(this.gb_NowSelectTag, "gb_NowSelectTag");
            this.gb_NowSelectTag.Name = "gb_NowSelectTag";
            this.gb_NowSelectTag.TabStop = false;
            // 
            // rad_enableNo
            // 
            resources.ApplyResources(this.rad_enableNo, "rad_enableNo");
            this.rad_enableNo.Checked = true;
            this.rad_enableNo.Name = "rad_enableNo";
            this.rad_enableNo.TabStop = true;
            this.rad_enableNo.UseVisualStyleBackColor = true;
            this.rad_enableNo.CheckedChanged += new System.EventHandler(this.rad_enableNo_CheckedChanged);
            // 
            // rad_enableYes
            // 
            resources.ApplyResources(this.rad_enableYes, "rad_enableYes");
            this.rad_enableYes.Name = "rad_enableYes";
            this.rad_enableYes.UseVisualStyleBackColor = true;
            this.rad_enableYes.CheckedChanged += new System.EventHandler(this.rad_enableYes_CheckedChanged);
            // 
            // tb_dns
            // 
            this.tb_dns.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tb_dns, "tb_dns");
            this.tb_dns.Icon = null;
            this.tb_dns.IconIsButton = false;
            this.tb_dns.IsPasswordChat = '\0';
            this.tb_dns.IsSystemPasswordChar = false;
            this.tb_dns.Lines = new string[0];
            this.tb_dns.MaxLength = 32767;
            this.tb_dns.Multiline = false;
            this.tb_dns.Name = "tb_dns";
            this.tb_dns.ReadOnly = false;
            this.tb_dns.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_dns.Tag = "0";
            this.tb_dns.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_dns.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_dns.WaterText = "0000:0000:0000:0000:0000:0000:0000:0000";
            this.tb_dns.WordWrap = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tb_gateway
            // 
            this.tb_gateway.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tb_gateway, "tb_gateway");
            this.tb_gateway.Icon = null;
            this.tb_gateway.IconIsButton = false;
            this.tb_gateway.IsPasswordChat = '\0';
            this.tb_gateway.IsSystemPasswordChar = false;
            this.tb_gateway.Lines = new string[0];
            this.tb_gateway.MaxLength = 32767;
            this.tb_gateway.Multiline = false;
            this.tb_gateway.Name = "tb_gateway";
            this.tb_gateway.ReadOnly = false;
            this.tb_gateway.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_gateway.Tag = "0";
            this.tb_gateway.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_gateway.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_gateway.WaterText = "0000:0000:0000:0000:0000:0000:0000:0000";
            this.tb_gateway.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tb_mark
            // 
            this.tb_mark.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tb_mark, "tb_mark");
            this.tb_mark.Icon = null;
            this.tb_mark.IconIsButton = false;
            this.tb_mark.IsPasswordChat = '\0';
            this.tb_mark.IsSystemPasswordChar = false;
            this.tb_mark.Lines = new string[0];
            this.tb_mark.MaxLength = 32767;
            this.tb_mark.Multiline = false;
            this.tb_mark.Name = "tb_mark";
            this.tb_mark.ReadOnly = false;
            this.tb_mark.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_mark.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_mark.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_mark.WaterText = "00";
            this.tb_mark.WordWrap = true;
            // 
            // tb_ip
            // 
            this.tb_ip.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tb_ip, "tb_ip");
            this.tb_ip.Icon = null;
            this.tb_ip.IconIsButton = false;
            this.tb_ip.IsPasswordChat = '\0';
            this.tb_ip.IsSystemPasswordChar = false;
            this.tb_ip.Lines = new string[0];
            this.tb_ip.MaxLength = 32767;
            this.tb_ip.Multiline = false;
            this.tb_ip.Name = "tb_ip";
            this.tb_ip.ReadOnly = false;
            this.tb_ip.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_ip.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_ip.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_ip.WaterText = "0000:0000:0000:0000:0000:0000:0000:0000";
            this.tb_ip.WordWrap = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // btn_Save_6C
            // 
            this.btn_Save_6C.BackColor = System.Drawing.Color.Transparent;
            this.btn_Save_6C.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Save_6C.DownImage")));
            resources.ApplyResources(this.btn_Save_6C, "btn_Save_6C");
            this.btn_Save_6C.ForeColor = System.Drawing.Color.White;
            this.btn_Save_6C.IsShowBorder = true;
            this.btn_Save_6C.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Save_6C.MoveImage")));
            this.btn_Save_6C.Name = "btn_Save_6C";
            this.btn_Save_6C.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Save_6C.NormalImage")));
            this.btn_Save_6C.Tag = "0";
            this.btn_Save_6C.UseVisualStyleBackColor = false;
            this.btn_Save_6C.Click += new System.EventHandler(this.btn_Save_6C_Click);
            // 
            // WiFiIPv6Info
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Save_6C);
            this.Controls.Add(this.gb_NowSelectTag);
            this.Name = "WiFiIPv6Info";
            this.Load += new System.EventHandler(this.IPv6SettingForm_Load);
            this.Controls.SetChildIndex(this.gb_NowSelectTag, 0);
            this.Controls.SetChildIndex(this.btn_Save_6C, 0);
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.gb_NowSelectTag.ResumeLayout(false);
            this.gb_NowSelectTag.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
