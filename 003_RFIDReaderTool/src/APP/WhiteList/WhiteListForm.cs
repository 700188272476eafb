using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderAPI.MyHelper;
using RFIDReaderTool.Helper;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.WhiteList
{
    /// <summary>
    /// 白名单
    /// The reader's white list. A list of employees (EmployeesModel) or vehicles (CarNumModel) is
    /// imported from an Excel file, its columns in the order of the model's properties under a
    /// header row, and shown in the grid. Load sends the tag data of every record (EmpNo or
    /// TagEPC, hexadecimal) to the reader with LoadWhiteList, in packets of at most 1000 bytes
    /// of entries {length (1 byte), data}. Packets count from 0 and the last one carries the
    /// index FFFFFFFF, as in the reader's other paged transfers; each reply is "index|status"
    /// and status 0 is OK. "Tag action" opens WriteListSetting, what the reader does on a listed tag.
    /// </summary>
    public partial class WhiteListForm : SubBaseForm
    {
        private SingleMainForm singF;
        /// <summary>
        /// 名单记录
        /// The records shown in the grid (EmployeesModel or CarNumModel).
        /// </summary>
        private List<object> records = new List<object>();

        public WhiteListForm(SingleMainForm singF)
        {
            InitializeComponent();
            UpdateIcon();
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = _RC.GetString("App_WhiteList");
            this.cbo_Type.SelectedIndex = 0;
        }

        /// <summary>
        /// 选择文件事件
        /// </summary>
        private void btn_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel|*.xls;*.xlsx";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                tb_File.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// 导入名单事件
        /// </summary>
        private void btn_Import_Click(object sender, EventArgs e)
        {
            string path = tb_File.Text.Trim();
            if (path == "" || !File.Exists(path))
            {
                Program.ShowMessage(_RC.GetString("App_SelectFile"), this);
                return;
            }
            DataTable table;
            using (ExcelDataTableConverter converter = new ExcelDataTableConverter(path))
            {
                table = converter.ExcelToDataTable(null, true);
            }
            if (table == null)
            {
                Program.ShowMessage(_RC.GetString("Inventory_IncorrectFormat"), this);
                return;
            }
            Type type = cbo_Type.SelectedIndex == 0 ? typeof(EmployeesModel) : typeof(CarNumModel);
            PropertyInfo[] fields = type.GetProperties();
            records = new List<object>();
            foreach (DataRow row in table.Rows)
            {
                object record = Activator.CreateInstance(type);
                for (int i = 0; i < fields.Length && i < table.Columns.Count; i++)
                {
                    string text = row[i] as string;
                    int number;
                    if (fields[i].PropertyType == typeof(string))
                        fields[i].SetValue(record, text, null);
                    else if (int.TryParse(text, out number))
                        fields[i].SetValue(record, number, null);
                }
                records.Add(record);
            }
            dgv_List.DataSource = null;
            dgv_List.DataSource = records;
            lb_Result.Text = _RC.GetString("WhiteList_Imported") + records.Count;
        }

        /// <summary>
        /// 标签数据
        /// The tag data of a record: the employee number or the vehicle tag's EPC.
        /// </summary>
        private static string TagData(object record)
        {
            EmployeesModel employee = record as EmployeesModel;
            return employee != null ? employee.EmpNo : ((CarNumModel)record).TagEPC;
        }

        /// <summary>
        /// 下载名单事件
        /// </summary>
        private void btn_Load_Click(object sender, EventArgs e)
        {
            if (records.Count == 0)
            {
                Program.ShowMessage(_RC.GetString("WhiteList_Empty"), this);
                return;
            }
            List<byte[]> packets = new List<byte[]>();
            List<byte> packet = new List<byte>();
            for (int i = 0; i < records.Count; i++)
            {
                string data = TagData(records[i]) ?? "";
                byte[] bytes = null;
                try
                {
                    bytes = data.Trim() == "" ? null : MyString.StringToByte(data.Trim());
                }
                catch (FormatException)
                {
                }
                if (bytes == null || bytes.Length > 255)
                {
                    Program.ShowMessage(_RC.GetString("WhiteList_NotHex") + (i + 1) + ": " + data, this);
                    return;
                }
                if (packet.Count + 1 + bytes.Length > 1000)
                {
                    packets.Add(packet.ToArray());
                    packet.Clear();
                }
                packet.Add((byte)bytes.Length);
                packet.AddRange(bytes);
            }
            packets.Add(packet.ToArray());

            this.Cursor = Cursors.WaitCursor;
            string result = "";
            for (int i = 0; i < packets.Count; i++)
            {
                uint index = i == packets.Count - 1 ? 0xFFFFFFFF : (uint)i;
                string reply = RFIDReader._ReaderConfig.LoadWhiteList(ConnID, index, packets[i]);
                if (reply != index + "|0")
                {
                    result = _RC.GetString("WhiteList_Failed") + reply;
                    break;
                }
            }
            this.Cursor = Cursors.Default;
            lb_Result.Text = result != "" ? result : _RC.GetString("WhiteList_Loaded") + records.Count;
        }

        /// <summary>
        /// 标签动作设置事件
        /// </summary>
        private void btn_Setting_Click(object sender, EventArgs e)
        {
            new WriteListSetting(ConnID).ShowDialog(this);
        }
    }
}
