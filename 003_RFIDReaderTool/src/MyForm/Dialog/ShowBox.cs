using RFID7206.Resource;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.Dialog
{
    /// <summary>
    /// 提示框
    /// Message box of the tool: a title, a message and an OK button.
    /// </summary>
    public class ShowBox : Form
    {
        private readonly bool isDialog;
        private Label lb_Msg;
        private Button btn_OK;

        /// <summary>
        /// 构造函数
        /// For ShowDialog: OK closes the box with DialogResult.OK.
        /// </summary>
        public ShowBox(string title, string msg) : this(title, msg, true)
        {
        }

        /// <summary>
        /// 构造函数
        /// isDialog false is for a box opened with Show(): OK then simply closes it.
        /// </summary>
        public ShowBox(string title, string msg, bool isDialog)
        {
            this.isDialog = isDialog;
            this.lb_Msg = new Label();
            this.btn_OK = new Button();
            this.SuspendLayout();

            this.lb_Msg.AutoSize = true;
            this.lb_Msg.MaximumSize = new Size(360, 0);
            this.lb_Msg.MinimumSize = new Size(220, 0);
            this.lb_Msg.Location = new Point(20, 20);
            this.lb_Msg.Text = msg;

            this.btn_OK.Text = _RC.GetString("OK");
            this.btn_OK.Size = new Size(80, 28);
            this.btn_OK.Anchor = AnchorStyles.Bottom;
            this.btn_OK.Click += btn_OK_Click;

            this.Text = title;
            this.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = isDialog ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            this.AcceptButton = this.btn_OK;
            this.Controls.Add(this.lb_Msg);
            this.Controls.Add(this.btn_OK);
            this.ResumeLayout(false);

            Size text = this.lb_Msg.GetPreferredSize(Size.Empty);
            this.ClientSize = new Size(text.Width + 40, text.Height + 80);
            this.btn_OK.Location = new Point((this.ClientSize.Width - this.btn_OK.Width) / 2, this.ClientSize.Height - 44);
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (isDialog)
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }
    }
}
