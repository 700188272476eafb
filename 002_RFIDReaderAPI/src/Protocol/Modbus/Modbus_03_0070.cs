/*
 * Reads 4 holding registers from address 112 on slave 1 and decodes two signed 32-bit values with
 * GetS32ByBytes, at offsets 0 and 4.
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0070 : BaseFrame
    {
        public Modbus_03_0070()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 112;
                this.NumberOfPoints = 4;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0070(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";
            Int32 Int32LatitudeValue = GetS32ByBytes(Data, 0);
            Int32 Int32LongitudeValue = GetS32ByBytes(Data, 4);
            // The first value is printed whole and the second is integer-divided by 1000, dropping
            // the remainder, e.g. 12 and 34567 give "12.34".
            strValue = Int32LatitudeValue + "." + Int32LongitudeValue / 1000;


            return strValue;
        }
    }
}
