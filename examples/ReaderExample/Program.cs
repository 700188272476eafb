// Example caller of the reader SDK: connects, reads 6C tags for a few seconds, stops, then
// searches for devices on the network address given.
//   ReaderExample.exe IP:PORT|PORT:BAUD [SEARCH_ADDRESS] [SECONDS]
using System;
using System.Net;
using System.Threading;
using RFIDReaderAPI;
using RFIDReaderAPI.Interface;
using RFIDReaderAPI.Models;

namespace ReaderExample
{
    /// <summary>
    /// One instance serves as the tag, device-search and bar-code listener, so every callback below
    /// prints to the console from the same object.
    /// </summary>
    public class Program : IAsynchronousMessage, ISearchDevice, IAsynBarCodeMessage
    {
        public static int Main(string[] args)
        {
            // Exit codes are 2 for a missing address, 1 for a failed connection and 0 after a full
            // run.
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ReaderExample IP:PORT|PORT:BAUD [SEARCH_ADDRESS] [SECONDS]");
                return 2;
            }
            string conn = args[0];
            // The optional third argument is the time in seconds used both for reading and for
            // searching; without it, each lasts 3 seconds.
            int seconds = args.Length > 2 ? int.Parse(args[2]) : 3;
            var me = new Program();
            IPAddress ip;
            bool tcp = IPAddress.TryParse(conn.Substring(0, conn.LastIndexOf(':')), out ip);
            if (!(tcp ? RFIDReader.CreateTcpConn(conn, me, me) : RFIDReader.CreateSerialConn(conn, me, me)))
            {
                Console.WriteLine("cannot connect to " + conn);
                return 1;
            }
            Console.WriteLine("connected to " + conn);
            Console.WriteLine("read start: " + RFIDReader._Tag6C.GetEPC(conn, eAntennaNo._1, eReadType.InventoryAndRead));
            // Tags found during this pause are reported through OutPutTags; Stop then ends the
            // read, and its result is printed.
            Thread.Sleep(seconds * 1000);
            Console.WriteLine("read stop: " + RFIDReader._Tag6C.Stop(conn));
            // The search below uses no reader connection, so the reader is closed first.
            RFIDReader.CloseConn(conn);

            if (args.Length > 1)
            {
                // The library broadcasts its searches to DeviceSearch.BroadcastIP and listens to
                // announcements on port 9091; point both at the address given.
                DeviceSearch.BroadcastIP = IPAddress.Parse(args[1]);
                RFIDReader._DeviceSearch = new DeviceSearch(me, args[1], 9091);
                // Found devices are reported through DeviceInfo until StopSearchDevice ends the
                // search after the same number of seconds.
                RFIDReader.StartSearchDevice(me);
                Thread.Sleep(seconds * 1000);
                RFIDReader.StopSearchDevice();
            }
            return 0;
        }

        public void OutPutTags(Tag_Model tag) { Console.WriteLine("tag " + tag.EPC + " ant " + tag.ANT_NUM + " on " + tag.ReaderName); }
        public void OutPutTagsOver() { Console.WriteLine("read over"); }
        public void DeviceInfo(Device_Model model) { Console.WriteLine("device " + model.IP + ":" + model.ServerPort + " MAC " + model.MAC); }
        public void OutPutBarCode(string barCode) { Console.WriteLine("barcode " + barCode); }
        public void PortConnecting(string connID) { Console.WriteLine("connected: " + connID); }
        public void PortClosing(string connID) { Console.WriteLine("closed: " + connID); }
        public void GPIControlMsg(GPI_Model gpi) { Console.WriteLine("GPI " + gpi.GpiIndex + " state " + gpi.GpiState); }
        public void EventUpload(CallBackEnum type, object param) { Console.WriteLine("event " + type + ": " + param); }
        public void CameraMsg(Camera_Model camera) { Console.WriteLine("camera upload"); }
        public void WriteDebugMsg(string msg) { }
        public void WriteLog(string msg) { }
        public void DebugMsg(string msg) { }
    }
}
