/*
 * Builds a request from one number given as decimal text, which is rewritten in hexadecimal before
 * StringToByte turns it into the payload. It reports a reply's first byte as a status text or as
 * hex. Its translated texts are the Frame_1011_81 resource set, loaded by the same translating
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 模块忙转换。
    /// 将连续读模式转换成忙状态，数据不再通过串口返回
    /// </summary>
    public class Frame_1011_82 : BaseFrame
    {
        public Frame_1011_82()
        {

        }

        /// <summary>
        /// 模块忙转换。
        /// 将连续读模式转换成忙状态，数据不再通过串口返回
        /// </summary>
        /// <param name="param1"></param>
        public Frame_1011_82(String param1)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x82;

                // Int32.Parse reads decimal, and Convert.ToString with base 16 writes lower-case
                // hex without leading zeros. So "10" becomes "a", "255" becomes "ff" and "-1"
                // becomes "ffffffff". Non-numeric text throws FormatException, which is wrapped
                // below.
                param1 = Convert.ToString(Int32.Parse(param1), 16);

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                listByte.AddRange(memByte);

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_82(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|读取成功"},
            {1,"1|模块忙(连续读)"}
        };

        static Frame_1011_82()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        // Uses the Frame_1011_81 texts, so both classes show the same wording for
                        // codes 0 and 1.
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_81_" + i);
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            String ret = "";

            if (Data[0] == 0)
            {
                ret = DIC_RESPONSE_CODE[Data[0]];
            }
            else if (Data[0] == 1)
            {
                ret = DIC_RESPONSE_CODE[Data[0]];
            }
            else
            {
                // Any other code, such as 0x05, gives "05|Error".
                ret = Data[0].ToString("X2") + "|Error";
            }

            return (ret);
        }
    }
}
