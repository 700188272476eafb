/*
 * Builds a function-0x10 write at 0x0201 on slave 1 from two strings converted by
 * MyString.StringToByte, and parses a version-and-type reply. The constructor packs the combined
 * bytes into registers in List; GetReturnData reads Data as version bytes, an ASCII type string
 * and a trailing 32-bit number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_16_0201 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0201()
        {
        }
        public Modbus_16_0201(string param1, string param2)
        {
            try
            {

                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0201;

                List<byte> listData = new List<byte>();
                /* 1      设备型号。
                  2-5    固件版本号
                 */
                byte[] param1Bytes = MyString.StringToByte(param1);
                listData.AddRange(param1Bytes);

                byte[] param2Bytes = MyString.StringToByte(param2);
                // param2's bytes follow param1's directly, with no separator or length between
                // them.
                listData.AddRange(param2Bytes);

                #region iferror
                //判断当前操作的位置偏移量 写入的item类型是一个字节还is 两个字节
                List<ushort> listValue = new List<ushort>();

                #region //填充byte到ushort里
                for (int i = 0; i < listData.Count; i++)
                {
                    //读取两个字节
                    if (listData.Count > 2)
                    {
                        string str1 = listData[i].ToString();
                        string str2 = Convert.ToInt32(str1).ToString("x2");

                        string str3 = listData[i + 1].ToString();
                        string str4 = Convert.ToInt32(str3).ToString("x2");

                        int num = Convert.ToInt32(str2 + str4, 16);
                        listValue.Add((ushort)num);
                        i++;
                    }
                    else
                    {
                        string str1 = listData[i].ToString();
                        string str2 = Convert.ToInt32(str1).ToString("x2");
                        int num = Convert.ToInt32(str2, 16);
                        listValue.Add((ushort)num);
                    }
                }
                #endregion
                #endregion

                List = listValue.ToArray();
            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_16_0201(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string strReturn = "V";
            //设备型号解析。
            if (Data[0] == 0x0 && Data[1] == 0x0)
            {
                strReturn += Data[2] + "." + Data[3];

            }
            else if (Data[0] == 0x0)
            {
                strReturn += Data[1] + "." + Data[2] + "." + Data[3];
            }
            else
            {
                strReturn += Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3];
            }
            strReturn += "\r\n";
            int startIndex = 4;
            //设备type取值。
            int dataCount = GetBytesCount(Data, startIndex);
            byte[] typeBytes = new byte[dataCount];
            Array.Copy(Data, startIndex, typeBytes, 0, typeBytes.Length);
            strReturn += "|" + Encoding.ASCII.GetString(typeBytes);

            //固件版本取值
            startIndex = Data.Length - 4;
            // The last four bytes are read by GetU32ByBytes and appended in decimal after '|',
            // after the type text.
            uint version = GetU32ByBytes(Data, startIndex);
            strReturn += "|" + version;

            return strReturn;
        }
    }
}
