/*
 * A launcher panel of tool shortcuts: each icon button and the caption label beside it share one
 * click handler, wired in the designer, and each handler builds one reader tool dialog and shows
 * it modally. The dialogs get either the whole main form or only its ConnID, read at click time.
 * Some are shown with this form as owner, others with no owner; after several of them the handler
 * calls Focus to bring this panel back.
 */
using System;
using System.Windows.Forms;

using RFIDReaderTool.APP.UpgradeAPP;

namespace RFIDReaderTool.MyForm
{
    public partial class AppForm : BaseForm.BaseForms
    {
        /// <summary>
        /// Main form given at construction; every handler reads it, so a click with it null would
        /// throw.
        /// </summary>
        public SingleMainForm singF;
        public AppForm(SingleMainForm sing)
        {
            this.InitializeComponent();
            this.singF = sing;
        }

        /// <summary>
        /// Clicking label1 also runs this handler, because the designer wires both controls to it.
        /// </summary>
        private void btn_whitelist_Click(object sender, EventArgs e)
        {
            //设置白名单
            RFIDReaderTool.APP.WhiteList.WhiteListForm WList = new RFIDReaderTool.APP.WhiteList.WhiteListForm(singF);
            WList.ShowDialog(this);
            
        }

        private void btn_upload_Click(object sender, EventArgs e)
        {
            //软件
            SoftUpdate softUpdate = new SoftUpdate(singF.ConnID);
            // Only the connection id is passed, not the main form, so this dialog has no other
            // link to it.
            softUpdate.ShowDialog(this);
        }

        private void btn_wifi_Click(object sender, EventArgs e)
        {
            //WIFI
            RFIDReaderTool.APP.WiFi.WiFiSearch wifi = new RFIDReaderTool.APP.WiFi.WiFiSearch(singF.ConnID);
            wifi.ShowDialog(this);
            this.Focus();
        }

        private void btn_minPower_Click(object sender, EventArgs e)
        {
            //工具
            RFIDReaderTool.APP.Tool.PowerRampTool powerRampTool = new RFIDReaderTool.APP.Tool.PowerRampTool(singF);
            // Shown with no owner, so the Focus call afterwards returns input to this panel.
            powerRampTool.ShowDialog();
            this.Focus();
        }
        private void btn_PSAM_Click(object sender, EventArgs e)
        {
            // PSAM测试
            RFIDReaderTool.APP.Tool.PSAMTestTool psamTestTool = new RFIDReaderTool.APP.Tool.PSAMTestTool(singF);
            psamTestTool.ShowDialog(this);
        }
        private void btn_stats_Click(object sender, EventArgs e)
        {
            // 盘点统计
            RFIDReaderTool.APP.Stats.InventoryStats inventoryStats = new RFIDReaderTool.APP.Stats.InventoryStats(singF);
            inventoryStats.ShowDialog();
            this.Focus();
        }
        private void btn_frequency_Click(object sender, EventArgs e)
        {
            // 频率分布表
            RFIDReaderTool.APP.Frequency.FrequencyTool frequencyTool = new RFIDReaderTool.APP.Frequency.FrequencyTool(singF);
            frequencyTool.ShowDialog();
            this.Focus();
        }
        private void btn_standingWave_Click(object sender, EventArgs e)
        {
            // 驻波参驻限制
            RFIDReaderTool.APP.Frequency.StandingWaveTool standingWaveTool = new RFIDReaderTool.APP.Frequency.StandingWaveTool(singF);
            standingWaveTool.ShowDialog();
            this.Focus();
        }
    }
}
