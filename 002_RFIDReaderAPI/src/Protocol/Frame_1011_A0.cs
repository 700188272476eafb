/*
 * Builds a request from the bytes StringToByte makes from two strings, in order. It maps a reply's
 * first byte to one of four status texts, which the static constructor may translate once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 批量标签读取配置命令。
    /// 能够支持预检测标签的键盘输入等外设，并可根据配置的快捷键触发相关功能。
    /// </summary>
    public class Frame_1011_A0 : BaseFrame
    {
        public Frame_1011_A0()
        {
          
        }

        /// <summary>
        /// The table is declared below, but C# runs static field initializers before the static
        /// constructor body, so the table already exists here.
        /// </summary>
        static Frame_1011_A0()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // The loop runs for i = 1 to 3 over four keys, so keys 0, 1 and 2 receive texts 1,
                // 2 and 3, and key 3 keeps "3|其他错误".
                for (Int32 i = 1; i < DIC_RESPONSE_CODE.Keys.Count;i++ )
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i-1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_A0_" + i);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 批量标签读取配置命令。
        /// 能够支持预检测标签的键盘输入等外设，并可根据配置的快捷键触发相关功能。
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        public Frame_1011_A0(String param1, String param2)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011";	// 0x1011
                CW.CW_MID = 0xA0;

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
                throw(new Exception( "Frame_1011_A0(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>() 
        {
            {0,"0|配置成功"},
            {1,"1|读取模式错误"},
            {2,"2|已配置为连续读取"},
            {3,"3|其他错误"}
        };

        public override String GetReturnData()
        {
            // A status byte outside 0 to 3 throws KeyNotFoundException.
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
