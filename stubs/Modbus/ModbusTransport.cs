// Replaces an outside Modbus library that is not served here (own code, written from the SDK's calls).
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus.IO
{
    /// <summary>
    /// Sends one request PDU and returns the reply PDU. Timeouts are in milliseconds; Retries is the
    /// number of further attempts after a failed one (timeout or broken frame, not a slave exception).
    /// </summary>
    public abstract class ModbusTransport
    {
        private readonly object _lock = new object();
        private int _readTimeout = -1;
        private int _writeTimeout = -1;

        public event EventHandler<ModbusTransportEventArgs> ModbusTransportWriteCompleted;
        public event EventHandler<ModbusTransportEventArgs> ModbusTransportReadCompleted;

        /// <summary>
        /// Retries starts at 0 in this stub, so a failed exchange is thrown at once unless a caller
        /// sets it, unlike NModbus's transport, which starts with 3 retries.
        /// </summary>
        public int Retries { get; set; }

        public int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; ApplyTimeouts(); }
        }

        public int WriteTimeout
        {
            get { return _writeTimeout; }
            set { _writeTimeout = value; ApplyTimeouts(); }
        }

        internal byte[] UnicastMessage(byte slaveAddress, byte[] requestPdu)
        {
            lock (_lock)
            {
                int attempt = 0;
                while (true)
                {
                    try
                    {
                        byte[] response = Exchange(slaveAddress, requestPdu);
                        ModbusPdu.CheckResponse(slaveAddress, requestPdu, response);
                        return response;
                    }
                    catch (IOException)
                    {
                        // A failed attempt is retried at once in this stub; NModbus waits a retry
                        // delay before the next attempt.
                        if (attempt++ >= Retries)
                            throw;
                    }
                    catch (TimeoutException)
                    {
                        if (attempt++ >= Retries)
                            throw;
                    }
                }
            }
        }

        protected abstract void ApplyTimeouts();

        /// <summary>Writes one request frame and reads its reply; returns the reply PDU.</summary>
        protected abstract byte[] Exchange(byte slaveAddress, byte[] requestPdu);

        protected void OnWriteCompleted(byte[] frame)
        {
            ModbusTransportWriteCompleted?.Invoke(this, new ModbusTransportEventArgs(frame));
        }

        protected void OnReadCompleted(byte[] frame)
        {
            ModbusTransportReadCompleted?.Invoke(this, new ModbusTransportEventArgs(frame));
        }

        protected static void ReadExactly(Func<byte[], int, int, int> read, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = read(buffer, offset, count);
                if (n <= 0)
                    throw new IOException("Modbus link closed while reading a reply");
                offset += n;
                count -= n;
            }
        }
    }

    /// <summary>Modbus TCP: MBAP header (transaction id, protocol 0, length, unit id) before the PDU.</summary>
    public class ModbusIpTransport : ModbusTransport
    {
        private readonly TcpClient _client;
        private ushort _transactionId;

        public ModbusIpTransport(TcpClient client)
        {
            _client = client;
        }

        protected override void ApplyTimeouts()
        {
            _client.ReceiveTimeout = ReadTimeout < 0 ? 0 : ReadTimeout;
            _client.SendTimeout = WriteTimeout < 0 ? 0 : WriteTimeout;
        }

        protected override byte[] Exchange(byte slaveAddress, byte[] requestPdu)
        {
            NetworkStream stream = _client.GetStream();
            ushort id = ++_transactionId;
            byte[] frame = new byte[7 + requestPdu.Length];
            frame[0] = (byte)(id >> 8);
            frame[1] = (byte)id;
            frame[4] = (byte)((requestPdu.Length + 1) >> 8);
            frame[5] = (byte)(requestPdu.Length + 1);
            frame[6] = slaveAddress;
            Array.Copy(requestPdu, 0, frame, 7, requestPdu.Length);
            stream.Write(frame, 0, frame.Length);
            OnWriteCompleted(frame);

            while (true)
            {
                byte[] header = new byte[7];
                ReadExactly(stream.Read, header, 0, 7);
                int length = (header[4] << 8) | header[5];
                if (length < 2 || length > 254)
                    throw new IOException("Modbus TCP reply has a bad length: " + length);
                byte[] reply = new byte[6 + length];
                Array.Copy(header, reply, 7);
                ReadExactly(stream.Read, reply, 7, length - 1);
                OnReadCompleted(reply);
                if (header[2] != 0 || header[3] != 0)
                    throw new IOException("Modbus TCP reply has a bad protocol id");
                // A late reply to an earlier request is skipped; the reply to this one follows it.
                if (((header[0] << 8) | header[1]) != id)
                    continue;
                byte[] pdu = new byte[length - 1];
                Array.Copy(reply, 7, pdu, 0, pdu.Length);
                return pdu;
            }
        }
    }

    /// <summary>
    /// Modbus RTU: slave address, PDU, CRC-16 low byte first. Read, Write and DiscardInBuffer are
    /// bound to the port's own class, so a port class that hides SerialPort's with its own (the
    /// SDK's MySerialPort on a pseudo-terminal) is used through them.
    /// </summary>
    public class ModbusRtuTransport : ModbusTransport
    {
        private readonly SerialPort _port;
        private readonly Func<byte[], int, int, int> _read;
        private readonly Action<byte[], int, int> _write;
        private readonly Action _discardInBuffer;

        public ModbusRtuTransport(SerialPort port)
        {
            _port = port;
            _read = Bind<Func<byte[], int, int, int>>("Read", typeof(byte[]), typeof(int), typeof(int));
            _write = Bind<Action<byte[], int, int>>("Write", typeof(byte[]), typeof(int), typeof(int));
            _discardInBuffer = Bind<Action>("DiscardInBuffer");
        }

        private T Bind<T>(string name, params Type[] types) where T : class
        {
            return Delegate.CreateDelegate(typeof(T), _port, _port.GetType().GetMethod(name, types)) as T;
        }

        protected override void ApplyTimeouts()
        {
            _port.ReadTimeout = ReadTimeout;
            _port.WriteTimeout = WriteTimeout;
        }

        protected override byte[] Exchange(byte slaveAddress, byte[] requestPdu)
        {
            byte[] body = new byte[1 + requestPdu.Length];
            body[0] = slaveAddress;
            Array.Copy(requestPdu, 0, body, 1, requestPdu.Length);
            byte[] crc = ModbusUtility.CalculateCrc(body);
            byte[] frame = new byte[body.Length + 2];
            Array.Copy(body, frame, body.Length);
            frame[body.Length] = crc[0];
            frame[body.Length + 1] = crc[1];

            _discardInBuffer();
            _write(frame, 0, frame.Length);
            OnWriteCompleted(frame);

            byte[] head = new byte[3];
            ReadExactly(_read, head, 0, 3);
            int rest = ModbusPdu.RemainingAfterThirdByte(head[1], head[2]);
            byte[] reply = new byte[3 + rest];
            Array.Copy(head, reply, 3);
            ReadExactly(_read, reply, 3, rest);
            OnReadCompleted(reply);

            byte[] replyBody = new byte[reply.Length - 2];
            Array.Copy(reply, replyBody, replyBody.Length);
            byte[] expected = ModbusUtility.CalculateCrc(replyBody);
            if (expected[0] != reply[reply.Length - 2] || expected[1] != reply[reply.Length - 1])
                throw new IOException("Modbus RTU reply has a bad CRC");
            if (reply[0] != slaveAddress)
                throw new IOException("Modbus RTU reply comes from slave " + reply[0]);
            byte[] pdu = new byte[replyBody.Length - 1];
            Array.Copy(replyBody, 1, pdu, 0, pdu.Length);
            return pdu;
        }
    }
}
