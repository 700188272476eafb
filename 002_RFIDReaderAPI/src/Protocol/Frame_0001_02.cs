/*
 * Builds a request with CW_8_11 "0001" and MID 0x02 that sends one data byte parsed from param. It
 * also keeps a table that maps the first byte of the reply to a "code|text" string.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设定工作方式 的传输（波特率）
    /// </summary>
    public class Frame_0001_02 : BaseFrame
    {
        public Frame_0001_02(string param)
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x02;
                //2、波特率
                List<byte> list = new List<byte>();
                // byte.Parse accepts decimal 0–255 only, so "3" gives Data {0x03} with Data_Len 1.
                // Null input, text or "256" throw and are rethrown with this constructor's prefix.
                list.Add(byte.Parse(param));
                this.Data = list.ToArray();
                //3、数据长度
                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_02(),Error！" + e.Message);
            }
        }

        public Frame_0001_02()
        { }

        public static Dictionary<byte, string> DIC_RESPONSE_CODE =
                new Dictionary<byte, string>
                {
                    {0x00,"0|OK"},
                    {0x01,"1|不支持此波特率"},
                };

        /// <summary>
        /// Runs once, on first use of Frame_0001_02, and reads BaseFrame.LanguageType at that
        /// moment. When the value is 1, entries 1 to Count-1 are replaced by the resource strings
        /// named "Frame_0001_02_" plus the index, so entry 0x00 keeps "0|OK". Lookup errors are
        /// swallowed.
        /// </summary>
        static Frame_0001_02()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_02_" + i);
                    }
                    catch { }
                }
            }
        }

        public override string GetReturnData()
        {
            // A reply code missing from the table throws KeyNotFoundException, and an empty Data
            // throws IndexOutOfRangeException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
