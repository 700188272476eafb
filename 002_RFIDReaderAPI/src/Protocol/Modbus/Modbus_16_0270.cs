/*
 * Builds a function-0x10 write at 0x0270 on slave 1: a fixed first register and two registers
 * parsed from a hex string. fenge inserts a comma after every fourth character of param, and the
 * first two groups are parsed in base 16.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0270 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0270()
        {
        }
        public Modbus_16_0270(string param)
        {
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0270;

                List<byte> listData = new List<byte>();
                // The constant fits a short; reversing GetBytes on a little-endian host gives 5A
                // 65, which the loop turns back into 0x5A65.
                short ms = Convert.ToInt16(0x5A65);
                byte[] ms1 = BitConverter.GetBytes(ms);
                Array.Reverse(ms1);
                listData.AddRange(ms1);
                string text = fenge(param, 4);
                string[] message = text.Split(',');
                List<ushort> listValue = new List<ushort>();
                // listData holds just those two bytes, so the loop adds exactly one register.
                for (int i = 0; i < listData.Count; i++)
                {
                    if (i <= 1)
                    {
                        string str1 = listData[i].ToString();
                        string str2 = Convert.ToInt32(str1).ToString("x2");
                        string str3 = listData[i + 1].ToString();
                        string str4 = Convert.ToInt32(str3).ToString("x2");
                        int num = Convert.ToInt32(str2 + str4, 16);
                        listValue.Add((ushort)num);
                        i++;
                    }
                }
                // With param "00010002", fenge gives "0001,0002," and the registers are 0x0001 and
                // 0x0002; characters after the eighth are ignored.
                int defOption = Convert.ToInt32(message[0], 16);
                listValue.Add((ushort)defOption);
                int optionProject = Convert.ToInt32(message[1], 16);
                listValue.Add((ushort)optionProject);


                List = listValue.ToArray();
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_06_0270(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Adds a comma after each character whose 1-based position is a multiple of charNo:
        /// "ABCDEFGHIJ" with 4 gives "ABCD,EFGH,IJ". The i &gt; 0 test only matters when charNo is
        /// 1.
        /// </summary>
        private string fenge(string sourceString, int charNo)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < sourceString.Length; i++)
            {
                if (i > 0 && (i + 1) % charNo == 0)
                {
                    result.Append(sourceString[i].ToString()).Append(",");
                }
                else
                {
                    result.Append(sourceString[i]);
                }
            }
            return result.ToString();
        }
    }
}
