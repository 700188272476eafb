/*
 * Reads holding registers from address 64 on slave 1. It reads a block of four, a caller-given
 * count, or one register picked by index, and formats each two-byte register as "n,v", joined by
 * '&'.
 */
using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0040 : BaseFrame
    {
        /// <summary>
        /// Maps index 1 to 8 onto register addresses 0x0040 to 0x0047. Any other key makes the int
        /// constructor throw, wrapped with the "Modbus_03_0040()" prefix.
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {0x01,0x0040},
            {0x02,0x0041},
            {0x03,0x0042},
            {0x04,0x0043},
            {0x05,0x0044},
            {0x06,0x0045},
            {0x07,0x0046},
            {0x08,0x0047},
        };

        public Modbus_03_0040()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 64;
                this.NumberOfPoints = 4;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0040(),Error！" + ex.Message);
            }

        }

        /// <summary>
        /// An int argument such as new Modbus_03_0040(3) binds to the int overload and reads
        /// register 0x0042. A register count must therefore be passed as UInt16.
        /// </summary>
        public Modbus_03_0040(UInt16 param)
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 64;
                this.NumberOfPoints = param;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0040(),Error！" + ex.Message);
            }

        }

        public Modbus_03_0040(int param)
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = PARAM_CODE[param];
                this.NumberOfPoints = 1;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0040(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            if (Data.Length > 0)
            {
                int i = 0;
                int count = 1;
                // n is each register's first byte plus its 1-based position, and v is its second
                // byte, e.g. {0,5,0,7} gives "1,5&2,7". The loop expects an even length, since
                // both bytes are read in every pass.
                while (i < Data.Length)
                {
                    strValue = strValue + (Data[i++] + count) + "," + Data[i++]  + "&";
                    count++;
                }

                strValue = strValue.TrimEnd(new char[] { '&' });
            }

            return strValue;
        }
    }
}
