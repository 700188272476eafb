/*
 * Reads the single holding register at address 116 on slave 1 and returns its low byte, Data[1],
 * in decimal, so a reply {0x01,0x2C} gives "44".
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0074 : BaseFrame
    {
        public Modbus_03_0074()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 116;
                this.NumberOfPoints = 1;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0074(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = Data[1].ToString();            
            
            return strValue;
        }
    }
}
