/*
 * Builds a Modbus function 3 request that reads one register from slave 1 at address 385 and
 * reports the reader as free or working.
 */
using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.Protocol.Modbus
{
    /// <summary>
    /// 读询读写器工作状态
    /// </summary>
    public class Modbus_03_0181 : BaseFrame
    {
        /// <summary>
        /// 构造读询读写器工作状态模块
        /// </summary>
        public Modbus_03_0181()
        {
            try 
            {
                
                FunctionCode = 3;
                SlaveAddress = 1;
                // 385 is 0x0181 in hex.
                StartAddress = 385;
                NumberOfPoints = 1;
            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0181(),Error！" + ex.Message);
            }
        }

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|Free"},
            {0x01, "1|Working"}
        };

        /// <summary>
        /// 工作状态0空闲
        /// 工作状态1为正在工作
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Only the second reply byte is checked; any non-zero value there gives "1|Working",
            // so {0x00, 0x01} is working and {0x01, 0x00} is free.
            if (Data[1] != 0)
            {
                return DIC_RESPONSE_CODE[0x01];
            }
            return DIC_RESPONSE_CODE[0x00];
        }
    }
}
