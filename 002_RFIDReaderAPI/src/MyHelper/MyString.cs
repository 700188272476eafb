/*
 * Static helpers that convert between byte arrays, hex text, binary text and NUL-padded strings.
 * Hex output is two uppercase digits per byte, except GetUshortToHexString, which writes four
 * lowercase digits per value, and StringToHexString, which adds no padding. The binary helpers
 * chain: ByteToBinaryString feeds BinaryStringToBit, and the private ByteToBitData turns the
 * result into a comma list of set-bit positions.
 */
using System;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.MyHelper
{
    public class MyString
    {
        public MyString()
        { }

        /// <summary>
        /// 用特定字符从右侧填充
        /// </summary>
        /// <param name="len">字符串长度</param>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public static string PadRightSpace(int len, string str = "")
        {
            string retStr = str;
            // The loop adds len-1 minus the byte count of str as NULs, and one final NUL always
            // follows. Example: len 8 and "abc" in a single-byte default encoding give 4+1 NULs, 8
            // chars in all. Byte counts come from Encoding.Default, which differs by platform.
            len--;
            int strlen = 0;
            if (!string.IsNullOrEmpty(str))
            {
                strlen = Encoding.Default.GetBytes(str).Length;
            }
            for (int j = 0; j < (len - strlen); j++)
            {
                retStr = retStr + '\0';
            }
            retStr = retStr + '\0';
            return retStr;
        }

        /// <summary>
        /// 字节数组转字符串
        /// </summary>
        /// <param name="vArrData">字节数组</param>
        /// <returns>输出字符串</returns>
        public static string ByteToString(byte[] vArrData)
        {
            string result = "";
            for (int i = 0; i < vArrData.Length; i++)
            {
                result += string.Format("{0:X2}", vArrData[i]);
            }
            return result;
        }

        public static string ByteToString(byte[] vArrData, string pad)
        {
            string result = "";
            for (int i = 0; i < vArrData.Length; i++)
            {
                result += string.Format("{0:X2}", vArrData[i]);
                // The separator follows every byte, including the last: {0x0A, 0xFF} with " "
                // gives "0A FF ".
                result += pad;
            }
            return result;
        }

        /// <summary>
        /// 字节数组转字符串
        /// </summary>
        /// <param name="vArrData">字节数组</param>
        /// <returns>输出字符串</returns>
        public static string ByteToString(byte[] vArrData, int offset, int length)
        {
            string result = "";
            if ((offset + length) > vArrData.Length)
            {
                // Clamps an overlong request to the array end: with 4 bytes, offset 2 and length
                // 5, length becomes 2 and bytes 2 and 3 are printed.
                length = vArrData.Length - offset;
            }
            for (int i = offset; i < offset + length; i++)
            {
                result += string.Format("{0:X2}", vArrData[i]);
            }
            return result;
        }

        /// <summary>
        /// 字节转字符串
        /// </summary>
        /// <param name="vData">字节</param>
        /// <returns>输出字符串</returns>
        public static string ByteToString(byte vData)
        {
            string result = "";
            result += string.Format("{0:X2}", vData);
            return result;
        }

        /// <summary>
        /// 字符串转换为等字节数组
        /// </summary>
        /// <param name="hexString">字符串</param>
        /// <returns></returns>
        public static byte[] StringToByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString = "0" + hexString;
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// 取得BCD字节
        /// </summary>
        /// <param name="N">源字符串</param>
        /// <param name="length">返回BCD字节长度</param>
        /// <returns>BCD吗</returns>
        public static byte[] GetBCD(string N, int length)
        {
            byte[] BCD = new byte[length];
            int l = N.Length;
            string t = N;
            // Short input is left-padded with zeros and long input keeps only its first length*2
            // characters. N "5" with length 2 gives {0x00, 0x05}, and "12345" gives {0x12, 0x34}.
            // Pairs are parsed as hex, so "AB" becomes 0xAB.
            if (l < (length * 2))
            {
                //长度不足
                for (int i = 0; i < ((length * 2) - l); i++)
                {
                    t = "0" + t;
                }
            }
            else
            {
                t = N.Substring(0, length * 2);
            }
            for (int i = 0; i < length; i++)
            {
                BCD[i] = Convert.ToByte(t.Substring(2 * i, 2), 16);
            }
            return BCD;
        }

        /// <summary>
        /// 将十六进制字符串转换为二进制字符串
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static String HexString2BinString(string hexString)
        {
            string bString = string.Empty;
            char tmp;
            int tmp1, tmp2;
            foreach (char item in hexString)
            {
                tmp = item;
                tmp1 = Convert.ToInt32(tmp.ToString(), 16);
                // The base-2 text is re-read as a decimal int only so that {0:d4} can zero-pad it:
                // "1" gives 1, printed "0001"; "A" gives 1010, printed "1010".
                tmp2 = int.Parse(Convert.ToString(tmp1, 2));
                bString += String.Format("{0:d4}", tmp2);
            }
            return bString;
        }

        /// <summary>
        /// 获取二进制字符串
        /// </summary>
        /// <param name="binStr">二进制字符串</param>
        /// <returns>二进制字符串</returns>
        public static byte[] BinString2ByteArray(string binStr)
        {
            byte[] returnBytes = new byte[binStr.Length];
            for (int i = 0; i < binStr.Length; i++)
                returnBytes[i] = Convert.ToByte(binStr.Substring(i, 1), 16);
            return returnBytes;
        }

        /// <summary>
        /// 字符串编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string StringToHexString(string str)
        {
            string hexStr = "";
            char[] ch = str.ToCharArray();
            foreach (char c in ch)
            {
                int value = Convert.ToInt32(c);
                // {0:X} has no width, so each char yields only as many digits as its code needs.
                // 'A' gives "41" but '\n' gives just "A", so the output cannot always be split
                // back into chars.
                hexStr += String.Format("{0:X}", value);
            }
            return hexStr;
        }

        /// <summary>
        /// 数字编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string HexStringToString(string str)
        {
            string result = "";
            // Parses hex and returns decimal text: "1F" gives "31". Int32 hex parsing reads eight
            // digits as two's complement, so "FFFFFFFF" gives "-1".
            result = Int32.Parse(str,System.Globalization.NumberStyles.HexNumber).ToString();
            return result;
        }

        /// <summary>
        /// ushort的数据转为16进制string
        /// </summary>
        /// <param name="data">ushort数据</param>
        /// <returns>string类型数据</returns>
        public static string GetUshortToHexString(ushort[] data)
        {
            string strData = "";
            for (int i = 0; i < data.Length; i++)
            {
                // Four lowercase digits per element, high digit first: {0x1A, 0x2} gives
                // "001a0002".
                string binary = Convert.ToInt32(data[i]).ToString("x4");
                strData += binary;
            }
            return strData;
        }

        /// <summary>
        /// 字节转换为二进制
        /// </summary>
        /// <param name="data">字节数组</param>
        /// <returns></returns>
        public static string ByteToBinaryString(byte[] data)
        {
            string fullBinaryString = "";
            for (int i = 0; i < data.Length; i++)
            {
                string binaryString = Convert.ToString(data[i], 2);
                // Left-pads to eight digits so each byte fills exactly eight positions, most
                // significant bit first: 5 becomes "00000101".
                binaryString = binaryString.Insert(0, new string('0', 8 - binaryString.Length));
                fullBinaryString += binaryString;
            }
            return fullBinaryString;
        }

        /// <summary>
        /// 将二进制字符串进行bit分割
        /// </summary>
        /// <param name="data">二进制字符串</param>
        /// <returns>char类型数组</returns>
        public static char[] BinaryStringToBit(string data)
        {
            char[] bitData = data.ToCharArray();
            return bitData;
        }

        /// <summary>
        /// 字节转换为Bit数据
        /// </summary>
        /// <param name="data">字节数组</param>
        /// <returns>string类型数据，以逗号隔开</returns>
        private string ByteToBitData(byte[] data)
        {
            string userBitData = "";

            //先转换为字符串
            string binaryData = ByteToBinaryString(data);

            //分割为bit
            char[] bitData = BinaryStringToBit(binaryData);

            // Reversal numbers bits from the least significant bit of the last byte. {0x03, 0x00}
            // is "0000001100000000"; reversed, it has '1' at 8 and 9, giving "8,9". No set bits
            // gives an empty string.
            Array.Reverse(bitData);

            for (int i = 0; i < bitData.Length; i++)
            {
                if (bitData[i] == '1')
                {
                    userBitData += i + ",";
                }
            }
            userBitData = userBitData.TrimEnd(new char[] { ',' });
            return userBitData;
        }

        /// <summary>
        /// 整形转为小字节序的字节
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] IntToBytes(int s)
        {
            // Only the low 16 bits are kept, low byte first: 0x1234 gives {0x34, 0x12}, and
            // 0x12345 loses its top bits, giving {0x45, 0x23}.
            byte[] byteArr = {(byte)(s & 0xff),
                                (byte)((s & 0xff00) >> 8)
                                };
            return byteArr;
        }
    }
}
