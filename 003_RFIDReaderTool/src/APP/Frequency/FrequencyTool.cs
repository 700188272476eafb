using System;
using System.Collections.Generic;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Frequency
{
    /// <summary>
    /// 频率分布表
    /// The reader's frequency table: its region (DIC_RANGE) and working channels. The channels
    /// listed are the region's frequencies (ReaderConfig.getDicRf), and channel n is item n.
    /// Automatic lets the reader choose; otherwise it uses the checked channels. The form opens
    /// with the reader's current settings.
    /// </summary>
    public partial class FrequencyTool : SubBaseForm
    {
        private SingleMainForm singF;
        private RFID_Option RFID_OPTION = new RFID_Option();

        public FrequencyTool(SingleMainForm singF)
        {
            InitializeComponent();
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_Frequency");
            RFIDReader._ReaderConfig.InitDIC_RF();
            this.cb_Region.Items.AddRange(DIC_RANGE.ToArray());
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void FrequencyTool_Load(object sender, EventArgs e)
        {
            btn_Get_Click(sender, e);
        }

        /// <summary>
        /// 频段选择事件
        /// </summary>
        private void cb_Region_SelectedIndexChanged(object sender, EventArgs e)
        {
            clb_Freq.Items.Clear();
            List<string> freqs;
            if (RFIDReader._ReaderConfig.getDicRf().TryGetValue(cb_Region.SelectedIndex, out freqs))
            {
                clb_Freq.Items.AddRange(freqs.ToArray());
            }
        }

        /// <summary>
        /// 自动跳频选择事件
        /// </summary>
        private void cb_Auto_CheckedChanged(object sender, EventArgs e)
        {
            clb_Freq.Enabled = !cb_Auto.Checked;
        }

        /// <summary>
        /// 查询频率事件
        /// The region is the first field of the reply, the working frequencies come as
        /// "mode|ch,ch,..." where mode 0 means the listed channels and any other mode automatic.
        /// </summary>
        private void btn_Get_Click(object sender, EventArgs e)
        {
            string rf = RFID_OPTION.GetReaderRF(ConnID);
            int region;
            if (!int.TryParse(rf.Split('|')[0], out region) || region < 0 || region >= DIC_RANGE.Count)
            {
                lb_Status.Text = rf;
                return;
            }
            cb_Region.SelectedIndex = region;
            string work = RFID_OPTION.GetReaderWorkFrequency(ConnID);
            string[] parts = work.Split('|');
            if (parts[0].StartsWith("-"))
            {
                lb_Status.Text = work;
                return;
            }
            cb_Auto.Checked = parts[0] != "0";
            List<string> listed = new List<string>(parts.Length > 1 ? parts[1].Split(',') : new string[0]);
            for (int i = 0; i < clb_Freq.Items.Count; i++)
            {
                clb_Freq.SetItemChecked(i, listed.Contains(i.ToString()));
            }
            lb_Status.Text = "";
        }

        /// <summary>
        /// 设置频率事件
        /// </summary>
        private void btn_Set_Click(object sender, EventArgs e)
        {
            if (cb_Region.SelectedIndex < 0)
            {
                Program.ShowMessage(_RC.GetString("Freq_RegionError"), this);
                return;
            }
            List<string> channels = new List<string>();
            foreach (int index in clb_Freq.CheckedIndices)
            {
                channels.Add(index.ToString());
            }
            if (!cb_Auto.Checked && channels.Count == 0)
            {
                Program.ShowMessage(_RC.GetString("Freq_ChannelError"), this);
                return;
            }
            string result = RFID_OPTION.SetReaderRF(ConnID, cb_Region.SelectedIndex.ToString());
            if (result.StartsWith("0"))
            {
                result = RFID_OPTION.SetReaderWorkFrequency(ConnID, cb_Auto.Checked ? "1" : "0|" + string.Join(",", channels.ToArray()));
            }
            lb_Status.Text = result.StartsWith("0") ? _RC.GetString("Main_Success") : _RC.GetString("UdpSetting_Tip2") + result;
        }
    }
}
