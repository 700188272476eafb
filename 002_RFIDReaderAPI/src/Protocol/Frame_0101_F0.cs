/*
 * Builds a request carrying a 32-bit index, the data length and the data bytes. It formats a
 * reply's leading 32-bit value and the byte after it as "value|byte".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace RFIDReaderAPI.Protocol
{
    // 写用户自定义数据
    public class Frame_0101_F0 : BaseFrame
    {
        public Frame_0101_F0()
        {
        }

        public Frame_0101_F0(UInt32 dataIndex, Byte[] data)
        {
            try
            {
                // Exactly 1000 bytes are still accepted. Longer input is rethrown by the catch
                // below as "Frame_0101_F0(),Error！Overflow！", with only the message kept.
                if (data.Length > 1000)
                {
                    throw (new Exception("Overflow！"));
                }

                CW = new ControlWord();

                CW.CW_8_11 = "0101";	// 0x0101
                CW.CW_MID = 0xF0;

                List<Byte> listByte = new List<byte>();

                listByte.AddRange(GetReverseU32(dataIndex));        // 反转后再传
                listByte.AddRange(GetReverseU16((UInt16)data.Length));

                listByte.AddRange(data);

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_0101_F0(),Error！" + ex.Message));
            }
        }

        public override string GetReturnData()
        {
            String ret = "";

            try
            {
                // Data[4] needs at least five bytes. A shorter or null Data lands in the catch,
                // and the method returns an empty string.
                UInt32 b = GetU32ByBytes(Data, 0);

                ret = b + "|" + Data[4];
            }
            catch
            {
                ret = "";
            }

            return (ret);
        }
    }
}
