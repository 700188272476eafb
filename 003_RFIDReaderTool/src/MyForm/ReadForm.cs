using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderAPI.Interface;
using RFIDReaderAPI.Models;

namespace RFIDReaderTool.MyForm
{
    /// <summary>
    /// 读取标签
    /// The main window's read page and the connection's message sink: it reads EPCs on the
    /// chosen antenna (antParam) until Stop, lists each tag once with its read count, and logs
    /// the library's messages. Library callbacks arrive on other threads and are marshalled to
    /// the form's thread.
    /// </summary>
    public partial class ReadForm : BaseForm.BaseForms, IAsynchronousMessage
    {
        private readonly SingleMainForm main;
        private readonly RFID_Option RFID_OPTION = new RFID_Option();
        // Rows by EPC + TID.
        private readonly Dictionary<string, ListViewItem> rows = new Dictionary<string, ListViewItem>();

        /// <summary>
        /// 天线
        /// Antenna used by Start and by the inventory statistics.
        /// </summary>
        public eAntennaNo antParam = eAntennaNo._1;

        public ReadForm(SingleMainForm main)
        {
            this.main = main;
            InitializeComponent();
            for (int i = 1; i <= 8; i++)
            {
                cb_Ant.Items.Add(i);
            }
            cb_Ant.SelectedIndex = 0;
        }

        /// <summary>
        /// 天线选择事件
        /// </summary>
        private void cb_Ant_SelectedIndexChanged(object sender, EventArgs e)
        {
            antParam = (eAntennaNo)Enum.Parse(typeof(eAntennaNo), "_" + cb_Ant.SelectedItem);
        }

        /// <summary>
        /// 开始读取事件
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            int result = RFIDReader._Tag6C.GetEPC(main.ConnID, antParam, eReadType.InventoryAndRead);
            if (result != 0)
            {
                WriteDebugMsg(_RC.GetString("Read_Failed") + result);
            }
        }

        /// <summary>
        /// 停止读取事件
        /// </summary>
        private void btn_Stop_Click(object sender, EventArgs e)
        {
            WriteDebugMsg(RFID_OPTION.StopReader(main.ConnID));
        }

        /// <summary>
        /// 清空事件
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            rows.Clear();
            lv_Tags.Items.Clear();
            tb_Log.Clear();
        }

        #region IAsynchronousMessage
        /// <summary>
        /// 调试信息
        /// </summary>
        public void WriteDebugMsg(string msg)
        {
            OnUI(() =>
            {
                // The library logs every frame; keep only the recent part.
                if (tb_Log.TextLength > 200000)
                {
                    tb_Log.Text = tb_Log.Text.Substring(100000);
                }
                tb_Log.AppendText(DateTime.Now.ToString("HH:mm:ss ") + msg + Environment.NewLine);
            });
        }

        /// <summary>
        /// 日志
        /// </summary>
        public void WriteLog(string msg)
        {
            WriteDebugMsg(msg);
        }

        /// <summary>
        /// 读写器连入（服务器模式）
        /// </summary>
        public void PortConnecting(string connID)
        {
            WriteDebugMsg(_RC.GetString("Main_Connected") + connID);
        }

        /// <summary>
        /// 读写器断开
        /// </summary>
        public void PortClosing(string connID)
        {
            WriteDebugMsg(_RC.GetString("Read_Closed") + connID);
            OnUI(() => main.ConnectionClosed(connID));
        }

        /// <summary>
        /// 实时输出标签
        /// </summary>
        public void OutPutTags(Tag_Model tag)
        {
            if (tag == null || tag.Result != 0)
            {
                return;
            }
            OnUI(() =>
            {
                string key = tag.EPC + "|" + tag.TID;
                ListViewItem row;
                if (rows.TryGetValue(key, out row))
                {
                    row.SubItems[2].Text = (Convert.ToInt64(row.SubItems[2].Text) + 1).ToString();
                    row.SubItems[1].Text = tag.ANT_NUM.ToString();
                }
                else
                {
                    row = new ListViewItem(new[] { tag.EPC, tag.ANT_NUM.ToString(), "1" });
                    rows.Add(key, row);
                    lv_Tags.Items.Add(row);
                }
            });
        }

        /// <summary>
        /// 读取结束
        /// </summary>
        public void OutPutTagsOver()
        {
            WriteDebugMsg(_RC.GetString("Read_Over"));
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
