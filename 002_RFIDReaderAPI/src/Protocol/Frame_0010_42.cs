/*
 * Builds the request frame for message 0x42 in category "0010" from an antenna byte, the EPC bytes
 * and a type byte, with no data payload. Optional "&" separated "tag,value" pairs can follow in a
 * fourth "|" part. Replies are handled as in the 0x41 frame: code 2 appends the third data byte as
 * an address, and other codes come from a static table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_42 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0, "0|OK"},
            {1, "1|天线端口参数错误"},
            {2, "2|写入参数错误"},
            {3, "3|-"}
        };

        static Frame_0010_42()
        {
            // Entries 1 to 3 are localized once, on first use of the type, from "Frame_0010_42_"
            // resources. Entry 0 keeps "0|OK".
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_42.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_42_" + i);
                    }
                    catch
                    { }
                }
            }
        }

        #endregion

        public Frame_0010_42()
        { }

        public Frame_0010_42(string param)
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x42", 16);

                List<byte> BytePackage = new List<byte>();
                string[] strParam = param.Split('|');

                BytePackage.Add(byte.Parse(strParam[0]));//天线号
                BytePackage.AddRange(MyString.StringToByte(strParam[1]));//EPC号
                BytePackage.Add(byte.Parse(strParam[2]));//写入类型	

                // Each pair is written in input order as a decimal tag byte followed by its value
                // bytes, with no length prefix.
                if (strParam.Length == 4)
                {
                    string[] multiParam = strParam[3].Split('&');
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
                throw new Exception("Frame_0010_42(),Error！" + Ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // When the code is 2 the reply needs at least three data bytes. Any code above 3
            // throws KeyNotFoundException.
            if (base.Data[0] == 2)
                return "2|写入参数错误。错误地址：" + base.Data[2];
            else
                return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
