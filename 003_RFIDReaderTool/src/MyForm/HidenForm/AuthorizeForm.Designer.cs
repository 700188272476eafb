namespace RFIDReaderTool.MyForm.HidenForm
{
    partial class AuthorizeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthorizeForm));
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cb_jcqAdd = new System.Windows.Forms.ComboBox();
            this.btn_RegGet = new MyControl.ButtonG();
            this.tb_Value = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tb_0101_48_01 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tb_0101_48_00 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.gb_GPIEdit = new System.Windows.Forms.GroupBox();
            this.btn_GPIAdd = new MyControl.ButtonG();
            this.btn_GPISet = new MyControl.ButtonS();
            this.btn_GPIGet = new MyControl.ButtonG();
            this.cb_GPI = new RFIDReaderTool.MyFormTemplet.CheckedComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_GPIData = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.gb_bandEdit = new System.Windows.Forms.GroupBox();
            this.btn_bandSet = new MyControl.ButtonS();
            this.btn_bandGet = new MyControl.ButtonG();
            this.cb_band = new RFIDReaderTool.MyFormTemplet.CheckedComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_WGSet = new MyControl.ButtonS();
            this.btn_WGGet = new MyControl.ButtonG();
            this.txt_WG1 = new RFIDReaderTool.MyFormTemplet.TextBoxEx();
            this.txt_WG0 = new RFIDReaderTool.MyFormTemplet.TextBoxEx();
            this.label16 = new System.Windows.Forms.Label();
            this.cb_WG = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.gb_AuthEdit = new System.Windows.Forms.GroupBox();
            this.btn_ClearAuth = new MyControl.ButtonYellow();
            this.btn_TempAuth = new MyControl.ButtonBlue();
            this.btn_Auth = new MyControl.ButtonG();
            this.label15 = new System.Windows.Forms.Label();
            this.txt_AuthTime = new System.Windows.Forms.TextBox();
            this.lb_Auth = new System.Windows.Forms.Label();
            this.gb_AirIAEdit = new System.Windows.Forms.GroupBox();
            this.buttonS1 = new MyControl.ButtonS();
            this.btn_AirIAGet = new MyControl.ButtonG();
            this.cb_AirIA = new RFIDReaderTool.MyFormTemplet.CheckedComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.gb_GPOEdit = new System.Windows.Forms.GroupBox();
            this.btn_AddGPO = new MyControl.ButtonG();
            this.btn_GPOSet = new MyControl.ButtonS();
            this.btn_GPOGet = new MyControl.ButtonG();
            this.cb_GPO = new RFIDReaderTool.MyFormTemplet.CheckedComboBox();
            this.txt_GPOData = new RFIDReaderTool.MyFormTemplet.TextBoxEx();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.gb_AntEdit = new System.Windows.Forms.GroupBox();
            this.btn_AntSet = new MyControl.ButtonS();
            this.btn_AntGet = new MyControl.ButtonG();
            this.label14 = new System.Windows.Forms.Label();
            this.txt_MaxPower = new System.Windows.Forms.TextBox();
            this.txt_MinPower = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_ANTNum = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gb_SNEdit = new System.Windows.Forms.GroupBox();
            this.btn_0010_09_Set = new MyControl.ButtonS();
            this.btn_SNGet = new MyControl.ButtonG();
            this.txt_SN = new System.Windows.Forms.TextBox();
            this.lb_SN = new System.Windows.Forms.Label();
            this.gp_5E = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_0101_5E = new MyControl.ButtonS();
            this.btn_0101_5F = new MyControl.ButtonG();
            this.tb_0101_5E_00 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbo_0101_60_01 = new System.Windows.Forms.ComboBox();
            this.cbo_0101_60_00 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_0101_60_Set = new MyControl.ButtonS();
            this.btn_0101_61_Get = new MyControl.ButtonG();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tb_0101_5C_05 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_0101_5C_04 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tb_0101_5C_03 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tb_0101_5C_02 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cbo_0101_5C_00 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbo_0101_5C_01 = new System.Windows.Forms.ComboBox();
            this.btn_Set_0101_5C = new MyControl.ButtonS();
            this.btn_Get_0101_5D = new MyControl.ButtonG();
            this.label6 = new System.Windows.Forms.Label();
            this.pl_title.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gb_GPIEdit.SuspendLayout();
            this.gb_bandEdit.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gb_AuthEdit.SuspendLayout();
            this.gb_AirIAEdit.SuspendLayout();
            this.gb_GPOEdit.SuspendLayout();
            this.gb_AntEdit.SuspendLayout();
            this.gb_SNEdit.SuspendLayout();
            this.gp_5E.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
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
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cb_jcqAdd);
            this.groupBox6.Controls.Add(this.btn_RegGet);
            this.groupBox6.Controls.Add(this.tb_Value);
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.tb_0101_48_01);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.tb_0101_48_00);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.label24);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // cb_jcqAdd
            // 
            this.cb_jcqAdd.DropDownHeight = 80;
            this.cb_jcqAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_jcqAdd.FormattingEnabled = true;
            resources.ApplyResources(this.cb_jcqAdd, "cb_jcqAdd");
            this.cb_jcqAdd.Items.AddRange(new object[] {
            resources.GetString("cb_jcqAdd.Items"),
            resources.GetString("cb_jcqAdd.Items1")});
            this.cb_jcqAdd.Name = "cb_jcqAdd";
            this.cb_jcqAdd.SelectedIndexChanged += new System.EventHandler(this.cb_jcqAdd_SelectedIndexChanged);
            // 
            // btn_RegGet
            // 
            this.btn_RegGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_RegGet, "btn_RegGet");
            this.btn_RegGet.myText = "查 询";
            this.btn_RegGet.Name = "btn_RegGet";
            this.btn_RegGet.My_ButtonClick += new System.EventHandler(this.button2_My_ButtonClick);
            // 
            // tb_Value
            // 
            resources.ApplyResources(this.tb_Value, "tb_Value");
            this.tb_Value.Name = "tb_Value";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // tb_0101_48_01
            // 
            resources.ApplyResources(this.tb_0101_48_01, "tb_0101_48_01");
            this.tb_0101_48_01.Name = "tb_0101_48_01";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Name = "label17";
            // 
            // tb_0101_48_00
            // 
            resources.ApplyResources(this.tb_0101_48_00, "tb_0101_48_00");
            this.tb_0101_48_00.Name = "tb_0101_48_00";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // gb_GPIEdit
            // 
            this.gb_GPIEdit.Controls.Add(this.btn_GPIAdd);
            this.gb_GPIEdit.Controls.Add(this.btn_GPISet);
            this.gb_GPIEdit.Controls.Add(this.btn_GPIGet);
            this.gb_GPIEdit.Controls.Add(this.cb_GPI);
            this.gb_GPIEdit.Controls.Add(this.label9);
            this.gb_GPIEdit.Controls.Add(this.txt_GPIData);
            this.gb_GPIEdit.Controls.Add(this.label21);
            resources.ApplyResources(this.gb_GPIEdit, "gb_GPIEdit");
            this.gb_GPIEdit.Name = "gb_GPIEdit";
            this.gb_GPIEdit.TabStop = false;
            // 
            // btn_GPIAdd
            // 
            this.btn_GPIAdd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_GPIAdd, "btn_GPIAdd");
            this.btn_GPIAdd.myText = "添 加";
            this.btn_GPIAdd.Name = "btn_GPIAdd";
            this.btn_GPIAdd.My_ButtonClick += new System.EventHandler(this.btn_GPIAdd_My_ButtonClick);
            // 
            // btn_GPISet
            // 
            this.btn_GPISet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_GPISet, "btn_GPISet");
            this.btn_GPISet.Name = "btn_GPISet";
            this.btn_GPISet.My_ButtonClick += new System.EventHandler(this.btn_GPISet_My_ButtonClick);
            // 
            // btn_GPIGet
            // 
            this.btn_GPIGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_GPIGet, "btn_GPIGet");
            this.btn_GPIGet.myText = "查 询";
            this.btn_GPIGet.Name = "btn_GPIGet";
            this.btn_GPIGet.My_ButtonClick += new System.EventHandler(this.btn_GPIGet_My_ButtonClick);
            // 
            // cb_GPI
            // 
            this.cb_GPI.CheckOnClick = true;
            this.cb_GPI.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_GPI.DropDownHeight = 1;
            this.cb_GPI.FormattingEnabled = true;
            resources.ApplyResources(this.cb_GPI, "cb_GPI");
            this.cb_GPI.Name = "cb_GPI";
            this.cb_GPI.ValueSeparator = ";";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txt_GPIData
            // 
            resources.ApplyResources(this.txt_GPIData, "txt_GPIData");
            this.txt_GPIData.Name = "txt_GPIData";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // gb_bandEdit
            // 
            this.gb_bandEdit.Controls.Add(this.btn_bandSet);
            this.gb_bandEdit.Controls.Add(this.btn_bandGet);
            this.gb_bandEdit.Controls.Add(this.cb_band);
            this.gb_bandEdit.Controls.Add(this.label19);
            resources.ApplyResources(this.gb_bandEdit, "gb_bandEdit");
            this.gb_bandEdit.Name = "gb_bandEdit";
            this.gb_bandEdit.TabStop = false;
            // 
            // btn_bandSet
            // 
            this.btn_bandSet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_bandSet, "btn_bandSet");
            this.btn_bandSet.Name = "btn_bandSet";
            this.btn_bandSet.My_ButtonClick += new System.EventHandler(this.btn_bandSet_My_ButtonClick);
            // 
            // btn_bandGet
            // 
            this.btn_bandGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_bandGet, "btn_bandGet");
            this.btn_bandGet.myText = "查 询";
            this.btn_bandGet.Name = "btn_bandGet";
            this.btn_bandGet.My_ButtonClick += new System.EventHandler(this.btn_bandGet_My_ButtonClick);
            // 
            // cb_band
            // 
            this.cb_band.CheckOnClick = true;
            this.cb_band.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_band.DropDownHeight = 1;
            this.cb_band.FormattingEnabled = true;
            resources.ApplyResources(this.cb_band, "cb_band");
            this.cb_band.Name = "cb_band";
            this.cb_band.ValueSeparator = ", ";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_WGSet);
            this.groupBox2.Controls.Add(this.btn_WGGet);
            this.groupBox2.Controls.Add(this.txt_WG1);
            this.groupBox2.Controls.Add(this.txt_WG0);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.cb_WG);
            this.groupBox2.Controls.Add(this.label18);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btn_WGSet
            // 
            this.btn_WGSet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_WGSet, "btn_WGSet");
            this.btn_WGSet.Name = "btn_WGSet";
            this.btn_WGSet.My_ButtonClick += new System.EventHandler(this.btn_WGSet_My_ButtonClick);
            // 
            // btn_WGGet
            // 
            this.btn_WGGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_WGGet, "btn_WGGet");
            this.btn_WGGet.myText = "查 询";
            this.btn_WGGet.Name = "btn_WGGet";
            this.btn_WGGet.My_ButtonClick += new System.EventHandler(this.btn_WGGet_My_ButtonClick);
            // 
            // txt_WG1
            // 
            this.txt_WG1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.txt_WG1, "txt_WG1");
            this.txt_WG1.Name = "txt_WG1";
            // 
            // txt_WG0
            // 
            this.txt_WG0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.txt_WG0, "txt_WG0");
            this.txt_WG0.Name = "txt_WG0";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // cb_WG
            // 
            resources.ApplyResources(this.cb_WG, "cb_WG");
            this.cb_WG.Name = "cb_WG";
            this.cb_WG.UseVisualStyleBackColor = true;
            this.cb_WG.CheckedChanged += new System.EventHandler(this.cb_WG_CheckedChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // gb_AuthEdit
            // 
            this.gb_AuthEdit.Controls.Add(this.btn_ClearAuth);
            this.gb_AuthEdit.Controls.Add(this.btn_TempAuth);
            this.gb_AuthEdit.Controls.Add(this.btn_Auth);
            this.gb_AuthEdit.Controls.Add(this.label15);
            this.gb_AuthEdit.Controls.Add(this.txt_AuthTime);
            this.gb_AuthEdit.Controls.Add(this.lb_Auth);
            resources.ApplyResources(this.gb_AuthEdit, "gb_AuthEdit");
            this.gb_AuthEdit.Name = "gb_AuthEdit";
            this.gb_AuthEdit.TabStop = false;
            // 
            // btn_ClearAuth
            // 
            this.btn_ClearAuth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_ClearAuth, "btn_ClearAuth");
            this.btn_ClearAuth.Text = "清空授权";
            this.btn_ClearAuth.Name = "btn_ClearAuth";
            this.btn_ClearAuth.Click += new System.EventHandler(this.btn_ClearAuth_My_ButtonClick);
            // 
            // btn_TempAuth
            // 
            this.btn_TempAuth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_TempAuth, "btn_TempAuth");
            this.btn_TempAuth.Text = "临时授权";
            this.btn_TempAuth.Name = "btn_TempAuth";
            this.btn_TempAuth.Click += new System.EventHandler(this.btn_TempAuth_My_ButtonClick);
            // 
            // btn_Auth
            // 
            this.btn_Auth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_Auth, "btn_Auth");
            this.btn_Auth.myText = "授权";
            this.btn_Auth.Name = "btn_Auth";
            this.btn_Auth.My_ButtonClick += new System.EventHandler(this.buttonG1_My_ButtonClick);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txt_AuthTime
            // 
            resources.ApplyResources(this.txt_AuthTime, "txt_AuthTime");
            this.txt_AuthTime.Name = "txt_AuthTime";
            // 
            // lb_Auth
            // 
            resources.ApplyResources(this.lb_Auth, "lb_Auth");
            this.lb_Auth.ForeColor = System.Drawing.Color.Green;
            this.lb_Auth.Name = "lb_Auth";
            // 
            // gb_AirIAEdit
            // 
            this.gb_AirIAEdit.Controls.Add(this.buttonS1);
            this.gb_AirIAEdit.Controls.Add(this.btn_AirIAGet);
            this.gb_AirIAEdit.Controls.Add(this.cb_AirIA);
            this.gb_AirIAEdit.Controls.Add(this.label11);
            resources.ApplyResources(this.gb_AirIAEdit, "gb_AirIAEdit");
            this.gb_AirIAEdit.Name = "gb_AirIAEdit";
            this.gb_AirIAEdit.TabStop = false;
            // 
            // buttonS1
            // 
            this.buttonS1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonS1, "buttonS1");
            this.buttonS1.Name = "buttonS1";
            this.buttonS1.My_ButtonClick += new System.EventHandler(this.buttonS1_My_ButtonClick);
            // 
            // btn_AirIAGet
            // 
            this.btn_AirIAGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_AirIAGet, "btn_AirIAGet");
            this.btn_AirIAGet.myText = "查 询";
            this.btn_AirIAGet.Name = "btn_AirIAGet";
            this.btn_AirIAGet.My_ButtonClick += new System.EventHandler(this.btn_AirIAGet_My_ButtonClick);
            // 
            // cb_AirIA
            // 
            this.cb_AirIA.CheckOnClick = true;
            this.cb_AirIA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_AirIA.DropDownHeight = 1;
            this.cb_AirIA.FormattingEnabled = true;
            resources.ApplyResources(this.cb_AirIA, "cb_AirIA");
            this.cb_AirIA.Name = "cb_AirIA";
            this.cb_AirIA.ValueSeparator = ", ";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // gb_GPOEdit
            // 
            this.gb_GPOEdit.Controls.Add(this.btn_AddGPO);
            this.gb_GPOEdit.Controls.Add(this.btn_GPOSet);
            this.gb_GPOEdit.Controls.Add(this.btn_GPOGet);
            this.gb_GPOEdit.Controls.Add(this.cb_GPO);
            this.gb_GPOEdit.Controls.Add(this.txt_GPOData);
            this.gb_GPOEdit.Controls.Add(this.label20);
            this.gb_GPOEdit.Controls.Add(this.label10);
            resources.ApplyResources(this.gb_GPOEdit, "gb_GPOEdit");
            this.gb_GPOEdit.Name = "gb_GPOEdit";
            this.gb_GPOEdit.TabStop = false;
            // 
            // btn_AddGPO
            // 
            this.btn_AddGPO.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_AddGPO, "btn_AddGPO");
            this.btn_AddGPO.myText = "添 加";
            this.btn_AddGPO.Name = "btn_AddGPO";
            this.btn_AddGPO.My_ButtonClick += new System.EventHandler(this.btn_AddGPO_My_ButtonClick);
            // 
            // btn_GPOSet
            // 
            this.btn_GPOSet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_GPOSet, "btn_GPOSet");
            this.btn_GPOSet.Name = "btn_GPOSet";
            this.btn_GPOSet.My_ButtonClick += new System.EventHandler(this.btn_GPOSet_My_ButtonClick);
            // 
            // btn_GPOGet
            // 
            this.btn_GPOGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_GPOGet, "btn_GPOGet");
            this.btn_GPOGet.myText = "查 询";
            this.btn_GPOGet.Name = "btn_GPOGet";
            this.btn_GPOGet.My_ButtonClick += new System.EventHandler(this.btn_GPOGet_My_ButtonClick);
            // 
            // cb_GPO
            // 
            this.cb_GPO.CheckOnClick = true;
            this.cb_GPO.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_GPO.DropDownHeight = 1;
            this.cb_GPO.FormattingEnabled = true;
            resources.ApplyResources(this.cb_GPO, "cb_GPO");
            this.cb_GPO.Name = "cb_GPO";
            this.cb_GPO.ValueSeparator = ";";
            // 
            // txt_GPOData
            // 
            this.txt_GPOData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.txt_GPOData, "txt_GPOData");
            this.txt_GPOData.Name = "txt_GPOData";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // gb_AntEdit
            // 
            this.gb_AntEdit.Controls.Add(this.btn_AntSet);
            this.gb_AntEdit.Controls.Add(this.btn_AntGet);
            this.gb_AntEdit.Controls.Add(this.label14);
            this.gb_AntEdit.Controls.Add(this.txt_MaxPower);
            this.gb_AntEdit.Controls.Add(this.txt_MinPower);
            this.gb_AntEdit.Controls.Add(this.label13);
            this.gb_AntEdit.Controls.Add(this.label12);
            this.gb_AntEdit.Controls.Add(this.txt_ANTNum);
            this.gb_AntEdit.Controls.Add(this.label8);
            resources.ApplyResources(this.gb_AntEdit, "gb_AntEdit");
            this.gb_AntEdit.Name = "gb_AntEdit";
            this.gb_AntEdit.TabStop = false;
            // 
            // btn_AntSet
            // 
            this.btn_AntSet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_AntSet, "btn_AntSet");
            this.btn_AntSet.Name = "btn_AntSet";
            this.btn_AntSet.My_ButtonClick += new System.EventHandler(this.btn_AntSet_My_ButtonClick);
            // 
            // btn_AntGet
            // 
            this.btn_AntGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_AntGet, "btn_AntGet");
            this.btn_AntGet.myText = "查 询";
            this.btn_AntGet.Name = "btn_AntGet";
            this.btn_AntGet.My_ButtonClick += new System.EventHandler(this.btn_AntGet_My_ButtonClick);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Name = "label14";
            // 
            // txt_MaxPower
            // 
            resources.ApplyResources(this.txt_MaxPower, "txt_MaxPower");
            this.txt_MaxPower.Name = "txt_MaxPower";
            // 
            // txt_MinPower
            // 
            resources.ApplyResources(this.txt_MinPower, "txt_MinPower");
            this.txt_MinPower.Name = "txt_MinPower";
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
            // txt_ANTNum
            // 
            resources.ApplyResources(this.txt_ANTNum, "txt_ANTNum");
            this.txt_ANTNum.Name = "txt_ANTNum";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gb_SNEdit
            // 
            this.gb_SNEdit.Controls.Add(this.btn_0010_09_Set);
            this.gb_SNEdit.Controls.Add(this.btn_SNGet);
            this.gb_SNEdit.Controls.Add(this.txt_SN);
            this.gb_SNEdit.Controls.Add(this.lb_SN);
            resources.ApplyResources(this.gb_SNEdit, "gb_SNEdit");
            this.gb_SNEdit.Name = "gb_SNEdit";
            this.gb_SNEdit.TabStop = false;
            // 
            // btn_0010_09_Set
            // 
            this.btn_0010_09_Set.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_0010_09_Set, "btn_0010_09_Set");
            this.btn_0010_09_Set.Name = "btn_0010_09_Set";
            this.btn_0010_09_Set.My_ButtonClick += new System.EventHandler(this.btn_0010_09_Set_My_ButtonClick);
            // 
            // btn_SNGet
            // 
            this.btn_SNGet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_SNGet, "btn_SNGet");
            this.btn_SNGet.myText = "查 询";
            this.btn_SNGet.Name = "btn_SNGet";
            this.btn_SNGet.My_ButtonClick += new System.EventHandler(this.btn_SNGet_My_ButtonClick);
            // 
            // txt_SN
            // 
            resources.ApplyResources(this.txt_SN, "txt_SN");
            this.txt_SN.Name = "txt_SN";
            // 
            // lb_SN
            // 
            resources.ApplyResources(this.lb_SN, "lb_SN");
            this.lb_SN.Name = "lb_SN";
            // 
            // gp_5E
            // 
            this.gp_5E.Controls.Add(this.label2);
            this.gp_5E.Controls.Add(this.btn_0101_5E);
            this.gp_5E.Controls.Add(this.btn_0101_5F);
            this.gp_5E.Controls.Add(this.tb_0101_5E_00);
            this.gp_5E.Controls.Add(this.label1);
            resources.ApplyResources(this.gp_5E, "gp_5E");
            this.gp_5E.Name = "gp_5E";
            this.gp_5E.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btn_0101_5E
            // 
            this.btn_0101_5E.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_0101_5E, "btn_0101_5E");
            this.btn_0101_5E.Name = "btn_0101_5E";
            this.btn_0101_5E.My_ButtonClick += new System.EventHandler(this.btn_0101_5E_My_ButtonClick);
            // 
            // btn_0101_5F
            // 
            this.btn_0101_5F.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_0101_5F, "btn_0101_5F");
            this.btn_0101_5F.myText = "查 询";
            this.btn_0101_5F.Name = "btn_0101_5F";
            this.btn_0101_5F.My_ButtonClick += new System.EventHandler(this.btn_0101_5F_My_ButtonClick);
            // 
            // tb_0101_5E_00
            // 
            resources.ApplyResources(this.tb_0101_5E_00, "tb_0101_5E_00");
            this.tb_0101_5E_00.Name = "tb_0101_5E_00";
            this.tb_0101_5E_00.TextChanged += new System.EventHandler(this.tb_0101_5E_00_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbo_0101_60_01);
            this.groupBox1.Controls.Add(this.cbo_0101_60_00);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btn_0101_60_Set);
            this.groupBox1.Controls.Add(this.btn_0101_61_Get);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbo_0101_60_01
            // 
            this.cbo_0101_60_01.DropDownHeight = 80;
            this.cbo_0101_60_01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_0101_60_01.FormattingEnabled = true;
            resources.ApplyResources(this.cbo_0101_60_01, "cbo_0101_60_01");
            this.cbo_0101_60_01.Items.AddRange(new object[] {
            resources.GetString("cbo_0101_60_01.Items"),
            resources.GetString("cbo_0101_60_01.Items1")});
            this.cbo_0101_60_01.Name = "cbo_0101_60_01";
            // 
            // cbo_0101_60_00
            // 
            this.cbo_0101_60_00.DropDownHeight = 80;
            this.cbo_0101_60_00.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_0101_60_00.FormattingEnabled = true;
            resources.ApplyResources(this.cbo_0101_60_00, "cbo_0101_60_00");
            this.cbo_0101_60_00.Items.AddRange(new object[] {
            resources.GetString("cbo_0101_60_00.Items"),
            resources.GetString("cbo_0101_60_00.Items1")});
            this.cbo_0101_60_00.Name = "cbo_0101_60_00";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btn_0101_60_Set
            // 
            this.btn_0101_60_Set.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_0101_60_Set, "btn_0101_60_Set");
            this.btn_0101_60_Set.Name = "btn_0101_60_Set";
            this.btn_0101_60_Set.My_ButtonClick += new System.EventHandler(this.btn_0101_60_Set_My_ButtonClick);
            // 
            // btn_0101_61_Get
            // 
            this.btn_0101_61_Get.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_0101_61_Get, "btn_0101_61_Get");
            this.btn_0101_61_Get.myText = "查 询";
            this.btn_0101_61_Get.Name = "btn_0101_61_Get";
            this.btn_0101_61_Get.My_ButtonClick += new System.EventHandler(this.btn_0101_61_Get_My_ButtonClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.tb_0101_5C_05);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.tb_0101_5C_04);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.tb_0101_5C_03);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.tb_0101_5C_02);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.cbo_0101_5C_00);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cbo_0101_5C_01);
            this.groupBox3.Controls.Add(this.btn_Set_0101_5C);
            this.groupBox3.Controls.Add(this.btn_Get_0101_5D);
            this.groupBox3.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // tb_0101_5C_05
            // 
            resources.ApplyResources(this.tb_0101_5C_05, "tb_0101_5C_05");
            this.tb_0101_5C_05.Name = "tb_0101_5C_05";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tb_0101_5C_04
            // 
            resources.ApplyResources(this.tb_0101_5C_04, "tb_0101_5C_04");
            this.tb_0101_5C_04.Name = "tb_0101_5C_04";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // tb_0101_5C_03
            // 
            resources.ApplyResources(this.tb_0101_5C_03, "tb_0101_5C_03");
            this.tb_0101_5C_03.Name = "tb_0101_5C_03";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // tb_0101_5C_02
            // 
            resources.ApplyResources(this.tb_0101_5C_02, "tb_0101_5C_02");
            this.tb_0101_5C_02.Name = "tb_0101_5C_02";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // cbo_0101_5C_00
            // 
            this.cbo_0101_5C_00.DropDownHeight = 80;
            this.cbo_0101_5C_00.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_0101_5C_00.FormattingEnabled = true;
            resources.ApplyResources(this.cbo_0101_5C_00, "cbo_0101_5C_00");
            this.cbo_0101_5C_00.Items.AddRange(new object[] {
            resources.GetString("cbo_0101_5C_00.Items"),
            resources.GetString("cbo_0101_5C_00.Items1")});
            this.cbo_0101_5C_00.Name = "cbo_0101_5C_00";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbo_0101_5C_01
            // 
            this.cbo_0101_5C_01.DropDownHeight = 80;
            this.cbo_0101_5C_01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_0101_5C_01.FormattingEnabled = true;
            resources.ApplyResources(this.cbo_0101_5C_01, "cbo_0101_5C_01");
            this.cbo_0101_5C_01.Items.AddRange(new object[] {
            resources.GetString("cbo_0101_5C_01.Items"),
            resources.GetString("cbo_0101_5C_01.Items1"),
            resources.GetString("cbo_0101_5C_01.Items2")});
            this.cbo_0101_5C_01.Name = "cbo_0101_5C_01";
            // 
            // btn_Set_0101_5C
            // 
            this.btn_Set_0101_5C.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_Set_0101_5C, "btn_Set_0101_5C");
            this.btn_Set_0101_5C.Name = "btn_Set_0101_5C";
            this.btn_Set_0101_5C.My_ButtonClick += new System.EventHandler(this.btn_Set_0101_5C_My_ButtonClick);
            // 
            // btn_Get_0101_5D
            // 
            this.btn_Get_0101_5D.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btn_Get_0101_5D, "btn_Get_0101_5D");
            this.btn_Get_0101_5D.myText = "查 询";
            this.btn_Get_0101_5D.Name = "btn_Get_0101_5D";
            this.btn_Get_0101_5D.My_ButtonClick += new System.EventHandler(this.btn_Get_0101_5D_My_ButtonClick);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // AuthorizeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gp_5E);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.gb_GPIEdit);
            this.Controls.Add(this.gb_bandEdit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gb_AuthEdit);
            this.Controls.Add(this.gb_AirIAEdit);
            this.Controls.Add(this.gb_GPOEdit);
            this.Controls.Add(this.gb_AntEdit);
            this.Controls.Add(this.gb_SNEdit);
            this.Name = "AuthorizeForm";
            this.Load += new System.EventHandler(this.AuthorizeForm_Load);
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.Controls.SetChildIndex(this.gb_SNEdit, 0);
            this.Controls.SetChildIndex(this.gb_AntEdit, 0);
            this.Controls.SetChildIndex(this.gb_GPOEdit, 0);
            this.Controls.SetChildIndex(this.gb_AirIAEdit, 0);
            this.Controls.SetChildIndex(this.gb_AuthEdit, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.gb_bandEdit, 0);
            this.Controls.SetChildIndex(this.gb_GPIEdit, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.Controls.SetChildIndex(this.gp_5E, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gb_GPIEdit.ResumeLayout(false);
            this.gb_GPIEdit.PerformLayout();
            this.gb_bandEdit.ResumeLayout(false);
            this.gb_bandEdit.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gb_AuthEdit.ResumeLayout(false);
            this.gb_AuthEdit.PerformLayout();
            this.gb_AirIAEdit.ResumeLayout(false);
            this.gb_AirIAEdit.PerformLayout();
            this.gb_GPOEdit.ResumeLayout(false);
            this.gb_GPOEdit.PerformLayout();
            this.gb_AntEdit.ResumeLayout(false);
            this.gb_AntEdit.PerformLayout();
            this.gb_SNEdit.ResumeLayout(false);
            this.gb_SNEdit.PerformLayout();
            this.gp_5E.ResumeLayout(false);
            this.gp_5E.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gb_SNEdit;
        private System.Windows.Forms.TextBox txt_SN;
        private System.Windows.Forms.Label lb_SN;
        private MyControl.ButtonG btn_SNGet;
        private System.Windows.Forms.GroupBox gb_AntEdit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txt_MaxPower;
        private System.Windows.Forms.TextBox txt_MinPower;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txt_ANTNum;
        private System.Windows.Forms.Label label8;
        private MyControl.ButtonG btn_AntGet;
        private MyControl.ButtonS btn_AntSet;
        private MyControl.ButtonS btn_0010_09_Set;
        private System.Windows.Forms.GroupBox gb_bandEdit;
        private MyControl.ButtonG btn_bandGet;
        private MyFormTemplet.CheckedComboBox cb_band;
        private System.Windows.Forms.Label label19;
        private MyControl.ButtonS btn_bandSet;
        private System.Windows.Forms.GroupBox gb_GPOEdit;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label10;
        private MyControl.ButtonS btn_GPOSet;
        private MyControl.ButtonG btn_GPOGet;
        private MyFormTemplet.TextBoxEx txt_GPOData;
        private MyFormTemplet.CheckedComboBox cb_GPO;
        private MyControl.ButtonG btn_AirIAGet;
        private MyFormTemplet.CheckedComboBox cb_AirIA;
        private System.Windows.Forms.Label label11;
        private MyControl.ButtonS buttonS1;
        private MyControl.ButtonG btn_Auth;
        private System.Windows.Forms.GroupBox gb_AirIAEdit;
        private System.Windows.Forms.GroupBox gb_AuthEdit;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txt_AuthTime;
        private System.Windows.Forms.Label lb_Auth;
        private MyControl.ButtonG btn_AddGPO;
        private MyControl.ButtonBlue btn_TempAuth;
        private System.Windows.Forms.GroupBox groupBox2;
        private MyControl.ButtonS btn_WGSet;
        private MyControl.ButtonG btn_WGGet;
        private MyFormTemplet.TextBoxEx txt_WG1;
        private MyFormTemplet.TextBoxEx txt_WG0;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox cb_WG;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox gb_GPIEdit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_GPIData;
        private System.Windows.Forms.Label label21;
        private MyFormTemplet.CheckedComboBox cb_GPI;
        private System.Windows.Forms.Label label17;
        private MyControl.ButtonG btn_GPIAdd;
        private MyControl.ButtonS btn_GPISet;
        private MyControl.ButtonG btn_GPIGet;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tb_0101_48_01;
        private System.Windows.Forms.Label label26;
        private MyControl.ButtonG btn_RegGet;
        private System.Windows.Forms.TextBox tb_Value;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tb_0101_48_00;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox gp_5E;
        private System.Windows.Forms.Label label2;
        private MyControl.ButtonS btn_0101_5E;
        private MyControl.ButtonG btn_0101_5F;
        private System.Windows.Forms.TextBox tb_0101_5E_00;
        private System.Windows.Forms.Label label1;
        private MyControl.ButtonYellow btn_ClearAuth;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private MyControl.ButtonS btn_0101_60_Set;
        private MyControl.ButtonG btn_0101_61_Get;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbo_0101_60_00;
        private System.Windows.Forms.ComboBox cbo_0101_60_01;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tb_0101_5C_05;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_0101_5C_04;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tb_0101_5C_03;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tb_0101_5C_02;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cbo_0101_5C_00;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbo_0101_5C_01;
        private MyControl.ButtonS btn_Set_0101_5C;
        private MyControl.ButtonG btn_Get_0101_5D;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cb_jcqAdd;
    }
}
