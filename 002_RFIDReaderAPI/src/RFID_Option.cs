/*
 * Wraps each reader command in a method that builds one protocol frame object and passes it to the
 * inherited SendParam, returning that call's string unchanged. There are two frame families.
 * Frame_0010_* frames are sent with an explicit wait value: 1500 for most settings and queries,
 * 3000 for tag writes, locks, destroys and clock sync, and 500 in one overload. Modbus_* frames
 * first get their SlaveAddress from CheckSlaveAddress and go through the two-argument SendParam.
 * Per-connection state lives in RFIDReader.DIC_CONNECT, keyed by connID. Get6C_6B and STOP_6C_6B
 * drive a background polling loop through that entry's Is6B_6C_Start flag and _6B_6CRun token,
 * while the *_Command methods only render a frame as text.
 */
using RFIDReaderAPI.MyConnect;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.Protocol.Modbus;
using System;
using System.Threading;

namespace RFIDReaderAPI
{
    /// <summary>
    /// Declares no fields of its own. Every method takes connID and relies on base members:
    /// SendParam, CheckSlaveAddress, writeLock, and the S_TIMEOUT and S_EXCPTION result strings.
    /// </summary>
    public class RFID_Option : Base_Option
    {
        public RFID_Option() : base() { }

        #region 通用方法
        /// <summary>
        /// 读写器属性
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderProperty(string connID)
        {
            // A query frame with no parameters. The caller must parse the raw reply string that
            // SendParam returns.
            BaseFrame frame = new Frame_0010_00();
            return SendParam<Frame_0010_00>(frame, connID, 1500);
        }

        /// <summary>
        /// 停止读写指令
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string StopReader(string connID)
        {
            // Sends the stop frame with the ordinary 1500 wait. It does not touch Is6B_6C_Start,
            // so a loop started by Get6C_6B keeps issuing scans after this returns.
            BaseFrame frame = new Frame_0010_FF();
            return SendParam<Frame_0010_FF>(frame, connID, 1500);
        }

