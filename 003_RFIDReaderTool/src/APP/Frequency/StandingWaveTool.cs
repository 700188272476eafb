using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Frequency
{
    /// <summary>
    /// 驻波参数限制
    /// The antennas' standing-wave ratio as the library reports it (RFIDConfig.
    /// GetAntennaStandingWaveRatio, the query behind Reader.ParamGet's
    /// ReaderAntennaStandingWaveRatio), one row per antenna. The library holds no command that
    /// reads or sets a standing-wave limit, so the form only shows these answers. It opens with
    /// the antennas of the reader's power table.
    /// </summary>
    public partial class StandingWaveTool : SubBaseForm
    {
        private SingleMainForm singF;

        public StandingWaveTool(SingleMainForm singF)
        {
            InitializeComponent();
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_StandingWave");
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void StandingWaveTool_Load(object sender, EventArgs e)
        {
            List<string> ants = new List<string>();
            foreach (int ant in RFIDReader._RFIDConfig.GetANTPowerParam(ConnID, "").Keys)
            {
                ants.Add(ant.ToString());
            }
            tb_Ant.Text = string.Join(",", ants.ToArray());
        }

        /// <summary>
        /// 查询驻波比事件
        /// </summary>
        private void btn_Get_Click(object sender, EventArgs e)
        {
            List<int> ants = new List<int>();
            foreach (string item in tb_Ant.Text.Split(','))
            {
                int ant;
                if (!int.TryParse(item.Trim(), out ant) || ant < 1 || ant > 24)
                {
                    Program.ShowMessage(_RC.GetString("Ant_Error"), this);
                    return;
                }
                ants.Add(ant);
            }
            lv_Ratio.Items.Clear();
            foreach (int ant in ants)
            {
                // The antenna goes as its mask bit, as Reader.ParamGet passes it.
                string ratio = RFIDReader._RFIDConfig.GetAntennaStandingWaveRatio(ConnID, (int)RFIDReader._Tag6C.GeteAntennaNo(ant.ToString()));
                lv_Ratio.Items.Add(new ListViewItem(new[] { ant.ToString(), ratio }));
            }
        }
    }
}
