/*
 * Builds the frame with CW_8_11 "0100" and CW_MID 0x00 that carries one indexed block of caller
 * bytes. GetReturnData decodes an index and a status byte from Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0100_00 : BaseFrame
    {
        public Frame_0100_00()
        {

        }

        public Frame_0100_00(UInt32 dataIndex, byte[] data)
        {
            try
            {
                // Blocks over 1000 bytes are refused before any field is set.
                if (data.Length > 1000)
                {
                    throw new Exception("Overflow！");
                }
                this.CW = new ControlWord();
                CW.CW_8_11 = "0100";
                CW.CW_MID = 0x00;

                // The payload order is the index field from GetReverseU32, then the length field
                // from GetReverseU16, then the block itself.
                List<byte> bData = new List<byte>();
                bData.AddRange(GetReverseU32(dataIndex));
                bData.AddRange(GetReverseU16((ushort)data.Length));
                bData.AddRange(data);

                this.Data = bData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0100_00(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtn = "";
            try
            {
                // Yields "index|Data[4]". If Data is shorter than five bytes the exception is
                // swallowed, so the result stays an empty string.
                UInt32 dataIndex = GetU32ByBytes(Data, 0);
                rtn = dataIndex + "|" + Data[4];
            }
            catch { }
            return rtn;
        }
    }
}
