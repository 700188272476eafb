/*
 * A text box that draws a flat one-pixel border in #D9DBDE over its own frame. It hooks the window
 * procedure and redraws the border after each paint or edit colour message, using a device context
 * for the whole window from user32. The text colour is set to dark grey in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RFIDReaderTool.MyFormTemplet
{
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// GetWindowDC covers the whole window, frame included, so drawing from (0,0) reaches the
        /// outer edge rather than only the client area.
        /// </summary>
        [DllImport("user32.dll ", CharSet = CharSet.Auto)]
        static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll ", CharSet = CharSet.Auto)]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        public TextBoxEx()
            : base()
        {
            InitializeComponent();
            this.ForeColor = Color.FromArgb(51, 51, 51);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0xF is WM_PAINT and 0x133 is WM_CTLCOLOREDIT. The border is drawn after the base
            // handler so that normal painting does not cover it. user32 exists only on Windows.
            if ((m.Msg == 0xf || m.Msg == 0x133) && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);
                try
                {
                    // A zero handle means no context was obtained; the return still runs the
                    // finally block below.
                    if (hDC.ToInt32() == 0)
                        return;
                    Graphics g = Graphics.FromHdc(hDC);
                    // The rectangle spans the full Width by Height, so the solid style puts one
                    // line along each outer edge.
                    ControlPaint.DrawBorder(g, new Rectangle(0, 0, Width, Height), ColorTranslator.FromHtml("#D9DBDE"), ButtonBorderStyle.Solid);
                }
                catch (Exception ex)
                {
                    // Drawing errors are written to the console and not rethrown, so painting goes
                    // on.
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    // Runs on every path through the try, including the early return and after an
                    // exception.
                    ReleaseDC(m.HWnd, hDC);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
