using System;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderAPI.MyHelper;
using RFIDReaderTool.MyForm.BaseForm;

namespace RFIDReaderTool.APP.Tool
{
    /// <summary>
    /// PSAM测试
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

        /// <summary>
        /// PSAM复位事件
        /// </summary>
        private void btn_Reset_Click(object sender, EventArgs e)
        {
            byte[] reply = RFIDReader._ReaderConfig.PSAMReset(ConnID, cb_Slot.SelectedIndex);
            AddLine(cb_Slot.Text + " " + _RC.GetString("PSAM_Reset"), reply);
        }

        /// <summary>
        /// 发送APDU事件
        /// </summary>
        private void btn_Send_Click(object sender, EventArgs e)
        {
            byte[] apdu;
            try
            {
                apdu = MyString.StringToByte(tb_APDU.Text);
            }
            catch (FormatException)
            {
                apdu = new byte[0];
            }
            if (apdu.Length == 0)
            {
                Program.ShowMessage(_RC.GetString("PSAM_HexError"), this);
                return;
            }
            byte[] reply = RFIDReader._ReaderConfig.PSAMAPDU(ConnID, cb_Slot.SelectedIndex, apdu);
            AddLine(cb_Slot.Text + " APDU " + MyString.ByteToString(apdu, " ").TrimEnd(), reply);
        }

        /// <summary>
        /// 打印结果
        /// Adds "request: reply" in hex. The library gives null when the reader does not answer or
        /// answers for another slot.
        /// </summary>
        private void AddLine(string request, byte[] reply)
        {
            tb_Result.AppendText(request + " : " + (reply == null ? _RC.GetString("PSAM_NoReply") : MyString.ByteToString(reply, " ").TrimEnd()) + Environment.NewLine);
        }
    }
}
