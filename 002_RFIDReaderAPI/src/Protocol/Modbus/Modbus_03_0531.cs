/*
 * Reads the single register at 0x0531 on slave 1 with function 3 and returns the reply's second
 * byte as a decimal string.
 */
using System;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0531 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_03_0531()
        {
            try
            {
                FunctionCode = 3;//读
                SlaveAddress = 0x01;
                StartAddress = 0x0531;
                NumberOfPoints = 0x01; //读取项目数量
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_03_0531(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            // Data[0] is not consulted, so a reply of 01 02 returns "2", not 258.
            string strReturn = Data[1].ToString();

            return strReturn;
        }
    }
}
