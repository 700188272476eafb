/*
 * Plain data holder with public Id, Cell, Rssi and Count fields, no behavior.
 */
namespace RFIDReaderAPI.Models
{
    public class ArchivesRepeatFilterModel
    {
        public string Id;
        public int Cell;
        public long Rssi;
        public long Count;
    }
}
