/*
 * Reads holding registers from address 256 on slave 1, either all six or one chosen by index, and
 * turns the reply into numbers and lists of set bit positions. A reply longer than nine bytes is
 * taken as the full block. Anything shorter is treated as one bit field.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0100 : BaseFrame
    {
        /// <summary>
        /// Index 1 to 6 selects 0x0100 to 0x0105. Other keys make the int constructor throw.
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {0x01,0x0100},
            {0x02,0x0101},
            {0x03,0x0102},
            {0x04,0x0103},
            {0x05,0x0104},
            {0x06,0x0105},
            
        };

        public Modbus_03_0100()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 256;
                this.NumberOfPoints = 6;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0100(),Error！" + ex.Message);
            }

        }

        public Modbus_03_0100(int param)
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
                throw new Exception("Modbus_03_0100(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";
            // Gives the low bytes of registers 1 to 3, then registers 4 to 6 each as a bit list
            // from ByteToBitData, all separated by '|'. The copies from offsets 6, 8 and 10 need
            // at least 12 bytes. An empty last list leaves a trailing '|' that the trim removes.
            if (Data.Length > 9)
            {

                strValue = strValue + Data[1] + "|" + Data[3] + "|" + Data[5] + "|";

                byte[] temp1 = new byte[2];
                Array.Copy(Data, 6, temp1, 0, temp1.Length);
                strValue = strValue + ByteToBitData(temp1) + "|";

                byte[] temp2 = new byte[2];
                Array.Copy(Data, 8, temp2, 0, temp2.Length);
                strValue = strValue + ByteToBitData(temp2) + "|";

                byte[] temp3 = new byte[2];
                Array.Copy(Data, 10, temp3, 0, temp3.Length);
                strValue = strValue + ByteToBitData(temp3);

                strValue = strValue.TrimEnd(new char[] { '|' });
            }
            else
            {
                // A short reply is decoded as one bit list in the same way ByteToBitData does it,
                // with positions separated by ','.
                string tmpString = MyString.ByteToBinaryString(Data);
                char[] tmpChars = MyString.BinaryStringToBit(tmpString);
                Array.Reverse(tmpChars);
                for (int i = 0; i < tmpChars.Length; i++)
                {
                    if (tmpChars[i] == '1')
                    {
                        strValue = strValue + i + ",";
                    }
                }
                return strValue.TrimEnd(new char[] { ',' });
            }

            return strValue;
        }

        /// <summary>
        /// After the reversal, position 0 is the last char of the array BinaryStringToBit returns.
        /// Every position holding '1' is listed, e.g. an array ending '0','1','0','1' yields "0,2".
        /// No set bits gives "".
        /// </summary>
        private string ByteToBitData(byte[] data)
        {
            string strValue = "";
            string tmpString = MyString.ByteToBinaryString(data);
            char[] tmpChars = MyString.BinaryStringToBit(tmpString);
            Array.Reverse(tmpChars);
            for (int i = 0; i < tmpChars.Length; i++)
            {
                if (tmpChars[i] == '1')
                {
                    strValue = strValue + i + ",";
                }
            }
            strValue = strValue.TrimEnd(new char[] { ',' });
            return strValue;
        }
    }
}
