/*
 * Provides 6B tag reads, user-data reads, writes, locks and lock-state queries. Each method builds
 * a '|'-separated parameter string, passes it to an RFID_Option, and turns the reply into an int
 * code or text. The read methods first pass the string through ConvertToNewParam. That function
 * uses NewAntCheck to cut a combined antenna value down to its low part and appends the removed
 * amount, divided by 256, as an extra hex field. GetReturn maps a "code|text" reply to its code,
 * gives -2 for other shapes and -1 for an empty reply; exceptions also leave -1.
 */
namespace RFIDReaderAPI
{
    using RFIDReaderAPI.MyHelper;
    using System;

    public class Tag_6B
    {
        /// <summary>
        /// One RFID_Option per instance, shared by all the operations below.
        /// </summary>
        private RFID_Option RFID_OPTION = new RFID_Option();

        public Tag_6B()
        {
        }

        /// <summary>
        /// Rewrites the first '|' field with NewAntCheck's result and keeps the other fields. If
        /// the value removed divided by 256 is positive, it appends key (or "03") plus that amount
        /// as four hex digits. For example, if NewAntCheck turns 769 into 1, num2 is 768/256 = 3,
        /// so "03,0003" is added. The separator is '&amp;' when the last field already holds a
        /// comma, otherwise a new '|' field. Input with fewer than two fields is returned
        /// unchanged; a non-numeric first field throws.
        /// </summary>
        public static string ConvertToNewParam(string oldParam, string key = "")
        {
            string str = "";
            int num = 0;
            string[] strArray = oldParam.Split(new char[] { '|' });
            if (strArray.Length >= 2)
            {
                num = Convert.ToInt32(strArray[0]);
                num = NewAntCheck(num);
                str = str + num + "|";
                // Integer division, so any remainder below 256 is dropped.
                int num2 = (Convert.ToInt32(strArray[0]) - num) / 0x100;
                for (int i = 1; i < strArray.Length; i++)
                {
                    str = str + strArray[i] + "|";
                }
                str = str.TrimEnd(new char[] { '|' });
                if (num2 > 0)
                {
                    if (strArray[strArray.Length - 1].Contains(","))
                    {
                        if (string.IsNullOrEmpty(key))
                        {
                            str = str + "&03," + Convert.ToString(num2, 0x10).PadLeft(4, '0');
                        }
                        else
                        {
                            str = str + "&" + key + "," + Convert.ToString(num2, 0x10).PadLeft(4, '0');
                        }
                    }
                    else if (string.IsNullOrEmpty(key))
                    {
                        str = str + "|03," + Convert.ToString(num2, 0x10).PadLeft(4, '0');
                    }
                    else
                    {
                        str = str + "|" + key + "," + Convert.ToString(num2, 0x10).PadLeft(4, '0');
                    }
                }
                return str;
            }
            return oldParam;
        }

