/*
 * Builds the command with CW_8_11 "0010" and CW_MID 0xE2 from pairs of byte values, and reports
 * the result as a "code|message" string. When BaseFrame.LanguageType is 1, the static constructor
 * may replace entry 1 with a resource string.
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
    public class Frame_0010_E2 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|OK" }, 
            { 0x01, "1|端口参数读写器硬件不支持" } 
        };

        /// <summary>
        /// With two keys the loop runs only for i = 1, looking up "Frame_0010_E2_1". A lookup that
        /// throws keeps the original text.
        /// </summary>
        static Frame_0010_E2()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_E2_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0010_E2()
        {

        }

        /// <summary>
        /// param is "a,b&amp;c,d...". For example, "1,1&amp;2,0" gives Data {1, 1, 2, 0} and
        /// Data_Len 4.
        /// </summary>
        public Frame_0010_E2(string param)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xe2;

                List<byte> data = new List<byte>();

                string[] arry = param.Split('&');
                foreach (string item in arry)
                {
                    string[] di = item.Split(',');
                    // Items that do not split into exactly two parts are skipped, so an empty
                    // param yields an empty Data. Values over 255 still make byte.Parse throw, and
                    // the error is rethrown wrapped.
                    if (di.Length == 2)
                    {
                        data.Add(byte.Parse(di[0]));
                        data.Add(byte.Parse(di[1]));
                    }
                }

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_E2(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Any code other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
