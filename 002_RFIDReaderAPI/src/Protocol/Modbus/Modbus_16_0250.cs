/*
 * Builds a function-0x10 write at 0x0250 on slave 1 whose content depends on param5. "UHF" sends
 * three big-endian 16-bit words from param1 to param3; "HF" sends those three, with param2 and
 * param3 forced to zero when param1 is "1" or "2", plus an optional fourth word from param4. Any
 * other param5 leaves List empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0250 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0250()
        {
        }
        public Modbus_16_0250(string param1, string param2, string param3, string param4, string param5)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0250;

                List<byte> listData = new List<byte>();
                //判断编码标签的类型 UHF和HF
                switch (param5)
                {
                    case "UHF":
                        //下面为发过来的要写的实际数据
                        short result = Convert.ToInt16(param1);
                        // In the UHF case none of the three values has an empty-string default, so
                        // each must parse as a signed 16-bit integer or the catch rethrows.
                        byte[] message = BitConverter.GetBytes(result);
                        // On a little-endian host reversing GetBytes puts the high byte first, so
                        // 500 becomes 01 F4.
                        Array.Reverse(message);
                        //0x00字节长度(2byte)
                        listData.AddRange(message);
                        short result1 = Convert.ToInt16(param2);
                        byte[] message1 = BitConverter.GetBytes(result1);
                        Array.Reverse(message1);
                        //0x00字节长度(2byte)
                        listData.AddRange(message1);
                        short result2 = Convert.ToInt16(param3);
                        byte[] message2 = BitConverter.GetBytes(result2);
                        Array.Reverse(message2);
                        //命令类型＝ 列表周期（2byte）
                        listData.AddRange(message2);
                        break;
                    case "HF":
                        // The override happens before encoding, so HF with param1 "1", param2
                        // "500" and param3 "30" sends 00 01 00 00 00 00.
                        if (param1 == "1" || param1 == "2")
                        {
                            param2 = "0";
                            param3 = "0";
                        }
                        short result4 = Convert.ToInt16(param1);
                        byte[] message4 = BitConverter.GetBytes(result4);
                        Array.Reverse(message4);
                        //0x00盘存蓝牙模式 0x10【盘存WiFi模式】 0x20【盘存条码枪模式】 0x30【列表条码枪模式】
                        listData.AddRange(message4);
                        short result5 = Convert.ToInt16(param2);
                        byte[] message5 = BitConverter.GetBytes(result5);
                        Array.Reverse(message5);
                        //盘存时间
                        listData.AddRange(message5);
                        short result6 = Convert.ToInt16(param3);
                        byte[] message6 = BitConverter.GetBytes(result6);
                        Array.Reverse(message6);
                        //列表超时时间
                        listData.AddRange(message6);
                        // An empty param4 omits the fourth word, giving three registers; "1" is
                        // sent as 255 (00 FF) and other values as given.
                        if (param4 != "")
                        {
                            if (param4 == "1")
                            {
                                param4 = "255";
                            }
                            short result3 = Convert.ToInt16(param4 == "" ? "0" : param4);
                            byte[] message3 = BitConverter.GetBytes(result3);
                            Array.Reverse(message3);
                            //标签类型
                            listData.AddRange(message3);
                        }
                        break;
                }

                #region//循环数组获取属性值


                List<ushort> listValue = new List<ushort>();
                // Bytes are combined two at a time, high byte first, so 00 02 01 F4 gives
                // registers 0x0002 and 0x01F4.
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
                throw new Exception("Modbus_16_0250(),Error！" + ex.Message);
            }
        }
    }
}
