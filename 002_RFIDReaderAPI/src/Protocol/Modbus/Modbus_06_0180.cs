/*
 * Builds a function-6 write of one register at 0x0180 on slave 1, with the value looked up in
 * RESULT_CODE by a string key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_06_0180 : BaseFrame
    {
        /// <summary>
        /// 返回结果与命令代码
        /// </summary>
        public static Dictionary<string, ushort> RESULT_CODE = new Dictionary<string, ushort>(){{"0",0x00},
                      {"1",0x01},
                      {"2",0x02},
                      {"3",0x03},
                      {"4",0x100},
                      {"5",0x200},
                      {"6",0x300}
        };
        /// <summary>
        /// Leaves every frame field unset; only the string constructor fills in a request.
        /// </summary>
        public Modbus_06_0180()
        {
        }
        public Modbus_06_0180(string param)
        {
            //返回结果。
            /*
             *  data
             *     00：成功
                01：超时，协议格式错误
                02：非法IP地址。
                03：非法端口
                04：server主动断开TCP连接
                05：client主动断开TCP连接
                06：TCP连接成功
             */

            try
            {
                FunctionCode = 6;//写单一寄存器
                SlaveAddress = 0x01;
                RegisterAddress = 0x0180;

                // The key must be "0" to "6": "3" sends 0x0003 while "4" sends 0x0100; any other
                // key throws KeyNotFoundException and a null key ArgumentNullException, both
                // rewrapped by the catch.
                Value = RESULT_CODE[param];
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_0180(),Error！" + ex.Message);
            }
        }
    }
}
