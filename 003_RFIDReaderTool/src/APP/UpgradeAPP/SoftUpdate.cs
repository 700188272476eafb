using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.UpgradeAPP
{
    /// <summary>
    /// 软件升级
    /// Upgrade of the reader's application, baseband and chip firmware. The chosen file goes to
    /// the reader in packets of at most 1000 bytes (the frames' limit) on a worker thread.
    /// Packets count from 0 and the last one carries the index FFFFFFFF, as in the reader's other
    /// paged transfers; each reply is "index|status" and anything but the packet's own index with
    /// status 0 stops the upload. The form can't be closed while an upload runs.
    /// </summary>
    public partial class SoftUpdate : SubBaseForm
    {
        private const int PacketSize = 1000;
        private Thread worker;

        public SoftUpdate(string connID)
        {
            InitializeComponent();
            UpdateIcon();
            this.ConnID = connID;
            this.Text = _RC.GetString("App_SoftUpdate");
            this.cbo_Type.SelectedIndex = 0;
        }

        /// <summary>
        /// 选择文件事件
        /// </summary>
        private void btn_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                tb_File.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// 开始升级事件
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            string path = tb_File.Text.Trim();
            if (path == "" || !File.Exists(path))
            {
                Program.ShowMessage(_RC.GetString("App_SelectFile"), this);
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            int part = cbo_Type.SelectedIndex;
            btn_Start.Enabled = false;
            progressBar1.Value = 0;
            progressBar1.Maximum = Math.Max(1, (data.Length + PacketSize - 1) / PacketSize);
            lb_Result.Text = _RC.GetString("Upgrade_Running");
            worker = new Thread(() => Upload(part, data));
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// 上传升级文件
        /// Sends the file; part 0 is the application, 1 the baseband, 2 the chip firmware.
        /// </summary>
        private void Upload(int part, byte[] data)
        {
            Upgrade_Option upgrade = new Upgrade_Option();
            int count = Math.Max(1, (data.Length + PacketSize - 1) / PacketSize);
            string result = _RC.GetString("Upgrade_Success");
            for (int i = 0; i < count; i++)
            {
                byte[] packet = new byte[Math.Min(PacketSize, data.Length - i * PacketSize)];
                Array.Copy(data, i * PacketSize, packet, 0, packet.Length);
                uint index = i == count - 1 ? 0xFFFFFFFF : (uint)i;
                string reply = part == 0 ? upgrade.UpdateApplication(ConnID, index, packet)
                    : part == 1 ? upgrade.UpdateBaseBand(ConnID, index, packet)
                    : upgrade.UpdateChipFirmware(ConnID, index, packet);
                if (reply != index + "|0")
                {
                    result = _RC.GetString("Upgrade_Failed") + (i + 1) + ": " + reply;
                    break;
                }
                int done = i + 1;
                this.BeginInvoke((Action)(() => progressBar1.Value = done));
            }
            this.BeginInvoke((Action)(() =>
            {
                lb_Result.Text = result;
                btn_Start.Enabled = true;
            }));
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (worker != null && worker.IsAlive)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
