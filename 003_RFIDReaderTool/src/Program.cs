using System;
using System.Windows.Forms;
using RFIDReaderTool.MyForm.Dialog;

namespace RFIDReaderTool
{
    static class Program
    {
        /// <summary>
        /// Opens the main window. The first argument, if any, is a reader address ("ip:port" or
        /// "port:baud") to connect to at once.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Library callbacks and form workers change controls only through Invoke or
            // BeginInvoke; InventoryStats' workers still read its label and box texts.
            Control.CheckForIllegalCrossThreadCalls = false;
            // An exception thrown in a form's handler is shown, and the tool goes on.
            Application.ThreadException += (sender, e) => ShowMessage(e.Exception.Message);
            Application.Run(new SingleMainForm(args.Length > 0 ? args[0] : null));
        }

        public static void ShowMessage(string msg)
        {
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), msg).ShowDialog();
        }

        public static void ShowMessage(string msg, Form owner)
        {
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), msg).ShowDialog(owner);
        }
    }
}
