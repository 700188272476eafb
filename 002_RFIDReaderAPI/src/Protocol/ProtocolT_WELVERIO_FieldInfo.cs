/*
 * Builds a setting frame and a reading frame that share control word group "0001" and differ in
 * message id. The setting frame fills Data and Data_Len from its parameters. Each GetReturnData
 * turns the reply's Data bytes into a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Properties;

namespace RFIDReaderAPI.Protocol
{
    #region 设置指令 start

    /// <summary>
    /// 透传模式下1~8号字节设置指令
    /// </summary>
    public class Frame_0001_67 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
             {0,"0|OK"},
             {1,"1|操作失败"}
        };

        static Frame_0001_67()
        {     
            // When LanguageType is 1, entries from key 1 to Count - 1 are replaced by resource
            // strings named "Frame_0001_67_" plus the key. Key 0 is never replaced, and a failed
            // lookup is swallowed, keeping the built-in text.
            int nLanguageType = LanguageType;
            if (nLanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_67_" + i);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public Frame_0001_67()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param1">输入1</param>
        /// <param name="param2">输入2</param>
        /// <param name="param3">输入3</param>
        /// <param name="param4">输入4</param>
        public Frame_0001_67(string param1, string param2, string param3, string param4)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)HostAction.SETTING_MID;//0x67

                List<byte> array = new List<byte>();

                // The payload starts with param1 and param2 as bytes (0..255). Only when param2 is
                // "1" or "2" does a constant 1 follow, then the bytes for param3 and param4;
                // otherwise the payload is just two bytes.
                array.Add(byte.Parse(param1));
                array.Add(byte.Parse(param2));

                if (param2 == "1" || param2 == "2")
                {
                    array.Add(1);
                    byte[] temp = MyString.StringToByte(param3);
                    array.AddRange(temp);

                    byte[] temp1 = MyString.StringToByte(param4);
                    array.AddRange(temp1);
                }

                Data = array.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_5C(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// 返回0OK
        /// </summary>
        public override string GetReturnData()
        {
            // Only the first reply byte is used; values other than 0 or 1 throw
            // KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }

    /// <summary>
    /// 透传模式下1~8号字节读取指令
    /// </summary>
    public class Frame_0001_68 : BaseFrame
    {
        public Frame_0001_68()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)HostAction.READ_MID;//0x68
                // The read request carries no payload.
                Data_Len = 0;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_68(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// 返回 通讯地址、波特率以及对应的值
        /// </summary>
        public override string GetReturnData()
        {
            string Result = "";
            // A two-byte reply gives "a|b|0|0". A longer reply adds Data[3] and Data[4] and skips
            // Data[2]; in the payload Frame_0001_67 builds, that position holds the constant 1.
            // Such a reply needs at least five bytes.
            if (Data.Length == 2)
            {
                Result += Convert.ToInt32(Data[0]) + "|" + Convert.ToInt32(Data[1]) + "|0|0";
            }
            else
            {
                Result += Convert.ToInt32(Data[0]) + "|" + Convert.ToInt32(Data[1]) + "|" + Data[3] + "|" + Data[4];
            }
            return Result;
        }
    }

    #endregion
}
