/*
 * Reads the single holding register at address 38 on slave 1 and returns its low byte, Data[1], in
 * decimal; the high byte is ignored, e.g. {0x01,0x03} gives "3".
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0026 : BaseFrame
    {
        public Modbus_03_0026()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 38;
                this.NumberOfPoints = 1;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0026(),Error！" + ex.Message);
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
