/*
 * Builds a CW_8_11 "0001", CW_MID 0x64 request from "mode" or "mode|target" and maps the reply's
 * status byte to "code|text".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>配置Socket自动上传模式</para>
    ///</summary>    
    public class Frame_0001_64 : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|配置失败,参数错误"}
        };

        public Frame_0001_64()
        {
        }
        /// <summary>
        /// 写入0，则表示不自动上传数据；结果参照表8.2。
        /// 如果指定自动上传的话，要指定上传哪些结果集。
        /// 设置自动上传IP与端口0系列响应数据 平台采用IP地址方式时，写1
        /// </summary>
        public Frame_0001_64(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x64;
                var Lst = new List<byte>();
                string[] s = param.Split('|');
                Lst.Add(Byte.Parse(s[0]));
                // The target is sent only when the text has exactly one '|'. Four dot-separated
                // parts become tag 0x01 and four decimal bytes, so "1|a.b.c.d" sends 1, 0x01, a,
                // b, c, d. Anything else becomes tag 0xA1, then a two-byte length high byte first,
                // then the UTF-8 bytes; a 12-byte name gets 0x00, 0x0C. A four-part value that is
                // not numeric fails in Byte.Parse.
                if (s.Length == 2)
                {
                    string[] data = s[1].Split('.');
                    if (data.Length == 4)
                    {
                        Lst.Add(0x01);
                        foreach (string str in data)
                        {
                            Lst.Add(Byte.Parse(str));
                        }
                    }
                    else
                    {
                        Lst.Add(0xA1);
                        byte[] buf = System.Text.Encoding.UTF8.GetBytes(s[1]);
                        Lst.Add(Convert.ToByte((buf.Length >> 8) & 0xFF)); //长度高位
                        Lst.Add(Convert.ToByte(buf.Length & 0xFF));//长度低位
                        Lst.AddRange(buf);
                    }
                }
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;                
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_64(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status bytes outside the table throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
