/*
 * Builds the request with message ID 0x1E carrying one byte parsed from the decimal parameter. The
 * reply status is mapped through a fixed two-entry table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 认证远程服务器参数
    /// </summary>
    public class Frame_0001_1E : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|配置失败" } };

        public Frame_0001_1E() { }
        public Frame_0001_1E(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x1E;

                List<byte> _ramData = new List<byte>();
                // Text outside 0–255 throws in byte.Parse and is rewrapped with the class name.
                _ramData.Add(byte.Parse(param));

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_1E(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A status byte other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }
    }
}
