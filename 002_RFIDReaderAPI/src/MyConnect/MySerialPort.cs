using System.IO.Ports;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// The serial port the SDK's serial links use; only the stock SerialPort members are needed.
    /// </summary>
    public class MySerialPort : SerialPort
    {
    }
}
