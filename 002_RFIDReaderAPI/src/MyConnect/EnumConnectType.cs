namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// Values of BaseConnect.ConnectType (an int): 1 serial (also 485 and Modbus RTU), 2 TCP client
    /// (also Modbus TCP), 3 a reader that connected in to the TCP server (Listener), 4 USB HID.
    /// </summary>
    public static class EnumConnectType
    {
        public const int SERIAL = 1;
        public const int TCPCLIENT = 2;
        public const int TCPSERVER = 3;
        public const int USBHID = 4;
    }
}
