/*
 * Builds the command with CW_8_11 "0101" and CW_MID 0x32 that sends a license string, optionally
 * followed by a timeout field. GetReturnData maps the first Data byte to a "code|message" entry.
 * When BaseFrame.LanguageType is 1, entries 1 to 3 can be replaced by resource strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;
using System.Resources;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_32 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|OK" }, 
            { 0x01, "1|参数保存失败" } ,
            { 0x02, "2|已授权" }, 
            { 0x03, "3|已超授权次数" }
        };

        /// <summary>
        /// The table has four keys, so codes 1 to 3 are looked up as "Frame_0101_32_" plus the
        /// code. A lookup that throws keeps the table text.
        /// </summary>
        static Frame_0101_32()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_32_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0101_32()
        {
        }

        /// <summary>
        /// Data is just the bytes that MyString.StringToByte produces for license.
        /// </summary>
        public Frame_0101_32(string license)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x32;

                List<byte> data = new List<byte>();
                data.AddRange(MyString.StringToByte(license));

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_32(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Appends tag 0x01 and the timeout after the license bytes.
        /// </summary>
        public Frame_0101_32(string license,int timout)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x32;

                List<byte> data = new List<byte>();
                data.AddRange(MyString.StringToByte(license));
                data.Add(0x01);
                // The int is cast to ushort, which wraps: 70000 becomes 4464 and -1 becomes 65535.
                data.AddRange(GetReverseU16((ushort)timout));

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_32(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Codes above 3 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
