// Stand-in for the UHF RFID reader device, for running the SDK and the tool without hardware.
// Own code written from the SDK's frame code; it references none of the project's libraries, so
// the two sides check each other. Everything listens on or connects to 127.0.0.1 unless told.
//
//   ReaderSimulator.exe [--tcp [HOST:]PORT] [--connect HOST:PORT] [--serial PATH] [--addr N[,N...]]
//                       [--udp [HOST]] [--modbus-tcp [HOST:]PORT] [--modbus-rtu PATH] [--modbus-addr N]
//                       [--tags FILE] [--tag EPC[:TID[:USER[:ANT[:6C|6B|GB]]]]]... [--quiet]
//
// Lines on standard input start device uploads (gpi, which also sets the input's level, trigger,
// barcode, heartbeat, antprotect, camera), set registers (reg) or list and change the tags (tags,
// add, remove, clear); "help" lists them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ReaderSimulator
{
    public class StreamLink : Link
    {
        private readonly Stream _out;
        public StreamLink(string name, Stream output) { Name = name; _out = output; }
        protected override void Write(byte[] bytes) { _out.Write(bytes, 0, bytes.Length); _out.Flush(); }
    }

    public class SerialLink : Link
    {
        private readonly SerialPort _port;
        public SerialLink(string name, SerialPort port) { Name = name; _port = port; }
        protected override void Write(byte[] bytes) { _port.Write(bytes, 0, bytes.Length); }
    }

    public static class Program
    {
        private static Device _device;

        public static int Main(string[] args)
        {
            var given = new List<Tag>();
            string tcp = null, connect = null, serial = null, udp = null, mtcp = null, mrtu = null;
            var addr = new List<byte>();
            byte maddr = 1;
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--tcp": tcp = next ?? "9090"; break;
                    case "--connect": connect = next; break;
                    case "--serial": serial = next; break;
                    case "--addr": addr = next.Split(',').Select(byte.Parse).ToList(); break;
                    case "--udp": udp = next ?? "127.0.0.1"; break;
                    case "--modbus-tcp": mtcp = next ?? "502"; break;
                    case "--modbus-rtu": mrtu = next; break;
                    case "--modbus-addr": maddr = byte.Parse(next); break;
                    case "--tags": given.AddRange(Tag.Load(next)); break;
                    case "--tag": given.Add(Tag.Parse(next)); break;
                    case "--quiet": Log.Verbose = false; break;
                    case "--help":
                    case "-h":
                        Console.WriteLine("ReaderSimulator [--tcp [HOST:]PORT] [--connect HOST:PORT] [--serial PATH] [--addr N[,N...]] [--udp [HOST]] [--modbus-tcp [HOST:]PORT] [--modbus-rtu PATH] [--modbus-addr N] [--tags FILE] [--tag EPC[:TID[:USER[:ANT[:6C|6B|GB]]]]]... [--quiet]");
                        return 0;
                    default: continue;
                }
                if (next != null) i++;
            }
            if (tcp == null && connect == null && serial == null && udp == null && mtcp == null && mrtu == null) tcp = "9090";
            var tags = given.Count > 0 ? given : Tag.Defaults();
            _device = new Device(tags);
            var modbus = new ModbusDevice(maddr, _device);

            if (tcp != null) Start(() => ListenTcp(EndPoint(tcp), addr));
            if (connect != null) Start(() => ConnectOut(connect, addr));
            if (serial != null) Start(() => RunSerial(serial, addr));
            if (udp != null) Search.Start(udp, tcp != null ? EndPoint(tcp).Port : 9090);
            if (mtcp != null) Start(() => modbus.ListenTcp(EndPoint(mtcp)));
            if (mrtu != null) Start(() => modbus.RunRtu(mrtu));

            Console.WriteLine("ReaderSimulator ready; " + tags.Count + " tags");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var r = _device.Command(line);
                if (r != null) Console.WriteLine(r);
            }
            // Standard input closed: keep serving until killed.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Start(ThreadStart body)
        {
            new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { Console.Error.WriteLine("link error: " + ex.Message); }
            }) { IsBackground = true }.Start();
        }

        public static IPEndPoint EndPoint(string s)
        {
            int c = s.LastIndexOf(':');
            if (c < 0) return new IPEndPoint(IPAddress.Loopback, int.Parse(s));
            return new IPEndPoint(IPAddress.Parse(s.Substring(0, c)), int.Parse(s.Substring(c + 1)));
        }

        /// <summary>The SDK's TCP client job: the reader listens, each host connection is a link.</summary>
        private static void ListenTcp(IPEndPoint ep, List<byte> addr)
        {
            var listener = new TcpListener(ep);
            listener.Start();
            Log.Write("TCP listening on " + ep);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                Start(() => Serve(client, "tcp " + client.Client.RemoteEndPoint, addr));
            }
        }

        /// <summary>The SDK's TCP server mode (OpenTcpServer): the reader connects out, again after a drop.</summary>
        private static void ConnectOut(string target, List<byte> addr)
        {
            var ep = EndPoint(target);
            while (true)
            {
                try
                {
                    var client = new TcpClient();
                    client.Connect(ep);
                    Serve(client, "out " + ep, addr);
                }
                catch (Exception ex) { Log.Write("connect " + ep + ": " + ex.Message); }
                Thread.Sleep(2000);
            }
        }

        private static void Serve(TcpClient client, string name, List<byte> addr)
        {
            client.NoDelay = true;
            var stream = client.GetStream();
            var link = new StreamLink(name, stream) { Addrs = addr };
            _device.AddLink(link);
            Log.Write(name + " connected");
            var buf = new byte[4096];
            try
            {
                int n;
                while ((n = stream.Read(buf, 0, buf.Length)) > 0) _device.OnBytes(link, buf, n);
            }
            catch (Exception ex) { Log.Write(name + ": " + ex.Message); }
            link.Closed = true;
            _device.RemoveLink(link);
            client.Close();
            Log.Write(name + " closed");
        }

        /// <summary>The serial and 485 jobs: a serial device path, e.g. one end of a socat pty pair.</summary>
        private static void RunSerial(string path, List<byte> addr)
        {
            Link link;
            Func<byte[], int> read;
            var port = OpenSerial(path);
            if (port != null)
            {
                link = new SerialLink("serial " + path, port) { Addrs = addr };
                read = b => port.Read(b, 0, b.Length);
            }
            else
            {
                var fs = OpenTty(path);
                link = new StreamLink("tty " + path, fs) { Addrs = addr };
                read = b => fs.Read(b, 0, b.Length);
            }
            _device.AddLink(link);
            Log.Write(link.Name + " open");
            var buf = new byte[4096];
            while (true)
            {
                int n;
                try { n = read(buf); }
                catch (TimeoutException) { continue; }
                catch (IOException) { Thread.Sleep(100); continue; }   // the other end of a pty is closed
                if (n > 0) _device.OnBytes(link, buf, n);
                else Thread.Sleep(10);
            }
        }

        /// <summary>SerialPort on the path; null where it can't open it (Mono fails on a pty's modem lines).</summary>
        public static SerialPort OpenSerial(string path)
        {
            try
            {
                var port = new SerialPort(path, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 500 };
                port.Open();
                return port;
            }
            catch (Exception ex)
            {
                Log.Write("SerialPort " + path + ": " + ex.Message + "; using the device file");
                return null;
            }
        }

        /// <summary>The device opened as a file, in raw mode (stty), for a pseudo-terminal.</summary>
        public static FileStream OpenTty(string path)
        {
            try
            {
                var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("stty", "-F " + path + " raw -echo")
                { UseShellExecute = false });
                p.WaitForExit();
            }
            catch (Exception ex) { Log.Write("stty: " + ex.Message); }
            return new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }
    }
}
