/*
 * Builds Modbus frames for the register block that starts at 0x0080. One class reads three
 * registers and formats the reply; the other two write either one register or the same three
 * registers. Each constructor only fills BaseFrame fields. A parse failure is rethrown as a plain
 * Exception whose message carries the class name, so the original exception type is lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol.Modbus
{
    /// <summary>
    /// （8_8）反馈  	读AP参数
    /// </summary>
    public class Modbus_03_0080 : BaseFrame
    {
        public Modbus_03_0080()
        {
            try
            {
                FunctionCode = 0x03;
                SlaveAddress = 0x01;
                StartAddress = 0x80;  //0x0080
                // Three registers give six reply bytes. GetReturnData indexes Data[0] through
                // Data[5], so a shorter reply throws IndexOutOfRangeException.
                NumberOfPoints = 3;
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_03_0080(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// 返回AP参数
        /// </summary> 
        public override string GetReturnData()
        {
            string Result = "";
            // The first two registers are combined from high and low bytes into 16-bit values.
            // For example, 0x01 and 0x2C give 300. The third register is
            // returned as two separate bytes.
            Result += Convert.ToInt32(Data[0] * 256 + Data[1]) + "|" + Convert.ToInt32(Data[2] * 256 + Data[3]) + "|" + Data[4] + "|" + Data[5];
            return Result;
        }
    }  //0080

    /// <summary>
    /// 写AP参数
    /// </summary>
    public class Modbus_06_0080 : BaseFrame
    {
        public Modbus_06_0080()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">16进制值[10,11,12,13]</param>
        public Modbus_06_0080(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 0x80;  //0080

                // The string is parsed as hexadecimal, not decimal: "1A" writes 26. Values above
                // "FFFF" or non-hex characters throw, and the exception is rewrapped below.
                Value = Convert.ToUInt16(param,16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_0080(),Error！" + e.Message);
            }
        }
    }  //0080

    /// <summary>
    /// 写AP参数
    /// </summary>
    public class Modbus_16_0080 : BaseFrame
    {
        public Modbus_16_0080()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param1">参数1</param>
        /// <param name="param2">参数2</param>
        /// <param name="param3">参数3</param>
        /// <param name="param4">参数4</param>
        public Modbus_16_0080(string param1, string param2, string param3, string param4)
        {
            try
            {
                FunctionCode = 16;
                SlaveAddress = 1;
                StartAddress = 0x80;  //0080

                List<byte> array = new List<byte>();

                //param1
                short b = Convert.ToInt16(param1);
                // Convert.ToInt16 reads param1 as decimal in -32768..32767. BitConverter yields
                // host byte order, so on little-endian hosts the reverse puts the high byte first:
                // "300" becomes 01 2C, and "-1" becomes FF FF.
                byte[] temp = BitConverter.GetBytes(b);
                Array.Reverse(temp);
                array.AddRange(temp);

                //param2
                short b1 = Convert.ToInt16(param2);
                byte[] temp2 = BitConverter.GetBytes(b1);
                Array.Reverse(temp2);
                array.AddRange(temp2);

                // An empty third or fourth parameter defaults to 0. Otherwise each must fit in one
                // byte (0..255), or Convert.ToByte throws.
                if(param3 == "")
                {
                    param3 = "0";
                }
                array.Add(Convert.ToByte(param3));

                if (param4 == "")
                {
                    param4 = "0";
                }
                array.Add(Convert.ToByte(param4));

                List<ushort> list = new List<ushort>();
                // The payload is always six bytes, so pairing them yields exactly three registers,
                // the same count Modbus_03_0080 reads. Each pair goes through two-digit hex
                // strings, which equals high*256+low: 01 and 2C give 0x012C = 300.
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");
                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0080(),Error！" + e.Message);
            }
        }
    }  //0080
}
