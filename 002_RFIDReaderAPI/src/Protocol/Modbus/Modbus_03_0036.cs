using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0036 : BaseFrame
    {
        /// <summary>
        /// Reads 2 registers from address 54 (0x36), slave 1. The 4 bytes are printed in dotted
        /// form.
        /// </summary>
        public Modbus_03_0036()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 54;
                this.NumberOfPoints = 2;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0036(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            strValue = Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3];

            return strValue;
        }
    }
}
