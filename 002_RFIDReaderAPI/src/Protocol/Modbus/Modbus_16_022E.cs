/*
 * Builds a function-0x10 write at 0x022E on slave 1 from a '|'-separated string. The first four
 * fields become big-endian 16-bit words; later fields are converted by MyString.StringToByte and
 * zero-padded to ten bytes when the second field is "4". The bytes are then folded into registers,
 * with an odd last byte sent on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_022E : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_022E()
        {
        }
        public Modbus_16_022E(string param)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x022E;//558

                List<byte> listData = new List<byte>();
                string[] message = param.Split('|');
                #region//循环数组获取属性值

                for (int i = 0; i < message.Length; i++)
                {
                    // Fields 0 to 3 must each parse as a signed 16-bit integer; on a little-endian
                    // host "7" becomes 00 07.
                    if (i <= 3)
                    {
                        short result = Convert.ToInt16(message[i]);
                        byte[] message2 = BitConverter.GetBytes(result);
                        Array.Reverse(message2);
                        listData.AddRange(message2);
                    }
                    else
                    {
                        // The padding choice depends on message[1], the second numeric field, and
                        // applies to each later field separately.
                        if (message[1] == "4")
                        {
                            byte[] num = MyString.StringToByte(message[i]);
                            listData.AddRange(num);
                            // Shorter results are filled with 0x00 up to ten bytes, so four bytes
                            // gain six zeros; longer ones are kept whole.
                            if (num.Length < 10)
                            {
                                for (var j = 0; j < (10 - (num.Length)); j++)
                                {
                                    byte[] byt = { 0x00 };
                                    listData.AddRange(byt);
                                }
                            }


                        }
                        else
                        {
                            byte[] num = MyString.StringToByte(message[i]);
                            listData.AddRange(num);
                        }
                    }
                }
                #endregion
                #region//将字节数组装换为寄存器数组
                List<ushort> listValue = new List<ushort>();
                for (int i = 0; i < listData.Count; i++, i++)
                {
                    string str1 = listData[i].ToString();
                    string str2 = Convert.ToInt32(str1).ToString("x2");
                    // A lone final byte becomes a register by itself with that byte as its low
                    // part, so a final 0x3C after four pairs is sent as 0x003C.
                    if (i == listData.Count - 1)
                    {
                        int shorts = Convert.ToInt32(str2, 16);
                        listValue.Add((ushort)shorts);
                        break;
                    }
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
                throw new Exception("Modbus_16_022E(),Error！" + ex.Message);
            }
        }
    }
}
