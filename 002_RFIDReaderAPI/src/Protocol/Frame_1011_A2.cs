/*
 * Builds the 0xA2 request of the "1011" command group, which writes a user data area, and turns
 * the reader's one-byte status reply into text. The data field is param1's bytes, then a 16-bit
 * count from GetReverseU16, then the optional param2 and param3 numbers and the param4 bytes.
 * DIC_RESPONSE_CODE holds "code|text" entries for statuses 0x00 to 0x03. The static constructor
 * may overwrite entries with resource strings when BaseFrame.LanguageType is 1, so that value must
 * be set before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 写用户数据区
    /// </summary>
    public class Frame_1011_A2 : BaseFrame
    {
		/// <summary>
		/// Static and shared by every instance. GetReturnData indexes it by the first reply byte
		/// and returns the value as is, with the number and the text separated by '|'.
		/// </summary>
		public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|写入成功"},
            {0x01,"1|模块忙(连续读)"},
            {0x02,"2|写入参数错误"},
            {0x03,"3|其他错误"},
        };

		static Frame_1011_A2()
		{
			if (BaseFrame.LanguageType == 1)
			{
				for (int i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
				{
					try
					{
						DIC_RESPONSE_CODE[(Byte)(i - 1)] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_1011_83_" + i);
					}
					catch
					{
					}
				}
			}
		}

        public Frame_1011_A2()
        {

        }

        /// <summary>
        /// param2 and param3 are decimal strings turned into hex text first, e.g. "18" becomes
        /// "12". An empty one adds no bytes and counts as zero in the length prefix. Parse failures
        /// are rethrown as a plain Exception with the "Frame_1011_A2()" prefix.
        /// </summary>
        public Frame_1011_A2(string param1, string param2, string param3, string param4)
        {
            try
            {
                this.CW = new ControlWord();
               
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xA2;

                List<Byte> lstTemp = new List<byte>();

                Byte[] AddrTmp = MyString.StringToByte(param1);
                lstTemp.AddRange(AddrTmp);

                Byte[] MaxLenTmp = null;
                if (param2 != "")
                {
                    param2 = Convert.ToString(int.Parse(param2), 16);
                    MaxLenTmp = MyString.StringToByte(param2);
                }

                Byte[] MaxTempTmp = null;
                if (param3 != "")
                {
                    param3 = Convert.ToString(int.Parse(param3), 16);
                    MaxTempTmp = MyString.StringToByte(param3);
                }

                Byte[] MaxSaveTmp = MyString.StringToByte(param4);

                // The count covers the param2, param3 and param4 bytes that are appended below.
                lstTemp.AddRange(GetReverseU16((UInt16)((MaxLenTmp == null ? 0 : MaxLenTmp.Length) + (MaxTempTmp == null ? 0 : MaxTempTmp.Length) + MaxSaveTmp.Length)));

                if (param2 != "")
                {
                    lstTemp.AddRange(MaxLenTmp);
                }

                if (param3 != "")
                {
                    lstTemp.AddRange(MaxTempTmp);
                }

                lstTemp.AddRange(MaxSaveTmp);


                Data = lstTemp.ToArray();

                //L=数据域字节数(包括MID)
                Data_Len = (UInt16)(Data.Length);

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_1011_A2(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Statuses 0x00 to 0x03 come from the table. Any other value is printed as two uppercase
        /// hex digits, e.g. 0x1F gives "1F|Error". An empty Data array makes Data[0] throw.
        /// </summary>
        public override string GetReturnData()
        {
            string strValue = "";

            if (Data[0] == 0x00)
            {
                strValue = DIC_RESPONSE_CODE[Data[0]];
                return strValue;
            }

            if (Data[0] == 0x01)
            {
                strValue = DIC_RESPONSE_CODE[Data[0]];
                return strValue;
            }

            if (Data[0] == 0x02)
            {
                strValue = DIC_RESPONSE_CODE[Data[0]];
                return strValue;
            }

            if (Data[0] == 0x03)
            {
                strValue = DIC_RESPONSE_CODE[Data[0]];
                return strValue;
            }

            strValue = Data[0].ToString("X2") + "|Error";

            return strValue;
        }
    }
}
