// Stand-in for the UHF RFID reader device's Modbus side (not the product's firmware): a register
// map answered over Modbus TCP and Modbus RTU, functions 0x03, 0x06 and 0x10; an address outside
// the map gets exception 0x02 (illegal data address), another function exception 0x01.
// Module tags (RFID_Option's M-tag methods, UHF layout): the data to write sits at 0x0300 on
// (PrepareWriteMTag); writing area, start word and word count to 0x0250 (WriteMTag) writes it into
// the first 6C tag in the field, and writing them to 0x0240 (ReadMTag) reads the tag into 0x2001 on
// with the word count at 0x2000 (GetMTagBlockCount); with no tag in the field, exception 0x04.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ReaderSimulator
{
    public class ModbusDevice
    {
        private readonly byte _unit;
        private readonly Device _device;
        private readonly ushort[] _regs = new ushort[0x10000];
        private readonly object _lock = new object();

        /// <summary>Register blocks that exist: the ones the SDK's Modbus frames (Protocol/Modbus) use.</summary>
        private static readonly int[][] Blocks =
        {
            new[] {0x0001, 0x0016}, new[] {0x0020, 0x0053}, new[] {0x0060, 0x0061}, new[] {0x0070, 0x0082},
            new[] {0x0100, 0x05FF}, new[] {0x1000, 0x1FFF}, new[] {0x2000, 0x20FF},
        };

        public ModbusDevice(byte unit, Device device)
        {
            _unit = unit;
            _device = device;
            // 0x0001-0x0014: version 0.1.0.0, the device text, and the last two registers a MAC value.
            var info = new byte[40];
            info[1] = 1;
            var text = Encoding.ASCII.GetBytes("ReaderSimulator");
            Array.Copy(text, 0, info, 4, text.Length);
            info[38] = 0x12; info[39] = 0x34;
            for (int i = 0; i < 20; i++) _regs[1 + i] = (ushort)(info[i * 2] << 8 | info[i * 2 + 1]);
            _regs[0x15] = 0x0001;   // 0x0015-0x0016: baseband software version 0.1.0.0
        }

        private static bool Exists(int start, int count)
        {
            return count > 0 && Blocks.Any(b => start >= b[0] && start + count - 1 <= b[1]);
        }

        /// <summary>0x1000 on: one 32-byte record a tag (byte 4 antenna, byte 5 EPC length, EPC from byte 6).</summary>
        private void FillTags()
        {
            var tags = _device.Tags.Where(t => t.Protocol == "6C").ToList();
            for (int i = 0; i < 16 * 64; i++) _regs[0x1000 + i] = 0;
            for (int n = 0; n < tags.Count && n < 64; n++)
            {
                var rec = new byte[32];
                rec[4] = (byte)tags[n].Ant;
                var epc = tags[n].Epc;
                rec[5] = (byte)Math.Min(epc.Length, 26);
                Array.Copy(epc, 0, rec, 6, rec[5]);
                for (int i = 0; i < 16; i++) _regs[0x1000 + n * 16 + i] = (ushort)(rec[i * 2] << 8 | rec[i * 2 + 1]);
            }
        }

        /// <summary>Answers one PDU (function code and data); null when there is nothing to send.</summary>
        public byte[] Handle(byte[] pdu)
        {
            byte fc = pdu[0];
            lock (_lock)
            {
                switch (fc)
                {
                    case 0x03:
                        {
                            int start = Hex.GetU16(pdu, 1), count = Hex.GetU16(pdu, 3);
                            if (count < 1 || count > 125) return Error(fc, 3);
                            if (!Exists(start, count)) return Error(fc, 2);
                            if (start >= 0x1000 && start < 0x2000) FillTags();
                            var r = new List<byte> { fc, (byte)(count * 2) };
                            for (int i = 0; i < count; i++) r.AddRange(Hex.U16(_regs[start + i]));
                            return r.ToArray();
                        }
                    case 0x06:
                        {
                            int addr = Hex.GetU16(pdu, 1);
                            if (!Exists(addr, 1)) return Error(fc, 2);
                            _regs[addr] = (ushort)Hex.GetU16(pdu, 3);
                            return pdu.Take(5).ToArray();
                        }
                    case 0x10:
                        {
                            int start = Hex.GetU16(pdu, 1), count = Hex.GetU16(pdu, 3);
                            if (count < 1 || pdu.Length < 6 + count * 2) return Error(fc, 3);
                            if (!Exists(start, count)) return Error(fc, 2);
                            for (int i = 0; i < count; i++) _regs[start + i] = (ushort)Hex.GetU16(pdu, 6 + i * 2);
                            if ((start == 0x0240 || start == 0x0250) && !TagCommand(start)) return Error(fc, 4);
                            return pdu.Take(5).ToArray();
                        }
                }
                return Error(fc, 1);
            }
        }

        /// <summary>Runs the module tag write (0x0250) or read (0x0240) whose area, start word and words were written.</summary>
        private bool TagCommand(int at)
        {
            var tag = _device.Tags.FirstOrDefault(t => t.Protocol == "6C");
            int area = _regs[at], word = _regs[at + 1], words = Math.Min((int)_regs[at + 2], 0xFF);
            if (tag == null || area > 3 || at == 0x0250 && area == 2) return false;
            if (at == 0x0240)
            {
                var data = tag.Read(area, word, words);
                _regs[0x2000] = (ushort)words;
                for (int i = 0; i < words; i++) _regs[0x2001 + i] = (ushort)Hex.GetU16(data, i * 2);
                return true;
            }
            var bank = tag.Bank(area);
            if (bank.Length < (word + words) * 2) Array.Resize(ref bank, (word + words) * 2);
            for (int i = 0; i < words; i++) { bank[(word + i) * 2] = (byte)(_regs[0x0300 + i] >> 8); bank[(word + i) * 2 + 1] = (byte)_regs[0x0300 + i]; }
            tag.SetBank(area, bank);
            Log.Write("written: " + tag);
            return true;
        }

        private static byte[] Error(byte fc, byte code) { return new[] { (byte)(fc | 0x80), code }; }

        /// <summary>Modbus TCP: MBAP header (transaction, protocol 0, length, unit) and the PDU.</summary>
        public void ListenTcp(IPEndPoint ep)
        {
            var listener = new TcpListener(ep);
            listener.Start();
            Log.Write("Modbus TCP listening on " + ep);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => ServeTcp(client)) { IsBackground = true }.Start();
            }
        }

        private void ServeTcp(TcpClient client)
        {
            var s = client.GetStream();
            try
            {
                var head = new byte[7];
                while (ReadFull(s, head, 7))
                {
                    int len = Hex.GetU16(head, 4);
                    var pdu = new byte[len - 1];
                    if (!ReadFull(s, pdu, pdu.Length)) break;
                    Log.Write("modbus tcp -> unit " + head[6] + " " + Hex.Of(pdu));
                    var rsp = Handle(pdu);
                    var outp = head.Take(4).Concat(Hex.U16(rsp.Length + 1)).Concat(new[] { head[6] }).Concat(rsp).ToArray();
                    s.Write(outp, 0, outp.Length);
                    Log.Write("modbus tcp <- " + Hex.Of(rsp));
                }
            }
            catch (Exception ex) { Log.Write("modbus tcp: " + ex.Message); }
            client.Close();
        }

        private static bool ReadFull(Stream s, byte[] b, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        /// <summary>Modbus RTU on a serial device: address, PDU, CRC-16/MODBUS low byte first.</summary>
        public void RunRtu(string path)
        {
            var port = Program.OpenSerial(path);
            Func<byte[], int, int, int> read;
            Action<byte[]> write;
            if (port != null)
            {
                read = (b, o, n) => { try { return port.Read(b, o, n); } catch (TimeoutException) { return 0; } };
                write = b => port.Write(b, 0, b.Length);
            }
            else
            {
                var fs = Program.OpenTty(path);
                read = (b, o, n) => fs.Read(b, o, n);
                write = b => { fs.Write(b, 0, b.Length); fs.Flush(); };
            }
            Log.Write("Modbus RTU on " + path + ", address " + _unit);
            var buf = new List<byte>();
            var tmp = new byte[512];
            while (true)
            {
                int n = read(tmp, 0, tmp.Length);
                if (n <= 0) { Thread.Sleep(5); continue; }
                buf.AddRange(tmp.Take(n));
                while (buf.Count >= 8)
                {
                    int need = buf[1] == 0x10 ? 9 + buf[6] : 8;
                    if (buf[1] != 0x03 && buf[1] != 0x06 && buf[1] != 0x10) need = buf.Count;
                    if (buf.Count < need) break;
                    var frame = buf.Take(need).ToArray();
                    ushort crc = Crc16Modbus(frame, need - 2);
                    if (frame[need - 2] != (byte)crc || frame[need - 1] != (byte)(crc >> 8))
                    {
                        buf.RemoveAt(0);
                        continue;
                    }
                    buf.RemoveRange(0, need);
                    if (frame[0] != _unit && frame[0] != 0) continue;
                    Log.Write("modbus rtu -> " + Hex.Of(frame));
                    var rsp = new[] { frame[0] }.Concat(Handle(frame.Skip(1).Take(need - 3).ToArray())).ToArray();
                    ushort c = Crc16Modbus(rsp, rsp.Length);
                    var outp = rsp.Concat(new[] { (byte)c, (byte)(c >> 8) }).ToArray();
                    if (frame[0] != 0) write(outp);
                    Log.Write("modbus rtu <- " + Hex.Of(outp));
                }
            }
        }

        public static ushort Crc16Modbus(byte[] b, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
