// Replaces an outside Modbus library that is not served here (own code, written from the SDK's calls).
using System;
using System.IO;

namespace Modbus.Message
{
    /// <summary>
    /// Builds the request PDUs (function code and data, no address, header or CRC) of the three
    /// register functions and checks the PDUs that answer them. Register values are big-endian.
    /// </summary>
    public static class ModbusPdu
    {
        public const byte ReadHoldingRegisters = 0x03;
        public const byte WriteSingleRegister = 0x06;
        public const byte WriteMultipleRegisters = 0x10;

        public static byte[] ReadHoldingRegistersRequest(ushort startAddress, ushort numberOfPoints)
        {
            return new byte[] { ReadHoldingRegisters, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) };
        }

        public static byte[] WriteSingleRegisterRequest(ushort registerAddress, ushort value)
        {
            return new byte[] { WriteSingleRegister, Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) };
        }

        public static byte[] WriteMultipleRegistersRequest(ushort startAddress, ushort[] data)
        {
            byte[] pdu = new byte[6 + data.Length * 2];
            pdu[0] = WriteMultipleRegisters;
            pdu[1] = Hi(startAddress);
            pdu[2] = Lo(startAddress);
            pdu[3] = Hi((ushort)data.Length);
            pdu[4] = Lo((ushort)data.Length);
            pdu[5] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[6 + i * 2] = Hi(data[i]);
                pdu[7 + i * 2] = Lo(data[i]);
            }
            return pdu;
        }

        /// <summary>
        /// Throws SlaveException for an exception reply, IOException for a reply to another function.
        /// </summary>
        public static void CheckResponse(byte slaveAddress, byte[] request, byte[] response)
        {
            if (response.Length >= 2 && response[0] == (request[0] | 0x80))
                throw new SlaveException(slaveAddress, request[0], response[1]);
            if (response.Length < 1 || response[0] != request[0])
                throw new IOException(string.Format("Modbus reply to function {0} has function {1}",
                    request[0], response.Length > 0 ? response[0] : -1));
        }

        /// <summary>The registers of a 0x03 reply PDU.</summary>
        public static ushort[] ParseRegisters(byte[] response, ushort numberOfPoints)
        {
            if (response.Length < 2 || response[1] != numberOfPoints * 2 || response.Length != 2 + response[1])
                throw new IOException("Modbus reply has a wrong byte count");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((response[2 + i * 2] << 8) | response[3 + i * 2]);
            return registers;
        }

        /// <summary>A 0x06 or 0x10 reply echoes the first four data bytes of its request.</summary>
        public static void CheckEcho(byte[] request, byte[] response)
        {
            if (response.Length != 5)
                throw new IOException("Modbus reply has a wrong length");
            for (int i = 1; i < 5; i++)
            {
                if (response[i] != request[i])
                    throw new IOException("Modbus reply does not echo the request");
            }
        }

        /// <summary>
        /// For an RTU reply whose address and function byte are known: how many bytes still follow
        /// after the byte at index 2 (the byte count or first data byte), CRC included.
        /// </summary>
        internal static int RemainingAfterThirdByte(byte function, byte thirdByte)
        {
            if ((function & 0x80) != 0)
                return 2;
            switch (function)
            {
                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04:
                    return thirdByte + 2;
                case 0x05:
                case 0x06:
                case 0x0F:
                case 0x10:
                    return 5;
                default:
                    throw new IOException("Unsupported Modbus function in reply: " + function);
            }
        }

        private static byte Hi(ushort v) { return (byte)(v >> 8); }
        private static byte Lo(ushort v) { return (byte)(v & 0xFF); }
    }
}
