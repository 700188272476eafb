/*
 * Builds the request with message ID 0x23 from a '|'-separated string in which field position
 * decides the encoding. Field 1 becomes a 16-bit value, field 4 a list of '&'-separated "a,b" byte
 * pairs, and every other field one byte. The reply status is mapped through a table the static
 * constructor may localize. Frame_0001_24 reads a reply laid out in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 写入GPO参数
    /// </summary>
    public class Frame_0001_23 : BaseFrame
    {
        /// <summary>
        /// Reply status byte to "code|text". Only key 1 can be localized.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|保存失败" } };
        static Frame_0001_23()
        {
            if (LanguageType == 1)
            {
                // Refreshes only key 1, from resource Frame_0001_23_1.
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Properties.Resources.ResourceManager.GetString("Frame_0001_23_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0001_23() { }

        /// <summary>
        /// 写入GPO参数
        /// </summary>
        /// <param name="param">模型选项|自定义或保留模式下GPO1输出时间|输出行为模式GPO1|输出行为模式GPO2|结果调用顺序</param>
        public Frame_0001_23(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x23;

                List<byte> _ramData = new List<byte>();

                string[] _params = param.Split('|');
                // Fields are encoded by position and their count is not checked; e.g.
                // "1|500|2|3|1,10&2,20" gives 1, the 16-bit 500, 2, 3, then 1,10,2,20. Fields
                // after index 4 take one byte each.
                for (int i = 0; i < _params.Length; i++)
                {
                    if (i == 1)
                    {
                        _ramData.AddRange(GetReverseU16(_params[i]));
                    }
                    else if (i == 4)       //behaviors
                    {
                        string[] _items = _params[i].Split('&');
                        for (int j = 0; j < _items.Length; j++)
                        {
                            // Convert.ToInt32 followed by a byte cast keeps only the low 8 bits,
                            // so "1,300" stores 44 instead of throwing as byte.Parse would.
                            _ramData.Add((byte)System.Convert.ToInt32(_items[j].Split(',')[0]));
                            _ramData.Add((byte)System.Convert.ToInt32(_items[j].Split(',')[1]));
                        }
                    }
                    else
                    {
                        _ramData.Add(byte.Parse(_params[i]));
                    }
                }

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_23(),Error！" + ex.Message);
            }
        }


        public override string GetReturnData()
        {
            // Status lookup. An unknown byte throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }
    }
}
