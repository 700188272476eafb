using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Tool
{
    /// <summary>
    /// Test of the reader's PSAM card slot (reset, APDU).
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class PSAMTestTool : SubBaseForm
    {
        private SingleMainForm singF;

        public PSAMTestTool(SingleMainForm singF)
        {
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_PSAM");
            this.ClientSize = new Size(560, 380);
        }
    }
}
