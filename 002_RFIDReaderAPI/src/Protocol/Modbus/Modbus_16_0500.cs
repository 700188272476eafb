/*
 * Builds a function-0x10 write at 0x0500 on slave 1 in one of two layouts. The byte constructor
 * packs an antenna port and a frequency number into one register; the string constructor takes
 * '|'-separated fields, converts the first two with GetReverseU16 and adds either a zero word or
 * selected item bytes. Either way the bytes end up as 16-bit registers in List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0500 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0500()
        {
        }
        /// <summary>
        /// 调节天线电平
        /// </summary>
        /// <param name="antenna_Port">天线端口</param>
        /// <param name="frequency_Number">频点值</param>
        public Modbus_16_0500(byte antenna_Port, byte frequency_Number)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0500;

                List<byte> listData = new List<byte>();
                // The port is the high byte and the frequency the low byte, so port 1 with
                // frequency 20 gives 0x0114.
                listData.Add(antenna_Port);
                listData.Add(frequency_Number);

                #region//将字节数组装换为寄存器数组
                List<ushort> listValue = new List<ushort>();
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
                throw new Exception("Modbus_16_0500(),Error！" + ex.Message);
            }
        }
        public Modbus_16_0500(string param)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0500;

                string[] message = param.Split('|');
                List<byte> listData = new List<byte>();
                byte[] startbytes = GetReverseU16(message[0]);
                listData.AddRange(startbytes);
                byte[] maxbytes = GetReverseU16(message[1]);
                listData.AddRange(maxbytes);
                // Exactly two fields add a "0" word through GetReverseU16; four or more fields add
                // nothing after the first two words.
                if (message.Length == 2)
                {
                    byte[] powerbytes1 = GetReverseU16("0");
                    listData.AddRange(powerbytes1);
                }
                if (message.Length == 3)
                {
                    // Items are separated by '&', each as "flag,data"; only items whose flag is
                    // "1" contribute, as a 0x01 byte followed by MyString.StringToByte of the
                    // data, and others are dropped.
                    string[] pots = message[2].Split('&');
                    foreach (string p in pots)
                    {
                        string[] po = p.Split(',');
                        if (po[0].Equals("1"))
                        {
                            listData.Add(byte.Parse(po[0]));
                            listData.AddRange(MyString.StringToByte(po[1]));
                        }
                    }
                }
                #region//将字节数组装换为寄存器数组
                List<ushort> listValue = new List<ushort>();
                // The item bytes follow the first two words directly, so each 0x01 flag byte
                // becomes a register's high half and the next converted byte its low half.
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
                throw new Exception("Modbus_06_0500(),Error！" + ex.Message);
            }
        }
    }
}
