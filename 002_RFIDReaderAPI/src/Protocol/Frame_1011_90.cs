/*
 * Builds a request from six strings. The first four always go into the payload, in order. The
 * fifth is added only when not empty. The sixth, with its spaces removed, is added only when not
 * empty and then behind a length prefix. The second and third are given as decimal numbers and are
 * rewritten as hex text before conversion. A reply longer than one byte is returned as text
 * without its first eight characters; a one-byte reply is a status code looked up in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读M1卡命令。
    /// 用于读M1卡或兼容卡。
    /// 使用前需要先配置M1卡的密钥。注：本指令不能用于FM1108卡，详细请参考签名算法白皮书。
    /// </summary>
    public class Frame_1011_90 : BaseFrame
    {
        public Frame_1011_90()
        {

        }

        /// <summary>
        /// 读M1卡命令。
        /// 用于读M1卡或兼容卡。
        /// 使用前需要先配置M1卡的密钥。注：本指令不能用于FM1108卡，详细请参考签名算法白皮书。
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <param name="param5"></param>
        /// <param name="param6"></param>
        public Frame_1011_90(String param1, String param2, String param3, String param4, String param5, String param6)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x90;

                // For example, param2 = "16" becomes "10" and param3 = "255" becomes "ff" before
                // StringToByte sees them. Non-numeric text throws FormatException, which is
                // wrapped below.
                param2 = Convert.ToString(Int32.Parse(param2), 16);
                param3 = Convert.ToString(Int32.Parse(param3), 16);
                // This runs before any checks, so a null param6 throws even though an empty one is
                // optional.
                param6 = param6.Replace(" ", "");

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param2);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param3);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param4);
                listByte.AddRange(memByte);

                if (param5 != "")
                {
                    memByte = MyHelper.MyString.StringToByte(param5);
                    listByte.AddRange(memByte);
                }

                // An empty param6 leaves out both the length prefix and the data, rather than
                // sending a zero length.
                if (param6 != "")
                {
                    memByte = MyHelper.MyString.StringToByte(param6);
                    listByte.AddRange(GetReverseU16((UInt16)memByte.Length));
                    listByte.AddRange(memByte);
                }

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_90(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|读取成功"},
            {1,"1|模块忙"},
            {2,"2|参数错误"},
            {3,"3|读取失败"},
            {4,"4|认证失败"},
            {5,"5|块值格式错"},
            {6,"6|其他错误"}
        };

        static Frame_1011_90()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // There are seven keys. i = 0 writes key 255 from text 0 unless the lookup throws,
                // so the count becomes eight and keys 0 to 6 receive texts 1 to 7.
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_90_" + i);
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            if (Data.Length > 1)
            {
                String subStr = MyHelper.MyString.ByteToString(Data);
                return subStr.Substring(8, subStr.Length - 8);

            }
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
