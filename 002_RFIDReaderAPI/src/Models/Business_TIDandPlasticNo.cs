/*
 * Decodes a fixed-order payload that describes a moulded part. Mould TID, part number and part TID
 * come first, each as a two-byte length plus data. Then come a one-byte in-mould number, a
 * length-prefixed part code, an 8-byte UTC stamp, an 8-byte serial block, a 4-byte mould count and
 * a replace flag, optionally followed by the replaced part's TID. InitData walks the bytes with a
 * single cursor, so every field's position depends on the lengths read before it. Four-byte
 * integers go through GetS32ByBytes, and any failure surfaces as one Exception carrying the
 * payload's string form.
 */
using System;
using System.Globalization;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Models
{
    /// <summary>
    ///     名华注塑塑件自动识别注塑机数据封装，加载模具TID、塑件编号及塑件预绑定TID
    /// </summary>
    public class Business_TIDandPlasticNo
    {
        #region 全局变量

        private string _MouldTID = ""; // 模具TID

        /// <summary>
        ///     模具TID
        /// </summary>
        public string MouldTID
        {
            get { return _MouldTID; }
            set { _MouldTID = value; }
        }

        private string _PlasticNo = ""; // 塑件编号

        /// <summary>
        ///     塑件编号
        /// </summary>
        public string PlasticNo
        {
            get { return _PlasticNo; }
            set { _PlasticNo = value; }
        }

        private string _PlasticTID = ""; // 塑件绑定的TID

        /// <summary>
        ///     塑件绑定的TID
        /// </summary>
        public string PlasticTID
        {
            get { return _PlasticTID; }
            set { _PlasticTID = value; }
        }

        private string _DoneNo = ""; // 模内顺序对号（1字节） 0x00无效，0x01-0xFF指定模内对号

        /// <summary>
        ///     模内顺序对号（1字节） 0x00无效，0x01-0xFF指定模内对号
        /// </summary>
        public string DoneNo
        {
            get { return _DoneNo; }
            set { _DoneNo = value; }
        }

        private string _BlockNo = ""; // 塑料件零件编码

        /// <summary>
        ///     塑料件零件编码
        /// </summary>
        public string BlockNo
        {
            get { return _BlockNo; }
            set { _BlockNo = value; }
        }

        private string _SerialNo = ""; // 塑料件模内顺序号对应流水号

        /// <summary>
        ///     塑料件模内顺序号对应流水号
        /// </summary>
        public string SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }

        private string _Utc = ""; // UTC时间

        /// <summary>
        ///     UTC时间
        /// </summary>
        public string UTC
        {
            get { return _Utc; }
            set { _Utc = value; }
        }

        private string _MouldCount = ""; // 注塑机总模次

        /// <summary>
        ///     注塑机总模次
        /// </summary>
        public string MouldCount
        {
            get { return _MouldCount; }
            set { _MouldCount = value; }
        }

        private byte _IsReplace; // 取代模塑件（0x00无效，0x01有效）

        /// <summary>
        ///     取代模塑件（0x00无效，0x01有效）
        /// </summary>
        public byte IsReplace
        {
            get { return _IsReplace; }
            set { _IsReplace = value; }
        }

        private string _LastPlasticTID = ""; // 被取代塑件TID

        /// <summary>
        ///     被取代塑件TID
        /// </summary>
        public string LastPlasticTID
        {
            get { return _LastPlasticTID; }
            set { _LastPlasticTID = value; }
        }

        #endregion

        public Business_TIDandPlasticNo()
        {
        }

        public Business_TIDandPlasticNo(byte[] param)
        {
            InitData(param);
        }


        /// <summary>
        ///     解析处理
        /// </summary>
        /// <param name="param"></param>
        private void InitData(byte[] param)
        {
            try
            {
                //开始解析 param, 校验 - 是否从cmd后开始
                MyString.ByteToString(param);
                // The cursor starts at 0, so param must begin at the mould TID length field with
                // nothing in front of it.
                var index = 0;
                //1. 模具TID
                var dataLength = Helper_Protocol.ReverseBytesToU16(param, index);
                index += 2;
                byte[] data = new byte[dataLength];
                Array.Copy(param, index, data, 0, data.Length);
                MouldTID = MyString.ByteToString(data);
                // Advancing by the copied length puts the cursor on the next length field; a wrong
                // length here shifts every later field.
                index += data.Length;
                //2. 塑件编号
                dataLength = Helper_Protocol.ReverseBytesToU16(param, index);
                index += 2;
                byte[] plasticNo = new byte[dataLength];
                Array.Copy(param, index, plasticNo, 0, plasticNo.Length);
                PlasticNo = MyString.ByteToString(plasticNo);
                index += plasticNo.Length;
                //3. 塑件TID
                dataLength = Helper_Protocol.ReverseBytesToU16(param, index);
                index += 2;
                byte[] plasticTID = new byte[dataLength];
                Array.Copy(param, index, plasticTID, 0, plasticTID.Length);
                PlasticTID = MyString.ByteToString(plasticTID);
                index += plasticTID.Length;
                //4. 模内顺序号
                byte[] DoneNoByte = new byte[1];
                Array.Copy(param, index, DoneNoByte, 0, DoneNoByte.Length);
                // The single byte is stored in the string form that MyString.ByteToString gives
                // it, not as a number.
                DoneNo = MyString.ByteToString(DoneNoByte);
                index += DoneNoByte.Length;
                //5. 零件编码
                dataLength = Helper_Protocol.ReverseBytesToU16(param, index);
                index += 2;
                byte[] BlockNOByte = new byte[dataLength];
                Array.Copy(param, index, BlockNOByte, 0, dataLength);
                BlockNo = MyString.ByteToString(BlockNOByte);
                index += dataLength;
                //6. UTC
                byte[] utcByte = new byte[8];
                Array.Copy(param, index, utcByte, 0, utcByte.Length);
                // The first four bytes give whole seconds and the last four a value divided by
                // 1000 with integer division; for example 1600000000 and 250000 give
                // "1600000000.250".
                var strUtc = GetS32ByBytes(utcByte, 0) + "." + GetS32ByBytes(utcByte, 4) / 1000;
                double utc = -1; //1590622125
                // If the text does not parse, UTC stays "" and SerialNo below gets only its
                // leading digits.
                if (double.TryParse(strUtc, NumberStyles.Float, CultureInfo.InvariantCulture, out utc))
                {
                    // The epoch is shifted to the machine's local time zone before the seconds are
                    // added, so UTC holds a local clock time; the format keeps whole seconds and
                    // drops the fraction.
                    var dTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    dTime = dTime.AddSeconds(utc);
                    UTC = dTime.ToString("yyyyMMddHHmmss");
                }
                index += utcByte.Length;
                //7. 塑料件模内顺序号流水号 1字节 对号 + 4字节总模次数 + UTC
                byte[] SerialNoByte = new byte[8];
                Array.Copy(param, index, SerialNoByte, 0, SerialNoByte.Length);
                // Only the first of the eight bytes is used: byte 3 gives "03" followed by the
                // 14-digit UTC text, while a value of 100 or more keeps all three digits.
                SerialNo = SerialNoByte[0].ToString().PadLeft(2, '0') + UTC;
                // All eight bytes are still skipped so the mould count is read at the right
                // offset.
                index += SerialNoByte.Length;
                //8. 模数
                byte[] MouldCountByte = new byte[4];
                Array.Copy(param, index, MouldCountByte, 0, MouldCountByte.Length);
                MouldCount = GetS32ByBytes(MouldCountByte, 0).ToString();
                index += MouldCountByte.Length;
                //9. 是否有取代模塑件
                byte[] IsReplaceByte = new byte[1];
                Array.Copy(param, index, IsReplaceByte, 0, IsReplaceByte.Length);
                // Only 0x01 counts as a replacement; any other value skips the replaced TID.
                IsReplace = IsReplaceByte[0];
                index += IsReplaceByte.Length;
                //10. 判断是否有取代的模塑件
                if (IsReplace.Equals((byte)0x01) && param[index].Equals((byte)0x01))
                {
                    // Both the replace flag and the byte after it must be 0x01, and that extra
                    // byte is skipped before the length field. With IsReplace 0x01 and no byte
                    // left, the index read throws and the whole parse fails.
                    index++;
                    var lastPlasticTIDlength = Helper_Protocol.ReverseBytesToU16(param, index);
                    index += 2;
                    byte[] plasticTIDByte = new byte[lastPlasticTIDlength];
                    Array.Copy(param, index, plasticTIDByte, 0, plasticTIDByte.Length);
                    LastPlasticTID = MyString.ByteToString(plasticTIDByte);
                }
            }
            catch (Exception)
            {
                // The caught exception is not attached, so only this message and the payload text
                // reach the caller.
                throw new Exception("解析模具TID、塑件编号及塑件预绑定TID异常！" + "" + "" + MyString.ByteToString(param));
            }
        }

        /// <summary>
        ///     网络字节转换成Int32
        /// </summary>
        /// <param name="data">byte数组</param>
        /// <param name="startIndex">起始索引</param>
        /// <returns></returns>
        protected int GetS32ByBytes(byte[] data, int startIndex)
        {
            // This starting value is never returned, since a failed copy or conversion throws
            // instead.
            var sval = int.MaxValue;
            try
            {
                // The four bytes are reversed before BitConverter.ToInt32, so on a little-endian
                // machine they are read most significant first: 00 00 01 02 gives 258.
                var tmp = new byte[4];
                Array.Copy(data, startIndex, tmp, 0, 4);
                Array.Reverse(tmp);
                sval = BitConverter.ToInt32(tmp, 0);
            }
            catch
            {
                throw new Exception("网络字节序转换成Int32异常！");
            }
            return sval;
        }
    }
}
