/*
 * Builds the request with message ID 0x09 from '&'-separated "type,value" pairs, each of which
 * becomes two bytes. It maps the reply's first byte to status text through a static table that the
 * type initializer may localize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置主机端口参数
    /// </summary>
    public class Frame_0001_09 : BaseFrame
    {
        /// <summary>
        /// Reply status byte to "code|text". Only key 1 can be replaced by localization.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|端口参数读写器硬件不支持" } };
        static Frame_0001_09()
        {
            if (LanguageType == 1)
            {
                // With two entries, only key 1 is refreshed, from resource Frame_0001_09_1. A
                // failed lookup keeps the default text.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_09_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0001_09() { }
        public Frame_0001_09(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x09;

                List<byte> _ramData = new List<byte>();

                // e.g. "1,5&2,8" gives Data {1,5,2,8}.
                string[] _params = param.Split('&');
                string[] _subParams;
                foreach (var _param in _params)
                {
                    _subParams = _param.Split(',');
                    // Items that do not split into exactly two comma fields are dropped without
                    // error. An empty string therefore yields empty Data and Data_Len 0.
                    if (_subParams.Length == 2)
                    {
                        // Both values must be decimal 0–255, or byte.Parse throws and the catch
                        // rewraps the message.
                        _ramData.Add(byte.Parse(_subParams[0]));
                        _ramData.Add(byte.Parse(_subParams[1]));
                    }
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_09(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Looks up the status byte. An unknown value throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
