/*
 * Builds a GPI record from reader data in one of two layouts, chosen by the type argument, and
 * then decodes an eight-byte time stamp for any type. Type 0 is a reply to a GPI command and fills
 * the port, edge, start/stop flag, reader name and a four-byte sequence number. Type 1 is an
 * uploaded GPI event and fills the G-prefixed fields, including an EPC for event 2. Other type
 * values fill only the time fields.
 */
using System;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Models
{
    /// <summary>
    ///     GPI信息数据模型
    /// </summary>
    public class GPI_Model
    {
        /// <summary>
        /// GPIO口下标（主动上传）
        /// </summary>
        public int GGpiIndex { get; set; }

        /// <summary>
        /// 主动上传类型事件
        /// </summary>
        public int GGpiEvent { get; set; }

        /// <summary>
        /// 主动上传类型下沿检测到标签类型
        /// </summary>
        public int GGpiEventType { get; set; }

        /// <summary>
        /// EPC
        /// 为当GpiEvent为2时返回
        /// </summary>
        public string GGpiEPC { get; set; }
        /// <summary>
        /// GPI端口号
        /// </summary>
        public int GpiIndex { get; set; }

        /// <summary>
        /// 1上升沿  0下降沿
        /// </summary>
        public int GpiState { get; set; }

        /// <summary>
        /// 本次成功触发启停读功能时
        /// 1启动读
        /// 0停止读
        /// </summary>
        public int StartOrStop { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string ReaderName { get; set; }
        /// <summary>
        /// 数据流水号
        /// 16进制
        /// </summary>
        public byte[] ResponseNo { get; set; }
        /// <summary>
        /// 数据流水号
        /// 转换成字符串
        /// </summary>
        public string ResponseNumber { get; set; }
        /// <summary>
        /// UTC 现实世界时间
        /// </summary>
        public byte[] UTC { get; set; }
        public string UtcTime { get; set; }

        public GPI_Model()
        {
        }

        public GPI_Model(int type, string ConnID, byte[] data, byte[] utcTime, int startOrStop = 0)
        {


            switch (type)
            {
                //响应GPI命令
                case 0:
                    /*
                    byte0x01 - byte0x04 GPI0
                    byte0x05 - byte0x0C GPI1
                    byte0x0D - byte0x14 GPI2
                    byte0x15 - byte0x1C GPI3
                     */
                    ReaderName = ConnID;
                    // The received port index is zero-based; adding 1 makes byte value 0 into port
                    // 1.
                    GpiIndex = data[0] + 1;
                    GpiState = data[1];
                    StartOrStop = startOrStop;
                    // Data shorter than 15 bytes makes the copy throw; the exception is swallowed
                    // and ResponseNo and ResponseNumber stay null.
                    try
                    {
                        //获取数据流水号
                        byte[] tGroup = new byte[4];
                        Array.Copy(data, 11, tGroup, 0, tGroup.Length);
                        this.ResponseNo = tGroup;
                        this.ResponseNumber = MyString.ByteToString(tGroup);
                    }
                    catch
                    {
                    }
                    break;
                //主动上传GPI事件
                case 1:
                    //02 01 02 06 39 2D 55 C8 52 95 1C E2 28 18 31 18 0B 00
                    // 01 02 09 00 0C 30 00 35 08  34C001 EE004002E00000000000
                    // 00 01 0A 00 0C 30 00 35 08  34C001EE 004002E0 00000000 00

                    // 01 02 09 00 07 30 00 20 08  34EB AD00 00002000 00000000 00
                    GGpiIndex = data[0];

                    // Unlike GpiIndex in the reply layout, GGpiIndex is stored without adding 1,
                    // and ReaderName is not set for this type.
                    GGpiEvent = data[1];
                    GGpiEventType = data[2];

                    //当GpiEvent为2时返回EPC
                    if (GGpiEvent == 2)
                    {
                        // Byte 13 gives the EPC length and the EPC starts at byte 14; with no try
                        // here, a short array throws out of the constructor.
                        var code = new byte[data[13]];
                        Array.Copy(data, 14, code, 0, code.Length);
                        this.GGpiEPC = MyString.ByteToString(code);
                    }
                    break;
            }

            UTC = utcTime;
            // Bytes 0-3 are whole seconds and bytes 4-7 a value cut to thousandths by integer
            // division; for example 100 and 920000 give "100.920".
            var str = Helper_Protocol.GetS32ByBytes(utcTime, 0) + "." + Helper_Protocol.GetS32ByBytes(utcTime, 4) / 1000;
            var strArr = str.Split('.');

            double utc = -1; //1590642846.92

            // Only the seconds part is parsed here; the text after the dot is added separately as
            // milliseconds below.
            if (double.TryParse(strArr[0], out utc) && strArr.Length == 2)
            {
                // The epoch is converted to the local time zone first, so UtcTime is a local clock
                // time; in the example, 100 s and 920 ms are added and the text ends in ".920".
                var dTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                dTime = dTime.AddMilliseconds(utc * 1000);
                dTime = dTime.AddMilliseconds(Convert.ToDouble(strArr[1]));
                UtcTime = dTime.ToString("yyyy.MM.dd HH:mm:ss.fff");
            }
        }

    }
}
