using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Frequency
{
    /// <summary>
    /// The reader's frequency table: region and working frequencies.
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class FrequencyTool : SubBaseForm
    {
        private SingleMainForm singF;

        public FrequencyTool(SingleMainForm singF)
        {
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_Frequency");
            this.ClientSize = new Size(560, 380);
        }
    }
}
