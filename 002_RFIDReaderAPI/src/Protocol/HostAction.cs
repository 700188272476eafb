namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// MIDs of the pass-through byte commands (Frame_0001_67, Frame_0001_68).
    /// </summary>
    public enum HostAction
    {
        SETTING_MID = 0x67,
        READ_MID = 0x68,
    }
}
