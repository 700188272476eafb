using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.BaseForm
{
    /// <summary>
    /// Base of the panels that the main window embeds (AppForm). The panel sets its own border
    /// and colours; this base adds nothing to Form yet.
    /// </summary>
    public class BaseForms : Form
    {
    }
}
