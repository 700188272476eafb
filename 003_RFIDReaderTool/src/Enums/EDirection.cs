/*
 * Names four directions; the values are not assigned, so Up is 0 and Right is 3.
 */
namespace RFIDReaderTool.Enums
{
   public enum EDirection
   {
      Up,
      Down,
      Left,
      Right
   }
}
