/*
 * Drives the library's public API against Simulator processes and small hand-made TCP devices,
 * then checks both what reaches the caller and what the reader side logs. Calls implements the
 * callback interfaces and turns each callback into a text line in a concurrent queue, which tests
 * poll with Saw and SawTag while library threads keep adding to it. ReaderTests covers tag jobs,
 * settings, uploads and the link types, including a HID link carried over a TCP socket by
 * Ch9329Bridge. ConnectionRuleTests covers timeouts, bad frames, 485 addressing, reconnection and
 * the connection limit. Both test classes close all connections in Dispose because the library
 * keeps them in static state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using RFIDReaderAPI;
using RFIDReaderAPI.Custom;
using RFIDReaderAPI.Interface;
using RFIDReaderAPI.Models;
using RFIDReaderAPI.MyHelper;
using Xunit;
using Api = RFIDReaderAPI.RFIDReader;
using static RFIDReader.Tests.Simulator;

namespace RFIDReader.Tests
{
    /// <summary>What the library hands a caller, kept as lines such as "tag EPC ant conn".</summary>
    public class Calls : IAsynchronousMessage, ISearchDevice, IAsynBarCodeMessage
    {
        /// <summary>
        /// Library threads add to these while the test thread reads them, hence concurrent queues;
        /// nothing is removed, so a test sees every line since its Calls was made.
        /// </summary>
        public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        public readonly ConcurrentQueue<Tag_Model> Tags = new ConcurrentQueue<Tag_Model>();
        /// <summary>
        /// Polls until any line starts with the prefix or ms passes; matching a prefix lets a test
        /// leave out trailing fields, as with "tag EPC" alone.
        /// </summary>
        public bool Saw(string start, int ms = 5000) { return Until(() => Lines.Any(l => l.StartsWith(start)), ms); }
        public bool SawTag(Func<Tag_Model, bool> match) { return Until(() => Tags.Any(match)); }
        /// <summary>
        /// An empty TID leaves two spaces between EPC and antenna, which is why expected lines read
        /// "EPC  ant1 conn".
        /// </summary>
        public void OutPutTags(Tag_Model t) { Tags.Enqueue(t); Lines.Enqueue("tag " + t.EPC + " " + t.TID + " ant" + t.ANT_NUM + " " + t.ReaderName); }
        public void OutPutTagsOver() { Lines.Enqueue("over"); }
        public void GPIControlMsg(GPI_Model g) { Lines.Enqueue("gpi " + g.GpiIndex + " " + g.GpiState + " " + g.GGpiIndex + " " + g.GGpiEPC); }
        /// <summary>
        /// The enum name and the payload's text, so an antenna-protect upload of 3 becomes "event
        /// EventAntProtect 3".
        /// </summary>
        public void EventUpload(CallBackEnum type, object p) { Lines.Enqueue("event " + type + " " + p); }
        public void CameraMsg(Camera_Model c) { Lines.Enqueue("camera " + c.InCount + " " + c.OutCount); }
        public void OutPutBarCode(string code) { Lines.Enqueue("barcode " + code); }
        public void DeviceInfo(Device_Model m) { Lines.Enqueue("device " + m.MAC + " " + m.IP + ":" + m.ServerPort); }
        public void PortConnecting(string id) { Lines.Enqueue("connecting " + id); }
        public void PortClosing(string id) { Lines.Enqueue("closing " + id); }
        public void WriteLog(string msg) { Lines.Enqueue("log " + msg); }
        public void WriteDebugMsg(string msg) { }
        public void DebugMsg(string msg) { }
    }

    public class ReaderTests : IDisposable
    {
        private readonly Calls calls = new Calls();

        /// <summary>
        /// Connections live in the library's static state, so each test closes all of them or the
        /// next one would find its ids taken.
        /// </summary>
        public void Dispose() { Api.CloseAllConnect(); }

        /// <summary>
        /// Starts a simulator and opens a TCP link to it, with calls serving both callback
        /// parameters.
        /// </summary>
        private Simulator Connected()
        {
            var sim = new Simulator();
            Assert.True(Api.CreateTcpConn(sim.Conn, calls, calls));
            // The simulator's " connected" output is awaited so no command goes out before the
            // reader side has accepted the link.
            Assert.True(sim.WaitFor(" connected"));
            return sim;
        }

        [Fact]
        public void TcpClientConnectsChecksAndCloses()
        {
            using (var sim = Connected())
            {
                Assert.True(Api.CheckConnect(sim.Conn));
                // A second connection to an id that is already open is refused.
                Assert.False(Api.CreateTcpConn(sim.Conn, calls));
                Api.CloseConn(sim.Conn);
                // After CloseConn the id no longer checks as connected, and the simulator reports
                // the close.
                Assert.False(Api.CheckConnect(sim.Conn));
                Assert.True(sim.WaitFor("closed"));
            }
        }

        [Fact]
        public void InventoryReportsTagsOfTheAntennaUntilStopped()
        {
            using (var sim = Connected())
            {
                // 0 is the success code; tags then arrive on library threads through OutPutTags
                // until Stop, after which OutPutTagsOver adds "over".
                Assert.Equal(0, Api._Tag6C.GetEPC(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead));
                Assert.True(calls.Saw("tag E20000000000000000000002"));
                Assert.True(calls.Saw("tag E20000000000000000000001  ant1 " + sim.Conn));
                Assert.Equal(0, Api._Tag6C.Stop(sim.Conn));
                Assert.True(calls.Saw("over"));
                // The tag ending 0003 answers on antenna 2 in the serial tests, so seeing it here
                // would show antenna 1 was not applied.
                Assert.DoesNotContain(calls.Lines, l => l.Contains("0003"));
            }
        }

        [Fact]
        public void WriteLockAndKillChangeTheTag()
        {
            using (var sim = Connected())
            {
                // The tag field is reset to two known tags; the simulator echoes "added" once per
                // add.
                sim.Send("clear");
                sim.Send("add 300000000000000000000001");
                sim.Send("add 300000000000000000000002 - - 10");
                Assert.True(sim.WaitFor("added\nadded"));
                var tag = Api._Tag6C;
                // String results begin with the status code, 0 on success.
                Assert.StartsWith("0", tag.WriteEPC(sim.Conn, eAntennaNo._1, "E2000000000000000000ABCD"));
                Assert.StartsWith("0", tag.WriteAccessPassWord(sim.Conn, eAntennaNo._1, "11223344"));
                Assert.Equal(0, tag.Lock(sim.Conn, eAntennaNo._1, eLockArea.EPC, eLockType.Lock, "11223344"));
                // Once the EPC bank is locked, a write without the access password gives a status
                // starting with 7 instead of 0, while the next write with the password still
                // succeeds.
                Assert.StartsWith("7", tag.WriteEPC(sim.Conn, eAntennaNo._1, "E2000000000000000000FFFF"));
                Assert.StartsWith("0", tag.WriteEPC(sim.Conn, eAntennaNo._1, "E2000000000000000000EEEE", accessPassword: "11223344"));
                Assert.Equal(0, tag.Lock(sim.Conn, eAntennaNo._1, eLockArea.EPC, eLockType.PermaLock, "11223344"));
                // After the permanent lock, even a write with the password is refused.
                Assert.StartsWith("7", tag.WriteEPC(sim.Conn, eAntennaNo._1, "E2000000000000000000FFFF", accessPassword: "11223344"));
                Assert.Equal(0, tag.Destroy(sim.Conn, eAntennaNo._1, "00000000"));
                // The kill is logged with EEEE, the EPC of the last successful write, so the
                // refused FFFF writes left the tag unchanged.
                Assert.True(sim.WaitFor("killed: 6C ant 1 EPC E2000000000000000000EEEE"));
                // Antenna 10 goes out as the low byte 0 and the extra-antenna value 2.
                Assert.Equal(0, tag.Lock(sim.Conn, eAntennaNo._10, eLockArea.UserData, eLockType.Lock));
            }
        }

        [Fact]
        public void Iso18000_6BReadsAndWritesByUid()
        {
            using (var sim = Connected())
            {
                Assert.Equal(0, Api._Tag6B.Get6B(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, e6BReaderContent.TID));
                Assert.True(calls.Saw("tag E004000000000006"));
                // A repeated start while the inventory runs; its result is not checked, and the 6C
                // Stop is what ends the read.
                Api._Tag6B.Get6B(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, e6BReaderContent.TID);
                Assert.Equal(0, Api._Tag6C.Stop(sim.Conn));
                // Written by UID at address 16, then read back from 16 with length 2; the matching
                // tag must carry "1122" as its user data.
                Assert.Equal(0, Api._Tag6B.Write6B(sim.Conn, eAntennaNo._1, "E004000000000006", 16, "1122"));
                Assert.Equal(0, Api._Tag6B.Get6B_UserData(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, e6BReaderContent.TID_UserData, 16, 2));
                Assert.True(calls.SawTag(t => t.EPC == "E004000000000006" && t.UserData == "1122"));
            }
        }

        [Fact]
        public void UserReservedAndEpcBankDataReachTheCaller()
        {
            using (var sim = Connected())
            {
                Assert.StartsWith("0", Api._Tag6C.WriteUserData(sim.Conn, eAntennaNo._1, "12345678", 0));
                // Two words from word 0 are the 8 hex digits just written.
                Assert.Equal(0, Api._Tag6C.GetEPC_UserData(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, 0, 2));
                Assert.True(calls.SawTag(t => t.UserData == "12345678"));
                // A user-area match selects the tag just written.
                Assert.StartsWith("0", Api._Tag6C.WriteUserData(sim.Conn, eAntennaNo._1, "AABBCCDD", 0, eMatchCode.UserData, "12345678", 0));
                // A TID of 10 words is asked for as 0A.
                Assert.Equal(0, Api._Tag6C.GetEPC_TID(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, 10));
                // 10 words are 20 bytes, which is 40 hex digits.
                Assert.True(calls.SawTag(t => t.TID.Length == 40));
                Assert.Equal(0, Api._Tag6C.GetEPC_ReservedData(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, 0, 4));
                // 4 reserved words come back as 16 hex zeros.
                Assert.True(calls.SawTag(t => t.ReservedData == "0000000000000000"));
                Assert.Equal(0, Api._Tag6C.GetEPC_EpcData(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead, 2, 6));
                // Six words from word 2 are 24 hex digits, a whole 96-bit EPC, so the bank read
                // must equal the reported EPC; the empty check stops two blank strings from
                // passing.
                Assert.True(calls.SawTag(t => t.EPCData == t.EPC && t.EPC != ""));
            }
        }

        [Fact]
        public void GbTagsAreReadThroughTheGbCommand()
        {
            using (var sim = Connected())
            {
                var gb = new RFID_Option();
                // Area 1 from word 2: the EPC after its CRC and PC words.
                Assert.Equal("0|OK", gb.WriteGB(sim.Conn, "1|1|2|A0000000000000000000BEEF"));
                // The read starts with status 0 and the tag then comes through OutPutTags carrying
                // the EPC written above.
                Assert.StartsWith("0", gb.GetGB(sim.Conn, "1|1"));
                Assert.True(calls.Saw("tag A0000000000000000000BEEF"));
            }
        }

        [Fact]
        public void ModuleReadUploadsTagsAndReadOver()
        {
            using (var sim = Connected())
            {
                // A raw module-read frame: its reply starts 00, and its tags and end marker reach
                // the caller as an inventory's do.
                Assert.StartsWith("00", Api.SendCustomCommand(sim.Conn, "AA0B80000200010000"));
                Assert.True(calls.Saw("tag E20000000000000000000003"));
                Assert.True(calls.Saw("over"));
            }
        }

        [Fact]
        public void RawCommandsReachTheReader()
        {
            using (var sim = Connected())
            {
                // 0x01/0x10 sets the reader time: 2 s after 1970 and 0 µs.
                Assert.StartsWith("00", Api.SendCustomCommand(sim.Conn, "AA0110000800000002000000000000"));
                // The simulator logs the control word/message id and the data bytes it received,
                // here the eight bytes sent.
                Assert.True(sim.WaitFor("01/10 [0000000200000000]"));
                Assert.StartsWith("0", new ConfigIOC().SetParam(sim.Conn, "0001_04", "192.168.1.9|255.255.255.0|192.168.1.1"));
                // GetParam of the next id returns the three values set above as one hex string,
                // four bytes each.
                Assert.Equal("C0A80109FFFFFF00C0A80101", new ConfigIOC().GetParam(sim.Conn, "0001_05"));
            }
        }

        [Fact]
        public void ReaderParametersAreStoredAndReadBack()
        {
            using (var sim = Connected())
            {
                var cfg = Api._ReaderConfig;
                // Each setter is followed by its getter on the same link. Integer setters return
                // 0, string ones "0|OK" or text starting with 0, and getters give their own text
                // forms, such as "Open" for true.
                Assert.Equal(0, cfg.SetReaderNetworkPortParam(sim.Conn, "10.1.2.3", "255.255.0.0", "10.1.0.1"));
                Assert.StartsWith("10.1.2.3|255.255.0.0|10.1.0.1", cfg.GetReaderNetworkPortParam(sim.Conn));
                Assert.Equal(0, cfg.SetReaderSerialPortParam(sim.Conn, eBaudrate._19200bps));
                Assert.Equal(eBaudrate._19200bps, cfg.GetReaderSerialPortParam(sim.Conn));
                Assert.Equal(0, cfg.SetReaderUTC(sim.Conn, "2024.05.06 07:08:09.000"));
                // StartsWith leaves the seconds and milliseconds out of the comparison.
                Assert.StartsWith("2024.05.06 07:08", cfg.GetReaderUTC(sim.Conn));
                Assert.Equal(0, cfg.SetDHCP(sim.Conn, true));
                Assert.True(cfg.GetDHCP(sim.Conn));
                Assert.Equal(0, cfg.SetReaderMacParam(sim.Conn, "02-11-22-33-44-55"));
                Assert.Equal("02-11-22-33-44-55", cfg.GetReaderMacParam(sim.Conn));
                Assert.Equal(0, cfg.SetReader485(sim.Conn, "7"));
                Assert.Equal("7", cfg.GetReader485(sim.Conn));
                Assert.Equal(0, cfg.SetBreakPointUpload(sim.Conn, true));
                Assert.Equal("Open", cfg.GetBreakPointUpload2(sim.Conn));
                Assert.Equal(0, cfg.SetReaderSelfNTP(sim.Conn, true, "pool.ntp.org"));
                Assert.Equal("Open|pool.ntp.org", cfg.GetReaderNTP(sim.Conn));
                Assert.Equal("0|OK", cfg.SetUDPParams(sim.Conn, "9091|192.168.1.5"));
                Assert.Equal("9091|192.168.1.5", cfg.GetUDPParams(sim.Conn));
                Assert.Equal(0, cfg.SetReaderSelfCheck(sim.Conn, true, "10.0.0.9"));
                Assert.Equal("Open|10.0.0.9", cfg.GetReaderSelfCheck(sim.Conn));
                Assert.Equal(0, cfg.SetReaderDefaultConnType(sim.Conn, eConnType._WAN));
                Assert.Equal(eConnType._WAN, cfg.GetReaderDefaultConnType(sim.Conn));
                Assert.StartsWith("0", cfg.SetHeartbeatSetting(sim.Conn, "80|300"));
                Assert.Equal("80|300", cfg.GetHeartbeatSetting(sim.Conn));
                var test = new Test_Option();
                // A set/get pair on the test options, matched by the value "1|2" round trip.
                Assert.Equal("0|OK", test.Set_0101_06(sim.Conn, "1|2"));
                Assert.Equal("1|2", test.Get_0101_07(sim.Conn));
            }
        }

        [Fact]
        public void RfPowerFrequencyAndAntennasAreSetAndRead()
        {
            using (var sim = Connected())
            {
                var rf = Api._RFIDConfig;
                // Antenna number to power; the read with an empty second argument returns a map in
                // which antenna 2 has 25.
                Assert.Equal(0, rf.SetANTPowerParam(sim.Conn, new Dictionary<int, int> { { 1, 20 }, { 2, 25 } }));
                Assert.Equal(25, rf.GetANTPowerParam(sim.Conn, "")[2]);
                // Antennas are bit flags, so _1 | _3 selects two antennas, read back as "1,3".
                Assert.Equal(0, rf.SetReaderANT(sim.Conn, (long)(eAntennaNo._1 | eAntennaNo._3)));
                Assert.Equal("1,3", rf.GetReaderANT2(sim.Conn));
                var opt = new RFID_Option();
                Assert.StartsWith("0", opt.SetReaderWorkFrequency(sim.Conn, "1|5,6"));
                // Only the "5,6" part of the value set is checked in the getter's text.
                Assert.Contains("5,6", opt.GetReaderWorkFrequency(sim.Conn));
            }
        }

        [Fact]
        public void GpoIsSetAndGpiEventsAndTriggersReachTheCaller()
        {
            using (var sim = Connected())
            {
                Assert.Equal(0, Api._ReaderConfig.SetReaderGPOState(sim.Conn, new Dictionary<eGPO, eGPOState> { { eGPO._1, eGPOState.OUTPUT_SET } }));
                // GPI 2 starts single-antenna EPC reads on a high level and stops after a delay of
                // 10; the getter returns these as display texts joined by |.
                Assert.Equal(0, Api._ReaderConfig.SetReaderGPIParam(sim.Conn, eGPI._2, eTriggerStart.High_level, eTriggerCode.SingleAntennaReadEPC, eTriggerStop.Delay, "10", true));
                Assert.Equal("High level|Single Antenna read EPC|Delay|10", Api._ReaderConfig.GetReaderGPIParam(sim.Conn, eGPI._2));
                sim.Send("gpi 2 high");
                // Calls writes index then state, so this is input 2 at state 1; the state list
                // that follows shows entry 1 as High and the rest Low.
                Assert.True(calls.Saw("gpi 2 1"));
                Assert.Equal("0,Low&1,High&2,Low&3,Low", Api._ReaderConfig.GetReaderGPIState(sim.Conn));
                sim.Send("trigger 3 2");
                // A trigger upload has GpiIndex and GpiState 0, with the trigger index 3 and a
                // tag's EPC in the GGpi fields.
                Assert.True(calls.Saw("gpi 0 0 3 E20000000000000000000001"));
                Assert.True(sim.WaitFor("-> 01/6F"));
            }
        }

        [Fact]
        public void UnsolicitedUploadsReachTheCaller()
        {
            using (var sim = Connected())
            {
                sim.Send("barcode ABC123");
                sim.Send("antprotect 3");
                sim.Send("camera 5 2");
                sim.Send("heartbeat");
                // Barcode text reaches OutPutBarCode as the hex of its ASCII bytes: A, B and C are
                // 41, 42, 43, and 1, 2 and 3 are 31, 32, 33.
                Assert.True(calls.Saw("barcode 414243313233"));
                Assert.True(calls.Saw("event EventAntProtect 3"));
                Assert.True(calls.Saw("camera 5 2"));
                // The heartbeat must draw a frame back from the library, which the simulator logs
                // as received.
                Assert.True(sim.WaitFor("-> 01/12 [00000001]"));
            }
        }

        [Fact]
        public void FirmwareUpgradeDeliversTheWholeFile()
        {
            using (var sim = Connected())
            {
                // Packets count from 0; the last carries the index FFFFFFFF.
                var upgrade = new Upgrade_Option();
                // Each call returns the packet index then 0; 0xFFFFFFFF prints as 4294967295 and
                // marks the last packet.
                Assert.Equal("0|0", upgrade.UpdateApplication(sim.Conn, 0, new byte[] { 1, 2, 3, 4 }));
                Assert.Equal("4294967295|0", upgrade.UpdateApplication(sim.Conn, 0xFFFFFFFF, new byte[] { 5, 6, 7 }));
                // The 4 and 3 bytes must arrive joined as 7, checked by a CRC16 over all 7 from
                // the library's own helper.
                string crc = MyString.ByteToString(Helper_Protocol.CRC16_8005(new byte[] { 1, 2, 3, 4, 5, 6, 7 }, 7));
                Assert.True(sim.WaitFor("upgrade 4_00 received: 7 bytes, CRC " + crc));
            }
        }

        [Fact]
        public void ChangeHubSentWithTheUploadBitIsAnswered()
        {
            using (var sim = Connected())
            {
                // ChangeHub returns "00", and the simulator logs a received 12/54 frame whose data
                // is the hub 2 as one byte.
                Assert.Equal("00", Api.ChangeHub(sim.Conn, "2"));
                Assert.True(sim.WaitFor("-> 12/54 [02]"));
            }
        }

        [Fact]
        public void ChineseIsChosenBeforeAFramesFirstReplyAndItsTextIsChinese()
        {
            using (var sim = Connected())
            {
                try
                {
                    // A frame takes its texts at its first use: no other test sends 0x10/0xE4.
                    Api.SetAPILanguageType(eAPILanguage.Chinese);
                    Assert.Equal("Chinese", Api.GetAPILanguageType());
                    Assert.Equal("1|不支持的参数", new RFID_Option().SetGen2xBasebandParam(sim.Conn, "1&2&3&4"));
                }
                finally { Api.SetAPILanguageType(eAPILanguage.English); }
            }
        }

        [Fact]
        public void TcpServerModeTakesReadersThatConnectIn()
        {
            // FreePort picks an unused port; the server listens on loopback for the simulator
            // started with --connect.
            string port = FreePort().ToString();
            Assert.True(Api.OpenTcpServer("127.0.0.1", port, calls));
            try
            {
                Assert.True(Api.GetServerStartUp());
                using (var sim = new Simulator("--connect", "127.0.0.1:" + port))
                {
                    Assert.True(calls.Saw("connecting "));
                    // 11 is the length of "connecting ", so the rest of the line is the id the
                    // server gave the incoming reader.
                    string id = calls.Lines.First(l => l.StartsWith("connecting ")).Substring(11);
                    Assert.True(Api.CheckConnect(id));
                    // Closing the server drops the readers it accepted, so their ids leave
                    // DIC_CONNECT.
                    Api.CloseTcpServer();
                    Assert.False(Api.GetServerStartUp());
                    Assert.False(Api.DIC_CONNECT.ContainsKey(id));
                }
            }
            finally { Api.CloseTcpServer(); }
        }

        [Fact]
        public void SerialAnd485ConnectionsWorkOverAPseudoTerminal()
        {
            string[] pts;
            // PtyPair returns two linked terminal paths and is disposed last; the simulator serves
            // the second and the library opens the first.
            using (PtyPair(out pts))
            using (new Simulator("--serial", pts[1]))
            {
                // A serial id is path:baud; a 485 id puts the bus address in front, here 3.
                Assert.True(Api.CreateSerialConn(pts[0] + ":115200", calls));
                Assert.True(Api.CheckConnect(pts[0] + ":115200"));
                // The serial link is closed first so the same port can be reopened as 485.
                Api.CloseAllConnect();
                string id = "3:" + pts[0] + ":115200";
                Assert.True(Api.Create485Conn(id, calls));
                Assert.Equal(0, Api._Tag6C.GetEPC(id, eAntennaNo._2, eReadType.InventoryAndRead));
                // Tags are reported under the full 485 id, address included.
                Assert.True(calls.Saw("tag E20000000000000000000003  ant2 " + id));
                Assert.Equal(0, Api._Tag6C.Stop(id));
            }
        }

        /// <summary>
        /// A CH9329 HID bridge before the reader stand-in: the stream bytes of each output report
        /// [ID 0][n][n bytes] go to the stand-in over TCP, and its bytes come back in input reports
        /// of the same form.
        /// </summary>
        private class Ch9329Bridge : HidSharp.HidStream
        {
            private readonly Socket _reader;
            public Ch9329Bridge(Socket reader) : base(new Ch9329Device()) { _reader = reader; }
            public override int ReadTimeout { get; set; }
            public override int WriteTimeout { get; set; }
            public override void GetFeature(byte[] b, int o, int c) { throw new NotSupportedException(); }
            public override void SetFeature(byte[] b, int o, int c) { throw new NotSupportedException(); }
            /// <summary>
            /// Output report [ID][n][n bytes]: b[o+1] is the payload length and the payload starts
            /// at o+2, so the ID byte and padding after n never reach the socket.
            /// </summary>
            public override void Write(byte[] b, int o, int c) { _reader.Send(b, o + 2, b[o + 1], SocketFlags.None); }
            public override int Read(byte[] b, int o, int c)
            {
                // Poll takes microseconds, so a ReadTimeout of 200 ms becomes 200000 µs; no data
                // in that time raises TimeoutException.
                if (!_reader.Poll(ReadTimeout * 1000, SelectMode.SelectRead)) throw new TimeoutException();
                // Cleared first so the ID byte reads 0 and bytes after the payload are zero.
                Array.Clear(b, o, c);
                // At most c - 2 payload bytes fit after the ID and length bytes, 14 with 16-byte
                // reports; the count received goes into the length byte.
                b[o + 1] = (byte)_reader.Receive(b, o + 2, c - 2, SocketFlags.None);
                // The full report length is returned whatever the payload size.
                return c;
            }
        }

        /// <summary>
        /// Device details only; the bridge supplies the stream, so opening the device directly is
        /// unsupported.
        /// </summary>
        private class Ch9329Device : HidSharp.HidDevice
        {
            public override string DevicePath { get { return "/dev/hidraw9"; } }
            public override int VendorID { get { return 0x1A86; } }
            public override int ProductID { get { return 0xE429; } }
            public override int ReleaseNumberBcd { get { return 0; } }
            /// <summary>
            /// 16-byte reports both ways set the bridge's 14-byte payload limit.
            /// </summary>
            public override int GetMaxInputReportLength() { return 16; }
            public override int GetMaxOutputReportLength() { return 16; }
            public override int GetMaxFeatureReportLength() { return 0; }
            public override string GetFileSystemName() { return DevicePath; }
            protected override HidSharp.DeviceStream OpenDeviceDirectly(HidSharp.OpenConfiguration c) { throw new NotSupportedException(); }
        }

        /// <summary>The library's CH9329 link on the bridge, started as OpenConnect starts it on a device.</summary>
        private class BridgedHid : RFIDReaderAPI.MyConnect.CH9329HidConnect
        {
            public BridgedHid(Socket reader) : this(new Ch9329Bridge(reader)) { }
            /// <summary>
            /// The base is built from the device path with a zero handle, then its stream and
            /// report lengths are taken from the bridge.
            /// </summary>
            private BridgedHid(Ch9329Bridge s) : base(GetDevicePath(s.Device), IntPtr.Zero)
            {
                _stream = s;
                _inReportLen = s.Device.GetMaxInputReportLength();
                _outReportLen = s.Device.GetMaxOutputReportLength();
            }
            /// <summary>
            /// Sets a 200 ms read timeout, then starts receiving, processing and callback handling;
            /// the socket is already open, so true is returned at once.
            /// </summary>
            public override bool OpenConnect() { _stream.ReadTimeout = 200; StartReceive(); StartProcess(); ProcessCallBack(); return true; }
        }

        [Fact]
        public void UsbHidLinkCarriesFramesAcrossReportsBothWays()
        {
            using (var sim = new Simulator())
            using (var tcp = new TcpClient("127.0.0.1", sim.Port))
            {
                // log = calls sends the link's log messages to the test's Calls.
                var hid = new BridgedHid(tcp.Client) { log = calls };
                string id = hid.ConnectName;
                Assert.True(hid.OpenConnect());
                // Registered by hand under its ConnectName, so API calls by that id go over this
                // link.
                Api.DIC_CONNECT[id] = hid;
                Assert.Equal(0, Api._Tag6C.GetEPC(id, eAntennaNo._1, eReadType.InventoryAndRead));
                Assert.True(calls.Saw("tag E20000000000000000000001  ant1 " + id));
            }
        }

        [Fact]
        public void DeviceSearchFindsTheReaderOnTheGivenAddress()
        {
            using (var sim = new Simulator("--tcp", "127.0.0.1:" + FreePort(), "--udp", "127.0.0.1"))
            {
                // Broadcasts go to loopback so the simulator's UDP listener on this host answers;
                // finally resets the static field to IPAddress.Broadcast.
                DeviceSearch.BroadcastIP = IPAddress.Loopback;
                // The search object is replaced with one bound to loopback.
                Api._DeviceSearch = new DeviceSearch(calls, "127.0.0.1", 9091);
                try
                {
                    Assert.True(Api.StartSearchDevice(calls));
                    // The simulator's own reply, with 8 s allowed.
                    Assert.True(calls.Saw("device 02:00:00:00:00:01 127.0.0.1:" + sim.Port, 8000));
                    // The network module's reply, whose device name fills all 10 bytes.
                    Assert.True(calls.Saw("device 04:EE:E8:10:00:A1 127.0.0.1:" + sim.Port, 8000));
                }
                finally { Api.StopSearchDevice(); DeviceSearch.BroadcastIP = IPAddress.Broadcast; }
            }
        }

        [Fact]
        public void ModbusTcpAndRtuWriteAndReadRegisters()
        {
            int port = FreePort();
            string[] pts;
            using (PtyPair(out pts))
            using (var sim = new Simulator("--modbus-tcp", "127.0.0.1:" + port, "--modbus-rtu", pts[1]))
            {
                // Modbus ids put unit address 1 before host:port or path:baud.
                string tcp = "1:127.0.0.1:" + port, rtu = "1:" + pts[0] + ":115200";
                Assert.True(Api.CreateMTcpConn(tcp, calls));
                Assert.True(Api.CreateM485Conn(rtu, calls));
                var opt = new RFID_Option();
                foreach (string id in new[] { tcp, rtu })
                {
                    Assert.True(Api.MCheckConnect(id));
                    // Different values, 5 over TCP and 3 over RTU, make each read-back specific to
                    // its own link; the getter returns four hex digits.
                    Assert.Equal("0|OK", opt.SetMReaderANT(id, id == tcp ? "5" : "3"));
                    Assert.Equal(id == tcp ? "0005" : "0003", opt.GetMReaderANT(id));
                }
                // Type B key 2 is selector 0A.
                Assert.Equal("0|OK", opt.WriteMifarekey(tcp, "1|2|FFFFFFFFFFFF"));
                // The simulator's log must hold a request carrying the key bytes.
                Assert.True(sim.WaitFor("1002B0000408000AFFFFFFFFFFFF"));
            }
        }

        [Fact]
        public void ThreeReadersReadFromTheirFirstCommandWhileThePoolIsBusy()
        {
            using (var a = new Simulator())
            using (var b = new Simulator())
            using (var c = new Simulator())
            {
                // As in a fresh process, where Mono adds a pool thread only every half second, no
                // pool thread is free.
                var busy = new System.Threading.ManualResetEvent(false);
                // 64 work items all wait on one event and hold pool threads, so connecting and
                // reading must not need a free pool thread; finally releases them.
                for (int i = 0; i < 64; i++) System.Threading.ThreadPool.QueueUserWorkItem(_ => busy.WaitOne());
                try
                {
                    foreach (var sim in new[] { a, b, c })
                    {
                        // Each reader is connected and read in turn and must report its tag under
                        // its own id.
                        Assert.True(Api.CreateTcpConn(sim.Conn, calls));
                        Assert.Equal(0, Api._Tag6C.GetEPC(sim.Conn, eAntennaNo._1, eReadType.InventoryAndRead));
                        Assert.True(calls.Saw("tag E20000000000000000000001  ant1 " + sim.Conn));
                    }
                }
                finally { busy.Set(); }
            }
        }

        [Fact]
        public void ModuleTagWrittenOverModbusIsReadBack()
        {
            int port = FreePort();
            using (new Simulator("--modbus-tcp", "127.0.0.1:" + port))
            {
                string id = "1:127.0.0.1:" + port;
                Assert.True(Api.CreateMTcpConn(id, calls));
                var opt = new RFID_Option();
                // The data first, then area 3 (user) from word 0, 4 words: written, then read.
                Assert.Equal("0|OK", opt.PrepareWriteMTag(id, "0", "1122334455667788"));
                Assert.Equal("0|OK", opt.WriteMTag(id, "3", "0", "4", "", "UHF"));
                Assert.Equal("0|OK", opt.ReadMTag(id, "3", "0", "4", "", "", "UHF"));
                // With one argument the call gives the block count 4; with the block argument "4"
                // it gives the data read.
                Assert.Equal("4", opt.GetMTagBlockCount(id));
                Assert.Equal("1122334455667788", opt.GetMTagBlockCount(id, "4"));
            }
        }

        [Fact]
        public void ListReadPollsEachReaderInTurn()
        {
            using (var a = new Simulator())
            using (var b = new Simulator())
            {
                var list = new ListRead();
                // Both readers join list 1 and each is set to read antenna 1.
                Assert.True(list.AddSingleReader(1, a.Conn, calls));
                Assert.True(list.AddSingleReader(1, b.Conn, calls));
                list.dic_ReadANTParam[a.Conn] = "1";
                list.dic_ReadANTParam[b.Conn] = "1";
                Assert.True(list.StartRead(1, "|1"));
                Assert.True(calls.Saw("tag E20000000000000000000001  ant1 " + a.Conn));
                Assert.True(calls.Saw("tag E20000000000000000000001  ant1 " + b.Conn));
                // StopRead ends the polling and Release frees the list's readers.
                list.StopRead();
                list.Release();
            }
        }
    }

    /// <summary>Faults in the rules the jobs rest on: replies, 485 addresses, reconnection, limits.</summary>
    public class ConnectionRuleTests : IDisposable
    {
        private readonly Calls calls = new Calls();

        public void Dispose() { Api.CloseAllConnect(); }

        /// <summary>A device on a free port that answers each frame with the status bytes given (none: silence).</summary>
        private static int Device(params byte[] status)
        {
            // Port 0 lets the system choose a free port, read back from LocalEndpoint after Start.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            // One client is served on a background thread, so a link left open does not keep the
            // process alive.
            new System.Threading.Thread(() =>
            {
                using (var c = l.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    var b = new byte[1024];
                    int n;
                    // Runs until the client closes; each read, whether a whole frame or a part,
                    // gets one reply when statuses were given.
                    while ((n = s.Read(b, 0, b.Length)) > 0)
                        if (status.Length > 0)
                        {
                            // Bytes 1 and 2 of the request echoed, then 0 and the status count;
                            // CRC16 over these and the statuses follows, and AA goes in front.
                            // Device(0x77) answers AA b1 b2 00 01 77 and the CRC.
                            var r = new List<byte> { b[1], b[2], 0, (byte)status.Length };
                            r.AddRange(status);
                            r.AddRange(RFIDReaderAPI.MyHelper.Helper_Protocol.CRC16_8005(r.ToArray(), r.Count));
                            r.Insert(0, 0xAA);
                            s.Write(r.ToArray(), 0, r.Count);
                        }
                }
                l.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        [Fact]
        public void AReplyThatNeverComesGivesTheTimeoutCodeAndNoLink()
        {
            string id = "127.0.0.1:" + Device();
            Assert.True(Api.CreateTcpConn(id, calls));
            // No reply comes, so string calls start with -2 and integer ones return -2, and the
            // link then no longer checks as connected.
            Assert.StartsWith("-2|", new Param_Option().GetReaderUTC(id));
            Assert.Equal(-2, Api._ReaderConfig.SetReaderGPOState(id, new Dictionary<eGPO, eGPOState> { { eGPO._1, eGPOState.OUTPUT_SET } }));
            Assert.False(Api.CheckConnect(id));
        }

        [Fact]
        public void ABadCrcFrameIsDroppedAndASplitReplyJoinedAndGivenInEnglish()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            new System.Threading.Thread(() =>
            {
                using (var c = l.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    var b = new byte[1024];
                    // Only the first request is answered.
                    int n = s.Read(b, 0, b.Length);
                    Func<byte, byte[]> reply = st =>
                    {
                        var r = new List<byte> { b[1], b[2], 0, 1, st };
                        r.AddRange(RFIDReaderAPI.MyHelper.Helper_Protocol.CRC16_8005(r.ToArray(), r.Count));
                        r.Insert(0, 0xAA);
                        return r.ToArray();
                    };
                    byte[] bad = reply(0), good = reply(1);
                    // Flipping the last CRC byte makes the status-0 reply fail its check; had it
                    // been taken, the result would show status 0, not 1.
                    bad[bad.Length - 1] ^= 0xFF;
                    s.Write(bad, 0, bad.Length);
                    // The good reply is split after 4 bytes with a 200 ms gap, so the library must
                    // join two reads into one frame.
                    s.Write(good, 0, 4);
                    s.Flush();
                    System.Threading.Thread.Sleep(200);
                    s.Write(good, 4, good.Length - 4);
                    // Waits for more data or the close, keeping the connection open until the
                    // client is done.
                    s.Read(b, 0, b.Length);
                }
                l.Stop();
            }) { IsBackground = true }.Start();
            string id = "127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            // The language is static; English is set so the expected text matches.
            Api.SetAPILanguageType(eAPILanguage.English);
            Assert.True(Api.CreateTcpConn(id, calls));
            Assert.Equal("1|RTC setting failed", new Param_Option().SetReaderUTC(id, "2024.01.01 00:00:00.000"));
        }

        [Fact]
        public void AReplyWithAnUnknownStatusCodeGivesTheExceptionCode()
        {
            string id = "127.0.0.1:" + Device(0x77);
            Assert.True(Api.CreateTcpConn(id, calls));
            // 0x77 has no status code in the library, which gives -3 for integer and string
            // results alike.
            Assert.Equal(-3, Api._ReaderConfig.SetReaderUTC(id, "2024.01.01 00:00:00.000"));
            Assert.StartsWith("-3|", Api._Tag6C.WriteEPC(id, eAntennaNo._1, "1234"));
        }

        [Fact]
        public void ABlockPermalockReplyListsTheBlocksOfBothBytes()
        {
            // 0xA0 has bits 7 and 5 set and 0x40 has bit 6; the expected 1,3,10 counts blocks from
            // 1, high bit first, across both bytes.
            string id = "127.0.0.1:" + Device(0, 0, 0, 0, 0xA0, 0x40);
            Assert.True(Api.CreateTcpConn(id, calls));
            Assert.Equal("1,3,10", Api._Tag6C.GetG2V2BlockPermalock(id, eAntennaNo._1));
        }

        [Fact]
        public void FramesOf485AddressesReachOnlyTheirOwnConnection()
        {
            string[] pts;
            using (PtyPair(out pts))
            using (var sim = new Simulator("--serial", pts[1], "--addr", "5,3"))
            {
                // The simulator sends its uploads from address 5.
                string id3 = "3:" + pts[0] + ":115200", id5 = "5:" + pts[0] + ":115200";
                // A plain 485 link for address 3 must not pass on the barcode the simulator sends
                // from address 5.
                Assert.True(Api.Create485Conn(id3, calls, calls));
                sim.Send("barcode 01");
                Assert.True(Api.CheckConnect(id3));
                Assert.DoesNotContain(calls.Lines, l => l.StartsWith("barcode"));
                Api.CloseAllConnect();
                var calls5 = new Calls();
                // Create485sConn lets several addresses share one port: both ids map to the same
                // connection object, and each upload goes to the caller of its address.
                Assert.True(Api.Create485sConn(id3, calls, calls));
                Assert.True(Api.Create485sConn(id5, calls5, calls5));
                Assert.Same(Api.DIC_CONNECT[id3], Api.DIC_CONNECT[id5]);
                sim.Send("barcode 02");
                // Barcode "02" arrives as the hex of its ASCII bytes, 30 and 32.
                Assert.True(calls5.Saw("barcode 3032"));
                Assert.True(Api.CheckConnect(id3));
                Assert.DoesNotContain(calls.Lines, l => l.StartsWith("barcode"));
                // Each address reads on its own command; its tags reach its own caller under its id.
                Assert.Equal(0, Api._Tag6C.GetEPC(id5, eAntennaNo._2, eReadType.InventoryAndRead));
                Assert.Equal(0, Api._Tag6C.GetEPC(id3, eAntennaNo._1, eReadType.InventoryAndRead));
                Assert.True(calls.Saw("tag E20000000000000000000001  ant1 " + id3));
                Assert.True(calls5.Saw("tag E20000000000000000000003  ant2 " + id5));
                Assert.Equal(0, Api._Tag6C.Stop(id3));
                Assert.Equal(0, Api._Tag6C.Stop(id5));
                // Every tag line each caller got must carry its own antenna and id.
                Assert.DoesNotContain(calls.Lines, l => l.StartsWith("tag") && !l.EndsWith("ant1 " + id3));
                Assert.DoesNotContain(calls5.Lines, l => l.StartsWith("tag") && !l.EndsWith("ant2 " + id5));
            }
        }

        [Fact]
        public void RawCommandsOnASharedBusGoToTheirIdsAddress()
        {
            string[] pts;
            using (PtyPair(out pts))
            using (var sim = new Simulator("--serial", pts[1], "--addr", "3,5"))
            {
                string id3 = "3:" + pts[0] + ":115200", id5 = "5:" + pts[0] + ":115200";
                Assert.True(Api.Create485sConn(id3, calls));
                Assert.True(Api.Create485sConn(id5, calls));
                var sends = new Func<string>[] { () => Api.SendCustomCommand(id3, "AA 01 00 00 00 00 00"),
                    () => Api.SendCustomCommand2(id3, "01000000"), () => new ConfigIOC().GetParam(id3, "0001_05"),
                    () => Api._ReaderConfig.GetLogSwitch(id3) };
                // Each round queries address 5 first and then sends to id3, so the last frame
                // logged carries @3 only if the send used its id's address.
                foreach (var send in sends)
                {
                    Assert.False(new Param_Option().GetReaderUTC(id5).StartsWith("-"));
                    // A result starting with -2 would mean no reply came within the timeout.
                    Assert.False(send().StartsWith("-2"));
                    // The stand-in logs each frame it receives as "-> CW/MID @address [data]".
                    Assert.True(Until(() => sim.Output.Split('\n').Last(l => l.Contains(" -> ")).Contains(" @3 ")), sim.Output);
                }
            }
        }

        [Fact]
        public void SetTimeOutGovernsTheWaitForAnAddressOnASharedBus()
        {
            string[] pts;
            using (PtyPair(out pts))
            {
                string id = "7:" + pts[0] + ":115200";
                Assert.True(Api.Create485sConn(id, calls));
                // No simulator serves this terminal, so the call can only time out; with 100 ms it
                // must return within 1000 ms, and finally sets the static timeout back to 3000.
                Api.SetTimeOut(100);
                try
                {
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    Assert.StartsWith("-2|", new Param_Option().GetReaderUTC(id));
                    Assert.InRange(watch.ElapsedMilliseconds, 0, 1000);
                }
                finally { Api.SetTimeOut(3000); }
            }
        }

        [Fact]
        public void TcpClientReconnectsWhenTheReaderComesBack()
        {
            string port = FreePort().ToString();
            string id = "127.0.0.1:" + port;
            using (new Simulator("--tcp", id))
                Assert.True(Api.CreateTcpConn(id, calls));
            using (new Simulator("--tcp", id))
            {
                // A new simulator on the same id must be reached again by the library, which logs
                // "Reconnect:" and calls PortConnecting.
                Assert.True(calls.Saw("connecting " + id, 10000));
                Assert.Contains("log Reconnect:" + id, calls.Lines);
                Assert.True(Api.CheckConnect(id));
            }
        }

        [Fact]
        public void NoMoreConnectionsThanTheLimitAreOpened()
        {
            using (var a = new Simulator())
            using (var b = new Simulator())
            {
                // The limit is a static field, so finally sets it back to 200.
                Api.MAX_CONNCET_COUNT = 1;
                try
                {
                    Assert.True(Api.CreateTcpConn(a.Conn, calls));
                    Assert.False(Api.CreateTcpConn(b.Conn, calls));
                    // The refused connection never reaches the second simulator, which reports no
                    // connect within 300 ms.
                    Assert.False(b.WaitFor("connected", 300));
                }
                finally { Api.MAX_CONNCET_COUNT = 200; }
            }
        }
    }
}
