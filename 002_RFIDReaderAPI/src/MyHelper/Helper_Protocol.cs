namespace RFIDReaderAPI.MyHelper
{
    /// <summary>
    /// 协议帮助类: frame check code and big-endian field reads.
    /// </summary>
    public class Helper_Protocol
    {
        /// <summary>
        /// CRC-16 with polynomial 0x8005, initial value 0, no reflection and no final XOR, over the
        /// first len bytes; returned high byte first, as a frame carries it.
        /// </summary>
        public static byte[] CRC16_8005(byte[] data, int len)
        {
            ushort crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x8005) : (ushort)(crc << 1);
                }
            }
            return new byte[] { (byte)(crc >> 8), (byte)crc };
        }

        public static bool EqualsByteArray(byte[] a, byte[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Big-endian U16 at startIndex: {0x01, 0x02} gives 258.
        /// </summary>
        public static ushort ReverseBytesToU16(byte[] data, int startIndex)
        {
            return (ushort)((data[startIndex] << 8) | data[startIndex + 1]);
        }

        /// <summary>
        /// Big-endian S32 at startIndex.
        /// </summary>
        public static int GetS32ByBytes(byte[] data, int startIndex)
        {
            return (data[startIndex] << 24) | (data[startIndex + 1] << 16) | (data[startIndex + 2] << 8) | data[startIndex + 3];
        }
    }
}
