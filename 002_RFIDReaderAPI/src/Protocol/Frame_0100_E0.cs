/*
 * Builds the frame with CW_8_11 "0100" and CW_MID 0xE0, with the same indexed-block payload and
 * index/status decoding as Frame_0100_00.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0100_E0 : BaseFrame
    {
        public Frame_0100_E0()
        {

        }

        /// <summary>
        /// The block size is capped at 1000 bytes, and the cast of data.Length to ushort for the
        /// length field relies on that cap.
        /// </summary>
        public Frame_0100_E0(UInt32 dataIndex, byte[] data)
        {
            try
            {
                if (data.Length > 1000)
                {
                    throw new Exception("Overflow！");
                }
                this.CW = new ControlWord();
                CW.CW_8_11 = "0100";
                CW.CW_MID = 0xe0;

                // The layout is index, length, then data, written with GetReverseU32 and
                // GetReverseU16 in that order.
                List<byte> bData = new List<byte>();
                bData.AddRange(GetReverseU32(dataIndex));
                bData.AddRange(GetReverseU16((ushort)data.Length));
                bData.AddRange(data);

                this.Data = bData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0100_E0(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtn = "";
            try
            {
                // The index is read from offset 0 and the status from byte 4. Data shorter than
                // five bytes ends in the catch and yields an empty string.
                UInt32 dataIndex = GetU32ByBytes(Data, 0);
                rtn = dataIndex + "|" + Data[4];
            }
            catch
            {
                rtn = "";
            }
            return rtn;
        }
    }
}
