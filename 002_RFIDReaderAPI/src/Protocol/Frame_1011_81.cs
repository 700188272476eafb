/*
 * Builds a request with no payload. It turns a reply's first byte into a status text, falling back
 * to the byte in hex for codes outside the table.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 停止标签读取。
    /// 用于停止连续读模式。在连续读模式下，模块会不停的上报标签数据，需要用该命令停止标签数据的主动上报
    /// </summary>
    public class Frame_1011_81 : BaseFrame
    {
        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<Byte, String>()
        {
            {0,"0|读取成功"},
            {1,"1|模块忙(连续读)"}
        };

        static Frame_1011_81()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // With two keys, i = 0 writes key 255 from text 0 unless the lookup throws. The
                // count then rises to three, so keys 0 and 1 receive texts 1 and 2.
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_81_" + i);
                    }
                    catch { }
                }
            }
        }
        
        public Frame_1011_81()
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x81;

                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_81(),Error！" + ex.Message));
            }
        }
        public override string GetReturnData()
        {
            String ret = "";

            // Data[0] is read directly, so Data must hold at least one byte when this is called.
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
                // Codes other than 0 and 1 are shown in two-digit upper-case hex, so 0x1A gives
                // "1A|Error".
                ret = Data[0].ToString("X2") + "|Error";
            }

            return (ret);
        }
    }
}
