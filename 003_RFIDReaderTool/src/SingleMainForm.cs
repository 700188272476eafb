using System;
using System.Net;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyForm;
using RFIDReaderTool.MyForm.HidenForm;
using RFIDReaderTool.MyForm.SettingForms;

namespace RFIDReaderTool
{
    /// <summary>
    /// 主窗体
    /// Main window for one reader. The address box takes "ip:port" (TCP) or "port:baud"
    /// (serial); the address is the connection's key, ConnID. The read page (readF) receives the
    /// connection's messages; the applications page is AppForm. Ctrl+Shift+A opens the hidden
    /// authorization form.
    /// </summary>
    public partial class SingleMainForm : Form
    {
        /// <summary>
        /// 设备标识
        /// Key of the open connection in RFIDReader.DIC_CONNECT; null while not connected.
        /// </summary>
        public string ConnID { get; private set; }

        public ReadForm readF;
        private AppForm appF;

        // Inventory statistics parameters, kept between openings of InventoryStats.
        public bool cbTagNum = true;
        public int tbTagNum = 100;
        public bool cbTagTime = true;
        public int tbTagTime = 10000;
        public bool cbEPC = true;
        public bool cbTID = false;
        public int tbStatsNum = 5;
        public int tbStatsTime = 5000;

        private readonly string startAddress;

        public SingleMainForm() : this(null)
        {
        }

        /// <summary>
        /// 构造函数
        /// A non-empty address is filled in and connected to once the window is shown.
        /// </summary>
        public SingleMainForm(string address)
        {
            InitializeComponent();
            startAddress = address;

            readF = new ReadForm(this);
            readF.TopLevel = false;
            readF.Dock = DockStyle.Fill;
            tp_Read.Controls.Add(readF);
            readF.Show();

            appF = new AppForm(this);
            appF.TopLevel = false;
            appF.Dock = DockStyle.Fill;
            appF.AutoScroll = true;
            tp_App.Controls.Add(appF);
            appF.Show();

            UpdateState();
        }

        /// <summary>
        /// 窗体显示事件
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!string.IsNullOrEmpty(startAddress))
            {
                tb_Address.Text = startAddress;
                Connect();
            }
        }

        /// <summary>
        /// 连接/断开事件
        /// </summary>
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            if (ConnID == null)
            {
                Connect();
            }
            else
            {
                RFIDReader.CloseConn(ConnID);
                ConnID = null;
                UpdateState();
            }
        }

        /// <summary>
        /// 连接读写器
        /// </summary>
        private void Connect()
        {
            string address = tb_Address.Text.Trim();
            int colon = address.LastIndexOf(':');
            IPAddress ip;
            bool ok;
            try
            {
                ok = colon > 0 && IPAddress.TryParse(address.Substring(0, colon), out ip)
                    ? RFIDReader.CreateTcpConn(address, readF)
                    : RFIDReader.CreateSerialConn(address, readF);
            }
            catch (Exception)
            {
                // The library throws for an address it cannot parse, such as "hello" or "host:abc".
                ok = false;
            }
            if (ok)
            {
                ConnID = address;
                WriteDebugMsg(_RC.GetString("Main_Connected") + address);
            }
            else
            {
                WriteDebugMsg(_RC.GetString("Main_ConnectFailed") + address);
            }
            UpdateState();
        }

        /// <summary>
        /// 连接已断开
        /// The library closed the connection (the reader went away).
        /// </summary>
        internal void ConnectionClosed(string connID)
        {
            if (connID == ConnID)
            {
                ConnID = null;
                UpdateState();
            }
        }

        /// <summary>
        /// 更新连接状态
        /// </summary>
        private void UpdateState()
        {
            bool connected = ConnID != null;
            tb_Address.Enabled = !connected;
            btn_Connect.Text = _RC.GetString(connected ? "Main_Disconnect" : "Main_Connect");
            btn_NetSetting.Enabled = connected;
            appF.Enabled = connected;
            lb_State.Text = connected ? _RC.GetString("Main_Connected") + ConnID : "";
        }

        /// <summary>
        /// 网络设置事件
        /// </summary>
        private void btn_NetSetting_Click(object sender, EventArgs e)
        {
            new ReadSettingForm(ConnID).ShowDialog(this);
        }

        /// <summary>
        /// 快捷键事件
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Shift | Keys.A))
            {
                if (ConnID == null)
                {
                    Program.ShowMessage(_RC.GetString("Main_NotConnected"), this);
                }
                else
                {
                    new AuthorizeForm(ConnID, readF).ShowDialog(this);
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 打印信息
        /// Writes a line to the read page's log; safe from any thread.
        /// </summary>
        public void WriteDebugMsg(string msg)
        {
            readF.WriteDebugMsg(msg);
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (ConnID != null)
            {
                RFIDReader.CloseConn(ConnID);
            }
            base.OnFormClosing(e);
        }
    }
}
