/*
 * Maps each text key to a pair of interface strings and returns one of the pair each time
 * GetString is called. The table is built once, when the class is first used, and is only read
 * afterwards. The language is not stored here but is asked of the reader library on every call. A
 * change of the library's language therefore affects every later lookup, but it does not affect
 * any string a caller already holds, such as a label text set when a form was built. Keys the
 * table lacks come back unchanged.
 */
using System.Collections.Generic;
using RFIDReaderAPI;

namespace RFID7206.Resource
{
    /// <summary>
    /// The tool's interface texts by key, in Chinese and English. The language follows the
    /// library's setting (RFIDReader.SetAPILanguageType / GetAPILanguageType), so messages from
    /// the reader and from the tool agree. An unknown key returns the key itself.
    /// </summary>
    public static class _RC
    {
        // key: { Chinese, English }
        private static readonly Dictionary<string, string[]> Texts = new Dictionary<string, string[]>
        {
            { "msg003", new[] { "提示", "Prompt" } },
            { "Get", new[] { "查 询", "Get" } },
            { "btn_add", new[] { "添 加", "Add" } },
            { "btn_auth", new[] { "授 权", "Authorize" } },
            { "btn_tempAuth", new[] { "临时授权", "Temporary authorization" } },
            { "btn_ClearAuth", new[] { "清空授权", "Clear authorization" } },
            { "Test_Option_Authed", new[] { "已授权", "Authorized" } },
            { "Test_Option_UNAuthed", new[] { "未授权", "Not authorized" } },
            { "Test_Option_DataNotlegal", new[] { "数据不合法，请输入4位十六进制数", "Invalid data: enter 4 hexadecimal digits" } },
            { "Test_Option_HaveSameGPI", new[] { "已存在相同的数据", "The same data already exists" } },
            { "Test_Option_TimeNotNull", new[] { "时间不能为空", "The time must not be empty" } },
            { "Test_Option_Wiegand0Error", new[] { "韦根0数据不合法", "Invalid Wiegand 0 data" } },
            { "Test_Option_Wiegand1Error", new[] { "韦根1数据不合法", "Invalid Wiegand 1 data" } },
            { "Test_Option_WiegandNotEques", new[] { "请至少输入一个韦根数据", "Enter at least one Wiegand value" } },
            { "Test_Option_WiegandNotsame", new[] { "韦根0与韦根1不能相同", "Wiegand 0 and Wiegand 1 must differ" } },
            { "Param_Error", new[] { "参数错误", "Parameter error" } },
            { "UdpSetting_Error2", new[] { "参数不能为空", "Parameters must not be empty" } },
            { "UdpSetting_Tip2", new[] { "设置失败，错误码：", "Setting failed, code: " } },
            { "Main_Success", new[] { "设置成功", "Success" } },
            { "Main_Show_Question_Restore", new[] { "确定要恢复出厂设置吗？", "Restore factory settings?" } },
            { "WifiConnect_pwd", new[] { "请输入密码", "Please enter the password" } },
            { "Inventory_Reading", new[] { "正在盘点", "Inventory is already running" } },
            { "Inventory_CodeType", new[] { "请选择EPC或TID", "Choose EPC or TID" } },
            { "Inventory_Parameter", new[] { "参数不合法", "Invalid parameters" } },
            { "Inventory_Start", new[] { "开始盘点", "Inventory started" } },
            { "Inventory_End", new[] { "盘点结束", "Inventory ended" } },
            { "Inventory_Round", new[] { "第", "Round " } },
            { "Inventory_Round2", new[] { "轮", "" } },
            { "Inventory_Second", new[] { "次", "" } },
            { "Inventory_Read", new[] { "读取", "Read" } },
            { "Inventory_Tag", new[] { "张标签", "tags" } },
            { "Inventory_Rate", new[] { "速率", "rate" } },
            { "Inventory_Time", new[] { "耗时", "time" } },
            { "Inventory_TotalInfo", new[] { "共盘点", "Total rounds" } },
            { "Inventory_FullCounts", new[] { "全部读到", "complete" } },
            { "Inventory_LossCounts", new[] { "漏读", "incomplete" } },
            { "Inventory_AccuracyRate", new[] { "准确率", "accuracy" } },
            { "Inventory_LongestTime", new[] { "最长耗时", "Longest" } },
            { "Inventory_ShortestTime", new[] { "最短耗时", "shortest" } },
            { "Inventory_AvgTime", new[] { "平均耗时", "average" } },
            { "Inventory_TotalTime", new[] { "总耗时", "total" } },
            { "Inventory_Loss", new[] { "未读到的EPC：", "EPCs not read:" } },
            { "Inventory_ExportSuccess", new[] { "导出成功", "Export succeeded" } },
            { "Inventory_ExportFailed", new[] { "导出失败：", "Export failed: " } },
            { "Inventory_IncorrectFormat", new[] { "文件格式不正确", "Incorrect file format" } },
            { "Inventory_ImportToolTip", new[] { "导入标签列表（xlsx），只统计列表中的EPC", "Import a tag list (xlsx); only its EPCs are counted" } },
            { "Inventory_ExportToolTip", new[] { "导出每轮的盘点数据", "Export the data of every round" } },
            { "import_EPC", new[] { "EPC", "EPC" } },
            { "import_TID", new[] { "TID", "TID" } },
            { "import_TotalCount", new[] { "读取次数", "Count" } },
            { "import_Antenna", new[] { "天线", "Antenna" } },
            // Texts of the main window, the read form, the network settings and the application dialogs.
            { "Main_Title", new[] { "RFID读写器工具", "RFID Reader Tool" } },
            { "Main_Reader", new[] { "读写器地址：", "Reader:" } },
            { "Main_Connect", new[] { "连 接", "Connect" } },
            { "Main_Disconnect", new[] { "断 开", "Disconnect" } },
            { "Main_Connected", new[] { "已连接：", "Connected: " } },
            { "Main_ConnectFailed", new[] { "连接失败：", "Connection failed: " } },
            { "Main_NotConnected", new[] { "请先连接读写器", "Connect to a reader first" } },
            { "Main_NetSetting", new[] { "网络设置", "Network settings" } },
            { "Main_TabRead", new[] { "读取标签", "Read tags" } },
            { "Main_TabApp", new[] { "应用", "Applications" } },
            { "Read_Antenna", new[] { "天线：", "Antenna:" } },
            { "Read_Start", new[] { "开 始", "Start" } },
            { "Read_Stop", new[] { "停 止", "Stop" } },
            { "Read_Clear", new[] { "清 空", "Clear" } },
            { "Read_Failed", new[] { "读取失败，返回码：", "Read failed, code: " } },
            { "Read_Closed", new[] { "已断开：", "Closed: " } },
            { "Read_Over", new[] { "读取结束", "Read over" } },
            { "Net_IP", new[] { "IP地址：", "IP address:" } },
            { "Net_Mask", new[] { "子网掩码：", "Subnet mask:" } },
            { "Net_Gateway", new[] { "网关：", "Gateway:" } },
            { "Net_DNS", new[] { "DNS：", "DNS:" } },
            { "Net_Set", new[] { "设 置", "Apply" } },
            { "Net_IPv6", new[] { "IPv6设置", "IPv6" } },
            { "App_WhiteList", new[] { "白名单", "White list" } },
            { "App_SoftUpdate", new[] { "软件升级", "Software upgrade" } },
            { "App_WiFi", new[] { "WiFi设置", "WiFi" } },
            { "App_PowerRamp", new[] { "最小功率测试", "Minimum power test" } },
            { "App_PSAM", new[] { "PSAM测试", "PSAM test" } },
            { "App_Frequency", new[] { "频率分布表", "Frequency table" } },
            { "App_StandingWave", new[] { "驻波参数限制", "Standing-wave limit" } },
            // Messages of the PSAM, power ramp, frequency and standing-wave dialogs.
            { "PSAM_Reset", new[] { "复位", "reset" } },
            { "PSAM_NoReply", new[] { "无应答", "no reply" } },
            { "PSAM_HexError", new[] { "请输入十六进制的APDU", "Enter the APDU in hexadecimal" } },
            { "PowerRamp_ParamError", new[] { "请输入有效的功率范围和步进（dBm）", "Enter a valid power range and step (dBm)" } },
            { "PowerRamp_Result", new[] { "最小读取功率：", "Minimum read power: " } },
            { "PowerRamp_NoTag", new[] { "未读到标签", "No tag was read" } },
            { "Freq_RegionError", new[] { "请选择频段", "Choose a frequency region" } },
            { "Freq_ChannelError", new[] { "请至少选择一个频点，或选择自动跳频", "Check at least one channel, or choose automatic" } },
            { "Ant_Error", new[] { "请输入天线号（1~24），以逗号分隔", "Enter antenna numbers (1-24) separated by commas" } },
            // Messages of the white list, Wi-Fi and upgrade dialogs.
            { "App_SelectFile", new[] { "请选择文件", "Choose a file first" } },
            { "WhiteList_Imported", new[] { "已导入：", "Imported: " } },
            { "WhiteList_Empty", new[] { "请先导入名单", "Import a list first" } },
            { "WhiteList_NotHex", new[] { "标签数据不是十六进制，行 ", "Tag data is not hexadecimal, row " } },
            { "WhiteList_Loaded", new[] { "已下载到读写器：", "Loaded into the reader: " } },
            { "WhiteList_Failed", new[] { "下载失败：", "Loading failed: " } },
            { "WiFi_SwitchFailed", new[] { "打开WiFi失败，返回码：", "Switching Wi-Fi on failed, code: " } },
            { "WiFi_SearchFailed", new[] { "搜索WiFi失败，返回码：", "Wi-Fi search failed, code: " } },
            { "WiFi_NoData", new[] { "未读取到WiFi列表", "No Wi-Fi list was received" } },
            { "WiFi_Found", new[] { "找到WiFi：", "Networks found: " } },
            { "WiFi_Select", new[] { "请选择一个WiFi", "Choose a network first" } },
            { "WiFi_Connected", new[] { "已连接：", "Connected: " } },
            { "Upgrade_Running", new[] { "正在升级…", "Upgrading…" } },
            { "Upgrade_Success", new[] { "升级成功", "Upgrade succeeded" } },
            { "Upgrade_Failed", new[] { "升级失败，数据包 ", "Upgrade failed at packet " } },
            // Texts of the login dialog and the message box.
            { "Login_Title", new[] { "用户登录", "Login" } },
            { "Login_User", new[] { "用户名", "User" } },
            { "Login_Password", new[] { "密码", "Password" } },
            { "Login_Login", new[] { "登 录", "Login" } },
            { "Cancel", new[] { "取 消", "Cancel" } },
            { "OK", new[] { "确 定", "OK" } },
        };

