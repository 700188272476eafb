/*
 * Checks two dialogs of the tool against a Simulator that is connected through the main window.
 * The white-list form imports an Excel sheet and loads it into the reader. The upgrade form sends
 * a file on a background worker. Each test gets a connected main window from the constructor, and
 * Dispose tears it all down. Controls are reached by their private field names.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RFID7206.Resource;
using RFIDReaderAPI.MyHelper;
using RFIDReaderTool;
using RFIDReaderTool.APP.UpgradeAPP;
using RFIDReaderTool.APP.WhiteList;
using RFIDReaderTool.Helper;
using Xunit;
using Api = RFIDReaderAPI.RFIDReader;
using static RFIDReader.Tests.Forms;

namespace RFIDReader.Tests
{
    /// <summary>The white list and upgrade dialogs of AppForm, each driving its job against the simulator.</summary>
    public class AppDialogTestsA : IDisposable
    {
        private readonly Simulator sim = new Simulator();
        private readonly SingleMainForm main;

        public AppDialogTestsA()
        {
            // Forms.Connected shows the window and pumps messages until its ConnID equals
            // sim.Conn, so each test starts with a live link.
            main = Connected(sim);
        }

        public void Dispose()
        {
            main.Dispose();
            // The library keeps its connections in static fields, so they are closed here or the
            // next test would find this link still registered.
            Api.CloseAllConnect();
            sim.Dispose();
        }

        [Fact]
        public void WhiteListImportsExcelAndLoadsItIntoTheReader()
        {
            string xlsx = Path.Combine(Path.GetTempPath(), "AppDialogTestsA_whitelist.xlsx");
            var table = new DataTable();
            table.Columns.Add("EmpNo");
            table.Columns.Add("Name");
            table.Rows.Add("E2000001", "Li");
            table.Rows.Add("E2000002", "Wang");
            using (var excel = new ExcelDataTableConverter(xlsx)) excel.DataTableToExcel(table, "Sheet1", true);
            // Without a header row the column names are the first row's values.
            using (var excel = new ExcelDataTableConverter(xlsx)) Assert.Equal("EmpNo", excel.ExcelToDataTable(null, false).Rows[0][0]);
            // A grid exports its empty cells and its new-row placeholder as blank cells.
            using (var grid = new DataGridView())
            using (var excel = new ExcelDataTableConverter(Path.ChangeExtension(xlsx, ".grid.xlsx")))
            {
                grid.Columns.Add("EPC", "EPC");
                grid.Rows.Add((object)null);
                // Rows.Count already counts the new-row placeholder, so with one added row it is 2
                // and the export must report 3.
                Assert.Equal(grid.Rows.Count + 1, excel.ListToExcel(grid, "Sheet1"));
            }
            using (var form = Shown(new WhiteListForm(main)))
            {
                Get<TextBox>(form, "tb_File").Text = xlsx;
                Get<Button>(form, "btn_Import").PerformClick();
                Assert.Equal(2, Get<DataGridView>(form, "dgv_List").Rows.Count);
                Get<Button>(form, "btn_Load").PerformClick();
                // The reader side must receive both numbers in file order before the label shows
                // the loaded text followed by the count 2.
                Assert.True(sim.WaitFor("white list: 2 entries E2000001 E2000002"));
                Assert.Equal(_RC.GetString("WhiteList_Loaded") + 2, Get<Label>(form, "lb_Result").Text);
            }
        }

        [Fact]
        public void SoftUpdateSendsTheFileInPacketsOnAWorker()
        {
            string file = Path.Combine(Path.GetTempPath(), "AppDialogTestsA_baseband.bin");
            // The byte cast wraps at 256, so i = 37 gives 259 and stores 3; the file is 2500 bytes
            // long.
            byte[] data = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(file, data);
            using (var form = Shown(new SoftUpdate(main.ConnID)))
            {
                Get<ComboBox>(form, "cbo_Type").SelectedIndex = 1;
                Get<TextBox>(form, "tb_File").Text = file;
                var start = Get<Button>(form, "btn_Start");
                start.PerformClick();
                // The click only starts the worker, so the button is disabled at once; the wait
                // pumps messages so completion can re-enable it within 30 s.
                Assert.False(start.Enabled);
                Assert.True(Simulator.Until(() => { Application.DoEvents(); return start.Enabled; }, 30000));
                Assert.Equal(_RC.GetString("Upgrade_Success"), Get<Label>(form, "lb_Result").Text);
                Assert.Equal(3, Get<ProgressBar>(form, "progressBar1").Value);
                // The simulator must report all 2500 bytes with the same CRC16 the library helper
                // computes here.
                Assert.True(sim.WaitFor("upgrade 4_01 received: 2500 bytes, CRC " + MyString.ByteToString(Helper_Protocol.CRC16_8005(data, data.Length))));
            }
        }
    }
}
