/*
 * Reads 2 holding registers from address 21 on slave 1. It formats the reply's first four bytes as
 * a version string with the same leading-zero rule as Modbus_03_0001.
 */
using System;
using System.Text;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0015 : BaseFrame
    {
        public Modbus_03_0015()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 21;
                this.NumberOfPoints = 2;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0015(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "V";

            if (Data[0] == 0 && Data[1] == 0)
            {
                strValue = strValue + Data[2] + "." + Data[3];
            }
            else if (Data[0] == 0)
            {
                strValue = strValue + Data[1]  + "." + Data[2] + "." + Data[3];
            }
            else
            {
                strValue = strValue + Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3];
            }
            strValue += "\r\n";

            // An ASCII text is appended only when Data_Len exceeds 7. Its length is the 16-bit
            // value at offset 5 and it starts at offset 7, e.g. a length of 3 copies Data[7] to
            // Data[9]. A length running past the end of Data makes Array.Copy throw.
            if (Data_Len > 7)
            {
                int Index = 5;

                UInt16 FactLenTmp = GetU16ByBytes(Data, Index);

                Index += 2;

                

                byte[] CopyData1 = new byte[FactLenTmp];
                System.Array.Copy(Data, Index, CopyData1, 0, CopyData1.Length);

                string strValue1 = System.Text.Encoding.ASCII.GetString(CopyData1);

                strValue = strValue + "|" + strValue1;
            }


            return strValue;
        }
    }
}
