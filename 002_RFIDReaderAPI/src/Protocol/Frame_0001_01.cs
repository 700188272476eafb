/*
 * Builds a request with CW_8_11 "0001" and MID 0x01, and decodes its reply. Any non-empty param
 * adds the two data bytes 01 01 whatever its text, while null or "" sends no data. GetReturnData
 * formats the first four bytes the same way Frame_0001_00 does. When Data_Len exceeds 7, it
 * appends the ASCII description whose big-endian length sits at offset 5.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 远程对象的传输
    /// </summary>
    public class Frame_0001_01 : BaseFrame
    {
        public Frame_0001_01(string param)
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x01;
                //2、数据长度
                if (!string.IsNullOrEmpty(param))
                {
                    this.Data_Len = 0x02;
                    this.Data = new byte[2];
                    Data[0] = 0x01;
                    Data[1] = 0x01;
                }
                else
                {
                    this.Data_Len = 0x00;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_01(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// Chains to the string constructor with null, which gives the request without data.
        /// </summary>
        public Frame_0001_01() : this(null) { }

        public override string GetReturnData()
        {
            string result = "V";

            #region 硬件版本
            if (Data[0] == 0x00 && Data[1] == 0x00)
            {
                result += Data[2] + "." + Data[3];//x.xx
            }
            else if (Data[0] == 0x00)
            {
                result += Data[1] + "." + Data[2] + "." + Data[3];//x.xx.xx
            }
            else
            {
                result += Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3];//xxx.xx.xx
            }
            #endregion

            // Tests Data_Len rather than Data.Length, so Data_Len must match Data before this is
            // called; byte 4 is not read.
            if (Data_Len > 7)
            {
                #region 厂家描述
                int index = 5;
                UInt16 dataLen = GetU16ByBytes(Data, index); index += 2;
                byte[] des = new byte[dataLen];
                Array.Copy(Data, index, des, 0, des.Length);
                result += "|" + System.Text.Encoding.ASCII.GetString(des);
                #endregion
            }
            return result;
        }
    }
}
