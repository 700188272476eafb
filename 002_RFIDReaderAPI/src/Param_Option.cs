/*
 * Turns reader and module settings into one method per operation, and each method sends one
 * request frame to the connection named by connID. Each method builds a frame object from the
 * caller's arguments and passes it to the inherited SendParam, then returns the string SendParam
 * gives back. The first region uses Frame_ types with the three-argument SendParam<T>, passing
 * 1500 in most calls and 3000 or 5000 in a few. The second region uses Modbus_ types and sets
 * SlaveAddress on each frame before calling the two-argument SendParam; one overload parses that
 * address from the caller instead of calling CheckSlaveAddress. The class keeps no fields, and
 * only LoadWhiteList locks the inherited writeLock and retries.
 */
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.Protocol.Modbus;
using System;

namespace RFIDReaderAPI
{
    /// <summary>
    /// Adds no state to Base_Option. Each method's result comes from the frame it builds and the
    /// inherited SendParam, CheckSlaveAddress and writeLock members, and nothing is kept from one
    /// call to the next.
    /// </summary>
    public class Param_Option : Base_Option
    {
        #region 全局参数
        /// <summary>
        /// 重置读写器
        /// </summary>
        /// <returns></returns>
        public void ReSetReader(string connID)
        {
            // The try/catch throws away every exception from building or sending the frame, and
            // the method returns void. A caller therefore gets no sign of whether the reader got
            // the request, unlike the string-returning methods below, which let exceptions
            // through.
            try
            {
                // Frame_0001_0F takes no arguments, so the request carries nothing supplied by the
                // caller.
                RFIDReaderAPI.Protocol.Frame_0001_0F param = new Frame_0001_0F();
                // The return value of SendParam is dropped here. The 1500 passed as the third
                // argument is the value most calls in this region use.
                SendParam<Frame_0001_0F>(param, connID, 1500);
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 读取版本信息
        /// </summary>
        /// <returns></returns>
        public string GetReaderInformation(string connID)
        {
            // There is no try/catch here, so an exception from SendParam reaches the caller
            // directly. The returned string is whatever SendParam produces for Frame_0001_00,
            // passed on unchanged.
            RFIDReaderAPI.Protocol.Frame_0001_00 param = new Frame_0001_00();
            return SendParam<Frame_0001_00>(param, connID, 1500);
        }
        /// <summary>
        /// 读取基带软件版本
        /// </summary>
        /// <param name="needDetail"></param>
        /// <returns></returns>
        public string GetReaderBaseBandSoftVersion(string connID, bool needDetail = false)
        {
            // needDetail decides the constructor argument: true passes "0101", and false (the
            // default) passes null. A call with no second argument therefore always sends the null
            // variant.
            RFIDReaderAPI.Protocol.Frame_0001_01 param = new Frame_0001_01(needDetail == true ?  "0101" : null);
            return SendParam<Frame_0001_01>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器串口通信参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderSerialPortParam(string connID, string param)
        {
            // param is handed to Frame_0001_02 as given, and this class does not check its format.
            // Its expected layout is defined entirely by that frame class, and Frame_0001_03 reads
            // the value back.
            RFIDReaderAPI.Protocol.Frame_0001_02 paramF = new Frame_0001_02(param);
            return SendParam<Frame_0001_02>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器串口通信参数
        /// </summary>
        /// <returns></returns>
        public string GetReaderSerialPortParam(string connID)
        {
            // Reads with Frame_0001_03, the code right after the set frame 02. Most get/set pairs
            // in this region use neighbouring codes like this, but not all of them.
            RFIDReaderAPI.Protocol.Frame_0001_03 param = new Frame_0001_03();
            return SendParam<Frame_0001_03>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器网口通信参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderNetworkPortParam(string connID, string param)
        {
            // Like the serial setting, the string goes unchecked into Frame_0001_04, and its
            // reading counterpart is Frame_0001_05.
            RFIDReaderAPI.Protocol.Frame_0001_04 paramF = new Frame_0001_04(param);
            return SendParam<Frame_0001_04>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器网口通信参数
        /// </summary>
        /// <returns></returns>
        public string GetReaderNetworkPortParam(string connID)
        {
            // Frame_0001_05 takes no arguments, and the result string is returned exactly as
            // SendParam gives it.
            RFIDReaderAPI.Protocol.Frame_0001_05 param = new Frame_0001_05();
            return SendParam<Frame_0001_05>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器MAC地址
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderMacParam(string connID, string param)
        {
            // The MAC write passes 3000 instead of the usual 1500, and it uses Frame_0001_13 while
            // the matching read uses Frame_0001_06. Set and get codes are not neighbours here, so
            // look frames up by method rather than by number.
            RFIDReaderAPI.Protocol.Frame_0001_13 paramF = new Frame_0001_13(param);
            return SendParam<Frame_0001_13>(paramF, connID, 3000);
        }
        /// <summary>
        /// 读取读写器MAC地址
        /// </summary>
        /// <returns></returns>
        public string GetReaderMacParam(string connID)
        {
            // Reads the MAC value with Frame_0001_06, which is not the code used by the write just
            // above.
            RFIDReaderAPI.Protocol.Frame_0001_06 param = new Frame_0001_06();
            return SendParam<Frame_0001_06>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器服务器Or客户端
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderServerOrClient(string connID, string param)
        {
            // Like the MAC write, this setting passes 3000 rather than 1500 to SendParam.
            // Frame_0001_07 gets the caller's string unchanged.
            RFIDReaderAPI.Protocol.Frame_0001_07 paramF = new Frame_0001_07(param);
            return SendParam<Frame_0001_07>(paramF, connID, 3000);
        }
        /// <summary>
        /// 读取读写器服务器Or客户端
        /// </summary>
        /// <returns></returns>
        public string GetReaderServerOrClient(string connID)
        {
            // The read side of the previous setting uses Frame_0001_08 with the usual 1500.
            RFIDReaderAPI.Protocol.Frame_0001_08 param = new Frame_0001_08();
            return SendParam<Frame_0001_08>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器GPIO控制引脚状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderGPOState(string connID, string param)
        {
            // Output pins are written with Frame_0001_09, but pin state is read with Frame_0001_0A
            // in the next method. The two directions use different frames and argument shapes: a
            // string in, and nothing in.
            RFIDReaderAPI.Protocol.Frame_0001_09 paramF = new Frame_0001_09(param);
            return SendParam<Frame_0001_09>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器GPIO采样引脚状态
        /// </summary>
        /// <returns></returns>
        public string GetReaderGPIState(string connID)
        {
            // Frame_0001_0A needs no caller data, so reading pin state depends only on connID.
            RFIDReaderAPI.Protocol.Frame_0001_0A param = new Frame_0001_0A();
            return SendParam<Frame_0001_0A>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器GPIO模式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderGPIParam(string connID, string param)
        {
            // Stores the pin mode string through Frame_0001_0B. Reading the mode back is done by
            // GetReaderGPIParam with Frame_0001_0C.
            RFIDReaderAPI.Protocol.Frame_0001_0B paramF = new Frame_0001_0B(param);
            return SendParam<Frame_0001_0B>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器GPIO模式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetReaderGPIParam(string connID, string param)
        {
            // Even though this is a read, it requires a caller string, which is passed straight to
            // Frame_0001_0C. A caller cannot query the mode without supplying param.
            RFIDReaderAPI.Protocol.Frame_0001_0C paramF = new Frame_0001_0C(param);
            return SendParam<Frame_0001_0C>(paramF, connID, 1500);
        }
        /// <summary>
        /// 设置读写器报警灯及蜂鸣器
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetAlarmParam(string connID, string param)
        {
            // The alarm light and buzzer setting goes out as Frame_0001_3F, and its read is the
            // next code, 40.
            RFIDReaderAPI.Protocol.Frame_0001_3F paramF = new Frame_0001_3F(param);
            return SendParam<Frame_0001_3F>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器报警灯及蜂鸣器
        /// </summary>
        /// <returns></returns>
        public string GetAlarmParam(string connID)
        {
            // Frame_0001_40 carries no arguments. The string returned is whatever the reader
            // answered, as SendParam reports it.
            RFIDReaderAPI.Protocol.Frame_0001_40 param = new Frame_0001_40();
            return SendParam<Frame_0001_40>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器韦根模式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderWG(string connID, string param)
        {
            // The Wiegand mode string is given unchanged to Frame_0001_0D. Its reading pair is
            // Frame_0001_0E.
            RFIDReaderAPI.Protocol.Frame_0001_0D paramF = new Frame_0001_0D(param);
            return SendParam<Frame_0001_0D>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器韦根模式
        /// </summary>
        /// <returns></returns>
        public string GetReaderWG(string connID)
        {
            // Reads Wiegand mode with Frame_0001_0E and the usual 1500.
            RFIDReaderAPI.Protocol.Frame_0001_0E param = new Frame_0001_0E();
            return SendParam<Frame_0001_0E>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器时钟
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderUTC(string connID, string param)
        {
            // The clock value goes in as a string, and Frame_0001_10 decides how it is parsed or
            // encoded. No date type or validation is involved at this layer.
            RFIDReaderAPI.Protocol.Frame_0001_10 paramF = new Frame_0001_10(param);
            return SendParam<Frame_0001_10>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器时钟
        /// </summary>
        /// <returns></returns>
        public string GetReaderUTC(string connID)
        {
            // Returns the clock as a string from Frame_0001_11. Any parsing into a time value is
            // left to the caller.
            RFIDReaderAPI.Protocol.Frame_0001_11 param = new Frame_0001_11();
            return SendParam<Frame_0001_11>(param, connID, 1500);
        }
        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderRestoreFactory(string connID, string param)
        {
            // Passes 5000, the largest third argument in this file. Unlike the module restore
            // further down, this version takes a caller string, which goes to Frame_0001_14
            // unchanged.
            RFIDReaderAPI.Protocol.Frame_0001_14 paramF = new Frame_0001_14(param);
            return SendParam<Frame_0001_14>(paramF, connID, 5000);
        }
        /// <summary>
        /// 设置读写器 485参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReader485(string connID, string param)
        {
            // RS-485 settings use Frame_0001_15 for writing, with the caller string forwarded as
            // is.
            RFIDReaderAPI.Protocol.Frame_0001_15 paramF = new Frame_0001_15(param);
            return SendParam<Frame_0001_15>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器 485参数
        /// </summary>
        /// <returns></returns>
        public string GetReader485(string connID)
        {
            // Reads the 485 settings with Frame_0001_16.
            RFIDReaderAPI.Protocol.Frame_0001_16 param = new Frame_0001_16();
            return SendParam<Frame_0001_16>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器断点续传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetBreakPointUpload(string connID, string param)
        {
            // Turns the breakpoint-upload setting on or configures it through Frame_0001_17. The
            // cached data it produces is read and cleared by GetBreakPointCacheTag and
            // ClearBreakPointCache.
            RFIDReaderAPI.Protocol.Frame_0001_17 paramF = new Frame_0001_17(param);
            return SendParam<Frame_0001_17>(paramF, connID, 1500);
        }
        /// <summary>
        /// 获取读写器断点续传
        /// </summary>
        /// <returns></returns>
        public string GetBreakPointUpload(string connID)
        {
            // Reads the breakpoint-upload setting with Frame_0001_18, the code after the set
            // frame.
            RFIDReaderAPI.Protocol.Frame_0001_18 paramF = new Frame_0001_18();
            return SendParam<Frame_0001_18>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取断点续传的缓存数据
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetBreakPointCacheTag(string connID)
        {
            // Fetches cached tag data with Frame_0001_1B. Clearing is a separate call, so reading
            // here does not by itself imply the cache is emptied.
            RFIDReaderAPI.Protocol.Frame_0001_1B param = new Frame_0001_1B();
            return SendParam<Frame_0001_1B>(param, connID, 1500);
        }
        /// <summary>
        /// 清除断点续传的缓存数据
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string ClearBreakPointCache(string connID)
        {
            // Clearing the cache passes 3000, twice the 1500 used for reading it.
            RFIDReaderAPI.Protocol.Frame_0001_1C param = new Frame_0001_1C();
            return SendParam<Frame_0001_1C>(param, connID, 3000);
        }
        /// <summary>
        /// 设置读写器自检周期
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderSelfCheck(string connID, string param)
        {
            // The self-check period string is given unchanged to Frame_0001_2D, and the read uses
            // 2E.
            RFIDReaderAPI.Protocol.Frame_0001_2D paramF = new Frame_0001_2D(param);
            return SendParam<Frame_0001_2D>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取读写器自检周期
        /// </summary>
        /// <returns></returns>
        public string GetReaderSelfCheck(string connID)
        {
            // Frame_0001_2E takes no arguments.
            RFIDReaderAPI.Protocol.Frame_0001_2E param = new Frame_0001_2E();
            return SendParam<Frame_0001_2E>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器DHCP
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetDHCP(string connID, string param)
        {
            // The DHCP write passes 3000, while its read with Frame_0001_30 uses 1500.
            RFIDReaderAPI.Protocol.Frame_0001_2F paramF = new Frame_0001_2F(param);
            return SendParam<Frame_0001_2F>(paramF, connID, 3000);
        }
        /// <summary>
        /// 读取读写器DHCP
        /// </summary>
        /// <returns></returns>
        public string GetDHCP(string connID)
        {
            // Reads the DHCP setting without caller data.
            RFIDReaderAPI.Protocol.Frame_0001_30 param = new Frame_0001_30();
            return SendParam<Frame_0001_30>(param, connID, 1500);
        }
        /// <summary>
        /// 搜索Wifi
        /// </summary>
        /// <returns></returns>
        public string SearchWIFI(string connID)
        {
            // The WiFi scan passes 3000. The scan and the per-entry fetch in RequestWiFiInfo are
            // separate requests, so results are collected over more than one call.
            RFIDReaderAPI.Protocol.Frame_0001_31 param = new Frame_0001_31();
            return SendParam<Frame_0001_31>(param, connID, 3000);
        }
        /// <summary>
        /// 获取Wifi信息
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string RequestWiFiInfo(string connID, int index)
        {
            // index is forwarded as an int to Frame_0001_32 with no range check here. A value
            // outside what the scan produced is passed on as given.
            RFIDReaderAPI.Protocol.Frame_0001_32 param = new Frame_0001_32(index);
            return SendParam<Frame_0001_32>(param, connID, 3000);
        }
        /// <summary>
        /// 设置读写器WiFi连接参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string ConnectWIFI(string connID, string param)
        {
            // Connection settings for WiFi go unchanged into Frame_0001_33 with 3000. The
            // resulting state is read by GetWifiConnectInfo.
            RFIDReaderAPI.Protocol.Frame_0001_33 paramF = new Frame_0001_33(param);
            return SendParam<Frame_0001_33>(paramF, connID, 3000);
        }
        /// <summary>
        /// 查询当前WiFi连接信息
        /// </summary>
        /// <returns></returns>
        public string GetWifiConnectInfo(string connID)
        {
            // Queries the current WiFi connection with the usual 1500, unlike the WiFi writes
            // around it.
            RFIDReaderAPI.Protocol.Frame_0001_34 param = new Frame_0001_34();
            return SendParam<Frame_0001_34>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器连接Wifi的IP参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderWifiIP(string connID, string param)
        {
            // Sets the IP parameters used on WiFi with 3000. They are read back through
            // Frame_0001_36.
            RFIDReaderAPI.Protocol.Frame_0001_35 paramF = new Frame_0001_35(param);
            return SendParam<Frame_0001_35>(paramF, connID, 3000);
        }
        /// <summary>
        /// 读取读写器连接Wifi的IP参数
        /// </summary>
        /// <returns></returns>
        public string GetReaderWifiIP(string connID)
        {
            // Reads the WiFi IP parameters with Frame_0001_36.
            RFIDReaderAPI.Protocol.Frame_0001_36 param = new Frame_0001_36();
            return SendParam<Frame_0001_36>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器WiFi开关
        /// </summary>
        /// <param name="swit"></param>
        /// <returns></returns>
        public string SetWiFiSwitch(string connID, int swit)
        {
            // swit is an int given directly to Frame_0001_37, and no range is checked here. It is
            // sent with 3000 like the other WiFi writes.
            RFIDReaderAPI.Protocol.Frame_0001_37 param = new Frame_0001_37(swit);
            return SendParam<Frame_0001_37>(param, connID, 3000);
        }
        /// <summary>
        /// 读取读写器WiFi开关状态
        /// </summary>
        /// <returns></returns>
        public string GetWiFiSwitchState(string connID)
        {
            // Reads the WiFi switch state with Frame_0001_38 and 1500.
            RFIDReaderAPI.Protocol.Frame_0001_38 param = new Frame_0001_38();
            return SendParam<Frame_0001_38>(param, connID, 1500);
        }
        /// <summary>
        /// 获取读写器心跳
        /// </summary>
        /// <returns></returns>
        public string GetHeartbeat(string connID)
        {
            // The heartbeat read uses Frame_0001_49, which is one above the write code 48. That is
            // the reverse of the set-then-get order used by most pairs.
            RFIDReaderAPI.Protocol.Frame_0001_49 param = new Frame_0001_49();
            return SendParam<Frame_0001_49>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器心跳
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetHeartbeat(string connID, string param)
        {
            // The heartbeat settings string is handed to Frame_0001_48 unchanged.
            RFIDReaderAPI.Protocol.Frame_0001_48 paramF = new Frame_0001_48(param);
            return SendParam<Frame_0001_48>(paramF, connID, 1500);
        }
        /// <summary>
        /// 获取数据输出格式
        /// </summary>
        /// <returns></returns>
        public string GetDataOutputFormat(string connID)
        {
            // The output-format read uses 57, and the write below uses 56: another pair where the
            // get code comes after the set code.
            RFIDReaderAPI.Protocol.Frame_0001_57 param = new Frame_0001_57();
            return SendParam<Frame_0001_57>(param, connID, 1500);
        }
        /// <summary>
        /// 设置数据输出格式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetDataOutputFormat(string connID, string param)
        {
            // The format string is forwarded as is to Frame_0001_56.
            RFIDReaderAPI.Protocol.Frame_0001_56 paramF = new Frame_0001_56(param);
            return SendParam<Frame_0001_56>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取白名单标签索引表上传操作
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetWhitelistLabelAction(string connID)
        {
            // Reads the whitelist upload action with Frame_0001_24. The matching write uses 23.
            RFIDReaderAPI.Protocol.Frame_0001_24 param = new Frame_0001_24();
            return SendParam<Frame_0001_24>(param, connID, 1500);
        }
        /// <summary>
        /// 设置白名单标签索引表上传操作
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetWhitelistLabelAction(string connID, string param)
        {
            // The caller string goes unchanged to Frame_0001_23.
            RFIDReaderAPI.Protocol.Frame_0001_23 paramF = new Frame_0001_23(param);
            return SendParam<Frame_0001_23>(paramF, connID, 1500);
        }
        /// <summary>
        /// 导入白名单数据
        /// </summary>
        /// <returns></returns>
        public string LoadWhiteList(string connID, uint dataIndex, byte[] param)
        {
            // result is only returned empty when an exception occurs or SendParam itself returns
            // empty. The first SendParam call overwrites this starting value.
            string result = "";
            try
            {
                // Holds the inherited writeLock across all three attempts, so any other code
                // locking the same object waits until the retries finish. The lock statement
                // releases it even when an exception escapes to the catch below.
                lock (writeLock)
                {
                    // The frame is built once from dataIndex and param and then reused for every
                    // attempt. Each retry therefore sends the same data block for the same index.
                    RFIDReaderAPI.Protocol.Frame_0001_21 paramF = new Frame_0001_21(dataIndex, param);
                    int i = 0;
                    // Makes up to three attempts. Example: if the first two calls return empty
                    // strings and the third returns "x", the loop ends with result "x". If all
                    // three return empty, the loop ends after the third call.
                    for (i = 0; i < 3; i++)
                    {
                        result = SendParam<Frame_0001_21>(paramF, connID, 3000);
                        // Stops at the first result that is neither null nor empty. If every
                        // attempt returns null, result stays null rather than becoming "".
                        if (!string.IsNullOrEmpty(result)) break;
                    }
                }
            }
            catch
            {
                // Any exception during construction, locking or sending is turned into an empty
                // string. The caller cannot tell a thrown error from an empty reply.
                result = "";
            }
            // Returns the first non-empty reply, the last empty or null reply, or "" after an
            // exception.
            return result;
        }
        /// <summary>
        /// 读取读写器UDP参数
        /// </summary>
        /// <returns></returns>
        public string GetUDPParams(string connID)
        {
            // Reads UDP parameters with Frame_0001_5D. The matching write uses the lower code, 5C.
            RFIDReaderAPI.Protocol.Frame_0001_5D param = new Frame_0001_5D();
            return SendParam<Frame_0001_5D>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器UDP参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetUDPParams(string connID, string param)
        {
            // Sends the caller's UDP string unchanged in Frame_0001_5C.
            RFIDReaderAPI.Protocol.Frame_0001_5C paramF = new Frame_0001_5C(param);
            return SendParam<Frame_0001_5C>(paramF, connID, 1500);
        }
        /// <summary>
        /// 扫码头模式配置
        /// </summary>
        /// <returns></returns>
        public string SetScanHead(string connID)
        {
            // Although the name suggests a setting, no caller data is sent: Frame_0001_53 is built
            // with no arguments. Every call sends the same request apart from connID.
            RFIDReaderAPI.Protocol.Frame_0001_53 param = new Frame_0001_53();
            return SendParam<Frame_0001_53>(param, connID, 1500);
        }
        /// <summary>
        /// 获取读写器电压值
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderElectricity(string connID)
        {
            // Frame_0001_52 takes no arguments, and the reading comes back as SendParam's string.
            RFIDReaderAPI.Protocol.Frame_0001_52 param = new Frame_0001_52();
            return SendParam<Frame_0001_52>(param, connID, 1500);
        }
        /// <summary>
        /// 控制蜂鸣器
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetBuzzerControl(string connID, string param)
        {
            // Direct buzzer control uses Frame_0001_1F. The on/off setting is separate: it is
            // written with 1E and read with 55.
            RFIDReaderAPI.Protocol.Frame_0001_1F paramF = new Frame_0001_1F(param);
            return SendParam<Frame_0001_1F>(paramF, connID, 1500);
        }
        /// <summary>
        /// 设置蜂鸣器开关
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetBuzzerSwitch(string connID, string param)
        {
            // Writes the buzzer switch through Frame_0001_1E. Its read is not a neighbouring code.
            RFIDReaderAPI.Protocol.Frame_0001_1E paramF = new Frame_0001_1E(param);
            return SendParam<Frame_0001_1E>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取蜂鸣器开关
        /// </summary>
        /// <returns></returns>
        public string GetBuzzerSwitch(string connID)
        {
            // Reads the buzzer switch with Frame_0001_55, far from its write code 1E.
            RFIDReaderAPI.Protocol.Frame_0001_55 param = new Frame_0001_55();
            return SendParam<Frame_0001_55>(param, connID, 1500);
        }
        /// <summary>
        /// 获取读写器自定义代码
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetCustomCode(string connID)
        {
            // Reads the custom code with Frame_0001_5E. The write uses the next code, 5F.
            RFIDReaderAPI.Protocol.Frame_0001_5E param = new Frame_0001_5E();
            return SendParam<Frame_0001_5E>(param, connID, 1500);
        }
        /// <summary>
        /// 设置读写器自定义代码
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetCustomCode(string connID, string param)
        {
            // The custom code string is passed to Frame_0001_5F as given.
            RFIDReaderAPI.Protocol.Frame_0001_5F paramF = new Frame_0001_5F(param);
            return SendParam<Frame_0001_5F>(paramF, connID, 1500);
        }
        /// <summary>
        /// 获取读写器温度
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderTemperature(string connID)
        {
            // Temperature is read with Frame_0001_60 and no caller data.
            RFIDReaderAPI.Protocol.Frame_0001_60 param = new Frame_0001_60();
            return SendParam<Frame_0001_60>(param, connID, 1500);
        }
        /// <summary>
        /// 设置默认网络模式
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderDefaultConnType(string connID, string param)
        {
            // The default connection type is written with 62 and read with 61. Here the set code
            // is the higher one.
            RFIDReaderAPI.Protocol.Frame_0001_62 paramF = new Frame_0001_62(param);
            return SendParam<Frame_0001_62>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取默认网络模式
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderDefaultConnType(string connID)
        {
            // Reads the default connection type through Frame_0001_61.
            RFIDReaderAPI.Protocol.Frame_0001_61 param = new Frame_0001_61();
            return SendParam<Frame_0001_61>(param, connID, 1500);
        }
        /// <summary>
        /// 设置NTP服务器
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderNTP(string connID, string param)
        {
            // The NTP server string goes unchanged into Frame_0001_64. The read uses 63.
            RFIDReaderAPI.Protocol.Frame_0001_64 paramF = new Frame_0001_64(param);
            return SendParam<Frame_0001_64>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取NTP服务器
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderNTP(string connID)
        {
            // Reads the NTP setting with Frame_0001_63.
            RFIDReaderAPI.Protocol.Frame_0001_63 param = new Frame_0001_63();
            return SendParam<Frame_0001_63>(param, connID, 1500);
        }

        /// <summary>
        /// 设置状态指示灯
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetReaderStateLED(string connID, string param)
        {
            // The status LED setting is written with 65, and its read uses 66.
            RFIDReaderAPI.Protocol.Frame_0001_65 paramF = new Frame_0001_65(param);
            return SendParam<Frame_0001_65>(paramF, connID, 1500);
        }

        /// <summary>
        /// 读取状态指示灯
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderStateLED(string connID)
        {
            // Reads the status LED setting with Frame_0001_66.
            RFIDReaderAPI.Protocol.Frame_0001_66 param = new Frame_0001_66();
            return SendParam<Frame_0001_66>(param, connID, 1500);
        }
        /// <summary>
        /// 读写器自定义指令
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="send"></param>
        /// <returns></returns>
        public string Xfer(string connID, string send)
        {
            // Converts send with MyString.StringToByte before wrapping the bytes in Frame_0001_F0.
            // The bytes sent are exactly what that conversion produces, and any exception it
            // throws goes to the caller.
            RFIDReaderAPI.Protocol.Frame_0001_F0 param = new Frame_0001_F0(MyString.StringToByte(send));
            return SendParam<Frame_0001_F0>(param, connID, 1500);
        }
        /// <summary>
        /// PSAM复位
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string PSAMReset(string connID, int index = 0)
        {
            // (byte)index keeps only the low 8 bits when the build does not check overflow, so 257
            // becomes 1. The default index 0 is used when the argument is omitted.
            RFIDReaderAPI.Protocol.Frame_0001_F1 param = new Frame_0001_F1((byte)index);
            return SendParam<Frame_0001_F1>(param, connID, 1500);
        }
        /// <summary>
        /// PSAM的ADPU
        /// </summary>
        /// <param name="index"></param>
        /// <param name="apdu"></param>
        /// <returns></returns>
        public string PSAMAPDU(string connID, int index, byte[] apdu)
        {
            // Casts index the same way as PSAMReset and hands apdu to Frame_0001_F2 as given, with
            // no length check in this method.
            RFIDReaderAPI.Protocol.Frame_0001_F2 param = new Frame_0001_F2((byte)index, apdu);
            return SendParam<Frame_0001_F2>(param, connID, 1500);
        }
        /// <summary>
        /// 设置上电自动读取参数
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <returns></returns>
        public string SetPowerOnAutoReading(string connID, string param1, string param2, string param3, string param4)
        {
            // The four strings are passed to Frame_0001_67 in the same order. Swapping arguments
            // at the call site changes what is sent without any error here.
            RFIDReaderAPI.Protocol.Frame_0001_67 paramF = new Frame_0001_67(param1, param2, param3, param4);
            return SendParam<Frame_0001_67>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取上电自动读取参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetPowerOnAutoReading(string connID)
        {
            // Reads the power-on reading settings with Frame_0001_68.
            RFIDReaderAPI.Protocol.Frame_0001_68 param = new Frame_0001_68();
            return SendParam<Frame_0001_68>(param, connID, 1500);
        }
        /// <summary>
        /// 读取工作状态
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderWorkState(string connID)
        {
            // Uses Frame_0010_FE, one of only two frames in this region outside the 0001 group.
            RFIDReaderAPI.Protocol.Frame_0010_FE param = new Frame_0010_FE();
            return SendParam<Frame_0010_FE>(param, connID, 1500);
        }
        /// <summary>
        /// 读取工作状态
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetHFReaderWorkState(string connID)
        {
            // Same shape as GetReaderWorkState but built from Frame_1011_FE. The two work-state
            // methods are interchangeable only if the connected device answers the chosen frame.
            RFIDReaderAPI.Protocol.Frame_1011_FE param = new Frame_1011_FE();
            return SendParam<Frame_1011_FE>(param, connID, 1500);
        }
       
        /// <summary>
        /// 设置UUHF GPI触发读写参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetGGPITrigger(string connID, string param)
        {
            // The GPI trigger string goes to Frame_0001_69, and its read uses 6A.
            RFIDReaderAPI.Protocol.Frame_0001_69 paramF = new Frame_0001_69(param);
            return SendParam<Frame_0001_69>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取UUHF GPI触发读写参数
        /// </summary>
        /// <returns></returns>
        public string GetGGPITrigger(string connID)
        {
            // Reads the GPI trigger settings with Frame_0001_6A.
            RFIDReaderAPI.Protocol.Frame_0001_6A param = new Frame_0001_6A();
            return SendParam<Frame_0001_6A>(param, connID, 1500);
        }
        /// <summary>
        /// 设置UUHF GPI触发缓存上传的设置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetGPICacheUpload(string connID, string param)
        {
            // The GPI cache upload setting uses Frame_0001_6B, and its read uses 6C.
            RFIDReaderAPI.Protocol.Frame_0001_6B paramF = new Frame_0001_6B(param);
            return SendParam<Frame_0001_6B>(paramF, connID, 1500);
        }
        /// <summary>
        /// 读取UUHF GPI触发缓存上传的设置
        /// </summary>
        /// <returns></returns>
        public string GetGPICacheUpload(string connID)
        {
            // Reads that setting with Frame_0001_6C.
            RFIDReaderAPI.Protocol.Frame_0001_6C param = new Frame_0001_6C();
            return SendParam<Frame_0001_6C>(param, connID, 1500);
        }
        /// <summary>
        /// 读取GPI触发的缓存数据
        /// </summary>
        /// <returns></returns>
        public string GetGPIBreakPointCacheTag(string connID)
        {
            // Reads data cached by GPI triggering with Frame_0001_6D. This cache is separate from
            // the breakpoint cache read by GetBreakPointCacheTag.
            RFIDReaderAPI.Protocol.Frame_0001_6D param = new Frame_0001_6D();
            return SendParam<Frame_0001_6D>(param, connID, 1500);
        }
        /// <summary>
        /// 清除GPI触发的缓存数据
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string ClearGPIBreakPointCache(string connID)
        {
            // Clearing the GPI cache passes 3000, matching ClearBreakPointCache.
            RFIDReaderAPI.Protocol.Frame_0001_6E param = new Frame_0001_6E();
            return SendParam<Frame_0001_6E>(param, connID, 3000);
        }
        /// <summary>
        /// 设置UUHF本地缓存出入标签上传功能
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetInOutUpload(string connID, string param)
        {
            // Writes the in/out upload setting with Frame_0001_75, forwarding the caller string.
            RFIDReaderAPI.Protocol.Frame_0001_75 paramF = new Frame_0001_75(param);
            return SendParam<Frame_0001_75>(paramF, connID, 1500);
        }

        /// <summary>
        /// 清除本地缓存出入标签
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string ClearInOutUpload(string connID)
        {
            // Clearing the in/out cache uses Frame_0001_77 with 1500, unlike the two other cache
            // clears, which pass 3000.
            RFIDReaderAPI.Protocol.Frame_0001_77 param = new Frame_0001_77();
            return SendParam<Frame_0001_77>(param, connID, 1500);
        }
        /// <summary>
        /// 智能锁-开锁
        /// </summary>
        /// <param name="lockCode"></param>
        /// <returns></returns>
        public string OpenLock(string connID, int lockCode)
        {
            // lockCode is an int handed unchanged to Frame_0001_B0, with no range check here.
            RFIDReaderAPI.Protocol.Frame_0001_B0 param = new Frame_0001_B0(lockCode);
            return SendParam<Frame_0001_B0>(param, connID, 1500);
        }
        /// <summary>
        /// 智能锁-查询状态
        /// </summary>
        /// <returns></returns>
        public string SearchLockStauts(string connID)
        {
            // Queries lock status with Frame_0001_B1 and no arguments.
            RFIDReaderAPI.Protocol.Frame_0001_B1 param = new Frame_0001_B1();
            return SendParam<Frame_0001_B1>(param, connID, 1500);
        }
        #endregion

        #region 模块参数
        /// <summary>
        /// 重置模块
        /// </summary>
        /// <returns></returns>
        public void ReSetMReader(string connID)
        {
            // Like ReSetReader, this swallows every exception, including one thrown by
            // CheckSlaveAddress. It also ignores the SendParam result, so success is invisible to
            // the caller.
            try
            {
                Modbus_06_0060 param = new Modbus_06_0060();
                // Every method in this region sets SlaveAddress from CheckSlaveAddress(connID)
                // before handing the frame to SendParam. Only the three-argument SetMReader485
                // takes the address from the caller instead.
                param.SlaveAddress = CheckSlaveAddress(connID);
                SendParam(connID, param);
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 获取模块地址
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderAddress(string connID)
        {
            // Reads the module address with Modbus_03_0026, while the write uses Modbus_06_0026.
            // In this region a read and its write share the numeric suffix.
            Modbus_03_0026 param = new Modbus_03_0026();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块地址
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderAddress(string connID, string param)
        {
            // The frame is still aimed at the address CheckSlaveAddress returns for connID, and
            // param goes to Modbus_06_0026 unchanged.
            Modbus_06_0026 paramF = new Modbus_06_0026(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取版本信息
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderInformation(string connID)
        {
            // Exceptions from CheckSlaveAddress or SendParam are not caught, so they reach the
            // caller.
            Modbus_03_0001 param = new Modbus_03_0001();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 读取基带软件版本
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderBaseBandSoftVersion(string connID)
        {
            // Reads the baseband version with Modbus_03_0015.
            Modbus_03_0015 param = new Modbus_03_0015();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 读取序列号
        /// </summary>
        /// <returns></returns>
        public string GetMReaderSN(string connID)
        {
            // Reads the serial number with Modbus_03_0520, which has no write counterpart in this
            // class.
            Modbus_03_0520 param = new Modbus_03_0520();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 读取模块串口通信参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderSerialPortParam(string connID)
        {
            // The serial settings read uses suffix 0020, the same as the write in
            // SetMReaderSerialPortParam.
            Modbus_03_0020 param = new Modbus_03_0020();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块串口通信参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderSerialPortParam(string connID, string param)
        {
            // The caller string is passed unchanged to Modbus_06_0020.
            Modbus_06_0020 paramF = new Modbus_06_0020(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 设置模块485参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReader485(string connID, string param)
        {
            // This overload addresses the frame through CheckSlaveAddress. The overload below lets
            // the caller choose the address.
            Modbus_06_0028 paramF = new Modbus_06_0028(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 设置模块485参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReader485(string connID, string param, string address)
        {
            Modbus_06_0028 paramF = new Modbus_06_0028(param);
            // byte.Parse accepts only 0 to 255: "12" gives 12, "300" throws OverflowException, a
            // non-numeric string throws FormatException, and null throws ArgumentNullException.
            // None of these are caught here, and CheckSlaveAddress is never consulted.
            paramF.SlaveAddress = byte.Parse(address);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块485参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReader485(string connID)
        {
            // Reads the 485 settings with Modbus_03_0028, the same suffix as both write overloads.
            Modbus_03_0028 param = new Modbus_03_0028();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }

        /// <summary>
        /// 设置模块网口通信参数
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderNetworkPortParam(string connID, string param)
        {
            // The network settings write uses Modbus_16_0030, and the read uses Modbus_03_0030.
            Modbus_16_0030 paramF = new Modbus_16_0030(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块网口通信参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderNetworkPortParam(string connID)
        {
            // Reads the network settings with the suffix matching the write above.
            Modbus_03_0030 param = new Modbus_03_0030();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块MAC地址
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderMacParam(string connID, string param)
        {
            // The MAC write goes through Modbus_16_0038 with the caller string unchanged.
            Modbus_16_0038 paramF = new Modbus_16_0038(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块MAC地址
        /// </summary>
        /// <returns></returns>
        public string GetMReaderMacParam(string connID)
        {
            // Reads the MAC value with the matching suffix, 0038.
            Modbus_03_0038 param = new Modbus_03_0038();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块DNS地址
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderDNSParam(string connID, string param)
        {
            // Sends the DNS setting with Modbus_16_0036.
            Modbus_16_0036 paramF = new Modbus_16_0036(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块DNS地址
        /// </summary>
        /// <returns></returns>
        public string GetMReaderDNSParam(string connID)
        {
            // Reads the DNS setting with Modbus_03_0036.
            Modbus_03_0036 param = new Modbus_03_0036();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块时钟
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderUTC(string connID, string param)
        {
            // The clock string is given to Modbus_16_0070, which decides how it is encoded.
            // Nothing here converts or checks dates.
            Modbus_16_0070 paramF = new Modbus_16_0070(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块时钟
        /// </summary>
        /// <returns></returns>
        public string GetMReaderUTC(string connID)
        {
            // Reads the clock with Modbus_03_0070 as a string.
            Modbus_03_0070 param = new Modbus_03_0070();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 获取标签初始区域起始算法及数据区域映射保存
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetM_0x0180(string connID)
        {
            // Reads the 0180 block with Modbus_03_0180, and SetM_0x0180 writes it with
            // Modbus_06_0180.
            Modbus_03_0180 param = new Modbus_03_0180();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置标签初始区域起始算法及数据区域映射保存
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetM_0x0180(string connID, string param)
        {
            // The caller string goes unchanged into Modbus_06_0180.
            Modbus_06_0180 paramF = new Modbus_06_0180(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 获取保持型参数的带标签区域且无映射的保存参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetM_0x0103(string connID)
        {
            // The method name says 0103, but the frame built is Modbus_03_0100 with the
            // constructor argument 4. What that argument selects is defined in Modbus_03_0100.
            Modbus_03_0100 param = new Modbus_03_0100(4);
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 读取模块GPIO采样引脚状态
        /// </summary>
        /// <returns></returns>
        public string GetMReaderGPIState(string connID)
        {
            // The no-argument overload builds Modbus_03_0040 with its parameterless constructor.
            Modbus_03_0040 param = new Modbus_03_0040();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 读取模块GPIO采样引脚状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetMReaderGPIState(string connID, ushort param)
        {
            // This overload passes the caller's ushort to the Modbus_03_0040 constructor.
            // Everything else is the same as the overload above.
            Modbus_03_0040 paramF = new Modbus_03_0040(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 设置模块GPIO控制引脚状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderGPOState(string connID, string param)
        {
            // Splitting on '&' only counts parts; the pieces are not used further. Both frame
            // types receive the whole original string.
            string[] temp = param.Split('&');
            // "1" yields one part and selects Modbus_06_0048, while "1&0" yields two parts and
            // selects Modbus_16_0048. An empty string also yields one part, so it goes the 06 way,
            // and a null param throws before either branch.
            if (temp.Length == 1)
            {
                //指令06
                Modbus_06_0048 paramF = new Modbus_06_0048(param);
                // Sets the address the same way in both branches, so the '&' check changes only
                // the frame type.
                paramF.SlaveAddress = CheckSlaveAddress(connID);
                return SendParam(connID, paramF);
            }
            else
            {
                //指令16
                Modbus_16_0048 paramF = new Modbus_16_0048(param);
                // Multi-part input uses the 16 frame, whose constructor receives the full
                // '&'-joined string.
                paramF.SlaveAddress = CheckSlaveAddress(connID);
                return SendParam(connID, paramF);
            }
        }
        /// <summary>
        /// 读取模块韦根模式
        /// </summary>
        /// <returns></returns>
        public string GetMReaderWG(string connID)
        {
            // Reads Wiegand mode with Modbus_03_0050.
            Modbus_03_0050 param = new Modbus_03_0050();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块韦根模式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMReaderWG(string connID, string param)
        {
            // Writes Wiegand mode with Modbus_16_0050, passing the caller string as is.
            Modbus_16_0050 paramF = new Modbus_16_0050(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 模块恢复出厂设置
        /// </summary>
        /// <returns></returns>
        public string SetMReaderRestoreFactory(string connID)
        {
            // Unlike SetReaderRestoreFactory, this takes no caller string and passes no timing
            // argument. Modbus_06_0061 is built empty and sent with the two-argument SendParam.
            Modbus_06_0061 paramF = new Modbus_06_0061();
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 获取模块温度
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderTemperature(string connID)
        {
            // Reads temperature with Modbus_03_0074.
            Modbus_03_0074 param = new Modbus_03_0074();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块DHCP
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetMDHCP(string connID, string param)
        {
            // Writes DHCP with Modbus_06_003F and reads it with Modbus_03_003F, the same suffix.
            Modbus_06_003F paramF = new Modbus_06_003F(param);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块DHCP
        /// </summary>
        /// <returns></returns>
        public string GetMDHCP(string connID)
        {
            // Reads the DHCP setting with the matching 003F frame.
            Modbus_03_003F param = new Modbus_03_003F();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 设置模块上电自动读取参数
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <returns></returns>
        public string SetMPowerOnAutoReading(string connID, string param1, string param2, string param3, string param4)
        {
            // The four strings are passed to Modbus_16_0080 in the order given, mirroring
            // SetPowerOnAutoReading but for the module.
            Modbus_16_0080 paramF = new Modbus_16_0080(param1, param2, param3, param4);
            paramF.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, paramF);
        }
        /// <summary>
        /// 读取模块上电自动读取参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMPowerOnAutoReading(string connID)
        {
            // Reads the power-on reading settings with Modbus_03_0080.
            Modbus_03_0080 param = new Modbus_03_0080();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        /// <summary>
        /// 模块是否空闲
        /// </summary>
        /// <returns></returns>
        public string GetMReaderWorkState(string connID)
        {
            // Reads the module's state with Modbus_03_0181. The string is returned unchanged, and
            // interpreting idle or busy is left to the caller.
            Modbus_03_0181 param = new Modbus_03_0181();
            param.SlaveAddress = CheckSlaveAddress(connID);
            return SendParam(connID, param);
        }
        #endregion
    }
}
