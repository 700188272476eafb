/*
 * Reads holding registers from address 80 on slave 1, either four at once or one chosen by index,
 * and prints register low bytes separated by '|'.
 */
using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0050 : BaseFrame
    {
         /// <summary>
         /// Index 1 to 4 maps to 0x0050 to 0x0053. Other keys throw KeyNotFoundException inside the
         /// int constructor, which is rethrown with the "Modbus_03_0050()" prefix.
         /// </summary>
         public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {0x01,0x0050},
            {0x02,0x0051},
            {0x03,0x0052},
            {0x04,0x0053},
         };

        public Modbus_03_0050()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 80;
                this.NumberOfPoints = 4;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0050(),Error！" + ex.Message);
            }

        }

        public Modbus_03_0050(int param)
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
                throw new Exception("Modbus_03_0050(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            if (Data.Length > 0)
            {
                // Only the low bytes of the first three registers are used; a single-register reply
                // gives one value. The fourth is added as "1,x" only when exactly 8 bytes arrive and it is
                // nonzero.
                strValue = strValue + Data[1];
                // For example, {0,5,0,6,0,7,0,2} gives "5|6|7|1,2". The same reply with a zero
                // last byte gives "5|6|7", and a two-byte reply {0,9} gives "9".
                if (Data.Length >= 6)
                {
                    strValue = strValue + "|" + Data[3] + "|" + Data[5];
                }
                if (Data.Length == 8 && Data[7] != 0)
                {
                    strValue = strValue + "|" + "1," + Data[7];
                }

            }

            return strValue;
        }
    }
}
