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
            // Tag and log callbacks arrive on the library's threads and update controls directly.
            Control.CheckForIllegalCrossThreadCalls = false;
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
