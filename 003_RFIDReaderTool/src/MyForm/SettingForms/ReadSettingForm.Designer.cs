using System.Drawing;
using System.Windows.Forms;
using RFID7206.Resource;

namespace RFIDReaderTool.MyForm.SettingForms
{
    partial class ReadSettingForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private TextBox tb_ip;
        private TextBox tb_mask;
        private TextBox tb_gateway;
        private TextBox tb_dns;
        private Button btn_Get;
        private Button btn_IPv6;
        private Button btn_Set;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tb_ip = new TextBox();
            this.tb_mask = new TextBox();
            this.tb_gateway = new TextBox();
            this.tb_dns = new TextBox();
            this.btn_Get = new Button();
            this.btn_IPv6 = new Button();
            this.btn_Set = new Button();
            this.SuspendLayout();

            string[] labels = { "Net_IP", "Net_Mask", "Net_Gateway", "Net_DNS" };
            TextBox[] boxes = { this.tb_ip, this.tb_mask, this.tb_gateway, this.tb_dns };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(30, 62 + i * 40);
                label.Text = _RC.GetString(labels[i]);
                boxes[i].Location = new Point(140, 58 + i * 40);
                boxes[i].Width = 200;
                this.Controls.Add(label);
                this.Controls.Add(boxes[i]);
            }

            this.btn_Get.Location = new Point(30, 230);
            this.btn_Get.Size = new Size(90, 30);
            this.btn_Get.Text = _RC.GetString("Get");
            this.btn_Get.Click += this.btn_Get_Click;

            this.btn_IPv6.Location = new Point(140, 230);
            this.btn_IPv6.Size = new Size(90, 30);
            this.btn_IPv6.Text = _RC.GetString("Net_IPv6");
            this.btn_IPv6.Click += this.btn_IPv6_Click;

            this.btn_Set.Location = new Point(250, 230);
            this.btn_Set.Size = new Size(90, 30);
            this.btn_Set.Text = _RC.GetString("Net_Set");
            this.btn_Set.Click += this.btn_Set_Click;

            this.ClientSize = new Size(380, 285);
            this.Text = _RC.GetString("Main_NetSetting");
            this.Controls.Add(this.btn_Get);
            this.Controls.Add(this.btn_IPv6);
            this.Controls.Add(this.btn_Set);
            this.Load += this.ReadSettingForm_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
