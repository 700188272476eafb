/*
 * Builds a request with no payload and maps a reply's first byte to a status text. When
 * LanguageType is 1 it uses the Frame_1011_83 texts.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 重新配置模块命令
    /// 用于将模块的状态和各项配置参数恢复到模块上电后的初始状态。
    /// </summary>
    public class Frame_1011_86 : BaseFrame
    {
        public Frame_1011_86()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "1011";	// 0x1011
                CW.CW_MID = 0x86;

                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_86(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|配置成功"},
            {1,"1|模块忙(连续读)"},
            {2,"2|配置失败"},
            {6,"3|其他错误"}
        };

        static Frame_1011_86()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // The keys 0, 1, 2 and 6 are copied in table order, so text i + 1 goes to the key
                // at position i, and key 6 gets text 4.
                List<Byte> keys = new List<Byte>(DIC_RESPONSE_CODE.Keys);
                for (Int32 i = 0; i < keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[keys[i]] = Properties.Resources.ResourceManager.GetString("Frame_1011_83_" + (i + 1));
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            String ret = "";

            // Data[0] is read directly, so Data must hold at least one byte.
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
            else
            {
                // Status 6 is not looked up here. Like any code above 2 it gives the hex form, so
                // 6 returns "06|配置失败" rather than the table text.
                ret = Data[0].ToString("X2") + "|配置失败";
            }

            return (ret);
        }
    }
}
