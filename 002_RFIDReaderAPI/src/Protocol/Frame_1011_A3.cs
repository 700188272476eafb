/*
 * Builds the 0xA3 request of the "1011" command group from param1's bytes and an optional numeric
 * field, and maps the one-byte status reply to text. DIC_RESPONSE_CODE is a static table shared by
 * all instances. When BaseFrame.LanguageType is 1 at first use, the static constructor replaces
 * its texts with resource strings. An exception from a resource lookup in that loop is swallowed,
 * leaving that entry's built-in text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_A3 : BaseFrame
    {
		/// <summary>
		/// There is no 0x02 key, so for a 0x02 reply GetReturnData falls back to
		/// returning "02|Error".
		/// </summary>
		public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|写入成功"},
            {0x01,"1|参数错误"},            
			{0x03,"3|其他错误"},
        };

		static Frame_1011_A3()
		{
			// The texts are numbered from 1 in key order, so text 3 goes to key 0x03.
			if (BaseFrame.LanguageType == 1)
			{
				// Copying the keys into a list gives positional access, which Dictionary.Keys
				// lacks. It also lets the loop assign into the dictionary without walking its live
				// key collection.
				List<Byte> keys = new List<Byte>(DIC_RESPONSE_CODE.Keys);
				for (int i = 0; i < keys.Count; i++)
				{
					try
					{
						DIC_RESPONSE_CODE[keys[i]] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_1011_A3_" + (i + 1));
					}
					catch
					{
					}
				}
			}
		}

        public Frame_1011_A3()
        {

        }

        /// <summary>
        /// An empty param2 adds nothing. Otherwise a 0x01 byte goes first, then the number as hex
        /// text, e.g. "255" becomes "ff". Parse failures come back as a plain Exception prefixed
        /// "Frame_1011_A3()".
        /// </summary>
        public Frame_1011_A3(string param1, string param2)
        {
            try
            {
                this.CW = new ControlWord();
                
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xA3;

                List<Byte> lstTemp = new List<byte>();

                Byte[] AddrTmp = MyString.StringToByte(param1);
                lstTemp.AddRange(AddrTmp);

                if (param2 != "")
                {
                    lstTemp.Add((byte)0x01);
                    param2 = Convert.ToString(int.Parse(param2), 16);
                    Byte[] MaxLenTmp = MyString.StringToByte(param2);
                    lstTemp.AddRange(MaxLenTmp);
                }

                Data = lstTemp.ToArray();

                //L=数据域字节数(包括MID)
                Data_Len = (UInt16)(Data.Length);

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_1011_A3(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Statuses 0x00 and 0x01 are read from the table. Other values become two hex digits plus
        /// "|Error", e.g. 0x07 gives "07|Error".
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

            // DIC_RESPONSE_CODE has no 0x02 key, so this falls through to the generic error text.
            if (Data[0] == 0x02 && DIC_RESPONSE_CODE.TryGetValue(Data[0], out strValue))
            {
                return strValue;
            }

            strValue = Data[0].ToString("X2") + "|Error";

            return strValue;
        }
    }
}
