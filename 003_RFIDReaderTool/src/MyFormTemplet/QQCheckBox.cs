using System.Drawing;
using System.Windows.Forms;

namespace RFIDReaderTool.MyFormTemplet
{
    /// <summary>
    /// A check box in the tool's flat blue style.
    /// </summary>
    public class QQCheckBox : CheckBox
    {
        public QQCheckBox()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderColor = Color.FromArgb(71, 137, 201);
            this.FlatAppearance.CheckedBackColor = Color.FromArgb(220, 234, 248);
            this.Cursor = Cursors.Hand;
        }
    }
}
