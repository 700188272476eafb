/*
 * Builds a function-0x10 write at 0x0290 on slave 1 from '&'-separated items, converting the
 * second comma-separated part of each item with MyString.StringToByte and packing all resulting
 * bytes into registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0290 : BaseFrame
    {
        public Modbus_16_0290()
        {

        }
        public Modbus_16_0290(string param)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0290;//656

                List<byte> listData = new List<byte>();
                string[] message = param.Split('&');
                if (message.Length > 0)
                {
                    //循环获取ip值转为16进制
                    foreach (string e in message)
                    {
                        // Only chil[1] is used: for "x,0102,y" just "0102" is converted, and an
                        // item with no comma throws IndexOutOfRangeException, which the catch
                        // rewraps.
                        string[] chil = e.Split(',');
                        listData.AddRange(MyString.StringToByte(chil[1]));
                    }
                    #region//将字节数组装换为寄存器数组
                    List<ushort> listValue = new List<ushort>();
                    // Bytes from all items are joined before pairing, so a register can take its
                    // high byte from one item and its low byte from the next.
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
                else
                {
                    throw new Exception("00");
                }
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_0290(),Error！" + ex.Message);
            }
        }
    }
}
