namespace RFIDReaderTool.APP.Stats
{
    partial class InventoryStats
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryStats));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lb_TotalTime = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lb_ThisConsumeTime = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lb_ThisRate = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lb_ThisReadCount = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lb_ReadCount = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cb_TagNum = new RFIDReaderTool.MyFormTemplet.QQCheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tb_ReadMsg = new System.Windows.Forms.TextBox();
            this.gb_ControlInfo = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.linlb_emptyFile = new System.Windows.Forms.LinkLabel();
            this.btn_Export = new System.Windows.Forms.Button();
            this.lb_ExcelName = new System.Windows.Forms.Label();
            this.btn_Import = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_StatsTime = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_StatsNum = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_TID = new RFIDReaderTool.MyFormTemplet.QQRadioButton();
            this.cb_EPC = new RFIDReaderTool.MyFormTemplet.QQRadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_TagTime = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_TagTime = new RFIDReaderTool.MyFormTemplet.QQCheckBox();
            this.tb_TagNum = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.cb_TID1 = new RFIDReaderTool.MyFormTemplet.QQCheckBox();
            this.cb_EPC1 = new RFIDReaderTool.MyFormTemplet.QQCheckBox();
            this.tb_Test = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.btn_Start = new MyControl.ButtonBlue();
            this.btn_Stop = new MyControl.ButtonYellow();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.pl_title.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb_ControlInfo.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // pl_title
            // 
            resources.ApplyResources(this.pl_title, "pl_title");
            this.pl_title.Controls.Add(this.cb_TID1);
            this.pl_title.Controls.Add(this.tb_Test);
            this.pl_title.Controls.Add(this.cb_EPC1);
            this.pl_title.Controls.Add(this.groupBox1);
            this.toolTip2.SetToolTip(this.pl_title, resources.GetString("pl_title.ToolTip"));
            this.toolTip1.SetToolTip(this.pl_title, resources.GetString("pl_title.ToolTip1"));
            this.pl_title.Controls.SetChildIndex(this.groupBox1, 0);
            this.pl_title.Controls.SetChildIndex(this.cb_EPC1, 0);
            this.pl_title.Controls.SetChildIndex(this.tb_Test, 0);
            this.pl_title.Controls.SetChildIndex(this.cb_TID1, 0);
            this.pl_title.Controls.SetChildIndex(this.lb_FormTitle, 0);
            // 
            // lb_FormTitle
            // 
            resources.ApplyResources(this.lb_FormTitle, "lb_FormTitle");
            this.toolTip1.SetToolTip(this.lb_FormTitle, resources.GetString("lb_FormTitle.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_FormTitle, resources.GetString("lb_FormTitle.ToolTip1"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.lb_TotalTime);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.lb_ThisConsumeTime);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.lb_ThisRate);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.lb_ThisReadCount);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.lb_ReadCount);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip1"));
            // 
            // lb_TotalTime
            // 
            resources.ApplyResources(this.lb_TotalTime, "lb_TotalTime");
            this.lb_TotalTime.ForeColor = System.Drawing.Color.DarkOrange;
            this.lb_TotalTime.Name = "lb_TotalTime";
            this.toolTip1.SetToolTip(this.lb_TotalTime, resources.GetString("lb_TotalTime.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_TotalTime, resources.GetString("lb_TotalTime.ToolTip1"));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ForeColor = System.Drawing.Color.Gray;
            this.label22.Name = "label22";
            this.toolTip1.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            this.toolTip2.SetToolTip(this.label22, resources.GetString("label22.ToolTip1"));
            // 
            // lb_ThisConsumeTime
            // 
            resources.ApplyResources(this.lb_ThisConsumeTime, "lb_ThisConsumeTime");
            this.lb_ThisConsumeTime.ForeColor = System.Drawing.Color.DarkOrange;
            this.lb_ThisConsumeTime.Name = "lb_ThisConsumeTime";
            this.toolTip1.SetToolTip(this.lb_ThisConsumeTime, resources.GetString("lb_ThisConsumeTime.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_ThisConsumeTime, resources.GetString("lb_ThisConsumeTime.ToolTip1"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ForeColor = System.Drawing.Color.Gray;
            this.label18.Name = "label18";
            this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            this.toolTip2.SetToolTip(this.label18, resources.GetString("label18.ToolTip1"));
            // 
            // lb_ThisRate
            // 
            resources.ApplyResources(this.lb_ThisRate, "lb_ThisRate");
            this.lb_ThisRate.ForeColor = System.Drawing.Color.DarkOrange;
            this.lb_ThisRate.Name = "lb_ThisRate";
            this.toolTip1.SetToolTip(this.lb_ThisRate, resources.GetString("lb_ThisRate.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_ThisRate, resources.GetString("lb_ThisRate.ToolTip1"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ForeColor = System.Drawing.Color.Gray;
            this.label20.Name = "label20";
            this.toolTip1.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            this.toolTip2.SetToolTip(this.label20, resources.GetString("label20.ToolTip1"));
            // 
            // lb_ThisReadCount
            // 
            resources.ApplyResources(this.lb_ThisReadCount, "lb_ThisReadCount");
            this.lb_ThisReadCount.ForeColor = System.Drawing.Color.DarkOrange;
            this.lb_ThisReadCount.Name = "lb_ThisReadCount";
            this.toolTip1.SetToolTip(this.lb_ThisReadCount, resources.GetString("lb_ThisReadCount.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_ThisReadCount, resources.GetString("lb_ThisReadCount.ToolTip1"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.Gray;
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            this.toolTip2.SetToolTip(this.label16, resources.GetString("label16.ToolTip1"));
            // 
            // lb_ReadCount
            // 
            resources.ApplyResources(this.lb_ReadCount, "lb_ReadCount");
            this.lb_ReadCount.ForeColor = System.Drawing.Color.DarkOrange;
            this.lb_ReadCount.Name = "lb_ReadCount";
            this.toolTip1.SetToolTip(this.lb_ReadCount, resources.GetString("lb_ReadCount.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_ReadCount, resources.GetString("lb_ReadCount.ToolTip1"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.Gray;
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            this.toolTip2.SetToolTip(this.label9, resources.GetString("label9.ToolTip1"));
            // 
            // cb_TagNum
            // 
            resources.ApplyResources(this.cb_TagNum, "cb_TagNum");
            this.cb_TagNum.BackColor = System.Drawing.Color.Transparent;
            this.cb_TagNum.Checked = true;
            this.cb_TagNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_TagNum.Name = "cb_TagNum";
            this.toolTip2.SetToolTip(this.cb_TagNum, resources.GetString("cb_TagNum.ToolTip"));
            this.toolTip1.SetToolTip(this.cb_TagNum, resources.GetString("cb_TagNum.ToolTip1"));
            this.cb_TagNum.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.tb_ReadMsg);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip1"));
            // 
            // tb_ReadMsg
            // 
            resources.ApplyResources(this.tb_ReadMsg, "tb_ReadMsg");
            this.tb_ReadMsg.Name = "tb_ReadMsg";
            this.toolTip2.SetToolTip(this.tb_ReadMsg, resources.GetString("tb_ReadMsg.ToolTip"));
            this.toolTip1.SetToolTip(this.tb_ReadMsg, resources.GetString("tb_ReadMsg.ToolTip1"));
            // 
            // gb_ControlInfo
            // 
            resources.ApplyResources(this.gb_ControlInfo, "gb_ControlInfo");
            this.gb_ControlInfo.BackColor = System.Drawing.Color.Transparent;
            this.gb_ControlInfo.Controls.Add(this.groupBox6);
            this.gb_ControlInfo.Controls.Add(this.groupBox5);
            this.gb_ControlInfo.Controls.Add(this.groupBox4);
            this.gb_ControlInfo.Controls.Add(this.groupBox3);
            this.gb_ControlInfo.Name = "gb_ControlInfo";
            this.gb_ControlInfo.TabStop = false;
            this.toolTip1.SetToolTip(this.gb_ControlInfo, resources.GetString("gb_ControlInfo.ToolTip"));
            this.toolTip2.SetToolTip(this.gb_ControlInfo, resources.GetString("gb_ControlInfo.ToolTip1"));
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.linlb_emptyFile);
            this.groupBox6.Controls.Add(this.btn_Export);
            this.groupBox6.Controls.Add(this.lb_ExcelName);
            this.groupBox6.Controls.Add(this.btn_Import);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip1"));
            // 
            // linlb_emptyFile
            // 
            resources.ApplyResources(this.linlb_emptyFile, "linlb_emptyFile");
            this.linlb_emptyFile.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linlb_emptyFile.Name = "linlb_emptyFile";
            this.linlb_emptyFile.TabStop = true;
            this.toolTip1.SetToolTip(this.linlb_emptyFile, resources.GetString("linlb_emptyFile.ToolTip"));
            this.toolTip2.SetToolTip(this.linlb_emptyFile, resources.GetString("linlb_emptyFile.ToolTip1"));
            this.linlb_emptyFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linlb_emptyFile_LinkClicked);
            // 
            // btn_Export
            // 
            resources.ApplyResources(this.btn_Export, "btn_Export");
            this.btn_Export.Name = "btn_Export";
            this.toolTip1.SetToolTip(this.btn_Export, resources.GetString("btn_Export.ToolTip"));
            this.toolTip2.SetToolTip(this.btn_Export, resources.GetString("btn_Export.ToolTip1"));
            this.btn_Export.UseVisualStyleBackColor = true;
            this.btn_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // lb_ExcelName
            // 
            resources.ApplyResources(this.lb_ExcelName, "lb_ExcelName");
            this.lb_ExcelName.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.lb_ExcelName.Name = "lb_ExcelName";
            this.toolTip1.SetToolTip(this.lb_ExcelName, resources.GetString("lb_ExcelName.ToolTip"));
            this.toolTip2.SetToolTip(this.lb_ExcelName, resources.GetString("lb_ExcelName.ToolTip1"));
            // 
            // btn_Import
            // 
            resources.ApplyResources(this.btn_Import, "btn_Import");
            this.btn_Import.Name = "btn_Import";
            this.toolTip1.SetToolTip(this.btn_Import, resources.GetString("btn_Import.ToolTip"));
            this.toolTip2.SetToolTip(this.btn_Import, resources.GetString("btn_Import.ToolTip1"));
            this.btn_Import.UseVisualStyleBackColor = true;
            this.btn_Import.Click += new System.EventHandler(this.btn_Import_Click);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.tb_StatsTime);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.tb_StatsNum);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip1"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip2.SetToolTip(this.label4, resources.GetString("label4.ToolTip1"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            this.toolTip2.SetToolTip(this.label10, resources.GetString("label10.ToolTip1"));
            // 
            // tb_StatsTime
            // 
            resources.ApplyResources(this.tb_StatsTime, "tb_StatsTime");
            this.tb_StatsTime.BackColor = System.Drawing.Color.Transparent;
            this.tb_StatsTime.Icon = null;
            this.tb_StatsTime.IconIsButton = false;
            this.tb_StatsTime.IsPasswordChat = '\0';
            this.tb_StatsTime.IsSystemPasswordChar = false;
            this.tb_StatsTime.Lines = new string[] { "5000" };
            this.tb_StatsTime.MaxLength = 32767;
            this.tb_StatsTime.Multiline = false;
            this.tb_StatsTime.Name = "tb_StatsTime";
            this.tb_StatsTime.ReadOnly = false;
            this.tb_StatsTime.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_StatsTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.tb_StatsTime, resources.GetString("tb_StatsTime.ToolTip"));
            this.toolTip2.SetToolTip(this.tb_StatsTime, resources.GetString("tb_StatsTime.ToolTip1"));
            this.tb_StatsTime.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_StatsTime.WaterText = "";
            this.tb_StatsTime.WordWrap = true;
            this.tb_StatsTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_StatsTime_KeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            this.toolTip2.SetToolTip(this.label6, resources.GetString("label6.ToolTip1"));
            // 
            // tb_StatsNum
            // 
            resources.ApplyResources(this.tb_StatsNum, "tb_StatsNum");
            this.tb_StatsNum.BackColor = System.Drawing.Color.Transparent;
            this.tb_StatsNum.Icon = null;
            this.tb_StatsNum.IconIsButton = false;
            this.tb_StatsNum.IsPasswordChat = '\0';
            this.tb_StatsNum.IsSystemPasswordChar = false;
            this.tb_StatsNum.Lines = new string[] { "5" };
            this.tb_StatsNum.MaxLength = 32767;
            this.tb_StatsNum.Multiline = false;
            this.tb_StatsNum.Name = "tb_StatsNum";
            this.tb_StatsNum.ReadOnly = false;
            this.tb_StatsNum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_StatsNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.tb_StatsNum, resources.GetString("tb_StatsNum.ToolTip"));
            this.toolTip2.SetToolTip(this.tb_StatsNum, resources.GetString("tb_StatsNum.ToolTip1"));
            this.tb_StatsNum.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_StatsNum.WaterText = "";
            this.tb_StatsNum.WordWrap = true;
            this.tb_StatsNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_StatsNum_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip2.SetToolTip(this.label5, resources.GetString("label5.ToolTip1"));
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.cb_TID);
            this.groupBox4.Controls.Add(this.cb_EPC);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip1"));
            // 
            // cb_TID
            // 
            resources.ApplyResources(this.cb_TID, "cb_TID");
            this.cb_TID.BackColor = System.Drawing.Color.Transparent;
            this.cb_TID.Name = "cb_TID";
            this.toolTip2.SetToolTip(this.cb_TID, resources.GetString("cb_TID.ToolTip"));
            this.toolTip1.SetToolTip(this.cb_TID, resources.GetString("cb_TID.ToolTip1"));
            this.cb_TID.UseVisualStyleBackColor = false;
            // 
            // cb_EPC
            // 
            resources.ApplyResources(this.cb_EPC, "cb_EPC");
            this.cb_EPC.BackColor = System.Drawing.Color.Transparent;
            this.cb_EPC.Checked = true;
            this.cb_EPC.Name = "cb_EPC";
            this.cb_EPC.TabStop = true;
            this.toolTip2.SetToolTip(this.cb_EPC, resources.GetString("cb_EPC.ToolTip"));
            this.toolTip1.SetToolTip(this.cb_EPC, resources.GetString("cb_EPC.ToolTip1"));
            this.cb_EPC.UseVisualStyleBackColor = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cb_TagNum);
            this.groupBox3.Controls.Add(this.tb_TagTime);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cb_TagTime);
            this.groupBox3.Controls.Add(this.tb_TagNum);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip1"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip2.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
            // 
            // tb_TagTime
            // 
            resources.ApplyResources(this.tb_TagTime, "tb_TagTime");
            this.tb_TagTime.BackColor = System.Drawing.Color.Transparent;
            this.tb_TagTime.Icon = null;
            this.tb_TagTime.IconIsButton = false;
            this.tb_TagTime.IsPasswordChat = '\0';
            this.tb_TagTime.IsSystemPasswordChar = false;
            this.tb_TagTime.Lines = new string[] { "10000" };
            this.tb_TagTime.MaxLength = 32767;
            this.tb_TagTime.Multiline = false;
            this.tb_TagTime.Name = "tb_TagTime";
            this.tb_TagTime.ReadOnly = false;
            this.tb_TagTime.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_TagTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.tb_TagTime, resources.GetString("tb_TagTime.ToolTip"));
            this.toolTip2.SetToolTip(this.tb_TagTime, resources.GetString("tb_TagTime.ToolTip1"));
            this.tb_TagTime.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_TagTime.WaterText = "";
            this.tb_TagTime.WordWrap = true;
            this.tb_TagTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_TagTime_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip2.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            // 
            // cb_TagTime
            // 
            resources.ApplyResources(this.cb_TagTime, "cb_TagTime");
            this.cb_TagTime.BackColor = System.Drawing.Color.Transparent;
            this.cb_TagTime.Checked = true;
            this.cb_TagTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_TagTime.Name = "cb_TagTime";
            this.toolTip2.SetToolTip(this.cb_TagTime, resources.GetString("cb_TagTime.ToolTip"));
            this.toolTip1.SetToolTip(this.cb_TagTime, resources.GetString("cb_TagTime.ToolTip1"));
            this.cb_TagTime.UseVisualStyleBackColor = false;
            // 
            // tb_TagNum
            // 
            resources.ApplyResources(this.tb_TagNum, "tb_TagNum");
            this.tb_TagNum.BackColor = System.Drawing.Color.Transparent;
            this.tb_TagNum.Icon = null;
            this.tb_TagNum.IconIsButton = false;
            this.tb_TagNum.IsPasswordChat = '\0';
            this.tb_TagNum.IsSystemPasswordChar = false;
            this.tb_TagNum.Lines = new string[] { "100" };
            this.tb_TagNum.MaxLength = 32767;
            this.tb_TagNum.Multiline = false;
            this.tb_TagNum.Name = "tb_TagNum";
            this.tb_TagNum.ReadOnly = false;
            this.tb_TagNum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_TagNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.tb_TagNum, resources.GetString("tb_TagNum.ToolTip"));
            this.toolTip2.SetToolTip(this.tb_TagNum, resources.GetString("tb_TagNum.ToolTip1"));
            this.tb_TagNum.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_TagNum.WaterText = "";
            this.tb_TagNum.WordWrap = true;
            this.tb_TagNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_TagNum_KeyPress);
            // 
            // cb_TID1
            // 
            resources.ApplyResources(this.cb_TID1, "cb_TID1");
            this.cb_TID1.BackColor = System.Drawing.Color.Transparent;
            this.cb_TID1.Name = "cb_TID1";
            this.toolTip2.SetToolTip(this.cb_TID1, resources.GetString("cb_TID1.ToolTip"));
            this.toolTip1.SetToolTip(this.cb_TID1, resources.GetString("cb_TID1.ToolTip1"));
            this.cb_TID1.UseVisualStyleBackColor = false;
            this.cb_TID1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cb_TID_MouseUp);
            // 
            // cb_EPC1
            // 
            resources.ApplyResources(this.cb_EPC1, "cb_EPC1");
            this.cb_EPC1.BackColor = System.Drawing.Color.Transparent;
            this.cb_EPC1.Checked = true;
            this.cb_EPC1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_EPC1.Name = "cb_EPC1";
            this.toolTip2.SetToolTip(this.cb_EPC1, resources.GetString("cb_EPC1.ToolTip"));
            this.toolTip1.SetToolTip(this.cb_EPC1, resources.GetString("cb_EPC1.ToolTip1"));
            this.cb_EPC1.UseVisualStyleBackColor = false;
            this.cb_EPC1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cb_EPC_MouseUp);
            // 
            // tb_Test
            // 
            resources.ApplyResources(this.tb_Test, "tb_Test");
            this.tb_Test.BackColor = System.Drawing.Color.Transparent;
            this.tb_Test.Icon = null;
            this.tb_Test.IconIsButton = false;
            this.tb_Test.IsPasswordChat = '\0';
            this.tb_Test.IsSystemPasswordChar = false;
            this.tb_Test.Lines = new string[0];
            this.tb_Test.MaxLength = 32767;
            this.tb_Test.Multiline = false;
            this.tb_Test.Name = "tb_Test";
            this.tb_Test.ReadOnly = false;
            this.tb_Test.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_Test.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.tb_Test, resources.GetString("tb_Test.ToolTip"));
            this.toolTip2.SetToolTip(this.tb_Test, resources.GetString("tb_Test.ToolTip1"));
            this.tb_Test.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_Test.WaterText = "Test";
            this.tb_Test.WordWrap = true;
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
            this.toolTip1.SetToolTip(this.btn_Start, resources.GetString("btn_Start.ToolTip"));
            this.toolTip2.SetToolTip(this.btn_Start, resources.GetString("btn_Start.ToolTip1"));
            this.btn_Start.UseVisualStyleBackColor = false;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Stop
            // 
            resources.ApplyResources(this.btn_Stop, "btn_Stop");
            this.btn_Stop.BackColor = System.Drawing.Color.Transparent;
            this.btn_Stop.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Stop.DownImage")));
            this.btn_Stop.ForeColor = System.Drawing.Color.White;
            this.btn_Stop.IsShowBorder = true;
            this.btn_Stop.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Stop.MoveImage")));
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Stop.NormalImage")));
            this.toolTip1.SetToolTip(this.btn_Stop, resources.GetString("btn_Stop.ToolTip"));
            this.toolTip2.SetToolTip(this.btn_Stop, resources.GetString("btn_Stop.ToolTip1"));
            this.btn_Stop.UseVisualStyleBackColor = false;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.toolTip2.SetToolTip(this.richTextBox1, resources.GetString("richTextBox1.ToolTip"));
            this.toolTip1.SetToolTip(this.richTextBox1, resources.GetString("richTextBox1.ToolTip1"));
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.richTextBox1);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip"));
            this.toolTip2.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip1"));
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // toolTip2
            // 
            this.toolTip2.IsBalloon = true;
            // 
            // InventoryStats
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.btn_Stop);
            this.Controls.Add(this.btn_Start);
            this.Controls.Add(this.gb_ControlInfo);
            this.Controls.Add(this.groupBox2);
            this.Name = "InventoryStats";
            this.toolTip2.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InventoryStats_FormClosed);
            this.Load += new System.EventHandler(this.InventoryStats_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.gb_ControlInfo, 0);
            this.Controls.SetChildIndex(this.btn_Start, 0);
            this.Controls.SetChildIndex(this.btn_Stop, 0);
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.Controls.SetChildIndex(this.groupBox7, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb_ControlInfo.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lb_ReadCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tb_ReadMsg;
        private System.Windows.Forms.GroupBox gb_ControlInfo;
        private RFIDReaderTool.MyFormTemplet.QQCheckBox cb_TagNum;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_Test;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_TagNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_TagTime;
        private RFIDReaderTool.MyFormTemplet.QQCheckBox cb_TagTime;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private RFIDReaderTool.MyFormTemplet.QQCheckBox cb_TID1;
        private RFIDReaderTool.MyFormTemplet.QQCheckBox cb_EPC1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lb_TotalTime;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lb_ThisConsumeTime;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lb_ThisRate;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lb_ThisReadCount;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label10;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_StatsTime;
        private System.Windows.Forms.Label label6;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_StatsNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lb_ExcelName;
        private System.Windows.Forms.Button btn_Import;
        private System.Windows.Forms.Button btn_Export;
        private MyControl.ButtonBlue btn_Start;
        private MyControl.ButtonYellow btn_Stop;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.LinkLabel linlb_emptyFile;
        private RFIDReaderTool.MyFormTemplet.QQRadioButton cb_EPC;
        private RFIDReaderTool.MyFormTemplet.QQRadioButton cb_TID;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
    }
}
