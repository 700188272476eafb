/*
 * Sends an empty request with message ID 0xB1. It turns the reply bytes into "index,character"
 * pairs taken from MyString.ByteToBinaryString, numbering the characters from the end of that
 * string.
 */
using System;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取GET GPIO STATUS和GPO状态
    /// </summary>
    public class Frame_0001_B1 : BaseFrame
    {
        public Frame_0001_B1()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0xB1;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_B1(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            string _rltValue = "";
            // An empty reply returns "".
            if (Data.Length > 0)
            {
                string _result = MyString.ByteToBinaryString(Data);
                for (int i = 0; i < _result.Length; i++)
                {
                    // Index 0 takes the last character; e.g. the string "0101" gives
                    // "0,1&1,0&2,1&3,0".
                    _rltValue += i + "," + _result[_result.Length - i- 1] + "&";
                }
                _rltValue = _rltValue.TrimEnd('&');
            }
            return _rltValue;

        }


    }
}
