/*
 * Edits the IPv6 part of a reader's WiFi settings. On load it reads the WiFi IP reply for the
 * connection and expects exactly four pipe-separated fields, the fourth holding '&'-separated
 * "code,value" pairs. It copies each known pair into the text boxes and into the WiFiDetailInfo
 * object passed by the caller. Saving does not contact the reader: it only writes rebuilt
 * "code,value" strings into that object, or empties them when IPv6 is off. The two radio buttons
 * switch the four text boxes on or off.
 */
using RFIDReaderAPI;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RFIDReaderTool.APP.WiFi;

namespace RFIDReaderTool.MyForm.SubForm
{
    public partial class WiFiIPv6Info : RFIDReaderTool.MyForm.BaseForm.SubBaseForm
    {        
        private string ConnID = "";
        /// <summary>
        /// Supplied by the caller. Its ipv6 fields are set during load and again on save.
        /// </summary>
        private WiFiDetailInfo wiFiDetailInfo;
        public WiFiIPv6Info()
        {
            InitializeComponent();
        }

        public WiFiIPv6Info(string connID, WiFiDetailInfo content)
            : this()
        {
            this.ConnID = connID;
            wiFiDetailInfo = content;
        }
        private void IPv6SettingForm_Load(object sender, EventArgs e)
        {
            string ipSource = RFIDReaderAPI.RFIDReader._ReaderConfig.GetReaderWifiIP(ConnID);
            // An empty reply leaves the designer defaults, with rad_enableNo checked.
            if (ipSource != "")
            {
                string[] ip = ipSource.Split('|');
                // Any other field count shows a message and locks every IPv6 control, with
                // "disabled" selected.
                if (ip.Length == 4)
                {
                    // RemoveEmptyEntries drops the empty piece that a trailing '&' would leave.
                    string[] ipv6 = ip[3].Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string i in ipv6)
                    {
                        string[] ii = i.Split(',');
                        // Codes 96 to 100 map to enable, ip, mark, gateway and dns. For example,
                        // "96,1&97,fe80::1" checks rad_enableYes and fills tb_ip. Unknown codes
                        // are ignored.
                        switch (Convert.ToInt32(ii[0]))
                        {
                            case 96:
                                if (ii[1] == "1")
                                {
                                    this.rad_enableYes.Checked = true;
                                }
                                else
                                {
                                    this.rad_enableNo.Checked = true;
                                }
                                // The pair is stored rejoined as "code,value", the same form that
                                // btn_Save_6C_Click writes.
                                wiFiDetailInfo.ipv6_enable = ii[0] + "," + ii[1];
                                break;
                            case 97:
                                this.tb_ip.Text = ii[1];
                                wiFiDetailInfo.ipv6_ip = ii[0] + "," + ii[1];
                                // Enabling after filling keeps a box with a received value
                                // editable, even if a radio handler disabled it earlier.
                                this.tb_ip.Enabled = true;
                                break;
                            case 98:
                                this.tb_mark.Text = ii[1];
                                wiFiDetailInfo.ipv6_mark = ii[0] + "," + ii[1];
                                this.tb_mark.Enabled = true;
                                break;
                            case 99:
                                this.tb_gateway.Text = ii[1];
                                wiFiDetailInfo.ipv6_gateway = ii[0] + "," + ii[1];
                                this.tb_gateway.Enabled = true;
                                break;
                            case 100:
                                this.tb_dns.Text = ii[1];
                                wiFiDetailInfo.ipv6_dns = ii[0] + "," + ii[1];
                                this.tb_dns.Enabled = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    Program.ShowMessage("No IPv6 was obtained", this);
                    this.rad_enableNo.Checked = true;
                    this.rad_enableYes.Enabled = false;
                    this.rad_enableNo.Enabled = false;
                    this.tb_ip.Enabled = false;
                    this.tb_mark.Enabled = false;
                    this.tb_gateway.Enabled = false;
                    this.tb_dns.Enabled = false;
                }
            }
        }

        private void btn_Save_6C_Click(object sender, EventArgs e)
        {
            if (this.rad_enableYes.Checked)
            {
                // When IPv6 is on, all four boxes must be non-empty. The text itself is not
                // checked.
                if (this.tb_ip.Text == ""
                    || this.tb_mark.Text == ""
                    || this.tb_gateway.Text == ""
                    || this.tb_dns.Text == "")
                {
                    Program.ShowMessage("Missing parameter",this);
                    return;
                }
                else
                {
                    // Each value is prefixed with its code, e.g. tb_ip "fe80::1" becomes
                    // "97,fe80::1". The form stays open after the OK message.
                    wiFiDetailInfo.ipv6_enable = "96,1";
                    wiFiDetailInfo.ipv6_ip = "97," + this.tb_ip.Text;
                    wiFiDetailInfo.ipv6_mark = "98," + this.tb_mark.Text;
                    wiFiDetailInfo.ipv6_gateway = "99," + this.tb_gateway.Text;
                    wiFiDetailInfo.ipv6_dns = "100," + this.tb_dns.Text;
                    Program.ShowMessage("OK", this);
                }
            }
            else
            {
                // Turning IPv6 off clears all five strings to "" and closes the form.
                wiFiDetailInfo.ipv6_enable = "";
                wiFiDetailInfo.ipv6_ip = "";
                wiFiDetailInfo.ipv6_mark = "";
                wiFiDetailInfo.ipv6_gateway = "";
                wiFiDetailInfo.ipv6_dns = "";
                this.Close();
            }
        }
        
        /// <summary>
        /// 压缩IPv6地址表示法
        /// </summary>
        /// <param name="ip">IPv6地址</param>
        /// <returns>压缩后的地址</returns>
        private static string Compress(string ip)
        {
            // Trace: "2001:0000:0000:0000:0000:0000:0000:0001" becomes "2001:*:*:*:*:*:*:0001".
            // The regex turns ":*:*:*:*:*:*:" into "::", giving "2001::0001". The regex needs at
            // least three '*' groups in a row, and any remaining '*' becomes "0".
            string ss;

            //先将全零的部分变成单个的零 
            ss = ip.Replace("0000", "*");
            Regex r = new Regex(":\\*:\\*(:\\*)+:");

            //将 * 间隔的部分变成 :: 
            ss = r.Replace(ss, "::");
            return ss.Replace("*", "0");
        }

        /// <summary>
        /// Selecting "enabled" unlocks all four IPv6 text boxes.
        /// </summary>
        private void rad_enableYes_CheckedChanged(object sender, EventArgs e)
        {
            this.tb_ip.Enabled = true;
            this.tb_mark.Enabled = true;
            this.tb_gateway.Enabled = true;
            this.tb_dns.Enabled = true;
        }

        /// <summary>
        /// This runs whenever rad_enableNo changes state, checked or unchecked, and locks all four
        /// boxes.
        /// </summary>
        private void rad_enableNo_CheckedChanged(object sender, EventArgs e)
        {
            this.tb_ip.Enabled = false;
            this.tb_mark.Enabled = false;
            this.tb_gateway.Enabled = false;
            this.tb_dns.Enabled = false;
        }
    }


}
