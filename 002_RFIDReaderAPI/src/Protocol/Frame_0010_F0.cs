/*
 * Builds the command with CW_8_11 "0010" and CW_MID 0xF0 from '&'-separated byte pairs, and maps
 * the first Data byte to a "code|message" entry. When BaseFrame.LanguageType is 1, entries 1 to 6
 * can be replaced by resource strings.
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
    public class Frame_0010_F0 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|OK" }, 
            { 0x01, "1|读写器不支持的基带速率" }, 
            { 0x02, "2|防碰撞参数错误" }, 
            { 0x03, "3|Session参数错误" }, 
            { 0x04, "4|盘存参数错误" }, 
            { 0x05, "5|其他参数错误" }, 
            { 0x06, "6|-" } 
        };

        static Frame_0010_F0()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        // The resource name is the class name followed directly by the code, with
                        // no separator, for example "Frame_0010_F03". A lookup that throws keeps
                        // the table text.
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_F0" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0010_F0()
        {

        }

        /// <summary>
        /// Example: "2,1&amp;3,0" gives Data {2, 1, 3, 0} and Data_Len 4.
        /// </summary>
        public Frame_0010_F0(string param)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xf0;
                List<byte> data = new List<byte>();
                string[] arry = param.Split('&');
                foreach (string item in arry)
                {
                    // Every item must hold two byte values, because nothing is skipped here as it
                    // is in Frame_0010_E2. An empty or comma-less item throws, and the error is
                    // rethrown wrapped.
                    string[] di = item.Split(',');
                    data.Add(byte.Parse(di[0]));
                    data.Add(byte.Parse(di[1]));
                }
                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_0B(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 6 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
