namespace RFIDReaderAPI
{
    /// <summary>
    /// 天线号: each value is the antenna's bit in the antenna mask, 2^(n-1). Tag_6C.NewAntCheck and
    /// ConvertToNewParam split a mask into the low byte (antennas 1-8) and the extra-antenna
    /// option (antennas 9-24, mask / 256).
    /// </summary>
    public enum eAntennaNo
    {
        _1 = 1 << 0,
        _2 = 1 << 1,
        _3 = 1 << 2,
        _4 = 1 << 3,
        _5 = 1 << 4,
        _6 = 1 << 5,
        _7 = 1 << 6,
        _8 = 1 << 7,
        _9 = 1 << 8,
        _10 = 1 << 9,
        _11 = 1 << 10,
        _12 = 1 << 11,
        _13 = 1 << 12,
        _14 = 1 << 13,
        _15 = 1 << 14,
        _16 = 1 << 15,
        _17 = 1 << 16,
        _18 = 1 << 17,
        _19 = 1 << 18,
        _20 = 1 << 19,
        _21 = 1 << 20,
        _22 = 1 << 21,
        _23 = 1 << 22,
        _24 = 1 << 23,
    }

    /// <summary>
    /// 读取方式: field 2 of the read commands. 1 reads until a stop command, the value the
    /// reader's own inventory sends (Reader.getInventoryParam).
    /// </summary>
    public enum eReadType
    {
        InventoryAndRead = 1,
    }

    /// <summary>
    /// 匹配区域. Discard drops the match, so it sends no match option, the same as None.
    /// </summary>
    public enum eMatchCode
    {
        None = 0,
        EPC = 1,
        TID = 2,
        UserData = 3,
        Discard = None,
    }

    /// <summary>
    /// 锁定区域, in the order of the EPC C1G2 lock payload.
    /// </summary>
    public enum eLockArea
    {
        KillPassword = 0,
        AccessPassword = 1,
        EPC = 2,
        TID = 3,
        UserData = 4,
    }

    /// <summary>
    /// 锁定类型, in the order of the EPC C1G2 lock actions.
    /// </summary>
    public enum eLockType
    {
        Unlock = 0,
        Lock = 1,
        PermaUnlock = 2,
        PermaLock = 3,
    }

    /// <summary>
    /// GPI端口, 0-based on the wire (GPI_Model reports port 0 as GpiIndex 1).
    /// </summary>
    public enum eGPI
    {
        _1 = 0,
        _2 = 1,
        _3 = 2,
        _4 = 3,
    }

    /// <summary>
    /// GPO端口, 0-based like eGPI.
    /// </summary>
    public enum eGPO
    {
        _1 = 0,
        _2 = 1,
        _3 = 2,
        _4 = 3,
    }

    /// <summary>
    /// GPO状态: 0=OUTPUT_CLR, 1=OUTPUT_SET, 2=INPUT_OUTPUT_INDEPENDENCE, 3=INPUT_OUTPUT_BOND.
    /// </summary>
    public enum eGPOState
    {
        OUTPUT_CLR = 0,
        OUTPUT_SET = 1,
        INPUT_OUTPUT_INDEPENDENCE = 2,
        INPUT_OUTPUT_BOND = 3,
    }

    /// <summary>
    /// GPI触发开始条件, as ReaderConfig.GetReaderGPIParam decodes it.
    /// </summary>
    public enum eTriggerStart
    {
        OFF = 0,
        Low_level = 1,
        High_level = 2,
        Rising_edge = 3,
        Falling_edge = 4,
        Any_edge = 5,
    }

    /// <summary>
    /// GPI触发停止条件, as ReaderConfig.GetReaderGPIParam decodes it.
    /// </summary>
    public enum eTriggerStop
    {
        OFF = 0,
        Low_level = 1,
        High_level = 2,
        Rising_edge = 3,
        Falling_edge = 4,
        Any_edge = 5,
        Delay = 6,
    }

    /// <summary>
    /// GPI触发后执行的读取命令; ReaderConfig.SetReaderGPIParam turns each into its command text.
    /// </summary>
    public enum eTriggerCode
    {
        SingleAntennaReadEPC,
        SingleAntennaReadEPCandTID,
        DoubleAntennaReadEPC,
        DoubleAntennaReadEPCandTID,
        FourAntennaReadEPC,
        FourAntennaReadEPCandTID,
        EightAntennaReadEPC,
        EightAntennaReadEPCandTID,
        TwelveAntennaReadEPC,
        TwelveAntennaReadEPCandTID,
        TwentyFourAntennaReadEPC,
        TwentyFourAntennaReadEPCandTID,
    }

    /// <summary>
    /// 6B读取内容: 0 the UID only, 1 the UID and the data area (Tag_6B.Get6B_UserData).
    /// </summary>
    public enum e6BReaderContent
    {
        TID = 0,
        TID_UserData = 1,
    }

    /// <summary>
    /// 工作模式: ReaderConfig.SetReaderServerOrClient sends 0 for server, 1 for client.
    /// </summary>
    public enum eWorkMode
    {
        Server = 0,
        Client = 1,
    }

    /// <summary>
    /// 默认通讯方式: 0 RS232, 1 USB, 2 LAN, 3 WAN.
    /// </summary>
    public enum eConnType
    {
        _RS232 = 0,
        _USB = 1,
        _LAN = 2,
        _WAN = 3,
    }

    /// <summary>
    /// 串口波特率: the index sent and read back by ReaderConfig.
    /// </summary>
    public enum eBaudrate
    {
        _9600bps = 0,
        _19200bps = 1,
        _115200bps = 2,
        _230400bps = 3,
        _460800bps = 4,
    }

    /// <summary>
    /// 韦根开关, as ReaderConfig.GetReaderWG decodes it.
    /// </summary>
    public enum eWiegandSwitch
    {
        Close = 0,
        Open = 1,
    }

    /// <summary>
    /// 韦根格式, as ReaderConfig.GetReaderWG decodes it.
    /// </summary>
    public enum eWiegandFormat
    {
        Wiegand26 = 0,
        Wiegand34 = 1,
        Wiegand66 = 2,
    }

    /// <summary>
    /// 韦根输出数据, as ReaderConfig.GetReaderWG decodes it.
    /// </summary>
    public enum eWiegandDetails
    {
        end_of_the_EPC_data = 0,
        end_of_the_TID_data = 1,
    }

    /// <summary>
    /// 频段: the region code sent to the reader (Reader.GetRF, ReaderConfig.InitDIC_RF).
    /// </summary>
    public enum eRF_Range
    {
        GB_920_to_925MHz = 0,
        GB_840_to_845MHz = 1,
        GB_920_to_925MHz_and_GB_840_to_845MHz = 2,
        FCC_902_to_928MHz = 3,
        ETSI_866_to_868MHz = 4,
        JP_916_to_921MHz = 5,
        TW_922_to_927MHz = 6,
        ID_923_to_925MHz = 7,
        RUS_866_to_867MHz = 8,
        GBT_920_to_925MHz = 9,
        Korea_917_1_to_923_3MHz = 10,
        BRA_902_to_907MHz_and_BRA_915_to928MHz = 11,
        MY_919_to_923MHz = 12,
        LKA_920_to_924MHz = 13,
    }

    /// <summary>
    /// API语言: BaseFrame.LanguageType 0 Chinese, 1 English.
    /// </summary>
    public enum eAPILanguage
    {
        Chinese = 0,
        English = 1,
    }
}
