/*
 * Reads and writes a reader's whitelist label action settings for one connection ID through
 * RFIDReader._ReaderConfig. On load the form resizes itself and runs the Get handler to fill the
 * fields. The reply and the value sent back use the same pipe-separated layout: relay number,
 * time, switch index, an optional data type index, and an optional fifth field of '&'-joined
 * "type,value" pairs. The Set handler validates the fields and rebuilds that string from the
 * controls.
 */
using System;

using System.Windows.Forms;
using RFIDReaderAPI;

namespace RFIDReaderTool.APP.WhiteList
{
    public partial class WriteListSetting : RFIDReaderTool.MyForm.BaseForm.SubBaseForm
    {
        private string connID = "";
        public WriteListSetting()
        {
            InitializeComponent();
        }
        public WriteListSetting(string connID) :this()
        {
            this.connID = connID;
        }
        private void WriteListSetting_Load(object sender, EventArgs e)
        {
            this.Size = new System.Drawing.Size(487, 257);
            // The handler ignores sender and e, so null arguments are enough to reuse it for the
            // initial read.
            btn_Get_Click(null, null);
        }

        private void btn_Get_Click(object sender, EventArgs e)
        {
            string v=RFIDReaderAPI.RFIDReader._ReaderConfig.GetWhitelistLabelAction(connID);
            // A reply starting with "-" is treated as a communication timeout, and no field is
            // changed.
            if (v.StartsWith("-"))
            {
                MessageBox.Show("通讯超时！");
                return;
            }
            string []content=v.Split('|');
            this.txt_RelayNo.Text = content[0];
            // Parsing to int drops leading zeros: "0050" shows as "50". bnt_Set pads the value
            // back to four digits.
            this.txt_time.Text = Convert.ToInt32(content[1]) + "";
            this.cb_swith.SelectedIndex=Convert.ToInt32(content[2]);
            // If the fourth field is missing, cb_dataType is disabled, and bnt_Set then leaves
            // that field out of what it writes.
            if (content.Length >= 4)
            {
                this.cb_dataType.SelectedIndex = Convert.ToInt32(content[3]);
                if (content.Length > 4)
                {
                    // For example, "1,2&2,5" checks cb_macthType and selects index 2, then checks
                    // cb_Relay2 and sets its text to "5". Type codes other than 1 and 2 are
                    // skipped.
                    string[] arrContent = content[4].Split('&');
                    for (int i = 0; i < arrContent.Length; i++)
                    {
                        int matchType = Convert.ToInt32(arrContent[i].Split(',')[0]);
                        switch (matchType)
                        {
                            case 1:
                                this.cb_macthType.Checked = true;
                                this.cbo_macthType.SelectedIndex = Convert.ToInt32(arrContent[i].Split(',')[1]);
                                break;
                            case 2:
                                this.cb_Relay2.Checked = true;
                                this.txt_Relay2No.Text = arrContent[i].Split(',')[1];
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else
                this.cb_dataType.Enabled = false;
        }

        private void bnt_Set_Click(object sender, EventArgs e)
        {
            string content="";
            if(string.IsNullOrEmpty(this.txt_RelayNo.Text))
            {
                MessageBox.Show("参数不能为空!");
                return;
            }
            if (string.IsNullOrEmpty(this.txt_time.Text))
            {
                MessageBox.Show("参数不能为空!");
                return;
            }
            string timeStr=this.txt_time.Text.Trim();
            // Shorter values are zero-padded, so "50" becomes "0050", and values of five or more
            // characters are rejected.
            if (timeStr.Length != 4 && timeStr.Length < 4)
                timeStr = timeStr.PadLeft(4, '0');
            else if(timeStr.Length>4)
            {
                MessageBox.Show("时间不能大于9999");
                return;
            }
            // Trace: relay "3", time "0050", switch 1, data type 0 and match index 2 give
            // "3|0050|1|0|1,2&". Relay2 "5" is then appended without a new "|", and the trailing
            // '&' is trimmed, giving "3|0050|1|0|1,2&2,5".
            content += this.txt_RelayNo.Text.Trim() + "|"
                           +timeStr+ "|"
                           + this.cb_swith.SelectedIndex;
            if (cb_dataType.Enabled)
                content += "|" + cb_dataType.SelectedIndex;
            if (cb_macthType.Checked)
                content += "|" + "1," + cbo_macthType.SelectedIndex + "&";
            if (cb_Relay2.Checked)
            {
                if (string.IsNullOrEmpty(txt_Relay2No.Text))
                {
                    MessageBox.Show("参数不能为空!");
                    return;
                }
                if (!content.EndsWith("&"))
                    content += "|";
                content += "2," + this.txt_Relay2No.Text.Trim() + "&";
            }
            content = content.TrimEnd('&');
            // Only a reply starting with "0" counts as success.
            string returnValue =RFIDReader._ReaderConfig.SetWhitelistLabelAction(connID,content);
            if (returnValue.StartsWith("0"))
                MessageBox.Show("OK!");
            else
                MessageBox.Show("Error");
        }
    }
}
