/*
 * Builds the request frame for control-word group 0001, message ID 0x07, from a pipe-delimited
 * parameter string, and turns the reader's one-byte reply into a "code|text" string. The
 * constructor writes a leading mode byte. If that byte's text is "0", it then writes one
 * 0x01-tagged 16-bit value. If it is "1", it writes a run of tagged items: 0x02 with four address
 * bytes, 0x03 with a 16-bit value, or 0xA2 with length-prefixed UTF-8 text. GetReturnData looks up
 * the first reply byte in the shared static table, which the static constructor may rewrite from
 * resources when LanguageType is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置主机IP地址
    /// </summary>
    public class Frame_0001_07 : BaseFrame
    {
        /// <summary>
        /// Maps reply status bytes to "code|text" strings. It is shared by every instance and read
        /// by GetReturnData.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|读写器IP参数错误" } };
        static Frame_0001_07()
        {
            if (LanguageType == 1)
            {
                // The loop starts at 1, so entry 0 ("0|OK") is never replaced. With two entries,
                // only key 1 is looked up, under resource name Frame_0001_07_1. Any exception
                // keeps the built-in text.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_07_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0001_07() { }
        public Frame_0001_07(string param)
            : this()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x07;

                List<byte> _ramData = new List<byte>();

                // With no '|', the string is only the mode byte and no items follow; e.g. "1"
                // gives Data {0x01}.
                string[] _params = param.Split('|');
                if (_params.Length == 1)
                {
                    _ramData.Add(byte.Parse(_params[0]));
                }
                else if (_params.Length == 2)
                {
                    _ramData.Add(byte.Parse(_params[0]));
                    // The test is on the text, not the parsed byte. So "00" parses to 0 above but
                    // matches neither branch and throws "01".
                    if (_params[0].Equals("0"))
                    {
                        // Only the second comma field is used; e.g. "0|x,5000" adds 0x01 and then
                        // the 16-bit encoding of 5000.
                        string[] _subParams = _params[1].Split(',');
                        _ramData.Add(0x01);
                        _ramData.AddRange(GetReverseU16(_subParams[1]));
                    }
                    else if (_params[0].Equals("1"))
                    {
                        string[] _subParams = _params[1].Split('&');
                        // Items are separated by '&', and each one is "type,value". The type is
                        // parsed as decimal, so the 0xA2 item is written as "162". Any type other
                        // than 2, 3 or 162 is skipped without error.
                        foreach (var _item in _subParams)
                        {
                            string[] _pType = _item.Split(',');

                            if (byte.Parse(_pType[0]) == 0x02)
                            {
                                _ramData.Add(0x02);
                                // Each dot-separated part becomes one byte after the 0x02 tag. The
                                // number of parts is not checked, so four parts give four bytes.
                                string[] _ips = _pType[1].Split('.');
                                foreach (var _ip in _ips)
                                {
                                    _ramData.Add(byte.Parse(_ip));
                                }
                            }
                            else if (byte.Parse(_pType[0]) == 0x03)
                            {
                                _ramData.Add(0x03);
                                _ramData.AddRange(GetReverseU16(_pType[1]));
                            }
                            else if (byte.Parse(_pType[0]) == 0xA2)
                            {
                                _ramData.Add(0xA2);

                                byte[] _str_hostname = Encoding.UTF8.GetBytes(_pType[1]);
                                // Writes the UTF-8 byte length as two bytes, high byte first,
                                // before the text; e.g. a 4-byte name gives 0x00 0x04 followed by
                                // those 4 bytes.
                                _ramData.Add((byte)((_str_hostname.Length >> 8) & 0xFF));
                                _ramData.Add((byte)(_str_hostname.Length & 0xFF));
                                _ramData.AddRange(_str_hostname);

                            }
                        }
                    }
                    else
                    {
                        // A mode text other than "0" or "1" with a second field ends here with
                        // message "01". Three or more fields reach the "00" throw below.
                        throw new Exception("01");
                    }
                }
                else
                {
                    throw new Exception("00");
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                // Every parse or format failure is rethrown with the class name as a prefix, and
                // only the inner message is kept.
                throw new Exception("Frame_0001_07(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            // Reply byte 0 is the status. A value that is not a key in the table throws
            // KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }
    }
}
