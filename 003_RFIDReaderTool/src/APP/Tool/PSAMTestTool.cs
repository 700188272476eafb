using System;
using System.Globalization;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Tool
{
    /// <summary>
    /// Test of the reader's PSAM card slots: Reset resets the chosen slot and its card and shows
    /// the card's answer; Send passes a hex APDU to the card and shows its reply. Slot PSAMn is
    /// index n-1 of ReaderConfig.PSAMReset / PSAMAPDU.
    /// </summary>
    public partial class PSAMTestTool : SubBaseForm
    {
        private SingleMainForm singF;

        public PSAMTestTool(SingleMainForm singF)
        {
            InitializeComponent();
            this.singF = singF;
            this.ConnID = singF.ConnID;
            this.Text = RFID7206.Resource._RC.GetString("App_PSAM");
            this.cb_Slot.SelectedIndex = 0;
        }

        private void btn_Reset_Click(object sender, EventArgs e)
        {
            byte[] reply = RFIDReader._ReaderConfig.PSAMReset(ConnID, cb_Slot.SelectedIndex);
            AddLine(cb_Slot.Text + " " + _RC.GetString("PSAM_Reset"), reply);
        }

        private void btn_Send_Click(object sender, EventArgs e)
        {
            byte[] apdu = ParseHex(tb_APDU.Text);
            if (apdu == null)
            {
                Program.ShowMessage(_RC.GetString("PSAM_HexError"), this);
                return;
            }
            byte[] reply = RFIDReader._ReaderConfig.PSAMAPDU(ConnID, cb_Slot.SelectedIndex, apdu);
            AddLine(cb_Slot.Text + " APDU " + ToHex(apdu), reply);
        }

        /// <summary>
        /// Adds "request: reply" in hex. The library gives null when the reader does not answer or
        /// answers for another slot.
        /// </summary>
        private void AddLine(string request, byte[] reply)
        {
            tb_Result.AppendText(request + " : " + (reply == null ? _RC.GetString("PSAM_NoReply") : ToHex(reply)) + Environment.NewLine);
        }

        private static string ToHex(byte[] data)
        {
            return BitConverter.ToString(data).Replace('-', ' ');
        }

        /// <summary>
        /// Hex digits, spaces allowed ("00 84 00 00 08"); null when empty, of odd length or not hex.
        /// </summary>
        private static byte[] ParseHex(string text)
        {
            string hex = text.Replace(" ", "");
            if (hex.Length == 0 || hex.Length % 2 != 0)
            {
                return null;
            }
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, null, out data[i]))
                {
                    return null;
                }
            }
            return data;
        }
    }
}
