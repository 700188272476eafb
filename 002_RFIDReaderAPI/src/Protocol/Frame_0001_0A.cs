/*
 * Sends an empty request with message ID 0x0A and prints the reply as byte pairs "a,b&c,d", the
 * same pair layout Frame_0001_09 encodes.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取主机端口参数
    /// </summary>
    public class Frame_0001_0A : BaseFrame
    {
        public Frame_0001_0A()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x0A;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_0A(),Error！" + ex.Message);
            }

        }
        public override string GetReturnData()
        {
            string _rltValue = "";
            // An empty reply returns an empty string.
            if (Data.Length > 0)
            {
                int i = 0;
                while (i < Data.Length)
                {
                    // Reads two bytes per pass, left to right, so i moves between the reads; e.g.
                    // {1,5,2,8} gives "1,5&2,8". An odd-length reply makes the second read run
                    // past the end and throw.
                    _rltValue += Data[i++] + "," + Data[i++] + "&";
                }
                _rltValue = _rltValue.TrimEnd('&');
            }
            return _rltValue;
        }

    }
}
