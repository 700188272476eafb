/*
 * Reads holding registers from address 272 on slave 1, one by default or a caller-given count, and
 * prints each register as "n,v", joined by '&'.
 */
using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0110 : BaseFrame
    {
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {0x01,0x0110},
            {0x02,0x0111},
           
        };

        public Modbus_03_0110()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 272;
                this.NumberOfPoints = 1;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0110(),Error！" + ex.Message);
            }

        }

        /// <summary>
        /// param is the number of registers to read from address 272, not a table index; it is cast
        /// to UInt16.
        /// </summary>
        public Modbus_03_0110(int param)
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 272;
                this.NumberOfPoints = (UInt16)param;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0110(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            int count = 1;

            // n is the first byte plus the 1-based register position, and v is the second byte,
            // e.g. {0,3,0,4} gives "1,3&2,4".
            for (int i = 0; i < Data.Length; i = i+2)
            {
                strValue = strValue + (Data[i] + count) + "," + Data[i + 1] + "&";
                count++;
            }

            strValue = strValue.TrimEnd(new char[] { '&' });

            return strValue;
        }
    }
}
