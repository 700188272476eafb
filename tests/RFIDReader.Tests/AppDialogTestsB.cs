/*
 * Tests three dialogs opened from a connected main window, each against its own simulator process
 * on a free loopback port. Each test starts a Simulator and a SingleMainForm, sets the dialog's
 * controls by private field name through the Forms helpers, and then checks either the dialog's
 * output text or reader settings read back through the library. The library keeps connections in
 * static fields, so they must not leak from one test into the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderTool;
using RFIDReaderTool.APP.Frequency;
using RFIDReaderTool.APP.Tool;
using Xunit;
using Api = RFIDReaderAPI.RFIDReader;
using static RFIDReader.Tests.Forms;

namespace RFIDReader.Tests
{
    /// <summary>The PSAM, minimum power and frequency dialogs of AppForm, each driving its job against the simulator.</summary>
    public class AppDialogTestsB : IDisposable
    {
        /// <summary>
        /// xUnit creates and disposes one instance of this class per test, so every connection a
        /// test opened is closed before the next test connects.
        /// </summary>
        public void Dispose()
        {
            Api.CloseAllConnect();
        }

        [Fact]
        public void PsamResetsTheSlotAndExchangesAnApdu()
        {
            using (var sim = new Simulator())
            using (var main = Connected(sim))
            using (var form = Shown(new PSAMTestTool(main)))
            {
                Get<ComboBox>(form, "cb_Slot").SelectedIndex = 1;
                Get<Button>(form, "btn_Reset").PerformClick();
                Get<TextBox>(form, "tb_APDU").Text = "00A40000 02 3F00";
                Get<Button>(form, "btn_Send").PerformClick();
                string[] lines = Get<TextBox>(form, "tb_Result").Lines;
                // The first result line holds the reply to the reset and the second the reply to
                // the APDU. Only the end of each line is compared, so whatever the form writes
                // before the last ": " does not matter.
                Assert.EndsWith(": 3B 00 01", lines[0]);
                Assert.EndsWith(": 02 3F 00 90 00", lines[1]);
            }
        }

        [Fact]
        public void PowerRampReportsTheLowestPowerThatReadsATagAndRestoresThePower()
        {
            string tags = Path.Combine(Path.GetTempPath(), "AppDialogTestsB_tags.txt");
            // Both tags are on antenna 1 with protocol 6C, and "-" keeps the default TID and USER.
            // Tag 1 answers from 12 dBm and tag 2 from 20 dBm, so a ramp starting at 8 must report
            // 12, the lowest power at which any tag answers.
            File.WriteAllText(tags, "E20000000000000000000001 - - 1 6C 12\nE20000000000000000000002 - - 1 6C 20\n");
            // The arguments replace those of the default constructor, so the free port has to be
            // given here along with the tag file.
            using (var sim = new Simulator("--tcp", "127.0.0.1:" + Simulator.FreePort(), "--tags", tags))
            using (var main = Connected(sim))
            {
                // This dialog is not in a using block because it is closed explicitly at the end,
                // and the test checks what closing it does to the connection's log target.
                var form = Shown(new PowerRampTool(main));
                // While the dialog is open, the connection reports to the dialog instead of to the
                // main window's read page.
                Assert.Same(form, Api.DIC_CONNECT[sim.Conn].log);
                Get<TextBox>(form, "tb_Start").Text = "8";
                Get<Button>(form, "btn_Start").PerformClick();
                var result = Get<Label>(form, "lb_Result");
                // The ramp runs while messages are pumped on this thread every 20 ms, for up to 20
                // s, until the result label gets any text.
                Assert.True(Simulator.Until(() => { Application.DoEvents(); return result.Text != ""; }, 20000));
                Assert.Equal(_RC.GetString("PowerRamp_Result") + "12 dBm", result.Text);
                // Once the ramp has finished, all four antenna powers read back from the reader as
                // 30.
                Assert.Equal(new[] { 30, 30, 30, 30 }, Api._RFIDConfig.GetANTPowerParam(sim.Conn, "").Values);
                form.Close();
                // Closing the dialog hands the connection's log target back to the read page.
                Assert.Same(main.readF, Api.DIC_CONNECT[sim.Conn].log);
            }
        }

        [Fact]
        public void FrequencyToolSetsRegionAndChannelsAndOpensWithThem()
        {
            using (var sim = new Simulator())
            using (var main = Connected(sim))
            {
                using (var form = Shown(new FrequencyTool(main)))
                {
                    Get<ComboBox>(form, "cb_Region").SelectedIndex = 3;
                    Get<CheckBox>(form, "cb_Auto").Checked = false;
                    Get<CheckedListBox>(form, "clb_Freq").SetItemChecked(1, true);
                    Get<CheckedListBox>(form, "clb_Freq").SetItemChecked(5, true);
                    Get<Button>(form, "btn_Set").PerformClick();
                    Assert.Equal(_RC.GetString("Main_Success"), Get<Label>(form, "lb_Status").Text);
                }
                // A new form has to show the same region, manual mode and channels 1 and 5 as soon
                // as it opens, so the settings are checked through what the form reads, not
                // through the first form's state.
                using (var form = Shown(new FrequencyTool(main)))
                {
                    Assert.Equal(3, Get<ComboBox>(form, "cb_Region").SelectedIndex);
                    Assert.False(Get<CheckBox>(form, "cb_Auto").Checked);
                    Assert.Equal(new[] { 1, 5 }, Get<CheckedListBox>(form, "clb_Freq").CheckedIndices.Cast<int>());
                }
            }
        }
    }
}
