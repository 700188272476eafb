/*
 * Builds a one-byte CW_8_11 "0001", CW_MID 0x62 request from decimal text and maps the reply's
 * status byte to "code|text". The response table starts with built-in texts. The static
 * constructor runs once before the class is first used and swaps in resource strings when
 * LanguageType is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设置GPIO状态</para>
    ///<para>默认下IO口输出是1；输入-输出0-低电平，1-高电平</para>
    ///</summary>    
    public class Frame_0001_62 : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|设置失败"}
        };

        /// <summary>
        /// This class reads LanguageType only here, so changing it after first use leaves the table
        /// as it is. The loop covers keys 1 to Count - 1, which here is only key 1, looked up as
        /// "Frame_0001_62_1". Entry 0 keeps "0|OK", and a lookup that throws keeps the built-in
        /// text.
        /// </summary>
        static Frame_0001_62()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_62_" + i);
                    }
                    catch
                    { }
                }               
            }
        }

        public Frame_0001_62()
        {
        }
        /// <summary> 
        /// 写0关闭，1打开
        /// 关闭IO0	00 00
        /// 初始化时，IO0默认为低电平输出，关闭IO0，即拉低IO0
        /// 
        /// 打开IO0	00 01
        /// 初始化时，IO0默认为低电平输出，打开IO0，即拉高IO0
        /// 
        /// </summary>  
        /// 可以设置的IO编号如下：
        /// 1.写0关闭，1打开
        /// IO0 	00 00 
        /// 初始化时，IO0默认为低电平输出，关闭IO0，即拉低IO0
        /// IO0 	00 01 
        /// 初始化时，IO0默认为低电平输出，打开IO0，即拉高IO0
        /// 
        /// IO1 	10 00 
        /// 初始化时，IO1默认为低电平输出，关闭IO1，即拉低IO1
        /// IO1 	10 01 
        /// 初始化时，IO1默认为低电平输出，打开IO1，即拉高IO1
        /// 
        /// IO2 	20 00 
        /// 初始化时，IO2默认为低电平输出，关闭IO2，即拉低IO2
        /// IO2 	20 01 
        /// 初始化时，IO2默认为低电平输出，打开IO2，即拉高IO2
        /// 
        /// IO3 	30 00 
        /// 初始化时，IO3默认为低电平输出，关闭IO3，即拉低IO3
        /// IO3 	30 01 
        /// 初始化时，IO3默认为低电平输出，打开IO3，即拉高IO3
        /// 
        /// ANT1 	40 00 
        /// 初始化时，ANT1默认为低电平输出，关闭ANT1，即拉低ANT1
        /// ANT1 	40 01 
        /// 初始化时，ANT1默认为低电平输出，打开ANT1，即拉高ANT1
        /// 
        /// ANT2 	50 00 	
        /// 初始化时，ANT2默认为低电平输出，关闭ANT2，即拉低ANT2
        /// ANT2 	50 01 	
        /// 初始化时，ANT2默认为低电平输出，打开ANT2，即拉高ANT2
        /// 
        /// ANT3 	60 00 	
        /// 初始化时，ANT3默认为低电平输出，关闭ANT3，即拉低ANT3
        /// ANT3 	60 01 	
        /// 初始化时，ANT3默认为低电平输出，打开ANT3，即拉高ANT3
        /// 
        /// ANT4 	70 00 	
        /// 初始化时，ANT4默认为低电平输出，关闭ANT4，即拉低ANT4
        /// ANT4 	70 01 	
        /// 初始化时，ANT4默认为低电平输出，打开ANT4，即拉高ANT4
        /// 
        /// 2.状态读取开关
        /// IO0 	00 90
        /// IO0 	00 91
        /// 
        /// IO1 	10 90
        /// IO1 	10 91
        /// 
        /// IO2 	20 90
        /// IO2 	20 91
        /// 
        /// IO3 	30 90
        /// IO3 	30 91
        /// 
        /// ANT1 	40 90
        /// ANT1 	40 91
        /// 
        /// ANT2 	50 90
        /// ANT2 	50 91
        /// 
        /// ANT3 	60 90
        /// ANT3 	60 91
        /// 
        /// ANT4 	70 90
        /// ANT4 	70 91
        public Frame_0001_62(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x62;
                var Lst = new List<byte>();
                // The whole parameter becomes exactly one byte through Byte.Parse, so "1" sends
                // 0x01 and "145" sends 0x91. Text that is not a whole number from 0 to 255 fails
                // and is rethrown with the "Frame_0001_62()" prefix.
                Lst.Add(Byte.Parse(param));
                Data = Lst.ToArray();
                Data_Len=(UInt16)Data.Length;                
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_62(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A status byte other than 0 or 1 throws KeyNotFoundException, and an empty reply
            // throws IndexOutOfRangeException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
