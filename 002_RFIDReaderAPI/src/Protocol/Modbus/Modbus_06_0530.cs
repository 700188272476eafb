/*
 * Builds a function-6 write to register 0x0530 on slave 1, taking the value as a hexadecimal
 * string.
 */
using System;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_06_0530 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_06_0530()
        {
        }
        public Modbus_06_0530(string param)
        {
            //电源开关操作
            /*
               data[0]
                0x0010开启
                0x001F关闭

                data[1]   
                电压数值。
                
             */

            try
            {
                FunctionCode = 6;//写单一寄存器
                SlaveAddress = 0x01;
                RegisterAddress = 0x0530;

                // Base 16 parsing means the caller passes "10" or "1F" for 0x0010 and 0x001F;
                // decimal text such as "16" would send 0x0016 instead.
                Value = Convert.ToUInt16(param,16);
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_0530(),Error！" + ex.Message);
            }
        }
    }
}
