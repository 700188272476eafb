// Stand-in for the UHF RFID reader device (not the product's firmware): its own frame reader and
// writer for the reader protocol, written from the SDK's frame code, with no reference to the SDK.
// Frame: AA | CW0 | MID | [address when CW0 bit 5] | LEN (U16 BE) | DATA | CRC16 (over CW0..DATA).
using System;
using System.Collections.Generic;

namespace ReaderSimulator
{
    /// <summary>One protocol frame. Category is CW0 bits 0-3, Upload bit 4, address flag bit 5.</summary>
    public class Frame
    {
        public byte Category;
        public bool Upload;
        public byte Mid;
        public byte? Address;
        public byte[] Data = new byte[0];

        public Frame() { }

        public Frame(byte category, byte mid, byte[] data, bool upload = false)
        {
            Category = category;
            Mid = mid;
            Data = data ?? new byte[0];
            Upload = upload;
        }

        /// <summary>Key as "category_mid", e.g. 0x01/0x01 gives "1_01", 0x10/0x10 gives "2_10".</summary>
        public string Key { get { return Category.ToString("X") + "_" + Mid.ToString("X2"); } }

        public byte[] ToBytes()
        {
            var list = new List<byte> { 0xAA };
            byte cw0 = (byte)(Category & 0x0F);
            if (Upload) cw0 |= 0x10;
            if (Address.HasValue) cw0 |= 0x20;
            list.Add(cw0);
            list.Add(Mid);
            if (Address.HasValue) list.Add(Address.Value);
            list.Add((byte)(Data.Length >> 8));
            list.Add((byte)Data.Length);
            list.AddRange(Data);
            ushort crc = Crc.Compute(list, 1, list.Count - 1);
            list.Add((byte)(crc >> 8));
            list.Add((byte)crc);
            return list.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0:X2}/{1:X2}{2} [{3}]", Category | (Upload ? 0x10 : 0), Mid,
                Address.HasValue ? " @" + Address.Value : "", Hex.Of(Data));
        }
    }

    /// <summary>CRC-16, polynomial 0x8005, initial value 0, no bit reflection; sent high byte first.</summary>
    public static class Crc
    {
        public static ushort Compute(IList<byte> data, int offset, int count)
        {
            ushort crc = 0x0000;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x8005) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }

    /// <summary>
    /// Collects received bytes and cuts frames out of them: resyncs on AA, drops a frame whose
    /// length is over 1024 or whose CRC is wrong.
    /// </summary>
    public class FrameParser
    {
        private readonly List<byte> _buf = new List<byte>();

        public List<Frame> Feed(byte[] bytes, int count)
        {
            var result = new List<Frame>();
            for (int i = 0; i < count; i++) _buf.Add(bytes[i]);
            while (true)
            {
                int start = _buf.IndexOf(0xAA);
                if (start < 0) { _buf.Clear(); break; }
                if (start > 0) _buf.RemoveRange(0, start);
                if (_buf.Count < 5) break;
                bool hasAddr = (_buf[1] & 0x20) != 0;
                int head = hasAddr ? 6 : 5;
                if (_buf.Count < head) break;
                int len = (_buf[head - 2] << 8) | _buf[head - 1];
                if (len > 1024) { _buf.RemoveAt(0); continue; }
                int total = head + len + 2;
                if (_buf.Count < total) break;
                ushort crc = Crc.Compute(_buf, 1, head + len - 1);
                if (_buf[total - 2] != (byte)(crc >> 8) || _buf[total - 1] != (byte)crc)
                {
                    Log.Write("CRC error, byte dropped");
                    _buf.RemoveAt(0);
                    continue;
                }
                var f = new Frame
                {
                    Category = (byte)(_buf[1] & 0x0F),
                    Upload = (_buf[1] & 0x10) != 0,
                    Mid = _buf[2],
                    Address = hasAddr ? _buf[3] : (byte?)null,
                    Data = _buf.GetRange(head, len).ToArray()
                };
                _buf.RemoveRange(0, total);
                result.Add(f);
            }
            return result;
        }
    }

    public static class Hex
    {
        public static string Of(byte[] b, int offset = 0, int count = -1)
        {
            if (b == null) return "";
            if (count < 0) count = b.Length - offset;
            return BitConverter.ToString(b, offset, count).Replace("-", "");
        }

        public static byte[] Parse(string s)
        {
            s = (s ?? "").Replace(" ", "");
            if (s.Length % 2 != 0) s += "0";
            var r = new byte[s.Length / 2];
            for (int i = 0; i < r.Length; i++) r[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return r;
        }

        public static byte[] U16(int v) { return new[] { (byte)(v >> 8), (byte)v }; }
        public static byte[] U32(long v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        public static int GetU16(byte[] b, int i) { return (b[i] << 8) | b[i + 1]; }
    }

    public static class Log
    {
        public static bool Verbose = true;
        private static readonly object _lock = new object();

        public static void Write(string msg)
        {
            if (!Verbose) return;
            lock (_lock) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg);
        }
    }
}
