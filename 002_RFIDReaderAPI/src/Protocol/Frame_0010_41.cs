/*
 * Builds the request frame for message 0x41 in category "0010". It writes an antenna byte, the EPC
 * bytes and a write-type byte, then the data to write preceded by its byte length from
 * GetReverseU16. A fifth "|" part may add "&" separated "tag,value" pairs with decimal tags and
 * raw value bytes. The reply's first byte selects a result text, and code 2 also reports an
 * address byte.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_41 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0, "0|OK"},
            {1, "1|天线端口参数错误"},
            {2, "2|写入参数错误"},
            {3, "3|-"}
        };

        static Frame_0010_41()
        {
            // Entries 1 to 3 are localized once per type from "Frame_0010_41_" resources, provided
            // LanguageType is 1 when the type is first used.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_41.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_41_" + i);
                    }
                    catch
                    { }
                }
            }
        }

        #endregion

        public Frame_0010_41()
        { }

        public Frame_0010_41(string param)
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x41", 16);

                List<byte> BytePackage = new List<byte>();
                string[] strParam = param.Split('|');

                BytePackage.Add(byte.Parse(strParam[0]));//天线号
                BytePackage.AddRange(MyString.StringToByte(strParam[1]));//EPC号
                BytePackage.Add(byte.Parse(strParam[2]));//写入类型	
                byte[] writedata = MyString.StringToByte(strParam[3]);//要写的字符串数据
                // The length counts bytes after conversion, so "11223344" gives 4.
                BytePackage.AddRange(this.GetReverseU16((UInt16)writedata.Length));//写入数据的字节长度
                BytePackage.AddRange(writedata);

                // The pairs are written in input order; a pair without a comma throws
                // IndexOutOfRangeException, which is wrapped below.
                if (strParam.Length == 5)
                {
                    string[] multiParam = strParam[4].Split('&');
                    foreach (string _param in multiParam)
                    {
                        string[] oneParam = _param.Split(',');
                        BytePackage.Add(byte.Parse(oneParam[0]));
                        BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                    }
                }
                
                base.Data = BytePackage.ToArray();
                base.Data_Len = (UInt16)base.Data.Length;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_41(),Error！" + Ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // For code 2 the address comes from the third data byte, so the reply must carry at
            // least three bytes. Any other code above 3 throws KeyNotFoundException.
            if (base.Data[0] == 2)
                return "2|写入参数错误。错误地址：" + base.Data[2];
            else
                return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
