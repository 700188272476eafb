/*
 * Reads the single holding register at address 336 on slave 1 and returns its low byte. When
 * Data_Len is exactly 10, it expands the longer reply instead.
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0150 : BaseFrame
    {
        public Modbus_03_0150()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 336;
                this.NumberOfPoints = 1;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0150(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            // Ten-byte layout: Data[0] and '|', then comma-separated Data[1], a 32-bit value from
            // offset 2, a 16-bit value from offset 6, and bytes 8 and 9, e.g. "1|2,100,3,0,1".
            if (Data_Len == 10)
            {
                UInt32 index = GetU32ByBytes(Data, 2);
                int gpio23 = GetU16ByBytes(Data, 6);
                int TempSensor = (int)Data[8] & 0xff;
                int GPS = (int)Data[9] & 0xff;

                strValue = Data[0] + "|" + Data[1] + "," + index + "," + gpio23 + "," + TempSensor + "," + GPS;
                
                return strValue;
            }

            strValue = Data[1].ToString();

            return strValue;
        }
    }
}
