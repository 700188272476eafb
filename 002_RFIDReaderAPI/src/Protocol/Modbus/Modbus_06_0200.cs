/*
 * Builds a function-6 write of the caller's integer into register 0x0200 on slave 1.
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_06_0200: BaseFrame
    {
        public Modbus_06_0200(int param)
        {
            try
            {
                FunctionCode = 6;
                SlaveAddress = 0x01;
                RegisterAddress = 0x0200;
                // In the default unchecked context the cast keeps the low 16 bits, so 70000 is
                // sent as 4464 and -1 as 0xFFFF.
                Value = (ushort)param;
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_0200(),Error！" + ex.Message);
            }
        }
    }
}