        /// <summary>
        /// 读写器状态
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string RFIDStatus(string connID)
        {
            // Parameterless status query. Like the other query methods here, its result is
            // whatever SendParam reports, including its timeout or error strings.
            BaseFrame frame = new Frame_0010_FE();
            return SendParam<Frame_0010_FE>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置读写器功率
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderPower(string connID, string param)
        {
            // param goes to the frame constructor exactly as given. Any format checking happens
            // inside Frame_0010_01, not here. SetANTPowerParam builds the same frame type with the
            // same wait.
            BaseFrame frame = new Frame_0010_01(param);
            return SendParam<Frame_0010_01>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取读写器功率
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderPower(string connID)
        {
            // Same frame type and wait as the parameterless GetANTPowerParam, so the two calls
            // send an identical request.
            BaseFrame frame = new Frame_0010_02();
            return SendParam<Frame_0010_02>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置读写器射频协议
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderRF(string connID, string param)
        {
            // The RF protocol value is handed to Frame_0010_03 unparsed. GetReaderRF reads it back
            // through Frame_0010_04.
            BaseFrame frame = new Frame_0010_03(param);
            return SendParam<Frame_0010_03>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取读写器射频协议
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderRF(string connID)
        {
            // Parameterless read of the RF protocol setting.
            BaseFrame frame = new Frame_0010_04();
            return SendParam<Frame_0010_04>(frame, connID, 1500);
        }

        /// <summary>
        /// 写入EPC基带参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetEPCBaseBandParam(string connID, string param)
        {
            // Writes the EPC baseband parameters. GetEPCBaseBandParam is the matching read.
            BaseFrame frame = new Frame_0010_0B(param);
            return SendParam<Frame_0010_0B>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取EPC基带参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetEPCBaseBandParam(string connID)
        {
            // Reads back what SetEPCBaseBandParam wrote, using a separate frame type.
            BaseFrame frame = new Frame_0010_0C();
            return SendParam<Frame_0010_0C>(frame, connID, 1500);
        }

        /// <summary>
        /// 写入国标EPC基带参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">4字节 参数格式为：曼彻斯特编码,调制深度，前导长度，编码速率</param>
        /// <returns></returns>
        public string SetGBEPCBaseBandParam(string connID, string param)
        {
            // The four values are passed in the order the summary gives, all packed in the single
            // param string.
            BaseFrame frame = new Frame_0010_F0(param);
            return SendParam<Frame_0010_F0>(frame, connID, 1500);
        }

        /// <summary>
        /// 读取国标EPC基带参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetGBEPCBaseBandParam(string connID)
        {
            // Reads the national-standard baseband parameters written by SetGBEPCBaseBandParam.
            BaseFrame frame = new Frame_0010_F1();
            return SendParam<Frame_0010_F1>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置天线功率
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">输出功率为param*0.1dbm</param>
        /// <returns></returns>
        public string SetANTPowerParam(string connID, string param)
        {
            // Identical in effect to SetReaderPower, since it uses the same frame type and wait.
            // By the summary's rule, a power value of 300 stands for 30.0 dBm.
            BaseFrame frame = new Frame_0010_01(param);
            return SendParam<Frame_0010_01>(frame, connID, 1500);
        }

        /// <summary>
        /// Same request as GetReaderPower. The overload below adds a parameter and a shorter wait.
        /// </summary>
        public string GetANTPowerParam(string connID)
        {
            BaseFrame frame = new Frame_0010_02();
            return SendParam<Frame_0010_02>(frame, connID, 1500);
        }

        /// <summary>
        /// Uses a wait of 500, the shortest of any frame command in this class. A slow reply to
        /// this form therefore gives up sooner than the parameterless one.
        /// </summary>
        public string GetANTPowerParam(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_02(param);
            return SendParam<Frame_0010_02>(frame, connID, 500);
        }

        /// <summary>
        /// Work frequency setting. The param string is interpreted entirely by Frame_0010_05.
        /// </summary>
        public string SetReaderWorkFrequency(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_05(param);
            return SendParam<Frame_0010_05>(frame, connID, 1500);
        }

        /// <summary>
        /// Reads the work frequency set by SetReaderWorkFrequency.
        /// </summary>
        public string GetReaderWorkFrequency(string connID)
        {
            BaseFrame frame = new Frame_0010_06();
            return SendParam<Frame_0010_06>(frame, connID, 1500);
        }

        /// <summary>
        /// Selects antennas through Frame_0010_07. GetReaderANT reads the selection back.
        /// </summary>
        public string SetReaderANT(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_07(param);
            return SendParam<Frame_0010_07>(frame, connID, 1500);
        }

        /// <summary>
        /// Parameterless antenna query.
        /// </summary>
        public string GetReaderANT(string connID)
        {
            BaseFrame frame = new Frame_0010_08();
            return SendParam<Frame_0010_08>(frame, connID, 1500);
        }

        /// <summary>
        /// Tag update parameters go to Frame_0010_09. GetTagUpdateParam is the paired read.
        /// </summary>
        public string SetTagUpdateParam(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_09(param);
            return SendParam<Frame_0010_09>(frame, connID, 1500);
        }

        /// <summary>
        /// Parameterless read of the tag update parameters.
        /// </summary>
        public string GetTagUpdateParam(string connID)
        {
            BaseFrame frame = new Frame_0010_0A();
            return SendParam<Frame_0010_0A>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置全局Auto-Sleep 参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">8位数据，0为关闭，1为打开; bit0 代表 Auto-Sleep 功能开关; bit1 代 _AutoTimeout 有效性; bit2 代 _WakeupTimeout有效性 </param>
        /// <returns></returns>
        public string SetReaderAutoSleepParam(string connID, string param)
        {
            // Following the summary's bit layout, a value of 5 (bits 0 and 2) turns Auto-Sleep on
            // and marks _WakeupTimeout valid, but not _AutoTimeout.
            BaseFrame frame = new Frame_0010_0D(param);
            return SendParam<Frame_0010_0D>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取全局Auto-Sleep 参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderAutoSleepParam(string connID)
        {
            // Reads back the Auto-Sleep byte and any timeouts the reader reports.
            BaseFrame frame = new Frame_0010_0E();
            return SendParam<Frame_0010_0E>(frame, connID, 1500);
        }

        /// <summary>
        /// Parameterless temperature query with the standard 1500 wait.
        /// </summary>
        public string GetRFIDTemperature(string connID)
        {
            BaseFrame frame = new Frame_0010_30();
            return SendParam<Frame_0010_30>(frame, connID, 1500);
        }

        /// <summary>
        /// 设置甘特时钟
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetGBGardner(string connID, string param)
        {
            // Sets the clock value through Frame_0010_55. ChangeHub uses a different frame for
            // synchronisation.
            BaseFrame frame = new Frame_0010_55(param);
            return SendParam<Frame_0010_55>(frame, connID, 1500);
        }

        /// <summary>
        /// 获取甘特时钟
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetGBGardner(string connID)
        {
            // Parameterless read of the clock.
            BaseFrame frame = new Frame_0010_56();
            return SendParam<Frame_0010_56>(frame, connID, 1500);
        }

        #endregion

        #region EPC标签操作

        /// <summary>
        /// 扫描EPC
        /// </summary>
        /// <param name="param">antType(0001，0002，0004，0008)：ANT1,ANT2,ANT3,ANT4||单天线,天线2,天线3,天线4；默认0001|周期：0001-FFFF x 10ms；默认0064</param>
        /// <returns></returns>
        public string GetEPC(string connID, string param)
        {
            // One scan request. With the summary's default period 0064, that is 0x64 = 100 units
            // of 10 ms, or 1000 ms. StartRead6B_6C calls this on every loop pass.
            BaseFrame frame = new Frame_0010_10(param);
            return SendParam<Frame_0010_10>(frame, connID, 1500);
        }

        /// <summary>
        /// 扫描自定义EPC/RFID
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetCustomEPC(string connID, string param)
        {
            // Same pattern as GetEPC but with Frame_0010_2F, for custom EPC or RFID scans.
            BaseFrame frame = new Frame_0010_2F(param);
            return SendParam<Frame_0010_2F>(frame, connID, 1500);
        }

        /// <summary>
        /// 写EPC
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)+写块地址(1字节)+写块长度(1字节)+写块数据(N字节)+WordPtr(1字节数)+WriteCounts(1字节)+WriteData(字节数n)</param>
        /// <returns></returns>
        public string WriteEPC(string connID, string param)
        {
            // The frame is built outside any try block, so an exception from its constructor
            // reaches the caller instead of becoming an error string.
            BaseFrame frame = new Frame_0010_11(param);
            //写数据 返回时间需加长
            return SendParam<Frame_0010_11>(frame, connID, 3000);
        }

        /// <summary>
        /// Starts the alternating EPC/6B polling loop for one connection. param6C is later passed
        /// to GetEPC and param6B to Get6B on each cycle.
        /// </summary>
        public string Get6C_6B(string connID, string param6C, string param6B)
        {
            // Every path below overwrites this initial value.
            string result = S_TIMEOUT;
            try
            {
                // The flag must be set before the loop is queued, because the worker tests it
                // first. Setting it afterwards could let the worker see false and exit
                // immediately.
                RFIDReader.DIC_CONNECT[connID].Is6B_6C_Start = true;
                StartRead6B_6C(connID, param6C, param6B);
                // Returned as soon as the work item is queued, before any scan has run. Results of
                // the loop's reads never come back through this value.
                result = "0|OK！";
            }
            catch (Exception)
            {
                // Reached when connID is not found in DIC_CONNECT or queuing the work fails.
                result = S_EXCPTION;
            }
            return result;
        }

        /// <summary>
        /// Stops the loop only by clearing the connection's flag. No frame is sent to the reader.
        /// </summary>
        public string STOP_6C_6B(string connID)
        {
            string result = S_TIMEOUT;
            try
            {
                // The worker checks this flag only at the top of each pass, so a cycle already
                // running finishes its sends and waits first. That can take up to two 10-second
                // waits.
                RFIDReader.DIC_CONNECT[connID].Is6B_6C_Start = false;
            }
            catch (Exception)
            {
                result = S_EXCPTION;
            }
            return result;
        }

        /// <summary>
        /// 扫描EPC命令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetEPC_Command(string connID, string param)
        {
            // Produces the same frame GetEPC would send, but only as text. Nothing is transmitted.
            string result = "";
            try
            {
                // Holds writeLock while building, so it cannot interleave with other code that
                // locks the same object.
                lock (writeLock)
                {
                    BaseFrame frame = new Frame_0010_10(param);
                    // GetFreamData(false) supplies the bytes, and MyString.ByteToString turns them
                    // into the string trimmed below.
                    result = MyString.ByteToString(frame.GetFreamData(false));

                    // Drops the first 2 and last 4 characters. For example, a 20-character string
                    // becomes Substring(2, 14), which is characters 2 through 15. Strings of 3
                    // characters or fewer are returned whole. At length 4 or 5 the count is
                    // negative, Substring throws, and the catch returns "".
                    if (result.Length > 3)
                    {
                        result = result.Substring(2, result.Length - 6);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure yields an empty string rather than S_EXCPTION, so callers should
                // test for "".
                result = "";
            }

            return result;
        }

        /// <summary>
        /// 锁
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)+写块地址(1字节)+写块长度(1字节)+写块数据(N字节)+WordPtr(1字节数)+WriteCounts(1字节)+WriteData(字节数n)</param>
        /// <returns></returns>
        public string LockEPC(string connID, string param)
        {
            // Lock operations use the longer 3000 wait, like the tag writes.
            BaseFrame frame = new Frame_0010_12(param);
            return SendParam<Frame_0010_12>(frame, connID, 3000);
        }

        /// <summary>
        /// Qt标签操作
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)+写块地址(1字节)+存储区(1字节 00-EPC区、01-保留区、10-用户区)</param>
        /// <returns></returns>
        public string QtTagOption(string connID, string param)
        {
            // The last field of param picks the memory bank: 00 EPC, 01 reserved, 10 user.
            BaseFrame frame = new Frame_0010_14(param);
            return SendParam<Frame_0010_14>(frame, connID, 3000);
        }

        /// <summary>
        /// G2V2 BlockPermalock
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)+Startaddress(2字节)+Blockrange(2字节)+Maskvalue(块数*2字节) + IsQuery（1字节 00为锁，01为解锁）</param>
        /// <returns></returns>
        public string G2V2BlockPermalockOption(string connID, string param)
        {
            // The final byte chooses the action, 00 to lock and 01 to unlock. The Maskvalue field
            // takes two bytes per block, so its length depends on Blockrange.
            BaseFrame frame = new Frame_0010_21(param);
            return SendParam<Frame_0010_21>(frame, connID, 3000);
        }

        /// <summary>
        /// G2V2 Untraceable
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)+IsECI(1字节)+IsHide(1字节)+User memory(1字节)+TID memory(1字节) + EPC memory(1字节)+Reserve memory(1字节) +Range（1字节）+ IsQuery（1字节）</param>
        /// <returns></returns>
        public string G2V2UntraceableOption(string connID, string param)
        {

            // Sends every Untraceable flag in one frame, with the final IsQuery byte last. It uses
            // the 3000 wait.
            BaseFrame frame = new Frame_0010_20(param);
            return SendParam<Frame_0010_20>(frame, connID, 3000);
        }

        /// <summary>
        /// 设置NXP EAS
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>表格标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)+设置标识 1字节（00=CLEAR EAS,01 = SET EAS）
        /// <returns></returns>
        public string NXPChangeEAS(string connID, string param)
        {
            // The final byte sets or clears EAS: 01 sets it and 00 clears it.
            BaseFrame frame = new Frame_0010_80(param);
            return SendParam<Frame_0010_80>(frame, connID, 3000);
        }

        /// <summary>
        /// 读取6B数据
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签长度(1字节)+标签数据(N字节)+块位置地址(1字节)</param>
        /// <returns></returns>
        public string Get6B(string connID, string param)
        {
            // Single 6B block read with the standard wait. StartRead6B_6C calls this after each
            // EPC scan.
            BaseFrame frame = new Frame_0010_40(param);
            return SendParam<Frame_0010_40>(frame, connID, 1500);
        }

        /// <summary>
        /// Same render-and-trim behaviour as GetEPC_Command, including the empty-string result on
        /// failure, but for the 6B read frame.
        /// </summary>
        public string Get6B_Command(string connID, string param)
        {
            string result = "";
            try
            {
                lock (writeLock)
                {
                    BaseFrame frame = new Frame_0010_40(param);
                    result = MyString.ByteToString(frame.GetFreamData(false));

                    if (result.Length > 3)
                    {
                        result = result.Substring(2, result.Length - 6);
                    }
                }
            }
            catch (Exception)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// 写6B数据
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+块位置地址(1字节)+写入数据长度(1字节)+写入数据(1字节)+是否全部写入方式(00为单字节一块，01为全部自动块)</param>
        /// <returns></returns>
        public string Write6B(string connID, string param)
        {
            // The last byte picks the write style: 00 writes one byte per block, and 01 spreads
            // the data across blocks automatically.
            BaseFrame frame = new Frame_0010_41(param);
            return SendParam<Frame_0010_41>(frame, connID, 3000);
        }

        /// <summary>
        /// 锁定6B数据
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+块位置地址(1字节)</param>
        /// <returns></returns>
        public string Lock6B(string connID, string param)
        {
            // Locks the 6B block at the given address using the long wait.
            BaseFrame frame = new Frame_0010_42(param);
            return SendParam<Frame_0010_42>(frame, connID, 3000);
        }

        /// <summary>
        /// 读取6B锁定状态
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+块位置地址(1字节)+块长度(1字节)</param>
        /// <returns></returns>
        public string GetLock6B(string connID, string param)
        {
            // A read-only check of 6B lock state, so it uses the 1500 wait rather than 3000.
            BaseFrame frame = new Frame_0010_43(param);
            return SendParam<Frame_0010_43>(frame, connID, 1500);
        }

        /// <summary>
        /// 销毁EPC或6C
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">标签个数(1字节)+标签长度(1字节)+标签数据(N字节)+访问密码(4字节)</param>
        /// <returns></returns>
        public string DestroyEPC(string connID, string param)
        {
            // Destroy uses the access password in param and the long wait.
            BaseFrame frame = new Frame_0010_13(param);
            return SendParam<Frame_0010_13>(frame, connID, 3000);
        }

        /// <summary>
        /// 读国标
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">Memorybank(1 byte)+SA(1 byte)+Wordcnt(1 byte)+Password(4 byte) 
        /// 其它标签暂默认不支持
        /// Memorybank：RFU(00),电子车牌/阻车器V2(01),视频眼镜/视鉴眼V2(10)
        /// SA：00H / 20H / 40H
        /// Wordcnt：读取的字数长度
        /// Password：4 个byte的国标标签密码：29,08,88,55</param>
        /// <returns></returns>
        public string GetGB(string connID, string param)
        {
            // Wordcnt sets how many words the reply carries. This is a read, so it uses the 1500
            // wait.
            BaseFrame frame = new Frame_0010_50(param);
            return SendParam<Frame_0010_50>(frame, connID, 1500);
        }

        /// <summary>
        /// 写国标
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">Memorybank(1 byte)+SA(1 byte)+Password(4 byte)+Data（X byte）
        /// 其它标签暂默认不支持
        /// Memorybank：RFU(00),电子车牌/阻车器V2(01),视频眼镜/视鉴眼V2(10)
        /// SA：00H / 20H / 40H
        /// Password：4 个byte的国标标签密码：29,08,88,55
        /// Data写入的数据</param>
        /// <returns></returns>
        public string WriteGB(string connID, string param)
        {
            // The data length follows from what is appended after the password, since there is no
            // separate length field.
            BaseFrame frame = new Frame_0010_51(param);
            return SendParam<Frame_0010_51>(frame, connID, 3000);
        }

        /// <summary>
        /// 锁定国标
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">Memorybank(1 byte)+SA(1 byte)+Password(4 byte) 
        /// 其它标签暂默认不支持
        /// Memorybank：URI(00)
        /// SA：00H
        /// Password：4 个byte的国标标签密码：29,08,88,55</param>
        /// <returns></returns>
        public string LockGB(string connID, string param)
        {
            // Per the summary only the 00 bank at SA 00H is supported. The frame receives whatever
            // is passed.
            BaseFrame frame = new Frame_0010_52(param);
            return SendParam<Frame_0010_52>(frame, connID, 3000);
        }

        /// <summary>
        /// 销毁国标
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">Memorybank(1 byte)+SA(1 byte)+Password(4 byte) 
        /// 其它标签暂默认不支持
        /// Memorybank：URI(00)
        /// SA：00H
        /// Password：4 个byte的国标标签密码：29,08,88,55</param>
        /// <returns></returns>
        public string DestroyGB(string connID, string param)
        {
            // Same field layout as LockGB, but a different frame type.
            BaseFrame frame = new Frame_0010_53(param);
            return SendParam<Frame_0010_53>(frame, connID, 3000);
        }

        /// <summary>
        /// 写甘特时钟同步
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">不为空则同步为参数时间，为空则同步为电脑当前时间 十进制：时+分+秒+毫秒，例：09:29:19:190传14字节09291990</param>
        /// <returns></returns>
        public string ChangeHub(string connID, string param)
        {
            // The initial "0" is always replaced. Success returns SendParam's own string, and only
            // an exception from building or sending the frame gives "-1".
            string result = "0";
            try
            {
                // An empty param is passed through as is. Per the summary, the frame then uses the
                // computer's current time.
                BaseFrame frame = new Frame_0010_54(param);
                result = SendParam<Frame_0010_54>(frame, connID, 3000);
            }
            catch (Exception)
            {
                result = "-1";
            }

            return result;
        }

        /// <summary>
        /// Expanded baseband settings. GetEPCBaseExpandBandParam is the matching read.
        /// </summary>
        public string SetEPCBaseExpandBandParam(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_E0(param);
            return SendParam<Frame_0010_E0>(frame, connID, 1500);
        }

        /// <summary>
        /// Parameterless read of the expanded baseband settings.
        /// </summary>
        public string GetEPCBaseExpandBandParam(string connID)
        {
            BaseFrame frame = new Frame_0010_E1();
            return SendParam<Frame_0010_E1>(frame, connID, 1500);
        }

        /// <summary>
        /// Report options go to Frame_0010_E2. GetOptionReportParam reads them back.
        /// </summary>
        public string SetOptionReportParam(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_E2(param);
            return SendParam<Frame_0010_E2>(frame, connID, 1500);
        }

        /// <summary>
        /// Parameterless read of the report options.
        /// </summary>
        public string GetOptionReportParam(string connID)
        {
            BaseFrame frame = new Frame_0010_E3();
            return SendParam<Frame_0010_E3>(frame, connID, 1500);
        }

        /// <summary>
        /// Gen2x baseband settings, paired with GetGen2xBasebandParam.
        /// </summary>
        public string SetGen2xBasebandParam(string connID, string param)
        {
            BaseFrame frame = new Frame_0010_E4(param);
            return SendParam<Frame_0010_E4>(frame, connID, 1500);
        }

        /// <summary>
        /// Parameterless read of the Gen2x settings.
        /// </summary>
        public string GetGen2xBasebandParam(string connID)
        {
            BaseFrame frame = new Frame_0010_E5();
            return SendParam<Frame_0010_E5>(frame, connID, 1500);
        }
        #endregion
        #region 循环读标签
        //循环调用数据
        private void StartRead6B_6C(string connID, string param6C, string param6B)
        {
            // Looks up the connection once. The worker keeps this reference even if the dictionary
            // entry is later replaced.
            BaseConnect nowConnect = RFIDReader.DIC_CONNECT[connID];
            // The per-connection lock object. It is held during sends and used by Monitor.Wait, so
            // other code can pulse it to end a wait early.
            object waitObject = nowConnect._6B_6CLock;
            // Each start stores a fresh token. A loop from an earlier start then fails the token
            // check and exits, so repeated Get6C_6B calls leave only the newest loop going.
            object token = nowConnect._6B_6CRun = new object();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // Both conditions are needed: the flag handles STOP_6C_6B, and the token handles a
                // restart.
                while (nowConnect.Is6B_6C_Start && nowConnect._6B_6CRun == token)
                {
                    // Monitor.Wait may only be called while owning waitObject. Waiting releases
                    // the lock and reacquires it before returning.
                    lock (waitObject)
                    {
                        // The return value is discarded here.
                        GetEPC(connID, param6C);
                        // Sleeps up to 10000 ms, or less if another thread pulses waitObject.
                        Monitor.Wait(waitObject, 10000);
                        // Checked between the EPC and 6B halves, so a newer start stops this loop
                        // without sending the 6B read.
                        if (nowConnect._6B_6CRun != token)
                        {
                            break;
                        }
                        // The 6B read follows every completed EPC wait.
                        Get6B(connID, param6B);
                        // After this wait the while condition is tested again before the next EPC
                        // scan.
                        Monitor.Wait(waitObject, 10000);
                    }
                }
            });
        }
        #endregion
        #region Modbus 尚未添加的指令
        /// <summary>
        /// 停止射频操作（扫描，读，写）
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>

        public string StopMCommand(string connID)
        {
            // Value 0 selects the full stop of scan, read and write. StopMNotRF sends the same
            // frame type with 1.
            BaseFrame frame = new Modbus_06_0200(0);
            // The slave address has to be set before sending, because the base class sends the
            // frame object as built. Every Modbus method below repeats this step.
            frame.SlaveAddress = CheckSlaveAddress(connID);
            // The two-argument SendParam takes no wait value, unlike the Frame_0010 commands
            // above.
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 关闭射频开关（仅关闭射频模块 不影响其他操作）
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>

        public string StopMNotRF(string connID)
        {
            // Value 1 turns off only the RF switch. Other operations keep running, per the
            // summary.
            BaseFrame frame = new Modbus_06_0200(1);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取读写器属性
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderProperty(string connID)
        {
            // Modbus counterpart of GetReaderProperty.
            BaseFrame frame = new Modbus_03_0100();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 写入射频功率
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderPower(string connID, string param)
        {
            // The power value goes to Modbus_06_0110. SetMANTPowerParam uses the 16 frame at the
            // same number.
            BaseFrame frame = new Modbus_06_0110(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置射频协议
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderRF(string connID, string param)
        {
            // Sets the protocol with the 06 frame. SetMReaderRFCustom uses the 16 frame for custom
            // or hopping frequencies.
            BaseFrame frame = new Modbus_06_0150(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置射频协议，自定义频点或跳频
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderRFCustom(string connID, string param)
        {
            // Custom frequency points or hopping data are passed in one param string.
            BaseFrame frame = new Modbus_16_0150(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取射频协议
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderRF(string connID)
        {
            // Reads the protocol through Modbus_03_0150. Custom settings are read through
            // Modbus_03_0151.
            BaseFrame frame = new Modbus_03_0150();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取射频协议，自定义频点或跳频
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderRFCustom(string connID)
        {
            // Reads the custom frequency or hopping setting.
            BaseFrame frame = new Modbus_03_0151();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        ///  设置读写器工作频率
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderWorkFrequency(string connID, string param)
        {
            // Sets the work frequency with the 16 frame. GetMReaderWorkFrequency reads it back.
            BaseFrame frame = new Modbus_16_0156(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取读写器工作频率
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderWorkFrequency(string connID)
        {
            // Parameterless read of the work frequency.
            BaseFrame frame = new Modbus_03_0156();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }


        /// <summary>
        /// 设置天线参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMANTPowerParam(string connID, string param)
        {
            // Antenna parameters are written with Modbus_16_0110, the same number that
            // SetMReaderPower writes with an 06 frame.
            BaseFrame frame = new Modbus_16_0110(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取天线参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="antCount">天线数</param>
        /// <returns></returns>
        public string GetMANTPowerParam(string connID, int antCount)
        {
            // antCount is an int passed straight to the frame, unlike most parameters here, which
            // are strings.
            BaseFrame frame = new Modbus_03_0110(antCount);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读标签数据----标签周期控制命令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string ReadMTagData(string connID, string param)
        {
            // One-parameter form, which uses the 06 frame to control the tag cycle.
            BaseFrame frame = new Modbus_06_0201(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读标签数据----标签周期及识别时间控制命令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        public string ReadMTagData(string connID, string param1, string param2)
        {
            // Two-parameter form, which uses the 16 frame and also carries the recognition time.
            BaseFrame frame = new Modbus_16_0201(param1, param2);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读标签数据----获取标签数量
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMTagDataCount(string connID)
        {
            // Parameterless query for the tag count.
            BaseFrame frame = new Modbus_03_0210();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        
        /// <summary>
        /// 读标签状态
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <param name="uidType">1为多字节模式，则读取的 UID 长度最大为 12 字节；0逐字节模式，每数据项 UID 长度为 1 字节。</param>
        /// <returns></returns>
        public string GetTagData(string connID, int param, int uidType)
        {
            // With uidType 1, each UID can be up to 12 bytes. With 0, each item's UID is a single
            // byte.
            BaseFrame frame = new Modbus_03_1000(param,uidType);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string GetMTagMatchingData(string connID)
        {
            // Reads the tag matching settings. The set and close methods below write them.
            BaseFrame frame = new Modbus_03_022E();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string SetMTagMatchingData(string connID, string param)
        {
            // Writes the matching data with the 16 frame.
            BaseFrame frame = new Modbus_16_022E(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string CloseMTagMatchingData(string connID,string param)
        {
            // Closing uses an 06 frame at the same number, still driven by param.
            BaseFrame frame = new Modbus_06_022E(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        /// <summary>
        /// 获取ISO15693电子锁状态
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetMStateISO15693(string connID, string param)
        {
            // Despite the Get name, this builds an 06 frame carrying param.
            BaseFrame frame = new Modbus_06_02A0(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取非接触式14443A标签
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <param name="param5"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ReadMTag(string connID, string param1, string param2, string param3, string param4, string param5, string type)
        {
            // All six strings go to Modbus_16_0240 in order.
            BaseFrame frame = new Modbus_16_0240(param1, param2, param3, param4, param5, type);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取标签块地址数量和长度
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMTagBlockCount(string connID)
        {
            // The parameterless overload asks for the block count and length.
            BaseFrame frame = new Modbus_03_2000();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 读取标签块数据
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetMTagBlockCount(string connID,string param)
        {
            // This overload shares the name GetMTagBlockCount but builds Modbus_03_2001 to read
            // block data. The compiler picks it by the extra param.
            BaseFrame frame = new Modbus_03_2001(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 写标签准备命令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        public string PrepareWriteMTag(string connID, string param1, string param2)
        {
            // The preparation step for WriteMTag, per its summary.
            BaseFrame frame = new Modbus_16_0300(param1, param2);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        /// <summary>
        /// 写标签命令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string WriteMTag(string connID, string param1, string param2, string param3, string param4, string type)
        {
            // Four values plus type go to Modbus_16_0250.
            BaseFrame frame =new Modbus_16_0250(param1, param2, param3, param4, type);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string LockMISO15693(string connID, string param1, string param2, string param3)
        {
            // Builds the same frame class as LockMEPC, so the two differ only in parameter names.
            BaseFrame frame = new Modbus_16_0260(param1, param2, param3);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 非接式14443A卡复位命令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string RatsMISO14443A(string connID,string param)
        {
            // Reset command for 14443A cards, using an 06 frame.
            BaseFrame frame = new Modbus_06_02A1(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 非接式14443A卡 APDU 指令控制
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        public string ApduMISO14443A(string connID,string param1,string param2)
        {
            // Two parameters, both passed to Modbus_16_02A4.
            BaseFrame frame = new Modbus_16_02A4(param1,param2);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string PpsMISO14443A(string connID, string param1, string param2, string param3)
        {
            // Three parameters go to Modbus_16_02A2 for the PPS exchange.
            BaseFrame frame = new Modbus_16_02A2(param1,param2,param3);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// ISO14443A 非接卡释放
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string DeselectMISO14443A(string connID)
        {
            // Always sends the fixed value "1". The caller cannot pass anything else.
            BaseFrame frame = new Modbus_06_02A6("1");
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        /// <summary>
        /// 写入 Mifare密码
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string WriteMifarekey(string connID,string param)
        {
            // The key is passed through as given to Modbus_16_02B0.
            BaseFrame frame = new Modbus_16_02B0(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 获取读写器温度
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMRFIDTemperature(string connID)
        {
            // Modbus counterpart of GetRFIDTemperature.
            BaseFrame frame = new Modbus_03_0280();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string SetMTagUpdateParam(string connID, string param)
        {
            // Tag update parameters, sent with the 16 frame.
            BaseFrame frame = new Modbus_16_016D(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string GetMTagUpdateParam(string connID)
        {
            // Reads back the tag update parameters.
            BaseFrame frame = new Modbus_03_016D();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置全局Auto-Sleep 参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderAutoSleepParam(string connID, string param)
        {
            // Auto-Sleep parameters are written with the 16 frame.
            BaseFrame frame = new Modbus_16_0178(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 获取全局Auto-Sleep 参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderAutoSleepParam(string connID)
        {
            // Reads the Auto-Sleep parameters.
            BaseFrame frame = new Modbus_03_0178();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置EPC基带参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMEPCBaseBandParam(string connID, string param)
        {
            // The count of '&'-separated parts picks the frame. "5" gives one part and the 06
            // frame, while "5&3" gives two parts and the 16 frame. The whole param is passed
            // either way. An empty string also yields one part, and a null param throws, since
            // there is no try here.
            string[] p = param.Split('&');
            if (p.Length == 1)
            {
                // The single-value case uses the 06 frame.
                BaseFrame tempFrame6 = new Modbus_06_0170(param);
                tempFrame6.SlaveAddress = CheckSlaveAddress(connID);
                return SendParam(connID, tempFrame6);
            }
            // The multi-value case uses the 16 frame.
            BaseFrame tempFrame16 = new Modbus_16_0170(param);
            tempFrame16.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, tempFrame16);
        }

        /// <summary>
        /// 读取EPC基带参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMEPCBaseBandParam(string connID)
        {
            // Reads the EPC baseband parameters.
            BaseFrame frame = new Modbus_03_0170();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        public string GetMEPCBaseExpandBandParam(string connID)
        {
            // Reads the expanded baseband parameters.
            BaseFrame frame = new Modbus_03_0290();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        public string SetMEPCBaseExpandBandParam(string connID, string param)
        {
            // Writes the expanded baseband parameters.
            BaseFrame frame = new Modbus_16_0290(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置读写器天线
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderANT(string connID, string param)
        {
            // Antenna selection is written with the 16 frame.
            BaseFrame frame = new Modbus_16_0165(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }
        /// <summary>
        /// 读取读写器天线
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderANT(string connID)
        {
            // Reads the antenna selection.
            BaseFrame frame = new Modbus_03_0165();
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 锁定功能
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string LockMEPC(string connID, string param1, string param2, string type)
        {
            // Same frame class as LockMISO15693. Here the third argument is named type.
            BaseFrame frame = new Modbus_16_0260(param1, param2, type);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// EPC销毁功能
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string DestroyMEPC(string connID, string param)
        {
            // EPC destroy sends param as given.
            BaseFrame frame = new Modbus_16_0270(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

        /// <summary>
        /// 设置访问密码
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string WriteMAccessPwd(string connID, string param)
        {
            // Writes the access password through Modbus_16_0220 with no checks in this method.
            BaseFrame frame = new Modbus_16_0220(param);
            frame.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, frame);
        }

     

        #endregion 

    }
}
