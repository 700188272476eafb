using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Models;

namespace RFIDReaderAPI
{
    /// <summary>
    /// Every call on one instance goes through the same RFID_Option object created by the field
    /// initializer. Apart from that object, the only state the methods touch is the static
    /// RFIDReader.IsLTUTemp flag, which the read option builder sets on each call.
    /// </summary>
    public class Tag_6C
    {
        // 读写器参数;
        private RFID_Option RFID_OPTION = new RFID_Option();

        public Tag_6C() { }

        /// <summary>
        /// 转换为新的参数
        /// </summary>
        /// <param name="oldParam"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ConvertToNewParam(string oldParam, string key = "")
        {
            // Rewrites a command whose first '|' field is a possibly large antenna value. That
            // field is replaced by what NewAntCheck leaves of it, and the removed part, divided by
            // 256, is appended as a four-digit hex option under key, or under 0A when key is null
            // or empty. A string with fewer than two fields, such as one with no '|', comes back
            // unchanged.
            var restr = "";
            var ant = 0;
            // Split keeps empty entries, so an input that ends in '|' yields an empty last field,
            // which the TrimEnd below then removes.
            string[] strDetail = oldParam.Split('|');
            if (strDetail.Length >= 2)
            {
                // Convert.ToInt32 throws on a non-numeric first field. Nothing here catches that,
                // so the exception reaches the caller, and each caller in this class catches it
                // and returns its failure value.
                ant = Convert.ToInt32(strDetail[0]);// 第1个参数：天线位置

                ant = NewAntCheck(ant);

                restr += ant + "|";

                // The original value minus the reduced one, integer-divided by 256, is the extra
                // antenna number. If NewAntCheck turned 300 into 44, tempAnt would be (300 - 44) /
                // 256 = 1, later written as 0001. A value NewAntCheck leaves unchanged gives 0 and
                // adds no option.
                int tempAnt = (Convert.ToInt32(strDetail[0]) - ant) / 256;

                // All fields after the first are copied in their original order, so the read type
                // and any option field keep their places.
                for (int i = 1; i < strDetail.Length; i++)
                {
                    restr += strDetail[i] + "|";
                }
                // TrimEnd removes the '|' added after the last field and also any empty trailing
                // fields. An input ending in "|1|" is rebuilt ending in "|1||" and leaves ending
                // in "|1", which is how the commands that end in '|' lose that separator.
                restr = restr.TrimEnd('|');
                if (tempAnt > 0)// 如果新的多天线参数中有天线2，则在末尾添加 &0A（新的多天线参数中第10个选项索引 天线2）【天线2的参数 = 老的多天线（天线ID+256）】
                {
                    // A comma in the last field means that field already holds an option list, so
                    // the new option is chained with '&'. Otherwise the last field is a bare value
                    // such as the read type or an operation code, and the option opens a new '|'
                    // field.
                    if(strDetail[strDetail.Length-1].Contains(","))//如果没有其他参数就使用 | 连接
                    {
                        if (string.IsNullOrEmpty(key))
                        {
                            // Convert.ToString with base 16 gives lowercase digits, left-padded to
                            // four: an extra value of 1 gives 0001 and 26 gives 001a.
                            restr += "&0A," + Convert.ToString(tempAnt, 16).PadLeft(4, '0');
                        }
                        else
                        {
                            // The option methods pass their own key here, 04 or 03. The
                            // block-permalock read passes an empty key, which falls back to 0A in
                            // the branch above.
                            restr += "&" + key + "," + Convert.ToString(tempAnt, 16).PadLeft(4, '0');
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(key))
                        {
                            restr += "|0A," + Convert.ToString(tempAnt, 16).PadLeft(4, '0');
                        }
                        else
                        {
                            restr += "|" + key + "," + Convert.ToString(tempAnt, 16).PadLeft(4, '0');
                        }
                    }
                }
                return restr;
            }
            // Reached when the split found fewer than two fields; the caller's string is sent
            // exactly as built.
            return oldParam;
        }

