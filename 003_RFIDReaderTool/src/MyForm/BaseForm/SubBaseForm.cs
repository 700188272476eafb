using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.BaseForm
{
    /// <summary>
    /// 子窗体基类
    /// Base of the tool's dialogs: a borderless form whose title bar is the panel pl_title, with
    /// the title in lb_FormTitle and a close button at its right end. Dragging the title bar
    /// moves the form. A derived form lays out pl_title and lb_FormTitle from its own resources;
    /// when only one of Text and lb_FormTitle.Text is set, Load copies it to the other.
    /// </summary>
    public class SubBaseForm : BaseForms
    {
        protected Panel pl_title;
        protected Label lb_FormTitle;
        private Label lb_Close;
        private Point dragStart;

        /// <summary>
        /// 设备标识
        /// Key of the reader connection in RFIDReader.DIC_CONNECT.
        /// </summary>
        public string ConnID { get; set; }

        /// <summary>
        /// 频段列表
        /// The frequency regions in the reader's code order: item i is region code i and bit i of
        /// the region mask (see Reader.GetRF and ReaderConfig.InitDIC_RF).
        /// </summary>
        protected List<string> DIC_RANGE = new List<string>()
        {
            "GB 920~925MHz",
            "GB 840~845MHz",
            "GB 840~845MHz & 920~925MHz",
            "FCC 902~928MHz",
            "ETSI 866~868MHz",
            "JP 916~921MHz",
            "TW 922~927MHz",
            "ID 923~925MHz",
            "RUS 866~867MHz",
            "GB/T 920~925MHz",
            "Korea 917.1~923.3MHz",
            "BRA 902~907MHz & 915~928MHz",
            "MY 919~923MHz",
            "LKA 920~924MHz"
        };

        public SubBaseForm()
        {
            this.pl_title = new Panel();
            this.lb_FormTitle = new Label();
            this.lb_Close = new Label();
            this.pl_title.SuspendLayout();
            this.SuspendLayout();

            this.lb_FormTitle.AutoSize = true;
            this.lb_FormTitle.BackColor = Color.Transparent;
            this.lb_FormTitle.ForeColor = Color.White;
            this.lb_FormTitle.Font = new Font(SystemFonts.DefaultFont.FontFamily, 10.5F, FontStyle.Bold);
            this.lb_FormTitle.Location = new Point(10, 8);
            this.lb_FormTitle.Name = "lb_FormTitle";
            this.lb_FormTitle.MouseDown += Title_MouseDown;
            this.lb_FormTitle.MouseMove += Title_MouseMove;

            this.lb_Close.Dock = DockStyle.Right;
            this.lb_Close.Width = 34;
            this.lb_Close.Text = "×";
            this.lb_Close.TextAlign = ContentAlignment.MiddleCenter;
            this.lb_Close.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F);
            this.lb_Close.ForeColor = Color.White;
            this.lb_Close.Cursor = Cursors.Hand;
            this.lb_Close.Name = "lb_Close";
            this.lb_Close.Click += (s, e) => this.Close();

            this.pl_title.BackColor = Color.FromArgb(71, 137, 201);
            this.pl_title.Dock = DockStyle.Top;
            this.pl_title.Height = 34;
            this.pl_title.Name = "pl_title";
            this.pl_title.Controls.Add(this.lb_FormTitle);
            this.pl_title.Controls.Add(this.lb_Close);
            this.pl_title.MouseDown += Title_MouseDown;
            this.pl_title.MouseMove += Title_MouseMove;

            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.pl_title);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 更新窗体图标
        /// Sets the window icon to the tool's logo.
        /// </summary>
        protected void UpdateIcon()
        {
            this.Icon = RFIDReaderTool.Properties.Resources.logo32;
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (string.IsNullOrEmpty(lb_FormTitle.Text))
            {
                lb_FormTitle.Text = this.Text;
            }
            else if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = lb_FormTitle.Text;
            }
            // Keep the close button on top of whatever the derived form put in the title bar.
            lb_Close.BringToFront();
            // A dialog shown without an owner has no parent to centre on.
            if (this.Owner == null && this.StartPosition == FormStartPosition.CenterParent)
            {
                this.CenterToScreen();
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 窗体绘制事件
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A borderless form gets a thin frame so that it stands out from what lies behind it.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, pl_title.BackColor, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 标题栏鼠标按下事件
        /// </summary>
        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragStart = Control.MousePosition;
            }
        }

        /// <summary>
        /// 标题栏拖动事件
        /// </summary>
        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point now = Control.MousePosition;
                this.Location = new Point(this.Left + now.X - dragStart.X, this.Top + now.Y - dragStart.Y);
                dragStart = now;
            }
        }
    }
}
