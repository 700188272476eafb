using System.Drawing;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.WiFi
{
    /// <summary>
    /// Search of the Wi-Fi networks the reader sees, and joining one.
    /// Only the dialog frame exists so far; its content is still to be written.
    /// </summary>
    public class WiFiSearch : SubBaseForm
    {
        public WiFiSearch(string connID)
        {
            this.ConnID = connID;
            this.Text = RFID7206.Resource._RC.GetString("App_WiFi");
            this.ClientSize = new Size(560, 380);
        }
    }
}
