using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI;
using RFIDReaderAPI.Models;
using RFIDReaderTool;
using RFIDReaderTool.APP.Stats;
using RFIDReaderTool.APP.WiFi;
using RFIDReaderTool.MyForm.HidenForm;
using Xunit;
using Api = RFIDReaderAPI.RFIDReader;
using static RFIDReader.Tests.Forms;
using Timer = System.Windows.Forms.Timer;

namespace RFIDReader.Tests
{
    /// <summary>
    /// Slips in the tool's forms, each through the job it spoiled, against the simulator. Modal
    /// boxes are closed as they open; a file dialog is answered with the next path in Files.
    /// </summary>
    public class ToolSlipTests : IDisposable
    {
        private Simulator sim;
        private SingleMainForm main;
        private readonly Queue<string> Files = new Queue<string>();
        private readonly Timer closer = new Timer { Interval = 50 };

        public ToolSlipTests()
        {
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var dialog = box.GetType().Name == "DialogForm" ? Get<FileDialog>(box, "owner") : null;
                    if (dialog == null) { box.Close(); continue; }
                    // The user picks the last file type and types the path.
                    var type = Get<ComboBox>(dialog, "fileTypeComboBox");
                    type.SelectedIndex = type.Items.Count - 1;
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = Files.Dequeue();
                    Get<Button>(dialog, "openSaveButton").PerformClick();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            main?.Dispose();
            Api.CloseAllConnect();
            sim?.Dispose();
        }

        private void Connect(params string[] tags)
        {
            sim = new Simulator(new[] { "--tcp", "127.0.0.1:" + Simulator.FreePort() }.Concat(tags).ToArray());
            main = Connected(sim);
        }

        /// <summary>Rounds of inventory statistics to the end of the session; the form's log.</summary>
        private string Rounds(InventoryStats form, int tags, int ms, int rounds)
        {
            main.tbTagNum = tags;
            main.tbTagTime = ms;
            main.tbStatsNum = rounds;
            main.tbStatsTime = 100;
            Shown(form);
            Click(form, "btn_Start");
            var log = Get<RichTextBox>(form, "richTextBox1");
            Assert.True(Pump(() => log.Text.Contains(_RC.GetString("Inventory_End")), 20000));
            return log.Text;
        }

        private static string Counts(int full, int loss)
        {
            return _RC.GetString("Inventory_FullCounts") + " " + full + _RC.GetString("Inventory_Second") + ","
                + _RC.GetString("Inventory_LossCounts") + " " + loss + _RC.GetString("Inventory_Second");
        }

