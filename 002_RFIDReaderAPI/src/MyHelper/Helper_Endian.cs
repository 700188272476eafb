namespace RFIDReaderAPI.MyHelper
{
    public class Helper_Endian
    {
        /// <summary>
        /// Swaps the two bytes: 0x901F gives 0x1F90.
        /// </summary>
        public static ushort SwapUInt16(ushort value)
        {
            return (ushort)((value >> 8) | (value << 8));
        }
    }
}
