/*
 * Encodes per-port settings into a CW_8_11 "0010", CW_MID 0x01 request and maps the reply's status
 * byte to one of four "code|text" entries, which the static constructor can localize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设置读写器参数 </para>
    ///</summary>    
    public class Frame_0010_01 : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|端口参数读写器硬件不支持"},
             {0x02,"2|功率参数读写器硬件不支持"},
             {0x03,"3|-"}
        };

        /// <summary>
        /// With four keys, the loop covers 1 to 3, reading "Frame_0010_01_1" to "Frame_0010_01_3"
        /// when LanguageType is 1. It runs once, before first use. Entry 0 stays "0|OK", and a
        /// lookup that throws keeps the built-in text.
        /// </summary>
        static Frame_0010_01()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_01_" + i);
                    }
                    catch
                    { }
                }
            }
        }

        public Frame_0010_01()
        {
        }

        /// <summary> 
        /// <para>ant.port:天线端口；为天线端口的序号。</para>
        /// <para>ant.power:天线功率；以dbm为单位；范围参考命令CMD_GET_READER_PARAMS返回参数中的rp.rfid.port.power</para>
        /// <para>rp.port.power:读卡器所有端口的发射功率</para>
        /// </summary> 
        public Frame_0010_01(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = (byte)0x01;
//例如："1,12&2,50"
                var Lst = new List<byte>();
                // Each '&' item is "port,power" in decimal, written as two bytes in order, so the
                // example gives 1, 12, 2, 50 and Data_Len 4. A missing comma or a value over 255
                // throws and is rethrown with the class prefix. Extra comma fields are ignored.
                var array = param.Split('&');
                string[] tmp;
                foreach (string str in array)
                {
                    tmp=str.Split(',');
                    Lst.Add(Byte.Parse(tmp[0]));
                    Lst.Add(Byte.Parse(tmp[1]));
                }
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;   
                
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_01(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 3 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
