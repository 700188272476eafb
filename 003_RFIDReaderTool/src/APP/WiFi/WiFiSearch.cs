using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.Helper;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.WiFi
{
    /// <summary>
    /// WiFi搜索
    /// Search of the Wi-Fi networks the reader sees, and joining one. Search switches the
    /// reader's Wi-Fi on, lets it scan, fetches the scan into a text file and lists the networks
    /// read from it. For the chosen network, Connect opens WiFiConnect and Details WiFiDetailInfo.
    /// </summary>
    public partial class WiFiSearch : SubBaseForm
    {
        /// <summary>
        /// WiFi列表文件
        /// File the reader's scan text is fetched into.
        /// </summary>
        private readonly string scanFile = Path.Combine(Path.GetTempPath(), "RFIDReaderTool_WiFi.txt");

        public WiFiSearch(string connID)
        {
            InitializeComponent();
            UpdateIcon();
            this.ConnID = connID;
            this.Text = _RC.GetString("App_WiFi");
        }

        /// <summary>
        /// 搜索WiFi事件
        /// </summary>
        private void btn_Search_Click(object sender, EventArgs e)
        {
            lv_WiFi.Items.Clear();
            lb_State.Text = "";
            this.Cursor = Cursors.WaitCursor;
            string error = null;
            int code = RFIDReader._ReaderConfig.SetWiFiSwitch(ConnID, true);
            if (code != 0)
            {
                error = _RC.GetString("WiFi_SwitchFailed") + code;
            }
            else if ((code = RFIDReader._ReaderConfig.SearchWIFI(ConnID)) != 0)
            {
                error = _RC.GetString("WiFi_SearchFailed") + code;
            }
            else if (!RFIDReader._ReaderConfig.RequestWiFiDataToTxt(ConnID, scanFile))
            {
                error = _RC.GetString("WiFi_NoData");
            }
            this.Cursor = Cursors.Default;
            if (error != null)
            {
                Program.ShowMessage(error, this);
                return;
            }
            List<WiFiEntityInfo> list = WifiInfoTxtHelper.ReadWifiInfoTxt(scanFile);
            foreach (WiFiEntityInfo wifi in list)
            {
                ListViewItem item = new ListViewItem(new string[] { wifi.ESSID, wifi.Quality, wifi.SignalLevel, wifi.Wpa_IE, wifi.Address, wifi.Frequency });
                item.Tag = wifi;
                lv_WiFi.Items.Add(item);
            }
            lb_State.Text = _RC.GetString("WiFi_Found") + list.Count;
        }

        /// <summary>
        /// 选中的WiFi
        /// The network chosen in the list; null, after a message, when there is none.
        /// </summary>
        private WiFiEntityInfo Selected()
        {
            if (lv_WiFi.SelectedItems.Count == 0)
            {
                Program.ShowMessage(_RC.GetString("WiFi_Select"), this);
                return null;
            }
            return (WiFiEntityInfo)lv_WiFi.SelectedItems[0].Tag;
        }

        /// <summary>
        /// 连接WiFi事件
        /// </summary>
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            WiFiEntityInfo wifi = Selected();
            if (wifi == null)
            {
                return;
            }
            WiFiConnect connect = new WiFiConnect(ConnID, wifi.ESSID, wifi.Wpa_IE);
            if (connect.ShowDialog(this) == DialogResult.OK)
            {
                lb_State.Text = _RC.GetString("WiFi_Connected") + wifi.ESSID;
            }
        }

        /// <summary>
        /// WiFi详情事件
        /// </summary>
        private void btn_Detail_Click(object sender, EventArgs e)
        {
            WiFiEntityInfo wifi = Selected();
            if (wifi != null)
            {
                new WiFiDetailInfo(ConnID, wifi.ESSID).ShowDialog(this);
            }
        }
    }
}
