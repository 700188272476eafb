/*
 * Reads one holding register at address 32 from slave 1. It returns only the second byte, the low
 * byte in Modbus big-endian register order, as decimal text, e.g. {0x00,0x05} gives "5".
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0020 : BaseFrame
    {
        public Modbus_03_0020()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 32;
                this.NumberOfPoints = 1;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0020(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            strValue = Data[1].ToString();
            
            return strValue;
        }
    }
}
