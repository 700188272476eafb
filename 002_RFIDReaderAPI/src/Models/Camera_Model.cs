/*
 * Holds camera traffic counters parsed from a raw byte payload. The two counts are decoded by
 * Helper_Protocol.ReverseBytesToU16 at offsets 0 and 2, the vehicle value comes from the final
 * byte, and the trigger time is stamped locally when the object is built.
 */
using System;
using System.IO.Ports;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Models
{
    public class Camera_Model
    {
        /// <summary>
        /// 今日入内网总次数
        /// </summary>
        public int InCount { get; set; }
        /// <summary>
        /// 今日出内网总次数
        /// </summary>
        public int OutCount { get; set; }

        /// <summary>
        /// 当前是否有车辆
        /// </summary>
        public Int32 CurrentCount { get; set; }

        public string TriggerTime { get; set; }

        public Camera_Model() { }

        public Camera_Model(string ConnID, byte[] data)
        {
            InCount = Helper_Protocol.ReverseBytesToU16(data, 0);
            OutCount = Helper_Protocol.ReverseBytesToU16(data, 2);
            // The final byte is read whatever the payload length, so CurrentCount is always in the
            // range 0–255.
            CurrentCount = data[data.Length - 1];

            // The time comes from the local clock at parse time, not from the payload, with a
            // colon before the milliseconds.
            TriggerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
        }
    }
}
