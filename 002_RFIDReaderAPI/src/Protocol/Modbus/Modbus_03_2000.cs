/*
 * Reads one register at 0x2000 on slave 1 with function 3 and reports the reply's second byte as a
 * decimal status string.
 */
using System;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_2000 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_03_2000()
        {
            try
            {
                FunctionCode = 3;//读
                SlaveAddress = 0x01;
                StartAddress = 0x2000;

                NumberOfPoints = 0x01; //读取项目数量
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_03_2000(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Convert.ToInt32 only widens the byte, so Data[1] of 0x05 gives "5" and Data[0] is
        /// ignored.
        /// </summary>
        public override string GetReturnData()
        {
            //GPS状态：
            string Status= Convert.ToInt32(Data[1]).ToString();
            
            return Status;
        }
    }
}
