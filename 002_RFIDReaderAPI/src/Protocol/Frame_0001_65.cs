/*
 * Builds a CW_8_11 "0001", CW_MID 0x65 request from "mode" or "mode|1,value" and maps the reply's
 * status byte to "code|text".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>配置HTTP自动上传模式</para>
    ///</summary>    
    public class Frame_0001_65 : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|参数设置错误"}
        };

        public Frame_0001_65()
        {
        }
        /// <summary> 
        /// 写入0，则表示不自动上传数据；
        /// 1指定自动上传的话，则要指定[10系列命令]的结果集。
        /// 还可以指定HTTP应答超时时间；若不写表示不变
        ///</summary>  
        public Frame_0001_65(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x65;
                var Lst = new List<byte>();
                string[] s = param.Split('|');
                Lst.Add(Byte.Parse(s[0]));
                // The optional part is used only when the text has exactly one '|' and its first
                // comma field is "1". In that case, tag 0x01 and the GetReverseU16 bytes of the
                // second field follow the mode byte. Any other first field sends the mode byte
                // alone. "mode|1" with no second field throws and is rethrown with the class
                // prefix.
                if (s.Length == 2)
                {
                    string[] data = s[1].Split(',');
                    if (data[0].Equals("1"))
                    {
                        Lst.Add(0x01);
                        Lst.AddRange(GetReverseU16(data[1]));
                    }
                }
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;                
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_65(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
