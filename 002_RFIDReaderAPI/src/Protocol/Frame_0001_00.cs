/*
 * Builds a request with CW_8_11 "0001" and MID 0x00 that carries no data, and decodes its reply.
 * GetReturnData builds "V<version>|<description>[|<number>]" from Data. The data holds 4 version
 * bytes, a 2-byte big-endian length followed by that many ASCII bytes, and an optional big-endian
 * 32-bit value when bytes remain.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 取得读写器基本信息的传输
    /// </summary>
    public class Frame_0001_00 : BaseFrame
    {
        public Frame_0001_00()
        {
            try
            {
                //1、控制字
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x00;
                //2、数据长度
                this.Data_Len = 0x00;
            }
            catch (Exception e)
            {
                throw new Exception("Frame_0001_00(),Error！" + e.Message);
            }
        }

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
            Int32 index = 4;
            #region 厂家描述
            ushort dataLen = this.GetU16ByBytes(Data, index); index += 2;
            byte[] des = new byte[dataLen];
            Array.Copy(Data, index, des, 0, des.Length);
            result += "|" + System.Text.Encoding.ASCII.GetString(des); index += des.Length;
            #endregion

            #region 软件版本【兼容以前的版本，在原来基础上加支持软件版本】
            // Read only when bytes follow the description; one to three leftover bytes make
            // GetU32ByBytes throw.
            if (index < Data.Length)
            {
                uint r = this.GetU32ByBytes(Data, index);
                result += "|" + r;
            }
            #endregion
            return result;
        }
    }
}
