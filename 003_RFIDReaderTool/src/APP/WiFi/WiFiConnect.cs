/*
 * A modal dialog that takes a password for one wireless network and asks the reader, identified by
 * ConnID, to join it. The three-argument constructor stores the device id, network name and
 * security string. The connect handler turns the security string into a numeric auth code for
 * ConnectWIFI and reports the reader's answer through DialogResult: OK for a return of 0, No for
 * anything else.
 */
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyDefine;
using RFIDReaderTool.MyForm.BaseForm;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RFIDReaderTool.APP.WiFi
{
    public class WiFiConnect : SubBaseForm
    {
        #region 字段
        //设备标识
        string ConnID = "";
        //无线网名称
        string WifiName = "";
        //加密方式
        string WifiAuth = "";
        #endregion

        #region 组件物体
        private IContainer components;
        private TextBox textBox1;
        private Button button1;
        private Button btn_StartUpdate;
        private Label label1;
        #endregion

        #region 构造函数
        /// <summary>
        /// 重载构造函数
        /// <param name="connID">设备标识</param>
        /// <param name="wifiName">无线网名称</param>
        /// <param name="wpa_ie">加密方式</param>
        /// </summary>
        public WiFiConnect(String connID, String wifiName, String wpa_ie)
            : this()
        {
            ConnID = connID;
            WifiName = wifiName;
            WifiAuth = wpa_ie;
            // The fixed size is set after InitializeComponent, so it overrides the size applied
            // from resources; the parameterless constructor keeps the designer size.
            this.Width = 466;
            this.Height = 213;
        }

        /// <summary> 构造函数</summary>
        public WiFiConnect()
        {
            InitializeComponent();
            UpdateIcon();
        }
        #endregion

        #region 事件处理程序
        /// <summary>连接Wifi按钮</summary>
        private void btn_StartUpdate_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only password stops here, before the reader is contacted, and
            // the dialog stays open.
            if (textBox1.Text.Trim() == "")
            {
                Program.ShowMessage(_RC.GetString("WifiConnect_pwd"));
                return;
            }
            // Case-sensitive. A mixed list such as "WPA2/WPA" is sent as WPA2; any other security
            // string, including an empty one, is sent as 0.
            int code = 0;
            if (WifiAuth == "WPA")
            {
                code = 1;
            }
            else if (Array.IndexOf(WifiAuth.Split('/'), "WPA2") >= 0)
            {
                // Order inside the list does not matter: "WPA/WPA2" splits into {"WPA", "WPA2"}
                // and also gives 2, while a bare "WPA" already took 1 above.
                code = 2;
            }
            // The password is trimmed before it is sent, so leading or trailing spaces typed into
            // it are dropped; the last argument is always 0.
            int tmpInt = RFIDReader._ReaderConfig.ConnectWIFI(ConnID, WifiName, textBox1.Text.Trim(), code, 0);
            if (tmpInt == 0)
            {
                // Setting DialogResult on a modal form closes it and returns this value from the
                // caller's ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.No;
            }
        }
        /// <summary>关闭按钮事件</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way reports Cancel to the caller, which is distinct from
            // the No returned when the connect fails.
            Close();
        }
        #endregion

        #region Windows窗口代码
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiFiConnect));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_StartUpdate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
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
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // WiFiConnect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_StartUpdate);
            this.Controls.Add(this.label1);
            this.Name = "WiFiConnect";
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.btn_StartUpdate, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
