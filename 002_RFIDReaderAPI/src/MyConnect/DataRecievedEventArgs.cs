/*
 * Wraps received bytes for an event, keeping every byte except the first: a 5-byte input yields 4
 * bytes.
 */
using System;
namespace RFIDReaderAPI.MyConnect
{
    public class DataRecievedEventArgs : EventArgs
    {
        public readonly byte[] data;
        public DataRecievedEventArgs(byte[] newData)
        {
            data = new byte[newData.Length - 1];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = newData[i + 1];
            }
        }
    }
}
