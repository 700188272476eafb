using System;
using System.Drawing;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.BaseForm;
using RFIDReaderTool.MyForm.SubForm;

namespace RFIDReaderTool.MyForm.SettingForms
{
    /// <summary>
    /// 网络设置
    /// The reader's Ethernet settings: IPv4 address, mask, gateway and DNS, plus the IPv6 values
    /// that IPv6SettingForm hands back. The reader's reply has the form
    /// "ip|mask|gateway[|1,dns&amp;96,enable&amp;97,ip&amp;98,prefix&amp;99,gateway&amp;100,dns]".
    /// </summary>
    public partial class ReadSettingForm : SubBaseForm
    {
        /// <summary>
        /// IPv6参数
        /// The IPv6 values as "code,value" pairs (96 enable .. 100 DNS), empty when not set.
        /// </summary>
        internal string ipv6_enable = "";
        internal string ipv6_ip = "";
        internal string ipv6_mark = "";
        internal string ipv6_gateway = "";
        internal string ipv6_dns = "";

        public ReadSettingForm(string connID)
        {
            InitializeComponent();
            this.ConnID = connID;
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void ReadSettingForm_Load(object sender, EventArgs e)
        {
            btn_Get_Click(sender, e);
        }

        /// <summary>
        /// 查询网络参数事件
        /// </summary>
        private void btn_Get_Click(object sender, EventArgs e)
        {
            string result = RFIDReader._ReaderConfig.GetReaderNetworkPortParam(ConnID);
            string[] parts = result.Split('|');
            if (parts.Length < 3)
            {
                Program.ShowMessage(result, this);
                return;
            }
            tb_ip.Text = parts[0];
            tb_mask.Text = parts[1];
            tb_gateway.Text = parts[2];
            tb_dns.Text = "";
            if (parts.Length > 3)
            {
                foreach (string item in parts[3].Split('&'))
                {
                    string[] pair = item.Split(',');
                    if (pair.Length < 2)
                    {
                        continue;
                    }
                    switch (pair[0])
                    {
                        case "1": tb_dns.Text = pair[1]; break;
                        case "96": ipv6_enable = item; break;
                        case "97": ipv6_ip = item; break;
                        case "98": ipv6_mark = item; break;
                        case "99": ipv6_gateway = item; break;
                        case "100": ipv6_dns = item; break;
                    }
                }
            }
        }

        /// <summary>
        /// IPv6设置事件
        /// </summary>
        private void btn_IPv6_Click(object sender, EventArgs e)
        {
            new IPv6SettingForm(ConnID, this).ShowDialog(this);
        }

        /// <summary>
        /// 设置网络参数事件
        /// </summary>
        private void btn_Set_Click(object sender, EventArgs e)
        {
            // The IPv6 pairs travel after the DNS entry ("dns&96,..&100,.."), so they are sent
            // only together with a DNS address.
            string dns = tb_dns.Text.Trim();
            if (dns != "" && ipv6_enable != "" && ipv6_ip != "" && ipv6_mark != "" && ipv6_gateway != "" && ipv6_dns != "")
            {
                dns += "&" + ipv6_enable + "&" + ipv6_ip + "&" + ipv6_mark + "&" + ipv6_gateway + "&" + ipv6_dns;
            }
            int result = RFIDReader._ReaderConfig.SetReaderNetworkPortParam(ConnID, tb_ip.Text.Trim(), tb_mask.Text.Trim(), tb_gateway.Text.Trim(), dns);
            if (result == 0)
            {
                Program.ShowMessage(_RC.GetString("Main_Success"), this);
            }
            else
            {
                Program.ShowMessage(_RC.GetString("UdpSetting_Tip2") + result, this);
            }
        }
    }
}
