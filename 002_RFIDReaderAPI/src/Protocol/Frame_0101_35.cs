/*
 * Builds request frames for the reader's 0101 command group, for message IDs between 0x35 and
 * 0x65, and turns reply bytes back into strings. Each parameterised or read constructor creates a
 * ControlWord, sets CW_8_11 to "0101" and CW_MID to the class's ID, then fills Data with the
 * encoded payload and Data_Len with its length; the set classes also keep a parameterless
 * constructor that assigns nothing. Once a reply has filled Data, GetReturnData either maps
 * Data[0] through a static response-code table or formats the bytes as '|'-separated text. Set and
 * read classes come in pairs whose string formats mirror each other. Some of the tables are
 * localised once by a static constructor when BaseFrame.LanguageType is 1.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置白名单数据
    /// </summary>
   public class Frame_0101_35 : BaseFrame
    {
       /// <summary>
       /// Maps the first reply byte to "code|text", where the text before '|' repeats the code. The
       /// table is public and static, so every Frame_0101_35 instance shares it, and the static
       /// constructor below may rewrite it.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
        {0x00,"0|OK"},
	    {0x01,"1|参数错误"},
	    {0x02,"2|保存失败"}
        };
       /// <summary>
       /// Runs once, before the class is first used. When LanguageType is 1, it replaces the texts
       /// for keys 1 up to Count-1 with the resource strings Frame_0101_35_1, Frame_0101_35_2 and
       /// so on; key 0 ("0|OK") is never replaced. With the three entries here the loop runs for i
       /// = 1 and 2, and adding a code to the table extends the loop without other changes.
       /// </summary>
       static Frame_0101_35()
       {
           if (BaseFrame.LanguageType == 1)
           {
               // The index is cast to byte and used as the key, so keys must run 0, 1, 2 … without
               // gaps for every entry to be reached.
               for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
               {
                   try
                   {
                       // Any exception from the resource lookup is swallowed, and the loop goes on
                       // with the next code.
                       DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_35_" + i.ToString());
                   }
                   catch
                   {}
               }
           }
       }
        /// <summary>
        /// 发送构造帧
        /// </summary>
        public Frame_0101_35() { }
        /// <summary>
        /// 设置白名单数据
        /// </summary>
        /// <param name="param">白名单口令(大写字符串)</param>
        public Frame_0101_35(String param)
        {
            // The whole param string goes through MyString.StringToByte and becomes the payload
            // unchanged. Data_Len follows the converted byte count, not the character count of
            // param.
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x35;

                List<Byte> list = new List<byte>();
                list.AddRange(MyString.StringToByte(param));
                Data = list.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception e)
            {
                // Every failure, including a null or unconvertible param, is rethrown as a plain
                // Exception prefixed with the class name. Only the message is carried over; the
                // original exception type and stack trace are not.
                throw new Exception("Frame_0101_35(),Error！" + e.Message);
            }
        }
        public override string GetReturnData()
        {
            // Data[0] is the reply status. An empty Data throws IndexOutOfRangeException, and a
            // status byte missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读取白名单数据
    /// </summary>
   public class Frame_0101_36 : BaseFrame
    {
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_36()
       {
           // A read request carries no payload: Data becomes an empty array and Data_Len becomes
           // 0, so only the control word identifies the request.
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x36;
               List<Byte> list = new List<byte>();
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_36(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // The whole reply payload is turned back into a string by MyString.ByteToString, the
           // counterpart of the StringToByte call in Frame_0101_35.
           return MyString.ByteToString(Data);
       }
    }
    /// <summary>
    /// 设置黑名单数据
    /// </summary>
   public class Frame_0101_37 :BaseFrame
    {
       /// <summary>
       /// Holds the same three codes as Frame_0101_35 but is a separate table, so editing or
       /// localising one leaves the other unchanged.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|参数错误"},
	    {0x02,"2|保存失败"}
        };
       /// <summary>
       /// When LanguageType is 1, localises keys 1 and 2 from the resources Frame_0101_37_1 and
       /// Frame_0101_37_2, as Frame_0101_35 does. Lookup failures are ignored.
       /// </summary>
       static Frame_0101_37()
       {
           if (BaseFrame.LanguageType == 1)
           {
               for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
               {
                   try
                   {
                       DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_37_" + i.ToString());
                   }
                   catch
                   {}
               }
           }
       }
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_37()
       {
       }
        /// <summary>
        /// 设置黑名单数据
        /// </summary>
        /// <param name="param">黑名单口令(大写字符串)</param>
       public Frame_0101_37(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x37;

               List<Byte> list = new List<byte>();
               // The payload is exactly the converted param, with no length prefix or terminator
               // added.
               list.AddRange(MyString.StringToByte(param));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_37(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Maps the status byte. It throws on an empty reply or on a code missing from the
           // table.
           return DIC_RESPONSE_CODE[Data[0]];
       }
    }
    /// <summary>
    /// 读取黑名单数据
    /// </summary>
   public class Frame_0101_38 : BaseFrame
    {
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_38()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x38;
               // The empty list yields a zero-length Data, so Data_Len is 0.
               List<Byte> list = new List<byte>();
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_38(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Mirrors Frame_0101_36 for the list written by Frame_0101_37, decoding the full
           // payload with MyString.ByteToString.
           return MyString.ByteToString(Data);
       }
    }
    /// <summary>
    /// 设置关联天线
    /// </summary>
   public class Frame_0101_39 : BaseFrame
    {
       /// <summary>
       /// Holds status texts for this set command only; the static constructor below may overwrite
       /// keys 1 and 2.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|参数错误"},
	    {0x02,"2|保存失败"}
        };
       /// <summary>
       /// When LanguageType is 1, pulls Frame_0101_39_1 and Frame_0101_39_2 from resources into the
       /// table and ignores any failure.
       /// </summary>
       static Frame_0101_39()
       {
           if (BaseFrame.LanguageType == 1)
           {
               for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
               {
                   try
                   {
                       DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_39_" + i.ToString());
                   }
                   catch
                   {}
               }
           }
       }
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_39()
       {
       }
        /// <summary>
        /// 设置关联天线
        /// </summary>
        /// <param name="param">输入端口\r\n输出端口\r\n参数标记(预留)\r\n参数(预留)\r\n...</param>
       public Frame_0101_39(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x39;
               List<Byte> list = new List<byte>();
               // The code splits param on '|' and sends one byte per field in the given order. For
               // example, "1|2|0|0" becomes the bytes 1, 2, 0, 0.
               String[] arrStr = param.Split('|');
               for (int i = 0; i < arrStr.Length; i++)
               {
                   // Byte.Parse accepts only decimal values from 0 to 255. A field such as "256"
                   // or "-1", or an empty field from a doubled or trailing '|', fails here, and
                   // the failure surfaces as the wrapped exception below.
                   list.Add(Byte.Parse(arrStr[i]));
               }
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_39(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the table text for the status byte; an unknown code throws
           // KeyNotFoundException.
           return DIC_RESPONSE_CODE[Data[0]];
       }
    }
    /// <summary>
    /// 读取关联天线 参数
    /// </summary>
   public class Frame_0101_3A : BaseFrame
    {
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_3A()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x3A;
               // No payload: the read request is identified by CW_MID 0x3A alone.
               List<Byte> list = new List<byte>();
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_3A(),Error！" + e.Message);
           }
       }
       /// <summary>
       /// Formats the first three reply bytes as decimal fields joined by '|', the same shape
       /// Frame_0101_39 accepts. For example, {1, 2, 0} gives "1|2|0". Bytes after the third are
       /// ignored, and a reply shorter than three bytes throws IndexOutOfRangeException.
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           str += Data[0];
           str += "|" + Data[1];
           str += "|" + Data[2];
           return str;
       }
    }
    /// <summary>
    /// 设置经纬度
    /// </summary>
   public class Frame_0101_3B : BaseFrame
    {
       /// <summary>
       /// Holds status texts for the set command 0x3B; key 0 keeps "0|OK" in every language.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|参数错误"},
	    {0x02,"2|保存失败"}
        };
       /// <summary>
       /// When LanguageType is 1, localises keys 1 and 2 from the resources Frame_0101_3B_1 and
       /// Frame_0101_3B_2; lookup failures leave the entry unchanged.
       /// </summary>
       static Frame_0101_3B()
       {
           if (BaseFrame.LanguageType == 1)
           {
               for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
               {
                   try
                   {
                       DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_3B_" + i.ToString());
                   }
                   catch
                   {}
               }
           }
       }
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_3B()
       {
       }
        /// <summary>
        /// 设置经纬度
        /// </summary>
        /// <param name="param">参数标记(预留)\r\n经纬度(要参考官方文档)</param>
       public Frame_0101_3B(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x3B;
               List<Byte> list = new List<byte>();
               // Field 0 is sent as a single decimal byte. Field 1, if present, is handed to
               // GetOptionalParam. The optional part needs exactly two fields: with three or more
               // fields, only the first is sent.
               String[] arrStr = param.Split('|');
               list.Add(Byte.Parse(arrStr[0]));
               //其他参数(可选参数)
               if (arrStr.Length == 2)
               {
                   // Each entry of the dictionary returned by GetOptionalParam is written as its
                   // key byte followed by its value bytes. The payload is therefore the first
                   // byte, then key/value runs in the order the dictionary enumerates them.
                   Dictionary<byte, byte[]> optionalParamDic = GetOptionalParam(arrStr[1]);
                   foreach (KeyValuePair<Byte, Byte[]> KVP in optionalParamDic)
                   {
                       list.Add(KVP.Key);
                       list.AddRange(KVP.Value);
                   }
               }

               // With a single field and no optional part, Data is one byte long.
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_3B(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Maps the status byte through the table; an empty or unknown reply throws.
           return DIC_RESPONSE_CODE[Data[0]];
       }
    }
    /// <summary>
    /// 读取经纬度
    /// </summary>
   public class Frame_0101_3C : BaseFrame
    {
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_3C()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x3C;
               List<Byte> list = new List<byte>();
               Data = list.ToArray();
               // Sends an empty payload, so the reply alone carries the values.
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_3C(),Error！" + e.Message);
           }
       }

       /// <summary>
       /// Decodes a reply made of a count byte followed by three-byte groups. Each group is one ID
       /// byte, printed in decimal, and a 16-bit value read by GetU16ByBytes from the next two
       /// bytes, printed as four uppercase hex digits. The result is "count|id,HHHH&amp;id,HHHH".
       /// For example, a count of 1 and one group with ID 2 and value 100 gives "1|2,0064".
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           //参数个数
           str += Data[0];
           str += "|";
           //以3个字节为组格式化
           for (int i = 1; i < Data.Length; i += 3)
           {
               // Index i is the ID byte and i + 1 starts its 16-bit value. The loop steps by 3
               // starting from index 1.
               str += Data[i] + "," + GetU16ByBytes(Data, i + 1).ToString("X4") + "&";
           }
           // Removes the '&' after the last group. When Data holds only the count byte, nothing
           // follows the '|', so the result looks like "0|".
           str = str.TrimEnd('&');
           return str;
       }
    }
    /// <summary>
    /// 设置经纬度报警范围
    /// </summary>
   public class Frame_0101_3D : BaseFrame
    {
       /// <summary>
       /// Holds status texts for the set command 0x3D, kept separate from the other frames' tables.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|参数错误"},
	    {0x02,"2|保存失败"}
        };
       /// <summary>
       /// When LanguageType is 1, replaces keys 1 and 2 with the resources Frame_0101_3D_1 and
       /// Frame_0101_3D_2 and ignores any errors.
       /// </summary>
       static Frame_0101_3D()
       {
           if (BaseFrame.LanguageType == 1)
           {
               for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
               {
                   try
                   {
                       DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_3D_" + i.ToString());
                   }
                   catch
                   {}
               }
           }
       }
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_3D()
       {
       }
        /// <summary>
        /// 设置经纬度报警范围
        /// </summary>
        /// <param name="param">参数标记(预留)\r\n报警范围</param>
       public Frame_0101_3D(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x3D;
               List<Byte> list = new List<byte>();
               // Uses the same layout as Frame_0101_3B: one decimal byte from field 0, then, only
               // when there are exactly two fields, key/value runs from GetOptionalParam(field 1).
               String[] arrStr = param.Split('|');
               list.Add(Byte.Parse(arrStr[0]));
               //其他参数(可选参数)
               if (arrStr.Length == 2)
               {
                   // Each optional entry contributes its key byte and then its value bytes.
                   Dictionary<byte, byte[]> optionalParamDic = GetOptionalParam(arrStr[1]);
                   foreach (KeyValuePair<Byte, Byte[]> KVP in optionalParamDic)
                   {
                       list.Add(KVP.Key);
                       list.AddRange(KVP.Value);
                   }
               }

               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_3D(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the table text for the status byte.
           return DIC_RESPONSE_CODE[Data[0]];
       }

    }
    /// <summary>
    ///   0101  读取经纬度报警范围
    /// </summary>
   public class Frame_0101_3E : BaseFrame
    {
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_3E()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x3E;
               List<Byte> list = new List<byte>();
               // An empty request payload; Data_Len is 0.
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_3E(),Error！" + e.Message);
           }
       }
       /// <summary>
       /// Uses the same decoding as Frame_0101_3C: a decimal count, '|', then "id,HHHH" groups
       /// joined by '&amp;'. Each HHHH comes from GetU16ByBytes at the group's second byte.
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           //参数个数
           str += Data[0];
           str += "|";
           //以3个字节为组格式化
           for (int i = 1; i < Data.Length; i += 3)
           {
               str += Data[i] + "," + GetU16ByBytes(Data, i + 1).ToString("X4") + "&";
           }
           // Drops the trailing group separator; a reply holding only the count gives "count|".
           str = str.TrimEnd('&');
           return str;
       }
    }
    /// <summary>
    ///  0101  设置单天线触发距离
    /// </summary>
   public class Frame_0101_3F :BaseFrame
    {
       /// <summary>
       /// Holds status texts for the set command 0x3F.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|参数错误"},
	    {0x02,"2|保存失败"}
        };
       /// <summary>
       /// When LanguageType is 1, replaces keys 1 and 2 with the resources Frame_0101_3F_1 and
       /// Frame_0101_3F_2; failures are swallowed.
       /// </summary>
       static Frame_0101_3F()
       {
           if (BaseFrame.LanguageType == 1)
           {
               for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
               {
                   try
                   {
                       DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0101_3F_" + i.ToString());
                   }
                   catch
                   {}
               }
           }
       }
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_3F()
       {
       }
        /// <summary>
        /// 设置单天线触发距离
        /// </summary>
        /// <param name="param">参数标记(预留)\r\n报警范围</param>
       public Frame_0101_3F(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x3F;
               List<Byte> list = new List<byte>();
               // Builds the payload as Frame_0101_3B does: the first field as one byte, plus
               // optional key/value runs only when there are exactly two fields.
               String[] arrStr = param.Split('|');
               list.Add(Byte.Parse(arrStr[0]));
               //其他参数(可选参数)
               if (arrStr.Length == 2)
               {
                   // The dictionary's keys and values are flattened straight into the payload with
                   // no count or separator.
                   Dictionary<byte, byte[]> optionalParamDic = GetOptionalParam(arrStr[1]);
                   foreach (KeyValuePair<Byte, Byte[]> KVP in optionalParamDic)
                   {
                       list.Add(KVP.Key);
                       list.AddRange(KVP.Value);
                   }
               }

               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_3F(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Maps the status byte through the table.
           return DIC_RESPONSE_CODE[Data[0]];
       }
    }
    /// <summary>
    ///0101 读取单天线触发距离
    /// </summary>
   public class Frame_0101_40 : BaseFrame
    {
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_40()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x40;
               List<Byte> list = new List<byte>();
               // Sends an empty payload.
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_40(),Error！" + e.Message);
           }
       }
       /// <summary>
       /// Produces "count|id,HHHH&amp;…" from a count byte and three-byte groups of one ID byte and
       /// a 16-bit value, in the same way as Frame_0101_3C and Frame_0101_3E.
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           //参数个数
           str += Data[0];
           str += "|";
           //以3个字节为组格式化
           for (int i = 1; i < Data.Length; i += 3)
           {
               str += Data[i] + "," + GetU16ByBytes(Data, i + 1).ToString("X4") + "&";
           }
           // The trailing '&' is trimmed. The '|' after the count stays even when there are no
           // groups.
           str = str.TrimEnd('&');
           return str;
       }
    }
    /// <summary>
    /// 设置 z轴偏转灵敏度
    /// </summary>
   public class Frame_0101_43 : BaseFrame
   {
       /// <summary>
       /// This class has no static constructor, so these texts stay as written whatever
       /// LanguageType is.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_43()
       {
       }
        /// <summary>
        /// 设置 z轴偏转灵敏度
        /// </summary>
        /// <param name="param">z偏转的灵敏度</param>
       public Frame_0101_43(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x43;
               List<Byte> list = new List<byte>();
               // The value is one decimal byte from 0 to 255; anything else fails Byte.Parse and
               // is wrapped below.
               list.Add(Byte.Parse(param));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_43(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Maps the status byte: 0 or 1 give a text, and any other value throws
           // KeyNotFoundException.
           return DIC_RESPONSE_CODE[Data[0]];
       }
   }

    /// <summary>
    /// 读取 z轴偏转灵敏度
    /// </summary>
   public class Frame_0101_44 : BaseFrame
   {
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_44()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x44;
               // Only Data_Len is set to 0; Data itself is not assigned in this constructor.
               Data_Len = 0;

           }
           catch (Exception e)
           {throw new Exception("Frame_0101_44(),Error！" + e.Message); }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte as a decimal string, the same form that Frame_0101_43
           // takes as its parameter.
           return Data[0].ToString();
       }
    }
    /// <summary>
    /// 设置报警门限
    /// </summary>
   public class Frame_0101_48 :BaseFrame
    {
       /// <summary>
       /// Holds status texts for the set command 0x48; they are not localised.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_48()
       {
       }
        /// <summary>
        /// 设置报警门限
        /// </summary>
        /// <param name="param">尾标签报警门限\r\n笔标签报警门限</param>
       public Frame_0101_48(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x48;
               List<Byte> list = new List<byte>();
               String[] arrStr = param.Split('|');
               // Exactly two '|'-separated fields are required. This check throws before any bytes
               // are built, and the message is then wrapped as usual.
               if (arrStr.Length != 2)
               {
                   throw new Exception("Param Error");
               }
               // Both fields are converted by MyString.StringToByte and concatenated with no
               // separator or length, so the payload does not mark where the first field ends.
               list.AddRange(MyHelper.MyString.StringToByte(arrStr[0]));
               list.AddRange(MyHelper.MyString.StringToByte(arrStr[1]));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_48(),Error！" + e.Message);
           }
       }
       /// <summary>
       /// Writes each reply byte as two uppercase hex digits and adds a '|' after every second
       /// byte, giving one field per byte pair. For example, {0x01, 0x2C, 0x00, 0x64} becomes
       /// "012C|0064". With an odd byte count, the last byte forms a one-byte field, as in
       /// "012C|00".
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           for (int i = 0; i < Data.Length; i++)
           {
               // Convert.ToString in base 16 yields lowercase digits with no padding, so ToUpper
               // and PadLeft make 0x0A print as "0A".
               str += Convert.ToString(Data[i], 16).ToUpper().PadLeft(2,'0');
               if (i % 2 == 1)
               {
                   str += "|";
               }
           }
           // Removes the '|' left after the final pair.
           return str.TrimEnd('|');
       }
    }
    /// <summary>
    /// 设置休眠模式
    /// </summary>
   public class Frame_0101_56 : BaseFrame
   {
       /// <summary>
       /// Holds status texts for the set command 0x56; they are not localised.
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_56()
       {
       }
        /// <summary>
        /// 设置休眠模式
        /// </summary>
        /// <param name="param">休眠模式</param>
       public Frame_0101_56(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x56;
               List<Byte> list = new List<byte>();
               // The mode is one decimal byte from 0 to 255; Byte.Parse throws on null, on an
               // empty string or on values outside that range.
               list.Add(Byte.Parse(param));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_56(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Maps the status byte; a code other than 0 or 1 throws.
           return DIC_RESPONSE_CODE[Data[0]];
       }
   }
    /// <summary>
    /// 读取休眠模式
    /// </summary>
   public class Frame_0101_57 : BaseFrame
   {
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
        /// <summary>
        /// 发送构造帧
        /// </summary>
       public Frame_0101_57()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x57;
               List<Byte> list = new List<byte>();
               // Sends an empty payload.
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_57(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the mode byte from the reply as a decimal string, without a table lookup.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 设置LED灯显示样式
   /// </summary>
   public class Frame_0101_58 : BaseFrame
   {
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_58()
       {
       }
       /// <summary>
       /// 设置LED灯显示样式
       /// </summary>
       /// <param name="param">LED显示样式</param>
       public Frame_0101_58(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x58;
               List<Byte> list = new List<byte>();
               // Convert.ToByte parses decimal values from 0 to 255 as Byte.Parse does, except
               // that a null param yields 0 instead of throwing.
               list.Add(Convert.ToByte(param));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_58(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte as decimal text, not mapped through DIC_RESPONSE_CODE.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 读取LED灯显示样式
   /// </summary>
   public class Frame_0101_59 : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_59()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x59;
               // Only Data_Len is set; no Data array is built for this request.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_59(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the style byte from the reply in decimal.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 设置基带频偏参数(S5S6S8)
   /// </summary>
   public class Frame_0101_5A :BaseFrame
   {
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_5A()
       {
       }
       /// <summary>
       /// 设置基带频偏参数(S5S6S8)
       /// </summary>
       /// <param name="param">五个频点放在一期</param>
       public Frame_0101_5A(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x5A;
               List<Byte> list = new List<byte>();
               // Each '|' field is a decimal number formatted as four lowercase hex digits. For
               // example, "300" becomes "12c" and is padded to "012c".
               foreach (var item in param.Split('|'))
               {
                   String tem = Convert.ToString(Convert.ToInt32(item), 16).PadLeft(4,'0');
                   // The padded text goes to MyString.StringToByte. Frame_0101_5B reads each byte
                   // pair back with the first byte as the high part. PadLeft only lengthens, so a
                   // value above 65535, or a negative value (-1 gives "ffffffff"), produces more
                   // than four hex digits.
                   Byte[] bs = MyString.StringToByte(tem);
                   list.AddRange(bs);
               }

               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_5A(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte as a decimal string, not mapped through
           // DIC_RESPONSE_CODE.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 读取基带频偏参数(s5s6s8)
   /// </summary>
   public class Frame_0101_5B : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_5B()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x5B;
               // Data_Len is 0, and Data is not assigned for this read request.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_5B(),Error！" + e.Message);
           }
       }
       /// <summary>
       /// Joins reply bytes in pairs into 16-bit values printed in decimal. The even-index byte
       /// supplies the high hex digits, the next byte is appended as two hex digits, and the text
       /// is parsed in base 16. For {0x01, 0x2C, 0x00, 0x64} the pairs give "12C" and "064", so the
       /// result is "300|100". On an odd-length reply, the last byte starts a pair that is never
       /// completed and is dropped.
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           string tem = "";
           
           for (int i = 0; i < Data.Length; i++)
           {
               if ( i % 2 == 0)
               {
                   // The high byte needs no padding because it leads the number. The low byte must
                   // use X2 so that 0x01, 0x05 reads as "105" = 261, not "15".
                   tem = Data[i].ToString("X");
               }
               else 
               {
                   tem +=Data[i].ToString("X2");
                   str += Convert.ToInt32(tem, 16) + "|";
               }
           }
           str = str.TrimEnd('|');
           return str;
       }
   }
   /// <summary>
   /// 设置基带频偏参数(S7S9)
   /// </summary>
   public class Frame_0101_5C :BaseFrame
   {
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_5C()
       {
       }
       /// <summary>
       /// 设置基带频偏参数(S7S9)
       /// </summary>
       /// <param name="param">两个频点放一起</param>
       public Frame_0101_5C(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x5C;
               List<Byte> list = new List<byte>();
               String[] strs = param.Split('|');
               for (int i = 0; i < strs.Length; i++)
               {
                   //如果超过2个字节，就转成hex16显示
                   if (strs[i].Length > 2)
                   {
                       // A field of three or more characters is sent as two bytes from its
                       // four-digit hex text, as in Frame_0101_5A: "12000" becomes "2ee0". The
                       // test is on string length, not value, so "99" is one byte while "100" or
                       // "050" is two.
                       String tem = Convert.ToString(Convert.ToInt32(strs[i]), 16).PadLeft(4,'0');
                       Byte[] bs = MyString.StringToByte(tem);
                       list.AddRange(bs);
                   }
                   else
                   {
                       // A one- or two-character field is one decimal byte. For example, "3|12000"
                       // builds three bytes: 3, followed by the two bytes for 12000.
                       list.Add(Byte.Parse(strs[i]));
                   }
               }
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_5C(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte in decimal.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 读取基带频偏参数(S7S9)
   /// </summary>
   public class Frame_0101_5D : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_5D()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x5D;
               // Sets an empty length, and no payload array is built.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_5D(),Error！" + e.Message);
           }
       }
       /// <summary>
       /// Reads five single-byte fields first, then 16-bit values from index 5 onward, pairing each
       /// odd index with the even index after it. For {1, 2, 3, 4, 5, 0x2E, 0xE0} this gives
       /// "1|2|3|4|5|12000".
       /// </summary>
       public override string GetReturnData()
       {
           String str = "";
           string tem = "";
           for (int i = 0; i < Data.Length; i++)
           {
               if (i<5)
               {
                   str += Data[i] + "|";
               }else 
               if ( i % 2 == 1)
               {
                   // The pairs start at index 5, so odd indexes begin a pair and even ones
                   // complete it, the reverse of Frame_0101_5B. The high byte is written without
                   // padding.
                   tem = Data[i].ToString("X");
               }
               else 
               {
                   // The low byte is padded to two hex digits before the combined text is parsed
                   // in base 16. For example, "2E" + "E0" = 0x2EE0 = 12000.
                   tem +=Data[i].ToString("X2");
                   str += Convert.ToInt32(tem, 16) + "|";
               }
           }
           return str.TrimEnd('|');
       }
   }
   /// <summary>
   /// 设置滤波参数(s5s6s8)
   /// </summary>
   public class Frame_0101_5E : BaseFrame
   {
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
	    {0x00,"0|OK"},
	    {0x01,"1|配置失败"}
        };
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_5E()
       {
       }
       /// <summary>
       /// 设置滤波参数(s5s6s8)
       /// </summary>
       /// <param name="param">五个频点放在一起</param>
       public Frame_0101_5E(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x5E;
               List<Byte> list = new List<byte>();
               // The code sends a single byte parsed from the decimal param; a param containing
               // '|' makes Convert.ToByte fail, and the failure is wrapped below.
               list.Add(Convert.ToByte(param));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_5E(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte in decimal.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 读取滤波参数( s5s6s8)
   /// </summary>
   public class Frame_0101_5F : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_5F()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x5F;
               // No payload is built; Data_Len is 0.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_5F(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte as a decimal string.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 设置低通滤波截止频率参数(S7S9)
   /// </summary>
   public class Frame_0101_60 : BaseFrame
   {
      public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
      {
      {0x00,"0|OK"},
      {0x01,"1|配置失败"}
      };
      /// <summary>
      /// 发送构造帧
      /// </summary>
      public Frame_0101_60()
      {
      }
      /// <summary>
      /// 设置低通滤波截止频率参数(S7S9)
      /// </summary>
      /// <param name="param">两个频点放一起</param>
       public Frame_0101_60(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x60;
               List<Byte> list = new List<byte>();
               // Only the first two '|' fields are sent, each as one decimal byte. Fewer than two
               // fields throws IndexOutOfRangeException, which the catch wraps; any extra fields
               // are ignored.
               String[] strs = param.Split('|');
               list.Add(Convert.ToByte(strs[0]));
               list.Add(Convert.ToByte(strs[1]));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_60(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte as a decimal string.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 读取低通滤波截止频率参数(S7S9)
   /// </summary>
   public class Frame_0101_61 : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_61()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x61;
               // The read request carries no data bytes.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_61(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte in decimal.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 设置滤波长度参数(s9)
   /// </summary>
   public class Frame_0101_62 : BaseFrame
   {
       /// <summary>
       /// 回复码
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
        {0x00,"0|OK"},
        {0x01,"1|配置失败"}
        };
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_62()
       {
       }
       /// <summary>
       /// 设置滤波长度参数(S9)
       /// </summary>
       /// <param name="param">两个频点放一起</param>
       public Frame_0101_62(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x62;
               List<Byte> list = new List<byte>();
               String[] strs = param.Split('|');
               list.Add(Convert.ToByte(strs[0]));
               list.Add(Convert.ToByte(strs[1]));
               // The third field is a decimal number formatted as at least four hex digits. The
               // first two digits become one byte and the next two another. For example, "1|2|300"
               // gives "012c" and the bytes 1, 2, 0x01, 0x2C.
               String str = Convert.ToString(Convert.ToInt32(strs[2]), 16).PadLeft(4, '0');
               // Substring takes the digits by position from the left, and each pair is parsed
               // back from base 16 into a byte.
               list.Add((Byte)Convert.ToInt32(str.Substring(0, 2),16));
               list.Add((Byte)Convert.ToInt32(str.Substring(2, 2), 16));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_62(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the first reply byte in decimal.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 读取滤波长度参数(S9)
   /// </summary>
   public class Frame_0101_63 : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_63()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x63;
               // The read request has an empty payload.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_63(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // A reply longer than two bytes is read as two single bytes plus a 16-bit value from
           // Data[2] (high) and Data[3] (low), mirroring Frame_0101_62. This long form reads four
           // bytes.
           if (Data.Length > 2)
           {
               string str = Data[0] + "|" + Data[1] + "|";
               // Only the low byte is padded to two hex digits. For example, {1, 2, 0x01, 0x2C}
               // gives "1" + "2c" = 300, so the result is "1|2|300".
               str += Convert.ToInt32(Convert.ToString(Data[2], 16) + Convert.ToString(Data[3], 16).PadLeft(2, '0'),16);
               return str;
           }
           // A reply of one or two bytes returns only Data[0] as a decimal string.
           return Data[0].ToString();
       }
   }
   /// <summary>
   /// 设置延时计数(s2)
   /// </summary>
   public class Frame_0101_64 : BaseFrame
   {
       /// <summary>
       /// 回复码
       /// </summary>
       public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
        {0x00,"0|OK"},
        {0x01,"1|配置失败"}
        };
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_64()
       {
       }
       /// <summary>
       /// 设置延时计数(s2)
       /// </summary>
       /// <param name="param">两个频点放一起</param>
       public Frame_0101_64(String param)
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x64;
               List<Byte> list = new List<byte>();
               // The count is one decimal byte from 0 to 255. A null param becomes 0 through
               // Convert.ToByte rather than throwing.
               list.Add(Convert.ToByte(param));
               Data = list.ToArray();
               Data_Len = (UInt16)Data.Length;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_64(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Maps the status byte through the table; any code other than 0 or 1 throws
           // KeyNotFoundException.
           return DIC_RESPONSE_CODE[Data[0]];
       }
   }
   /// <summary>
   /// 读延时计数( s2)
   /// </summary>
   public class Frame_0101_65 : BaseFrame
   {
       /// <summary>
       /// 发送构造帧
       /// </summary>
       public Frame_0101_65()
       {
           try
           {
               CW = new ControlWord();
               CW.CW_8_11 = "0101";
               CW.CW_MID = 0x65;
               // Only the control word identifies this read request; Data_Len is 0.
               Data_Len = 0;
           }
           catch (Exception e)
           {
               throw new Exception("Frame_0101_65(),Error！" + e.Message);
           }
       }
       public override string GetReturnData()
       {
           // Returns the count byte from the reply as a decimal string, the same form
           // Frame_0101_64 accepts.
           return Data[0].ToString();
       }
   }
}
