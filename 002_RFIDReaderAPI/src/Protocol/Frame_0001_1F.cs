/*
 * Builds the request with message ID 0x1F from the first four characters of the parameter, read as
 * two 2-character decimal numbers of one byte each. The reply status is mapped through a fixed
 * two-entry table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置GPI上报设置参数
    /// </summary>
    public class Frame_0001_1F : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|Error" } };

        public Frame_0001_1F() { }
        public Frame_0001_1F(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x1F;

                List<byte> _ramData = new List<byte>();

                // Convert.ToByte reads decimal here; e.g. "0102" gives {1,2}. Fewer than four
                // characters make Substring throw. Characters after the fourth are ignored.
                byte _first = System.Convert.ToByte(param.Substring(0,2));
                byte _second = System.Convert.ToByte(param.Substring(2, 2));

                _ramData.Add(_first);
                _ramData.Add(_second);

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_1F(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A status byte other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }
    }
}
