namespace RFIDReaderAPI
{
    /// <summary>
    /// ISO 14443 / 15693 module tag operations. The commands themselves are RFID_Option's
    /// M-methods; RFIDReader holds one instance as _TagISO.
    /// </summary>
    public class Tag_ISO
    {
        public Tag_ISO()
        {
        }
    }
}
