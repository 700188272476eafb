/*
 * Builds a function-6 write to register 0x02A0 on slave 1 whose value is given as a hexadecimal
 * string.
 */
using System;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_06_02A0 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_06_02A0()
        {
        }
        public Modbus_06_02A0(string param)
        {
            try
            {
                FunctionCode = 6;//写单一寄存器
                SlaveAddress = 0x01;
                RegisterAddress = 0x02A0;

                // Parsed in base 16, so "1A" sends 0x001A (26); non-hex text or a value above FFFF
                // throws and is rewrapped by the catch.
                Value = Convert.ToUInt16(param,16);
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_02A0(),Error！" + ex.Message);
            }
        }
    }
}