        /// <summary>
        /// Checks the eAntennaNo bands from _24 down to _9. Each test runs on the value already
        /// reduced by the tests above it, so one number can be reduced several times as it drops
        /// into lower bands. Values below _9 pass through unchanged, and the _24 test has no upper
        /// bound.
        /// </summary>
        public static int NewAntCheck(int antNum)
        {
            if (antNum >= Convert.ToInt32(eAntennaNo._24))
            {
                antNum -= Convert.ToInt32(eAntennaNo._24);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._23)) && (antNum < Convert.ToInt32(eAntennaNo._24)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._23);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._22)) && (antNum < Convert.ToInt32(eAntennaNo._23)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._22);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._21)) && (antNum < Convert.ToInt32(eAntennaNo._22)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._21);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._20)) && (antNum < Convert.ToInt32(eAntennaNo._21)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._20);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._19)) && (antNum < Convert.ToInt32(eAntennaNo._20)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._19);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._18)) && (antNum < Convert.ToInt32(eAntennaNo._19)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._18);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._17)) && (antNum < Convert.ToInt32(eAntennaNo._18)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._17);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._16)) && (antNum < Convert.ToInt32(eAntennaNo._17)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._16);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._15)) && (antNum < Convert.ToInt32(eAntennaNo._16)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._15);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._14)) && (antNum < Convert.ToInt32(eAntennaNo._15)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._14);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._13)) && (antNum < Convert.ToInt32(eAntennaNo._14)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._13);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._12)) && (antNum < Convert.ToInt32(eAntennaNo._13)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._12);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._11)) && (antNum < Convert.ToInt32(eAntennaNo._12)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._11);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._10)) && (antNum < Convert.ToInt32(eAntennaNo._11)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._10);
            }
            if ((antNum >= Convert.ToInt32(eAntennaNo._9)) && (antNum < Convert.ToInt32(eAntennaNo._10)))
            {
                antNum -= Convert.ToInt32(eAntennaNo._9);
            }
            return antNum;
        }

        /// <summary>
        /// Sends "antenna|readType|content" after ConvertToNewParam and returns GetReturn's code,
        /// or -1 if anything throws.
        /// </summary>
        public int Get6B(string ConnID, eAntennaNo antNum, eReadType readType, e6BReaderContent readerContent)
        {
            int num = -1;
            try
            {
                string oldParam = ((int)antNum) + "|" + ((int)readType) + "|" + ((int)readerContent);
                string str2 = this.RFID_OPTION.Get6B(ConnID, ConvertToNewParam(oldParam, ""));
                num = this.GetReturn(str2);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Appends "1," plus the start and length, each cut to a byte and written as two lowercase
        /// hex digits. For example, start 4 and length 16 give "1,0410".
        /// </summary>
        public int Get6B_UserData(string ConnID, eAntennaNo antNum, eReadType readType, e6BReaderContent readerContent, int readStart, int readLen)
        {
            int num = -1;
            try
            {
                string str;
                string str2;
                string str3;
                string str4 = ((int)antNum) + "|" + ((int)readType) + "|" + ((int)readerContent) + "|";
                // The byte cast wraps larger values; for example, 260 becomes 4.
                byte num2 = (byte)readStart;
                str = num2.ToString("x");
                num2 = (byte)readLen;
                str2 = num2.ToString("x");
                str = (str.Length == 2) ? str : ("0" + str);
                str2 = (str2.Length == 2) ? str2 : ("0" + str2);
                str4 = str4 + "1," + str + str2;
                str3 = this.RFID_OPTION.Get6B(ConnID, ConvertToNewParam(str4, ""));
                num = this.GetReturn(str3);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Like Get6B_UserData, but adds "&amp;2," and the match data to the same field.
        /// ConvertToNewParam then sees a comma in the last field and joins any antenna extension
        /// with '&amp;'.
        /// </summary>
        public int Get6B_UserData_MatchTID(string ConnID, eAntennaNo antNum, eReadType readType, e6BReaderContent readerContent, int readStart, int readLen, string sMatchData)
        {
            int num = -1;
            try
            {
                string str;
                string str2;
                string str3;
                string str4 = ((int)antNum) + "|" + ((int)readType) + "|" + ((int)readerContent) + "|";
                byte num2 = (byte)readStart;
                str = num2.ToString("x");
                num2 = (byte)readLen;
                str2 = num2.ToString("x");
                str = (str.Length == 2) ? str : ("0" + str);
                str2 = (str2.Length == 2) ? str2 : ("0" + str2);
                str4 = str4 + "1," + str + str2;
                str4 = str4 + "&2," + sMatchData;
                str3 = this.RFID_OPTION.Get6B(ConnID, ConvertToNewParam(str4, ""));
                num = this.GetReturn(str3);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Sends "antenna|TID|start|data", with the start cut to a byte and written in decimal, not
        /// the hex used by the reads.
        /// </summary>
        public int Write6B(string ConnID, eAntennaNo antNum, string sTID, int startIndex, string sWriteData)
        {
            int num = -1;
            try
            {
                // Unlike the read methods, the antenna is not passed through ConvertToNewParam.
                string str = ((int)antNum) + "|" + sTID + "|" + ((byte)startIndex) + "|";
                str = str + sWriteData;
                string str2 = this.RFID_OPTION.Write6B(ConnID, str);
                num = this.GetReturn(str2);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Sends "antenna|TID|lockIndex", with the lock index in decimal, and returns GetReturn's
        /// code.
        /// </summary>
        public int Lock6B(string ConnID, eAntennaNo antNum, string sTID, int lockIndex)
        {
            int num = -1;
            try
            {
                string str = ((int)antNum) + "|" + sTID + "|" + lockIndex;
                string str2 = this.RFID_OPTION.Lock6B(ConnID, str);
                num = this.GetReturn(str2);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Turns a two-field reply into words. The first field maps 0 to "Success" and 1 to
        /// "Failure"; the second maps 0 to "Unlock" and 1 to "Lock". For example, "0|1" becomes
        /// "Success|Lock". Any other value or shape returns the raw reply, and an exception before
        /// the reply gives "-1".
        /// </summary>
        public string GetLock6B_State(string ConnID, eAntennaNo antNum, string sTID, int lockIndex)
        {
            string iMsg = "-1";
            try
            {
                string str2 = ((int)antNum) + "|" + sTID + "|" + lockIndex;
                string str4 = this.RFID_OPTION.GetLock6B(ConnID, str2);
                iMsg = str4;
            }
            catch
            {
            }
            string str3 = string.Empty;
            if (iMsg.Split(new char[] { '|' }).Length == 2)
            {
                if (iMsg.Split(new char[] { '|' })[0] == "0")
                {
                    str3 = str3 + "Success|";
                }
                else if (iMsg.Split(new char[] { '|' })[0] == "1")
                {
                    str3 = str3 + "Failure|";
                }
                else
                {
                    return iMsg;
                }
                if (iMsg.Split(new char[] { '|' })[1] == "0")
                {
                    str3 = str3 + "Unlock";
                }
                else if (iMsg.Split(new char[] { '|' })[1] == "1")
                {
                    str3 = str3 + "Lock";
                }
                else
                {
                    return iMsg;
                }
                return str3;
            }
            return iMsg;
        }

        /// <summary>
        /// Null or empty input returns -1, and a field count other than two returns -2. With
        /// exactly two fields, int.TryParse sets num to 0 when the first field is not an integer,
        /// so "x|y" yields 0.
        /// </summary>
        private int GetReturn(string sMsg)
        {
            int num = -1;
            if (!string.IsNullOrEmpty(sMsg))
            {
                string[] strArray = sMsg.Split(new char[] { '|' });
                if (strArray.Length == 2)
                {
                    int.TryParse(strArray[0], out num);
                }
                else
                {
                    num = -2;
                }
            }
            return num;
        }

        /// <summary>
        /// Returns the hex text that MyString.ByteToString gives for the single byte.
        /// </summary>
        protected string GetHexStringByByte(byte iParam)
        {
            string str = "";
            return MyString.ByteToString(iParam);
        }

        /// <summary>
        /// Writes the value most significant byte first on little-endian hosts; for example, 0x1234
        /// is sent as bytes 12 34.
        /// </summary>
        protected string GetHexStringByUInt16(ushort iParam)
        {
            string str = "";
            return MyString.ByteToString(this.GetReverseU16(iParam));
        }

        /// <summary>
        /// Same as the 16-bit form; for example, 0x01020304 becomes 01 02 03 04 on little-endian
        /// hosts.
        /// </summary>
        protected string GetHexStringByUInt32(uint iParam)
        {
            string str = "";
            return MyString.ByteToString(this.GetReverseU32(iParam));
        }

        /// <summary>
        /// Reverses BitConverter's host-order bytes; the two-byte array allocated first is replaced
        /// by GetBytes.
        /// </summary>
        protected byte[] GetReverseU16(ushort data)
        {
            byte[] buffer = new byte[2];
            buffer = BitConverter.GetBytes(data);
            Array.Reverse(buffer);
            return buffer;
        }

        /// <summary>
        /// Four-byte version of GetReverseU16, with the same reversal of host order.
        /// </summary>
        protected byte[] GetReverseU32(uint data)
        {
            byte[] buffer = new byte[4];
            buffer = BitConverter.GetBytes(data);
            Array.Reverse(buffer);
            return buffer;
        }
    }
}
