using System;

namespace RFIDReaderAPI.MyHelper
{
    /// <summary>
    /// 环形接收缓冲区. Bytes are appended with WriteBuffer, looked at with the indexer and
    /// ReadBuffer (which consume nothing) and consumed with Clear. Not thread-safe: the
    /// connections lock LockReceiveBuffer around every call.
    /// </summary>
    public class RingBufferManager : IDisposable
    {
        private byte[] buffer;
        private int dataStart;
        private int dataCount;

        public RingBufferManager(int size)
        {
            buffer = new byte[size];
        }

        /// <summary>
        /// 缓冲区内的数据长度
        /// </summary>
        public int DataCount
        {
            get { return dataCount; }
        }

        /// <summary>
        /// The byte at index, counted from the oldest byte held.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                if (index < 0 || index >= dataCount)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return buffer[(dataStart + index) % buffer.Length];
            }
        }

        /// <summary>
        /// Copies the oldest count bytes into destination at offset, leaving them in the buffer.
        /// </summary>
        public void ReadBuffer(byte[] destination, int offset, int count)
        {
            if (count > dataCount)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            int first = Math.Min(count, buffer.Length - dataStart);
            Array.Copy(buffer, dataStart, destination, offset, first);
            Array.Copy(buffer, 0, destination, offset + first, count - first);
        }

        /// <summary>
        /// Drops the oldest count bytes (all of them when count is larger).
        /// </summary>
        public void Clear(int count)
        {
            if (count >= dataCount)
            {
                dataStart = 0;
                dataCount = 0;
                return;
            }
            dataStart = (dataStart + count) % buffer.Length;
            dataCount -= count;
        }

        /// <summary>
        /// Appends count bytes of source from offset. The callers wait until there is room.
        /// </summary>
        public void WriteBuffer(byte[] source, int offset, int count)
        {
            if (buffer == null)
            {
                return;
            }
            if (count > buffer.Length - dataCount)
            {
                throw new InvalidOperationException("RingBufferManager overflow");
            }
            int end = (dataStart + dataCount) % buffer.Length;
            int first = Math.Min(count, buffer.Length - end);
            Array.Copy(source, offset, buffer, end, first);
            Array.Copy(source, offset + first, buffer, 0, count - first);
            dataCount += count;
        }

        /// <summary>
        /// Drops the data and the storage; later writes are ignored.
        /// </summary>
        public void Dispose()
        {
            dataStart = 0;
            dataCount = 0;
            buffer = null;
        }
    }
}
