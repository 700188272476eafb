/*
 * Sends firmware data to a reader one block per call, holding the inherited writeLock while a
 * block is being sent so that concurrent calls through that lock cannot interleave frames. The
 * three non-Modbus methods make up to three attempts with a 3000 wait and stop at the first result
 * that is non-empty and does not start with "-". The Modbus baseband method builds its frame with
 * a frame type and the slave address from CheckSlaveAddress and sends it once. In every method an
 * exception is caught and reported as an empty string.
 */
using System;
using System.Net.Sockets;

using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.Protocol.Modbus;

namespace RFIDReaderAPI
{
    /// <summary>
    /// 升级
    /// </summary>
    public class Upgrade_Option : Base_Option
    {
        /// <summary>
        /// 升级APP
        /// </summary>
        public string UpdateApplication(string connID, uint dataIndex, byte[] param)
        {
            string result = "";
            
            try
            {
                lock (writeLock)
                {
                    Frame_0100_00 frame = new Frame_0100_00(dataIndex, param);

                    // Retries up to three times: for example "-1", "-1", then a good reply returns
                    // the good reply, while three failures return the last failed result.
                    for (int i = 0; i < 3; i++)
                    {
                        result = SendParam<Frame_0100_00>(frame, connID, 3000);

                        if (!string.IsNullOrEmpty(result) && !result.StartsWith("-"))
                        {
                            break;
                        }
                    }  
                }
            }
            catch (Exception ex)
            {
                // An empty string here means an exception occurred, which the caller cannot tell
                // apart from an empty reply.
                result = "";
            }

            return result;
        }

        /// <summary>
        /// 升级基带
        /// </summary>
        public string UpdateBaseBand(string connID, uint dataIndex, byte[] param)
        {
            string result = "";

            try
            {
                lock (writeLock)
                {
                    Frame_0100_01 frame = new Frame_0100_01(dataIndex, param);
                    result = "";

                    // Same three-attempt loop as UpdateApplication, but for the baseband frame.
                    for (int i = 0; i < 3; i++)
                    {
                        result = SendParam<Frame_0100_01>(frame, connID, 3000);

                        if (!string.IsNullOrEmpty(result) && !result.StartsWith("-"))
                        {
                            break;
                        }
                    }   
                }
            }
            catch (Exception ex)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// 升级RFID芯片固件
        /// </summary>
        public string UpdateChipFirmware(string connID, uint dataIndex, byte[] param)
        {
            string result = "";

            try
            {
                lock (writeLock)
                {
                    Frame_0100_E0 frame = new Frame_0100_E0(dataIndex, param);
                    result = "";

                    // Same three-attempt loop, used for chip firmware blocks.
                    for (int i = 0; i < 3; i++)
                    {
                        result = SendParam<Frame_0100_E0>(frame, connID, 3000);

                        if (!string.IsNullOrEmpty(result) && !result.StartsWith("-"))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// ST_376 -Modbus16 更新基带固件,发送帧类型，包索引，数据
        /// </summary>
        public string UpdateMBaseBand(string connID, short type, uint dataIndex, byte[] param)
        {
            string result = "";

            try
            {
                lock (writeLock)
                {
                    // type, dataIndex and param all go into the Modbus frame; unlike the other
                    // methods here, it makes a single attempt with no retry.
                    Modbus_16_0400 frame = new Modbus_16_0400(type, dataIndex, param);
                    frame.SlaveAddress = CheckSlaveAddress(connID);

                    result = SendParam(connID, frame);
                }
            }
            catch (Exception ex)
            {
                result = "";
            }

            return result;
        }
    }
}
