/*
 * Builds a function-3 read of nine registers starting at 0x022E on slave 1, and formats the reply
 * as four decimal fields and one hex field joined by '|'.
 */
using System;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_022E : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_03_022E()
        {
            try
            {
                FunctionCode = 3;//读
                SlaveAddress = 0x01;
                StartAddress = 0x022E;

                NumberOfPoints = 0x09; //读取项目数量
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_03_022E(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            string strReturn = "";
            string hex = "";
            // Only indexes 8 through 15 are appended, each as two upper-case hex digits, so bytes
            // 0A 1B there give "0A1B".
            for (int i = 0; i < Data.Length+1; i++)
            {
                if (i >= 8 && i <= 15)
                {
                    hex += Data[i].ToString("x2").ToUpper();
                }
            }
            // The decimal fields are Data[1], Data[3], Data[5] and Data[7]; for example 00 01 00
            // 04 00 02 00 00 gives "1|4|2|0|" followed by the hex text.
            strReturn += Data[1] + "|" + Data[3] + "|" + Data[5] + "|" + Data[7] + "|" + hex;
            return strReturn;
        }
    }
}
