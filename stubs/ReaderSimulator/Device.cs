// Stand-in for the UHF RFID reader device: answers the SDK's frames from its own state (stored
// settings, a tag list), runs inventories and sends the uploads a device starts by itself.
// It is not the product's firmware; it lets the SDK and the tool run without a reader.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace ReaderSimulator
{
    /// <summary>One frame link to the host (a TCP socket or a serial device).</summary>
    public abstract class Link
    {
        public string Name;
        /// <summary>485 addresses answered on this link (--addr, several for a shared bus); empty: none.</summary>
        public List<byte> Addrs = new List<byte>();
        public readonly FrameParser Parser = new FrameParser();
        private readonly object _sendLock = new object();
        public volatile bool Closed;

        protected abstract void Write(byte[] bytes);

        public void Send(Frame f)
        {
            if (Closed) return;
            if (Addrs.Count > 0 && !f.Address.HasValue) f.Address = Addrs[0];
            try
            {
                lock (_sendLock) Write(f.ToBytes());
                Log.Write(Name + " <- " + f);
            }
            catch (Exception ex)
            {
                Log.Write(Name + " send failed: " + ex.Message);
            }
        }
    }

    public class Device
    {
        private readonly object _lock = new object();
        public List<Tag> Tags;
        private readonly List<Link> _links = new List<Link>();
        private readonly Dictionary<Tuple<Link, byte?>, ReadJob> _jobs = new Dictionary<Tuple<Link, byte?>, ReadJob>();
        /// <summary>Stored data of set commands, by the set frame's key.</summary>
        private readonly Dictionary<string, byte[]> _store = new Dictionary<string, byte[]>();
        private int _heartbeat;
        private int _gpiSerial;
        private long _timeOffset;
        /// <summary>Text of the last Wi-Fi scan (0x01/0x31), paged out by 0x01/0x32; null before one.</summary>
        private string _wifiScan;
        /// <summary>White-list packets received so far (0x01/0x21), and the entries last loaded.</summary>
        private readonly List<byte> _whiteData = new List<byte>();
        private uint _whiteNext;
        public List<string> WhiteList = new List<string>();
        /// <summary>Levels of the four GPI inputs (0-based ports), as the gpi lines set them.</summary>
        private readonly byte[] _gpi = new byte[4];
        /// <summary>The registers 0x05/0x48 reads; the reg lines set them.</summary>
        private readonly ushort[] _regs = new ushort[0x10000];
        /// <summary>Upgrade packets received so far, by the packet's command key (4_00, 4_01, 4_E0).</summary>
        private readonly Dictionary<string, List<byte[]>> _upgrade = new Dictionary<string, List<byte[]>>();

        public Device(List<Tag> tags) { Tags = tags; }

        public void AddLink(Link l) { lock (_links) _links.Add(l); }

        public void RemoveLink(Link l)
        {
            lock (_links) _links.Remove(l);
            lock (_lock)
                foreach (var k in _jobs.Keys.Where(k => k.Item1 == l).ToList()) { _jobs[k].Stop = true; _jobs.Remove(k); }
        }

        public void OnBytes(Link link, byte[] buf, int n)
        {
            foreach (var f in link.Parser.Feed(buf, n))
            {
                if (link.Addrs.Count > 0 && f.Address.HasValue && !link.Addrs.Contains(f.Address.Value) && f.Address != 0xFF) continue;
                Log.Write(link.Name + " -> " + f);
                try { Handle(link, f); }
                catch (Exception ex) { Log.Write("handler error " + f.Key + ": " + ex.Message); }
            }
        }

        private void Reply(Link link, Frame req, params byte[] data)
        {
            link.Send(new Frame(req.Category, req.Mid, data) { Address = req.Address });
        }

        #region Set/get pairs
        /// <summary>
        /// Set command key to get command key ("category_MID", category 1 reader, 2 RFID, 5 test).
        /// The set's DATA is stored; the get answers it through Shape (same layout unless listed).
        /// </summary>
        public static readonly Dictionary<string, string> Pairs = new Dictionary<string, string>
        {
            {"1_02", "1_03"},  // baud rate index / its query
            {"1_04", "1_05"},  // IP, mask, gateway [+ options]
            {"1_07", "1_08"},  // host (client-mode server) address
            {"1_0B", "1_0C"},  // GPI trigger parameters
            {"1_0D", "1_0E"},  // Wiegand
            {"1_10", "1_11"},  // reader time
            {"1_13", "1_06"},  // MAC
            {"1_15", "1_16"},  // RS-485 address [01 x]; the get answers address, x
            {"1_17", "1_18"},  // breakpoint upload switch
            {"1_1E", "1_55"},  // buzzer switch
            {"1_23", "1_24"},  // white-list tag action: relay, hold time (U16), switch, data type [+ behaviours]
            {"1_2D", "1_2E"},  // self-check: switch [IP]; the get puts the tag 01 before the IP
            {"1_2F", "1_30"},  // DHCP switch
            {"1_33", "1_34"},  // Wi-Fi join: SSID (U16 length + text) [+ options]; the get answers the SSID
            {"1_35", "1_36"},  // Wi-Fi IP, mask, gateway [+ options: 01 DNS]
            {"1_37", "1_38"},  // Wi-Fi switch (1 on)
            {"1_3F", "1_40"},  // alarm parameters
            {"1_48", "1_49"},  // heartbeat setting
            {"1_5C", "1_5D"},  // UDP upload: port (U16), IP
            {"1_5F", "1_5E"},  // custom code (U16 length + text)
            {"1_62", "1_61"},  // default connection type
            {"1_64", "1_63"},  // NTP: switch [01 IP | A1 U16 length + host name]
            {"1_65", "1_66"},  // state LED: switch [01 time (U16)]
            {"1_67", "1_68"},  // power-on auto reading
            {"1_69", "1_6A"},  // GGPI trigger
            {"1_6B", "1_6C"},  // GPI cache upload
            {"2_01", "2_02"},  // antenna power "ant,power&..."
            {"2_03", "2_04"},  // frequency region code (the get answers the stored byte alone)
            {"2_05", "2_06"},  // frequency channels
            {"2_07", "2_08"},  // antenna parameters
            {"2_09", "2_0A"},  // tag upload (repeat filter) parameters
            {"2_0B", "2_0C"},  // EPC baseband
            {"2_0D", "2_0E"},  // auto idle / sleep
            {"2_E0", "2_E1"},  // RFID extended parameters
            {"2_E2", "2_E3"},
            {"5_01", "5_02"},  // antenna switch
            {"5_03", "5_04"},  // GPIO port parameters
            {"5_06", "5_07"},  // carrier state: two bytes; the get answers them as one, high|low nibble
            {"5_34", "5_33"},  // serial number (ASCII)
            {"5_35", "5_36"},  // frequency band mask
            {"5_37", "5_38"},  // air-interface protocol mask
            {"5_39", "5_3A"}, {"5_3B", "5_3C"}, {"5_3D", "5_3E"}, {"5_3F", "5_40"}, {"5_43", "5_44"},
            {"5_56", "5_57"}, {"5_58", "5_59"}, {"5_5A", "5_5B"}, {"5_5C", "5_5D"}, {"5_5E", "5_5F"},
            {"5_60", "5_61"}, {"5_62", "5_63"}, {"5_64", "5_65"}, {"5_E0", "5_E1"},
        };

        /// <summary>What a get answers before its set was ever sent (a freshly started reader).</summary>
        private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            {"1_03", "04"},
            {"1_05", "7F0000 01 FF000000 7F000001"},
            {"1_06", "020000000001"},  // the MAC the device search announces
            {"1_08", "00 0000 7F000001 2382"},
            {"1_0C", "00 0004 00000001 00 0000"},
            {"1_0E", "000000"},
            {"1_16", "01 00"},
            {"1_1B", "00"},
            {"1_24", "00 0000 00 00"},
            {"1_34", "0000"},
            {"1_36", "C0A80164 FFFFFF00 C0A80101 01 08080808"},
            {"1_38", "00"},
            {"1_40", "00 00 0000 0000 0000"},
            {"1_49", "0000 0000"},
            {"1_54", "000000001E"},
            {"1_5D", "0000 00000000"},
            {"1_5E", "0000"},
            {"1_60", "00"},
            {"1_61", "00"},
            {"1_63", "00"},
            {"1_66", "00"},
            {"1_68", "0000"},
            {"2_00", "00 21 04 0004 00010203 0001 00"},
            {"2_02", "011E 021E 031E 041E"},
            {"2_04", "00 00 00000000 0004 01 00"},
            {"2_06", "03 0000"},
            {"2_08", "00"},
            {"2_0A", "0000 00"},
            {"2_0C", "00040100"},
            {"2_0E", "00 0000"},
            {"2_30", "00"},
            {"2_E1", "00"},
            {"2_E3", "00"},
            {"5_02", "0000"},
            {"5_04", "0000"},
            {"5_07", "00"},
            {"5_30", "0100"},
            {"5_33", "FFFF"},      // no serial number written yet
            {"5_38", "07"},        // 6C, 6B and GB, the tags it reads
            {"5_3A", "04 21 00"},  // 4 antennas, 33 dBm at most, 0 at least, as 0x10/0x00 says
        };

        /// <summary>Turns a set's stored DATA into the get's reply where the two layouts differ.</summary>
        private byte[] Shape(string getKey, byte[] set)
        {
            switch (getKey)
            {
                case "2_06":   // set: mode [01 count(U16) ch...], get: mode count(U16) ch...
                    return set.Length > 1 ? new[] { set[0] }.Concat(set.Skip(2)).ToArray() : new byte[] { set[0], 0, 0 };
                case "2_0C":   // set: key,value pairs (1 speed, 2 Q, 3 session, 4 flag); get: 4 bytes
                    {
                        var r = Get("2_0C", "00040100");
                        for (int i = 0; i + 1 < set.Length; i += 2)
                            if (set[i] >= 1 && set[i] <= 4) r[set[i] - 1] = set[i + 1];
                        return r;
                    }
                case "2_0A":   // set: 1 U16 time & key,byte; get: U16 time | byte
                    {
                        var r = Get("2_0A", "000000");
                        for (int i = 0; i < set.Length;)
                        {
                            if (set[i] == 1 && i + 2 < set.Length) { r[0] = set[i + 1]; r[1] = set[i + 2]; i += 3; }
                            else if (i + 1 < set.Length) { r[2] = set[i + 1]; i += 2; }
                            else break;
                        }
                        return r;
                    }
                case "2_0E":   // set: mode [key U16]; get: mode U16
                    return new byte[] { set[0], set.Length >= 4 ? set[2] : (byte)0, set.Length >= 4 ? set[3] : (byte)0 };
                case "1_03":
                    return new[] { set[0] };
                case "1_0C":   // GPI trigger. set: gpi start len(U16) cmd stop [01 delay(U16)]; get: start len(U16) cmd stop delay(U16)
                    if (set.Length >= 5)
                    {
                        int len = Hex.GetU16(set, 2);
                        var r = new List<byte> { set[1] };
                        r.AddRange(set.Skip(2).Take(2 + len));
                        r.Add(set.Length > 4 + len ? set[4 + len] : (byte)0);
                        r.AddRange(set.Length > 7 + len && set[5 + len] == 1 ? set.Skip(6 + len).Take(2) : new byte[] { 0, 0 });
                        return r.ToArray();
                    }
                    break;
                case "1_08":   // set: 0 [01 port] | 1 [02 ip][03 port]; get: mode U16 ip port
                    {
                        var r = Get("1_08", "00 0000 7F000001 2382");
                        r[0] = set[0];
                        for (int i = 1; i < set.Length;)
                        {
                            if (set[i] == 1 && i + 2 < set.Length) { r[1] = set[i + 1]; r[2] = set[i + 2]; i += 3; }
                            else if (set[i] == 2 && i + 4 < set.Length) { Array.Copy(set, i + 1, r, 3, 4); i += 5; }
                            else if (set[i] == 3 && i + 2 < set.Length) { r[7] = set[i + 1]; r[8] = set[i + 2]; i += 3; }
                            else break;
                        }
                        return r;
                    }
                case "1_11":
                    return TimeBytes();
                case "1_16":   // set: address [01 x]; get: address, x
                    return new[] { set[0], set.Length > 2 ? set[2] : (byte)0 };
                case "1_2E":   // set: switch [IP (4)]; get: switch [01 IP]
                    return set.Length > 1 ? new[] { set[0], (byte)1 }.Concat(set.Skip(1)).ToArray() : set;
                case "5_07":   // set: two bytes; get: one, the first in the high nibble
                    return new[] { (byte)(set[0] << 4 | set[1] & 0x0F) };
            }
            return set;
        }

        private static byte[] Get(string getKey, string fallback)
        {
            string def;
            return Hex.Parse(Defaults.TryGetValue(getKey, out def) ? def : fallback);
        }

        private byte[] TimeBytes()
        {
            long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds + _timeOffset;
            return Hex.U32(ms / 1000).Concat(Hex.U32(ms % 1000 * 1000)).ToArray();
        }

        /// <summary>
        /// Status byte for set commands this stand-in doesn't carry out: the code that the frame's own
        /// DIC_RESPONSE_CODE gives to "not supported" or, lacking one, to "reader command error",
        /// "other error" or its first error. Any other command it doesn't carry gets a reply with no
        /// data, which no get frame reads as a value.
        /// </summary>
        private static readonly Dictionary<string, byte> NotSupported = new Dictionary<string, byte>
        {
            {"1_1C", 1}, {"1_1F", 1}, {"1_27", 1}, {"1_2A", 1}, {"1_56", 1}, {"1_6E", 1}, {"1_75", 1}, {"1_76", 1},
            {"1_B0", 1}, {"2_14", 9}, {"2_20", 7}, {"2_21", 9}, {"2_2F", 6}, {"2_42", 1}, {"2_55", 1}, {"2_80", 9},
            {"2_E4", 1}, {"2_F0", 1}, {"5_00", 1}, {"B_83", 6}, {"B_84", 3}, {"B_86", 6}, {"B_90", 6}, {"B_91", 3},
            {"B_92", 3}, {"B_93", 4}, {"B_A2", 3}, {"B_A3", 3}, {"B_A4", 3}, {"B_B0", 1},
        };
        #endregion

        private void Handle(Link link, Frame f)
        {
            if (f.Upload)
            {
                // Host answers to uploads: heartbeat echo 0x11/0x12, tag ack 0x11/0x1D, GPI ack 0x11/0x6F.
                // The one command the SDK sends with the upload bit, ChangeHub (0x12/0x54, Frame_0010_54),
                // waits for a plain reply with the same MID: status 0.
                if (f.Key == "2_54") Reply(link, f, 0);
                return;
            }
            string key = f.Key;
            lock (_lock)
            {
                switch (key)
                {
                    case "1_00":
                        {
                            var text = Encoding.ASCII.GetBytes("ReaderSimulator");
                            Reply(link, f, new byte[] { 0, 1, 0, 0 }.Concat(Hex.U16(text.Length)).Concat(text).Concat(Hex.U32(10000)).ToArray());
                            return;
                        }
                    case "1_01":
                        {
                            var text = Encoding.ASCII.GetBytes("ReaderSimulator");
                            Reply(link, f, new byte[] { 0, 1, 0, 0, 0 }.Concat(Hex.U16(text.Length)).Concat(text).ToArray());
                            return;
                        }
                    case "1_09":  // GPO outputs: "gpo,state" pairs; no command reads them back
                        Reply(link, f, 0);
                        return;
                    case "1_0A":  // GPI state: port (0-based), level, for each input, as the gpi lines set them
                        Reply(link, f, _gpi.SelectMany((level, port) => new[] { (byte)port, level }).ToArray());
                        return;
                    case "1_10":
                        if (f.Data.Length >= 8)
                        {
                            long ms = Hex.GetU16(f.Data, 0) * 65536L + Hex.GetU16(f.Data, 2);
                            ms = ms * 1000 + (Hex.GetU16(f.Data, 4) * 65536L + Hex.GetU16(f.Data, 6)) / 1000;
                            _timeOffset = ms - (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                        }
                        Reply(link, f, 0);
                        return;
                    case "1_11":
                        Reply(link, f, TimeBytes());
                        return;
                    case "1_14":  // restore factory settings (Param_Option.SetReaderRestoreFactory)
                        _store.Clear();
                        _timeOffset = 0;
                        Reply(link, f, 0);
                        return;
                    case "1_12":  // heartbeat echo from the host
                    case "1_1D":  // tag serial acknowledgement
                    case "1_6F":  // GPI acknowledgement
                        return;
                    case "5_31":  // authorization state: 1 = not authorized (the reader's licence stays in force)
                        Reply(link, f, 1);
                        return;
                    case "5_5E":  // filter and cut-off settings need an authorized reader: 1 (AuthorizeForm
                    case "5_60":  // reads it as "needs authorization"), and nothing is stored
                        Reply(link, f, 1);
                        return;
                    case "5_48":  // registers: start (U16), count (U16); one U16 value a register
                        {
                            int start = Hex.GetU16(f.Data, 0), count = Math.Min(Hex.GetU16(f.Data, 2), 512);
                            Reply(link, f, Enumerable.Range(start, count).SelectMany(a => Hex.U16(_regs[a & 0xFFFF])).ToArray());
                            return;
                        }
                    case "5_32":  // licence write: refused, "parameter save failed"
                        Reply(link, f, 1);
                        return;
                    case "4_00":
                    case "4_01":
                    case "4_E0":
                        Reply(link, f, Upgrade(key, f.Data));
                        return;
                    case "1_31":  // Wi-Fi search: only with Wi-Fi switched on, else 1 (not supported)
                        {
                            byte[] sw;
                            bool on = _store.TryGetValue("1_37", out sw) && sw.Length > 0 && sw[0] == 1;
                            if (on) _wifiScan = WifiScanText;
                            Reply(link, f, (byte)(on ? 0 : 1));
                            return;
                        }
                    case "1_32":  // scan text packet: index (4) + text; after the last, FFFFFFFF with no text
                        {
                            long i = ((long)Hex.GetU16(f.Data, 0) << 16) | (uint)Hex.GetU16(f.Data, 2);
                            var text = Encoding.ASCII.GetBytes(_wifiScan ?? "");
                            const int size = 256;
                            bool more = i * size < text.Length;
                            var chunk = more ? Tag.Sub(text, (int)(i * size), (int)Math.Min(size, text.Length - i * size)) : new byte[0];
                            Reply(link, f, Hex.U32(more ? i : 0xFFFFFFFF).Concat(chunk).ToArray());
                            return;
                        }
                    case "1_21":  // white-list packet: index (4), length (2), entries {length (1), bytes}; index FFFFFFFF ends the list
                        {
                            uint i = (uint)(((long)Hex.GetU16(f.Data, 0) << 16) | (uint)Hex.GetU16(f.Data, 2));
                            if (i == 0) { _whiteData.Clear(); _whiteNext = 0; }
                            if (i != _whiteNext && i != 0xFFFFFFFF) { Reply(link, f, f.Data.Take(4).Concat(new byte[] { 1 }).ToArray()); return; }
                            _whiteData.AddRange(f.Data.Skip(6).Take(Hex.GetU16(f.Data, 4)));
                            _whiteNext = i + 1;
                            if (i == 0xFFFFFFFF)
                            {
                                WhiteList = new List<string>();
                                for (int p = 0; p < _whiteData.Count; p += 1 + _whiteData[p])
                                    WhiteList.Add(Hex.Of(_whiteData.Skip(p + 1).Take(_whiteData[p]).ToArray()));
                                _whiteData.Clear();
                                _whiteNext = 0;
                                Log.Write("white list: " + WhiteList.Count + " entries " + string.Join(" ", WhiteList));
                            }
                            Reply(link, f, f.Data.Take(4).Concat(new byte[] { 0 }).ToArray());
                            return;
                        }
                    case "1_F1":  // PSAM reset: slot, U16 length, answer to reset (naming the slot)
                        Reply(link, f, new byte[] { f.Data[0], 0, 3, 0x3B, 0x00, f.Data[0] });
                        return;
                    case "1_F2":  // PSAM APDU: slot, U16 length, APDU; the card echoes what follows the
                        {         // 4-byte header with status 90 00, or answers 67 00 (wrong length)
                            var apdu = f.Data.Skip(3).ToArray();
                            var r = apdu.Length < 4 ? new byte[] { 0x67, 0x00 } : apdu.Skip(4).Concat(new byte[] { 0x90, 0x00 }).ToArray();
                            Reply(link, f, new[] { f.Data[0] }.Concat(Hex.U16(r.Length)).Concat(r).ToArray());
                            return;
                        }
                    case "2_10": StartRead(link, f, "6C"); return;
                    case "2_40": StartRead(link, f, "6B"); return;
                    case "2_50": StartRead(link, f, "GB"); return;
                    case "B_80": StartRead(link, f, "M"); return;
                    case "B_A0": StartRead(link, f, "MB"); return;
                    case "2_FF":
                    case "B_81":
                        Reply(link, f, 0);
                        StopJob(link, f.Address, true);
                        return;
                    case "2_11": Reply(link, f, WriteTag(f.Data, "6C")); return;
                    case "2_12": Reply(link, f, LockTag(f.Data, "6C")); return;
                    case "2_13": Reply(link, f, Kill6C(f.Data)); return;
                    case "2_41": Reply(link, f, Write6B(f.Data)); return;
                    case "2_51": Reply(link, f, WriteTag(f.Data, "GB")); return;
                    case "2_52": Reply(link, f, LockTag(f.Data, "GB")); return;
                    case "2_53": Reply(link, f, KillGB(f.Data)); return;
                    case "2_FE": Reply(link, f, (byte)(_jobs.ContainsKey(Tuple.Create(link, f.Address)) ? 1 : 0)); return;
                }
                if (Pairs.ContainsKey(key))
                {
                    _store[key] = f.Data;
                    Reply(link, f, 0);
                    return;
                }
                if (Pairs.ContainsValue(key) || Defaults.ContainsKey(key))
                {
                    string setKey = Pairs.FirstOrDefault(p => p.Value == key).Key;
                    byte[] stored;
                    byte[] data = setKey != null && _store.TryGetValue(setKey, out stored) ? Shape(key, stored) : Get(key, "00");
                    if (key == "1_16" && !_store.ContainsKey(setKey) && link.Addrs.Count > 0)
                        data[0] = f.Address.HasValue && f.Address != 0xFF ? f.Address.Value : link.Addrs[0];
                    Reply(link, f, data);
                    return;
                }
                byte code;
                if (NotSupported.TryGetValue(key, out code)) Reply(link, f, code);
                else Reply(link, f);
            }
        }

        /// <summary>
        /// Upgrade packet (0x04/0x00 application, 0x01 baseband, 0xE0 chip firmware): index (4), length
        /// (U16), data. As the SDK's callers send them (SoftUpdate), packets count from 0 and the last
        /// carries the index FFFFFFFF; a packet out of that order gets status 1 and drops the file.
        /// The reply echoes the index with the status; the whole file's size and CRC are logged.
        /// </summary>
        private byte[] Upgrade(string key, byte[] d)
        {
            uint i = (uint)(Hex.GetU16(d, 0) << 16 | Hex.GetU16(d, 2));
            List<byte[]> packets;
            if (i == 0 || !_upgrade.TryGetValue(key, out packets)) _upgrade[key] = packets = new List<byte[]>();
            if (i != packets.Count && i != 0xFFFFFFFF)
            {
                Log.Write("upgrade " + key + ": packet " + i + " out of order, " + packets.Count + " expected");
                _upgrade.Remove(key);
                return d.Take(4).Concat(new byte[] { 1 }).ToArray();
            }
            packets.Add(Tag.Sub(d, 6, Hex.GetU16(d, 4)));
            if (i == 0xFFFFFFFF)
            {
                var file = packets.SelectMany(p => p).ToArray();
                Log.Write("upgrade " + key + " received: " + file.Length + " bytes, CRC " + Crc.Compute(file, 0, file.Length).ToString("X4"));
                _upgrade.Remove(key);
            }
            return d.Take(4).Concat(new byte[] { 0 }).ToArray();
        }

        /// <summary>What the reader's Wi-Fi search finds: two networks, as iwlist prints a scan.</summary>
        private const string WifiScanText =
            "wlan0     Scan completed :\n" +
            "          Cell 01 - Address: 00:11:22:33:44:55\n" +
            "                    Protocol:IEEE 802.11bgn\n                    ESSID:\"SimOffice\"\n" +
            "                    Mode:Master\n                    Frequency:2.437 GHz (Channel 6)\n" +
            "                    Encryption key:on\n                    Bit Rates:144 Mb/s\n" +
            "                    IE: IEEE 802.11i/WPA2 Version 1\n" +
            "                    Quality=70/70  Signal level=-40 dBm\n" +
            "          Cell 02 - Address: 66:77:88:99:AA:BB\n" +
            "                    Protocol:IEEE 802.11bg\n                    ESSID:\"SimGuest\"\n" +
            "                    Mode:Master\n                    Frequency:2.462 GHz (Channel 11)\n" +
            "                    Encryption key:on\n                    Bit Rates:54 Mb/s\n" +
            "                    IE: WPA Version 1\n" +
            "                    Quality=41/70  Signal level=-69 dBm\n";

        #region Tag operations
        private class Options
        {
            public int AntMask;
            public int Area = -1, StartBit, BitLen;
            public byte[] Mask;
            public byte[] Password;
            public int TidMode = -1, TidWords;
            public int[] UserRead, ReservedRead, EpcRead;   // start word, words
            public int[] UserBytes;                         // 6B: start byte, bytes
            public byte[] Uid;                              // 6B: UID to match
        }

        /// <summary>
        /// Reads "PID value" options; stops at a PID whose length it doesn't know. In a write, lock or
        /// kill (access) option 2 is the access password and 3 or 4 the antennas 9-24.
        /// </summary>
        private static Options ParseOptions(byte[] d, int pos, int antMask, Dictionary<int, int> fixedLens, bool access = false)
        {
            var o = new Options { AntMask = antMask };
            while (pos < d.Length)
            {
                int pid = d[pos++];
                if (pid == 1 || pid == 0x0D || pid == 0x0E || pid == 0x16)
                {
                    int len = Hex.GetU16(d, pos); pos += 2;
                    var v = Tag.Sub(d, pos, len); pos += len;
                    if (pid == 1 && v.Length >= 4)
                    {
                        o.Area = v[0]; o.StartBit = Hex.GetU16(v, 1); o.BitLen = v[3];
                        o.Mask = Tag.Sub(v, 4, v.Length - 4);
                    }
                    continue;
                }
                int n;
                if (!fixedLens.TryGetValue(pid, out n) || pos + n > d.Length) break;
                var val = Tag.Sub(d, pos, n); pos += n;
                if (access)
                {
                    if (pid == 2) o.Password = val;
                    else if (n == 2 && (pid == 3 || pid == 4)) o.AntMask |= Hex.GetU16(val, 0) << 8;
                    continue;
                }
                switch (pid)
                {
                    case 2: o.TidMode = val[0]; o.TidWords = val[1]; break;
                    case 3: o.UserRead = new[] { Hex.GetU16(val, 0), val[2] }; break;
                    case 4: o.ReservedRead = new[] { Hex.GetU16(val, 0), val[2] }; break;
                    case 9: o.EpcRead = new[] { Hex.GetU16(val, 0), val[2] }; break;
                    case 5: o.Password = val; break;
                    case 0x0A: o.AntMask |= Hex.GetU16(val, 0) << 8; break;
                }
            }
            return o;
        }

        /// <summary>Option lengths of the inventory frame 0x10/0x10 (Frame_0010_10, Tag_6C's builders).</summary>
        private static readonly Dictionary<int, int> ReadLens = new Dictionary<int, int>
        { {2, 2}, {3, 3}, {4, 3}, {5, 4}, {9, 3}, {0x0A, 2}, {0x0F, 2}, {0x10, 1}, {0x14, 1} };

        private IEnumerable<Tag> InField(string proto, int antMask, Options o)
        {
            foreach (var t in Tags.ToList())
            {
                if (t.Protocol != proto) continue;
                if (antMask != 0 && (antMask & (1 << (t.Ant - 1))) == 0) continue;
                if (t.MinPower > AntPower(t.Ant)) continue;
                if (o != null && o.Area >= 0 && o.Mask != null && !t.Matches(o.Area, o.StartBit, o.BitLen, o.Mask)) continue;
                if (o != null && o.Uid != null && !Tag.Sub(t.Tid, 0, 8).SequenceEqual(o.Uid)) continue;
                yield return t;
            }
        }

        /// <summary>The antenna's power in dBm: from the last power set (ant,power pairs), else the default table.</summary>
        private int AntPower(int ant)
        {
            byte[] set;
            foreach (var d in new[] { _store.TryGetValue("2_01", out set) ? set : new byte[0], Get("2_02", "") })
                for (int i = 0; i + 1 < d.Length; i += 2) if (d[i] == ant) return d[i + 1];
            return 0;
        }

        private static byte[] Param(byte pid, byte[] v)
        {
            return new[] { pid }.Concat(Hex.U16(v.Length)).Concat(v).ToArray();
        }

        /// <summary>Upload body as Models/Tag_Model.cs decodes it: LEN EPC [PC] ANT {PID LEN value}.</summary>
        private static byte[] TagBody(Tag t, Options o, bool withPc)
        {
            var epc = t.Protocol == "6B" ? Tag.Sub(t.Tid, 0, 8) : t.Epc;
            var b = new List<byte>(Hex.U16(epc.Length));
            b.AddRange(epc);
            if (withPc) b.AddRange(Hex.U16(t.Pc));
            b.Add((byte)t.Ant);
            if (o != null)
            {
                bool reads = false;
                if (o.TidMode >= 0)
                {
                    int words = o.TidWords > 0 ? o.TidWords : 6;
                    b.AddRange(Param(2, o.TidMode == 0 ? Tag.Sub(t.Tid, 0, Math.Min(words * 2, t.Tid.Length)) : t.Read(2, 0, words)));
                    reads = true;
                }
                if (o.UserRead != null) { b.AddRange(Param(3, t.Read(3, o.UserRead[0], o.UserRead[1]))); reads = true; }
                if (o.UserBytes != null) { b.AddRange(Param(3, Tag.Sub(t.User, o.UserBytes[0], o.UserBytes[1]))); reads = true; }
                if (o.ReservedRead != null) { b.AddRange(Param(4, t.Read(0, o.ReservedRead[0], o.ReservedRead[1]))); reads = true; }
                if (o.EpcRead != null) { b.AddRange(Param(9, t.Read(1, o.EpcRead[0], o.EpcRead[1]))); reads = true; }
                if (reads) b.AddRange(Param(0x20, new byte[] { 0 }));
            }
            return b.ToArray();
        }

        private class ReadJob
        {
            public volatile bool Stop;
            public byte Category, TagMid, OverMid;
            public bool Continuous;
            public string Proto;
            public Options Opt;
            public byte? Address;
            public readonly object SendLock = new object();
        }

        private void StartRead(Link link, Frame f, string kind)
        {
            var d = f.Data;
            var job = new ReadJob { Category = 2, TagMid = 0x00, OverMid = 0x01, Proto = kind, Address = f.Address };
            if (kind == "6C")
            {
                if (d.Length < 2) { Reply(link, f, 6); return; }
                job.Continuous = d[1] != 0;
                job.Opt = ParseOptions(d, 2, d[0], ReadLens);
            }
            else if (kind == "6B")
            {
                if (d.Length < 3) { Reply(link, f, 1); return; }
                job.TagMid = 0x20; job.OverMid = 0x21;
                job.Continuous = d[1] != 0;
                // Tag_6B: ant, read type, content, then 1 (start byte, length), 2 (UID to match), 0A (antennas 9-24).
                job.Opt = new Options { AntMask = d[0] };
                for (int p = 3; p < d.Length;)
                {
                    int pid = d[p++];
                    if (pid == 1 && p + 2 <= d.Length) { job.Opt.UserBytes = new int[] { d[p], d[p + 1] }; p += 2; }
                    else if (pid == 2 && p + 8 <= d.Length) { job.Opt.Uid = Tag.Sub(d, p, 8); p += 8; }
                    else if (pid == 0x0A && p + 2 <= d.Length) { job.Opt.AntMask |= Hex.GetU16(d, p) << 8; p += 2; }
                    else break;
                }
            }
            else if (kind == "GB")
            {
                if (d.Length < 2) { Reply(link, f, 1); return; }
                job.TagMid = 0x30; job.OverMid = 0x31;
                job.Continuous = d[1] != 0;
                job.Opt = ParseOptions(d, 2, d[0], ReadLens);
                job.Proto = "GB";
            }
            else
            {
                // Module reads (category 1011): one pass over the 6C tags, uploads 0x1B/0x80 (0xA0
                // batch) and the read-over 0x1B/0x81 (0xA1).
                job.Category = 0x0B;
                job.TagMid = kind == "M" ? (byte)0x80 : (byte)0xA0;
                job.OverMid = (byte)(job.TagMid + 1);
                job.Continuous = false;
                job.Opt = new Options();
                job.Proto = "6C";
            }
            Reply(link, f, 0);
            StopJob(link, f.Address, false);
            _jobs[Tuple.Create(link, f.Address)] = job;
            var th = new Thread(() => RunRead(link, job)) { IsBackground = true };
            th.Start();
        }

        private void RunRead(Link link, ReadJob job)
        {
            Thread.Sleep(20);
            do
            {
                List<Frame> frames;
                lock (_lock)
                {
                    frames = InField(job.Proto, job.Opt.AntMask, job.Opt)
                        .Select(t => new Frame(job.Category, job.TagMid, TagBody(t, job.Opt, job.Proto != "6B"), true) { Address = job.Address })
                        .ToList();
                }
                foreach (var fr in frames)
                {
                    lock (job.SendLock)
                    {
                        if (job.Stop) break;
                        link.Send(fr);
                    }
                }
                if (!job.Continuous) break;
                Thread.Sleep(100);
            } while (!job.Stop && !link.Closed);
            if (!job.Continuous && !job.Stop)
            {
                link.Send(new Frame(job.Category, job.OverMid, new byte[] { 0 }, true) { Address = job.Address });
                lock (_lock) { ReadJob cur; var k = Tuple.Create(link, job.Address); if (_jobs.TryGetValue(k, out cur) && cur == job) _jobs.Remove(k); }
            }
        }

        /// <summary>Ends the link's read; a stopped read ends with its read-over upload.</summary>
        private void StopJob(Link link, byte? addr, bool sendOver)
        {
            ReadJob job;
            var key = Tuple.Create(link, addr);
            lock (_lock)
            {
                if (!_jobs.TryGetValue(key, out job)) return;
                _jobs.Remove(key);
            }
            lock (job.SendLock) job.Stop = true;
            if (sendOver) link.Send(new Frame(job.Category, job.OverMid, new byte[] { 0 }, true) { Address = job.Address });
        }

        private static readonly Dictionary<int, int> WriteLens = new Dictionary<int, int> { {2, 4}, {3, 2}, {4, 2}, {5, 1} };

        private Tag Target(Options o, string proto = "6C")
        {
            return InField(proto, o.AntMask, o).FirstOrDefault();
        }

        private static bool Eq(byte[] a, byte[] b) { return a != null && b != null && a.SequenceEqual(b); }

        /// <summary>
        /// 0x10/0x11 (6C) and 0x10/0x51 (GB): ant, area (0 reserved, 1 EPC, 2 TID, 3 user), start word
        /// (U16), length (U16), data, options. Codes of Frame_0010_11 and Frame_0010_51 (a lost tag
        /// 10 and 12).
        /// </summary>
        private byte WriteTag(byte[] d, string proto)
        {
            if (d.Length < 6) return 3;
            int area = d[1], start = Hex.GetU16(d, 2), len = Hex.GetU16(d, 4);
            if (d.Length < 6 + len || area > 3) return 3;
            var data = Tag.Sub(d, 6, len);
            var o = AccessOptions(d, 6 + len, proto);
            var t = Target(o, proto);
            if (t == null) return (byte)(proto == "GB" ? 0x0C : 0x0A);
            int lockArea = area == 0 ? 1 : area + 1;
            bool secured = o.Password != null && Eq(o.Password, t.AccessPassword);
            if (o.Password != null && !secured && t.AccessPassword.Any(b => b != 0)) return 8;
            if (area == 2 || t.Locks[lockArea] == 3 || (t.Locks[lockArea] == 1 && !secured)) return 7;
            var bank = t.Bank(area);
            int end = start * 2 + data.Length;
            int cap = area == 0 ? 8 : area == 1 ? 4 + 62 : Math.Max(bank.Length, 64);
            if (end > cap) return 6;
            if (end > bank.Length) { var nb = new byte[end]; Array.Copy(bank, nb, bank.Length); bank = nb; }
            Array.Copy(data, 0, bank, start * 2, data.Length);
            t.SetBank(area, bank);
            Log.Write("written: " + t);
            return 0;
        }

        /// <summary>
        /// 0x10/0x12 (6C: ant, lock area 0 kill password, 1 access password, 2 EPC, 3 TID, 4 user) and
        /// 0x10/0x52 (GB: ant, area as in a write), then the action (0 unlock, 1 lock, 2 permanent
        /// unlock, 3 permanent lock), options. Codes of Frame_0010_12 and Frame_0010_52.
        /// </summary>
        private byte LockTag(byte[] d, string proto)
        {
            bool gb = proto == "GB";
            if (d.Length < 3 || d[1] > (gb ? 3 : 4) || d[2] > 3) return 3;
            var o = AccessOptions(d, 3, proto);
            var t = Target(o, proto);
            if (t == null) return (byte)(gb ? 0x0C : 0x0A);
            int area = !gb ? d[1] : d[1] == 0 ? 1 : d[1] + 1;
            if (t.AccessPassword.Any(b => b != 0) && !Eq(o.Password, t.AccessPassword)) return 8;
            if (t.Locks[area] >= 2) return 7;
            t.Locks[area] = d[2];
            return 0;
        }

        /// <summary>
        /// Options of a write, lock or kill: Tag_6C's (2 access password, 3 or 4 antennas 9-24), or the
        /// GB frames' (1 the password with a U16 length, 2 one byte or, in a kill, with a U16 length,
        /// 3 one byte, F0 two bytes).
        /// </summary>
        private static Options AccessOptions(byte[] d, int pos, string proto, bool kill = false)
        {
            if (proto != "GB") return ParseOptions(d, pos, d[0], WriteLens, true);
            var o = new Options { AntMask = d[0] };
            while (pos < d.Length)
            {
                int pid = d[pos++];
                if ((pid == 1 || pid == 2 && kill) && pos + 2 <= d.Length)
                {
                    var v = Tag.Sub(d, pos + 2, Hex.GetU16(d, pos));
                    if (pid == 1) o.Password = v;
                    pos += 2 + v.Length;
                }
                else pos += pid == 0xF0 ? 2 : 1;
            }
            return o;
        }

        /// <summary>0x10/0x13: ant, kill password (4), options. Codes of Frame_0010_13.</summary>
        private byte Kill6C(byte[] d)
        {
            if (d.Length < 5) return 6;
            var o = ParseOptions(d, 5, d[0], new Dictionary<int, int> { {2, 1}, {3, 2} }, true);
            var t = Target(o);
            if (t == null) return 7;
            if (!Eq(Tag.Sub(d, 1, 4), t.KillPassword)) return 5;
            Tags.Remove(t);
            Log.Write("killed: " + t);
            return 0;
        }

        /// <summary>0x10/0x53: ant, 4 mode bytes, options (1 the kill password). Codes of Frame_0010_53.</summary>
        private byte KillGB(byte[] d)
        {
            if (d.Length < 5) return 0x0A;
            var o = AccessOptions(d, 5, "GB", true);
            var t = Target(o, "GB");
            if (t == null) return 9;
            if (!Eq(o.Password ?? new byte[4], t.KillPassword)) return 5;
            Tags.Remove(t);
            Log.Write("killed: " + t);
            return 0;
        }

        /// <summary>0x10/0x41: ant, UID (8), start byte, length (U16), data: writes 6B user memory.</summary>
        private byte Write6B(byte[] d)
        {
            if (d.Length < 12) return 1;
            var uid = Tag.Sub(d, 1, 8);
            var t = Tags.FirstOrDefault(x => x.Protocol == "6B" && Eq(Tag.Sub(x.Tid, 0, 8), uid));
            if (t == null) return 1;
            int start = d[9], len = Hex.GetU16(d, 10);
            if (start + len > t.User.Length) return 1;
            Array.Copy(d, 12, t.User, start, Math.Min(len, d.Length - 12));
            return 0;
        }
        #endregion

        #region Uploads the device starts (stdin commands)
        private void Broadcast(Frame f)
        {
            List<Link> links;
            lock (_links) links = _links.ToList();
            foreach (var l in links) l.Send(new Frame(f.Category, f.Mid, f.Data, true));
            if (links.Count == 0) Log.Write("no link connected");
        }

        public string Command(string line)
        {
            var a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) return null;
            int n;
            switch (a[0].ToLower())
            {
                case "gpi":
                    {
                        // 0x11/0x00 start (high) or 0x11/0x01 end (low): port (0-based), level,
                        // UTC seconds (4), microseconds (4), 0, serial number (4).
                        int port = a.Length > 1 && int.TryParse(a[1], out n) ? n : 1;
                        bool high = a.Length < 3 || a[2].ToLower() == "high" || a[2] == "1";
                        lock (_lock) if (port >= 1 && port <= _gpi.Length) _gpi[port - 1] = (byte)(high ? 1 : 0);
                        var utc = TimeBytes();
                        var data = new List<byte> { (byte)(port - 1), (byte)(high ? 1 : 0) };
                        data.AddRange(utc);
                        data.Add(0);
                        data.AddRange(Hex.U32(++_gpiSerial));
                        Broadcast(new Frame(1, (byte)(high ? 0 : 1), data.ToArray()));
                        return "gpi sent";
                    }
                case "trigger":
                    {
                        // 0x17/0x00: GPI index, event, event type, UTC (8), then for event 2 the
                        // EPC length at byte 13 and the EPC.
                        int port = a.Length > 1 && int.TryParse(a[1], out n) ? n : 1;
                        int ev = a.Length > 2 && int.TryParse(a[2], out n) ? n : 1;
                        var data = new List<byte> { (byte)port, (byte)ev, 0 };
                        data.AddRange(TimeBytes());
                        data.AddRange(new byte[] { 0, 0 });
                        var epc = Tags.Count > 0 ? Tags[0].Epc : new byte[0];
                        data.Add((byte)epc.Length);
                        data.AddRange(epc);
                        Broadcast(new Frame(7, 0, data.ToArray()));
                        return "trigger sent";
                    }
                case "barcode":
                    {
                        // 0x11/0x54: 4 bytes (0, 0, length U16), then the code's bytes.
                        var code = Encoding.ASCII.GetBytes(a.Length > 1 ? a[1] : "123456");
                        Broadcast(new Frame(1, 0x54, new byte[] { 0, 0 }.Concat(Hex.U16(code.Length)).Concat(code).ToArray()));
                        return "barcode sent";
                    }
                case "heartbeat":
                    Broadcast(new Frame(1, 0x12, Hex.U32(++_heartbeat)));
                    return "heartbeat sent";
                case "antprotect":
                    Broadcast(new Frame(2, 0x51, new[] { (byte)(a.Length > 1 && int.TryParse(a[1], out n) ? n : 1) }));
                    return "antprotect sent";
                case "camera":
                    {
                        // 0x11/0x76: in count (U16), out count (U16), current count (last byte).
                        int i = a.Length > 1 && int.TryParse(a[1], out n) ? n : 1;
                        int o = a.Length > 2 && int.TryParse(a[2], out n) ? n : 0;
                        Broadcast(new Frame(1, 0x76, Hex.U16(i).Concat(Hex.U16(o)).Concat(new[] { (byte)(i - o) }).ToArray()));
                        return "camera sent";
                    }
                case "reg":
                    if (a.Length < 3) break;
                    lock (_lock) _regs[Convert.ToUInt16(a[1], 16)] = Convert.ToUInt16(a[2], 16);
                    return "reg set";
                case "tags":
                    lock (_lock) return string.Join(Environment.NewLine, Tags.Select(t => t.ToString()));
                case "add":
                    if (a.Length < 2) break;
                    lock (_lock) Tags.Add(Tag.Parse(line.Trim().Substring(3)));
                    return "added";
                case "remove":
                    lock (_lock) Tags.RemoveAll(t => a.Length > 1 && Hex.Of(t.Epc) == a[1].ToUpper());
                    return "removed";
                case "clear":
                    lock (_lock) Tags.Clear();
                    return "cleared";
                case "quit":
                case "exit":
                    Environment.Exit(0);
                    return null;
            }
            return "commands: gpi PORT high|low, trigger PORT EVENT, barcode TEXT, heartbeat, antprotect ANT, camera IN OUT, reg ADDR VALUE (hex), tags, add EPC [TID [USER [ANT [6C|6B|GB]]]], remove EPC, clear, quit";
        }
        #endregion
    }
}
