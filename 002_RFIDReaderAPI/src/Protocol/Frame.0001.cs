/*
 * Builds request frames for reader commands and turns reply bytes back into delimited strings.
 * Each constructor that takes parameters or needs no payload sets the ControlWord category string
 * (CW_8_11) and message id (CW_MID), packs decimal or delimited parameter text into Data, and sets
 * Data_Len to the byte count. GetReturnData reads Data, either mapping the first byte through a
 * static DIC_RESPONSE_CODE table or unpacking fields into '|', '&' and ',' separated text. When
 * LanguageType is 1, static or instance constructors overwrite table entries with resource
 * strings. The payload Frame_0001_40 parses has the same layout that Frame_0001_3F builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 查询读写器工作状态发送模块 
    /// </summary>
    public class Frame_1011_FE : BaseFrame
    {
        /// <summary>
        /// Static, so every instance shares it; keys are status byte values and each value starts
        /// with that code, then '|', then the text.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|Standby"},
            {0x01, "1|Working"}
        };
        /// <summary>
        /// 模块：查询读写器工作状态发送模块 
        /// </summary>
        public Frame_1011_FE()
        {
            try
            {
                // Category "1011" with id 0xFE and no payload, so Data_Len is 0.
                CW = new ControlWord();
                CW.CW_8_11 = "1011";
                CW.CW_MID = 0xFE;
                Data_Len = 0;
            }
            catch (Exception ex)
            {
                // The new exception carries the class name and the inner message text only; the
                // inner exception is not attached as InnerException.
                throw new Exception("Frame_1011_FE(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// 返回解析结果，
        /// 工作状态为0时，读写器为空闲状态。
        /// 工作状态为1时，读写器为工作状态
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Only the first byte is checked, so any non-zero value, such as 0x02, reports
            // "1|Working".
            if (Data[0] != 0)
            {
                return DIC_RESPONSE_CODE[0x01];
            }
            return DIC_RESPONSE_CODE[0x00];
        }
    }
    /// <summary>
    /// 询读写器基本信息发送模块
    /// </summary>
    public class Frame_0001_6A : BaseFrame
    {
        /// <summary>
        /// 模块：询读写器基本信息发送模块
        /// </summary>
        public Frame_0001_6A()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x6A;
                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_6A(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// 返回解析结果，各字节以“|”分隔
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Each byte becomes a decimal number followed by '|', and the last '|' is then cut
            // off: Data {1, 2, 30} gives "1|2|30". With empty Data, LastIndexOf returns -1 and
            // Substring throws.
            string param = "";
            for (int i = 0; i < Data.Length; i++)
            {
                param += Convert.ToInt32(Data[i]) + "|";
            }
            param = param.Substring(0, param.LastIndexOf("|"));
            return param;
        }
    }
    /// <summary>
    /// 气泡状态读询
    /// </summary>
    public class Frame_0001_69 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|操作失败"}
        };

        /// <summary>
        /// Runs once, before the type is first used. The loop starts at 1, so key 0 keeps "0|OK";
        /// with two entries only key 1 is replaced, from resource "Frame_0001_69_1". A failed
        /// lookup is swallowed and the entry is left as it was.
        /// </summary>
        static Frame_0001_69()
        {
            if (LanguageType != 1)
            {
                return;
            }
            for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
            {
                try
                {
                    DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_69_" + i);
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets nothing here. The object is only used to read a reply through GetReturnData.
        /// </summary>
        public Frame_0001_69()
        {
        }

        public Frame_0001_69(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x69;

                List<byte> dataList = new List<byte>();
                // Needs at least twenty '|' separated decimal values, each 0 to 255, written in
                // this order. Fewer fields throw IndexOutOfRangeException and out-of-range values
                // throw from byte.Parse; both are wrapped below. Extra fields are ignored.
                string[] param_array = param.Split('|');
                dataList.Add(byte.Parse(param_array[0])); //模块状态
                dataList.Add(byte.Parse(param_array[1])); //温度,单位：摄氏度
                dataList.Add(byte.Parse(param_array[2])); //RF输出功率,单位：dBm
                dataList.Add(byte.Parse(param_array[3])); //内部功率放大器1温度
                dataList.Add(byte.Parse(param_array[4])); //内部功率放大器2温度
                dataList.Add(byte.Parse(param_array[5])); //优化射频功率
                dataList.Add(byte.Parse(param_array[6])); //正向反射功率
                dataList.Add(byte.Parse(param_array[7])); //读写器发射状态
                dataList.Add(byte.Parse(param_array[8])); //内部电压
                dataList.Add(byte.Parse(param_array[9])); //邻频状态
                dataList.Add(byte.Parse(param_array[10])); //邻频扫描功率
                dataList.Add(byte.Parse(param_array[11])); //邻频扫描频率
                dataList.Add(byte.Parse(param_array[12])); //射频功率参考值
                dataList.Add(byte.Parse(param_array[13])); //读写器恒功率值
                dataList.Add(byte.Parse(param_array[14])); //读写器小盒温度
                dataList.Add(byte.Parse(param_array[15])); //惯性值
                dataList.Add(byte.Parse(param_array[16])); //x轴外部角度值
                dataList.Add(byte.Parse(param_array[17])); //y轴外部角度值
                dataList.Add(byte.Parse(param_array[18])); //天线端口1阻抗
                dataList.Add(byte.Parse(param_array[19]));//天线连接器驻波校准状态

                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_5C(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status values other than 0 or 1 are not keys, so the indexer throws
            // KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读询硬件状态发送模块
    /// </summary>
    public class Frame_0001_6B : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|Error"}
        };
        public Frame_0001_6B()
        {
        }

        public Frame_0001_6B(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x6B;

                List<byte> dataList = new List<byte>();
                // The whole parameter must be one decimal value from 0 to 255.
                dataList.Add(byte.Parse(param));//灯状态

                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_6B(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// 灯的状态为0时，灯状态正常
        /// 灯的状态为1时，灯状态错误
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读询速高频模块识别软件版本模块
    /// </summary>
    public class Frame_0001_6F : BaseFrame
    {
        public Frame_0001_6F()
        {
        }
        /// <summary>
        /// 模块：读询速高频模块识别软件版本模块
        /// </summary>
        /// <param name="_data"></param>
        public Frame_0001_6F(byte[] _data)
        {
            CW = new ControlWord();
            CW.CW_8_11 = "0001";
            CW.CW_MID = 0x6F;

            List<byte> dataList = new List<byte>();
            // The caller's bytes are sent unchanged. There is no try block here, so a null array
            // throws ArgumentNullException from AddRange without being wrapped.
            dataList.AddRange(_data);

            Data = dataList.ToArray();
            Data_Len = (ushort)Data.Length;
        }
    }
    /// <summary>
    /// 读询射频状态模块
    /// </summary>
    public class Frame_0001_6C : BaseFrame
    {
        public Frame_0001_6C()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x6C;

                // The list stays empty, so Data is a zero-length array and Data_Len is 0.
                List<byte> dataList = new List<byte>();

                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_6C(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// 读写器射频状态为0时未发射;
        /// 为1时正在发射。
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Returns the first reply byte as a decimal string, such as "1".
            return Data[0].ToString();
        }
    }
    /// <summary>
    /// 标签盘存
    /// </summary>
    public class Frame_0010_21 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|天线端口参数错误" },
            {0x02, "2|选择参数错误"},
            {0x03, "3|QT参数错误" },
            {0x04, "4|CRC校验错误" },
            {0x05, "5|功率不足" },
            {0x06, "6|访问密码错误" },
            {0x07, "7|其他标签错误" },
            {0x08, "8|标签丢失"},
            {0x09, "9|读写器发送指令失败"}
        };

        /// <summary>
        /// Frame_0010_21
        /// </summary>
        public Frame_0010_21()
        {
            // Unlike the static constructors of the other classes, this runs on every
            // parameterless construction and rewrites the shared static table each time. The loop
            // starts at 0, so all ten entries are replaced, from resources named "Frame_0010_14_"
            // plus the index.
            if (LanguageType != 1)
            {
                return;
            }
            for (int i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
            {
                try
                {
                    DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_14_" + i);
                }
                catch { }

            }
        }

        /// <summary>
        /// 标签盘存
        /// </summary>
        /// <param name="Param"></param>
        public Frame_0010_21(string Param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0x21;

                List<byte> dataList = new List<byte>();
                string[] param_Array = Param.Split('|');
                // The first field is the antenna byte and the second goes through StringToByte as
                // the counter parameter. With a single field nothing is added and Data ends up
                // empty.
                if (param_Array.Length >= 2)
                {
                    dataList.Add(byte.Parse(param_Array[0])); //天线号
                    dataList.AddRange(MyString.StringToByte(param_Array[1])); //计数器参数
                }
                // Optional parameters are read only when there are exactly three fields; with four
                // or more they are skipped.
                if (param_Array.Length == 3)
                {
                    // GetOptionalParam returns null when parsing fails; the foreach then throws,
                    // and the catch below wraps that exception.
                    Dictionary<byte, string> dic = GetOptionalParam(param_Array[2]);

                    foreach (KeyValuePair<byte, string> item in dic)
                    {
                        switch (item.Key)
                        {
                            // Option 0x01 is written as the tag, a two-byte length built by
                            // GetReverseU16 from the StringToByte result's length, and then those
                            // bytes.
                            case 0x01:
                                dataList.Add((byte)0x01);//设置TID参数
                                dataList.AddRange(GetReverseU16((ushort)(MyString.StringToByte(item.Value).Length))); //TID数据长度
                                dataList.AddRange(MyString.StringToByte(item.Value)); //TID数据
                                break;
                            // Options 0x02 and 0x04 are written as the tag and the raw bytes, with
                            // no length prefix. Keys not handled by any case add nothing.
                            case 0x02:
                                dataList.Add((byte)0x02);//设置USER参数
                                dataList.AddRange(MyString.StringToByte(item.Value)); //USER数据
                                break;
                            case 0x03:
                                dataList.Add((byte)0x03);
                                // Option 0x03 lists decimal bytes separated by '.': "1.2.3" gives
                                // tag 0x03, a two-byte count of 3, then 1, 2, 3.
                                string[] params_array = item.Value.Split('.');
                                dataList.AddRange(GetReverseU16((ushort)(params_array.Length)));
                                foreach (string p in params_array)
                                {
                                    dataList.Add(byte.Parse(p));
                                }
                                break;
                            case 0x04:
                                dataList.Add((byte)0x04);
                                dataList.AddRange(MyString.StringToByte(item.Value));
                                break;
                        }
                    }
                }
                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_21(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// 标签盘存
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // A reply longer than four bytes is read as data: the bytes from index 4 onward are
            // joined with commas, so {0,0,0,0,7,9} gives "7,9". Shorter replies are treated as a
            // status code in Data[0].
            if (Data.Length > 4)
            {
                string str = "";
                for (int i = 4; i < Data.Length; i++)
                {
                    str = str + Data[i].ToString() + @",";
                }
                str = str.TrimEnd(',');
                return str;
            }
            else
            {
                return DIC_RESPONSE_CODE[Data[0]];
            }
        }
        /// <summary>
        /// 可选参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected Dictionary<byte, string> GetOptionalParam(string param)
        {
            Dictionary<byte, string> pm = new Dictionary<byte, string>();
            try
            {
                // Entries are separated by '&' and each one is key,value: "1,AABB&3,1.2.3" gives
                // {1:"AABB", 3:"1.2.3"}. Entries that do not split into exactly two parts are
                // skipped.
                foreach (string p in param.Split('&'))
                {
                    string[] sarray = p.Split(',');
                    if (sarray.Length == 2)
                    {
                        byte iKey = 0;
                        // The key is tried as decimal first and then as hex, so "10" means 10 but
                        // "0A" also means 10. A duplicate key or bad hex throws inside the try,
                        // and the method returns null.
                        bool flag = byte.TryParse(sarray[0], out iKey);

                        if (flag)
                        {
                            pm.Add(byte.Parse(sarray[0]), sarray[1]);
                        }
                        else
                        {
                            iKey = (byte)(Convert.ToInt32(sarray[0], 16));
                            pm.Add(iKey, sarray[1]);
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
            return pm;
        }
    }
    /// <summary>
    /// 设置读写器输出功率下发模块
    /// </summary>
    public class Frame_0001_3F : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|参数错误"},
            {0x02, "2|保存失败"}
        };

        /// <summary>
        /// Runs once before first use. Keys 1 and 2 are replaced from resources "Frame_0001_3F_1"
        /// and "_2", and key 0 keeps "0|OK".
        /// </summary>
        static Frame_0001_3F()
        {
            if (LanguageType != 1)
            {
                return;
            }
            for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
            {

                try
                {
                    DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_3F_" + i);
                }
                catch { }

            }
        }

        /// <summary>
        /// 设置读写器输出功率下发模块
        /// </summary>
        public Frame_0001_3F()
        {
        }

        /// <summary>
        /// 设置读写器输出功率下发模块
        /// </summary>
        /// <param name="param"></param>
        public Frame_0001_3F(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x3F;

                List<byte> dataList = new List<byte>();
                string[] param_array = param.Split('|');
                // The first five '|' fields are the save flag, relay byte, pulse width as a
                // two-byte value, and the input and output parameter blocks, each prefixed by its
                // two-byte length.
                if (param_array.Length >= 5)
                {
                    dataList.Add(byte.Parse(param_array[0])); //保存到FLASH变量
                    dataList.Add(byte.Parse(param_array[1])); //继电器输出信号
                    dataList.AddRange(GetReverseU16(param_array[2])); //光电脉冲宽度，单位微秒

                    byte[] inParams = MyString.StringToByte(param_array[3]);
                    dataList.AddRange(GetReverseU16((ushort)(inParams.Length))); //输入参数长度
                    dataList.AddRange(inParams); //输入参数数据

                    byte[] outParams = MyString.StringToByte(param_array[4]);
                    dataList.AddRange(GetReverseU16((ushort)(outParams.Length))); //要求返回参数长度
                    dataList.AddRange(outParams); //要求返回参数数据
                }
                if (param_array.Length >= 6)
                {
                    // The sixth field is the output power group: a flag, then a time, then
                    // antenna,power pairs, all separated by '&'. For "1&30&1,20&2,25" it writes 1,
                    // a length of (4-1)*2 = 6, the time 30 as two bytes, then 1,20 and 2,25. The
                    // time takes 2 bytes and the two pairs take 4, which gives the 6.
                    string[] antennas = param_array[5].Split('&'); //输出功率
                    if (antennas.Length > 1)
                    {
                        dataList.Add(byte.Parse(antennas[0])); //功率参数
                        int powerlength = (antennas.Length - 1) * 2;
                        dataList.AddRange(GetReverseU16((ushort)(powerlength))); //输出功率参数长度，单位字节
                        dataList.AddRange(GetReverseU16(antennas[1]));//设置时间，单位秒
                        // The loop starts at 0, but the flag and time entries split into a single
                        // part and are skipped, so only the comma pairs are written.
                        for (int n = 0; n < antennas.Length; n++)
                        {
                            string[] param_power = antennas[n].Split(',');
                            if (param_power.Length == 2)
                            {
                                dataList.Add(byte.Parse(param_power[0]));//天线号可以多个，用‘，’隔开
                                dataList.Add(byte.Parse(param_power[1]));//输出功率
                            }
                        }
                    }
                }
                // The seventh field, read only when there are exactly seven fields, is the write
                // power group in the same layout as the sixth.
                if (param_array.Length == 7)
                {
                    string[] writeAntennas = param_array[6].Split('&');//输入写功率
                    if (writeAntennas.Length > 1)
                    {
                        dataList.Add(byte.Parse(writeAntennas[0]));//写功率参数
                        int writepowerlength = (writeAntennas.Length - 1) * 2;
                        dataList.AddRange(GetReverseU16((ushort)(writepowerlength)));//输出写功率参数长度，单位字节
                        dataList.AddRange(GetReverseU16(writeAntennas[1]));//设置时间，单位秒
                        for (int m = 0; m < writeAntennas.Length; m++)
                        {
                            string[] param_power = writeAntennas[m].Split(',');
                            if (param_power.Length == 2)
                            {
                                dataList.Add(byte.Parse(param_power[0]));//天线号可以多个，用‘，’隔开
                                dataList.Add(byte.Parse(param_power[1]));//输出功率
                            }
                        }
                    }
                }
                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_3F(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// 返回解析结果，
        /// 结果返回为OK为成功
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // The reply is a single status byte; 0 maps to "0|OK".
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }


    /// <summary>
    /// 读取读写器输出功率模块
    /// </summary>
    public class Frame_0001_40 : BaseFrame
    {
        /// <summary>
        /// 读取读写器输出功率
        /// </summary>
        public Frame_0001_40()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x40;
                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_40(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// 返回结果集任务
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Walks Data with a running index i, in the order Frame_0001_3F writes it: two single
            // bytes, a two-byte value, then two length-prefixed blocks shown through ByteToString,
            // each followed by '|'.
            string info = "";
            int i = 0;
            info += Data[i] + "|";
            i++;
            info += Data[i] + "|";
            i++;
            info += GetU16ByBytes(Data, i) + "|";
            i += 2;

            UInt16 inputparamlength = GetU16ByBytes(Data, i);
            i += 2;
            byte[] _v_InputParam = new byte[inputparamlength];
            // If a length prefix is larger than the bytes left in Data, Array.Copy throws.
            Array.Copy(Data, i, _v_InputParam, 0, _v_InputParam.Length);
            i += inputparamlength;
            info += MyString.ByteToString(_v_InputParam) + "|";

            UInt16 outputparamlength = GetU16ByBytes(Data, i);
            i += 2;
            byte[] _v_OutputParam = new byte[outputparamlength];
            Array.Copy(Data, i, _v_OutputParam, 0, _v_OutputParam.Length);
            i += outputparamlength;
            info += MyString.ByteToString(_v_OutputParam) + "|";
            // Any bytes left after the two blocks form the output power group: the flag byte, a
            // two-byte block length, then the block itself.
            if (Data.Length > i)
            {
                info += Data[i] + "&";//功率参数
                i += 1;
                UInt16 powerParamLength = GetU16ByBytes(Data, i); //输出功率参数长度，单位字节
                i += 2;

                byte[] paramAntenna = new byte[powerParamLength];
                Array.Copy(Data, i, paramAntenna, 0, paramAntenna.Length);
                int n = 0;
                // The block's first two bytes are the time, and each later pair is antenna,power.
                // A block holding 30, (1,20), (2,25) with flag 1 renders as "1&30&1,20&2,25|".
                while (n < paramAntenna.Length)
                {
                    if (n == 0)
                    {
                        info += GetU16ByBytes(paramAntenna, 0) + "&";//功率参数
                        n += 2;
                    }
                    else
                    {
                        // C# evaluates operands left to right, so the antenna byte is read before
                        // the power byte.
                        info += paramAntenna[n++] + "," + paramAntenna[n++] + "&"; //天线号 功率
                    }
                }
                i += powerParamLength;
                info = info.TrimEnd(new char[] { '&' }) + "|";
            }
            // Bytes still left after the first group are the write power group, parsed the same
            // way but given no trailing '|'.
            if (Data.Length > i)
            {
                info += Data[i] + "&";//功率参数
                i += 1;
                UInt16 powerParamLength = GetU16ByBytes(Data, i); //输出功率参数长度，单位字节
                i += 2;

                byte[] paramAntenna = new byte[powerParamLength];
                Array.Copy(Data, i, paramAntenna, 0, paramAntenna.Length);
                int n = 0;
                while (n < paramAntenna.Length)
                {
                    if (n == 0)
                    {
                        info += GetU16ByBytes(paramAntenna, 0) + "&";//功率参数
                        n += 2;
                    }
                    else
                    {
                        info += paramAntenna[n++] + "," + paramAntenna[n++] + "&"; //天线号 功率
                    }
                }
            }
            // Removes the final '|' and then any trailing '&', so the result ends on the last
            // value.
            info = info.TrimEnd(new char[] { '|' });

            return info.TrimEnd(new char[] { '&' });
        }
    }
    /// <summary>
    /// 继电器控制
    /// </summary>
    public class Frame_0010_E4 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|不支持的参数"},
            {0x02, "2|保存失败"}
        };

        static Frame_0010_E4()
        {
            if (LanguageType != 1)
            {
                return;
            }
            for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
            {

                try
                {
                    DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_E4_" + i);
                }
                catch { }
            }
        }

        public Frame_0010_E4()
        {
        }

        public Frame_0010_E4(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xE4;
                List<byte> dataList = new List<byte>();

                // Takes at most the first four '&' separated values as single bytes; "1&0&5&1"
                // gives 1, 0, 5, 1.
                string[] param_Array = param.Split('&');
                for (int i = 0; i < param_Array.Length; i++)
                {
                    dataList.Add(byte.Parse(param_Array[i]));
                    if (i == 3) break;
                }
                // The extra parameters need more than five fields. The block is written only when
                // the fifth field is "1": it adds 0x02, a two-byte length, then the bytes from
                // StringToByte.
                if (param_Array.Length > 5)
                {
                    dataList.Add(byte.Parse("1"));//参数类型
                    dataList.Add(byte.Parse(param_Array[4]));
                    if (param_Array[4] == "1")
                    {
                        byte[] nParam = MyString.StringToByte(param_Array[5]);
                        dataList.Add(0x02);
                        int nLen = nParam.Length;
                        // The length is written as four hex digits and split into a high byte and
                        // a low byte: 300 becomes "012c", giving 0x01 then 0x2C.
                        string len = Convert.ToString(nLen, 16).PadLeft(4, '0');
                        dataList.Add((byte)(Convert.ToInt32(len.Substring(0, 2), 16)));
                        dataList.Add((byte)(Convert.ToInt32(len.Substring(2, 2), 16)));
                        dataList.AddRange(nParam);
                    }
                }
                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_E4(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status byte lookup; values other than 0, 1 and 2 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 蜂鸣器命令
    /// </summary>
    public class Frame_0001_75 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|Error"}
        };

        public Frame_0001_75()
        {
        }

        public Frame_0001_75(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x75;

                List<byte> dataList = new List<byte>();
                // The parameter is a single decimal byte from 0 to 255.
                dataList.Add(byte.Parse(param));

                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_75(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Values other than 0 or 1 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }

    /// <summary>
    /// 读询GPIO状态
    /// </summary>
    public class Frame_0001_77 : BaseFrame
    {
        public Frame_0001_77()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x77;
                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_77(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            // Returns the first byte as decimal text, so 5 gives "5".
            return Data[0].ToString();
        }
    }

    /// <summary>
    /// 设置GPIO方向
    /// </summary>
    public class Frame_0001_76 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|参数设置错误"}
        };

        public Frame_0001_76()
        {
        }

        public Frame_0001_76(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = 0x76;

                List<byte> dataList = new List<byte>();
                // Needs at least four '|' fields. Fields 0 and 1 become two bytes each through
                // GetReverseU16, field 3 is the save flag, and field 2 is not read.
                string[] param_array = param.Split('|');
                dataList.AddRange(GetReverseU16(param_array[0]));
                dataList.AddRange(GetReverseU16(param_array[1]));
                dataList.Add(byte.Parse(param_array[3]));//保存到FLASH

                Data = dataList.ToArray();
                Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_76(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Values other than 0 or 1 throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 关闭辅助天线
    /// </summary>
    public class Frame_0010_E5 : BaseFrame
    {
        public Frame_0010_E5()
        {
            try 
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xE5;
                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_E5(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            string info = "";
            // Joins bytes 0 to 3 and byte 5 with '|', then adds the text ByteToString produces
            // from index 9 on; bytes 4, 6, 7 and 8 are left out.
            info = info + Data[0] + "|"
                + Data[1] + "|"
                + Data[2] + "|"
                + Data[3] + "|"
                + Data[5] + "|"
                + MyString.ByteToString(Data, 9, Data.Length - 1);
            // Drops the trailing '|' that remains when the ByteToString part is empty.
            return info.TrimEnd(new char[] { '|' });
        }
    }
}
