/*
 * A dialog that reads and writes the IPv4 settings of a reader's wireless interface, along with
 * optional DNS and IPv6 values that are passed through as strings. The query handler fetches the
 * current network name and a '|'-separated address reply. It fills the IP, mask and gateway boxes,
 * records in tb_dns.Tag whether a DNS entry came back, and stores any IPv6 entries in the internal
 * fields. The set handler sends the boxes back. It attaches DNS only when that tag is "1", and the
 * IPv6 block only when all five IPv6 fields are non-empty. The IPv6 dialog is handed this form.
 */
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyDefine;
using RFIDReaderTool.MyForm.BaseForm;
using RFIDReaderTool.MyForm.SubForm;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RFIDReaderTool.APP.WiFi
{
    public class WiFiDetailInfo : SubBaseForm
    {
        #region 字段
        /// <summary> ConnID</summary>
        string ConnID = "";
        /// <summary>Wifi名称</summary>
        string WifiName = "";

        /// <summary>
        /// Each IPv6 field holds "flag,value" exactly as parsed from the query reply, e.g.
        /// "97,&lt;address&gt;"; an empty string means no value is held.
        /// </summary>
        internal String ipv6_enable = "";
        internal String ipv6_ip = "";
        internal String ipv6_mark = "";
        internal String ipv6_gateway = "";
        internal String ipv6_dns = "";
        #endregion

        #region 控件物体
        private IContainer components;
        private GroupBox groupBox14;
        private Label label13;
        private Label label12;
        private Label label11;
        private TextBox tb_SSID;
        private Label label2;
        private Button button1;
        private Button btn_StartUpdate;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_gateway;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_mask;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_ip;
        private RFIDReaderTool.MyFormTemplet.QQTextBoxEx tb_dns;
        private Label label1;
        private Button button2;
        #endregion

        #region 构造函数
        /// <summary>构造函数</summary>
        public WiFiDetailInfo()
        {
            InitializeComponent();
            UpdateIcon();
        }
        /// <summary>重载构造函数
        /// <param name="connID">设备标识</param>
        /// <param name="wifiName">无线网名称</param>
        /// </summary>
        public WiFiDetailInfo(String connID, String wifiName)
            : this()
        {
            ConnID = connID;
            WifiName = wifiName;
            // The size is fixed after InitializeComponent, so it overrides the size from resources
            // for this constructor only.
            this.Width = 483;
            this.Height = 372;
        }
        #endregion

        #region 事件处理程序

        /// <summary>加载窗体事件</summary>
        private void WiFiDetailInfo_Load(object sender, EventArgs e)
        {
            // Shows the name passed in until a query replaces it with the reader's own answer.
            tb_SSID.Text = WifiName;
        }
        /// <summary>查询按钮的单击事件</summary>
        private void btn_StartUpdate_Click(object sender, EventArgs e)
        {
            //获取WIFI名称
            String essid = RFIDReader._ReaderConfig.GetWifiConnectInfo(ConnID);
            WifiName = essid;
            tb_SSID.Text = WifiName;
            // Reset before parsing, so a reply without a DNS entry leaves DNS out of the next set.
            tb_dns.Tag = "0";
            String result = RFIDReader._ReaderConfig.GetReaderWifiIP(ConnID);

            // An empty reply changes nothing else and shows no message.
            if (result != "")
            {
                String[] array = result.Split('|');
                if (array.Length == 3)
                {
                    tb_ip.Text = array[0];
                    tb_mask.Text = array[1];
                    tb_gateway.Text = array[2];
                }
                else if (array.Length == 4)
                {
                    tb_ip.Text = array[0];
                    tb_mask.Text = array[1];
                    tb_gateway.Text = array[2];

                    string[] array_I = array[3].Split('&');//将最后将DNS和IPv6分割
                    foreach (string item in array_I)
                    {
                        string[] array_I_I = item.Split(',');//将标志位和内容分割
                        // A flag that is not an integer makes Convert.ToInt32 throw
                        // FormatException; integer flags other than the listed codes are skipped.
                        switch (Convert.ToInt32(array_I_I[0]))
                        {
                            case 1://DNS
                                tb_dns.Tag = "1";
                                tb_dns.Text = array_I_I[1];
                                break;
                            case 96://IPv6是否使能  
                                // The flag is kept in front of the value because the set handler
                                // sends these strings back unchanged.
                                ipv6_enable = array_I_I[0] + "," + array_I_I[1];
                                break;
                            case 97://IPv6位置地址
                                ipv6_ip = array_I_I[0] + "," + array_I_I[1];
                                break;
                            case 98://IPv6掩码

                                ipv6_mark = array_I_I[0] + "," + array_I_I[1];
                                break;
                            case 99:                     //IPv6网关
                                ipv6_gateway = array_I_I[0] + "," + array_I_I[1];
                                break;
                            case 100://IPv6DNS
                                ipv6_dns = array_I_I[0] + "," + array_I_I[1];
                                break;
                        }

                    }
                }
                else
                {
                    // Any other part count is taken as a message from the reader and shown as it
                    // is.
                    Program.ShowMessage(result);
                }
            }
        }
        /// <summary>设置按钮事件</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            String dns = null;
            String set_ipv6 = null;
            // Tag is "1" only after a query found a DNS entry; otherwise dns stays null.
            if (tb_dns.Tag.Equals("1"))
            {
                dns = tb_dns.Text;
            }

            if (ipv6_enable != "" && ipv6_ip != "" && ipv6_mark != "" && ipv6_gateway != "" && ipv6_dns != "")
            {
                set_ipv6 = ipv6_enable + "&" + ipv6_ip + "&" + ipv6_mark + "&" + ipv6_gateway + "&" + ipv6_dns;
                // When dns is null, string concatenation treats it as empty, so the result starts
                // with "&", e.g. "&96,1&97,...".
                dns += "&" + set_ipv6;
            }

            int tmpInt = RFIDReader._ReaderConfig.SetReaderWifiIP(ConnID, tb_ip.Text, tb_mask.Text, tb_gateway.Text, dns);
            if (tmpInt == 0)
            {
                Program.ShowMessage(_RC.GetString("Main_Success"));
                // On success the method returns here, so the IPv6 fields keep their values for a
                // later set.
                return;
            }
            else
            {
                // The reader's numeric return code is appended to the failure text.
                Program.ShowMessage(_RC.GetString("UdpSetting_Tip2") + tmpInt);
            }

            // These lines run only after the reader rejects the settings; the IPv6 block is then
            // not sent again until all five fields are filled again.
            ipv6_enable = "";
            ipv6_ip = "";
            ipv6_mark = "";
            ipv6_gateway = "";
            ipv6_dns = "";
        }

        /// <summary>IPv6信息按钮事件</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // The IPv6 dialog receives the device id and this form, and is shown modal over it.
            WiFiIPv6Info wiFiIPv6Info = new WiFiIPv6Info(ConnID, this);
            wiFiIPv6Info.ShowDialog(this);
        }
        #endregion

        #region Windows遵从性
        /// <summary>
        ///清理所有正在使用的资源。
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

        #region 组件设计器生成的代码
        /// <summary>
        ///设计器支持所需的方法 - 不要
        ///使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiFiDetailInfo));
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.tb_dns = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_gateway = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.tb_mask = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.tb_ip = new RFIDReaderTool.MyFormTemplet.QQTextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_SSID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_StartUpdate = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.pl_title.SuspendLayout();
            this.groupBox14.SuspendLayout();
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
            // groupBox14
            // 
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.BackColor = System.Drawing.Color.Transparent;
            this.groupBox14.Controls.Add(this.tb_dns);
            this.groupBox14.Controls.Add(this.label1);
            this.groupBox14.Controls.Add(this.tb_gateway);
            this.groupBox14.Controls.Add(this.tb_mask);
            this.groupBox14.Controls.Add(this.tb_ip);
            this.groupBox14.Controls.Add(this.label13);
            this.groupBox14.Controls.Add(this.label12);
            this.groupBox14.Controls.Add(this.label11);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // tb_dns
            // 
            resources.ApplyResources(this.tb_dns, "tb_dns");
            this.tb_dns.BackColor = System.Drawing.Color.Transparent;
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
            this.tb_dns.WaterText = "8.8.8.8";
            this.tb_dns.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tb_gateway
            // 
            resources.ApplyResources(this.tb_gateway, "tb_gateway");
            this.tb_gateway.BackColor = System.Drawing.Color.Transparent;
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
            this.tb_gateway.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_gateway.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_gateway.WaterText = "192.168.1.1";
            this.tb_gateway.WordWrap = true;
            // 
            // tb_mask
            // 
            resources.ApplyResources(this.tb_mask, "tb_mask");
            this.tb_mask.BackColor = System.Drawing.Color.Transparent;
            this.tb_mask.Icon = null;
            this.tb_mask.IconIsButton = false;
            this.tb_mask.IsPasswordChat = '\0';
            this.tb_mask.IsSystemPasswordChar = false;
            this.tb_mask.Lines = new string[0];
            this.tb_mask.MaxLength = 32767;
            this.tb_mask.Multiline = false;
            this.tb_mask.Name = "tb_mask";
            this.tb_mask.ReadOnly = false;
            this.tb_mask.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_mask.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_mask.WaterColor = System.Drawing.Color.DarkGray;
            this.tb_mask.WaterText = "255.255.255.0";
            this.tb_mask.WordWrap = true;
            // 
            // tb_ip
            // 
            resources.ApplyResources(this.tb_ip, "tb_ip");
            this.tb_ip.BackColor = System.Drawing.Color.Transparent;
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
            this.tb_ip.WaterText = "192.168.1.88";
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
            // tb_SSID
            // 
            resources.ApplyResources(this.tb_SSID, "tb_SSID");
            this.tb_SSID.Name = "tb_SSID";
            this.tb_SSID.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_StartUpdate
            // 
            resources.ApplyResources(this.btn_StartUpdate, "btn_StartUpdate");
            this.btn_StartUpdate.Name = "btn_StartUpdate";
            this.btn_StartUpdate.UseVisualStyleBackColor = true;
            this.btn_StartUpdate.Click += new System.EventHandler(this.btn_StartUpdate_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // WiFiDetailInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.tb_SSID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_StartUpdate);
            this.Name = "WiFiDetailInfo";
            this.Load += new System.EventHandler(this.WiFiDetailInfo_Load);
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.Controls.SetChildIndex(this.btn_StartUpdate, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.tb_SSID, 0);
            this.Controls.SetChildIndex(this.groupBox14, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