        /// <summary>
        /// 检查天线2
        /// </summary>
        /// <param name="antNum"></param>
        /// <returns></returns>
        public static int NewAntCheck(int antNum)
        {
            // Peels enum values off antNum from the highest member, _24, down to _9. The first
            // check subtracts _24 whenever antNum is at least that value. Each later check
            // subtracts a member only while antNum lies between it and the next higher member, and
            // because the checks run in this order, a value reduced by one step can be reduced
            // again by a lower one.
            if (antNum >= Convert.ToInt32(eAntennaNo._24))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._24);
            }
            // The upper bound keeps this and every later step from firing while antNum is still at
            // or above the next higher member, which happens only when the first subtraction left
            // a value at or above _24.
            if (antNum >= Convert.ToInt32(eAntennaNo._23) && antNum < Convert.ToInt32(eAntennaNo._24))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._23);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._22) && antNum < Convert.ToInt32(eAntennaNo._23))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._22);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._21) && antNum < Convert.ToInt32(eAntennaNo._22))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._21);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._20) && antNum < Convert.ToInt32(eAntennaNo._21))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._20);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._19) && antNum < Convert.ToInt32(eAntennaNo._20))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._19);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._18) && antNum < Convert.ToInt32(eAntennaNo._19))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._18);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._17) && antNum < Convert.ToInt32(eAntennaNo._18))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._17);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._16) && antNum < Convert.ToInt32(eAntennaNo._17))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._16);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._15) && antNum < Convert.ToInt32(eAntennaNo._16))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._15);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._14) && antNum < Convert.ToInt32(eAntennaNo._15))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._14);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._13) && antNum < Convert.ToInt32(eAntennaNo._14))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._13);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._12) && antNum < Convert.ToInt32(eAntennaNo._13))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._12);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._11) && antNum < Convert.ToInt32(eAntennaNo._12))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._11);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._10) && antNum < Convert.ToInt32(eAntennaNo._11))
            {
                antNum = antNum - Convert.ToInt32(eAntennaNo._10);
            }
            if (antNum >= Convert.ToInt32(eAntennaNo._9) && antNum < Convert.ToInt32(eAntennaNo._10))
            {
                // _9 is the lowest member tested; a value already below eAntennaNo._9 passes
                // through every check unchanged.
                antNum = antNum - Convert.ToInt32(eAntennaNo._9);
            }

            // Callers treat the difference between the input and this result as the part sent
            // separately; ConvertToNewParam and ConvertNewAntByWrite divide by 256 to get it, each
            // in its own way.
            return antNum;
        }


        /// <summary>
        /// //停止盘点
        /// </summary>
        /// <returns></returns>
        public int Stop(string ConnID)
        {
            // Stays -1 when StopReader throws.
            int result = -1;
            try
            {
                string sMsg = this.RFID_OPTION.StopReader(ConnID);
                // GetReturn turns a reply with exactly two '|' parts into its first part as an
                // int, any other non-empty reply into -2, and an empty or null reply into -1.
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="matchType"></param>
        /// <param name="matchCode"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetEPC(string ConnID, eAntennaNo antNum, eReadType readType, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "", int readTime = -1)
        {
            // The result is -1 when building or sending throws; otherwise it is whatever GetReturn
            // makes of the reply.
            int result = -1;
            try
            {
                // The antenna and read type go in as decimal enum values; with no options the
                // command is just "antenna|readType".
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();
                // Returns the filter and password options without a leading '&', or an empty
                // string when matchType is None and accessPassword is empty. Each call also resets
                // RFIDReader.IsLTUTemp to false, since the default flag is passed.
                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);
                // A positive readTime adds option 0F with the time as four lowercase hex digits:
                // readTime 100 becomes 0F,0064. Zero or a negative value adds nothing.
                if (readTime>0)
                {
                    // The timer joins an existing list with '&', or starts the list when there
                    // were no filter or password options.
                    if (!string.IsNullOrEmpty(opString))
                    {
                        opString += "&0F,";
                    }
                    else
                    {
                        opString = "0F,";
                    }
                    // The x4 format pads to at least four digits but does not cut, so values above
                    // 65535 give five or more digits.
                    opString += Convert.ToInt32(readTime).ToString("x4");
                }

                if (!string.IsNullOrEmpty(opString))
                {
                    // This plain read has no fixed area option in front, so the first option opens
                    // the third '|' field. The area-reading methods below already have an option
                    // there and chain with '&'.
                    strParam += "|" + opString;
                }

                // ConvertToNewParam moves any extra antenna part into its own option before
                // RFID_OPTION.GetEPC sends the command.
                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }
        /// <summary>
        /// Forwards to GetEPC_TID_UserData with user-area start 0 and length 10 and passes its flag
        /// on. The only difference from calling that method directly is the fixed start and length.
        /// </summary>
        public int GetEPC_TID_UserData_JoharTemp(string ConnID, eAntennaNo antNum, eReadType readType, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "",bool IsJoharTemp = false)
        {
            int result = -1;
            try
            {
                // GetEPC_TID_UserData has its own catch, so this outer one only covers the
                // forwarding itself.
                result = this.GetEPC_TID_UserData(ConnID, antNum, readType, 0, 10, matchType, matchCode, matchWordStartIndex, accessPassword,IsJoharTemp);
            }
            catch
            {
                return result;
            }
            return result;
        }
        /// <summary>
        /// 读取匹配用户区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="matchCode"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetEPC_MatchUserData(string ConnID, eAntennaNo antNum, eReadType readType, string matchCode, int matchWordStartIndex, string accessPassword)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                // The match type is fixed to UserData, so the filter is tagged 03 and its start is
                // matchWordStartIndex * 16, or 0000 when the index is -1. An empty matchCode still
                // produces a filter with length byte 0.
                string opString = GetReadOptionalParameter(eMatchCode.UserData, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    // As in GetEPC, the option list opens a new '|' field because no area option
                    // comes before it.
                    strParam += "|" + opString;
                }

                // The reply is parsed the same way as in the other reads, so -2 signals a reply
                // not in the two-part form.
                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取TID 匹配用户区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="matchCode"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetEPC_TID_MatchUserData(string ConnID, eAntennaNo antNum, eReadType readType, string matchCode, int matchWordStartIndex, string accessPassword)
        {
            int result = -1;
            try
            {
                // Length -1 selects the default TID option 2,0006, so the command carries that
                // option followed by a UserData filter. No read timer is sent.
                result = this.GetEPC_TID(ConnID, antNum, readType, -1, eMatchCode.UserData, matchCode, matchWordStartIndex, accessPassword);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取用户区数据 匹配用户区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="readStart"></param>
        /// <param name="readLen"></param>
        /// <param name="matchCode"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetEPC_TID_UserData_MatchUserData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, string matchCode, int matchWordStartIndex, string accessPassword)
        {
            int result = -1;
            try
            {
                // Forwards with a UserData filter, so the command carries the default TID option,
                // the user-area option and the filter in that order. The flag stays false.
                result = this.GetEPC_TID_UserData(ConnID, antNum, readType, readStart, readLen, eMatchCode.UserData, matchCode, matchWordStartIndex, accessPassword);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取TDID
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <returns></returns>
        public int GetEPC_TID(string ConnID, eAntennaNo antNum, eReadType readType, int lenght = -1, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "", int readTime = -1)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();
                // Length -1 selects the fixed option 2,0006. Any other value is cast to a byte, so
                // 300 wraps to 44, and is written after the 01 prefix by MyString.ByteToString.
                if (lenght == -1)
                {
                    strParam = strParam + "|2,0006";
                }
                else
                {
                    strParam = strParam + "|2,01" + MyString.ByteToString((byte)lenght);
                }

                // The TID option already fills the third field, so the list built here is chained
                // with '&' further down.
                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                // Same timer rule as GetEPC: readTime 1000 adds 0F,03e8, joined with '&' when a
                // filter or password is already in the list.
                if (readTime > 0)
                {
                    if (!string.IsNullOrEmpty(opString))
                    {
                        opString += "&0F,";
                    }
                    else
                    {
                        opString = "0F,";
                    }
                    opString += Convert.ToInt32(readTime).ToString("x4");
                }

                if (!string.IsNullOrEmpty(opString))
                {
                    // Unlike GetEPC, this join uses '&' because the TID option opened the field.
                    strParam += "&" + opString;
                }

                // ConvertToNewParam sees a comma in the last field here, so any extra antenna
                // option is also chained with '&'.
                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取用户区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="readStart"></param>
        /// <param name="readLen"></param>
        /// <returns></returns>
        public int GetEPC_UserData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                // The user-area option is 3, then the start word from GetHexStringByUInt16, then
                // the length as two lowercase hex digits. readStart 8 gives the bytes 00 08, and
                // readLen 4 gives 04. The casts keep only 16 bits of readStart and 8 bits of
                // readLen, so a length of 256 is sent as 00.
                strParam = strParam + "|3," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0');

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    // The filter and password follow the user-area option in the same field.
                    strParam += "&" + opString;
                }


                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                // Only the GetReturn status comes back here; the read data itself is not part of
                // the return value.
                result = this.GetReturn(sMsg);


            }
            catch
            {
                // Any throw, for example from ConvertToNewParam on a bad antenna field, ends here
                // with -1.
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取保留区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="readStart"></param>
        /// <param name="readLen"></param>
        /// <returns></returns>
        public int GetEPC_ReservedData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Same layout as the user-area read with area option 4 instead of 3. The catch below
            // is empty, so a failure also ends at the final return with -1.
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                // readStart 0 and readLen 2 give the start bytes 00 00 and the length 02 after the
                // code 4.
                strParam = strParam + "|4," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0');

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 读取TDID 用户区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="readStart"></param>
        /// <param name="readLen"></param>
        /// <returns></returns>
        public int GetEPC_TID_UserData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "",bool IsJoharTemp = false)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                // The default TID option comes first, and its trailing '&' lets the user-area
                // option follow in the same field.
                strParam += "|2,0006&";

                // Same start-word and length encoding as the plain user-area read.
                strParam = strParam + "3," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0');

                // The flag is passed to the option builder, which stores it in
                // RFIDReader.IsLTUTemp and, when it is true, appends &10,1 to the list.
                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword, IsJoharTemp);

                if (!string.IsNullOrEmpty(opString))
                {
                    // With no filter and no password the builder returns "&10,1" for a set flag,
                    // already starting with '&', so no second separator is added. Any other
                    // non-empty list lacks the '&' and gets one here.
                    if (opString.StartsWith("&"))
                        strParam += opString;
                    else
                        strParam += "&" + opString;
                }

                // The TID, user-area and optional items all sit in the third field, so
                // ConvertToNewParam chains the extra antenna option with '&'.
                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 读取TDID 保留区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="ReservedReadStart"></param>
        /// <param name="ReservedReadLen"></param>
        /// <returns></returns>
        public int GetEPC_TID_ReservedData(string ConnID, eAntennaNo antNum, eReadType readType, int ReservedReadStart, int ReservedReadLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Reads the default TID area together with the reserved area at the given start and
            // length.
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                strParam += "|2,0006&";

                // The reserved area option 4 uses the same start-word and length encoding as the
                // user-area option 3.
                strParam = strParam + "4," + GetHexStringByUInt16((ushort)ReservedReadStart) + ((byte)ReservedReadLen).ToString("x").PadLeft(2, '0');

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 读取TDID 用户区数据 保留区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="readStart"></param>
        /// <param name="readLen"></param>
        /// <param name="ReservedReadStart"></param>
        /// <param name="ReservedReadLen"></param>
        /// <returns></returns>
        public int GetEPC_TID_UserData_ReservedData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, int ReservedReadStart, int ReservedReadLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Stacks three area options in a fixed order: TID, user area, then reserved area. The
            // filter and password come after them.
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                strParam += "|2,0006&";

                // The user-area option comes second and is joined to the TID option by the '&'
                // above.
                strParam = strParam + "3," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0');

                // The reserved area option is joined with its own '&' and uses its own start and
                // length.
                strParam = strParam + "&4," + GetHexStringByUInt16((ushort)ReservedReadStart) + ((byte)ReservedReadLen).ToString("x").PadLeft(2, '0');

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);


            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// The third field is whatever G2V2AuthenticateModel.G2V2Authenticate returns, followed by
        /// '&amp;' and the filter and password options when there are any.
        /// </summary>
        public int GetEPC_With_G2V2Authenticate(string ConnID, eAntennaNo antNum, eReadType readType, G2V2AuthenticateModel g2v2, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string strParam = (int)antNum + "|" + (int)readType + "|" + g2v2.G2V2Authenticate();

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Combines the default TID option, the user-area option and the authenticate string before
        /// the filter and password options.
        /// </summary>
        public int GetEPC_TID_UserData_With_G2V2Authenticate(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, G2V2AuthenticateModel g2v2, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string strParam = (int)antNum + "|" + (int)readType;

                strParam += "|2,0006&";

                strParam += "3," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0') + "&";

                strParam += "&" + g2v2.G2V2Authenticate();

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Sends the default TID option followed by the authenticate string, then any filter and
        /// password.
        /// </summary>
        public int GetEPC_TID_With_G2V2Authenticate(string ConnID, eAntennaNo antNum, eReadType readType, G2V2AuthenticateModel g2v2, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string strParam = (int)antNum + "|" + (int)readType;

                strParam += "|2,0006&" + g2v2.G2V2Authenticate();

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Sends a fixed option string after the antenna and read type. No filter, password or
        /// timer can be added.
        /// </summary>
        public int GetEPC_RFMicron_Temperature(string ConnID, eAntennaNo antNum, eReadType readType)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();
                // The option codes and payloads are constants passed through as they are;
                // ConvertToNewParam only adds an extra antenna option after them.
                strParam += "|7,01&4,000C03&3,000804&1,0300E000";

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the method above with a single fixed option.
        /// </summary>
        public int GetEPC_EM4325_Temperature(string ConnID, eAntennaNo antNum, eReadType readType)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();
                strParam += "|8,01";

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same pattern with another single fixed option; the reply is reduced to a status by
        /// GetReturn.
        /// </summary>
        public int GetEPC_CAB_Temperature(string ConnID, eAntennaNo antNum, eReadType readType)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();
                strParam += "|0C,01";

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);

            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same pattern with two fixed options joined by '&amp;'.
        /// </summary>
        public int GetEPC_LTU32_Temperature(string ConnID, eAntennaNo antNum, eReadType readType)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();
                strParam += "|10,01&3,000802";

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);

            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 读取时间
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="time">string 时间 拆分|连接的 E,1B&B,8C3E</param>
        /// <returns></returns>
        public int GetEPC_TimedRead(string ConnID, eAntennaNo antNum, string time)
        {
            // Builds a timed inventory command and reduces the reply to a status; the documented
            // time format is not what the code parses.
            int result = -1;
            try
            {
                // The read type is fixed at 2 instead of coming from an eReadType argument.
                string strParam = ((int)antNum).ToString() + "|2";

                // time must hold a decimal integer, possibly surrounded by spaces. Convert.ToInt32
                // throws otherwise, and the method returns -1.
                int temp = Convert.ToInt32(time.Trim());
                // "300" becomes 012C: uppercase and padded to four digits, unlike the lowercase x4
                // format of the readTime options.
                strParam += "|0F," + Convert.ToString(temp, 16).PadLeft(4, '0').ToUpper();

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 读取TID 时间
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public int GetEPC_TID_TimedRead(string ConnID, eAntennaNo antNum, string time)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|2";

                // Same time parsing and formatting as the method above.
                int temp = Convert.ToInt32(time.Trim());
                strParam += "|0F," + Convert.ToString(temp, 16).PadLeft(4, '0').ToUpper();

                // The TID option follows the timer here, the reverse of a TID read with readTime,
                // where the timer is the last option.
                strParam += "&2,0006";


                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }


        #region 复旦微
        /// <summary>
        /// 盘点FDM标签
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="fdm">fdm表示读取持续时间，单位为：100 毫秒，含义为：当天线没有新标签出现时，盘点结束的时间，fdm范围在10 到 255。</param>
        /// <param name="matchType"></param>
        /// <param name="matchCode"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetEPC_With_FuDanMicro(string ConnID, eAntennaNo antNum, eReadType readType, int fdm, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                // Option 16,01 is followed by fdm cast to a byte, so values above 255 wrap: 300
                // becomes 44. The range in the parameter description is not checked here.
                string strParam = (int)antNum + "|" + (int)readType + "|16,01" + MyString.ByteToString((byte)fdm);

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    // Filter and password follow the fixed option in the same field.
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        public int GetEPC_TID_UserData_With_FuDanMicro(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, int fdm, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                // Builds the TID option, the user-area option and the 16,01 option in that order,
                // then adds the filter and password.
                string strParam = (int)antNum + "|" + (int)readType;

                strParam += "|2,0006&";

                strParam += "3," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0') + "&";
                strParam += "&16,01" + MyString.ByteToString((byte)fdm);

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        public int GetEPC_TID_With_FuDanMicro(string ConnID, eAntennaNo antNum, eReadType readType, int fdm, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string strParam = (int)antNum + "|" + (int)readType;

                // The TID option is followed directly by the 16,01 option with the fdm byte.
                strParam += "|2,0006&16,01" + MyString.ByteToString((byte)fdm);

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }
        #endregion
        #region Alien

        /// <summary>
        /// 读取Alien Epc用户自定义数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="readStart"></param>
        /// <param name="readLen"></param>
        /// <param name="matchType"></param>
        /// <param name="matchCode"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetEPC_EpcData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Reads area 9 at the given start and length, with optional filter and password.
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                strParam += "|";

                // Area option 9 uses the same start-word and length encoding as the user-area
                // option. It is the first option and sits right after the '|'.
                strParam = strParam + "9," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0');

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);


            }
            catch
            {
                return result;
            }
            return result;
        }

        public int GetEPC_TID_EpcData(string ConnID, eAntennaNo antNum, eReadType readType, int readStart, int readLen, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                strParam += "|2,0006&";

                // Same area 9 option, placed after the default TID option in the same field.
                strParam = strParam + "9," + GetHexStringByUInt16((ushort)readStart) + ((byte)readLen).ToString("x").PadLeft(2, '0');

                string opString = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(opString))
                {
                    strParam += "&" + opString;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }
        #endregion
        #region 写数据

        /// <summary>
        /// 写EPC区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="sWriteData"></param>
        /// <returns></returns>
        public string WriteEPC(string ConnID, eAntennaNo antNum, string sWriteData, string dataStartIndex = "", eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Stays "-1" when a step throws; otherwise it is the raw reply from
            // RFID_OPTION.WriteEPC, not parsed by GetReturn.
            string result = "-1";
            try
            {
                string param = "";
                string MoreAnt = null;
                // Antenna values above 255 are split by ConvertNewAntByWrite into a low antenna
                // field and a four-digit hex extra part in MoreAnt. Smaller values are written as
                // they are, and MoreAnt stays null.
                if (Convert.ToInt32(antNum) > 255)
                {
                    ConvertNewAntByWrite(antNum, ref param, ref MoreAnt);
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                // The next field selects the memory area: 1 here, 3 in WriteUserData and 0 in the
                // password writes.
                param += 1 + "|";

                // An empty dataStartIndex means start word 0001 plus a generated leading word
                // before the data. A non-empty one is sent as given, with no format check.
                if (dataStartIndex.Equals(""))
                {
                    param += ("0001" + "|");
                }
                else
                {
                    param += (dataStartIndex + "|");
                }

                if (dataStartIndex.Equals(""))
                {
                    // The word count is the character count divided by four, rounded up: 24
                    // characters give 6 words, 25 give 7.
                    int sWriteDataLen = sWriteData.Length % 4 == 0 ? sWriteData.Length / 4 : sWriteData.Length / 4 + 1;

                    // The word count is shifted left 11 bits into a 16-bit word: 6 words give 6 <<
                    // 11 = 12288, written as 3000. The short cast keeps 16 bits, so 16 words give
                    // the negative value printed as 8000, and 32 or more wrap to lower values.
                    short num3 = (short)(sWriteDataLen << 11);
                    string s1 = Convert.ToString(num3, 16).PadLeft(4, '0');
                    // The generated word and the trimmed data are padded with zeros to (words + 1)
                    // * 4 characters, so 25 data characters become 4 + 28 = 32. The count is taken
                    // before Trim, so surrounding spaces add to it.
                    string epcData = (s1 + sWriteData.Trim()).PadRight((sWriteDataLen + 1) * 4, '0');
                    param = param + epcData;
                }
                else
                {
                    int sWriteDataLen = sWriteData.Length % 4 == 0 ? sWriteData.Length / 4 : sWriteData.Length / 4 + 1;

                    // Without the generated word the data is only padded to a multiple of four
                    // characters, and it is not trimmed.
                    string epcData = sWriteData.PadRight((sWriteDataLen) * 4, '0');
                    param = param + epcData;
                }

                string conStr = "";
                // An extra antenna part becomes option 4 in a new '|' field, so the filter and
                // password must then chain with '&'. Otherwise they open the next '|' field
                // themselves.
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "|4," + MoreAnt;
                    conStr = "&";
                }
                else
                {
                    conStr = "|";
                }
                // Write options use code 1 for the filter and 2 for the password; the read builder
                // uses 5 for the password.
                string anOptionalParameter = GetWriteOptionnalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(anOptionalParameter))
                {
                    param += conStr + anOptionalParameter;
                }



                // The command goes straight to RFID_OPTION.WriteEPC without ConvertToNewParam,
                // because the antenna was already split above.
                string sMsg = RFID_OPTION.WriteEPC(ConnID, param);
                result = sMsg;
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 写标签用户区数据
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="sWriteData"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public string WriteUserData(string ConnID, eAntennaNo antNum, string sWriteData, int offset, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Returns "-1" on a throw, "1" for an offset that is too long, and otherwise the raw
            // reply text.
            string result = "-1";
            try
            {
                string param = "";
                string MoreAnt = null;
                if (Convert.ToInt32(antNum) > 255)
                {
                    ConvertNewAntByWrite(antNum, ref param, ref MoreAnt);
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                param += 3 + "|";


                // The offset is written as decimal text padded to four characters, not converted
                // to hex: 12 becomes 0012. Offsets with more than four characters, such as 10000,
                // return "1" without sending anything.
                string sOffset = offset + "";
                if (sOffset.Length > 4)
                {
                    return "1";
                }
                param += sOffset.PadLeft(4, '0') + "|";

                // The data is trimmed and padded to whole four-character words. There is no
                // generated leading word as in WriteEPC.
                int sWriteDataLen = sWriteData.Length % 4 == 0 ? sWriteData.Length / 4 : sWriteData.Length / 4 + 1;
                string epcData = sWriteData.Trim().PadRight((sWriteDataLen) * 4, '0');
                param = param + epcData;

                string conStr = "";
                // Same extra antenna and separator rule as WriteEPC: option 4 in its own field,
                // then '&' before the write options.
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "|4," + MoreAnt;
                    conStr = "&";
                }
                else
                {
                    conStr = "|";
                }

                string anOptionalParameter = GetWriteOptionnalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(anOptionalParameter))
                {
                    param += conStr + anOptionalParameter;
                }

                // The raw reply is returned so the caller can read the reader's own status text.
                string sMsg = RFID_OPTION.WriteEPC(ConnID, param);
                result = sMsg;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 写标签访问密码
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="sWriteData"></param>
        /// <returns></returns>
        public string WriteAccessPassWord(string ConnID, eAntennaNo antNum, string sWriteData, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            string result = "-1";
            try
            {
                // Only exactly eight characters are sent; any other length returns "-1" without
                // contacting the reader. The length is measured before any trim, so spaces count.
                if (sWriteData.Length == 8)
                {
                    string param = "";
                    string MoreAnt = null;
                    if (Convert.ToInt32(antNum) > 255)
                    {
                        ConvertNewAntByWrite(antNum, ref param, ref MoreAnt);
                    }
                    else
                    {
                        param = param + (int)antNum + "|";
                    }
                    param += 0 + "|";


                    // Start word 0002 is fixed here; WriteDestroyPassWord uses 0000 with the same
                    // area 0.
                    param += "0002" + "|";
                    // The eight characters are sent as given, with no hex check.
                    param += sWriteData;

                    string conStr = "";
                    if (!string.IsNullOrEmpty(MoreAnt))
                    {
                        param = param + "|4," + MoreAnt;
                        conStr = "&";
                    }
                    else
                    {
                        conStr = "|";
                    }
                    // Filter and password options follow with '|' or '&', depending on whether an
                    // extra antenna field was added.
                    string anOptionalParameter = GetWriteOptionnalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                    if (!string.IsNullOrEmpty(anOptionalParameter))
                    {
                        param += conStr + anOptionalParameter;
                    }

                    string sMsg = RFID_OPTION.WriteEPC(ConnID, param);
                    result = sMsg;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 写标签进入销毁口令
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="sWriteData"></param>
        /// <returns></returns>
        public string WritePassWord(string ConnID, eAntennaNo antNum, string sWriteData, string dataStartIndex = "", eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            string result = "-1";
            try
            {
                string param = "";
                string MoreAnt = null;
                if (Convert.ToInt32(antNum) > 255)
                {
                    ConvertNewAntByWrite(antNum, ref param, ref MoreAnt);
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                // Area 0 with the caller's start index. Unlike the two fixed-start password
                // writes, neither the index nor the data length is checked, and an empty
                // dataStartIndex leaves an empty field.
                param += 0 + "|";
                param = param + dataStartIndex + "|";
                param += sWriteData;

                string conStr = "";
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "|4," + MoreAnt;
                    conStr = "&";
                }
                else
                {
                    conStr = "|";
                }
                string anOptionalParameter = GetWriteOptionnalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                if (!string.IsNullOrEmpty(anOptionalParameter))
                {
                    param += conStr + anOptionalParameter;
                }

                // Sent through the same RFID_OPTION.WriteEPC call as the other writes; only the
                // area and start fields differ.
                string sMsg = RFID_OPTION.WriteEPC(ConnID, param);
                result = sMsg;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 写标签销毁口令
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="sWriteData"></param>
        /// <returns></returns>
        public string WriteDestroyPassWord(string ConnID, eAntennaNo antNum, string sWriteData, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            string result = "-1";
            try
            {
                // Same eight-character rule as WriteAccessPassWord; other lengths return "-1"
                // unsent.
                if (sWriteData.Length == 8)
                {
                    string param = "";
                    string MoreAnt = null;
                    if (Convert.ToInt32(antNum) > 255)
                    {
                        ConvertNewAntByWrite(antNum, ref param, ref MoreAnt);
                    }
                    else
                    {
                        param = param + (int)antNum + "|";
                    }
                    param += 0 + "|";
                    // Start word 0000 with area 0 and the eight characters after it.
                    param += "0000" + "|";
                    param += sWriteData;

                    string conStr = "";
                    if (!string.IsNullOrEmpty(MoreAnt))
                    {
                        param = param + "|4," + MoreAnt;
                        conStr = "&";
                    }
                    else
                    {
                        conStr = "|";
                    }
                    string anOptionalParameter = GetWriteOptionnalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);

                    if (!string.IsNullOrEmpty(anOptionalParameter))
                    {
                        param += conStr + anOptionalParameter;
                    }

                    string sMsg = RFID_OPTION.WriteEPC(ConnID, param);
                    result = sMsg;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 获取写入时候可选参数
        /// </summary>
        /// <returns>可选参数</returns>
        private string GetWriteOptionnalParameter
            (
            eMatchCode matchType,
            string matchCode,
            int matchWordStartIndex,
            string accessPassword
            )
        {
            // Builds the write-side option list: code 1 with a filter when matchType is not None,
            // then code 2 with the trimmed password when one is given. Each option is collected
            // with a leading '&', and the first '&' is stripped at the end, so callers add their
            // own separator.
            string slMatchData = "";
            string opString = "";

            if (matchType != eMatchCode.None)
            {
                // An EPC filter shifts the word index by two before converting to bits: index 0
                // gives (0 + 2) * 16 = 32, sent as the bytes 00 20. An index of -1 is not
                // special-cased here and gives 16.
                if (matchType == eMatchCode.EPC)
                {
                    slMatchData += "01";
                    slMatchData += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                    // The length byte is the trimmed character count times four: 8 characters give
                    // 32. The byte cast wraps at 64 characters to 0.
                    slMatchData += MyString.ByteToString((byte)((matchCode.Trim().Length) * 4));
                    slMatchData += matchCode.Trim();

                    opString = "&1," + slMatchData;
                }
                else
                {

                    // Every type other than EPC is encoded as a TID match (02) here, except a
                    // user-area match (03).
                    slMatchData += matchType == eMatchCode.UserData ? "03" : "02";
                    // Non-EPC filters use the word index times 16 with no offset: index 2 gives
                    // 32, bytes 00 20.
                    slMatchData += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                    slMatchData += MyString.ByteToString((byte)((matchCode.Trim().Length) * 4));
                    slMatchData += matchCode.Trim();
                    opString = "&1," + slMatchData;
                }
            }

            // Only a null or empty password is skipped; a password of spaces is trimmed and still
            // sent as an empty code 2 option.
            if (!string.IsNullOrEmpty(accessPassword))
            {
                opString += "&2," + accessPassword.Trim();
            }

            if (!string.IsNullOrEmpty(opString))
            {
                // Removes the '&' in front of the first option; an empty list stays empty.
                opString = opString.Remove(0, 1);
            }

            return opString;
        }

        private string GetZeroStr(int len)
        {
            if (len <= 0)
            {
                return "";
            }
            string retStr = string.Empty;
            for (int i = 0; i < len; i++)
            {
                retStr += "0";
            }
            return retStr;
        }
        #endregion

        #region Lock
        /// <summary>
        /// Splits a large antenna value for write commands. The low antenna field comes from
        /// NewAntCheck and goes into param with its '|', and the extra part goes into MoreAnt as
        /// four lowercase hex digits. MoreAnt is left unchanged when that part is zero.
        /// </summary>
        private static void ConvertNewAntByWrite(eAntennaNo antNum, ref string param, ref string MoreAnt)
        {
            double ant = 0;

            ant = NewAntCheck((int)antNum);

            param = param + (int)ant + "|";

            // ant is reset before the division, so tempAnt is the whole antenna value
            // integer-divided by 256, not the part NewAntCheck removed as in ConvertToNewParam:
            // 300 gives 1 and MoreAnt 0001.
            ant = 0;

            int tempAnt = (int)(Convert.ToInt32(antNum) - ant) / 256;

            // Values below 256 give 0 and leave MoreAnt null, but the write methods only call this
            // for values above 255.
            if (tempAnt > 0)
            {
                MoreAnt = Convert.ToString(tempAnt, 16).PadLeft(4, '0');
            }
        }
        /// <summary>
        /// 锁定标签
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="lockArea"></param>
        /// <param name="lockType"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int Lock(string ConnID, eAntennaNo antNum, eLockArea lockArea, eLockType lockType, string accessPassword = "")
        {
            // Returns the GetReturn status of the lock reply, or -1 when something throws.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                // Antenna values above 255 are split inline here instead of through NewAntCheck:
                // the low eight binary digits become the antenna field and the higher digits form
                // the extra part.
                if (Convert.ToInt32(antNum) > 255)
                {
                    #region 转换北京新天线
                    // For 300 the binary string is 100101100, nine digits, so any value above 255
                    // has at least one digit ahead of the low eight.
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    // The loops below compare each element with 1, so they rely on one element per
                    // binary digit.
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    // The last eight elements are weighted 2^7 down to 2^0, giving the low byte:
                    // for 100101100 they are 00101100, which is 44.
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    // Sums of Math.Pow doubles are cast back to int; for these small powers of two
                    // the sum is exact.
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    // The characters before the low byte build the extra-antenna value, which is
                    // sent as four hex digits, the one next to the low byte weighted 2^0.
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            // For 300 the single leading element has weight 2^(9 - 9 - 0) = 1, so
                            // the extra part is 1 and MoreAnt becomes 0001, the same as 300 / 256.
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    // Lowercase hex padded to four digits, the same form ConvertNewAntByWrite
                    // produces.
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                // Lock area and lock type go in as decimal enum values, in that order, after the
                // antenna field.
                param = param + (int)lockArea + "|" + (int)lockType;
                // Lock commands tag the extra antenna as option 3, where writes use 4, and the
                // password as option 2. When both exist they share one '|' field joined by '&',
                // with the antenna option first.
                if (!string.IsNullOrEmpty(MoreAnt) && !string.IsNullOrEmpty(accessPassword))
                {
                    param = param + "|3," + MoreAnt;
                    param = param + "&2," + accessPassword.Trim();
                }
                else if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "|3," + MoreAnt;
                }
                else if (!string.IsNullOrEmpty(accessPassword))
                {
                    param = param + "|2," + accessPassword.Trim();
                }


                // Sent through RFID_OPTION.LockEPC without ConvertToNewParam, since the antenna
                // was split above.
                string sMsg = RFID_OPTION.LockEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 锁定标签 匹配EPC
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="lockArea"></param>
        /// <param name="lockType"></param>
        /// <param name="sMatchData"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int Lock_MatchEPC(string ConnID, eAntennaNo antNum, eLockArea lockArea, eLockType lockType, string sMatchData, int matchWordStartIndex, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                // Same inline antenna split as Lock.
                if (Convert.ToInt32(antNum) > 255)
                {
                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                // Unlike Lock, a '|' always follows the lock type, because the filter option below
                // is always present.
                param = param + (int)lockArea + "|" + (int)lockType + "|";

                string tstr = "";
                // EPC filter: code 01, start bit (index + 2) * 16, bit length from the trimmed
                // character count, then the data. Index -1 is not special-cased here and gives 16.
                tstr += "01";
                tstr += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                tstr += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                tstr += sMatchData.Trim();

                param = param + "1" + "," + tstr;
                // The password (2) and then the extra antenna (3) follow the filter, each with
                // '&'; Lock places the extra antenna first, so the option order differs.
                if (!string.IsNullOrEmpty(accessPassword))
                {
                    param = param + "&2," + accessPassword.Trim();
                }
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "&3," + MoreAnt;
                }

                string sMsg = RFID_OPTION.LockEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// 锁定标签 匹配TID
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="lockArea"></param>
        /// <param name="lockType"></param>
        /// <param name="sMatchData"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int Lock_MatchTID(string ConnID, eAntennaNo antNum, eLockArea lockArea, eLockType lockType, string sMatchData, int matchWordStartIndex, string accessPassword = "")
        {
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                // Same inline antenna split as Lock.
                if (Convert.ToInt32(antNum) > 255)
                {
                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                param = param + (int)lockArea + "|" + (int)lockType + "|";

                string tstr = "";
                // TID filter: code 02, and the start bit is the index times 16 without the +2
                // offset, so index 0 gives 0.
                tstr += "02";
                tstr += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                tstr += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                tstr += sMatchData.Trim();
                param = param + "1," + tstr;

                // Password then extra antenna, each joined with '&', as in Lock_MatchEPC.
                if (!string.IsNullOrEmpty(accessPassword))
                {
                    param = param + "&2," + accessPassword.Trim();
                }
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "&3," + MoreAnt;
                }

                string sMsg = RFID_OPTION.LockEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
                return result;
            }
            return result;
        }


        /// <summary>
        /// 永久锁定EPCR123
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <returns></returns>
        public int PermaLock(string ConnID, eAntennaNo antNum)
        {
            // Sends a permanent lock with no filter or password; the result is the GetReturn
            // status.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                // Same inline antenna split as Lock.
                if (Convert.ToInt32(antNum) > 255)
                {

                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                param = param + 0 + "|" + 0 + "|"; //永久锁定不需要这两个数据
                // The extra antenna option 3, when present, and the closing option 4,1 are each
                // added with a leading '&'. No password or filter is sent by this method.
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "&3," + MoreAnt;
                }

                param += "&4,1";

                string sMsg = RFID_OPTION.LockEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 永久锁定EPC 匹配EPC
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <returns></returns>
        public int PermaLock_MatchEPC(string ConnID, eAntennaNo antNum, string sMatchData, int matchWordStartIndex)
        {
            // Adds an EPC filter to the permanent lock command; no password option is sent.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                if (Convert.ToInt32(antNum) > 255)
                {

                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }

                param = param + 0 + "|" + 0 + "|"; //永久锁定不需要这两个数据

                string tstr = "";
                tstr += "01";
                tstr += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                tstr += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                tstr += sMatchData.Trim();
                // The filter option fills the field after the two placeholder zeros; the extra
                // antenna and 4,1 options follow with '&'.
                param = param + "1" + "," + tstr;
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "&3," + MoreAnt;
                }

                // The 4,1 option is always last, after any extra antenna option.
                param += "&4,1";

                string sMsg = RFID_OPTION.LockEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 永久锁定EPC 匹配TID
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="sMatchData"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <returns></returns>
        public int PermaLock_MatchTID(string ConnID, eAntennaNo antNum, string sMatchData, int matchWordStartIndex)
        {
            // Same as PermaLock_MatchEPC but with a TID filter.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                if (Convert.ToInt32(antNum) > 255)
                {

                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }

                param = param + 0 + "|" + 0 + "|"; //永久锁定不需要这两个数据

                string tstr = "";
                // TID filter: code 02 with the start bit at index * 16 and no +2 offset.
                tstr += "02";
                tstr += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                tstr += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                tstr += sMatchData.Trim();
                param = param + "1" + "," + tstr;
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "&3," + MoreAnt;
                }

                param += "&4,1";

                string sMsg = RFID_OPTION.LockEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }


        /// <summary>
        /// 销毁EPC
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="destroyPassword"></param>
        /// <returns></returns>
        public int Destroy(string ConnID, eAntennaNo antNum, string destroyPassword)
        {
            // Sends a destroy command with the password as the second field; the result is the
            // GetReturn status.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                // Same inline antenna split as Lock.
                if (Convert.ToInt32(antNum) > 255)
                {
                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                // The destroy password goes into the second field exactly as given, with no length
                // or hex check.
                param += destroyPassword;
                // The extra antenna opens a third '|' field as option 3.
                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "|3," + MoreAnt;
                }

                // Sent through RFID_OPTION.DestroyEPC without ConvertToNewParam.
                string sMsg = RFID_OPTION.DestroyEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;

        }


        /// <summary>
        /// 销毁EPC 匹配EPC
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="destroyPassword"></param>
        /// <param name="sMatchData"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <returns></returns>
        public int Destroy_MatchEPC(string ConnID, eAntennaNo antNum, string destroyPassword, string sMatchData, int matchWordStartIndex)
        {
            // Adds an EPC filter after the destroy password.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                if (Convert.ToInt32(antNum) > 255)
                {
                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                // A '|' always follows the password, because the filter option below is always
                // present.
                param = param + destroyPassword + "|";

                string tstr = "";
                tstr += "01";
                tstr += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                tstr += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                tstr += sMatchData.Trim();
                // The EPC filter uses the +2 offset: index 0 gives start bit 32, and index -1
                // gives 16.
                param = param + "1" + "," + tstr;

                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    // The extra antenna option follows the filter with '&'.
                    param = param + "&3," + MoreAnt;
                }


                string sMsg = RFID_OPTION.DestroyEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;

        }
        /// <summary>
        /// 销毁EPC 匹配TID
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="destroyPassword"></param>
        /// <param name="sMatchData"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <returns></returns>
        public int Destroy_MatchTID(string ConnID, eAntennaNo antNum, string destroyPassword, string sMatchData, int matchWordStartIndex)
        {
            // Same as Destroy_MatchEPC but with a TID filter.
            int result = -1;
            try
            {
                string param = "";
                string MoreAnt = null;
                if (Convert.ToInt32(antNum) > 255)
                {
                    #region 转换北京新天线
                    string binAntNum = Convert.ToString(Convert.ToInt32(antNum), 2);
                    byte[] bytes = MyString.BinString2ByteArray(binAntNum);
                    double num3 = 0.0;
                    int d = 7;
                    for (int k = bytes.Length - 8; k < bytes.Length; k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, d);
                        }
                        d--;
                    }
                    param = param + ((int)num3) + "|";
                    num3 = 0;
                    for (int k = 0; k < (bytes.Length - 8); k++)
                    {
                        if (bytes[k] == 1)
                        {
                            num3 += Math.Pow(2, bytes.Length - 9 - k);
                        }
                    }
                    int ant = (int)num3;
                    MoreAnt = Convert.ToString(ant, 16).PadLeft(4, '0');

                    #endregion
                }
                else
                {
                    param = param + (int)antNum + "|";
                }
                param = param + destroyPassword + "|";

                string tstr = "";
                // TID filter: code 02 with the start bit at index * 16 and no offset.
                tstr += "02";
                tstr += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                tstr += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                tstr += sMatchData.Trim();
                param = param + "1" + "," + tstr;

                if (!string.IsNullOrEmpty(MoreAnt))
                {
                    param = param + "&3," + MoreAnt;
                }


                string sMsg = RFID_OPTION.DestroyEPC(ConnID, param);
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;

        }
        #endregion



        #region 美国凯顿
        /// <summary>
        /// 读取并判断凯顿标签
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="matchType"></param>
        /// <param name="matchCode"></param>
        /// <param name="matchWordStartIndex"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetKX2005XTagOption(string ConnID, eAntennaNo antNum, eReadType readType, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Sends a read with the fixed option 14,01 plus any filter and password, and returns
            // the GetReturn status.
            int result = -1;

            try
            {
                string sParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                // The fixed option comes first, so the filter and password chain after it with
                // '&'.
                sParam = sParam + "|14,01";
                string sTempData = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);
                if (!string.IsNullOrEmpty(sTempData))
                {
                    sParam += "&" + sTempData;
                }

                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(sParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region Match10组
        /// <summary>
        /// 盘点匹配10组标签
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="listTag"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetMatch10GroupTagOption(string ConnID, eAntennaNo antNum, eReadType readType, List<Match10GroupModel> listTag, string accessPassword = "", int readTime = -1)
        {
            // Holds the GetReturn status of the reply, or -1 when building or sending throws.
            int tagCount = -1;
            try
            {
                string sParam = ((int)antNum).ToString() + "|" + (int)readType;

                // Each list entry becomes its own filter option F0, F1 and so on, built by
                // GetMatch10GroupParameter; the access password follows as option 5. A null list
                // throws and ends in the catch.
                string sMatchOp = GetMatch10GroupParameter(listTag, accessPassword);
                // Same timer rule as GetEPC: option 0F with four lowercase hex digits, joined with
                // '&' when other options exist.
                if (readTime>0)
                {
                    if (!string.IsNullOrEmpty(sMatchOp))
                    {
                        sMatchOp += "&0F,";
                    }
                    else
                    {
                        sMatchOp = "0F,";
                    }
                    sMatchOp += Convert.ToInt32(readTime).ToString("x4");
                }

                // With no fixed option in front, the group options open the third '|' field.
                if (!string.IsNullOrEmpty(sMatchOp))
                    sParam += "|" + sMatchOp;

                // This command goes through RFID_OPTION.GetCustomEPC rather than GetEPC.
                string sMsg = RFID_OPTION.GetCustomEPC(ConnID, ConvertToNewParam(sParam));
                tagCount = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return tagCount;
        }

        /// <summary>
        /// 盘点匹配10组标签 KX2005X
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <param name="readType"></param>
        /// <param name="listTag"></param>
        /// <param name="accessPassword"></param>
        /// <returns></returns>
        public int GetMatch10GroupTagOption_KX2005X(string ConnID, eAntennaNo antNum, eReadType readType, List<Match10GroupModel> listTag, string accessPassword = "", int readTime = -1)
        {
            int tagCount = -1;
            try
            {
                // The fixed option 14,01 takes the third field, so the group filters and timer
                // chain after it with '&'.
                string sParam = ((int)antNum).ToString() + "|" + (int)readType + "|14,01";

                string sMatchOp = GetMatch10GroupParameter(listTag, accessPassword);
                if (readTime > 0)
                {
                    if (!string.IsNullOrEmpty(sMatchOp))
                    {
                        sMatchOp += "&0F,";
                    }
                    else
                    {
                        sMatchOp = "0F,";
                    }
                    sMatchOp += Convert.ToInt32(readTime).ToString("x4");
                }

                if (!string.IsNullOrEmpty(sMatchOp))
                    sParam += "&" + sMatchOp;

                string sMsg = RFID_OPTION.GetCustomEPC(ConnID, ConvertToNewParam(sParam));
                tagCount = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return tagCount;
        }
        #endregion

        #region CH3标签私有设置
        /// <summary>
        /// 查询CH3标签选项
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum">查询指定天线的选项</param>
        /// <returns>忽略响应距离和私有模式 格式 0忽略响应距离|1私有模式</returns>
        public string GetQtTagOption(string ConnID, eAntennaNo antNum)
        {
            // Returns "" when anything throws, the raw reply when it contains '|', and otherwise
            // two flags decoded from the reply's first hex digit.
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                // The second field is 0 here and 1 in SetQtTagOption; the query sends no options.
                strParam += "0";

                // Key 04 is used for the extra antenna option in these commands instead of 0A.
                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                // A reply containing '|' is passed back unchanged; this is the two-part form
                // GetReturn reads as a status.
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
                else
                {
                    // Only the first hex digit is read, and bit 3 becomes the first flag and bit 2
                    // the second. A reply starting with C (12) gives 12 / 8 = 1 and (12 - 8) / 4 =
                    // 1, so "1|1"; 4 gives "0|1" and 8 gives "1|0". An empty reply makes Substring
                    // throw and the result stays empty.
                    int temp = Convert.ToInt32(sMsg.Substring(0, 1), 16);
                    int num3 = temp / 8;
                    int num5 = (temp - (num3 * 8)) / 4;
                    returnStr = num3 + "|" + num5;
                }
            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// 查询CH3标签选项
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum">查询指定天线的选项</param>
        /// <returns>忽略响应距离和私有模式 格式 0忽略响应距离|1私有模式</returns>
        public string GetQtTagOption(string ConnID, eAntennaNo antNum, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "0|";
                // The password is option 2 in the third field. Trim is called on accessPassword,
                // so a null password throws and the method returns "".
                strParam += "2," + accessPassword.Trim();

                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
                else
                {
                    // Same first-digit decoding as the overload without a password.
                    int temp = Convert.ToInt32(sMsg.Substring(0, 1), 16);
                    int num3 = temp / 8;
                    int num5 = (temp - (num3 * 8)) / 4;
                    returnStr = num3 + "|" + num5;
                }
            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Queries the same two flags but only for a tag matching an EPC filter, with the password
        /// as option 2.
        /// </summary>
        public string GetQtTagOption_MatchEPC(string ConnID, eAntennaNo antNum, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "0|";
                #region 匹配数据
                string ftdata = "";
                ftdata += "01";
                // EPC filter with the +2 word offset: index 0 gives start bit 32.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                // The filter option ends in '&' so the password option can follow in the same
                // field.
                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion

                strParam += "2," + accessPassword.Trim();


                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
                else
                {
                    // Same first-digit decoding as the other overloads.
                    int temp = Convert.ToInt32(sMsg.Substring(0, 1), 16);
                    int num3 = temp / 8;
                    int num5 = (temp - (num3 * 8)) / 4;
                    returnStr = num3 + "|" + num5;
                }


            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Same as GetQtTagOption_MatchEPC but with a TID filter.
        /// </summary>
        public string GetQtTagOption_MatchTID(string ConnID, eAntennaNo antNum, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "0|";

                #region 匹配数据
                string ftdata = "";
                ftdata += "02";
                // TID filter start bit is index * 16 with no offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion


                strParam += "2," + accessPassword.Trim();

                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
                else
                {
                    // Same first-digit decoding as the other overloads.
                    int temp = Convert.ToInt32(sMsg.Substring(0, 1), 16);
                    int num3 = temp / 8;
                    int num5 = (temp - (num3 * 8)) / 4;
                    returnStr = num3 + "|" + num5;
                }
            }
            catch
            {
            }
            return returnStr;
        }





        /// <summary>
        /// 设置CH3标签选项
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum">设置指定天线的选项</param>
        /// <param name="IsNotReduceResponseDistance">是否不使用减小响应距离</param>
        /// <param name="IsPrivateMode">是否私有模式</param>
        /// <returns>0表示成功，-1表示失败</returns>
        public string SetQtTagOption(string ConnID, eAntennaNo antNum, bool IsNotReduceResponseDistance, bool IsPrivateMode)
        {
            // Returns the reply only when it contains '|'; any other reply, or an exception, gives
            // "".
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "1|";

                // Both flags are written inverted, so a false argument sets the bit. Option 3
                // carries them in the top hex digit followed by 000: both false gives 8 + 4 = 12,
                // i.e. 3,C000; both true gives 3,0000; only IsPrivateMode true gives 3,8000.
                int isNot = 0;
                int isPri = 0;
                if (!IsNotReduceResponseDistance)
                    isNot = 1;
                if (!IsPrivateMode)
                    isPri = 1;
                // Format X writes uppercase hex, a single digit for the possible sums 0, 4, 8 and
                // 12.
                string s1 = string.Format("{0:X}", isNot * 8 + isPri * 4);
                strParam = strParam + "3," + s1 + "000";


                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// 设置CH3标签选项
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum">设置指定天线的选项</param>
        /// <param name="IsNotReduceResponseDistance">是否不使用减小响应距离</param>
        /// <param name="IsPrivateMode">是否私有模式</param>
        /// <returns>0表示成功，-1表示失败</returns>
        public string SetQtTagOption(string ConnID, eAntennaNo antNum, bool IsNotReduceResponseDistance, bool IsPrivateMode, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "1|";
                // Here the password option comes before the flag option, joined by '&'.
                strParam += "2," + accessPassword.Trim() + "&";

                int isNot = 0;
                int isPri = 0;
                if (!IsNotReduceResponseDistance)
                    isNot = 1;
                if (!IsPrivateMode)
                    isPri = 1;
                // Same inverted flag encoding as the overload without a password.
                string s1 = string.Format("{0:X}", isNot * 8 + isPri * 4);
                strParam += "3," + s1 + "000";
                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Sets the two flags only on a tag matching an EPC filter. The option order is filter,
        /// password, flags.
        /// </summary>
        public string SetQtTagOption_MatchEPC(string ConnID, eAntennaNo antNum, string sMatchData, int matchWordStartIndex, bool IsNotReduceResponseDistance, bool IsPrivateMode, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "1|";
                #region 匹配数据
                string ftdata = "";
                ftdata += "01";
                // EPC filter with the +2 word offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion

                // The password is option 2 and ends in '&' so the flag option can follow.
                strParam += "2," + accessPassword.Trim() + "&";


                int isNot = 0;
                int isPri = 0;
                if (!IsNotReduceResponseDistance)
                    isNot = 1;
                if (!IsPrivateMode)
                    isPri = 1;
                // Same inverted flag encoding as SetQtTagOption.
                string s1 = string.Format("{0:X}", isNot * 8 + isPri * 4);
                strParam = strParam + "3," + s1 + "000";

                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Same as SetQtTagOption_MatchEPC but with a TID filter.
        /// </summary>
        public string SetQtTagOption_MatchTID(string ConnID, eAntennaNo antNum, string sMatchData, int matchWordStartIndex, bool IsNotReduceResponseDistance, bool IsPrivateMode, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += "1|";

                #region 匹配数据
                string ftdata = "";
                ftdata += "02";
                // TID filter start bit is index * 16 with no offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion


                strParam += "2," + accessPassword.Trim() + "&";


                int isNot = 0;
                int isPri = 0;
                if (!IsNotReduceResponseDistance)
                    isNot = 1;
                if (!IsPrivateMode)
                    isPri = 1;
                // Same inverted flag encoding as SetQtTagOption.
                string s1 = string.Format("{0:X}", isNot * 8 + isPri * 4);
                strParam = strParam + "3," + s1 + "000";

                string sMsg = RFID_OPTION.QtTagOption(ConnID, ConvertToNewParam(strParam, "04"));
                if (sMsg.Contains("|"))
                {
                    returnStr = sMsg;
                }
            }
            catch
            {
            }
            return returnStr;
        }
        #endregion

        #region G2V2UnTraceable

        /// <summary>
        /// 设置不可追踪模式
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <returns></returns>
        public string SetG2V2UntraceableOption(string ConnID, eAntennaNo antNum, G2V2UntraceableModel g2v2)
        {
            // Returns the raw reply text, or "" when building or sending throws.
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                // The model's parameter string fills the second field. The trailing '|' is removed
                // again by ConvertToNewParam, whose TrimEnd drops empty trailing fields.
                strParam += g2v2.UntraceableParam() + "|";

                // Key 03 tags the extra antenna option; the reply is returned as it is.
                returnStr = RFID_OPTION.G2V2UntraceableOption(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }

        public string SetG2V2UntraceableOption(string ConnID, eAntennaNo antNum, G2V2UntraceableModel g2v2, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += g2v2.UntraceableParam() + "|";
                // The password goes in as option 2 in the third field.
                strParam += "2," + accessPassword.Trim() + "&";

                returnStr = RFID_OPTION.G2V2UntraceableOption(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Applies the model's settings only to a tag matching an EPC filter, with the password
        /// after the filter.
        /// </summary>
        public string SetG2V2UntraceableOption_MatchEPC(string ConnID, eAntennaNo antNum, G2V2UntraceableModel g2v2, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += g2v2.UntraceableParam() + "|";

                #region 匹配数据
                string ftdata = "";
                ftdata += "01";
                // EPC filter with the +2 word offset: index 0 gives start bit 32.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion

                strParam += "2," + accessPassword.Trim() + "&";

                returnStr = RFID_OPTION.G2V2UntraceableOption(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Same as SetG2V2UntraceableOption_MatchEPC but with a TID filter.
        /// </summary>
        public string SetG2V2UntraceableOption_MatchTID(string ConnID, eAntennaNo antNum, G2V2UntraceableModel g2v2, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += g2v2.UntraceableParam() + "|";

                #region 匹配数据
                string ftdata = "";
                ftdata += "02";
                // TID filter start bit is index * 16 with no offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion

                strParam += "2," + accessPassword.Trim() + "&";

                returnStr = RFID_OPTION.G2V2UntraceableOption(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }
        #endregion

        #region G2V2BlockPermalock

        /// <summary>
        /// G2V2块锁定
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>

        public string GetG2V2BlockPermalock(string ConnID, eAntennaNo antNum, eMatchCode matchType = eMatchCode.None, string matchCode = "", int matchWordStartIndex = -1, string accessPassword = "")
        {
            // Returns the raw reply if it contains '|'. Otherwise the reply is read as
            // comma-separated decimal bytes and turned into a comma list of block numbers whose
            // bits are set, or "" on a parse failure.
            string str = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                // The operation field is 0 here and 1 in the Set methods.
                strParam += "0|";

                // Uses the read-side option builder, so the password is option 5 here while the
                // Set methods send it as option 2. The call also resets RFIDReader.IsLTUTemp to
                // false.
                string sTempData = GetReadOptionalParameter(matchType, matchCode, matchWordStartIndex, accessPassword);
                if (!string.IsNullOrEmpty(sTempData))
                {
                    strParam += "&" + sTempData;
                }


                // An empty key makes ConvertToNewParam use 0A, unlike the 03 the Set methods pass.
                string sMsg = RFID_OPTION.G2V2BlockPermalockOption(ConnID, ConvertToNewParam(strParam, ""));


                if (sMsg.Contains("|"))
                {
                    str = sMsg;
                }
                else
                {
                    // Only the first two comma fields are examined; any further fields are
                    // ignored.
                    string[] strDetail = sMsg.Split(new char[] { ',' });
                    if (strDetail.Length > 0)
                    {
                        byte result = 0xFF;
                        string param = "";
                        // The first field must be a decimal byte from 0 to 255; otherwise TryParse
                        // fails and the result stays "". Bit 7 (128) maps to block 1 and bit 0 (1)
                        // to block 8.
                        if (byte.TryParse(strDetail[0], out result))
                        {
                            if ((result & byte.Parse("128")) == byte.Parse("128"))
                            {
                                param += "1,";
                            }
                            if ((result & byte.Parse("64")) == byte.Parse("64"))
                            {
                                param += "2,";
                            }
                            if ((result & byte.Parse("32")) == byte.Parse("32"))
                            {
                                param += "3,";
                            }
                            if ((result & byte.Parse("16")) == byte.Parse("16"))
                            {
                                param += "4,";
                            }
                            if ((result & byte.Parse("8")) == byte.Parse("8"))
                            {
                                param += "5,";
                            }
                            if ((result & byte.Parse("4")) == byte.Parse("4"))
                            {
                                param += "6,";
                            }
                            if ((result & byte.Parse("2")) == byte.Parse("2"))
                            {
                                param += "7,";
                            }
                            if ((result & byte.Parse("1")) == byte.Parse("1"))
                            {
                                param += "8,";
                            }

                            // Blocks 9 to 16 come from the second byte in the same order.
                            result = strDetail.Length > 1 ? byte.Parse(strDetail[1]) : (byte)0;
                            // A missing second field counts as 0. A second field that is not a
                            // decimal byte makes byte.Parse throw, and the method returns "".
                            if ((result & byte.Parse("128")) == byte.Parse("128"))
                            {
                                param += "9,";
                            }
                            if ((result & byte.Parse("64")) == byte.Parse("64"))
                            {
                                param += "10,";
                            }
                            if ((result & byte.Parse("32")) == byte.Parse("32"))
                            {
                                param += "11,";
                            }
                            if ((result & byte.Parse("16")) == byte.Parse("16"))
                            {
                                param += "12,";
                            }
                            if ((result & byte.Parse("8")) == byte.Parse("8"))
                            {
                                param += "13,";
                            }
                            if ((result & byte.Parse("4")) == byte.Parse("4"))
                            {
                                param += "14,";
                            }
                            if ((result & byte.Parse("2")) == byte.Parse("2"))
                            {
                                param += "15,";
                            }
                            if ((result & byte.Parse("1")) == byte.Parse("1"))
                            {
                                param += "16,";
                            }
                            // Reply 160,1 gives 128 + 32 for blocks 1 and 3 and bit 0 of the
                            // second byte for block 16, so "1,3,16". Reply 0,0 gives "".
                            str = param.TrimEnd(',');
                        }
                    }
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// 设置G2V2块锁定选项
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="antNum"></param>
        /// <returns></returns>
        public string SetG2V2BlockPermalockOption(string ConnID, eAntennaNo antNum, G2V2BlockPermalockModel bpl)
        {
            // Returns the raw reply text, or "" when anything throws.
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += 1 + "|";

                // The model's string follows the operation field as the third field.
                strParam += bpl.G2V2BlockPermalock();

                returnStr = RFID_OPTION.G2V2BlockPermalockOption(ConnID, ConvertToNewParam(strParam, "03"));

            }
            catch
            {
            }
            return returnStr;
        }

        public string SetG2V2BlockPermalockOption(string ConnID, eAntennaNo antNum, G2V2BlockPermalockModel bpl, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += 1 + "|";
                // The password option 2 comes before the model string, joined by '&'.
                strParam += "2," + accessPassword.Trim() + "&";

                strParam += bpl.G2V2BlockPermalock();

                returnStr = RFID_OPTION.G2V2BlockPermalockOption(ConnID, ConvertToNewParam(strParam, "03"));

            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Applies the block settings only to a tag matching an EPC filter. The order is filter,
        /// password, model string.
        /// </summary>
        public string SetG2V2BlockPermalockOption_MatchEPC(string ConnID, eAntennaNo antNum, G2V2BlockPermalockModel bpl, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += 1 + "|";
                #region 匹配数据
                string ftdata = "";
                ftdata += "01";
                // EPC filter with the +2 word offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion
                strParam += "2," + accessPassword.Trim() + "&";
                strParam += bpl.G2V2BlockPermalock();

                returnStr = RFID_OPTION.G2V2BlockPermalockOption(ConnID, ConvertToNewParam(strParam, "03"));
            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Same as the EPC-matching overload but with a TID filter.
        /// </summary>
        public string SetG2V2BlockPermalockOption_MatchTID(string ConnID, eAntennaNo antNum, G2V2BlockPermalockModel bpl, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += 1 + "|";
                #region 匹配数据
                string ftdata = "";
                ftdata += "02";
                // TID filter start bit is index * 16 with no offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion
                strParam += "2," + accessPassword.Trim() + "&";
                strParam += bpl.G2V2BlockPermalock();

                returnStr = RFID_OPTION.G2V2BlockPermalockOption(ConnID, ConvertToNewParam(strParam, "03"));
            }
            catch
            {
            }
            return returnStr;
        }
        #endregion

        #region NXP_EASAlarm
        /// <summary>
        /// Sends a read with the fixed option 12,01 and returns the GetReturn status; no filter or
        /// password can be added.
        /// </summary>
        public int NXPEASAlarm(string ConnID, eAntennaNo antNum, eReadType readType)
        {
            int result = -1;
            try
            {
                string strParam = ((int)antNum).ToString() + "|" + ((int)readType).ToString();

                strParam = strParam + "|12,01";


                string sMsg = RFID_OPTION.GetEPC(ConnID, ConvertToNewParam(strParam));
                result = this.GetReturn(sMsg);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Returns the raw reply text, or "" when anything throws.
        /// </summary>
        public string NXPChangeEAS(string ConnID, eAntennaNo antNum, bool active)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                // active becomes 1 or 0 in the second field. The trailing '|' is dropped by
                // ConvertToNewParam.
                strParam += (active ? 1 : 0) + "|";


                // Key 03 tags the extra antenna option, as in the other option-setting commands.
                returnStr = RFID_OPTION.NXPChangeEAS(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }

        public string NXPChangeEAS(string ConnID, eAntennaNo antNum, bool active, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += (active ? 1 : 0) + "|";
                // The password goes in as option 2 in the third field.
                strParam += "2," + accessPassword.Trim() + "&";

                returnStr = RFID_OPTION.NXPChangeEAS(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Sets the same value only on a tag matching an EPC filter, with the password after the
        /// filter.
        /// </summary>
        public string NXPChangeEAS_MatchEPC(string ConnID, eAntennaNo antNum, bool active, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += (active ? 1 : 0) + "|";
                #region 匹配数据
                string ftdata = "";
                ftdata += "01";
                // EPC filter with the +2 word offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion
                strParam += "2," + accessPassword.Trim() + "&";


                returnStr = RFID_OPTION.NXPChangeEAS(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }

        /// <summary>
        /// Same as NXPChangeEAS_MatchEPC but with a TID filter.
        /// </summary>
        public string NXPChangeEAS_MatchTID(string ConnID, eAntennaNo antNum, bool active, string sMatchData, int matchWordStartIndex, string accessPassword)
        {
            string returnStr = "";
            try
            {
                string strParam = "";
                strParam += ((int)antNum).ToString();
                strParam += "|";
                strParam += (active ? 1 : 0) + "|";
                #region 匹配数据
                string ftdata = "";
                ftdata += "02";
                // TID filter start bit is index * 16 with no offset.
                ftdata += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                ftdata += MyString.ByteToString((byte)((sMatchData.Trim().Length) * 4));
                ftdata += sMatchData.Trim();

                strParam = strParam + "1" + "," + ftdata + "&";
                #endregion
                strParam += "2," + accessPassword.Trim() + "&";


                returnStr = RFID_OPTION.NXPChangeEAS(ConnID, ConvertToNewParam(strParam, "03"));


            }
            catch
            {
            }
            return returnStr;
        }
        #endregion

        public eAntennaNo GeteAntennaNo(string antNoStr)
        {
            eAntennaNo result;
            // Convert.ToInt32 throws on text that is not a decimal integer, and nothing here
            // catches it.
            int antValue = Convert.ToInt32(antNoStr);
            int num3 = antValue;
            // Values 1 to 24 map to the member named after that number; 0, negatives and anything
            // above 24 fall back to _1.
            switch (num3)
            {
                case 1: result = eAntennaNo._1; break;
                case 2: result = eAntennaNo._2; break;
                case 3: result = eAntennaNo._3; break;
                case 4: result = eAntennaNo._4; break;
                case 5: result = eAntennaNo._5; break;
                case 6: result = eAntennaNo._6; break;
                case 7: result = eAntennaNo._7; break;
                case 8: result = eAntennaNo._8; break;
                case 9: result = eAntennaNo._9; break;
                case 10: result = eAntennaNo._10; break;
                case 11: result = eAntennaNo._11; break;
                case 12: result = eAntennaNo._12; break;
                case 13: result = eAntennaNo._13; break;
                case 14: result = eAntennaNo._14; break;
                case 15: result = eAntennaNo._15; break;
                case 16: result = eAntennaNo._16; break;
                case 17: result = eAntennaNo._17; break;
                case 18: result = eAntennaNo._18; break;
                case 19: result = eAntennaNo._19; break;
                case 20: result = eAntennaNo._20; break;
                case 21: result = eAntennaNo._21; break;
                case 22: result = eAntennaNo._22; break;
                case 23: result = eAntennaNo._23; break;
                case 24: result = eAntennaNo._24; break;
                default: result = eAntennaNo._1; break;
            }

            return result;
        }

        #region   公用函数
        /// <summary>
        /// 拆分反回字符串
        /// </summary>
        /// <param name="sMsg"></param>
        /// <returns></returns>
        private int GetReturn(string sMsg)
        {
            // Parses a reply of the form "status|detail": exactly two '|' parts give the first
            // part as an int. A null or empty reply leaves -1; a reply with no '|' or with more
            // than one gives -2.
            int returnValue = -1;
            if (!string.IsNullOrEmpty(sMsg))
            {
                string[] array = sMsg.Split(new Char[] { '|' });

                if (array.Length == 2)//数组长度为2时存在错误
                {
                    // int.TryParse writes 0 on failure, so "abc|x" returns 0, the same as "0|x".
                    int.TryParse(array[0], out returnValue);
                }
                else
                {
                    returnValue = -2;
                }
            }

            return returnValue;

        }

        protected string GetHexStringByByte(byte iParam)
        {
            string result = "";
            result = MyString.ByteToString(iParam);

            return result;
        }

        /// <summary>
        /// Converts a 16-bit value to text high byte first. GetReverseU16 flips the bytes
        /// BitConverter produces, which on a little-endian machine turns 8 into 00 08 before
        /// MyString.ByteToString formats the array.
        /// </summary>
        protected string GetHexStringByUInt16(ushort iParam)
        {
            string result = "";
            result = MyString.ByteToString(GetReverseU16(iParam));
            return result;
        }

        protected string GetHexStringByUInt32(uint iParam)
        {
            string result = "";
            result = MyString.ByteToString(GetReverseU32(iParam));
            return result;
        }

        /// <summary>
        /// BitConverter.GetBytes replaces the preallocated array. The reversal gives
        /// high-byte-first order only where BitConverter.IsLittleEndian is true.
        /// </summary>
        protected byte[] GetReverseU16(ushort data)
        {
            byte[] result = new byte[2];

            result = BitConverter.GetBytes(data);
            Array.Reverse(result);

            return result;

        }
        protected byte[] GetReverseU32(uint data)
        {
            byte[] result = new byte[4];
            result = BitConverter.GetBytes(data);
            Array.Reverse(result);
            return result;
        }

        private string GetReadOptionalParameter
            (
            eMatchCode matchType,
            string matchCode,
            int matchWordStartIndex,
            string accessPassword,
            bool isJoharTemp = false
            )
        {
            // Builds the read-side option list: option 1 with a filter when matchType is not None,
            // then option 5 with the trimmed password, and the leading '&' is removed. When
            // isJoharTemp is set, &10,1 is appended after that removal, so with nothing else the
            // list is "&10,1" and keeps its '&'.
            string slMatchData = "";
            string opString = "";
            if (matchType != eMatchCode.None)
            {
                if (matchType == eMatchCode.EPC)
                {
                    slMatchData += "01";
                    // An EPC index of -1 sends 0020, the value 32 that index 0 gives through (0 +
                    // 2) * 16. Other indexes get the +2 offset, so index 1 gives 48, bytes 00 30.
                    if (matchWordStartIndex == -1)
                    {
                        slMatchData += "0020";
                    }
                    else
                    {
                        slMatchData += GetHexStringByUInt16((ushort)((matchWordStartIndex + 2) * 16));
                    }
                }
                else
                {
                    // TID adds 02 and UserData 03. Any other type that is neither None nor EPC
                    // adds no type code, and the start field follows directly.
                    if (eMatchCode.TID == matchType)
                    {
                        slMatchData += "02";
                    }
                    else if (eMatchCode.UserData == matchType)
                    {
                        slMatchData += "03";
                    }
                    // Index -1 becomes 0000 here. Other indexes are multiplied by 16 with no
                    // offset, so 4 gives 64, bytes 00 40; indexes below -1 give a negative product
                    // that the ushort cast wraps.
                    if (matchWordStartIndex != -1)
                    {
                        slMatchData += GetHexStringByUInt16((ushort)((matchWordStartIndex) * 16));
                    }
                    else
                    {
                        slMatchData += "0000";
                    }
                }
                // matchCode must not be null, because Trim is called on it whenever matchType is
                // not None. Its bit length is the trimmed character count times four, wrapping at
                // 256 through the byte cast.
                slMatchData += MyString.ByteToString((byte)((matchCode.Trim().Length) * 4));
                slMatchData += matchCode.Trim();
                opString = opString + "&1," + slMatchData;
            }

            if (!string.IsNullOrEmpty(accessPassword))
            {
                // Reads tag the password as option 5, while GetWriteOptionnalParameter and the
                // lock and option methods use 2.
                opString = opString + "&5," + accessPassword.Trim();
            }

            if (!string.IsNullOrEmpty(opString))
            {
                opString = opString.Remove(0, 1);
            }

            // Every call overwrites the static RFIDReader.IsLTUTemp, so the latest call to this
            // builder decides its value, and any call without the flag resets it to false.
            RFIDReader.IsLTUTemp = isJoharTemp;

            if (isJoharTemp)
            {
                // Appended after the '&' removal, so this option always carries its own separator.
                opString += "&10,1";
            }

            return opString;
        }

        private string GetMatch10GroupParameter(List<Match10GroupModel> list, string accessPassword)
        {
            // Each entry becomes an option keyed F plus its list position in decimal, F0 for the
            // first entry and F10 for an eleventh. It holds the match type byte, the start value
            // as a high-byte-first word, the bit length and the trimmed code.
            string sOpParam = "";
            for (int ji = 0; ji < list.Count; ji++)
            {
                sOpParam += "F" + ji + ",";
                string sMatchTemp = MyString.ByteToString((byte)list[ji].MatchType);
                // StartIndex is parsed as a decimal ushort and used as given, without the * 16 or
                // + 2 conversion of the other filters. Invalid or out-of-range text throws, and
                // the public callers catch that and return -1.
                sMatchTemp += MyString.ByteToString(GetReverseU16(ushort.Parse(list[ji].StartIndex.Trim())));
                // The bit length is MatchCode.Length * 4 in one byte, so 8 characters give 32.
                sMatchTemp += MyString.ByteToString((byte)((list[ji].MatchCode.Length) * 4));
                sMatchTemp += list[ji].MatchCode.Trim();
                sOpParam = sOpParam + sMatchTemp + "&";
            }

            // Removes the '&' left after the last entry; an empty list gives an empty string here.
            sOpParam = sOpParam.TrimEnd('&');

            if (!string.IsNullOrEmpty(accessPassword))
            {
                // The password is option 5, as in the single-filter read builder.
                sOpParam = sOpParam + "&5," + accessPassword.Trim();
            }
            return sOpParam;
        }

        #endregion
    }
}
