// Stand-in for the UHF RFID reader device's network module (not the product's firmware): answers
// the SDK's UDP device search (DeviceSearch.cs, UdpConnect.cs) on this machine.
//   - announces itself every 2 s as "^RFID_READER_INFORMATION:...$" text to HOST:9091 (the group
//     listener of DeviceSearch.Start);
//   - takes settings sent as that text to HOST:9092 (UdpConnect.RdrInfoSetting) when their
//     TERMINAL_MAC is its MAC;
//   - answers the CH9120 search / get / set frames (285 bytes) on HOST:50000 and the DRALETEC1007
//     search / set frames (170 bytes) on HOST:1092, replying to the sender.
// HOST is 127.0.0.1 unless given; a multicast group (e.g. 230.1.1.116) is joined on loopback.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ReaderSimulator
{
    /// <summary>
    /// Holds one simulated network module's settings in static fields and serves them over UDP:
    /// Start stores the TCP port, binds to loopback when the host is a multicast address, builds
    /// both configuration blocks, then starts one announcer thread and three responder threads.
    /// Serve runs each handler under _lock, and Info takes the same lock, so the announcement text
    /// never reads settings halfway through an update. Each set handler rewrites the fields and
    /// then calls BuildConfigs, so the cached CH9120 and DRALETEC1007 blocks that later search and
    /// get replies copy stay in step with the text announcement. A handler that returns null sends
    /// no reply, as the 9092 settings and DRALETEC1007 set requests do.
    /// </summary>
    public static class Search
    {
        private static readonly object _lock = new object();
        private static readonly byte[] Mac = { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 };
        private static byte[] _ip = { 127, 0, 0, 1 }, _mask = { 255, 0, 0, 0 }, _gw = { 127, 0, 0, 1 };
        private static byte[] _remoteIp = { 127, 0, 0, 1 };
        private static int _port, _remotePort = 9090;
        private static bool _client, _dhcp;
        private static byte[] _ch9120;      // _NET_DEVICE_CONFIG, 204 bytes
        private static byte[] _dr1007;      // DRALETEC1007_CONFIG, 167 bytes
        private static string _name = "ReaderSimulator";

        public static void Start(string host, int tcpPort)
        {
            _port = tcpPort;
            var addr = IPAddress.Parse(host);
            bool multicast = addr.GetAddressBytes()[0] >= 224 && addr.GetAddressBytes()[0] <= 239;
            IPAddress bindAddr = multicast ? IPAddress.Loopback : addr;
            BuildConfigs();
            Run(() => Announce(addr));
            Run(() => Serve(new IPEndPoint(bindAddr, 9092), multicast ? IPAddress.Parse("230.1.1.117") : null, Settings));
            Run(() => Serve(new IPEndPoint(bindAddr, 50000), null, Ch9120));
            Run(() => Serve(new IPEndPoint(bindAddr, 1092), null, Dr1007));
        }

        private static void Run(ThreadStart t)
        {
            new Thread(() =>
            {
                try { t(); }
                catch (Exception ex) { Log.Write("udp: " + ex.Message); }
            }) { IsBackground = true }.Start();
        }

        private static string Ip(byte[] b) { return string.Join(".", b.Select(x => x.ToString())); }

        public static string Info()
        {
            lock (_lock)
            {
                return "^TERMINAL_MAC:" + BitConverter.ToString(Mac).Replace("-", ":") +
                       ",RFID_READER_INFORMATION:" + _name + ",IP:" + Ip(_ip) + ",MASK:" + Ip(_mask) +
                       ",GATEWAY:" + Ip(_gw) + ",MAC:" + BitConverter.ToString(Mac) + ",PORT:" + _port +
                       ",HOST_SERVER_IP:" + Ip(_remoteIp) + ",HOST_SERVER_PORT:" + _remotePort +
                       ",MODE:" + (_client ? "CLIENT" : "SERVER") + ",NET_STATE:ON,DHCP_SW:" + (_dhcp ? "ON" : "OFF") +
                       ",COMM_TYPE:RJ45$";
            }
        }

        private static void Announce(IPAddress to)
        {
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                if (to.AddressFamily == AddressFamily.InterNetwork && to.GetAddressBytes()[0] >= 224)
                {
                    udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                    udp.MulticastLoopback = true;
                }
                var ep = new IPEndPoint(to, 9091);
                while (true)
                {
                    var b = Encoding.ASCII.GetBytes(Info());
                    try { udp.Send(b, b.Length, ep); } catch (Exception ex) { Log.Write("announce: " + ex.Message); }
                    Thread.Sleep(2000);
                }
            }
        }

        private static void Serve(IPEndPoint ep, IPAddress group, Func<byte[], byte[]> answer)
        {
            var udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(group != null ? new IPEndPoint(IPAddress.Any, ep.Port) : ep);
            if (group != null) udp.JoinMulticastGroup(group, IPAddress.Loopback);
            Log.Write("UDP search on " + ep);
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                var req = udp.Receive(ref from);
                byte[] rsp;
                lock (_lock) rsp = answer(req);
                Log.Write("udp " + ep.Port + " from " + from + ": " + req.Length + " bytes" + (rsp != null ? ", answered " + rsp.Length : ""));
                if (rsp != null) udp.Send(rsp, rsp.Length, from);
            }
        }

        /// <summary>9092: "^KEY:value,...$" settings for the device whose TERMINAL_MAC (or MAC) is ours.</summary>
        private static byte[] Settings(byte[] req)
        {
            var text = Encoding.ASCII.GetString(req).Trim();
            if (!text.StartsWith("^") || !text.EndsWith("$")) return null;
            var kv = text.Trim('^', '$').Split(',').Select(s => s.Trim().Split(new[] { ':' }, 2))
                .Where(p => p.Length == 2).GroupBy(p => p[0].ToUpper()).ToDictionary(g => g.Key, g => g.Last()[1]);
            string mac;
            string mine = BitConverter.ToString(Mac).Replace("-", "");
            if (!(kv.TryGetValue("TERMINAL_MAC", out mac) || kv.TryGetValue("MAC", out mac))
                || mac.Replace(":", "").Replace("-", "").ToUpper() != mine) return null;
            string v;
            if (kv.TryGetValue("IP", out v)) _ip = ParseIp(v, _ip);
            if (kv.TryGetValue("MASK", out v)) _mask = ParseIp(v, _mask);
            if (kv.TryGetValue("GATEWAY", out v)) _gw = ParseIp(v, _gw);
            if (kv.TryGetValue("HOST_SERVER_IP", out v)) _remoteIp = ParseIp(v, _remoteIp);
            if (kv.TryGetValue("HOST_SERVER_PORT", out v)) int.TryParse(v, out _remotePort);
            if (kv.TryGetValue("PORT", out v)) int.TryParse(v, out _port);
            if (kv.TryGetValue("MODE", out v)) _client = v.ToUpper() == "CLIENT";
            if (kv.TryGetValue("DHCP_SW", out v)) _dhcp = v.ToUpper() == "ON";
            BuildConfigs();
            Log.Write("settings taken: " + Info());
            return null;
        }

        private static byte[] ParseIp(string s, byte[] old)
        {
            IPAddress a;
            return IPAddress.TryParse(s, out a) && a.AddressFamily == AddressFamily.InterNetwork ? a.GetAddressBytes() : old;
        }

        /// <summary>Both modules' configuration blocks, from the current settings (layouts of DeviceSearch.cs's structs).</summary>
        private static void BuildConfigs()
        {
            // _DEVICEHW_CONFIG (74) + _DEVICEPORT_CONFIG x2 (65 each); ports little-endian.
            var c = new byte[204];
            c[3] = 1; c[4] = 1;
            Encoding.ASCII.GetBytes(_name).CopyTo(c, 5);
            Mac.CopyTo(c, 26); _ip.CopyTo(c, 32); _gw.CopyTo(c, 36); _mask.CopyTo(c, 40);
            c[44] = (byte)(_dhcp ? 1 : 0);
            for (int p = 0; p < 2; p++)
            {
                int o = 74 + p * 65;
                c[o] = (byte)p; c[o + 1] = 1; c[o + 2] = (byte)(_client ? 1 : 0);
                c[o + 4] = (byte)_port; c[o + 5] = (byte)(_port >> 8);
                _remoteIp.CopyTo(c, o + 6);
                c[o + 10] = (byte)_remotePort; c[o + 11] = (byte)(_remotePort >> 8);
                BitConverter.GetBytes(115200u).CopyTo(c, o + 12);
                c[o + 16] = 8; c[o + 17] = 1;
            }
            _ch9120 = c;
            // DRALETEC1007_CONFIG (167); ports stored high byte first.
            var d = new byte[167];
            _ip.CopyTo(d, 0); _mask.CopyTo(d, 4); _gw.CopyTo(d, 8); _remoteIp.CopyTo(d, 12);
            d[16] = (byte)(_port >> 8); d[17] = (byte)_port;
            d[18] = (byte)(_remotePort >> 8); d[19] = (byte)_remotePort;
            d[20] = (byte)(_client ? 1 : 0);
            Mac.CopyTo(d, 31);
            d[37] = 4;
            Encoding.ASCII.GetBytes(_name.Substring(0, 10)).CopyTo(d, 38);
            d[56] = (byte)(_dhcp ? 1 : 0);
            Encoding.ASCII.GetBytes(Ip(_remoteIp)).CopyTo(d, 66);
            _dr1007 = d;
        }

        /// <summary>CH9120 frame: flag (16), cmd, id (6), cfg_mac (6), len, data (255).</summary>
        private static byte[] Ch9120(byte[] req)
        {
            if (req.Length != 285) return null;
            var rsp = (byte[])req.Clone();
            switch (req[16])
            {
                case 0x04:  // search: the module name after 4 data bytes
                    {
                        rsp[16] = 0x84;
                        Mac.CopyTo(rsp, 17); Mac.CopyTo(rsp, 23);
                        var name = Encoding.ASCII.GetBytes(_name);
                        Array.Clear(rsp, 30, 255);
                        name.CopyTo(rsp, 34);
                        rsp[29] = (byte)(4 + name.Length);
                        return rsp;
                    }
                case 0x02:  // get: the configuration block
                    rsp[16] = 0x82;
                    Array.Clear(rsp, 30, 255);
                    _ch9120.CopyTo(rsp, 30);
                    rsp[29] = (byte)_ch9120.Length;
                    return rsp;
                case 0x01:  // set
                    {
                        var c = req.Skip(30).Take(204).ToArray();
                        _ip = c.Skip(32).Take(4).ToArray(); _gw = c.Skip(36).Take(4).ToArray(); _mask = c.Skip(40).Take(4).ToArray();
                        _dhcp = c[44] != 0;
                        _client = c[74 + 65 + 2] != 0;
                        _port = c[74 + 65 + 4] | c[74 + 65 + 5] << 8;
                        _remoteIp = c.Skip(74 + 65 + 6).Take(4).ToArray();
                        _remotePort = c[74 + 65 + 10] | c[74 + 65 + 11] << 8;
                        BuildConfigs();
                        rsp[16] = 0x81;
                        return rsp;
                    }
                case 0x03:
                    rsp[16] = 0x83;
                    return rsp;
            }
            return null;
        }

        /// <summary>DRALETEC1007 frame: flag 5A 4C, cmd, data (167): search 0 and set 2, answered with ack 1.</summary>
        private static byte[] Dr1007(byte[] req)
        {
            if (req.Length != 170 || req[0] != 0x5A || req[1] != 0x4C) return null;
            if (req[2] == 0x02)
            {
                var d = req.Skip(3).ToArray();
                _ip = d.Take(4).ToArray(); _mask = d.Skip(4).Take(4).ToArray(); _gw = d.Skip(8).Take(4).ToArray();
                _port = d[16] << 8 | d[17]; _remotePort = d[18] << 8 | d[19];
                _client = d[20] != 0; _dhcp = d[56] != 0;
                var dest = Encoding.ASCII.GetString(d, 66, 30).TrimEnd('\0');
                _remoteIp = ParseIp(dest, _remoteIp);
                BuildConfigs();
                return null;
            }
            if (req[2] != 0x00) return null;
            return new byte[] { 0x5A, 0x4C, 0x01 }.Concat(_dr1007).ToArray();
        }
    }
}
