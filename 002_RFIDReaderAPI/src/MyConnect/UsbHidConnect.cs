using HidSharp;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// Raised for each input report read from a HID reader; the args hold the report without its ID.
    /// </summary>
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs e);

    /// <summary>
    /// USB HID link to a reader, through the HidSharp package (Windows, Linux hidraw, macOS).
    ///
    /// Report framing of this generic HID reader:
    /// - Host to reader: the AA frame is cut into chunks of (output report length - 1) bytes and
    ///   each chunk goes out as one output report [report ID 0x00][chunk]; the last one is padded
    ///   with 0x00 to the full report length.
    /// - Reader to host: input reports [report ID][bytes ...] carry the AA frames the same way: a
    ///   frame runs on over consecutive reports and only the report holding its last byte is
    ///   padded with 0x00. Everything after the report ID goes into the receive buffer; the
    ///   frame parser skips the padding while it looks for the next 0xAA.
    ///
    /// A device is named by its HidSharp DevicePath. Where that path does not hold the USB ids
    /// (Linux "/dev/hidrawN"), "#vid_xxxx&amp;pid_xxxx" is added, as Windows paths have it, so that
    /// RFIDReader.CreateUsbConn can pick the class by the name alone.
    /// </summary>
    public class UsbHidConnect : BaseConnect
    {
        protected HidStream _stream;
        protected int _inReportLen;
        protected int _outReportLen;
        protected string _devicePath;
        protected IntPtr _handle;
        private object sendLock = new object();

        public event DataRecievedEventHandler DataRecieved;

        public UsbHidConnect() { }

        public UsbHidConnect(string devicePath, IntPtr handle)
        {
            _devicePath = devicePath;
            _handle = handle;
            ConnectName = devicePath;
            ConnectType = EnumConnectType.USBHID;
            DataRecieved += OnDataRecieved;
        }

        public static string GetDevicePath(HidDevice device)
        {
            string path = device.DevicePath;
            if (path.IndexOf("vid_", StringComparison.OrdinalIgnoreCase) < 0)
            {
                path += string.Format("#vid_{0:x4}&pid_{1:x4}", device.VendorID, device.ProductID);
            }
            return path;
        }

        /// <summary>
        /// Whether a device present belongs to this class.
        /// </summary>
        protected virtual bool IsOwnDevice(HidDevice device)
        {
            return !CH9329HidConnect.IsCH9329(device);
        }

        public List<string> GetDeviceList()
        {
            List<string> list = new List<string>();
            try
            {
                foreach (HidDevice device in DeviceList.Local.GetHidDevices())
                {
                    if (IsOwnDevice(device))
                    {
                        list.Add(GetDevicePath(device));
                    }
                }
            }
            catch (Exception ex)
            {
                WriteDebugMsg("GetDeviceList Exception:" + ex.Message);
            }
            return list;
        }

        public override bool IsConnected()
        {
            return _stream != null;
        }

        public override bool OpenConnect()
        {
            try
            {
                HidDevice device = DeviceList.Local.GetHidDevices().FirstOrDefault(d => GetDevicePath(d) == _devicePath);
                if (device == null)
                {
                    throw new Exception("no device " + _devicePath);
                }
                _inReportLen = device.GetMaxInputReportLength();
                _outReportLen = device.GetMaxOutputReportLength();
                _stream = device.Open();
                _stream.ReadTimeout = 200;
                StartReceive();
                StartProcess();
                ProcessCallBack();
                return true;
            }
            catch (Exception ex)
            {
                WriteDebugMsg("open USB Exception：" + ex.Message);
            }
            return false;
        }

        public override void CloseConnect()
        {
            try
            {
                receiveBufferManager.Dispose();
                this.IsReConnect = false;
                this.IsStartReceive = false;
                if (_stream != null)
                {
                    _stream.Close();
                    _stream = null;
                }
            }
            catch (Exception ex)
            {
                WriteDebugMsg("UsbHidConnect-CloseConnect() Exception:" + ex.Message);
            }
            Dispose();
        }

        /// <summary>
        /// The output reports that carry one frame.
        /// </summary>
        protected virtual List<byte[]> ToReports(byte[] frame)
        {
            List<byte[]> reports = new List<byte[]>();
            int chunk = _outReportLen - 1;
            for (int offset = 0; offset < frame.Length; offset += chunk)
            {
                byte[] report = new byte[_outReportLen];
                Array.Copy(frame, offset, report, 1, Math.Min(chunk, frame.Length - offset));
                reports.Add(report);
            }
            return reports;
        }

        /// <summary>
        /// The stream bytes one input report carries (its report ID already dropped).
        /// </summary>
        protected virtual byte[] FromReport(byte[] data)
        {
            return data;
        }

        public override bool SendSingleFrame(BaseFrame frame)
        {
            try
            {
                if (_stream != null)
                {
                    byte[] sarray = frame.GetFreamData(false);
                    lock (sendLock)
                    {
                        LastProcessFrame = null;
                        foreach (byte[] report in ToReports(sarray))
                        {
                            _stream.Write(report, 0, report.Length);
                        }
                    }
                    WriteDebugMsg("Send：" + MyString.ByteToString(sarray));
                    return true;
                }
            }
            catch (Exception ex)
            {
                WriteDebugMsg("Send Exception" + ex.Message);
            }
            return false;
        }

        private void OnDataRecieved(object sender, DataRecievedEventArgs e)
        {
            byte[] data = FromReport(e.data);
            if (data.Length == 0)
            {
                return;
            }
            lock (LockReceiveBuffer)
            {
                while (data.Length + receiveBufferManager.DataCount > MAX_BUFFER_LEN)
                {
                    Monitor.Wait(LockReceiveBuffer, 1000);
                }
                receiveBufferManager.WriteBuffer(data, 0, data.Length);
                Monitor.PulseAll(LockReceiveBuffer);
            }
        }

        /// <summary>
        /// Reads input reports and raises DataRecieved for each. When the device goes away the link
        /// is closed and removed, and log.PortClosing is called.
        /// </summary>
        public override void StartReceive()
        {
            new Thread((o) =>
            {
                byte[] report = new byte[_inReportLen];
                while (IsStartReceive)
                {
                    try
                    {
                        int count = _stream.Read(report, 0, report.Length);
                        if (count > 1 && DataRecieved != null)
                        {
                            byte[] received = new byte[count];
                            Array.Copy(report, received, count);
                            DataRecieved(this, new DataRecievedEventArgs(received));
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    catch (Exception ex)
                    {
                        if (!IsStartReceive)
                        {
                            break;
                        }
                        WriteDebugMsg("Exception:" + ex.Message);
                        this.CloseConnect();
                        RFIDReader.CloseConn(this.ConnectName);
                        if (log != null) log.PortClosing(this.ConnectName);
                        break;
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
