/*
 * Reads 6 holding registers from address 48 on slave 1 and formats the reply as three dotted
 * four-byte groups followed by a list of tagged records. The groups come from bytes 0 to 11 and
 * are separated by '|'. The records start at byte 12, and each begins with a tag byte that decides
 * how many bytes follow. Records are joined with '&', and trailing separators are trimmed at the
 * end.
 */
using System;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_0030 : BaseFrame
    {
        public Modbus_03_0030()
        {

            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 48;
                this.NumberOfPoints = 6;

            }
            catch (Exception ex)
            {
                throw new Exception("Modbus_03_0030(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string strValue = "";
            
            strValue = strValue + Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3] + "|";
            strValue = strValue + Data[4] + "." + Data[5] + "." + Data[6] + "." + Data[7] + "|";
            strValue = strValue + Data[8] + "." + Data[9] + "." + Data[10] + "." + Data[11] + "|";

            // Each pass prints the tag in decimal and a comma, then moves Index past the tag and
            // its payload. A 0x01 tag takes four bytes printed dotted; 0x60 and 0x62 take one
            // byte. 0x61, 0x63 and 0x64 take sixteen bytes, printed as eight two-byte groups from
            // MyString.ByteToString joined by ':'. A record cut short by the end of Data makes the
            // index reads throw.
            int Index = 12;
            while (Index < Data.Length)
            {
                switch (Data[Index])
                {
                    case 0x01:
                        strValue = strValue + Data[Index] + "," + Data[Index + 1] + "." + Data[Index + 2] + "." + Data[Index + 3] + "." + Data[Index + 4] + "&";

                        Index += 5;
                        break;
                    case 0x60:
                        strValue = strValue + Data[Index] + "," + Data[Index + 1] + "&";

                        Index += 2;
                        break;
                    case 0x61:
                        strValue = strValue + Data[Index] + "," + MyHelper.MyString.ByteToString(Data, Index + 1, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 3, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 5, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 7, 2)
                                                       + ":" + MyHelper.MyString.ByteToString(Data, Index + 9, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 11, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 13, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 15, 2) + "&";

                        Index += 17;
                        break;
                    case 0x62:
                        strValue = strValue + Data[Index] + "," + Data[Index + 1] + "&";

                        Index += 2;
                        break;
                    case 0x63:
                        strValue = strValue + Data[Index] + "," + MyHelper.MyString.ByteToString(Data, Index + 1, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 3, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 5, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 7, 2)
                                                           + ":" + MyHelper.MyString.ByteToString(Data, Index + 9, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 11, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 13, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 15, 2) + "&";

                        Index += 17;
                        break;
                    case 0x64:
                        strValue = strValue + Data[Index] + "," + MyHelper.MyString.ByteToString(Data, Index + 1, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 3, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 5, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 7, 2)
                                                           + ":" + MyHelper.MyString.ByteToString(Data, Index + 9, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 11, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 13, 2) + ":" + MyHelper.MyString.ByteToString(Data, Index + 15, 2) + "&";

                        Index += 17;
                        break;
                    // An unknown tag, including a zero byte, ends parsing by moving Index to the
                    // end, so any later bytes are ignored.
                    default:
                        Index = Data.Length;
                        break;
                }
            }

            strValue = strValue.TrimEnd(new char[] { '&' });
            strValue = strValue.TrimEnd(new char[] { '|' });
            

            return strValue;
        }
    }
}
