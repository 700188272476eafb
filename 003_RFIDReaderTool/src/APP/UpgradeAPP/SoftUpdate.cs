using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.UpgradeAPP
{
    /// <summary>
    /// Upgrade of the reader's application, baseband and chip firmware.
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class SoftUpdate : SubBaseForm
    {
        public SoftUpdate(string connID)
        {
            this.ConnID = connID;
            this.Text = RFID7206.Resource._RC.GetString("App_SoftUpdate");
            this.ClientSize = new Size(560, 380);
        }
    }
}
