using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// The serial port the SDK's serial links use. Mono's SerialPort cannot open a device without
    /// modem lines, such as a pseudo-terminal: it fails setting DTR. On Unix such a device is then
    /// opened as a raw tty through libc, and Open, IsOpen, Read, Write, DiscardInBuffer and Close use
    /// it; baud rate and line settings do not apply there. Read keeps SerialPort's rule: it waits up to
    /// ReadTimeout for at least one byte, else throws TimeoutException.
    /// </summary>
    public class MySerialPort : SerialPort
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const short POLLIN = 1;
        private int _fd = -1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)]
        private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)]
        private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)]
        private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

        public new bool IsOpen
        {
            get { return _fd >= 0 || base.IsOpen; }
        }

        public new void Open()
        {
            try
            {
                base.Open();
            }
            catch (IOException)
            {
                if (Environment.OSVersion.Platform != PlatformID.Unix)
                {
                    throw;
                }
                int fd = open(PortName, O_RDWR | O_NOCTTY);
                if (fd < 0)
                {
                    throw new IOException("open " + PortName + " failed, errno " + Marshal.GetLastWin32Error());
                }
                // termios is handled as an opaque block larger than the C struct.
                byte[] termios = new byte[256];
                if (tcgetattr(fd, termios) == 0)
                {
                    cfmakeraw(termios);
                    tcsetattr(fd, 0, termios);
                }
                _fd = fd;
            }
        }

        public new int Read(byte[] buffer, int offset, int count)
        {
            if (_fd < 0)
            {
                return base.Read(buffer, offset, count);
            }
            // Polled in slices, so that a Close from another thread ends the wait.
            DateTime end = DateTime.Now.AddMilliseconds(ReadTimeout);
            while (_fd >= 0)
            {
                PollFd[] fds = new PollFd[] { new PollFd { fd = _fd, events = POLLIN } };
                int ready = poll(fds, 1, 100);
                if (ready > 0)
                {
                    byte[] data = new byte[count];
                    long n = (long)read(_fd, data, (IntPtr)count);
                    if (n <= 0)
                    {
                        throw new IOException("tty read failed, errno " + Marshal.GetLastWin32Error());
                    }
                    Array.Copy(data, 0, buffer, offset, (int)n);
                    return (int)n;
                }
                if (ready < 0 || (ReadTimeout != InfiniteTimeout && DateTime.Now >= end))
                {
                    break;
                }
            }
            throw new TimeoutException();
        }

        public new void Write(byte[] buffer, int offset, int count)
        {
            if (_fd < 0)
            {
                base.Write(buffer, offset, count);
                return;
            }
            while (count > 0)
            {
                byte[] rest = new byte[count];
                Array.Copy(buffer, offset, rest, 0, count);
                long n = (long)write(_fd, rest, (IntPtr)count);
                if (n <= 0)
                {
                    throw new IOException("tty write failed, errno " + Marshal.GetLastWin32Error());
                }
                offset += (int)n;
                count -= (int)n;
            }
        }

        public new void DiscardInBuffer()
        {
            if (_fd < 0)
            {
                base.DiscardInBuffer();
                return;
            }
            byte[] data = new byte[256];
            PollFd[] fds = new PollFd[] { new PollFd { fd = _fd, events = POLLIN } };
            while (poll(fds, 1, 0) > 0 && (long)read(_fd, data, (IntPtr)data.Length) > 0)
            {
            }
        }

        public new void Close()
        {
            if (_fd >= 0)
            {
                close(_fd);
                _fd = -1;
            }
            base.Close();
        }
    }
}
