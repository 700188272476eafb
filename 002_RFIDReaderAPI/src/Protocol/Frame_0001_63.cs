/*
 * Sends an empty CW_8_11 "0001", CW_MID 0x63 request and returns the status byte plus one target
 * value. The value is decoded from tagged items in the 0x01 / 0xA1 layout that Frame_0001_64
 * writes.
 */
using System;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取GPIO电平</para>
    ///</summary>    
    public class Frame_0001_63 : BaseFrame
    {
        public Frame_0001_63()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x63;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_63(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string s = Data[0] + "|";
            int k=1,i=0;
            byte []data= new byte[2];
            string ip = null;
            string str = null;
            // Items are walked from index 1. Tag 1 holds four bytes shown as "a.b.c.d" and
            // advances five. Tag 161 holds a GetU16ByBytes length and that many UTF-8 bytes, and
            // advances length + 3. Any other tag ends the walk. A later item of the same kind
            // overwrites an earlier one.
            while (k < Data.Length)
            {
                switch (Data[k])
                {
                    case 1:
                        {
                            ip = Data[k + 1] + "." + Data[k + 2] + "." + Data[k + 3] +"." + Data[k + 4];
                            k = k + 5;
                        }break;
                    case 161:
                        {
                            i = GetU16ByBytes(Data, k+1);
                            data = new byte[i];
                            Array.Copy(Data, k + 3, data, 0, data.Length);
                            str = System.Text.Encoding.UTF8.GetString(data);
                            k = k + i + 3;
                        }break;
                    default:
                        {
                            k = Data.Length;
                        }break;
                }
            }
            // Text wins over the dotted form. With neither, only the status remains once '|' is
            // trimmed.
            if (!String.IsNullOrEmpty(str))
            {
                s += str; 
            }
            else if (!String.IsNullOrEmpty(ip))
            {
                s += ip;
            }
            s = s.TrimEnd('|');
            return s;
        }
    }
}
