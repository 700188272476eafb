using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Tool
{
    /// <summary>
    /// Search of the lowest antenna power at which tags are still read.
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class PowerRampTool : SubBaseForm
    {
        private SingleMainForm singF;

        public PowerRampTool(SingleMainForm singF)
        {
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_PowerRamp");
            this.ClientSize = new Size(560, 380);
        }
    }
}
