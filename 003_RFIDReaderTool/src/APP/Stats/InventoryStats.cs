/*
 * Runs a repeated RFID inventory test on one reader connection. Each round starts the reader and
 * collects the distinct tags reported through OutPutTags. A round ends when the tag target is
 * reached or the round time runs out, and after the last round a summary of full and short rounds
 * is logged. The constructor makes this form the connection's message sink and starts AutoRun on a
 * pool thread, which waits for isRead; btn_Start_Click sets that flag through StartRead, which
 * also starts StartFlush to copy the counters into labels every 100 ms or so. AutoRun decides each
 * round's end from those labels, and PrintInfo logs the round, stores it in exportData, pauses the
 * reader for the stats interval and restarts it. The flags isRead and isFlush, the tag lists and
 * lockRead are shared by the UI thread, the pool threads and the reader callbacks, and an imported
 * Excel list can limit which EPCs count.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using RFIDReaderAPI;
using MyForm = RFIDReaderTool.MyForm.BaseForm;
using RFIDReaderAPI.Models;
using RFIDReaderAPI.Interface;
using RFIDReaderTool.MyFormTemplet;
using RFIDReaderTool.Tool;
using RFIDReaderTool.MyForm.Dialog;
using OfficeOpenXml;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace RFIDReaderTool.APP.Stats
{
    /// <summary>
    /// RFID盘点统计
    /// </summary>
    public partial class InventoryStats : RFIDReaderTool.MyForm.BaseForm.SubBaseForm, IAsynchronousMessage
    {
        public InventoryStats()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Used when the form is opened from a main form. It takes the parent's connection id, then
        /// replaces the connection's log so that reader callbacks such as OutPutTags reach this
        /// form until InventoryStats_FormClosed hands them back to the parent's readF.
        /// </summary>
        public InventoryStats(SingleMainForm parentForm):this()
        {
            this.ConnID = parentForm.ConnID;
            this.paren = parentForm;
            RFIDReader.DIC_CONNECT[parentForm.ConnID].log = this;
            // AutoRun lives for the whole life of the form on a pool thread and returns only once
            // isClosed is set.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(o =>
            {
                try
                {
                    this.AutoRun();
                }
                catch (InvalidOperationException)
                {
                    // The form was closed during a round: its handle is gone, so nothing more can
                    // be shown on it.
                }
            }), new object());
        }
        #region 参数设置

        private const int CS_DropSHADOW = 131072;
        private const int GCL_STYLE = -26;

        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Parent main form. It supplies the antenna setting, and it keeps the parameters between
        /// openings through SaveParameter and InventoryStats_Load.
        /// </summary>
        private SingleMainForm paren;
        /// <summary>
        /// Used only to stop the reader on this connection, in StopRead and in SuspendRead.
        /// </summary>
        private RFID_Option RFID_OPTION = new RFID_Option();
        private Param_Option PARAM_SET = new Param_Option();
        /// <summary>
        /// 天线
        /// </summary>
        private eAntennaNo AntNum;
        /// <summary>
        /// 日志当前条数
        /// </summary>
        private int nowMessageCount = 0;
        //线程同步
        public static readonly object lockRead = new object();
        //是否读取
        private bool isRead = false;
        //窗体是否关闭
        private bool isClosed = false;
        //是否刷新状态
        private bool isFlush = false;
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime thisRunStart = DateTime.Now;
        /// <summary>
        /// Set when Start is pressed. RefreshState shows the time since then in lb_TotalTime on
        /// every refresh, even while isFlush is false.
        /// </summary>
        private DateTime totalRunStart = DateTime.Now;
        /// <summary>
        /// 每轮目标
        /// </summary>
        private int tbTagNum = 0;
        /// <summary>
        /// 每轮时间
        /// </summary>
        private int tbTagTime = 0;
        /// <summary>
        /// 读取TID
        /// </summary>
        private bool cbTID;
        /// <summary>
        /// 统计轮次
        /// </summary>
        private int tbStatsNum = 0;
        /// <summary>
        /// 统计周期
        /// </summary>
        private int tbStatsTime = 0;
        /// <summary>
        /// 当前盘点轮次
        /// </summary>
        private int lbReadCount = 0;

        private int lbThisReadCount = 0;
        private int lbThisConsumeTime = 0;
        /// <summary>
        /// Sum of the per-round consume times in ms. PrintInfo adds to it, and AutoRun divides it
        /// by tbStatsNum for the average.
        /// </summary>
        private int lbTotalTime = 0;

        /// <summary>
        /// Longest and shortest round time in ms. Round 1 seeds both, and ConsumTimeHandle updates
        /// them after each later round.
        /// </summary>
        private int longestTime = 0;
        private int minimumTime = 0;
        /// <summary>
        /// successCount counts rounds that reached the tag target, and failCount counts rounds
        /// ended by the time limit. AutoRun resets both at the start of each run.
        /// </summary>
        private int successCount = 0;
        private int failCount = 0;

        /// <summary>
        /// Passed to every GetEPC and GetEPC_TID call.
        /// </summary>
        private eReadType readType = eReadType.InventoryAndRead;
        /// <summary>
        /// Return code of the last start call. In StartRead any value other than 0 is shown as an
        /// error, and isRead stays false.
        /// </summary>
        private int res = -1;

        /// <summary>
        /// Working copies of the checkbox states. GetParameter refreshes them, so the worker
        /// threads read plain fields instead of controls.
        /// </summary>
        bool cbTagNum = true;
        bool cbTagTime = true;
        bool cbEPC = true;
        string lbThisRate = "";
        /// <summary>
        /// Holds the distinct tags of the current round, keyed by EPC, TID and antenna. Its Count
        /// drives the round's read count and rate, and PrintInfo and StopRead clear it.
        /// </summary>
        private List<Tag_Model> tagList = new List<Tag_Model>();//查询到的所有标签实体对象
        /// <summary>
        /// Holds one entry per distinct tag, and TotalCount rises on each repeat read. PrintInfo
        /// turns it into the round's export rows.
        /// </summary>
        private List<Tag_Model> tagDataList = new List<Tag_Model>();//用来存储查询到的所有标签的数据
        /// <summary>
        /// One export row. Every value is kept as text so it can be written straight into a cell.
        /// </summary>
        public class TagInfo
        {
            public string EPC { get; set; }

            public string TID { get; set; }

            public string TotalCount { get; set; }

            public string Ant { get; set; }
        }
        /// <summary>
        /// Export rows per round, keyed by the localized round label. It is cleared on Start, so
        /// only the latest run can be exported, and adding a label that is already present throws,
        /// which PrintInfo catches and logs.
        /// </summary>
        private Dictionary<string, List<TagInfo>> exportData = new Dictionary<string, List<TagInfo>>();
        /// <summary>
        /// Tags read from the imported workbook. While it is not empty, OutPutTags ignores any EPC
        /// not in it, and GetDeficitEPC reports the imported EPCs not seen in a round.
        /// </summary>
        private List<Tag_Model> importDataList = new List<Tag_Model>();
        #endregion

        #region 窗体事件
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void InventoryStats_Load(object sender, EventArgs e)
        {
            // Restores the last settings kept on the parent, so the values survive closing and
            // reopening this form.
            this.AntNum = this.paren.readF.antParam;
            cb_TagNum.Checked = this.paren.cbTagNum;
            tb_TagNum.Text = this.paren.tbTagNum.ToString();
            cb_TagTime.Checked = this.paren.cbTagTime;
            tb_TagTime.Text = this.paren.tbTagTime.ToString(); ;
            cb_EPC.Checked = this.paren.cbEPC;
            cb_TID.Checked = this.paren.cbTID;
            tb_StatsNum.Text = this.paren.tbStatsNum.ToString();
            tb_StatsTime.Text = this.paren.tbStatsTime.ToString();
            // Set at load time from the localized resources, replacing the text the designer gave
            // these two buttons on toolTip1.
            this.toolTip1.SetToolTip(this.btn_Import, RFID7206.Resource._RC.GetString("Inventory_ImportToolTip"));
            this.toolTip1.SetToolTip(this.btn_Export, RFID7206.Resource._RC.GetString("Inventory_ExportToolTip"));
        }
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void InventoryStats_FormClosed(object sender, FormClosedEventArgs e)
        {
            // isClosed ends AutoRun's outer loop. StopRead clears isRead, which also ends a round
            // in progress and the StartFlush loop. The last line hands reader messages back to the
            // parent's readF.
            this.isClosed = true;
            this.StopRead();
            RFIDReader.DIC_CONNECT[this.paren.ConnID].log = this.paren.readF;
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 开启盘点事件
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            // Reads the controls first so every check below sees current values. An empty box
            // becomes 0 here, and the third check refuses it.
            GetParameter();
            if (isRead)
            {
                //正在盘点
                Program.ShowMessage(RFID7206.Resource._RC.GetString("Inventory_Reading"), this);
                return;
            }
            else if (!cbEPC && !cbTID)
            {
                Program.ShowMessage(RFID7206.Resource._RC.GetString("Inventory_CodeType"), this);
                return;
            }
            else if (tbTagNum == 0 || tbTagTime == 0 || tbStatsNum == 0 || tbStatsTime == 0 || (!cbTagNum && !cbTagTime))
            {
                // Refused when any of the four numbers is 0, or when neither end rule (tag count
                // or tag time) is chosen.
                Program.ShowMessage(RFID7206.Resource._RC.GetString("Inventory_Parameter"), this);
                return;
            }

            // Resets the total timer first. EmptyReadInfo then zeroes the labels, and since isRead
            // is still false it zeroes the total as well. The round data is cleared before the
            // worker starts the reader.
            this.totalRunStart = DateTime.Now;
            this.EmptyReadInfo();
            tagDataList.Clear();
            exportData.Clear();
            // StartRead runs off the UI thread. Once it sets isRead, AutoRun picks the run up
            // within its 50 ms poll, and SaveParameter runs only after StartRead returns.
            ThreadPool.QueueUserWorkItem(delegate
            {
                //开启读取
                this.StartRead();
                this.SaveParameter();
            });
        }
        /// <summary>
        /// 停止盘点事件
        /// </summary>
        private void btn_Stop_Click(object sender, EventArgs e)
        {
            // After the stop, the UI thread sleeps 1.5 s before Start becomes usable again.
            btn_Start.Enabled = false;
            this.StopRead();
            Thread.Sleep(1500);
            btn_Start.Enabled = true;
        }
        /// <summary>
        /// 导出EXCEL事件
        /// </summary>
        private void btn_Export_Click(object sender, EventArgs e)
        {
            ExportExcel("InventoryData");
        }
        /// <summary>
        /// 导入EXCEL事件
        /// </summary>
        private void btn_Import_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            string excelName = "";
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = "c:\\";
                openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                openFileDialog.FilterIndex = 2;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    path = openFileDialog.FileName;
                    excelName = openFileDialog.SafeFileName;
                }
            }
            // When the dialog is cancelled, path stays empty and nothing changes.
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    FileInfo existingFile = new FileInfo(path);
                    if (existingFile.Exists)
                    {
                        using (ExcelPackage package = new ExcelPackage(existingFile))
                        {
                            //获取表格的第一个工作薄
                            ExcelWorksheet worksheet = package.Workbook.Worksheets[1];
                            // When the workbook has no first sheet, the list is cleared and the
                            // format message is shown.
                            if (worksheet == null)
                            {
                                importDataList.Clear();
                                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Inventory_IncorrectFormat")).ShowDialog(this);
                                return;
                            }
                            string cellValue = "";
                            // Row 1 is the header, and the columns are EPC, TID, count and
                            // antenna. Reading stops at the first row whose column A is empty, so
                            // rows after a gap are not read.
                            int row = 2;
                            Tag_Model tag = null;
                            while (true)
                            {
                                tag = new Tag_Model();
                                cellValue = "";
                                if (worksheet.Cells[row, 1].Value != null)
                                {
                                    cellValue = worksheet.Cells[row, 1].Value.ToString();
                                }

                                if (cellValue == "") break;

                                tag.EPC = worksheet.Cells[row, 1].Value == null ? "" : worksheet.Cells[row, 1].Value.ToString();
                                tag.TID = worksheet.Cells[row, 2].Value == null ? "" : worksheet.Cells[row, 2].Value.ToString();

                                // An empty count or antenna cell becomes 0. A value that does not
                                // convert throws, and the catch below then clears the whole list.
                                tag.TotalCount = worksheet.Cells[row, 3].Value == null ? 0 : Convert.ToInt32(worksheet.Cells[row, 3].Value);
                                tag.ANT_NUM = worksheet.Cells[row, 4].Value == null ? 0 : Convert.ToInt32(worksheet.Cells[row, 4].Value);
                                importDataList.Add(tag);
                                row++;
                            }
                        }
                        lb_ExcelName.Text = excelName;
                        lb_ExcelName.Visible = true;
                        // Sets the per-round tag target to the number of rows now in
                        // importDataList, so a round counts as full only when all of them were
                        // seen.
                        tb_TagNum.Text = importDataList.Count.ToString();
                    }
                    else
                    {
                        importDataList.Clear();
                        new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Inventory_IncorrectFormat")).ShowDialog(this);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                    importDataList.Clear();
                    new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "Error(File Exception)").ShowDialog(this);
                    return;
                }
            }
        }
        /// <summary>
        /// TagNum输入限制
        /// </summary>
        private void tb_TagNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space and '.' are dropped, so only whole numbers can be typed. A '-' as the first
            // character is dropped, so negative numbers can't be entered.
            if (e.KeyChar == 32) e.KeyChar = '\0';//空格
            if (e.KeyChar == 46) e.KeyChar = '\0';//小数点
            if (e.KeyChar == 45 && ((QQTextBoxEx)sender).Text.Length == 0) e.KeyChar = '\0';//首位为减号
            // Any other printable key is kept only if the current text with that character added
            // at the end still parses as a double. For example, '12' plus 'a' gives '12a', which
            // fails, so the 'a' is dropped. Backspace and other control keys (below 32) pass
            // through unchanged.
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse(((QQTextBoxEx)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = '\0';//处理非法字符
                }
            }
        }
        /// <summary>
        /// TagTime输入限制
        /// </summary>
        private void tb_TagTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rules as tb_TagNum_KeyPress: no space, no '.', no leading '-'.
            if (e.KeyChar == 32) e.KeyChar = '\0';//空格
            if (e.KeyChar == 46) e.KeyChar = '\0';//小数点
            if (e.KeyChar == 45 && ((QQTextBoxEx)sender).Text.Length == 0) e.KeyChar = '\0';//首位为减号
            // A printable key is kept only if the text with it appended parses as a number.
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse(((QQTextBoxEx)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = '\0';//处理非法字符
                }
            }
        }
        /// <summary>
        /// StatsNum输入限制
        /// </summary>
        private void tb_StatsNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the other number boxes, so the round count stays a non-negative whole
            // number.
            if (e.KeyChar == 32) e.KeyChar = '\0';//空格
            if (e.KeyChar == 46) e.KeyChar = '\0';//小数点
            if (e.KeyChar == 45 && ((QQTextBoxEx)sender).Text.Length == 0) e.KeyChar = '\0';//首位为减号
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse(((QQTextBoxEx)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = '\0';//处理非法字符
                }
            }
        }
        /// <summary>
        /// StatsTime输入限制
        /// </summary>
        private void tb_StatsTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter again, for the pause in ms between rounds.
            if (e.KeyChar == 32) e.KeyChar = '\0';//空格
            if (e.KeyChar == 46) e.KeyChar = '\0';//小数点
            if (e.KeyChar == 45 && ((QQTextBoxEx)sender).Text.Length == 0) e.KeyChar = '\0';//首位为减号
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse(((QQTextBoxEx)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = '\0';//处理非法字符
                }
            }
        }
        /// <summary>
        /// EPC读取方式选择
        /// </summary>
        private void cb_EPC_MouseUp(object sender, MouseEventArgs e)
        {
            // Wired in the designer to the MouseUp of cb_EPC1. It unchecks cb_TID.
            if (this.cb_TID.Checked == true)
            {
                this.cb_TID.Checked = false;
            }
        }
        /// <summary>
        /// TID读取方式选择
        /// </summary>
        private void cb_TID_MouseUp(object sender, MouseEventArgs e)
        {
            // Wired to the MouseUp of cb_TID1. It unchecks cb_EPC.
            if (this.cb_EPC.Checked == true)
            {
                this.cb_EPC.Checked = false;
            }
        }
        /// <summary>
        /// 清空导入文件
        /// </summary>
        private void linlb_emptyFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Emptying the list removes the EPC filter in OutPutTags. tb_TagNum keeps the count
            // the import put there.
            lb_ExcelName.Text = "";
            lb_ExcelName.Visible = false;
            importDataList.Clear();
        }
        #endregion

        #region Loop
        /// <summary>
        /// 运行任务
        /// </summary>
        private void AutoRun()
        {
            // Polls every 50 ms for isRead. A run is one pass of the for loop over tbStatsNum
            // rounds.
            while (!this.isClosed)
            {
                Thread.Sleep(50);
                if (this.isRead)
                {
                    SetrichTextBox("────" + RFID7206.Resource._RC.GetString("Inventory_Start") + "────");
                    // Per-run totals are reset here. longestTime and minimumTime are reseeded by
                    // round 1 in ConsumTimeHandle instead.
                    lbTotalTime = 0;
                    successCount = 0;
                    failCount = 0;
                    //每轮盘点
                    for (int i = 1; i <= tbStatsNum; i++)
                    {
                        // A stop between rounds leaves the loop before the next round, without the
                        // summary.
                        if (!this.isRead) break;
                        // Invoke waits for the UI thread, so thisRunStart and the labels are reset
                        // before the checks below run. The pause in SuspendRead is therefore not
                        // counted in the round time.
                        this.Invoke((MethodInvoker)EmptyReadInfo);
                        lbReadCount = i;
                        //超时判断
                        bool IsCheckout = true;
                        // This loop spins without sleeping until one check ends the round or
                        // isRead turns false.
                        while (IsCheckout)
                        {
                            //标签耗时判断
                            if (cbTagTime)
                            {
                                // The time check runs first. For example, with tbTagTime at 10000,
                                // reaching 10001 ms since thisRunStart ends the round as a loss,
                                // even if the count would also be met.
                                int hadTime = (int)(DateTime.Now - thisRunStart).TotalMilliseconds;
                                if (hadTime > tbTagTime && isRead)
                                {
                                    PrintInfo(lbReadCount);
                                    IsCheckout = false;
                                    failCount += 1;
                                }
                            }
                            //标签数量判断
                            if (cbTagNum && IsCheckout)
                            {
                                // The count comes from the label that RefreshState fills. Text
                                // that does not convert makes the continue below restart the loop
                                // and try again.
                                int readTotal = 0;
                                try
                                {
                                    string thisReadCount = lb_ThisReadCount.Text;
                                    if (!string.IsNullOrEmpty(thisReadCount))
                                    {
                                        readTotal = Convert.ToInt32(thisReadCount);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("错误：" + lb_ThisReadCount.Text + $" 描述：{ex.Message}");
                                    continue;
                                }
                                // The "0" test requires RefreshState to have run since
                                // EmptyReadInfo, so a count left on the label from the last round
                                // cannot end this one.
                                if (readTotal >= tbTagNum && isRead && lb_ThisConsumeTime.Text != "0")
                                {
                                    PrintInfo(lbReadCount);
                                    IsCheckout = false;
                                    successCount = successCount + 1;
                                }
                            }
                            // A manual stop also ends the wait.
                            if (!isRead) IsCheckout = false;
                        }
                        //盘点结束后统计
                        if (i == tbStatsNum)
                        {
                            // Reached after the last round's index. Refresh stops and the summary
                            // is logged.
                            isFlush = false;
                            // For example, 3 full and 2 short rounds give 3/5 = 0.60, rounded to
                            // two places and times 100, which is "60". With no rounds the result
                            // is "0".
                            string accuracyRate = (successCount + failCount) == 0 ? "0" : Convert.ToInt32(Math.Round((decimal)successCount / ((decimal)successCount + failCount), 2) * 100).ToString();
                            SetrichTextBox(RFID7206.Resource._RC.GetString("Inventory_TotalInfo") + " " + lbReadCount + RFID7206.Resource._RC.GetString("Inventory_Second") + "," + RFID7206.Resource._RC.GetString("Inventory_FullCounts") + " " + successCount + RFID7206.Resource._RC.GetString("Inventory_Second") + "," + RFID7206.Resource._RC.GetString("Inventory_LossCounts") + " " + failCount + RFID7206.Resource._RC.GetString("Inventory_Second") + "," + RFID7206.Resource._RC.GetString("Inventory_AccuracyRate") + " " + accuracyRate + "%");
                            // The average uses integer division: 2503 ms over 5 rounds prints 500.
                            SetrichTextBox(RFID7206.Resource._RC.GetString("Inventory_LongestTime") + " " + longestTime + "ms," + RFID7206.Resource._RC.GetString("Inventory_ShortestTime") + " " + minimumTime + "ms," + RFID7206.Resource._RC.GetString("Inventory_AvgTime") + " " + lbTotalTime / tbStatsNum + "ms," + RFID7206.Resource._RC.GetString("Inventory_TotalTime") + " " + lbTotalTime + "ms");
                            // StopRead ends the run, and AutoRun goes back to waiting for isRead.
                            StopRead();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes one round on AutoRun's thread. It logs the round, updates the totals, stores the
        /// export rows, reports missing imported EPCs and clears the round lists, then SuspendRead
        /// pauses and restarts the reader.
        /// </summary>
        private void PrintInfo(int lbReadCount)
        {
            try
            {
                // Waits another 100 ms for reads before the round is logged.
                Thread.Sleep(100);//标签读取时间  
                richTextBox1.BeginInvoke((MethodInvoker)(() => richTextBox1.SelectionFont = new System.Drawing.Font("微软雅黑", 13f)));
                // Clearing isFlush freezes the labels, so the values logged and summed below
                // belong to this round.
                isFlush = false;
                SetrichTextBox(RFID7206.Resource._RC.GetString("Inventory_Round") + lbReadCount + RFID7206.Resource._RC.GetString("Inventory_Second"));
                SetrichTextBox(RFID7206.Resource._RC.GetString("Inventory_Read") + " " + lb_ThisReadCount.Text + " " + RFID7206.Resource._RC.GetString("Inventory_Tag") + "," + RFID7206.Resource._RC.GetString("Inventory_Rate") + " " + lb_ThisRate.Text + "," + RFID7206.Resource._RC.GetString("Inventory_Time") + " " + lb_ThisConsumeTime.Text + "ms");
                string thisConsumeTime = lb_ThisConsumeTime.Text;
                if (!string.IsNullOrEmpty(thisConsumeTime))
                {
                    lbTotalTime += Convert.ToInt32(thisConsumeTime);
                }
                // For example, rounds of 800, 650 and 900 ms leave longestTime at 900 and
                // minimumTime at 650.
                longestTime = ConsumTimeHandle(lbReadCount, longestTime, Convert.ToInt32(thisConsumeTime), 0);
                minimumTime = ConsumTimeHandle(lbReadCount, minimumTime, Convert.ToInt32(thisConsumeTime), 1);
                lock (tagDataList)
                {
                    try
                    {
                        List<Tag_Model> tagDataListClone = new List<Tag_Model>();
                        tagDataListClone = tagDataList;
                        // LinqMappingTag copies each tag into a new TagInfo, so clearing
                        // tagDataList below leaves the stored rows intact.
                        exportData.Add(RFID7206.Resource._RC.GetString("Inventory_Round") + lbReadCount + RFID7206.Resource._RC.GetString("Inventory_Round2"), LinqMappingTag(tagDataListClone));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                GetDeficitEPC();

                SetrichTextBox("────────────");
                // Both lists are emptied so the next round counts from zero before the reader
                // restarts.
                lock (tagList)
                {
                    tagList.Clear();
                }
                lock (tagDataList)
                {
                    tagDataList.Clear();
                }
                SuspendRead();
            }
            catch (Exception ex)
            {
                // The error is shown on the UI thread with BeginInvoke, and the round loop goes
                // on.
                this.BeginInvoke((MethodInvoker)(() => new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "PrintInfoError(" + ex.Message + ")").ShowDialog(this)));
            }
        }

        /// <summary>
        /// Returns thisTime for round 1. After that it returns the larger of lastTime and thisTime
        /// when type is 0, the smaller when type is 1, and 0 for any other type.
        /// </summary>
        private int ConsumTimeHandle(int i, int lastTime, int thisTime, int type)
        {
            int returnTime = 0;
            if (i == 1)
            {
                returnTime = thisTime;
            }
            else
            {
                if(type == 0) returnTime = lastTime > thisTime ? lastTime : thisTime;
                if (type == 1) returnTime = lastTime < thisTime ? lastTime : thisTime;
            }
            return returnTime;
        }

        public delegate void FlushState();

        /// <summary>
        /// Stops the reader and waits tbStatsTime ms on AutoRun's thread. It then restarts the
        /// reader with the same choice of call as StartRead and turns refresh back on.
        /// </summary>
        private void SuspendRead()
        {
            //停止读写器
            this.RFID_OPTION.StopReader(this.ConnID);
            //每次间隔时间
            Thread.Sleep(this.tbStatsTime);
            // Holding lockRead means a StopRead either finishes before this block, and is seen by
            // the isRead check, or runs after it and stops the new read.
            lock (lockRead)
            {
                //如果手动停止读取
                if (!this.isRead) return;
                //获取EPC标签
                if (cbEPC && !cbTID) res = RFIDReader._Tag6C.GetEPC(this.ConnID, this.AntNum, readType, eMatchCode.Discard);
                //获取EPC标签和TID数据
                else if (!cbEPC && cbTID) res = RFIDReader._Tag6C.GetEPC_TID(this.ConnID, this.AntNum, readType, -1, eMatchCode.Discard);
                //获取EPC标签和TID数据
                else if (cbEPC && cbTID) res = RFIDReader._Tag6C.GetEPC_TID(this.ConnID, this.AntNum, readType, -1, eMatchCode.Discard);
                //启动刷新
                isFlush = true;
            }
        }
        #endregion

        #region Other
        /// <summary>
        /// 保存临时变量
        /// </summary>
        private void SaveParameter()
        {
            // Empty boxes are saved as 100, 10000, 5 and 5000, the same values the designer puts
            // in these boxes.
            this.paren.cbTagNum = this.cb_TagNum.Checked;
            this.paren.tbTagNum = Convert.ToInt32((tb_TagNum.Text != "") ? this.tb_TagNum.Text : "100");
            this.paren.cbTagTime = this.cb_TagTime.Checked;
            this.paren.tbTagTime = Convert.ToInt32((tb_TagTime.Text != "") ? this.tb_TagTime.Text : "10000");
            this.paren.cbEPC = this.cb_EPC.Checked;
            this.paren.cbTID = this.cb_TID.Checked;
            this.paren.tbStatsNum = Convert.ToInt32((tb_StatsNum.Text != "") ? this.tb_StatsNum.Text : "5");
            this.paren.tbStatsTime = Convert.ToInt32((tb_StatsTime.Text != "") ? this.tb_StatsTime.Text : "5000");
        }
        /// <summary>
        /// 停止盘点
        /// </summary>
        private void StopRead()
        {
            //线程同步
            lock (lockRead)
            {
                //停止刷新
                this.isFlush = false;
                //修改状态
                if (isRead)
                {
                    // The end marker is logged only when a run was active, so repeated calls log
                    // it once.
                    this.SetrichTextBox("────" + RFID7206.Resource._RC.GetString("Inventory_End") + "────");
                    this.SetrichTextBox("　");
                }
                // Clearing isRead ends AutoRun's round, ends the StartFlush loop and makes
                // OutPutTags ignore further tags.
                this.isRead = false;
                this.tagList.Clear();
                //停止读写器
                this.RFID_OPTION.StopReader(this.ConnID);
                //已关闭盘点
                this.BeginInvoke((MethodInvoker)this.ParameterEnabled_Open);
            }
        }
        /// <summary>
        /// 开始盘点
        /// </summary>
        private void StartRead()
        {
            //线程同步
            lock (lockRead)
            {
                // When already reading, no new call is made and the flags are simply set again.
                // EPC alone uses GetEPC, and TID, alone or with EPC, uses GetEPC_TID.
                if (!this.isRead)
                {
                    //获取EPC标签
                    if (cbEPC && !cbTID) res = RFIDReader._Tag6C.GetEPC(this.ConnID, this.AntNum, readType, eMatchCode.Discard);
                    //获取EPC标签和TID数据
                    else if (!cbEPC && cbTID) res = RFIDReader._Tag6C.GetEPC_TID(this.ConnID, this.AntNum, readType, -1, eMatchCode.Discard);
                    //获取EPC标签和TID数据
                    else if (cbEPC && cbTID) res = RFIDReader._Tag6C.GetEPC_TID(this.ConnID, this.AntNum, readType, -1, eMatchCode.Discard);
                    //读取失败原因
                    if (res != 0)
                    {
                        // On failure isRead stays false, so AutoRun never starts a run.
                        this.BeginInvoke((MethodInvoker)(() => new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "Error(" + res + ")").ShowDialog(this)));
                        return;
                    }
                }

                //修改变量值
                this.isRead = true;
                // StartFlush returns at once unless isRead is true, so these flags must be set
                // before it is called.
                this.isFlush = true;
                //打开盘点
                this.BeginInvoke((MethodInvoker)this.ParameterEnabled_Close);
                //开启刷新
                this.StartFlush();
            }
        }
        /// <summary>
        /// 开启刷新线程
        /// </summary>
        public void StartFlush()
        {
            if (!this.isRead) return;
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                long count = 0;
                while (this.isRead)
                {
                    // RefreshState runs on every second 50 ms tick, about every 100 ms. Invoke
                    // blocks this thread until the UI has run it.
                    if (count % 2 == 0)
                    {
                        this.Invoke((MethodInvoker)this.RefreshState);
                    }
                    count++;
                    System.Threading.Thread.Sleep(50);
                }
            }, new object());
        }
        public void RefreshState()
        {
            TimeSpan totalTimeSpan = DateTime.Now - totalRunStart;
            int totalMs = (int)totalTimeSpan.TotalMilliseconds;
            lb_TotalTime.Text = (totalMs).ToString();
            // The total time is always updated. The round counters change only while isFlush is
            // set.
            if (!isFlush) return;
            try
            {
                //当前读取次数
                lb_ReadCount.Text = lbReadCount.ToString();
                //单轮读到标签
                lb_ThisReadCount.Text = tagList.Count.ToString();
                // For example, 37 tags with a target of 100 give 0.37, shown as "37%". 2 tags with
                // a target of 3 give 0.67, shown as "67%".
                lb_ThisRate.Text = Convert.ToInt32(Math.Round((decimal)tagList.Count / tbTagNum, 2) * 100) + "%";
                this.lbThisRate = this.lb_ThisRate.Text;
                TimeSpan timeSpan = DateTime.Now - thisRunStart;
                int thisRoundMs = (int)timeSpan.TotalMilliseconds;
                // The round time is measured from thisRunStart, which EmptyReadInfo sets.
                lb_ThisConsumeTime.Text = (thisRoundMs).ToString();
                this.lbThisConsumeTime = thisRoundMs;
            }
            catch (Exception ex)
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "RefreshError(" + ex.Message + ")").ShowDialog(this);
            }
        }

        /// <summary>
        /// 窗体日志打印
        /// </summary>
        private void SetrichTextBox(string value)
        {
            // Each call queues the line on the UI thread with BeginInvoke, so lines keep the order
            // of the calls. Worker threads can call it without waiting on the UI.
            this.richTextBox1.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                // Once the box holds more than 10000 lines, it is emptied before the new line is
                // added.
                if (richTextBox1.Lines.Length > 10000)
                {
                    richTextBox1.Clear();
                }
                this.richTextBox1.Focus();//获取焦点
                this.richTextBox1.Select(richTextBox1.TextLength, 0);//光标定位到文本最后
                this.richTextBox1.ScrollToCaret();//滚动到光标处
                this.richTextBox1.AppendText(value + Environment.NewLine);
            }));
        }
        /// <summary>
        /// 窗体日志打印
        /// </summary>
        private void WriteMsgToForm(string msg)
        {
            if (this.tb_ReadMsg.InvokeRequired)
            {
                this.tb_ReadMsg.BeginInvoke(new WriteDebug(WriteMsgToForm), new object[] { msg });
            }
            else
            {
                if (nowMessageCount >= 10000)
                {
                    nowMessageCount = 0;
                    this.tb_ReadMsg.Clear();
                }
                tb_ReadMsg.AppendText(msg + Environment.NewLine);
                nowMessageCount++;
            }
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        private void GetParameter()
        {
            this.cbTagNum = cb_TagNum.Checked;
            // Empty text becomes 0 here, unlike the defaults in SaveParameter, so that
            // btn_Start_Click can refuse it.
            this.tbTagNum = Convert.ToInt32((tb_TagNum.Text != "") ? this.tb_TagNum.Text : "0");
            this.cbTagTime = cb_TagTime.Checked;
            this.tbTagTime = Convert.ToInt32((tb_TagTime.Text != "") ? this.tb_TagTime.Text : "0");
            this.cbEPC = cb_EPC.Checked;
            this.cbTID = cb_TID.Checked;
            this.tbStatsNum = Convert.ToInt32((tb_StatsNum.Text != "") ? this.tb_StatsNum.Text : "0");
            this.tbStatsTime = Convert.ToInt32((tb_StatsTime.Text != "") ? this.tb_StatsTime.Text : "0");
        }
        /// <summary>
        /// 清空盘点信息
        /// </summary>
        private void EmptyReadInfo()
        {
            // Restarting thisRunStart begins the round timer that the time check in AutoRun and
            // RefreshState measure against.
            thisRunStart = DateTime.Now;
            lbReadCount = 0;
            lb_ReadCount.Text = "0";
            lbThisReadCount = 0;
            lb_ThisReadCount.Text = "0";
            lbThisRate = "";
            lb_ThisRate.Text = "0%";
            lbThisConsumeTime = 0;
            lb_ThisConsumeTime.Text = "0";
            // During a run the total is kept, so it covers all rounds.
            if (!isRead)
            {
                lbTotalTime = 0;
                lb_TotalTime.Text = "0";
            }
        }
        /// <summary>
        /// 参数关闭
        /// </summary>
        private void ParameterEnabled_Close()
        {
            // Disables the number boxes, the code choice, import and export while a run is active.
            // ParameterEnabled_Open reverses it.
            this.tb_TagNum.Enabled = false;
            this.tb_TagTime.Enabled = false;
            this.cb_EPC.Enabled = false;
            this.cb_TID.Enabled = false;
            this.tb_StatsNum.Enabled = false;
            this.tb_StatsTime.Enabled = false;
            this.btn_Import.Enabled = false;
            this.btn_Export.Enabled = false;
        }
        /// <summary>
        /// 参数开启
        /// </summary>
        private void ParameterEnabled_Open()
        {
            this.tb_TagNum.Enabled = true;
            this.tb_TagTime.Enabled = true;
            this.cb_EPC.Enabled = true;
            this.cb_TID.Enabled = true;
            this.tb_StatsNum.Enabled = true;
            this.tb_StatsTime.Enabled = true;
            this.btn_Import.Enabled = true;
            this.btn_Export.Enabled = true;
        }
        /// <summary>
        /// Linq分组连表查询
        /// </summary>
        private List<TagInfo> LinqMappingTag(List<Tag_Model> tagList)
        {
            List<TagInfo> tagInfoList = new List<TagInfo>();
            // The join is against the list being built, which is still empty, so each group is
            // empty and DefaultIfEmpty supplies one placeholder. The result is one TagInfo per
            // input tag, in input order, with count and antenna as text.
            tagInfoList = (from a in tagList
                           join b in tagInfoList on a.EPC equals b.EPC into ab
                           select new { a, ab }).SelectMany(a => a.ab.DefaultIfEmpty(new TagInfo()), (a, ba) =>
                           new TagInfo
                           {
                               EPC = a.a.EPC,
                               TID = a.a.TID,
                               TotalCount = a.a.TotalCount.ToString(),
                               Ant = a.a.ANT_NUM.ToString(),
                           }).ToList();
            return tagInfoList;
        }
        /// <summary>
        /// 获取匹配不到的EPC
        /// </summary>
        private void GetDeficitEPC()
        {
            List<Tag_Model> deficitEPC = new List<Tag_Model>();
            Tag_Model tag = null;
            // Each imported EPC not found in this round's tagList is collected. The loop runs over
            // a copy of the import list.
            foreach (Tag_Model data in importDataList.ToArray())
            {
                tag = tagList.Where(x => x.EPC == data.EPC).FirstOrDefault();
                if (tag == null)
                {
                    deficitEPC.Add(data);
                }
            }
            if (deficitEPC.Count > 0)
            {
                // Each colour change is queued on the UI thread just before its line, and
                // BeginInvoke keeps the pair in order.
                this.richTextBox1.BeginInvoke((MethodInvoker)(() => this.richTextBox1.SelectionColor = System.Drawing.Color.DarkOrange));
                this.SetrichTextBox(RFID7206.Resource._RC.GetString("Inventory_Loss"));
                foreach (var item in deficitEPC.ToArray())
                {
                    this.richTextBox1.BeginInvoke((MethodInvoker)(() => this.richTextBox1.SelectionColor = System.Drawing.Color.DarkOrange));
                    this.SetrichTextBox(item.EPC);
                }
            }
        }
        /// <summary>
        /// 导出EXCEL方法
        /// </summary>
        private void  ExportExcel(string fileName)
        {
            try
            {
                // .xls is the default. A .xlsx path gets the other workbook type below.
                string fileExtension = ".xls";//文件格式
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.DefaultExt = fileExtension;
                saveFileDialog.Filter = "Excel File|*.xls|Excel File|*.xlsx";
                saveFileDialog.FileName = fileName;
                DialogResult result = saveFileDialog.ShowDialog(this); //触发导出文件弹窗
                this.Focus();

                string path = saveFileDialog.FileName;
                // A path that is not a full path is treated the same as Cancel.
                if (!System.IO.Path.IsPathRooted(path) || result == DialogResult.Cancel) return; //被点了取消

                IWorkbook workbook = null;
                ISheet sheetSYS = null;
                int n = 0;
                // Each round's key becomes one sheet. When exportData is empty no workbook is
                // created, and the Write below ends in the export-failed message.
                foreach (KeyValuePair<string, List<TagInfo>> invData in exportData.ToArray())
                {
                    //（1）加载sheetItem并指定其名字
                    if (n == 0)
                    {
                        // The workbook is created with the first sheet: XSSF for a .xlsx path,
                        // HSSF for any other path.
                        workbook = path.EndsWith(".xlsx") ? (IWorkbook)new NPOI.XSSF.UserModel.XSSFWorkbook() : new HSSFWorkbook();
                        sheetSYS = workbook.CreateSheet(invData.Key.ToString()); 
                    }
                    else
                    {
                        sheetSYS = workbook.CreateSheet(invData.Key.ToString());
                    }
                    //（2）表头设置
                    IRow rowHead = sheetSYS.CreateRow(0);
                    rowHead.CreateCell(0).SetCellValue(RFID7206.Resource._RC.GetString("import_EPC"));
                    rowHead.CreateCell(1).SetCellValue(RFID7206.Resource._RC.GetString("import_TID"));
                    rowHead.CreateCell(2).SetCellValue(RFID7206.Resource._RC.GetString("import_TotalCount"));
                    rowHead.CreateCell(3).SetCellValue(RFID7206.Resource._RC.GetString("import_Antenna"));
                    int i = 1;  //预留第0行用于表头数据输出
                    foreach (TagInfo row in invData.Value.ToArray())
                    {
                        IRow rowMid = sheetSYS.CreateRow(i);
                        rowMid.CreateCell(0).SetCellValue(row.EPC);
                        rowMid.CreateCell(1).SetCellValue(row.TID);
                        rowMid.CreateCell(2).SetCellValue(row.TotalCount);
                        rowMid.CreateCell(3).SetCellValue(row.Ant);
                        // DoEvents lets the window process messages while a large sheet is being
                        // filled.
                        System.Windows.Forms.Application.DoEvents();
                        i++;
                    }
                    n++;
                }
                //（3）将表格数据加在Excel中  
                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    // FileMode.Create replaces any existing file at the path.
                    workbook.Write(stream); //写入
                }
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Inventory_ExportSuccess")).ShowDialog(this);
            }
            catch (Exception ex)
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Inventory_ExportFailed") + ex.Message).ShowDialog(this);
                return;
            }
        }
        #endregion

        #region IAsynchronousMessage 接口
        /// <summary>
        /// 打印信息
        /// </summary>
        public void WriteDebugMsg(string msg)
        {
            // Debug messages from the reader are forwarded to the parent form's log.
            this.paren.WriteDebugMsg(msg);
        }
        /// <summary>
        /// 写日志文件
        /// </summary>
        public void WriteLog(string msg)
        {
        }
        /// <summary>
        /// 正在连接串口
        /// </summary>
        public void PortConnecting(string connID) { }
        /// <summary>
        /// 正在关闭串口
        /// </summary>
        public void PortClosing(string connID) { }
        /// <summary>
        /// 实时输出标签
        /// </summary>
        public void OutPutTags(Tag_Model tag)
        {
            // Tags are dropped while no run is active, and so are reports with a non-zero Result.
            if (!isRead) return;
            if (tag == null || tag.Result != 0) return;
            //去重
            lock (tagList)
            {
                // Once the round holds tbTagNum distinct tags, further reads are ignored, repeat
                // counts included.
                if (tagList.Count == tbTagNum) return;
                //按导入列表过滤
                try
                {
                    // With an import list, only EPCs in that list are counted.
                    if (importDataList.Count > 0)
                    {
                        Tag_Model ret = importDataList.Where(x => x.EPC == tag.EPC).FirstOrDefault();
                        if (ret == null) return;
                    }
                    // Tags are distinct by EPC, TID and antenna together, so the same EPC seen on
                    // two antennas counts twice.
                    int num = tagList.Where(x => x.EPC == tag.EPC && x.TID == tag.TID && x.ANT_NUM == tag.ANT_NUM).Count();
                    if (num == 0)
                    {
                        tagList.Add(tag);
                        lbThisReadCount = tagList.Count;
                    }

                    Tag_Model retData = tagDataList.Where(x => x.EPC == tag.EPC && x.TID == tag.TID && x.ANT_NUM == tag.ANT_NUM).FirstOrDefault();
                    // tagDataList gets a new entry only while it is shorter than tagList. A repeat
                    // of a known key raises its TotalCount instead.
                    if (retData == null && tagDataList.Count < tagList.Count)
                    {
                        tagDataList.Add(tag);
                    }
                    else retData.TotalCount += 1;
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// 盘点标签结束
        /// </summary>
        public void OutPutTagsOver() { }
        /// <summary>
        /// GPI变化
        /// </summary>
        public void GPIControlMsg(GPI_Model gpi_model) { }
        /// <summary>
        /// 事件上传
        /// </summary>
        public void EventUpload(CallBackEnum type, object param) { }
        public void CameraMsg(Camera_Model camera_model) { }
        #endregion
    }
}