        [Fact]
        public void InventoryCountsATagOncePerAntennaAndItsXlsxExportImportsBack()
        {
            const string epc = "E20000000000000000000001";
            Connect("--tag", epc + ":-:-:1", "--tag", epc + ":-:-:2");
            main.readF.antParam = eAntennaNo._1 | eAntennaNo._2;
            using (var form = new InventoryStats(main))
            {
                Assert.Contains(Counts(1, 0), Rounds(form, 2, 5000, 1));
                string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ToolSlip" + Guid.NewGuid().ToString("N"))).FullName;
                string file = Path.Combine(dir, "InventoryData.xlsx");
                Files.Enqueue(file);
                Click(form, "btn_Export");
                Assert.True(File.Exists(file));
                Files.Enqueue(file);
                Click(form, "btn_Import");
                Assert.Equal("InventoryData.xlsx", Get<Label>(form, "lb_ExcelName").Text);
                Assert.Equal(new[] { 1, 2 }, Get<List<Tag_Model>>(form, "importDataList").Select(t => t.ANT_NUM).OrderBy(a => a));
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void InventoryRoundsThatTimeOutAreCountedOnceAsLosses()
        {
            Connect();
            using (var form = new InventoryStats(main))
            {
                // A round times out at once; the tag read while it is printed must not count it again.
                // A tag read within the round's first millisecond may still complete it, so each of
                // the 3 rounds is counted once, as complete or as a loss.
                string log = Rounds(form, 1, 1, 3);
                Assert.Contains(Enumerable.Range(0, 4).Select(full => Counts(full, 3 - full)), c => log.Contains(c));
            }
        }

        [Fact]
        public void InventoryStatsLoopEndsWithTheForm()
        {
            Connect();
            Func<int> busy = () =>
            {
                int max, avail, io;
                ThreadPool.GetMaxThreads(out max, out io);
                ThreadPool.GetAvailableThreads(out avail, out io);
                return max - avail;
            };
            // AutoRun holds a pool thread while the form is open.
            int before = busy();
            var form = Shown(new InventoryStats(main));
            Assert.True(Pump(() => busy() > before));
            form.Close();
            Assert.True(Pump(() => busy() <= before));
        }

        [Fact]
        public void ABadReaderAddressEndsInTheConnectionFailedLine()
        {
            main = Shown(new SingleMainForm());
            // A serial address without a baud rate, and a TCP address without a port number.
            foreach (string address in new[] { "hello", "127.0.0.1:abc" })
            {
                Get<TextBox>(main, "tb_Address").Text = address;
                Click(main, "btn_Connect");
                Assert.EndsWith(_RC.GetString("Main_ConnectFailed") + address + Environment.NewLine, Get<TextBox>(main.readF, "tb_Log").Text);
            }
            Assert.Null(main.ConnID);
        }

        [Fact]
        public void AConnectionClosingAfterTheWindowIsGoneIsDropped()
        {
            main = Shown(new SingleMainForm());
            // Closing destroys the window handle before the form is disposed.
            typeof(Control).GetMethod("DestroyHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
            Exception error = null;
            var library = new Thread(() =>
            {
                try { main.readF.PortClosing("127.0.0.1:9090"); }
                catch (Exception e) { error = e; }
            });
            library.Start();
            library.Join();
            Assert.Null(error);
        }

        [Fact]
        public void AuthorizeGpiAndGpoSetSendEachAddedEntry()
        {
            Connect();
            using (var form = Shown(new AuthorizeForm(main.ConnID, main.readF)))
            {
                foreach (string v in new[] { "ABCD", "1234" })
                {
                    Get<Control>(form, "txt_GPIData").Text = v;
                    Click(form, "btn_GPIAdd");
                    Get<Control>(form, "txt_GPOData").Text = v;
                    Click(form, "btn_AddGPO");
                }
                // Added entries, sent without a Get first: "2|1,ABCD&2,1234".
                Click(form, "btn_GPISet");
                Click(form, "btn_GPOSet");
                Assert.True(sim.WaitFor("-> 05/3B [0201ABCD021234]"));
                Assert.True(sim.WaitFor("-> 05/3D [0201ABCD021234]"));
            }
        }

        [Fact]
        public void WiFiSearchReadsSecurityAndSignalAndAMixedNetworkJoinsAsWpa2()
        {
            Connect();
            using (var search = Shown(new WiFiSearch(main.ConnID)))
            {
                Click(search, "btn_Search");
                var rows = Get<ListView>(search, "lv_WiFi").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.SubItems[3].Text);
                Assert.Equal(new[] { "-40 dBm WPA2", "-69 dBm WPA" }, rows);
                Assert.Equal(1, Api._ReaderConfig.GetWiFiSwitchState(main.ConnID));
            }
            // WiFiSearch hands a network with several IE lines over as "WPA2/WPA".
            using (var join = Shown(new WiFiConnect(main.ConnID, "SimOffice", "WPA2/WPA")))
            {
                Get<Control>(join, "textBox1").Text = "secret";
                Click(join, "btn_StartUpdate");
                // SSID, then 1 password, 2 authentication (2 = WPA2), 3 encryption.
                Assert.True(sim.WaitFor("-> 01/33 [000953696D4F666669636501000673656372657402020300]"));
            }
            Assert.Equal("SimOffice", Api._ReaderConfig.GetWifiConnectInfo(main.ConnID));
        }
    }
}
