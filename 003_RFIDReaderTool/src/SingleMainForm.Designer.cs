using System.Drawing;
using System.Windows.Forms;
using RFID7206.Resource;

namespace RFIDReaderTool
{
    partial class SingleMainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private Panel pl_Conn;
        private Label lb_Address;
        private TextBox tb_Address;
        private Button btn_Connect;
        private Button btn_NetSetting;
        private Label lb_State;
        private TabControl tc_Main;
        private TabPage tp_Read;
        private TabPage tp_App;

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
            this.pl_Conn = new Panel();
            this.lb_Address = new Label();
            this.tb_Address = new TextBox();
            this.btn_Connect = new Button();
            this.btn_NetSetting = new Button();
            this.lb_State = new Label();
            this.tc_Main = new TabControl();
            this.tp_Read = new TabPage();
            this.tp_App = new TabPage();
            this.pl_Conn.SuspendLayout();
            this.tc_Main.SuspendLayout();
            this.SuspendLayout();

            this.lb_Address.AutoSize = true;
            this.lb_Address.Location = new Point(10, 14);
            this.lb_Address.Text = _RC.GetString("Main_Reader");

            this.tb_Address.Location = new Point(110, 10);
            this.tb_Address.Width = 180;

            this.btn_Connect.Location = new Point(300, 7);
            this.btn_Connect.Size = new Size(100, 28);
            this.btn_Connect.Click += this.btn_Connect_Click;

            this.btn_NetSetting.Location = new Point(410, 7);
            this.btn_NetSetting.Size = new Size(130, 28);
            this.btn_NetSetting.Text = _RC.GetString("Main_NetSetting");
            this.btn_NetSetting.Click += this.btn_NetSetting_Click;

            this.lb_State.AutoSize = true;
            this.lb_State.Location = new Point(555, 14);

            this.pl_Conn.Dock = DockStyle.Top;
            this.pl_Conn.Height = 44;
            this.pl_Conn.Controls.AddRange(new Control[] { this.lb_Address, this.tb_Address, this.btn_Connect, this.btn_NetSetting, this.lb_State });

            this.tp_Read.Text = _RC.GetString("Main_TabRead");
            this.tp_App.Text = _RC.GetString("Main_TabApp");
            this.tc_Main.Dock = DockStyle.Fill;
            this.tc_Main.TabPages.Add(this.tp_Read);
            this.tc_Main.TabPages.Add(this.tp_App);

            this.ClientSize = new Size(860, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = _RC.GetString("Main_Title");
            this.Controls.Add(this.tc_Main);
            this.Controls.Add(this.pl_Conn);
            this.pl_Conn.ResumeLayout(false);
            this.pl_Conn.PerformLayout();
            this.tc_Main.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
