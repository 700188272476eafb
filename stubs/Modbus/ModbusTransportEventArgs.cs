// Replaces an outside Modbus library that is not served here (own code, written from the SDK's calls).
using System;

namespace Modbus
{
    /// <summary>
    /// One whole frame (MBAP header or address and CRC included) just written or read by a transport.
    /// </summary>
    public class ModbusTransportEventArgs : EventArgs
    {
        public ModbusTransportEventArgs(byte[] message)
        {
            Message = message;
        }

        public byte[] Message { get; private set; }
    }
}
