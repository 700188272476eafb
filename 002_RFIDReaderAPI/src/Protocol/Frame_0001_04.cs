/*
 * Encodes an "ip|gateway|mask[|options]" string into the data of a request with CW_8_11 "0001" and
 * MID 0x04, and maps the first byte of the reply to a "code|text" string. The three dotted quads
 * become 12 bytes in order. The options are '&'-separated "key,value" pairs, each appended as the
 * key byte followed by its value bytes. A wrong number of '|' parts throws Exception("00"), a
 * dotted value without four parts throws Exception("01"), and the catch rethrows every failure as
 * "Frame_0001_04(),Error！" plus that message.
 */
using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设定IP地址，MAC地址 的传输
    /// 参数：读写器IP|网关|子网掩码[|可选参数]
    /// </summary>
    public class Frame_0001_04 : BaseFrame
    {
        public Frame_0001_04()
        { }

        public Frame_0001_04(string param)
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x04;
                //2、要修改的参数
                List<byte> list = new List<byte>();

                // A null param throws here and is handled by the same catch.
                string[] data = param.Split('|');
                if (3 == data.Length || 4 == data.Length)
                {
                    //读写器ip、网关、子网掩码
                    for (int i = 0; i < 3; i++)
                    {
                        string network = data[i];
                        var strArray = network.Split('.');
                        if (strArray.Length == 4)
                        {
                            foreach (string s in strArray)
                            {
                                // Each part must be a decimal from 0 to 255; "a.b.c.d" becomes
                                // four bytes in that order, so the three fields fill Data bytes
                                // 0–11.
                                list.Add(byte.Parse(s));
                            }
                        }
                        else
                        {
                            throw new Exception("01");
                        }
                    }
                    //配置参数
                    if (4 == data.Length)
                    {
                        string[] optional = data[3].Split('&');
                        foreach (string s in optional)
                        {
                            string[] value = s.Split(',');
                            // Keys are read as decimal both here and in the switch, so key 0x60
                            // must be written as "96", which is how Frame_0001_05 prints it. A key
                            // that matches no case is still appended, but with no value bytes. A
                            // pair without a value part throws in those cases that read value[1].
                            list.Add(byte.Parse(value[0]));
                            int key = Convert.ToInt32(value[0]);
                            switch (key)
                            {
                                case 0x01:
                                    // Key 1 takes a dotted quad of four bytes; anything else
                                    // throws Exception("01").
                                    string[] strArr_ip = value[1].Split('.');
                                    if (strArr_ip.Length == 4)
                                    {
                                        foreach (string ip in strArr_ip)
                                        {
                                            list.Add(byte.Parse(ip));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("01");
                                    }
                                    break;
                                case 0x60:
                                    // Keys 0x60 and 0x62 each take a single decimal byte.
                                    list.Add(byte.Parse(value[1]));
                                    break;
                                case 0x61:
                                    // Keys 0x61, 0x63 and 0x64 split the value on ':' and append
                                    // every byte that MyHelper.MyString.StringToByte returns for
                                    // each part. The byte count therefore follows the input, while
                                    // Frame_0001_05 reads 16 value bytes for these keys.
                                    string[] mac = value[1].Split(':');
                                    foreach (string m in mac)
                                    {
                                        byte[] m2 = MyHelper.MyString.StringToByte(m);
                                        foreach (byte m3 in m2)
                                        {
                                            list.Add(m3);
                                        }
                                    }
                                    break;
                                case 0x62:
                                    list.Add(byte.Parse(value[1]));
                                    break;
                                case 0x63:
                                    string[] toip = value[1].Split(':');
                                    foreach (string d in toip)
                                    {
                                        byte[] d2 = MyHelper.MyString.StringToByte(d);
                                        foreach (byte d3 in d2)
                                        {
                                            list.Add(d3);
                                        }
                                    }
                                    break;
                                case 0x64:
                                    string[] toPort = value[1].Split(':');
                                    foreach (string p in toPort)
                                    {
                                        byte[] p2 = MyHelper.MyString.StringToByte(p);
                                        foreach (byte p3 in p2)
                                        {
                                            list.Add(p3);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("00");
                }
                // Data_Len is taken from the built array, so it always matches Data.
                this.Data = list.ToArray();
                //3、数据长度
                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_04(),Error！" + e.Message);
            }
        }

        public static Dictionary<byte, string> DIC_RESPONSE_CODE =
                new Dictionary<byte, string>
                {
                    {0x00,"0|OK"},
                    {0x01,"1|读写器IP参数错误"},
                };

        /// <summary>
        /// Performs the same one-time lookup as Frame_0001_02, with resource names prefixed
        /// "Frame_0001_04_", so key 0x00 keeps "0|OK".
        /// </summary>
        static Frame_0001_04()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_04_" + i);
                    }
                    catch { }
                }
            }
        }

        public override string GetReturnData()
        {
            // A reply code not in the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
