/*
 * Reads 3 holding registers from address 56 on slave 1 and prints each reply byte through
 * MyString.ByteToString, joined by '-'. The trailing '-' is trimmed, so an empty reply gives an
 * empty string.
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0038 : BaseFrame
    {
        public Modbus_03_0038()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 56;
                this.NumberOfPoints = 3;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0038(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";

            foreach (byte BTemp in Data)
            {
                strValue = strValue + MyHelper.MyString.ByteToString(BTemp) + "-";
            }
            strValue = strValue.TrimEnd(new char[] { '-' });
            

            return strValue;
        }
    }
}
