/*
 * Builds the request with message ID 0x0B from a pipe-delimited string of four or five fields, and
 * maps the one-byte reply status to text. The first four fields become a byte, a byte, a
 * length-prefixed block converted from field three by MyHelper.MyString.StringToByte, and another
 * byte. An optional fifth field appends '&'-separated tagged items. The three-entry status table
 * may be localized by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0001_0B : BaseFrame
    {
        /// <summary>
        /// Reply status byte to "code|text". Keys 1 and 2 can be localized.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|端口参数读写器硬件不支持" },{ 0x02, "2|参数缺失" } };
        static Frame_0001_0B()
        {
            if (LanguageType == 1)
            {
                // Refreshes keys 1 and 2 from resources Frame_0001_0B_1 and Frame_0001_0B_2. Each
                // failure is swallowed separately.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_0B_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }


        public Frame_0001_0B() { }
        /// <summary>
        /// 设置读写器ID号字段参数
        /// </summary>
        /// <param name="param"></param>
        public Frame_0001_0B(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x0B;

                List<byte> _ramData = new List<byte>();

                string[] _params = param.Split('|');
                // With fewer than four fields nothing is written, and the frame goes out with
                // empty Data instead of failing.
                if (_params.Length >= 4)
                {
                    _ramData.Add(byte.Parse(_params[0]));
                    _ramData.Add(byte.Parse(_params[1]));
                    byte[] _deviceId = MyHelper.MyString.StringToByte(_params[2]);
                    // The block length goes out as a 16-bit value ahead of the block itself. This
                    // lets the receiver find field four after a block of any size.
                    _ramData.AddRange(GetReverseU16((ushort)_deviceId.Length));
                    _ramData.AddRange(_deviceId);
                    _ramData.Add(byte.Parse(_params[3]));
                }

                // This is checked on its own, apart from the block above. Five fields means four
                // were already written; six or more fields skip the tagged items.
                if (_params.Length == 5)
                {
                    string[] _subParams = _params[4].Split('&');
                    foreach (var _item in _subParams)
                    {
                        string[] _pType = _item.Split(',');
                        // Tags 1 and 3 carry 16-bit values and tag 2 carries one byte; e.g. "2,7"
                        // adds 0x02 0x07. Other tags are skipped.
                        if (_pType[0].Equals("1"))
                        {
                            _ramData.Add(0x01);
                            _ramData.AddRange(GetReverseU16(_pType[1]));
                        }
                        else if (_pType[0].Equals("2"))
                        {
                            _ramData.Add(0x02);
                            _ramData.Add(byte.Parse(_pType[1]));
                        }
                        else if (_pType[0].Equals("3"))
                        {
                            _ramData.Add(0x03);
                            _ramData.AddRange(GetReverseU16(_pType[1]));
                        }
                    }
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_0B(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status lookup. An unknown byte throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
