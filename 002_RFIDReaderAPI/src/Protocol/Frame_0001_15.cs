/*
 * Builds the request with message ID 0x15 from one byte, optionally followed by a "1,n" item. The
 * reply's first byte is mapped through a fixed two-entry table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 0x15 – 打开/关闭BeepEN 
    /// </summary>
    public class Frame_0001_15 : BaseFrame
    {
        public Frame_0001_15() { }
        public Frame_0001_15(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x15;

                List<byte> _ramData = new List<byte>();

                string[] _params = param.Split('|');
                // e.g. "1" gives {1}, and "1|1,3" gives {1, 0x01, 3}.
                _ramData.Add(byte.Parse(_params[0]));
                // A second field with tag text other than "1", or more than two fields, adds
                // nothing.
                if (_params.Length == 2)
                {
                    string[] _subParams = _params[1].Split(',');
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
                throw new Exception("Frame_0001_15(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A status byte other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }

        /// <summary>
        /// Id to response code description
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|Other Error" } };



    }
}
