// Stand-in for the UHF RFID reader device: the tags in its field, with their memory banks.
// Tag file: one tag a line, "EPC [TID [USER [ANT [PROTOCOL [MINPOWER]]]]]" in hex (ANT 1-24, PROTOCOL
// 6C, 6B or GB, MINPOWER the antenna power in dBm the tag needs, default 0; "-" keeps a default);
// '#' starts a comment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ReaderSimulator
{
    public class Tag
    {
        public string Protocol = "6C";
        public int Ant = 1;
        /// <summary>Lowest antenna power (dBm) at which the tag answers.</summary>
        public int MinPower;
        /// <summary>Reserved bank: kill password (4 bytes), access password (4 bytes).</summary>
        public byte[] Reserved = new byte[8];
        /// <summary>EPC bank: CRC (2 bytes), PC (2 bytes, EPC word count in bits 15-11), EPC.</summary>
        public byte[] EpcBank;
        public byte[] Tid;
        public byte[] User;
        /// <summary>Lock action per lock area (0 kill pwd, 1 access pwd, 2 EPC, 3 TID, 4 user).</summary>
        public int[] Locks = new int[5];

        public Tag(byte[] epc, byte[] tid, byte[] user, int ant, string protocol)
        {
            Protocol = protocol;
            Ant = ant;
            Tid = tid;
            User = user;
            SetEpc(epc);
        }

        public void SetEpc(byte[] epc)
        {
            int words = (epc.Length + 1) / 2;
            EpcBank = new byte[4 + words * 2];
            Array.Copy(epc, 0, EpcBank, 4, epc.Length);
            EpcBank[2] = (byte)(words << 3);
        }

        public int Pc { get { return Hex.GetU16(EpcBank, 2); } }

        public byte[] Epc
        {
            get
            {
                int len = Math.Min((Pc >> 11) * 2, EpcBank.Length - 4);
                var r = new byte[len];
                Array.Copy(EpcBank, 4, r, 0, len);
                return r;
            }
        }

        public byte[] AccessPassword { get { return Sub(Reserved, 4, 4); } }
        public byte[] KillPassword { get { return Sub(Reserved, 0, 4); } }

        /// <summary>Bank by the protocol's area number: 0 reserved, 1 EPC, 2 TID, 3 user.</summary>
        public byte[] Bank(int area)
        {
            switch (area)
            {
                case 0: return Reserved;
                case 1: return EpcBank;
                case 2: return Tid;
                case 3: return User;
            }
            return null;
        }

        public void SetBank(int area, byte[] data)
        {
            switch (area)
            {
                case 0: Reserved = data; break;
                case 1: EpcBank = data; break;
                case 2: Tid = data; break;
                case 3: User = data; break;
            }
        }

        /// <summary>Words from a bank, zero-filled past its end.</summary>
        public byte[] Read(int area, int startWord, int words)
        {
            var bank = Bank(area) ?? new byte[0];
            var r = new byte[words * 2];
            for (int i = 0; i < r.Length; i++)
            {
                int p = startWord * 2 + i;
                if (p < bank.Length) r[i] = bank[p];
            }
            return r;
        }

        public static byte[] Sub(byte[] b, int offset, int len)
        {
            var r = new byte[len];
            Array.Copy(b, offset, r, 0, Math.Max(0, Math.Min(len, b.Length - offset)));
            return r;
        }

        /// <summary>Gen2 select: compares bitLen bits from bit address startBit of a bank.</summary>
        public bool Matches(int area, int startBit, int bitLen, byte[] mask)
        {
            var bank = Bank(area);
            if (bank == null) return false;
            for (int i = 0; i < bitLen; i++)
            {
                int p = startBit + i;
                if (p / 8 >= bank.Length || i / 8 >= mask.Length) return false;
                int a = (bank[p / 8] >> (7 - p % 8)) & 1;
                int b = (mask[i / 8] >> (7 - i % 8)) & 1;
                if (a != b) return false;
            }
            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} ant {1} EPC {2} TID {3} USER {4}", Protocol, Ant, Hex.Of(Epc), Hex.Of(Tid), Hex.Of(User));
        }

        public static List<Tag> Defaults()
        {
            return new List<Tag>
            {
                new Tag(Hex.Parse("E20000000000000000000001"), Hex.Parse("E2801105200000000001AAAA"), new byte[32], 1, "6C"),
                new Tag(Hex.Parse("E20000000000000000000002"), Hex.Parse("E2801105200000000002BBBB"), new byte[32], 1, "6C"),
                new Tag(Hex.Parse("E20000000000000000000003"), Hex.Parse("E2801105200000000003CCCC"), new byte[32], 2, "6C"),
                new Tag(Hex.Parse("E004000000000006"), Hex.Parse("E004000000000006"), new byte[32], 1, "6B"),
                new Tag(Hex.Parse("A0000000000000000000000B"), Hex.Parse("A0000000000000000000000B"), new byte[32], 1, "GB"),
            };
        }

        public static List<Tag> Load(string path)
        {
            return File.ReadAllLines(path).Select(l => l.Split('#')[0].Trim()).Where(l => l.Length > 0).Select(Parse).ToList();
        }

        /// <summary>"EPC [TID [USER [ANT [PROTOCOL [MINPOWER]]]]]", fields split by blanks, ',', ';' or ':'.</summary>
        public static Tag Parse(string line)
        {
            var f = line.Split(new[] { ' ', '\t', ',', ';', ':' }, StringSplitOptions.RemoveEmptyEntries);
            Func<int, string> at = i => i < f.Length && f[i] != "-" ? f[i] : null;
            var epc = Hex.Parse(f[0]);
            string tail = f[0].PadLeft(12, '0');
            var tid = at(1) != null ? Hex.Parse(at(1)) : Hex.Parse("E28011052000" + tail.Substring(tail.Length - 12));
            var user = at(2) != null ? Hex.Parse(at(2)) : new byte[32];
            int ant = at(3) != null ? int.Parse(at(3)) : 1;
            string proto = at(4) != null ? at(4).ToUpper() : "6C";
            return new Tag(epc, tid, user, ant, proto) { MinPower = at(5) != null ? int.Parse(at(5)) : 0 };
        }
    }
}
