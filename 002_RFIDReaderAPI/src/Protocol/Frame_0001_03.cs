/*
 * Builds a request with CW_8_11 "0001" and MID 0x03 that sends no data. The reply's first data
 * byte is returned as a decimal string; for example, 0x0A gives "10".
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 对板内Flash中数据的写作进行读取 的传输
    /// </summary>
    public class Frame_0001_03 : BaseFrame
    {
        public Frame_0001_03()
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x03;
                //2、数据长度
                this.Data_Len = 0x00;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_03(),Error！" + e.Message);
            }
        }
        public override string GetReturnData()
        {
            return Data[0].ToString();
        }
    }
}
