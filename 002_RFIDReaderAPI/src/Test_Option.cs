/*
 * Wraps reader test, calibration and configuration commands, most of which build one protocol
 * frame from the caller's arguments and pass it, with a connection ID and a wait value, to the
 * inherited SendParam, returning whatever string that call produces. Pipe-separated parameter
 * strings are split and parsed into typed constructor arguments, while other strings go to the
 * frame constructors unparsed. The Modbus variants first take their slave address from
 * CheckSlaveAddress and then use the two-argument SendParam overload. The log-switch pair skips
 * SendParam and drives the connection in RFIDReader.DIC_CONNECT directly, and the firmware-version
 * query stores a successful reply on that connection as ReaderSN.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;

using RFIDReaderAPI.MyConnect;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.Protocol.Modbus;

namespace RFIDReaderAPI
{
    /// <summary>
    /// 测试
    /// </summary>
    public class Test_Option : Base_Option
    {
        /// <summary>
        /// 设置 IDLE 模式的输出载波
        /// </summary>
        public string SendCarrier(string connID, string param)
        {
            // The param string reaches the frame constructor unchanged, so any parsing or range
            // handling of it happens inside Frame_0101_00 rather than here.
            Frame_0101_00 frame = new Frame_0101_00(param);
            // The third argument, 1500, is the wait handed to SendParam; most commands in this
            // class use it, and only the chip scan passes a longer 3000.
            return SendParam<Frame_0101_00>(frame, connID, 1500);
        }

        /// <summary>
        /// // ST_3761  -Modbus16 发送  IDLE 模式的输出载波
        /// </summary>
        public string SendMCarrier(string connID, string param)
        {
            Modbus_16_0500 frame = new Modbus_16_0500(param);
            // Modbus frames carry the slave address of the target device, so it is resolved per
            // connection before sending; the two-argument SendParam overload used here is given no
            // explicit wait.
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame); 
        }

        /// <summary>
        /// 设置天线切换器参数
        /// </summary>
        public string Set_0101_01(string connID, string param)
        {
            // Expects "a|b", for example "-3|1", which gives sbyte -3 and byte 1; fewer than two
            // fields throws IndexOutOfRangeException, non-numeric text throws FormatException, and
            // values outside -128..127 or 0..255 throw OverflowException, none of which is caught
            // in this method.
            string[] temp = param.Split('|');
            Frame_0101_01 frame = new Frame_0101_01(sbyte.Parse(temp[0]), byte.Parse(temp[1]));

            return SendParam<Frame_0101_01>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取天线切换器参数
        /// </summary>
        public string Get_0101_02(string connID)
        {
            Frame_0101_02 frame = new Frame_0101_02();
            return SendParam<Frame_0101_02>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置 GPIO 端口参数
        /// </summary>
        public string Set_0101_03(string connID, string param)
        {
            string[] temp = param.Split('|');
            // Four pipe-separated fields, each parsed as a byte in 0..255, for example "1|0|1|0";
            // a missing field or a bad value throws before anything is sent.
            Frame_0101_03 frame = new Frame_0101_03(byte.Parse(temp[0]), byte.Parse(temp[1]), byte.Parse(temp[2]), byte.Parse(temp[3]));

            return SendParam<Frame_0101_03>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取GPIO 端口参数
        /// </summary>
        public string Get_0101_04(string connID, string param)
        {
            string[] temp = param.Split('|');
            // Two pipe-separated byte fields select what is queried, for example "1|2"; extra
            // fields after the second are ignored.
            Frame_0101_04 frame = new Frame_0101_04(byte.Parse(temp[0]), byte.Parse(temp[1]));

            return SendParam<Frame_0101_04>(frame, connID, 1500);
        }

        /// <summary>
        /// 扫描RFID芯片
        /// </summary>
        public string Get_0101_05(string connID)
        {
            Frame_0101_05 frame = new Frame_0101_05();
            // A chip scan is given 3000 instead of the usual 1500, twice the wait of the other
            // commands here.
            return SendParam<Frame_0101_05>(frame, connID, 3000);
        }

        /// <summary>
        /// // ST_3761  -Modbus03  扫描RFID芯片
        /// </summary>
        public string Get_03_0510(string connID)
        {
            Modbus_03_0510 frame = new Modbus_03_0510();
            // The Modbus scan sets the slave address for this connection before sending, as the
            // other Modbus methods do.
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);            
        }

        /// <summary>
        /// 设置载波状态参数
        /// </summary>
        public string Set_0101_06(string connID, string param)
        {
            string[] temp = param.Split('|');
            // Two pipe-separated byte fields, for example "1|0"; parsing errors propagate to the
            // caller.
            Frame_0101_06 frame = new Frame_0101_06(byte.Parse(temp[0]), byte.Parse(temp[1]));
            
            return SendParam<Frame_0101_06>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取载波状态参数
        /// </summary>
        public string Get_0101_07(string connID)
        {
            Frame_0101_07 frame = new Frame_0101_07();
            return SendParam<Frame_0101_07>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取 GPIO 端口固件版本号
        /// </summary>
        public string Get_0101_30(string connID)
        {
            Frame_0101_30 frame = new Frame_0101_30();
            return SendParam<Frame_0101_30>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取授权时间
        /// </summary>
        public string Get_0101_31(string connID)
        {
            Frame_0101_31 frame = new Frame_0101_31();
            return SendParam<Frame_0101_31>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置授权时间
        /// </summary>
        public string Set_0101_32(string connID, string license)
        {
            Frame_0101_32 frame = new Frame_0101_32(license);
            return SendParam<Frame_0101_32>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取读卡器相关固件版本号
        /// </summary>
        public string Get_0101_33(string connID)
        {
            Frame_0101_33 frame = new Frame_0101_33();
            // The result is kept so it can be both cached and returned unchanged.
            string result = SendParam<Frame_0101_33>(frame, connID, 1500);

            try
            {
                // Results beginning with "-" are treated as failures and are not cached; a null
                // result makes StartsWith throw, which the empty catch absorbs.
                if (!result.StartsWith("-"))
                {
                    // Any exception from the lookup, such as an unknown connID, is swallowed too,
                    // so the caller always receives the raw result even when caching fails.
                    BaseConnect connect = RFIDReader.DIC_CONNECT[connID];
                    connect.ReaderSN = result;
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// 设置读写器序列号
        /// </summary>
        public string Set_0101_34(string connID, string sn)
        {
            Frame_0101_34 frame = new Frame_0101_34(sn);
            return SendParam<Frame_0101_34>(frame, connID, 1500);
        }

        /// <summary>
        /// 日志开关
        /// </summary>
        public string SetLogSwitch(string connID, string param)
        {
            // Starts as S_TIMEOUT, which is what the caller gets back if no matching response
            // frame arrives.
            string result = S_TIMEOUT;

            try
            {
                Frame_0101_56 frame = new Frame_0101_56(param);

                // Sends the frame and then waits for a reply of the same frame type; the send must
                // happen first or there is nothing to wait for.
                RFIDReader.DIC_CONNECT[connID].SendSingleFrame(frame, connID);

                Frame_0101_56 resFrame = RFIDReader.DIC_CONNECT[connID].WaitResponse<Frame_0101_56>(1500);

                // A null response means nothing of type Frame_0101_56 arrived within the 1500
                // wait, so the timeout value is kept.
                if (resFrame != null)
                {
                    result = resFrame.GetReturnData();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an unknown connID or a param the constructor rejects,
                // becomes S_EXCPTION instead of propagating.
                result = S_EXCPTION;
            }

            return result;
        }

        /// <summary>
        /// 查询日志开关
        /// </summary>
        public string GetLogSwitch(string connID)
        {
            // Mirrors SetLogSwitch: S_TIMEOUT unless a Frame_0101_57 response is received within
            // the wait.
            string result = S_TIMEOUT;

            try
            {
                Frame_0101_57 frame = new Frame_0101_57();

                RFIDReader.DIC_CONNECT[connID].SendSingleFrame(frame, connID);

                // The response is matched by its frame type Frame_0101_57, the same type as the
                // request.
                Frame_0101_57 resFrame = RFIDReader.DIC_CONNECT[connID].WaitResponse<Frame_0101_57>(1500);

                if (resFrame != null)
                {
                    result = resFrame.GetReturnData();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from sending or waiting are reported as S_EXCPTION rather than
                // thrown.
                result = S_EXCPTION;
            }

            return result;
        }

        /// <summary>
        /// 读取参数存储标识
        /// </summary>
        public string GetSaveParameter(string connID)
        {
            Frame_0101_44 frame = new Frame_0101_44();
            return SendParam<Frame_0101_44>(frame, connID, 1500);
        }

        /// <summary>
        /// ST_3761  读取参数存储标识---Modbus_03_0530
        /// </summary>
        public string GetMSaveParameter(string connID)
        {
            Modbus_03_0530 frame = new Modbus_03_0530();
            // Same Modbus pattern as the scan: slave address first, then the two-argument send.
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置参数存储标识
        /// </summary>
        public string SetSaveParameter(string connID, string param)
        {
            Frame_0101_43 frame = new Frame_0101_43(param);
            return SendParam<Frame_0101_43>(frame, connID, 1500);
        }

        /// <summary>
        /// ST_3761  -Modbus06 设置参数存储标识
        /// </summary>
        public string SetMSaveParameter(string connID, string param)
        {
            // The param string goes unparsed into the Modbus write frame, after which the slave
            // address is set for this connection.
            Modbus_06_0530 frame = new Modbus_06_0530(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        /// <summary>
        /// 设置授权时间
        /// </summary>
        public string Set_0101_32(string connID, string license, int validTime)
        {
            // Overload of Set_0101_32 that also passes validTime to the frame; the one-argument
            // form builds the frame from the license alone.
            Frame_0101_32 frame = new Frame_0101_32(license, validTime);
            return SendParam<Frame_0101_32>(frame, connID, 1500);

        }

        /// <summary>
        /// 设置存储温度曲线的时间间隔
        /// </summary>
        public string Set_0101_35(string connID, string param)
        {
            Frame_0101_35 frame = new Frame_0101_35(param);
            return SendParam<Frame_0101_35>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取存储温度曲线的时间间隔
        /// </summary>
        public string Get_0101_36(string connID)
        {
            Frame_0101_36 frame = new Frame_0101_36();
            return SendParam<Frame_0101_36>(frame, connID, 1500);
        }

        /// <summary>
        /// 从内存读取温度曲线
        /// </summary>
        public string Set_0101_37(string connID, string param)
        {
            Frame_0101_37 frame = new Frame_0101_37(param);

            return SendParam<Frame_0101_37>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取内存温度曲线
        /// </summary>
        public string Get_0101_38(string connID)
        {
            Frame_0101_38 frame = new Frame_0101_38();
            return SendParam<Frame_0101_38>(frame, connID, 1500);
        }

        /// <summary>
        /// 重启时读取模块温度
        /// </summary>
        public string Set_0101_39(string connID, string param)
        {
            Frame_0101_39 frame = new Frame_0101_39(param);

            return SendParam<Frame_0101_39>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取重启温度曲线
        /// </summary>
        public string Get_0101_3A(string connID)
        {
            Frame_0101_3A frame = new Frame_0101_3A();
            return SendParam<Frame_0101_3A>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置温度效准
        /// </summary>
        public string Set_0101_3B(string connID, string param)
        {
            Frame_0101_3B frame = new Frame_0101_3B(param);

            return SendParam<Frame_0101_3B>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取温度效准
        /// </summary>
        public string Get_0101_3C(string connID)
        {
            Frame_0101_3C frame = new Frame_0101_3C();
            return SendParam<Frame_0101_3C>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置电压效准温度
        /// </summary>
        public string Set_0101_3D(string connID, string param)
        {
            Frame_0101_3D frame = new Frame_0101_3D(param);

            return SendParam<Frame_0101_3D>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取电压效准温度
        /// </summary>
        public string Get_0101_3E(string connID)
        {
            Frame_0101_3E frame = new Frame_0101_3E();
            return SendParam<Frame_0101_3E>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取电压效准温度
        /// </summary>
        public string Set_0101_3F(string connID, string param)
        {
            Frame_0101_3F frame = new Frame_0101_3F(param);

            return SendParam<Frame_0101_3F>(frame, connID, 1500);
        }

        /// <summary>
        /// 告警温度值
        /// </summary>
        public string Get_0101_40(string connID)
        {
            Frame_0101_40 frame = new Frame_0101_40();
            return SendParam<Frame_0101_40>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取通道温度
        /// </summary>
        public string Get_0101_48(string connID, string param)
        {
            Frame_0101_48 frame = new Frame_0101_48(param);
            return SendParam<Frame_0101_48>(frame, connID, 1500);
        }

        /// <summary>
        /// 释读超时设置
        /// </summary>
        public string Set_0101_58(string connID, string param)
        {
            Frame_0101_58 frame = new Frame_0101_58(param);
            return SendParam<Frame_0101_58>(frame, connID, 1500);
        }

        /// <summary>
        /// 释读超时百分比
        /// </summary>
        public string Get_0101_59(string connID)
        {
            Frame_0101_59 frame = new Frame_0101_59();
            return SendParam<Frame_0101_59>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取设备串号
        /// </summary>
        public string Get_0101_65(string connID)
        {
            Frame_0101_65 frame = new Frame_0101_65();
            return SendParam<Frame_0101_65>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置RFID芯片释读方式
        /// </summary>
        public string Set_0101_5E(string connID, string param)
        {
            Frame_0101_5E frame = new Frame_0101_5E(param);
            return SendParam<Frame_0101_5E>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取RFID芯片释读方式
        /// </summary>
        public string Get_0101_5F(string connID)
        {
            Frame_0101_5F frame = new Frame_0101_5F();
            return SendParam<Frame_0101_5F>(frame, connID, 1500);
        }
        /// <summary>
        /// 温度余量
        /// </summary>
        public string Set_0101_60(string connID, string param)
        {
            Frame_0101_60 frame = new Frame_0101_60(param);
            return SendParam<Frame_0101_60>(frame, connID, 1500);
        }
        public string Get_0101_61(string connID)
        {
            Frame_0101_61 frame = new Frame_0101_61();
            return SendParam<Frame_0101_61>(frame, connID, 1500);
        }

        /// <summary>
        /// 过温个数余量值
        /// </summary>
        public string Set_0101_62(string connID, string param)
        {
            Frame_0101_62 frame = new Frame_0101_62(param);
            return SendParam<Frame_0101_62>(frame, connID, 1500);
        }
        public string Get_0101_63(string connID)
        {
            Frame_0101_63 frame = new Frame_0101_63();
            return SendParam<Frame_0101_63>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置过温个数告警电平
        /// </summary>
        public string Set_0101_5A(string connID, string param)
        {
            Frame_0101_5A frame = new Frame_0101_5A(param);
            return SendParam<Frame_0101_5A>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取过温个数告警电平
        /// </summary>
        public string Get_0101_5B(string connID)
        {
            Frame_0101_5B frame = new Frame_0101_5B();
            return SendParam<Frame_0101_5B>(frame, connID, 1500);
        }

        /// <summary>
        /// 过温个数告警开关
        /// </summary>
        public string Set_0101_64(string connID, string param)
        {
            Frame_0101_64 frame = new Frame_0101_64(param);
            return SendParam<Frame_0101_64>(frame, connID, 1500);
        }

        /// <summary>
        /// 电压异常恢复电平
        /// </summary>
        public string Set_0101_5C(string connID, string param)
        {
            Frame_0101_5C frame = new Frame_0101_5C(param);
            return SendParam<Frame_0101_5C>(frame, connID, 1500);
        }
        public string Get_0101_5D(string connID)
        {
            Frame_0101_5D frame = new Frame_0101_5D();
            return SendParam<Frame_0101_5D>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置cd4067开关时间
        /// </summary>
        public string Set_0101_E0(string connID, string param)
        {
            string[] temp = param.Split('|');
            // Expects three pipe fields parsed as byte, Int16 and Int32, for example "2|100|5000"
            // gives 2, 100 and 5000; the middle value must fit -32768..32767.
            Frame_0101_E0 frame = new Frame_0101_E0(byte.Parse(temp[0]), Int16.Parse(temp[1]), Int32.Parse(temp[2]));
            return SendParam<Frame_0101_E0>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取cd4067开关时间
        /// </summary>
        public string Get_0101_E1(string connID, string param)
        {
            // Uses '&' as the separator, unlike the '|' used by the other methods; "1&2&3" yields
            // the group list [1, 2, 3].
            string[] temp = param.Split('&');
            List<byte> groupList = new List<byte>();

            if (temp != null)
            {
                foreach (string item in temp)
                {
                    // Every field must parse as a byte; an empty param gives one empty field,
                    // which throws FormatException, as does a trailing '&'.
                    groupList.Add(byte.Parse(item));
                }
            }

            Frame_0101_E1 frame = new Frame_0101_E1(groupList);
            return SendParam<Frame_0101_E1>(frame, connID, 1500);
        }

        #region CalibrationParm
        public string WriteCalibrationParm(string connID, uint dataIndex, byte[] param)
        {
            // The dataIndex and the byte array go into the calibration frame unchanged, so any
            // splitting of a larger calibration block into indexed pieces is up to the caller.
            Frame_0101_F0 frame = new Frame_0101_F0(dataIndex, param);
            return SendParam<Frame_0101_F0>(frame, connID, 1500);
        }
        #endregion
    }
}
