/*
 * Each test gets a new simulator and a connected main window from the constructor, because xUnit
 * creates one instance per test. A 50 ms WinForms timer records the text of every modal form and
 * closes it, so tests that raise message boxes keep going and can then assert on the list of
 * texts. Tests set and read controls by private field name, and mostly check a setting by reading
 * it back through a new form or a library call. Dispose tears down the timer, window, connections
 * and process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderTool;
using RFIDReaderTool.APP.Stats;
using RFIDReaderTool.APP.WhiteList;
using RFIDReaderTool.APP.WiFi;
using RFIDReaderTool.MyForm.HidenForm;
using RFIDReaderTool.MyForm.SettingForms;
using RFIDReaderTool.MyForm.SubForm;
using RFIDReaderTool.MyFormTemplet;
using Xunit;
using Api = RFIDReaderAPI.RFIDReader;
using static RFIDReader.Tests.Forms;

namespace RFIDReader.Tests
{
    /// <summary>
    /// The main window connected to the simulator, and the forms it reaches, each doing its job.
    /// Modal message boxes are closed as they open; their texts are kept in Boxes.
    /// </summary>
    public class ToolFormTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the simulator is listening before
        /// Connected is called.
        /// </summary>
        private readonly Simulator sim = new Simulator();
        private readonly SingleMainForm main;
        /// <summary>
        /// Texts are added in the order the boxes close. Tests compare the whole list, so an
        /// unexpected box makes them fail.
        /// </summary>
        private readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// The timer ticks on the UI thread, including inside ShowDialog loops, so it reaches boxes
        /// that block a click handler.
        /// </summary>
        private readonly Timer closer = new Timer { Interval = 50 };

        public ToolFormTests()
        {
            main = Connected(sim);
            closer.Tick += (s, e) =>
            {
                // The forms are copied to a list first, because closing a form changes OpenForms
                // during enumeration.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A ShowBox has its text in a label; Mono's MessageBox paints it from a field.
                    Boxes.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string
                        ?? box.Controls.OfType<Label>().First().Text);
                    box.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            // The timer is stopped first so no tick runs while the window and connections are torn
            // down.
            closer.Dispose();
            main.Dispose();
            Api.CloseAllConnect();
            sim.Dispose();
        }

        /// <summary>
        /// Takes name and value pairs. For example, ("tb_A", "5", "tb_B", "8") sets two controls.
        /// An odd count throws on the last name.
        /// </summary>
        private static void Fill(Form form, params string[] nameValue)
        {
            for (int i = 0; i < nameValue.Length; i += 2) Get<Control>(form, nameValue[i]).Text = nameValue[i + 1];
        }

        private static string[] Texts(Form form, params string[] names)
        {
            return names.Select(n => Get<Control>(form, n).Text).ToArray();
        }

        [Fact]
        public void ReadPageListsTheAntennasTagsUntilStopped()
        {
            var lv = Get<ListView>(main.readF, "lv_Tags");
            Click(main.readF, "btn_Start");
            // The default tag set puts two 6C tags on antenna 1. The test waits until exactly two
            // rows are listed and the first row's third column no longer reads "1".
            Assert.True(Pump(() => lv.Items.Count == 2 && lv.Items[0].SubItems[2].Text != "1"));
            Click(main.readF, "btn_Stop");
            // The EPCs are sorted before comparing, so the order of the rows does not matter.
            Assert.Equal(new[] { "E20000000000000000000001", "E20000000000000000000002" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(e => e));
            // The simulator has to log this exchange once reading is stopped.
            Assert.True(sim.WaitFor("-> 02/FF"));
        }

        [Fact]
        public void InventoryStatsCountsTheTagsOfEachRound()
        {
            var form = Shown(new InventoryStats(main));
            Fill(form, "tb_TagNum", "5", "tb_TagTime", "800", "tb_StatsNum", "2", "tb_StatsTime", "100");
            Click(form, "btn_Start");
            var log = Get<RichTextBox>(form, "richTextBox1");
            // Pumps messages for up to 15 s until the log shows the end text.
            Assert.True(Pump(() => log.Text.Contains(_RC.GetString("Inventory_End")), 15000));
            string round = _RC.GetString("Inventory_Read") + " 2 " + _RC.GetString("Inventory_Tag");
            // The per-round line with the count 2 has to appear exactly twice.
            Assert.Equal(2, Regex.Matches(log.Text, round).Count);
            form.Close();
            // Closing the stats form gives the connection's log target back to the read page.
            Assert.Same(main.readF, Api.DIC_CONNECT[sim.Conn].log);
        }

        [Fact]
        public void AuthorizeFormSetsAndGetsTheAntennaParameters()
        {
            using (var form = Shown(new AuthorizeForm(main.ConnID, main.readF)))
            {
                // A fresh reader has a table too: no "not supported" box.
                Click(form, "btn_AntGet");
                Fill(form, "txt_ANTNum", "8", "txt_MaxPower", "33", "txt_MinPower", "5");
                Click(form, "btn_AntSet");
                // The fields are cleared so that the second Get has to fill them again from the
                // reader.
                Fill(form, "txt_ANTNum", "", "txt_MaxPower", "", "txt_MinPower", "");
                Click(form, "btn_AntGet");
                Assert.Equal(new[] { "8", "33", "5" }, Texts(form, "txt_ANTNum", "txt_MaxPower", "txt_MinPower"));
                // Only the set shows a box. Neither Get raises one.
                Assert.Equal(new[] { "0|OK" }, Boxes);
            }
        }

        [Fact]
        public void AuthorizeFormWritesTheSerialNumberAndAirProtocols()
        {
            using (var form = Shown(new AuthorizeForm(main.ConnID, main.readF)))
            {
                Fill(form, "txt_SN", "SN-0042");
                Click(form, "btn_0010_09_Set");
                var air = Get<CheckedComboBox>(form, "cb_AirIA");
                air.SetItemChecked(0, false);
                air.SetItemChecked(1, true);
                // Leaves item 0 off, items 1 and 3 on, and item 2 unchanged, which is expected to
                // read back as unchecked.
                air.SetItemChecked(3, true);
                Click(form, "buttonS1");
            }
            // A new form reads the serial number as it opens.
            using (var form = Shown(new AuthorizeForm(main.ConnID, main.readF)))
            {
                Assert.Equal("SN-0042", Get<TextBox>(form, "txt_SN").Text);
                Click(form, "btn_AirIAGet");
                var air = Get<CheckedComboBox>(form, "cb_AirIA");
                Assert.Equal(new[] { false, true, false, true }, Enumerable.Range(0, 4).Select(air.GetItemChecked));
            }
            // One OK box for the serial number and one for the air protocols.
            Assert.Equal(new[] { "0|OK", "0|OK" }, Boxes);
        }

        [Fact]
        public void AuthorizeFormListsTheValueOfEachRegisterRead()
        {
            // A command on the simulator's standard input sets register 11 to ABCD, and the test
            // waits for the simulator to acknowledge it.
            sim.Send("reg 11 ABCD");
            Assert.True(sim.WaitFor("reg set"));
            using (var form = Shown(new AuthorizeForm(main.ConnID, main.readF)))
            {
                // A start of 10 and a count of 3 give addresses 10, 11 and 12. Selecting index 1
                // picks address 11, which must show the value set above.
                Fill(form, "tb_0101_48_00", "10", "tb_0101_48_01", "3");
                Click(form, "btn_RegGet");
                var address = Get<ComboBox>(form, "cb_jcqAdd");
                Assert.Equal(new[] { "10", "11", "12" }, address.Items.Cast<string>());
                address.SelectedIndex = 1;
                Assert.Equal("ABCD", Get<TextBox>(form, "tb_Value").Text);
            }
        }

        [Fact]
        public void AuthorizeFormFilterSettingsAskForAuthorization()
        {
            using (var form = Shown(new AuthorizeForm(main.ConnID, main.readF)))
            {
                Fill(form, "tb_0101_5E_00", "3");
                Click(form, "btn_0101_5E");
                Get<ComboBox>(form, "cbo_0101_60_00").SelectedIndex = 1;
                Get<ComboBox>(form, "cbo_0101_60_01").SelectedIndex = 1;
                Click(form, "btn_0101_60_Set");
                // Neither setting was taken.
                Click(form, "btn_0101_5F");
                Click(form, "btn_0101_61_Get");
                Assert.NotEqual("3", Get<TextBox>(form, "tb_0101_5E_00").Text);
                Assert.NotEqual(1, Get<ComboBox>(form, "cbo_0101_60_00").SelectedIndex);
            }
            // The first refusal shows the resource text. The second shows a literal message.
            Assert.Equal(new[] { _RC.GetString("Test_Option_UNAuthed"), "需要授权" }, Boxes);
        }

        [Fact]
        public void WhiteListActionIsReadAndApplied()
        {
            using (var form = Shown(new WriteListSetting(main.ConnID)))
            {
                // A new reader reports these defaults as the form opens.
                Assert.Equal(new[] { "0", "0", "Mode 0", "EPC" }, Texts(form, "txt_RelayNo", "txt_time", "cb_swith", "cb_dataType"));
                Fill(form, "txt_RelayNo", "2", "txt_time", "15", "txt_Relay2No", "3");
                // Index 3 reads back as "Mode 3", cb_dataType index 1 as "TID", and cbo_macthType
                // index 2 as "Type 2".
                Get<ComboBox>(form, "cb_swith").SelectedIndex = 3;
                Get<ComboBox>(form, "cb_dataType").SelectedIndex = 1;
                Get<CheckBox>(form, "cb_macthType").Checked = Get<CheckBox>(form, "cb_Relay2").Checked = true;
                Get<ComboBox>(form, "cbo_macthType").SelectedIndex = 2;
                Click(form, "bnt_Set");
            }
            using (var form = Shown(new WriteListSetting(main.ConnID)))
                Assert.Equal(new[] { "2", "15", "Mode 3", "TID", "Type 2", "3" },
                    Texts(form, "txt_RelayNo", "txt_time", "cb_swith", "cb_dataType", "cbo_macthType", "txt_Relay2No"));
            Assert.Equal(new[] { "OK!" }, Boxes);
        }

        [Fact]
        public void WiFiDetailsQueryAndSetTheWiFiAddress()
        {
            using (var form = Shown(new WiFiDetailInfo(main.ConnID, "SimOffice")))
            {
                Click(form, "btn_StartUpdate");
                // The first query returns an empty SSID and the simulator's address, mask and
                // gateway.
                Assert.Equal(new[] { "", "192.168.1.100", "255.255.255.0", "192.168.1.1" }, Texts(form, "tb_SSID", "tb_ip", "tb_mask", "tb_gateway"));
                Fill(form, "tb_ip", "192.168.1.150", "tb_dns", "9.9.9.9");
                Click(form, "button1");
                // The fields are cleared so the second query has to refill the changed address and
                // DNS.
                Fill(form, "tb_ip", "", "tb_dns", "");
                Click(form, "btn_StartUpdate");
                Assert.Equal(new[] { "192.168.1.150", "9.9.9.9" }, Texts(form, "tb_ip", "tb_dns"));
            }
            Assert.Equal(new[] { _RC.GetString("Main_Success") }, Boxes);
        }

        [Fact]
        public void IPv6SettingsPassToTheNetworkFormWhichSendsThem()
        {
            // Each "&n,value" entry after the DNS adds one IPv6 field. The form shows entries 97,
            // 98, 99 and 100 as address, prefix length, gateway and DNS.
            const string v6 = "2001:0DB8:0000:0000:0000:0000:0000:", dns = "&96,1&97," + v6 + "0001&98,64&99," + v6 + "00FE&100," + v6 + "0053";
            // A return of 0 means the library call succeeded.
            Assert.Equal(0, Api._ReaderConfig.SetReaderNetworkPortParam(main.ConnID, "192.168.1.116", "255.255.255.0", "192.168.1.1", "8.8.8.8" + dns));
            using (var parent = Shown(new ReadSettingForm(main.ConnID)))
            {
                using (var form = Shown(new IPv6SettingForm(main.ConnID, parent)))
                {
                    Assert.Equal(new[] { v6 + "0001", "64", v6 + "00FE", v6 + "0053" }, Texts(form, "tb_ip", "tb_mark", "tb_gateway", "tb_dns"));
                    // The parent form keeps the address as "97," followed by the address, the same
                    // form the entry takes in the parameter string.
                    Assert.Equal("97," + v6 + "0001", Get<string>(parent, "ipv6_ip"));
                    Fill(form, "tb_ip", v6 + "0002");
                    Click(form, "btn_Save_6C");
                }
                // Saving in the IPv6 form updates the parent's field before the parent sends
                // anything.
                Assert.Equal("97," + v6 + "0002", Get<string>(parent, "ipv6_ip"));
                Click(parent, "btn_Set");
            }
            // The replace changes only the address entry that comes before "&98", from 0001 to
            // 0002. Every other entry must read back unchanged.
            Assert.Equal("192.168.1.116|255.255.255.0|192.168.1.1|1,8.8.8.8" + dns.Replace("0001&98", "0002&98"), Api._ReaderConfig.GetReaderNetworkPortParam(main.ConnID));
        }
    }
}
