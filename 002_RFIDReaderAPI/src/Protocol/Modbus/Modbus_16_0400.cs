/*
 * Builds a function-0x10 write at 0x0400 on slave 1 whose payload is a device type word, the bytes
 * GetReverseU32 returns for dataIndex, and the caller's param bytes, in that order, packed into
 * 16-bit registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0400 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0400()
        {
        }
        public Modbus_16_0400(short type, uint dataIndex, byte[] param)
        {
            /*
             type
            IIC设备类型。
             0 --- MT7697
             1 --- MAX2871
             2 --- GD25Q16
             3 --- RETE1
             4--- OTA
             dataIndex
                IIC寄存器基地址。
                MAX2871、RF1只需要设置寄存器基地址。
                GD25Q16和MT7697需要设置flash地址，读写操作时根据长度不同，此地址会进行自增。

                param
                    操作方案,根据当前op_type不同数据项均做相应调整
                 */

            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0400;

                List<byte> listData = new List<byte>();

                // On a little-endian host the reversal sends the type's high byte first, so type 2
                // becomes 00 02.
                byte[] typeBytes = BitConverter.GetBytes(type);
                Array.Reverse(typeBytes);
                listData.AddRange(typeBytes);
                listData.AddRange(GetReverseU32(dataIndex));
                // param is appended unchanged; a null param makes AddRange throw
                // ArgumentNullException, which the catch rewraps.
                listData.AddRange(param);


                #region//将字节数组装换为寄存器数组
                List<ushort> listValue = new List<ushort>();
                // Each register is two consecutive bytes, high byte first, taken across the type,
                // address and param bytes without regard to where one ends.
                for (int i = 0; i < listData.Count; i++, i++)
                {
                    string str1 = listData[i].ToString();
                    string str2 = Convert.ToInt32(str1).ToString("x2");
                    string str3 = listData[i + 1].ToString();
                    string str4 = Convert.ToInt32(str3).ToString("x2");
                    int num = Convert.ToInt32(str2 + str4, 16);
                    listValue.Add((ushort)num);
                }
                List = listValue.ToArray();
                #endregion
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_16_0400(),Error！" + ex.Message);
            }
        }
    }
}
