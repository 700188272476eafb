/*
 * Converts between marshalable structures and raw byte arrays through a temporary unmanaged buffer
 * sized by Marshal.SizeOf. The buffer is freed in finally even when marshaling throws.
 */
using System;
using System.Runtime.InteropServices;

namespace RFIDReaderAPI.MyHelper
{
    public class Helper_Struct
    {
        public static byte[] StructToBytes(Object structObj)
        {
            int rawsize = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] rawdatas = new byte[rawsize];
                Marshal.Copy(buffer, rawdatas, 0, rawsize);
                return rawdatas;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            int size = Marshal.SizeOf(strcutType);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Copies exactly SizeOf bytes. Extra array bytes are ignored, and a shorter array
                // makes Marshal.Copy throw before any structure is built.
                Marshal.Copy(bytes, 0, buffer, size);
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
