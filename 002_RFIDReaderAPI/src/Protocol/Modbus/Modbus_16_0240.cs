/*
 * Builds a function-0x10 write at 0x0240 on slave 1 from up to five numeric strings, chosen by
 * type. "UHF" writes four big-endian 16-bit words from param1 to param4; "HF" writes those four
 * plus a fifth from param5. Any other type leaves the byte list empty, so List ends up empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0240 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0240()
        {
        }
        /// <summary>
        /// param5 is read only in the HF case; for UHF it has no effect on the frame.
        /// </summary>
        public Modbus_16_0240(string param1, string param2, string param3, string param4, string param5, string type)
        {//type==UHF||type=="HF",两个条件判断赋值
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0240;

                List<byte> listData = new List<byte>();
                //判断编码标签的类型 UHF和HF
                switch (type)
                {
                    case "UHF":
                        // param1 has no empty-string default and must parse as a 16-bit integer;
                        // param2 to param4 fall back to "0" when empty.
                        short result = Convert.ToInt16(param1);
                        byte[] message = BitConverter.GetBytes(result);
                        // On a little-endian host the reversal gives the high byte first, so 300
                        // becomes 01 2C.
                        Array.Reverse(message);
                        listData.AddRange(message);
                        short result1 = Convert.ToInt16(param2 == "" ? "0" : param2);
                        byte[] message1 = BitConverter.GetBytes(result1);
                        Array.Reverse(message1);
                        listData.AddRange(message1);
                        short result2 = Convert.ToInt16(param3 == "" ? "0" : param3);
                        byte[] message2 = BitConverter.GetBytes(result2);
                        Array.Reverse(message2);
                        listData.AddRange(message2);
                        short result3 = Convert.ToInt16(param4 == "" ? "0" : param4);
                        byte[] message3 = BitConverter.GetBytes(result3);
                        Array.Reverse(message3);
                        listData.AddRange(message3);
                        break;
                    // The HF case repeats the UHF encoding for the first four values, then adds
                    // param5 as a fifth word.
                    case "HF":
                        short result6 = Convert.ToInt16(param1);
                        byte[] message6 = BitConverter.GetBytes(result6);
                        Array.Reverse(message6);
                        listData.AddRange(message6);
                        short result4 = Convert.ToInt16(param2 == "" ? "0" : param2);
                        byte[] message4 = BitConverter.GetBytes(result4);
                        Array.Reverse(message4);
                        listData.AddRange(message4);
                        short result5 = Convert.ToInt16(param3 == "" ? "0" : param3);
                        byte[] message5 = BitConverter.GetBytes(result5);
                        Array.Reverse(message5);
                        listData.AddRange(message5);
                        short result7 = Convert.ToInt16(param4 == "" ? "0" : param4);
                        byte[] message7 = BitConverter.GetBytes(result7);
                        Array.Reverse(message7);
                        listData.AddRange(message7);
                        // param5 "1" is replaced by 255, so it is sent as 00 FF; other values are
                        // sent as given, and an empty one as 0.
                        if (param5 == "1")
                        {
                            param5 = "255";
                        }
                        short result8 = Convert.ToInt16(param5 == "" ? "0" : param5);
                        byte[] message8 = BitConverter.GetBytes(result8);
                        Array.Reverse(message8);
                        listData.AddRange(message8);
                        break;
                }
                // With an unmatched type this list stays empty and List becomes an empty array.
                List<ushort> listValue = new List<ushort>();

                #region //填充byte到ushort里
                // Each two bytes become one register, high byte first, so HF with 1, 2, 3, 4, "1"
                // gives 0x0001, 0x0002, 0x0003, 0x0004, 0x00FF.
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
                throw new Exception("Modbus_16_0240(),Error！" + ex.Message);
            }
        }
    }
}
