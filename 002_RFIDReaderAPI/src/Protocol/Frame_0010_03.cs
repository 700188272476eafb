/*
 * Builds a CW_8_11 "0010", CW_MID 0x03 request from an area byte and optional entries, and maps
 * the reply's status byte to "code|text".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设置频点信息</para>
    ///<para>日本频率自动扫描</para>

    ///</summary>   
    public class Frame_0010_03 :BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|频段参数读写器硬件不支持"},
             {0x02,"2|-"}
        };

        /// <summary>
        /// When LanguageType is 1, keys 1 and 2 are replaced once from "Frame_0010_03_1" and
        /// "Frame_0010_03_2". Entry 0 keeps "0|OK", and a lookup that throws keeps the built-in
        /// text.
        /// </summary>
        static Frame_0010_03()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_03_" + i);
                    }
                    catch
                    { }
                }
            }
        }

        public Frame_0010_03()
        {
        }

        /// <summary>
        ///<para>param:area;eu/cn/fcc/jp/OperCode | fh | f1 |频点数目N |  频点1 | 频点2 | …..........频点N |反馈时间间隔   	</para>
        ///</summary>    
        public Frame_0010_03(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = (byte)0x03;
                String []str=param.Split('|');
                byte  b=Byte.Parse(str[0]);
                var Lst = new List<byte>();
                Lst.Add(b);
                // Entries are sent only when the text has exactly one '|'. Each '&' item is
                // "h,rest": h is read as hexadecimal, then MyString.StringToByte adds the bytes of
                // rest. For example, "3|A,xx&1F,yy" sends 3, 0x0A, the bytes of xx, 0x1F, then the
                // bytes of yy.
                if(str.Length==2)
                {
                    String[] s = str[1].Split('&');
                    foreach (String temp in s)
                    {
                        String[] s1 = temp.Split(',');
                        
                        // The hex value goes back through Byte.Parse as decimal text, so anything
                        // above FF throws and is rethrown with the class prefix.
                        Lst.Add(Byte.Parse(Convert.ToInt32(s1[0], 16) + ""));
                        Lst.AddRange(RFIDReaderAPI.MyHelper.MyString.StringToByte(s1[1]));
                    }
                }
                
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;                
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_03(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 2 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
