using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderAPI.Interface;
using RFIDReaderAPI.Models;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Tool
{
    /// <summary>
    /// 最小功率测试
    /// Search of the lowest antenna power at which tags are still read. On the main form's
    /// antenna (readF.antParam) it sets the power from the start value up to the end value in
    /// steps, runs one single inventory at each step and stops at the first step that reads a
    /// tag. The antenna powers are then set back to what they were. While the form is open it is the
    /// connection's log; closing hands the log back to the read form.
    /// </summary>
    public partial class PowerRampTool : SubBaseForm, IAsynchronousMessage
    {
        /// <summary>
        /// 单次盘点
        /// Read type 0: one inventory pass that ends with the read-over upload (field 2 of the read
        /// command; eReadType names only 1, reading until stopped).
        /// </summary>
        private const eReadType SingleRead = (eReadType)0;

        private SingleMainForm singF;
        private int tagCount;
        private readonly AutoResetEvent readOver = new AutoResetEvent(false);
        private volatile bool closed;

        public PowerRampTool(SingleMainForm singF)
        {
            InitializeComponent();
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_PowerRamp");
            this.lb_Ant.Text = AntennaNumber().ToString();
            RFIDReader.DIC_CONNECT[ConnID].log = this;
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void PowerRampTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            closed = true;
            if (RFIDReader.DIC_CONNECT.ContainsKey(ConnID))
            {
                RFIDReader.DIC_CONNECT[ConnID].log = singF.readF;
            }
        }

        /// <summary>
        /// 天线号
        /// The antenna's number, n for the mask bit 2^(n-1).
        /// </summary>
        private int AntennaNumber()
        {
            return Convert.ToString((int)singF.readF.antParam, 2).Length;
        }

        /// <summary>
        /// 开始测试事件
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            int start, end, step;
            if (!int.TryParse(tb_Start.Text.Trim(), out start) || !int.TryParse(tb_End.Text.Trim(), out end)
                || !int.TryParse(tb_Step.Text.Trim(), out step) || start < 0 || end > 255 || start > end || step < 1)
            {
                Program.ShowMessage(_RC.GetString("PowerRamp_ParamError"), this);
                return;
            }
            btn_Start.Enabled = false;
            tb_Log.Clear();
            lb_Result.Text = "";
            ThreadPool.QueueUserWorkItem(o => Ramp(start, end, step));
        }

        /// <summary>
        /// 逐级测试功率
        /// </summary>
        private void Ramp(int start, int end, int step)
        {
            int ant = AntennaNumber();
            Dictionary<int, int> before = RFIDReader._RFIDConfig.GetANTPowerParam(ConnID, "");
            int found = -1;
            for (int power = start; power <= end && found < 0 && !closed; power += step)
            {
                int res = RFIDReader._RFIDConfig.SetANTPowerParam(ConnID, new Dictionary<int, int> { { ant, power } });
                if (res != 0)
                {
                    AddLog(power + " dBm: " + _RC.GetString("UdpSetting_Tip2") + res);
                    break;
                }
                Interlocked.Exchange(ref tagCount, 0);
                readOver.Reset();
                res = RFIDReader._Tag6C.GetEPC(ConnID, singF.readF.antParam, SingleRead);
                if (res != 0)
                {
                    AddLog(power + " dBm: " + _RC.GetString("Read_Failed") + res);
                    break;
                }
                if (!readOver.WaitOne(3000))
                {
                    RFIDReader._RFIDConfig.Stop(ConnID);
                }
                AddLog(power + " dBm: " + tagCount + " " + _RC.GetString("Inventory_Tag"));
                if (tagCount > 0)
                {
                    found = power;
                }
            }
            if (before.Count > 0)
            {
                RFIDReader._RFIDConfig.SetANTPowerParam(ConnID, before);
            }
            OnUI(() =>
            {
                lb_Result.Text = found >= 0 ? _RC.GetString("PowerRamp_Result") + found + " dBm" : _RC.GetString("PowerRamp_NoTag");
                btn_Start.Enabled = true;
            });
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        private void AddLog(string line)
        {
            OnUI(() => tb_Log.AppendText(line + Environment.NewLine));
        }

        #region IAsynchronousMessage
        /// <summary>
        /// 调试信息
        /// </summary>
        public void WriteDebugMsg(string msg)
        {
            singF.WriteDebugMsg(msg);
        }

        /// <summary>
        /// 日志
        /// </summary>
        public void WriteLog(string msg) { }

        /// <summary>
        /// 读写器连入（服务器模式）
        /// </summary>
        public void PortConnecting(string connID) { }

        /// <summary>
        /// 读写器断开
        /// </summary>
        public void PortClosing(string connID)
        {
            singF.readF.PortClosing(connID);
        }

        /// <summary>
        /// 实时输出标签
        /// </summary>
        public void OutPutTags(Tag_Model tag)
        {
            if (tag != null && tag.Result == 0)
            {
                Interlocked.Increment(ref tagCount);
            }
        }

        /// <summary>
        /// 读取结束
        /// </summary>
        public void OutPutTagsOver()
        {
            readOver.Set();
        }

        /// <summary>
        /// GPI事件
        /// </summary>
        public void GPIControlMsg(GPI_Model gpi_model) { }

        /// <summary>
        /// 其他上传事件（如天线保护）
        /// </summary>
        public void EventUpload(CallBackEnum type, object param) { }

        /// <summary>
        /// 相机抓拍
        /// </summary>
        public void CameraMsg(Camera_Model camera_model) { }
        #endregion
    }
}
