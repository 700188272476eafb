/*
 * Builds a request with CW_8_11 "0001" and MID 0x06 that sends no data. Each data byte of the
 * reply is converted by MyHelper.MyString.ByteToString and the results are joined with '-', so an
 * empty Data gives "".
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 获取读写器MODBUS下相关参数 的传输
    /// </summary>
    public class Frame_0001_06 : BaseFrame
    {
        public Frame_0001_06()
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x06;
                //2、数据长度
                this.Data_Len = 0x00;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_06(),Error！" + e.Message);
            }
        }

        public override string GetReturnData()
        {
            string result = "";
            foreach (byte b in Data)
            {
                result += MyHelper.MyString.ByteToString(b) + "-";
            }
            result = result.TrimEnd('-');
            return result;
        }
    }
}
