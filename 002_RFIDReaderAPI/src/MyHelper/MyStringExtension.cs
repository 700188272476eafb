/*
 * Exposes MyString's two hex conversions as extension methods on byte arrays and strings; each
 * passes its argument straight through to MyString.
 */
namespace RFIDReaderAPI.MyHelper
{
    /// <summary>
    /// Extension forms of MyString's hex conversions.
    /// </summary>
    internal static class MyStringExtension
    {
        public static string ByteToString(this byte[] data)
        {
            return MyString.ByteToString(data);
        }

        public static byte[] StringToByte(this string hexString)
        {
            return MyString.StringToByte(hexString);
        }
    }
}
