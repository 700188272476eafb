/*
 * Builds the command with CW_8_11 "0010" and CW_MID 0xE0 from a list of id/value pairs, and
 * decodes its result through DIC_RESPONSE_CODE. When BaseFrame.LanguageType is 1, entries 1 to 6
 * of that table can be replaced by resource strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.SerialInterface;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.SerialInterface.SerialBAO;
using System.Resources;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_E0 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
	    {
	        { 0x00, "0|OK" },
	        { 0x01, "1|不支持的参数" } ,
	        { 0x02, "2|IMJ tag focus、IMJ fast id参数错误" }, 
	        { 0x03, "3|maxQ、minQ、tmult、Auto Q参数错误" },
	        { 0x04, "4|切换模式、重生次数、驻留时间参数错误" } ,
	        { 0x05, "5|等待时间、切换步进、保护阈值参数错误" } ,
            { 0x06, "6|保存失败" } 
	    };

        /// <summary>
        /// The table has seven keys, so the loop runs i from 1 to 6. Resource names are
        /// "Frame_0010_E0_" plus the code. A lookup that throws keeps the table text.
        /// </summary>
        static Frame_0010_E0()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_E0_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0010_E0()
        {
        }

        /// <summary>
        /// param is "id,value&amp;id,value...". Each id becomes one byte and each value is expanded
        /// by MyString.StringToByte, in input order.
        /// </summary>
        public Frame_0010_E0(string param)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xe0;

                List<byte> data = new List<byte>();
                string[] arry = param.Split('&');
                if (arry.Length > 0)
                {
                    foreach (string item in arry)
                    {
                        string[] di = item.Split(',');
                        // Only the low eight bits of the id are kept, so "257" is written as 1 and
                        // "300" as 44.
                        data.Add((byte)(Convert.ToInt32(di[0]) & 0xff));
                        // An item without a comma has no di[1] and fails with an index error,
                        // which is rethrown with this class's prefix.
                        data.AddRange(MyString.StringToByte(di[1]));
                    }
                    this.Data = data.ToArray();
                    this.Data_Len = (ushort)Data.Length;
                }
                else
                {
                    throw new Exception("00");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_E0(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 6 are not in the table and throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
