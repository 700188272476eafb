/*
 * Builds the 0xA4 request of the "1011" command group and maps its status reply to text with the
 * same lookup rules as Frame_1011_A3. The request's data field is only the bytes
 * MyString.StringToByte makes from one string. Its DIC_RESPONSE_CODE is a separate static copy, so
 * editing or localising one class's table leaves the other's unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_A4 : BaseFrame
    {
		/// <summary>
		/// This table is the same as Frame_1011_A3's. It has no 0x02 entry.
		/// </summary>
		public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|写入成功"},
            {0x01,"1|参数错误"},            
			{0x03,"3|其他错误"},
        };

		static Frame_1011_A4()
		{
			// The text is taken from the Frame_1011_A3_ resource names, not names of its own, in
			// the same key order.
			if (BaseFrame.LanguageType == 1)
			{
				// Keys are copied to a list so the loop can pair each one by position with
				// resource numbers 1, 2 and 3.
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

        public Frame_1011_A4()
        {

        }

        /// <summary>
        /// The single string is passed whole to StringToByte. Any failure there is rethrown with
        /// the "Frame_1011_A4()" prefix, and the original exception type is lost.
        /// </summary>
        public Frame_1011_A4(String param)
        {
            try
            {
                this.CW = new ControlWord();
                
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xA4;

                List<Byte> lstTemp = new List<byte>();

                Byte[] AddrTmp = MyString.StringToByte(param);
                lstTemp.AddRange(AddrTmp);
                Data = lstTemp.ToArray();
                //L=数据域字节数(包括MID)
                Data_Len = (UInt16)(Data.Length);
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_1011_A4(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Only 0x00 and 0x01 are read from the table here. Any other status, e.g. 0x0A, is
        /// returned as two hex digits plus "|Error".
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

            if (Data[0] == 0x02 && DIC_RESPONSE_CODE.TryGetValue(Data[0], out strValue))
            {
                return strValue;
            }

            strValue = Data[0].ToString("X2") + "|Error";

            return strValue;
        }
    }
}
