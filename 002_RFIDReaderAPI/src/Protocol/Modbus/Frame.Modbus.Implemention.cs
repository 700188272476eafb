/*
 * Builds a Modbus function 3 read request at register address 8193, with a caller-chosen register
 * count, and renders the reply as hex.
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    /// <summary>
    /// 读取工作参数
    /// </summary>
    public class Modbus_03_2001 : BaseFrame
    {
        public Modbus_03_2001(string param)
        {
            try
            {
                FunctionCode = 3;
                SlaveAddress = 1;
                // 8193 is 0x2001 in hex.
                StartAddress = 8193;
                // The count is decimal text and is cast to ushort, so values above 65535 wrap.
                NumberOfPoints = (ushort)Convert.ToInt32(param);
            }
            catch (Exception ex) 
            {
                throw new Exception("Modbus_03_2001(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string changeStr = "";
            for (int i = 0; i < Data.Length; i++)
            {
                // Each byte becomes two uppercase hex digits: {0x0A, 0xFF} gives "0AFF".
                changeStr += Data[i].ToString("x2").ToUpper();
            }
           return changeStr;
        }
    }
}
