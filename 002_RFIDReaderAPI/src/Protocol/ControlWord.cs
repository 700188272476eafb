/*
 * Holds the two control-word bytes of the custom frame. Byte 0 is stored as five bit fields kept
 * as '0'/'1' strings, with CW_15 in bit 7 down to CW_8_11 in bits 3–0, and byte 1 is stored as
 * CW_MID. ControlWord(byte[]) splits received bytes into those strings and GetBytes joins them
 * back, so a parsed word round-trips unchanged. Frame constructors instead set CW_8_11 and CW_MID
 * on a default instance. For example, {0x21, 0x05} gives CW_13 "1", CW_8_11 "0001" and MID 0x05.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 控制字
    /// </summary>
    public class ControlWord
    {
        public ControlWord() { }

        public ControlWord(byte mid, string cw_8_11, string cw_12, string cw_13)
        {
            _CW_MID = mid;
            _CW_8_11 = cw_8_11;
            _CW_12 = cw_12;
            _CW_13 = cw_13;
        }
        /// <summary>
        /// 形参data=2个字节
        /// CW_MID=第2个字节
        /// 截取第1个字节byte取值，获取CW_8_11、CW_12、CW_13、CW_14、CW_15
        /// </summary>
        /// <param name="data"></param>
        public ControlWord(byte[] data)
        {
            // Convert.ToString(b, 2) drops leading zeros, so PadLeft restores all 8 digits before
            // slicing: 0x21 gives "100001", which becomes "00100001".
            try
            {
                _CW_MID = data[1];
                string bit8 = Convert.ToString(data[0], 2);
                bit8 = bit8.PadLeft(8, '0');

                _CW_8_11 = bit8.Substring(4, 4);

                _CW_12 = bit8.Substring(3, 1);
                _CW_13 = bit8.Substring(2, 1);
                _CW_14 = bit8.Substring(1, 1);
                _CW_15 = bit8.Substring(0, 1);
            }
            catch
            {
                throw new Exception("协议控制字，解析异常！");
            }
        }
        /// <summary>
        /// 获取控制字对应的2个字节数据
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            byte[] result = new byte[2];
            try
            {
                // The fields must join to at most 8 binary digits, because Convert.ToByte fails on
                // any other character or on overflow and that error is rethrown. CW_8_11 must stay
                // 4 digits, since a shorter string moves the flag bits down. The defaults with
                // CW_8_11 "0001" give 0x01.
                string bit16 = _CW_15 + _CW_14 + _CW_13 + _CW_12 + _CW_8_11;
                byte bit8 = Convert.ToByte(bit16, 2);

                result[1] = _CW_MID;
                result[0] = bit8;
            }
            catch
            {
                throw new Exception("协议控制字，获取异常！");
            }

            return result;
        }

        /// <summary>
        /// Stays 0xFF until a frame constructor or a parse sets it.
        /// </summary>
        private byte _CW_MID = 0xff;
        /// <summary>
        /// 控制字 -2个字节。扩展字节
        /// </summary>
        public byte CW_MID
        {
            get { return _CW_MID; }
            set { _CW_MID = value; }
        }

        private string _CW_8_11 = "0000";
        /// <summary>
        /// 表示格式传输类型及格式
        /// </summary>
        public string CW_8_11
        {
            get { return _CW_8_11; }
            set { _CW_8_11 = value; }
        }

        private string _CW_12 = "0";
        /// <summary>
        /// 保留
        /// </summary>
        public string CW_12
        {
            get { return _CW_12; }
            set { _CW_12 = value; }
        }

        private string _CW_13 = "0";
        /// <summary>
        /// 是否含有连接标识，1是。
        /// </summary>
        public string CW_13
        {
            get { return _CW_13; }
            set { _CW_13 = value; }
        }

        private string _CW_14 = "0";
        /// <summary>
        /// 用于返回接收数据缓存区已满的情报，如果是则为 1
        /// </summary>
        public string CW_14
        {
            get { return _CW_14; }
            set { _CW_14 = value; }
        }
        /// <summary>
        /// 出错标志，当报文出错返回，此位为 1。
        /// </summary>
        private string _CW_15 = "0";
        public string CW_15
        {
            get { return _CW_15; }
            set { _CW_15 = value; }
        }
    }
}
