/*
 * Decodes an uploaded byte payload into a result code and, on success, a tag identifier string.
 * The payload starts with a result byte. Only when that byte is 0x00 does a two-byte length
 * follow, read with Helper_Protocol.ReverseBytesToU16, and then that many data bytes, which
 * MyString.ByteToString turns into TID. Any parsing error is replaced by a new Exception whose
 * message ends with the payload's string form.
 */
using System;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Models
{
    /// <summary>
    ///     名华注塑TID输出机构
    /// </summary>
    public class Business_OrderOutPutTID
    {
        #region 全局变量

        private byte _Result; // 结果

        /// <summary>
        ///     结果
        /// </summary>
        public byte Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// Stays "" whenever Result is nonzero or the object was built with the parameterless
        /// constructor.
        /// </summary>
        private string _TID = ""; // 读到的PC+EPC+CRC

        /// <summary>
        ///     读到的PC+EPC+CRC
        /// </summary>
        public string TID
        {
            get { return _TID; }
            set { _TID = value; }
        }

        #endregion

        public Business_OrderOutPutTID()
        {
        }

        public Business_OrderOutPutTID(byte[] param)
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
                var index = 0;

                //1. 结果
                Result = param[index];
                if (Result == 0x00)
                {
                    index++;
                    //2. TID
                    // Block类型数据长度2字节
                    var dataLength = Helper_Protocol.ReverseBytesToU16(param, index);
                    index += 2;
                    byte[] data = new byte[dataLength];
                    // If the declared length runs past the end of param, Array.Copy throws and the
                    // catch below rethrows it as the generic parse error.
                    Array.Copy(param, index, data, 0, data.Length);
                    TID = MyString.ByteToString(data);
                }
            }
            catch (Exception)
            {
                throw new Exception("名华注塑工位吐标指令的主动上传内容异常！" + "" + "" + MyString.ByteToString(param));
            }
        }
    }
}
