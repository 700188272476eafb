/*
 * Builds the command with CW_8_11 "0101" and CW_MID 0x01 from a signed value and an option byte.
 * GetReturnData maps the first Data byte to a "code|message" entry that may be localized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using System.Resources;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_01 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
	    {
	        { 0x00, "0|OK" }, 
            { 0x01, "1|参数保存失败" } ,
            { 0x02, "2|-" }
	    };

        /// <summary>
        /// When LanguageType is 1, replaces entries 1 and 2 with the resources "Frame_0101_01_1"
        /// and "Frame_0101_01_2". Entry 0 is kept.
        /// </summary>
        static Frame_0101_01()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_01_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0101_01()
        {
        }

        /// <summary>
        /// Data is always two bytes: the signed value's two's-complement byte, then optionType.
        /// </summary>
        public Frame_0101_01(sbyte quasiParam, byte optionType)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x01;

                List<byte> data = new List<byte>();
                // The sbyte is widened to int and masked, so -3 becomes 0xFD (253) and 5 stays 5.
                byte quasi_Param = (byte)(quasiParam & 0xff);
                data.Add(quasi_Param);
                data.Add(optionType);

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_01(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 2 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
