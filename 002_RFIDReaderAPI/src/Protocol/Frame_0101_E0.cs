/*
 * Builds a request whose payload is one byte, then the GetReverseU16 bytes of a 16-bit value, then
 * the GetReverseS32 bytes of a 32-bit value. It turns the first byte of a reply into a status
 * text. The texts sit in a static table, which the static constructor may replace once, before
 * first use, depending on BaseFrame.LanguageType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 参数设置类
    /// </summary>
    public class Frame_0101_E0 : BaseFrame
    {
        public Frame_0101_E0()
        {
        }

        /// <summary>
        /// 参数设置类
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        public Frame_0101_E0(byte param1, Int16 param3, Int32 param4)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0101";	// 0x0101
                CW.CW_MID = 0xE0;

                List<byte> listByte = new List<byte>();

                listByte.Add(param1);

                // The cast keeps the bit pattern in the default unchecked context, so param3 = -1
                // is passed on as 65535.
                listByte.AddRange(GetReverseU16((UInt16)param3));   // 反转后再传
                listByte.AddRange(GetReverseS32(param4));           // 反转后再传

                this.Data = listByte.ToArray();
                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_0101_E0(),Error！" + ex.Message));
            }
        }

        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|OK"},
            {1,"1|参数保存失败"},
            {2,"2|-"}
        };

        static Frame_0101_E0()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // With three keys the loop runs only for i = 1 and 2, so keys 1 and 2 are replaced
                // and key 0 keeps "0|OK".
                for (Int32 i = 1; i < DIC_RESPONSE_CODE.Keys.Count;i++ )
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0101_E0_" + i);
                    }
                    catch { }
                }
            }
        }

        public override string GetReturnData()
        {
            // A status byte outside 0 to 2 throws KeyNotFoundException.
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
