/*
 * Builds a function-0x10 write of several registers starting at 0x0178 on slave 1 from a
 * '|'-separated string. The first field becomes a big-endian 16-bit word; a second field adds a
 * port word, and without one a zero word is added instead. The byte list is then paired into
 * 16-bit register values and stored in List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{

    public class Modbus_16_0178 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_16_0178()
        {
        }
        public Modbus_16_0178(string param)
        {
            //设置服务器IP端口
            //1.ip.
            //2.port.
            try
            {
                FunctionCode = 0x10;//写多寄存器
                SlaveAddress = 0x01;
                StartAddress = 0x0178;
                List<byte> listData = new List<byte>();
                //根据指令协议转换出正确的项数据格式
                string[] arrData = param.Split('|');

                // arrData[0] must fit a signed 16-bit integer; on a little-endian host reversing
                // GetBytes puts the high byte first, so "2" becomes 00 02.
                short ipType = Convert.ToInt16(arrData[0]);
                byte[] ipTypebytes = BitConverter.GetBytes(ipType);
                Array.Reverse(ipTypebytes);
                listData.AddRange(ipTypebytes);

                // One field gives two registers (type and a zero port); three or more fields add
                // no port word and give only one.
                if (arrData.Length == 1)
                {
                    listData.Add(0x00);
                    listData.Add(0x00);
                }
                if (arrData.Length == 2)
                {
                    // Only the item after the comma, the port, is encoded here; the part before it
                    // is split off and not sent. A port above 65535 overflows UInt16 and throws.
                    string[] ips = arrData[1].Split(',');

                    ushort port = Convert.ToUInt16(ips[1]);
                    byte[] portbytes = BitConverter.GetBytes(port);
                    Array.Reverse(portbytes);
                    listData.AddRange(portbytes);
                }
                List<ushort> listValue = new List<ushort>();

                #region //填充byte到ushort里
                // Pairs are read high byte then low through two-digit hex text: 00 02 1F 90
                // becomes 0x0002 and 0x1F90 (8080).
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
                throw new Exception("Modbus_16_0178(),Error！" + ex.Message);
            }
        }
    }
}
