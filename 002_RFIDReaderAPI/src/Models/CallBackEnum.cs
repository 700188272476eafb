namespace RFIDReaderAPI.Models
{
    /// <summary>
    /// The kind of a queued callback (BaseConnect.CallBack); kinds without a case of their own go
    /// to IAsynchronousMessage.EventUpload.
    /// </summary>
    public enum CallBackEnum
    {
        Tag,
        TagOver,
        CommandRec,
        EventAntProtect,
    }
}
