/*
 * Builds a function-0x10 write at 0x0220 on slave 1 whose registers come from the bytes
 * MyString.StringToByte produces for param.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0220 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0220()
        {
        }
        public Modbus_16_0220(string param)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0220;

                List<byte> listData = new List<byte>();
                // Whatever StringToByte returns for param is copied unchanged; no length or
                // padding is added.
                byte[] bytes = MyString.StringToByte(param);
                listData.AddRange(bytes);


                List<ushort> listValue = new List<ushort>();

                #region //填充byte到ushort里
                // Bytes are joined in pairs, high byte first, so 0A 0B 0C 0D becomes 0x0A0B and
                // 0x0C0D; each register takes two bytes.
                for (int i = 0; i < listData.Count; i++, i++)
                {
                    string str1 = listData[i].ToString();
                    string str2 = Convert.ToInt32(str1).ToString("x2");
                    string str3 = listData[i + 1].ToString();
                    string str4 = Convert.ToInt32(str3).ToString("x2");
                    int num = Convert.ToInt32(str2 + str4, 16);
                    listValue.Add((ushort)num);
                }
                #endregion

                List = listValue.ToArray();
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_0220(),Error！" + ex.Message);
            }
        }
    }
}
