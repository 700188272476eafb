/*
 * Builds the request whose CW_MID is 5 from an "A|c1,c2,..." string, and turns the first byte of
 * the reply into text. The parameter constructor fills Data and Data_Len for sending. The
 * parameterless constructor only runs the base constructor. GetReturnData looks up Data[0] in
 * DIC_RESPONSE_CODE, so Data must already hold at least one byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_05 : BaseFrame
    {
        /// <summary>
        /// Maps the reply's first byte to "code|text"; key 0 always keeps "0|OK", while the other
        /// entries may be replaced by the static constructor.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|信道号不在当前频段内"},
            {0x02,"2|无效的频点数"},
            {0x03,"3|其他参数错误"},
            {0x04,"4|Failure"}
        };

        /// <summary>
        /// When LanguageType is 1, keys 1 up to one less than the entry count (1 to 4 here) get the
        /// resource string named "Frame_0010_05_" plus the key; an exception during a lookup is
        /// swallowed and that entry keeps its literal text.
        /// </summary>
        static Frame_0010_05()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_05_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_05()
            : base()
        {

        }

        public Frame_0010_05(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 5;


                List<byte> vbytes = new List<byte>();
                String[] paraArr = param.Split('|');

                // The first field is required and must parse as a decimal byte; an empty or
                // out-of-range value throws and is rewrapped below.
                vbytes.Add(byte.Parse(paraArr[0]));
                // The channel list is sent only when the string has exactly two '|' parts; with
                // three or more, only the first field is encoded.
                if (paraArr.Length == 2)
                {
                    string[] chs = paraArr[1].Split(',');
                    // Split always yields at least one element, so tag 0x01 and the 16-bit count
                    // are always written here: "1|5,6,7" becomes 1, 0x01, GetReverseU16(3), 5, 6,
                    // 7.
                    if (chs.Length > 0)
                    {
                        vbytes.Add(0x01);
                        vbytes.AddRange(GetReverseU16((UInt16)chs.Length));
                    }
                    foreach (string ch in chs)
                    {
                        vbytes.Add(byte.Parse(ch));
                    }
                }
                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                // The new Exception carries only the original message text, so callers receive a
                // plain Exception whatever the parse failure was.
                throw new Exception("Frame_0010_05(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from DIC_RESPONSE_CODE makes the indexer throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
