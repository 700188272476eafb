/*
 * Encodes a request with CW_MID 7 from either "A" or "A|key,values&key,values...", and reports the
 * reply's first byte through DIC_RESPONSE_CODE. Each group becomes a key byte. For most keys, that
 * byte is followed by a counted list of decimal bytes. For key 25, it is followed by the bytes
 * MyString.StringToByte returns for the value. The parameterless constructor only runs the base
 * constructor, and GetReturnData needs Data to hold at least one byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_07 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|天线端口不存在"},
            {0x02,"2|-"}
        };

        /// <summary>
        /// With LanguageType 1, keys 1 and 2 are replaced by resources named "Frame_0010_07_" plus
        /// the key; a failing lookup leaves the literal text in place.
        /// </summary>
        static Frame_0010_07()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_07_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_07()
            : base()
        {

        }

        /// <summary>
        /// 可选参数 ： (键，值)&(键，值)
        /// </summary>
        /// <param name="param"></param>
        public Frame_0010_07(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 7;

                List<byte> vbytes = new List<byte>();
                String[] paraArr = param.Split('|');

                // With more than two '|' parts neither branch runs, and Data ends up empty.
                if (paraArr.Length == 1)
                {
                    vbytes.Add(byte.Parse(paraArr[0]));
                }
                else if (paraArr.Length == 2)
                {
                    vbytes.Add(byte.Parse(paraArr[0]));
                    string[] sigParams = paraArr[1].Split('&');
                    if (sigParams.Length > 0)
                    {
                        foreach (string sigP in sigParams)
                        {
                            string[] sPm = sigP.Split(',');
                            // Groups that do not split into exactly two comma parts are dropped
                            // without error.
                            if (sPm.Length == 2)
                            {
                                // The test is on the literal text "25", so "025" takes the
                                // counted-list path instead.
                                if (!sPm[0].Equals("25"))
                                {
                                    vbytes.Add(byte.Parse(sPm[0]));
                                    // Values are '-'-separated decimal bytes preceded by their
                                    // count: "2,3-4" gives 2, GetReverseU16(2), 3, 4.
                                    string[] para = sPm[1].Split('-');
                                    vbytes.AddRange(GetReverseU16((UInt16)para.Length));
                                    foreach (string pm in para)
                                    {
                                        vbytes.Add(byte.Parse(pm));
                                    }
                                }
                                else
                                {
                                    // Key 25 carries no count; its value is passed whole to
                                    // MyString.StringToByte, so "25,ABCD" gives 25 followed by
                                    // whatever that call returns for "ABCD".
                                    vbytes.Add(byte.Parse(sPm[0]));
                                    vbytes.AddRange(MyHelper.MyString.StringToByte(sPm[1]));
                                }
                            }
                        }
                    }
                }

                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_07(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
