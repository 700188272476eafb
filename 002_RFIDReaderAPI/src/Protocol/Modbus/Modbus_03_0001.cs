/*
 * Sets up a Modbus function 0x03 (read holding registers) request to slave 1 for 20 registers from
 * address 1, and turns the reply into "version\r\n|text|number". The version drops one or two
 * leading zero bytes, e.g. {0,0,2,5} gives "V2.5" and {0,1,2,3} gives "V1.2.3". The text is ASCII
 * read from offset 4, for the length GetBytesCount returns. The number is the last four bytes
 * decoded by GetU32ByBytes.
 */
using System;
using System.Text;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0001 : BaseFrame
    {
        public Modbus_03_0001()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 1;
                this.NumberOfPoints = 20;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0001(),Error！" + ex.Message);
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
                strValue = strValue + Data[1] + "." + Data[2] + "." + Data[3];
            }
            else
            {
                strValue = strValue + Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3];
            }
            strValue += "\r\n";

            int Index = 4;

            //算一下Byte有效长度，
            int FactBytesLen = GetBytesCount(Data, Index);

            byte[] CopyData1 = new byte[FactBytesLen];
            System.Array.Copy(Data, Index, CopyData1, 0, FactBytesLen);

            string strValue1 = System.Text.Encoding.ASCII.GetString(CopyData1);

            strValue = strValue + "|" + strValue1;
            

            //4个MAC地址
            Index = Data.Length - 4;
            UInt32 Mac = GetU32ByBytes(Data, Index);


            strValue = strValue + "|" + Mac;

            return strValue;
        }
    }
}
