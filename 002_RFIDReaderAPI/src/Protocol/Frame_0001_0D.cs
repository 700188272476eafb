/*
 * Builds the request with message ID 0x0D from three or four '|'-separated fields, and maps the
 * reply's first byte through a four-entry status table that the static constructor may localize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置韦根参数
    /// </summary>
    public class Frame_0001_0D : BaseFrame
    {
        /// <summary>
        /// Reply status byte to "code|text". Keys 1–3 can be localized.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|读写器硬件不支持韦根接口" }, { 0x02, "2|读写器不支持的韦根通信格式" }, { 0x03, "3|读写器不支持的数据内容" } };
        static Frame_0001_0D()
        {
            if (LanguageType == 1)
            {
                // Refreshes keys 1, 2 and 3 from resources Frame_0001_0D_1 to Frame_0001_0D_3.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_0D_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }




        public Frame_0001_0D() { }
        public Frame_0001_0D(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x0D;

                List<byte> _ramData = new List<byte>();

                string[] _params = param.Split('|');
                // The first three fields are required; e.g. "1|2|3" gives {1,2,3}. With fewer
                // fields the indexing throws, and the catch rewraps the error with the class name.
                _ramData.Add(byte.Parse(_params[0]));
                _ramData.Add(byte.Parse(_params[1]));
                _ramData.Add(byte.Parse(_params[2]));
                // An optional fourth field "1,n" appends 0x01 and n. Any other tag text, or five
                // or more fields, adds nothing.
                if (_params.Length == 4)
                {
                    string[] _subParams = _params[3].Split(',');
                    if (_subParams[0].Equals("1"))
                    {
                        _ramData.Add(0x01);
                        _ramData.Add(byte.Parse(_subParams[1]));
                    }
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_0D(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status lookup. An unknown byte throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
