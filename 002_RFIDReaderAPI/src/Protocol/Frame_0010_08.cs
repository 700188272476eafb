/*
 * Builds a request with CW_MID 8 and no data, and decodes the reply into "b0|key,v-v&key,v..."
 * text. This is the same key, count and value group layout that the CW_MID 7 frame writes.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_08 : BaseFrame
    {
        public Frame_0010_08()
            : base()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 8;

                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_08(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtnStr = "";
            if (Data.Length >= 1)
            {
                rtnStr = rtnStr + Data[0];
            }

            if (Data.Length > 1)
            {
                rtnStr = rtnStr + "|";
                // Each group starts at i with a key byte; the loop's own i++ moves past the last
                // byte that a group consumes.
                for (int i = 1; i < Data.Length; i++)
                {
                    if (!Data[i].ToString().Equals("25"))
                    {
                        rtnStr = rtnStr + Data[i] + ",";
                        i = i + 1;
                        // The count comes from the two bytes after the key, and i then points at
                        // the first value: Data {0, 2, c, c, 3, 4}, with a count decoding to 2,
                        // yields "0|2,3-4".
                        UInt16 len = MyHelper.Helper_Protocol.ReverseBytesToU16(Data, i);
                        i = i + 2;
                        int j;
                        for (j = 0; j < len; j++)
                        {
                            rtnStr = rtnStr + Data[i + j] + "-";
                        }
                        // Leaves i on the last value, so the loop increment lands on the next key.
                        i = i + j - 1;
                        rtnStr = rtnStr.TrimEnd('-');
                        rtnStr = rtnStr + "&";
                    }
                    else
                    {
                        // Key 25 is followed by exactly two bytes, printed through
                        // MyString.ByteToString with no count read.
                        rtnStr = rtnStr + "25,";
                        rtnStr = rtnStr + MyHelper.MyString.ByteToString(Data[i + 1]) + MyHelper.MyString.ByteToString(Data[i + 2]);
                        i = i + 2;
                    }
                }
                rtnStr = rtnStr.TrimEnd('&');
            }
            return rtnStr;
        }
    }
}
