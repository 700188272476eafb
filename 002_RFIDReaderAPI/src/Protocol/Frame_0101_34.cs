/*
 * Builds the command with CW_8_11 "0101" and CW_MID 0x34 that sends the bytes of an sn string.
 * GetReturnData maps the first Data byte to one of three "code|message" entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_34 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
	    {
	        { 0x00, "0|写入成功" }, 
            { 0x01, "1|写入失败" } ,
            { 0x02, "2|已超写入次数" }
	    };

        /// <summary>
        /// Only codes 1 and 2 are replaced, from "Frame_0101_34_1" and "Frame_0101_34_2". Entry 0
        /// keeps its table text in every language.
        /// </summary>
        static Frame_0101_34()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_34_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0101_34()
        {
        }

        /// <summary>
        /// Data is exactly the output of MyString.StringToByte(sn). Any failure there is rethrown
        /// with this class's prefix.
        /// </summary>
        public Frame_0101_34(string sn)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x34;

                List<byte> data = new List<byte>();
                data.AddRange(MyString.StringToByte(sn));

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_34(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 2 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
