/*
 * A button clipped to a circle by its Region. The circle is inset 5 pixels from the top-left
 * corner, and its diameter follows the width on each resize.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RFIDReaderDemo.MyFormTemplet
{
    public class RoundButton : Button
    {
        [Description("圆形半径"), Category("行为")]
        public int Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
            }
        }
        /// <summary>
        /// Starting diameter, used only until the first resize.
        /// </summary>
        private int _Radius = 15;

        public RoundButton()
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddEllipse(5, 5, _Radius, _Radius);
            this.Region = new Region(gp);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // For example, Width 60 gives diameter 50, so the circle spans 5 to 55 on both axes;
            // height is not used. This also replaces any value set through Radius.
            this._Radius = this.Width - 10;
            GraphicsPath gp = new GraphicsPath();
            gp.AddEllipse(5, 5, _Radius, _Radius);
            this.Region = new Region(gp);
            this.Invalidate();
        }
    }
}
