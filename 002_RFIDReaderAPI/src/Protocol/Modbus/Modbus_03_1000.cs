/*
 * Reads tag records from registers starting at 0x1000 on slave 1 with function 3 and turns the
 * reply into text. The two-argument constructor sets the register count and the UidType that
 * GetReturnData later uses to split each record; the parameterless one sets nothing. GetReturnData
 * cuts Data into 32-byte records and joins the ones that yield an ID with '|'.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RFIDReaderAPI.Protocol.Modbus
{
    public class Modbus_03_1000 : BaseFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public Modbus_03_1000()
        {
        }
        /// <summary>
        /// param is a block count of 16 registers each, clamped to at most 7, so param 3 asks for
        /// 48 registers and param 10 for 112.
        /// </summary>
        public Modbus_03_1000(int param, int uidType)
        {
            //读标签
            try
            {
                FunctionCode = 3;
                SlaveAddress = 0x01;
                StartAddress = 0x1000;
                param=param>7 ? 7 : param;
                NumberOfPoints = (ushort)(16*param);
                UidType = uidType;

            }
            catch (Exception ex)
            {
                //抛出异常log
                throw new Exception("Modbus_03_1000(),Error！" + ex.Message);
            }
        }

        public static Dictionary<int, ushort> PARAM_CODE = new Dictionary<int, ushort>(){{1,0x1000},
                      {2,0x1010},
                      {3,0x1020},
                      {4,0x1030},
                      {5,0x1040},
                      {6,0x1050},
                      {7,0x1060},
                      {8,0x1070}
        };
        public override string GetReturnData()
        {
            string strReturn = "";
            // Integer division drops a trailing partial record, so 70 bytes give two records and
            // the last 6 bytes are ignored.
            int cnt = Data.Length / 32;
            for (int j = 0; j < cnt; j++)
            {
                byte[] bytes = new byte[32];
                Array.Copy(Data, 32 * j, bytes, 0, bytes.Length);
                string id = "";
                string ids = "";
                // bytes[5] is the ID length and the ID starts at index 6; the loop stops at the
                // record end, so a length over 26 is cut short.
                int length = bytes[5];
                int num = 1;
                for (int i = 0; i < bytes.Length; i++)
                {
                    switch (UidType)
                    {
                        case 0:
                            if (i >= 6 && i < 6 + length)
                            {
                                id += bytes[i].ToString("x2").ToUpper();
                            }
                            break;
                        // For types 3 and 4 the last three bytes of the ID span go into ids:
                        // length 5 with AA BB 01 02 03 gives id "AABB" and ids "01,02,03".
                        case 3:
                            if (i >= 6 && i < 6 + length - 3)
                            {
                                id += bytes[i].ToString("x2").ToUpper();
                            }
                            else if (i >= 6 + length - 3 && i < 6 + length)
                            {
                                ids += (num == 1 ? "" : ",") + bytes[i].ToString("x2").ToUpper();
                                num += 1;
                            }
                            break;
                        case 4:
                            if (i >= 6 && i < 6 + length - 3)
                            {
                                id += bytes[i].ToString("x2").ToUpper();
                            }
                            else if (i >= 6 + length - 3 && i < 6 + length)
                            {
                                ids += (num == 1 ? "" : ",") + bytes[i].ToString("x2").ToUpper();
                                num += 1;
                            }
                            break;
                        case 5://UHF【连续盘存】模式
                            if (i >= 6 && i < 6 + length)
                            {
                                id += bytes[i].ToString("x2").ToUpper();
                            }
                            break;
                        // Any UidType other than 0, 3, 4 or 5 leaves id empty, so each record is
                        // skipped and the result is "".
                        default:
                            break;
                    }
                }

                if (id != "")
                {
                    // A kept record is bytes[1], bytes[3] and bytes[5] in decimal, then the hex ID
                    // and any suffix bytes, e.g. "1,2,4,E2001122|" for type 0.
                    strReturn += bytes[1] + "," + bytes[3] + "," + bytes[5] + "," + id + (ids != "" ? ("," + ids) : "");
                    strReturn = strReturn.TrimEnd(',');
                    strReturn += "|";
                }
            }

            return strReturn.TrimEnd('|');
        }
    }
}
