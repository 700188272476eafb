using Modbus;
using Modbus.Device;
using RFIDReaderAPI.MyConnect;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;
using System;
using System.IO;

namespace RFIDReaderAPI
{
    /// <summary>
    /// Sends one command frame on a registered connection and returns the reply as text. Replies
    /// are "code|text" strings; a reply that does not come is S_TIMEOUT ("-2|…"), a failure while
    /// sending is S_EXCPTION ("-3|…").
    /// </summary>
    public class Base_Option
    {
        protected static string S_TIMEOUT = "-2|Timeout";
        protected static string S_EXCPTION = "-3|Exception";

        /// <summary>
        /// Held by callers that must not interleave their frames on this option object.
        /// </summary>
        protected object writeLock = new object();

        public Base_Option()
        {
        }

        /// <summary>
        /// 切换返回信息语言: 0 Chinese, 1 English.
        /// </summary>
        public static void ChangeLanguage(int languageType)
        {
            if (languageType == 0)
            {
                S_TIMEOUT = "-2|超时";
                S_EXCPTION = "-3|异常";
            }
            else
            {
                S_TIMEOUT = "-2|Timeout";
                S_EXCPTION = "-3|Exception";
            }
        }

        /// <summary>
        /// Sends frame on the connection connID and waits up to timeout ms for the reply of type T
        /// (matched by category and MID); returns the reply's GetReturnData(). On a shared RS-485
        /// bus the frame goes to the address of connID, and the wait is the bus's own, which
        /// RFIDReader.SetTimeOut sets.
        /// </summary>
        protected string SendParam<T>(BaseFrame frame, string connID, int timeout) where T : BaseFrame, new()
        {
            string result = S_TIMEOUT;
            try
            {
                BaseConnect conn = RFIDReader.DIC_CONNECT[connID];
                SerialConnectFor485 bus = conn as SerialConnectFor485;
                conn.SendSingleFrame(frame, connID);
                T resFrame = bus != null ? bus.WaitResponse<T>() : conn.WaitResponse<T>(timeout);
                if (resFrame != null)
                {
                    result = resFrame.GetReturnData();
                }
            }
            catch (Exception)
            {
                result = S_EXCPTION;
            }
            return result;
        }

        /// <summary>
        /// Runs a Modbus frame on the connection's Modbus master (TCP or RTU) by its function code:
        /// 0x03 reads the registers into Data, big-endian, and returns GetReturnData(); 0x06 and 0x10
        /// write and return "0|OK". A slave exception gives "code|text".
        /// </summary>
        protected string SendParam(string connID, BaseFrame modbusFrame)
        {
            string result = S_TIMEOUT;
            try
            {
                BaseConnect conn = RFIDReader.DIC_CONNECT[connID];
                ModbusMaster master = conn._modbusTcp != null ? (ModbusMaster)conn._modbusTcp : conn._modbusSlave;
                switch (modbusFrame.FunctionCode)
                {
                    case 0x03:
                        ushort[] registers = master.ReadHoldingRegisters(modbusFrame.SlaveAddress, modbusFrame.StartAddress, modbusFrame.NumberOfPoints);
                        byte[] data = new byte[registers.Length * 2];
                        for (int i = 0; i < registers.Length; i++)
                        {
                            data[i * 2] = (byte)(registers[i] >> 8);
                            data[i * 2 + 1] = (byte)registers[i];
                        }
                        modbusFrame.Data = data;
                        modbusFrame.Data_Len = (ushort)data.Length;
                        result = modbusFrame.GetReturnData();
                        break;
                    case 0x06:
                        master.WriteSingleRegister(modbusFrame.SlaveAddress, modbusFrame.RegisterAddress, modbusFrame.Value);
                        result = "0|OK";
                        break;
                    case 0x10:
                        master.WriteMultipleRegisters(modbusFrame.SlaveAddress, modbusFrame.StartAddress, modbusFrame.List);
                        result = "0|OK";
                        break;
                    default:
                        result = S_EXCPTION;
                        break;
                }
            }
            catch (SlaveException ex)
            {
                result = ex.SlaveExceptionCode + "|" + ex.Message;
            }
            catch (IOException)
            {
                result = S_TIMEOUT;
            }
            catch (TimeoutException)
            {
                result = S_TIMEOUT;
            }
            catch (Exception)
            {
                result = S_EXCPTION;
            }
            return result;
        }

        /// <summary>
        /// The Modbus slave address: the first ':' field of the connection id ("addr:ip:port" or
        /// "addr:COM:baud").
        /// </summary>
        protected byte CheckSlaveAddress(string connID)
        {
            return byte.Parse(connID.Split(':')[0]);
        }

        /// <summary>
        /// Sends a whole frame given as hex, as the debug log shows it ("AA …" with its CRC, which
        /// is computed again on sending), and returns the hex data of the reply with the same
        /// category and MID.
        /// </summary>
        public static string SendCustomCommand(string connID, string param)
        {
            string result = S_TIMEOUT;
            try
            {
                BaseFrame frame = new BaseFrame(MyString.StringToByte(param));
                BaseConnect conn = RFIDReader.DIC_CONNECT[connID];
                conn.SendSingleFrame(frame, connID);
                string key = frame.CW.CW_8_11 + "_" + frame.CW.CW_MID.ToString("X2");
                BaseFrame resFrame = conn.WaitResponse(key, BaseConnect.DEFAULT_TIMOUT);
                if (resFrame != null)
                {
                    result = resFrame.GetReturnData();
                }
            }
            catch (Exception)
            {
                result = S_EXCPTION;
            }
            return result;
        }
    }
}
