/*
 * Builds a request from the bytes StringToByte makes from two strings, in order. It maps a reply's
 * first byte to a status text, falling back to hex for codes above 3. Its translated texts come
 * from the Frame_1011_83 resource set rather than its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 过滤读取配置命令。
    /// 对条件判断进行配置，当条件满足时才能触发标签读取指令的处理。
    /// 当Select_Sel等于00时（即Select功能关闭），则该指令的配置参数不起作用，需要用ISO1800-6C标签选择或者盘存指令进行处理。
    /// </summary>
    public class Frame_1011_84 : BaseFrame
    {
        public Frame_1011_84()
        {

        }

        /// <summary>
        /// 过滤读取配置命令。
        /// 对条件判断进行配置，当条件满足时才能触发标签读取指令的处理。
        /// 当Select_Sel等于00时（即Select功能关闭），则该指令的配置参数不起作用，需要用ISO1800-6C标签选择或者盘存指令进行处理。
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        public Frame_1011_84(String param1, String param2)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x84;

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
                throw (new Exception("Frame_1011_84(),Error！" + ex.Message));
            }
        }

        /// <summary>
        /// Keys 0 to 3 run without a gap here, whereas Frame_1011_83 puts its last entry at key 6.
        /// </summary>
        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|配置成功"},
            {1,"1|模块忙(连续读)"},
            {2,"2|配置失败"},
            {3,"3|其他错误"}
        };

        static Frame_1011_84()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // i = 0 writes key 255 from text 0 unless the lookup throws, which raises the
                // count to five, so keys 0 to 3 receive texts 1 to 4. Text 4 is the one
                // Frame_1011_83 stores at key 6, so both classes show the same wording for their
                // last code.
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_83_" + i);
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            String ret = "";

            // Data[0] is read directly, so an empty Data throws IndexOutOfRangeException.
            if (Data[0] == 0)
            {
                ret = DIC_RESPONSE_CODE[Data[0]];
            }
            else if (Data[0] == 1)
            {
                ret = DIC_RESPONSE_CODE[Data[0]];
            }
            else if (Data[0] == 2)
            {
                ret = DIC_RESPONSE_CODE[Data[0]];
            }
            else if (Data[0] == 3)
            {
                ret = DIC_RESPONSE_CODE[Data[0]];
            }
            else
            {
                // Codes above 3 give their hex form, so 0x0C returns "0C|Error".
                ret = Data[0].ToString("X2") + "|Error";
            }

            return (ret);
        }
    }
}
