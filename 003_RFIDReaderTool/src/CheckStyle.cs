/*
 * Declares six check style options and two callbacks, one taking a connection ID and one taking
 * debug text.
 */
namespace RFIDReaderTool
{
   public enum CheckStyle
   {
      style1,
      style2,
      style3,
      style4,
      style5,
      style6
   }

   public delegate void TCPPortConn(string connID);

   public delegate void WriteDebug(string msg);
}
