/*
 * Builds a bordered text box out of three child controls: an inner TextBox that does the editing,
 * a Label laid over it as the watermark, and a PictureBox square at the right end for the icon.
 * Every size, font, multiline or icon change runs LayoutInner, which places the three children
 * from the current Width and Height. Every text or focus change of the inner box runs UpdateWater,
 * which decides whether the label covers it. Most public properties pass straight through to the
 * inner TextBox, and OnPaint draws the background and border left visible around the children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDReaderTool.MyFormTemplet
{
    /// <summary>
    /// A text box with a flat border, a watermark (WaterText in WaterColor, shown while the box
    /// is empty and not focused) and an optional icon at its right end. The inner TextBox does
    /// the editing; KeyPress is raised with this control as sender, and a handler that sets
    /// KeyChar to '\0' drops the character.
    /// </summary>
    public class QQTextBoxEx : UserControl
    {
        private readonly TextBox tb_Text;
        private readonly Label lb_Water;
        private readonly PictureBox pb_Icon;
        private bool iconIsButton;

        public QQTextBoxEx()
        {
            this.tb_Text = new TextBox();
            this.lb_Water = new Label();
            this.pb_Icon = new PictureBox();
            // Layout stays suspended while the children are configured and added;
            // ResumeLayout(false) does not lay them out, so the constructor places them itself
            // with LayoutInner afterwards.
            this.SuspendLayout();

            this.tb_Text.BorderStyle = BorderStyle.None;
            this.tb_Text.ForeColor = Color.FromArgb(51, 51, 51);
            this.tb_Text.KeyPress += (s, e) => this.OnKeyPress(e);
            // The watermark is updated before TextChanged is raised, so a handler on this control
            // already sees the label hidden or shown for the new text.
            this.tb_Text.TextChanged += (s, e) => { UpdateWater(); this.OnTextChanged(e); };
            // Focus alone changes whether the watermark shows: entering an empty box hides it, and
            // leaving it empty shows it again.
            this.tb_Text.GotFocus += (s, e) => UpdateWater();
            this.tb_Text.LostFocus += (s, e) => UpdateWater();

            this.lb_Water.AutoSize = false;
            this.lb_Water.BackColor = Color.White;
            this.lb_Water.ForeColor = Color.DarkGray;
            this.lb_Water.TextAlign = ContentAlignment.MiddleLeft;
            this.lb_Water.Click += (s, e) => this.tb_Text.Focus();

            this.pb_Icon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pb_Icon.Visible = false;

            // In a Controls collection the first-added child is drawn on top, so the watermark
            // starts above the text box; UpdateWater raises it again with BringToFront whenever it
            // is shown.
            this.Controls.Add(this.lb_Water);
            this.Controls.Add(this.tb_Text);
            this.Controls.Add(this.pb_Icon);
            this.Size = new Size(150, 26);
            this.ResumeLayout(false);
            LayoutInner();
        }

        [Category("外观"), Description("右侧图标")]
        public Image Icon
        {
            get { return pb_Icon.Image; }
            // LayoutInner runs after Visible changes because the icon's width, and with it the
            // text box's width, is taken from the icon's visibility.
            set { pb_Icon.Image = value; pb_Icon.Visible = value != null; LayoutInner(); }
        }

        [Category("行为"), Description("图标是否作为按钮（手形光标）")]
        public bool IconIsButton
        {
            get { return iconIsButton; }
            set { iconIsButton = value; pb_Icon.Cursor = value ? Cursors.Hand : Cursors.Default; }
        }

        /// <summary>
        /// Password character; '\0' shows the text.
        /// </summary>
        public char IsPasswordChat
        {
            get { return tb_Text.PasswordChar; }
            set { tb_Text.PasswordChar = value; }
        }

        public bool IsSystemPasswordChar
        {
            get { return tb_Text.UseSystemPasswordChar; }
            set { tb_Text.UseSystemPasswordChar = value; }
        }

        public string[] Lines
        {
            get { return tb_Text.Lines; }
            set { tb_Text.Lines = value; }
        }

        public int MaxLength
        {
            get { return tb_Text.MaxLength; }
            set { tb_Text.MaxLength = value; }
        }

        public bool Multiline
        {
            get { return tb_Text.Multiline; }
            set { tb_Text.Multiline = value; LayoutInner(); }
        }

        public bool ReadOnly
        {
            get { return tb_Text.ReadOnly; }
            set { tb_Text.ReadOnly = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return tb_Text.ScrollBars; }
            set { tb_Text.ScrollBars = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return tb_Text.TextAlign; }
            set { tb_Text.TextAlign = value; }
        }

        public bool WordWrap
        {
            get { return tb_Text.WordWrap; }
            set { tb_Text.WordWrap = value; }
        }

        [Category("外观"), Description("水印颜色")]
        public Color WaterColor
        {
            get { return lb_Water.ForeColor; }
            set { lb_Water.ForeColor = value; }
        }

        [Category("外观"), Description("水印文字")]
        public string WaterText
        {
            get { return lb_Water.Text; }
            set { lb_Water.Text = value; UpdateWater(); }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return tb_Text.Text; }
            set { tb_Text.Text = value; }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutInner();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Color back = Enabled ? Color.White : SystemColors.Control;
            tb_Text.BackColor = back;
            lb_Water.BackColor = back;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutInner();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // One pixel smaller than the control because DrawRectangle covers Width+1 by Height+1
            // pixels; at 150x26 the border runs from (0,0) to (149,25).
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush back = new SolidBrush(tb_Text.BackColor))
            {
                e.Graphics.FillRectangle(back, rect);
            }
            using (Pen border = new Pen(ColorTranslator.FromHtml("#D9DBDE")))
            {
                e.Graphics.DrawRectangle(border, rect);
            }
        }

        private void LayoutInner()
        {
            // Overridden OnResize and OnFontChanged can be called from the base class constructor
            // before tb_Text is assigned, and then there is nothing to place yet.
            if (tb_Text == null)
            {
                return;
            }
            // The icon is a square as wide as the control is high. At the default 150x26 with an
            // icon, iconWidth is 26 and the text box gets 150-8-26 = 116 pixels; without an icon
            // it gets 142. Math.Max keeps the width at least 1 in a very narrow control.
            int iconWidth = pb_Icon.Visible ? Height : 0;
            int width = Math.Max(1, Width - 8 - iconWidth);
            if (tb_Text.Multiline)
            {
                tb_Text.SetBounds(4, 3, width, Math.Max(1, Height - 6));
            }
            else
            {
                // A single-line box keeps its preferred height and is centred vertically; with a
                // preferred height of 20 in a 26-high control it sits at y = (26-20)/2 = 3.
                tb_Text.SetBounds(4, Math.Max(1, (Height - tb_Text.PreferredHeight) / 2), width, tb_Text.PreferredHeight);
            }
            lb_Water.Bounds = tb_Text.Bounds;
            pb_Icon.SetBounds(Width - iconWidth - 1, 1, iconWidth, Math.Max(1, Height - 2));
        }

        private void UpdateWater()
        {
            // The watermark shows only when all three hold: no text, no focus and a non-empty
            // WaterText; an empty WaterText therefore never covers the box.
            bool show = tb_Text.Text.Length == 0 && !tb_Text.Focused && !string.IsNullOrEmpty(lb_Water.Text);
            lb_Water.Visible = show;
            if (show)
            {
                lb_Water.BringToFront();
            }
        }
    }
}
