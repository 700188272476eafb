/*
 * Builds the command with CW_8_11 "0101" and CW_MID 0x06 from two bytes. GetReturnData maps the
 * first Data byte to a "code|message" entry, which may be localized when BaseFrame.LanguageType is
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;
using System.Resources;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_06 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|OK" }, 
            { 0x01, "1|参数保存失败" } ,
            { 0x02, "2|-" }
        };

        /// <summary>
        /// Only codes 1 and 2 are looked up, as "Frame_0101_06_1" and "Frame_0101_06_2". Entry 0
        /// always keeps "0|OK".
        /// </summary>
        static Frame_0101_06()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_06_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0101_06()
        {
        }

        /// <summary>
        /// The two bytes go out as given, param first, so Data_Len is always 2.
        /// </summary>
        public Frame_0101_06(byte param, byte param1)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x06;

                List<byte> data = new List<byte>();
                data.Add(param);
                data.Add(param1);

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_06(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Any code above 2 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
