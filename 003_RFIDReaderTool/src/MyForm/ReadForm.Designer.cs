using System.Drawing;
using System.Windows.Forms;
using RFID7206.Resource;

namespace RFIDReaderTool.MyForm
{
    partial class ReadForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private Panel pl_Tool;
        private Label lb_Ant;
        private ComboBox cb_Ant;
        private Button btn_Start;
        private Button btn_Stop;
        private Button btn_Clear;
        private ListView lv_Tags;
        private TextBox tb_Log;
        private Splitter splitter1;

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
            this.pl_Tool = new Panel();
            this.lb_Ant = new Label();
            this.cb_Ant = new ComboBox();
            this.btn_Start = new Button();
            this.btn_Stop = new Button();
            this.btn_Clear = new Button();
            this.lv_Tags = new ListView();
            this.tb_Log = new TextBox();
            this.splitter1 = new Splitter();
            this.pl_Tool.SuspendLayout();
            this.SuspendLayout();

            this.lb_Ant.AutoSize = true;
            this.lb_Ant.Location = new Point(8, 12);
            this.lb_Ant.Text = _RC.GetString("Read_Antenna");

            this.cb_Ant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_Ant.Location = new Point(80, 8);
            this.cb_Ant.Width = 60;
            this.cb_Ant.SelectedIndexChanged += this.cb_Ant_SelectedIndexChanged;

            this.btn_Start.Location = new Point(160, 6);
            this.btn_Start.Size = new Size(90, 28);
            this.btn_Start.Text = _RC.GetString("Read_Start");
            this.btn_Start.Click += this.btn_Start_Click;

            this.btn_Stop.Location = new Point(260, 6);
            this.btn_Stop.Size = new Size(90, 28);
            this.btn_Stop.Text = _RC.GetString("Read_Stop");
            this.btn_Stop.Click += this.btn_Stop_Click;

            this.btn_Clear.Location = new Point(360, 6);
            this.btn_Clear.Size = new Size(90, 28);
            this.btn_Clear.Text = _RC.GetString("Read_Clear");
            this.btn_Clear.Click += this.btn_Clear_Click;

            this.pl_Tool.Dock = DockStyle.Top;
            this.pl_Tool.Height = 40;
            this.pl_Tool.Controls.AddRange(new Control[] { this.lb_Ant, this.cb_Ant, this.btn_Start, this.btn_Stop, this.btn_Clear });

            this.lv_Tags.Dock = DockStyle.Fill;
            this.lv_Tags.View = View.Details;
            this.lv_Tags.FullRowSelect = true;
            this.lv_Tags.GridLines = true;
            this.lv_Tags.Columns.Add(_RC.GetString("import_EPC"), 300);
            this.lv_Tags.Columns.Add(_RC.GetString("import_Antenna"), 70);
            this.lv_Tags.Columns.Add(_RC.GetString("import_TotalCount"), 80);

            this.splitter1.Dock = DockStyle.Bottom;

            this.tb_Log.Dock = DockStyle.Bottom;
            this.tb_Log.Height = 120;
            this.tb_Log.Multiline = true;
            this.tb_Log.ReadOnly = true;
            this.tb_Log.ScrollBars = ScrollBars.Vertical;

            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Text = _RC.GetString("Main_TabRead");
            this.Controls.Add(this.lv_Tags);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tb_Log);
            this.Controls.Add(this.pl_Tool);
            this.pl_Tool.ResumeLayout(false);
            this.pl_Tool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
