/*
 * Small string helpers: a GB2312 byte-length count and a separator join for object arrays.
 */
using System.Text;

namespace RFIDReaderTool.Helper
{
    public static class StrEx
    {
        /// <summary>
        /// 获取字符串长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStrLength(string str)
        {
            // Counts encoded bytes, not characters: "ab" gives 2, while two Chinese characters
            // give 4.
            return Encoding.GetEncoding("gb2312").GetBytes(str).Length;
        }

        public static string JoinArray(object[] array)
        {
            return JoinArray(array, ",");
        }

        public static string JoinArray(object[] array, string split)
        {
            System.Text.StringBuilder rt = new System.Text.StringBuilder();
            // A null or empty array yields ""; otherwise the separator goes only between items, so
            // {1, 2, 3} with "," gives "1,2,3".
            if (array != null && array.Length > 0)
            {
                rt.Append(array[0]);
                for (int i = 1; i < array.Length; i++)
                {
                    rt.Append(split);
                    rt.Append(array[i]);
                }
            }
            return rt.ToString();
        }
    }
}