        /// <summary>
        /// Returns the text for key in the library's current language. The lookup uses the exact,
        /// case-sensitive key: GetString("Main_Title") gives "RFID Reader Tool" in English and
        /// "RFID读写器工具" otherwise, while GetString("main_title") finds no entry and returns
        /// "main_title" itself. A mistyped key therefore shows up on screen instead of failing. A
        /// null key is not covered by this fallback, because Dictionary.TryGetValue throws
        /// ArgumentNullException for it.
        /// </summary>
        public static string GetString(string key)
        {
            string[] text;
            // The table is filled through a collection initializer, which calls Dictionary.Add for
            // each entry. A key written twice makes Add throw while the static field is
            // initialized, and every later use of the class then fails with a
            // TypeInitializationException, so each new key needs a name not yet in the table.
            if (!Texts.TryGetValue(key, out text))
            {
                // Returning the key keeps message building going: a caller that joins
                // GetString(key) with a value still gets a readable line, with the key standing in
                // for the missing text.
                return key;
            }
            // Only the exact, case-sensitive string "English" selects index 1; any other answer
            // from the library, including null, selects index 0, the Chinese text, so every entry
            // needs at least two strings with Chinese first. Some English entries are empty where
            // the Chinese wraps a value on both sides: GetString("Inventory_Round") + 3 +
            // GetString("Inventory_Round2") gives "第3轮" in Chinese and "Round 3" in English, with
            // the empty second half adding nothing.
            return RFIDReader.GetAPILanguageType() == "English" ? text[1] : text[0];
        }
    }
}
