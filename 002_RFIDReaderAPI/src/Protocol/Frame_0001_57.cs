/*
 * Sends an empty CW_8_11 "0001", CW_MID 0x57 request and converts the reply's parameter block into
 * one line that mixes decimal fields, hex runs and tagged "1,"/"2," tails. The positions of the
 * later fields depend on two count bytes inside Data.
 */
using System;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取工作参数</para>
    ///</summary>    
    public class Frame_0001_57 : BaseFrame
    {
        public Frame_0001_57()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x57;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_57(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Let n = Data[4] and m = Data[n + 8]. Bytes 0-2 become "a|b|c|". Bytes 3 to n + 4 become
        /// two-digit uppercase hex. Byte n + 5 becomes "|x|" and byte n + 6 becomes "y|". Bytes n +
        /// 7 to n + 8 + m are hex again, and the tail starts at n + 9 + m. For n = 2 and m = 1, the
        /// tail starts at 12. A reply shorter than five bytes throws at index 3.
        /// </summary>
        public override string GetReturnData()
        {
            string str = "";
            if (Data.Length > 0)
            {
                for (int i = 0; i < Data.Length; i++)
                {
                    if (i < 3)
                        str += Data[i] + "|";
                    else if (i == Data[4] + 5)//读写器有n个每个8byte，第6位对应少有几个
                        str += "|" + Data[i] + "|";
                    else if (i == Data[4] + 6)
                        str += Data[i] + "|";
                    else if (i == Data[4] + 9 + Data[Data[4] + 8])//最后数据的结构为 标题|intvalue|{有多少位}
                    {
                        // With eight or more bytes from the tail start, both values are written.
                        // First comes "|1," with MyString.ByteToString of the next two bytes and
                        // of the third. Then i skips four bytes, and a "|2," value of one or two
                        // bytes is added when exactly four or five bytes remain. With fewer bytes,
                        // the tag at i picks the single value.
                        if (Data.Length - (Data[4] + 9 + Data[Data[4] + 8]) >= 8)
                        {
                            str += "|1," + MyString.ByteToString(new byte[] { Data[i + 1], Data[i + 2] }) + MyString.ByteToString(Data[i + 3]);
                            i = i + 4;
                            if (Data.Length - i == 4)
                                str += "|2," + MyString.ByteToString(new byte[] { Data[i + 3] });
                            if (Data.Length - i == 5)
                                str += "|2," + MyString.ByteToString(new byte[] { Data[i + 3], Data[i + 4] });

                        }
                        else
                        {
                            switch (Data[i])
                            {
                                case 0x01:
                                    {
                                        str += "|1," + MyString.ByteToString(new byte[] { Data[i + 1], Data[i + 2] }) + MyString.ByteToString(Data[i + 3]);
                                    }
                                    break;
                                case 0x02:
                                    {
                                        if (Data.Length - i == 4)
                                            str += "|2," + MyString.ByteToString(new byte[] { Data[i + 3] });
                                        if (Data.Length - i == 5)
                                            str += "|2," + MyString.ByteToString(new byte[] { Data[i + 3], Data[i + 4] });
                                    }
                                    break;
                            }
                        }
                        // The tail is parsed last, so the loop stops here whatever bytes follow.
                        break;
                    }
                    else
                    {
                        String hexValue = Convert.ToString(Data[i], 16).ToUpper();
                        str += hexValue.Length == 2 ? hexValue : "0" + hexValue;
                    }
                }
            }
            return str;
        }
    }
}
