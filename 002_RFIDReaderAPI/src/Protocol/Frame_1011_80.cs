/*
 * Builds a request whose payload is the bytes MyHelper.MyString.StringToByte makes from each of
 * two strings, in order. It maps a reply's first byte to a status text. The table is static and
 * shared by all instances. The static constructor runs once, before the class is first used, so
 * LanguageType must be set before then for the translated texts to apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 标签读取。
    /// 把模块设置成标签读取状态，识别范围内的标签。分为单次读和连续读，可选择带Select和不带Select（带Select时只有和Select参数匹配才触发单次读取或继续保持处于读取标签状态）
    /// </summary>
    public class Frame_1011_80 : BaseFrame
    {
        public Frame_1011_80()
        {

        }

        /// <summary>
        /// 标签读取。
        /// 把模块设置成标签读取状态，识别范围内的标签。分为单次读和连续读，可选择带Select和不带Select（带Select时只有和Select参数匹配才触发单次读取或继续保持处于读取标签状态）
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        public Frame_1011_80(String param1, String param2)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x80;

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param2);
                listByte.AddRange(memByte);

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_80(),Error！" + ex.Message));
            }
        }

        /// <summary>
        /// Each value is "code|text", and the number before the bar repeats the key.
        /// </summary>
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|读取成功"},
            {1,"1|读取模式错误"},
            {2,"2|请求模式错误"},
            {3,"3|已配置为连续读取"},
            {4,"4|其他错误"}
        };

        static Frame_1011_80()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // The texts are numbered from 1, so text i goes to key i - 1. The first pass adds a
                // key 255 with no text, and the count it adds lets the loop reach text 5.
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_80_" + i);
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            // A status byte not in the table throws KeyNotFoundException, and an empty Data throws
            // IndexOutOfRangeException. Under the default texts, status 2 returns "2|请求模式错误".
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
