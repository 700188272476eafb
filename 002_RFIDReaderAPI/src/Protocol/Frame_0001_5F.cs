/*
 * Sends a UTF-8 text parameter, prefixed with its byte count, in a CW_8_11 "0001", CW_MID 0x5F
 * request. The reply's status byte is mapped to "code|text" through DIC_RESPONSE_CODE. When
 * LanguageType is 1, the static constructor may replace entry 1 with resource "Frame_0001_5F_1"
 * once, before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设定标签高级轮询</para>
    ///</summary>    
    public class Frame_0001_5F : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|操作失败"}
        };

        static Frame_0001_5F()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_5F_" + i);
                    }
                    catch
                    { }
                }
            }
        }

        public Frame_0001_5F()
        {
        }

        /// <summary>
        /// <para>command:0-设置盘点配置参数;2-选中;6-缓冲器;7-批量;3-断点续读服务的开启和关闭;b-查询断点续读服务配置参数; 设置标签盘点RSSI过滤下限参数:(0x80时为设置标签操作区域盘点时间EPC,TID)(0x81时为标签操作区域盘点时间User)(0x82标签EPC盘点过滤参数)(0x83标签TID盘点过滤参数)(0x84标签EPC的TID过滤格式)(0x85标签EPC的TID的过滤掩码值)(0x86User盘点过滤参数)(0x87User盘点过滤格式)(0x88User过滤掩码值);c-标签RSSI过滤配置参数</para>
        /// <para>inv_parm:盘点配置参数</para>
        /// </summary>
        public Frame_0001_5F(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x5F;
                var Lst = new List<byte>();
                byte[] data=System.Text.Encoding.UTF8.GetBytes(param);
                int length=data.Length;
                // The byte count is written as four hex digits and split into a high byte then a
                // low byte. For example, 300 bytes gives "012c", so the prefix is 0x01, 0x2C,
                // followed by the 300 text bytes, and Data_Len is 302.
                string hexvalue = Convert.ToString(length, 16).PadLeft(4, '0');
                Lst.Add(Convert.ToByte(Convert.ToInt32(hexvalue.Substring(0, 2), 16)));
                Lst.Add(Convert.ToByte(Convert.ToInt32(hexvalue.Substring(2, 2), 16)));
                Lst.AddRange(data);
                Data = Lst.ToArray();
                Data_Len=(UInt16)Data.Length;                
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_5F(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Unknown status bytes throw KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
