using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.WhiteList
{
    /// <summary>
    /// The reader's white list.
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class WhiteListForm : SubBaseForm
    {
        private SingleMainForm singF;

        public WhiteListForm(SingleMainForm singF)
        {
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_WhiteList");
            this.ClientSize = new Size(560, 380);
        }
    }
}
