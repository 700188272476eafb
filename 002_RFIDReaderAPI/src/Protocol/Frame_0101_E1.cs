/*
 * Builds a request whose payload is the given byte list copied as it stands. It decodes a reply
 * made of tagged records into text: comma-separated numbers, with the records joined by '&'. Its
 * response table is translated once by the static constructor when LanguageType is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取参数及天线参数
    /// </summary>
    public class Frame_0101_E1 : BaseFrame
    {
        public Frame_0101_E1()
        {
        }

        /// <summary>
        /// 读取参数及天线参数
        /// </summary>
        /// <param name="adc"></param>
        public Frame_0101_E1(List<byte> adc)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0101";    // 0x0101
                CW.CW_MID = 0xE1;

                List<byte> listByte = new List<byte>();

                listByte.AddRange(adc);

                this.Data = listByte.ToArray();
                            
                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_0101_E1(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|OK"},
            {1,"1|参数保存失败"},
            {2,"2|-"}
       };

        static Frame_0101_E1()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (Int32 i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0101_E1_" + i);
                    }
                    catch { }
                }
            }
        }

        public override string GetReturnData()
        {
            String dataStr = "";

            // i is advanced inside each branch by the length of the record just read. A Data of
            // length zero gives an empty string.
            for (Int32 i = 0; i < Data.Length; )
            {
                if (0x04 == Data[i])
                {	//READER_PARAM_ANT_TX_POWER
                    // Tags 0x04 and 0x05 carry four values at offsets 1, 3, 5 and 7, two bytes
                    // apart, so the record takes 1 + 4 × 2 = 9 bytes. The tag is printed in
                    // decimal, giving for example "4,a,b,c,d&".
                    dataStr += Data[i] + "," + GetU16ByBytes(Data, i + 1) + "," + GetU16ByBytes(Data, i + 3) + "," + GetU16ByBytes(Data, i + 5) + "," + GetU16ByBytes(Data, i + 7) + "&";

                    i += 9;
                }
                else if (0x05 == Data[i])
                {	//READER_PARAM_ANT_RX_SENSITIVITY
                    dataStr += Data[i] + "," + GetU16ByBytes(Data, i + 1) + "," + GetU16ByBytes(Data, i + 3) + "," + GetU16ByBytes(Data, i + 5) + "," + GetU16ByBytes(Data, i + 7) + "&";

                    i += 9;
                }
                else
                {
                    // Any other tag carries one two-byte value, a 3-byte record such as "1,v&".
                    dataStr += Data[i] + "," + GetU16ByBytes(Data, i + 1) +  "&";

                    i += 3;
                }
            }

            // Removes the separator left after the last record, so two records read as
            // "1,v&4,a,b,c,d".
            dataStr = dataStr.TrimEnd('&');

            return (dataStr);
        }
    }
}
