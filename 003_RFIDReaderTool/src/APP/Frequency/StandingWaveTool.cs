using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Frequency
{
    /// <summary>
    /// The reader's standing-wave (VSWR) limit.
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class StandingWaveTool : SubBaseForm
    {
        private SingleMainForm singF;

        public StandingWaveTool(SingleMainForm singF)
        {
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_StandingWave");
            this.ClientSize = new Size(560, 380);
        }
    }
}
