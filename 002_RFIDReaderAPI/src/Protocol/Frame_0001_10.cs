/*
 * Builds the request with message ID 0x10 from a two-part "a.b" string, written as two signed
 * 32-bit values with the second multiplied by 1000. It maps the reply status through a table the
 * static constructor may localize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置读写器时间
    /// </summary>
    public class Frame_0001_10 : BaseFrame
    {
        /// <summary>
        /// Reply status byte to "code|text". Only key 1 can be localized.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|RTC设置失败" } };
        static Frame_0001_10()
        {
            if (LanguageType == 1)
            {
                // Refreshes only key 1, from resource Frame_0001_10_1.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_10_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0001_10() { }
        public Frame_0001_10(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x10;

                List<byte> _ramData = new List<byte>();

                // e.g. "100.5" gives 100 and 5000. The second part is read as a whole integer, so
                // "100.05" also gives 5000, not 50. Without exactly one '.', Data is empty.
                string[] _params = param.Split('.');
                if (_params.Length == 2)
                {
                    _ramData.AddRange(GetReverseS32(int.Parse(_params[0])));
                    _ramData.AddRange(GetReverseS32(int.Parse(_params[1]) * 1000));
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_10(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status lookup. An unknown byte throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
