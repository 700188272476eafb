using HidSharp;

using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// USB HID link to a reader behind a CH9329 serial-to-HID bridge (VID 0x1A86, PID 0xE429);
    /// RFIDReader.CreateUsbConn picks it for device names holding "vid_1a86&amp;pid_e429".
    ///
    /// Report framing of the bridge, both ways: [report ID 0x00][n][n stream bytes][0x00 padding],
    /// with n at most the report length - 2. The AA frames run on over as many reports as they
    /// need; only the n bytes of each report are stream bytes.
    /// </summary>
    public class CH9329HidConnect : UsbHidConnect
    {
        public const int VENDOR_ID = 0x1A86;
        public const int PRODUCT_ID = 0xE429;

        public CH9329HidConnect() { }

        public CH9329HidConnect(string devicePath, IntPtr handle)
            : base(devicePath, handle)
        {
        }

        public static bool IsCH9329(HidDevice device)
        {
            return device.VendorID == VENDOR_ID && device.ProductID == PRODUCT_ID;
        }

        protected override bool IsOwnDevice(HidDevice device)
        {
            return IsCH9329(device);
        }

        protected override List<byte[]> ToReports(byte[] frame)
        {
            List<byte[]> reports = new List<byte[]>();
            int chunk = _outReportLen - 2;
            for (int offset = 0; offset < frame.Length; offset += chunk)
            {
                int n = Math.Min(chunk, frame.Length - offset);
                byte[] report = new byte[_outReportLen];
                report[1] = (byte)n;
                Array.Copy(frame, offset, report, 2, n);
                reports.Add(report);
            }
            return reports;
        }

        /// <summary>
        /// data is the report without its ID: [n][n bytes][padding].
        /// </summary>
        protected override byte[] FromReport(byte[] data)
        {
            int n = Math.Min(data[0], data.Length - 1);
            byte[] bytes = new byte[n];
            Array.Copy(data, 1, bytes, 0, n);
            return bytes;
        }
    }
}
