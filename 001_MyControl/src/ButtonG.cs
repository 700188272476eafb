using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace MyControl
{
    public partial class ButtonG : UserControl
    {
        /// <summary>
        /// Background images at rest, hovered and while the left button is held; ButtonS sets its
        /// own.
        /// </summary>
        protected System.Drawing.Image restImage = MyControl.Properties.Resources.BtnBGG01;
        protected System.Drawing.Image hoverImage = MyControl.Properties.Resources.BtnBGG02;
        protected System.Drawing.Image pressedImage = MyControl.Properties.Resources.BtnBGG03;

        /// <summary>
        /// Background follows the pointer: BtnBGG01 at rest, BtnBGG02 hovered, BtnBGG03 while the
        /// left button is held.
        /// </summary>
        public ButtonG()
        {
            InitializeComponent();
        }

        public string myText
        {
            get { return btn_Get.Text; }
            set { btn_Get.Text = value; }
        }

        [Description("单击事件"),
        Category("自定义事件")]
        public event EventHandler My_ButtonClick;

        private void btn_Get_MouseEnter(object sender, EventArgs e)
        {
            btn_Get.BackgroundImage = null;
            btn_Get.BackgroundImage = hoverImage;
        }

        private void btn_Get_MouseLeave(object sender, EventArgs e)
        {
            btn_Get.BackgroundImage = null;
            btn_Get.BackgroundImage = restImage;
        }

        private void btn_Get_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btn_Get.BackgroundImage = null;
                btn_Get.BackgroundImage = pressedImage;
            }
        }

        /// <summary>
        /// Only a left release changes the image, and it goes back to the hover image; the resting
        /// one returns only on MouseLeave.
        /// </summary>
        private void btn_Get_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btn_Get.BackgroundImage = null;
                btn_Get.BackgroundImage = hoverImage;
            }
        }

        /// <summary>
        /// Handlers receive the inner Button as sender, not this control; with no subscribers
        /// nothing is raised.
        /// </summary>
        private void btn_Get_Click(object sender, EventArgs e)
        {
            if (My_ButtonClick != null)
            {
                My_ButtonClick(sender, e);
            }
        }
    }
}
