// Replaces an outside Modbus library that is not served here (own code, written from the SDK's calls).
using System.IO.Ports;
using System.Net.Sockets;
using Modbus.IO;
using Modbus.Message;

namespace Modbus.Device
{
    /// <summary>
    /// A Modbus master over one transport. Each call sends one request and waits for its reply;
    /// a Modbus exception reply throws SlaveException, a timeout or broken reply IOException/TimeoutException.
    /// </summary>
    public abstract class ModbusMaster
    {
        protected ModbusMaster(ModbusTransport transport)
        {
            Transport = transport;
        }

        public ModbusTransport Transport { get; private set; }

        /// <summary>Function 0x03.</summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] response = Transport.UnicastMessage(slaveAddress,
                ModbusPdu.ReadHoldingRegistersRequest(startAddress, numberOfPoints));
            return ModbusPdu.ParseRegisters(response, numberOfPoints);
        }

        /// <summary>Function 0x06.</summary>
        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            byte[] request = ModbusPdu.WriteSingleRegisterRequest(registerAddress, value);
            ModbusPdu.CheckEcho(request, Transport.UnicastMessage(slaveAddress, request));
        }

        /// <summary>Function 0x10.</summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] request = ModbusPdu.WriteMultipleRegistersRequest(startAddress, data);
            ModbusPdu.CheckEcho(request, Transport.UnicastMessage(slaveAddress, request));
        }
    }

    /// <summary>Modbus TCP master on a connected TcpClient.</summary>
    public class ModbusIpMaster : ModbusMaster
    {
        private ModbusIpMaster(ModbusTransport transport) : base(transport) { }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(new ModbusIpTransport(tcpClient));
        }
    }

    /// <summary>Modbus RTU master on an open SerialPort.</summary>
    public class ModbusSerialMaster : ModbusMaster
    {
        private ModbusSerialMaster(ModbusTransport transport) : base(transport) { }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(new ModbusRtuTransport(serialPort));
        }
    }
}
