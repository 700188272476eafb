namespace RFIDReaderAPI
{
    /// <summary>
    /// GB (GB/T 29768) tag operations. The commands themselves are RFID_Option's *GB* methods;
    /// RFIDReader holds one instance as _TagGB.
    /// </summary>
    public class Tag_GB
    {
        public Tag_GB()
        {
        }
    }
}
