/*
 * Builds the 0xB0 request of the "1011" command group, carrying one 16-bit value from
 * GetReverseU16, and maps a one-byte reply of 0x00 or 0x01 to "code|text". The parameterless
 * constructor, not a static one, replaces the 0x01 text with resource Frame_1011_B0_1 when
 * BaseFrame.LanguageType is 1. The shared table therefore changes on each such construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_B0 : BaseFrame
    {
		public static Dictionary<Byte, string> DIC_RESPONSE_CODE = new Dictionary<Byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|Error"},
        };

        public Frame_1011_B0()
        {
			if (BaseFrame.LanguageType == 1)
			{
				for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
				{
					try
					{
						DIC_RESPONSE_CODE[(Byte)(i)] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_1011_B0_" + i);
					}
					catch
					{
					}
				}
			}
        }

        /// <summary>
        /// param goes to GetReverseU16 as a string, so that method's parsing decides which inputs
        /// throw.
        /// </summary>
        public Frame_1011_B0(string param)
        {

            try
            {
                this.CW = new ControlWord();
                
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xB0;

                List<Byte> lstTemp = new List<byte>();
              
                lstTemp.AddRange(GetReverseU16(param));

                Data = lstTemp.ToArray();

                //L=数据域字节数(包括MID)
                Data_Len = (UInt16)(Data.Length);

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_5C(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {

            // Only 0x00 and 0x01 are keys, so any other first byte makes the indexer throw
            // KeyNotFoundException.
            string strValue = DIC_RESPONSE_CODE[Data[0]];

            return strValue;
        }
    }
}
