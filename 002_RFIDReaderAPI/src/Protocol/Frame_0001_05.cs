/*
 * Builds a request with CW_8_11 "0001" and MID 0x05 that sends no data, and decodes its reply into
 * text close to the layout Frame_0001_04 accepts. The text holds three dotted quads joined by '|',
 * then, if present, a '|' and "key,value" entries joined by '&', with keys printed in decimal.
 * Each key fixes the size of its value, so the loop steps through Data entry by entry and stops at
 * the end or at an unknown key.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 获取读写器相关参数 的传输
    /// </summary>
    public class Frame_0001_05 : BaseFrame
    {
        public Frame_0001_05()
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x05;
                //2、数据长度
                this.Data_Len = 0x00;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_05(),Error！" + e.Message);
            }
        }

        public override string GetReturnData()
        {
            string result = "";
            int index;
            #region IP+MAC
            // Needs at least 12 bytes; a shorter Data throws an IndexOutOfRangeException, which is
            // not caught.
            result += Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3] + "|";
            result += Data[4] + "." + Data[5] + "." + Data[6] + "." + Data[7] + "|";
            result += Data[8] + "." + Data[9] + "." + Data[10] + "." + Data[11] + "|";
            #endregion 

            // Each pass reads one key byte and a value whose length that key fixes, then advances
            // past both, so a truncated last entry throws.
            index = 12;//下一位的开始位置
            while (index < Data.Length)
            {
                switch (Data[index])
                {
                    case 0x01:
                        result += Data[index] + ",";
                        result += Data[index + 1] + "." + Data[index + 2] + "." + Data[index + 3] + "." + Data[index + 4] + "&";
                        index += 5;
                        break;
                    case 0x60:
                        // Keys 0x60 and 0x62 take one byte each; 60 05 gives "96,5&".
                        result += Data[index] + ",";
                        result += Data[index + 1] + "&";
                        index += 2;
                        break;
                    case 0x61:
                        result += Data[index] + ",";
                        // Keys 0x61, 0x63 and 0x64 take 16 bytes, passed to
                        // MyHelper.MyString.ByteToString two at a time, giving eight pieces joined
                        // by ':'; that is 17 bytes including the key.
                        result += MyHelper.MyString.ByteToString(Data,index+1,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+3,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+5,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+7,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+9,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+11,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+13,2) + ":" +
                                  MyHelper.MyString.ByteToString(Data,index+15,2) + "&";
                        index += 17;
                        break;
                    case 0x62:
                        result += Data[index] + ",";
                        result += Data[index + 1] + "&";
                        index += 2;
                        break;
                    case 0x63:
                        result += Data[index] + ",";
                        result += MyHelper.MyString.ByteToString(Data, index + 1, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 3, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 5, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 7, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 9, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 11, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 13, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 15, 2) + "&";
                        index += 17;
                        break;
                    case 0x64:
                        result += Data[index] + ",";
                        result += MyHelper.MyString.ByteToString(Data, index + 1, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 3, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 5, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 7, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 9, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 11, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 13, 2) + ":" +
                                  MyHelper.MyString.ByteToString(Data, index + 15, 2) + "&";
                        index += 17;
                        break;
                    default:
                        //未知参数，停止解析
                        index = Data.Length;
                        break;
                }
            }
            // Removes the final '&', then any '|' left when no entries followed the third quad, so
            // "a|b|c|" becomes "a|b|c".
            result = result.TrimEnd('&');
            result = result.TrimEnd('|');
            return result;
        }
    }
}
