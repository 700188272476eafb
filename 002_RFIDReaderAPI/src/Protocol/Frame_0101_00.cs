/*
 * Builds the command with CW_8_11 "0101" and CW_MID 0x00 from an antenna port byte and a frequency
 * number byte. These come either directly or parsed from a string with optional extras.
 * GetReturnData maps Data[0] to a "code|message" entry. When BaseFrame.LanguageType is 1, entries
 * 1 to 4 can be replaced by resource strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using System.Resources;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_00 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
	    {
	        { 0x00, "0|OK" }, 
	        { 0x01, "1|频点参数读写器硬件不支持" }, 
	        { 0x02, "2|端口参数读写器硬件不支持" }, 
	        { 0x03, "3|锁相环锁定失败" } ,
            { 0x04, "4|-" }
	    };

        /// <summary>
        /// The table has five keys, so codes 1 to 4 are looked up as "Frame_0101_00_" plus the
        /// code. A lookup that throws keeps the original text.
        /// </summary>
        static Frame_0101_00()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_00_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0101_00()
        {
        }

        /// <summary>
        /// Always produces a two-byte Data: {antenna_Port, frequency_Number}.
        /// </summary>
        public Frame_0101_00(byte antenna_Port, byte frequency_Number)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x00;

                List<byte> data = new List<byte>();
                data.Add(antenna_Port);
                data.Add(frequency_Number);

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_00(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// param is "port|freq" or "port|freq|k,v&amp;k,v". Fewer than two parts throws an index
        /// error, which is rethrown with this class's prefix.
        /// </summary>
        public Frame_0101_00(string param)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x00;

                string[] powStr = param.Split('|');

                List<byte> data = new List<byte>();

                data.Add(byte.Parse(powStr[0]));
                data.Add(byte.Parse(powStr[1]));

                // Extras are read only when there are exactly three '|' parts.
                if (powStr.Length == 3)
                {
                    string[] optionalParams = powStr[2].Split('&');
                    foreach (string item in optionalParams)
                    {
                        string[] keyAndValue = item.Split(',');
                        // Only key "1" is kept, written as byte 1 followed by the bytes
                        // MyString.StringToByte gives for its value. For example, "1,ab&2,cd" adds
                        // the first pair and drops the second. The match is exact, so " 1" is
                        // ignored.
                        if (keyAndValue[0].Equals("1"))
                        {
                            data.Add(byte.Parse(keyAndValue[0]));
                            data.AddRange(MyString.StringToByte(keyAndValue[1]));
                        }
                    }
                }
                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_00(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 4 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
