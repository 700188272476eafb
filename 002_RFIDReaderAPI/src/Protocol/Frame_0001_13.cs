/*
 * Builds the request with message ID 0x13 from a '-'-separated string. Each part is converted with
 * MyString.StringToByte and the results are joined in order. The reply's first byte is mapped
 * through a two-entry status table that the static constructor may localize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置读写器MAC地址
    /// </summary>
    public class Frame_0001_13 : BaseFrame
    {
        /// <summary>
        /// Reply status byte to "code|text". Only key 1 can be localized.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|读写器MAC参数错误" } };
        static Frame_0001_13()
        {
            if (LanguageType == 1)
            {
                // Refreshes only key 1, from resource Frame_0001_13_1. A failure keeps the default
                // text.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_13_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0001_13() { }
        public Frame_0001_13(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x13;

                List<byte> _ramData = new List<byte>();

                // Each part is converted on its own, so the payload length is the sum of the
                // converted parts. The number of parts is not checked here.
                string[] _params = param.Split('-');
                foreach (var _param in _params)
                {
                    _ramData.AddRange(MyString.StringToByte(_param));
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_13(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Status lookup. An unknown byte throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }



    }
}
