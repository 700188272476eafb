using System.Runtime.InteropServices;

namespace RFIDReaderTool.Win32
{
    /// <summary>
    /// Screen point of the native hook structures (MouseHookStruct.Point).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }
}
