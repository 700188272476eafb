/*
 * Wraps one inner Button in a UserControl that shows one of three background images according to
 * pointer state and re-raises the inner button's click and hover as its own events. The
 * constructor's InitializeComponent call creates btn_Get and wires every mouse handler below, so
 * nothing here works before it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
namespace MyControl
{
    public partial class ButtonB : UserControl
    {
        public ButtonB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the inner button's caption directly; this control keeps no copy of the
        /// text.
        /// </summary>
        public string myText
        {
            get { return btn_Get.Text; }
            set { btn_Get.Text = value; }
        }

        [Category("自定义事件"),
        Description("单击事件")]
        public event EventHandler My_ButtonClick;

        [Description("悬浮事件"),
        Category("自定义事件")]
        public event EventHandler My_MouseEnter;

        /// <summary>
        /// Shows the hover image, then forwards to My_MouseEnter; the sender passed on is the inner
        /// button, not this ButtonB.
        /// </summary>
        private void btn_Get_MouseEnter(object sender, EventArgs e)
        {
            btn_Get.BackgroundImage = null;
            btn_Get.BackgroundImage = MyControl.Properties.Resources.BtnBGB02;
            if (My_MouseEnter != null)
            {
                My_MouseEnter(sender, e);
            }
        }

        private void btn_Get_MouseLeave(object sender, EventArgs e)
        {
            btn_Get.BackgroundImage = null;
            btn_Get.BackgroundImage = MyControl.Properties.Resources.BtnBGB01;
        }

        private void btn_Get_MouseDown(object sender, MouseEventArgs e)
        {
            // Right or middle presses leave the image unchanged.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btn_Get.BackgroundImage = null;
                btn_Get.BackgroundImage = MyControl.Properties.Resources.BtnBGB03;
            }
        }

        private void btn_Get_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btn_Get.BackgroundImage = null;
                // Restores the hover image rather than BtnBGB01, since the pointer is taken to be
                // still over the button; MouseLeave switches back to BtnBGB01.
                btn_Get.BackgroundImage = MyControl.Properties.Resources.BtnBGB02;
            }
        }

        private void btn_Get_Click(object sender, EventArgs e)
        {
            // With no subscriber the click is silently dropped.
            if (My_ButtonClick != null)
            {
                My_ButtonClick(sender, e);
            }
        }

        private void ButtonB_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
