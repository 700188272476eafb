/*
 * Packs text parameters into a CW_8_11 "0001", CW_MID 0x5C request and maps the reply's status
 * byte to "code|text". When LanguageType is 1, the static constructor replaces entry 1 with
 * resource "Frame_0001_5C_1" before the class is first used. A lookup that throws keeps the
 * built-in text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>执行全局读写标签缓存操作</para>
    ///</summary>    
    public class Frame_0001_5C : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|操作失败"}
        };

        static Frame_0001_5C()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_5C_" + i);
                    }
                    catch
                    { }
                }
            }
        }

        public Frame_0001_5C()
        {
        }

        /// <summary> 
        ///0 1  Reading and writing the tag cache behavior - 0: Start reading cache tag data
        ///1 1  The last one is the command bytes
        ///2 22 Taginfo    
        /// </summary>     
        public Frame_0001_5C(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x5C;
                var Lst = new List<byte>();
                // Each '|'-separated piece is converted by MyString.StringToByte, and the results
                // are concatenated. The separators only group the text and add no bytes of their
                // own, so Data_Len equals the total of the converted pieces.
                string[] s = param.Split('|');
                foreach (string st in s)
                {
                    byte[] data4 = RFIDReaderAPI.MyHelper.MyString.StringToByte(st);
                    Lst.AddRange(data4);
                }
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_5C(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Status bytes other than 0 and 1 throw KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
