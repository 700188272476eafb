using System;

namespace RFIDReaderTool.Win32
{
    public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

    /// <summary>
    /// Each value is a separate bit, so modifiers combine with |; Ctrl | Shift is 6.
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4,
        WindowsKey = 8
    }
    /// <summary>
    /// With no layout attribute, fields map to memory in declaration order; reordering changes the
    /// native layout.
    /// </summary>
    public struct MouseHookStruct
    {
        public POINT Point; //鼠标位置
        public int MouseData; // 三键鼠标的附加数据
        public int Flags;
        public int Time;
        public int ExtraInfo;
    }

    /// <summary>
    /// 键盘Hook请声明结构体：
    /// </summary>
    public struct KeyBoardHookStruct
    {
        public int vkCode; //Specifies a virtual-key code. The code must be a value in the range 1 to 254.
        public int scanCode; // Specifies a hardware scan code for the key.
        public int flags; // Specifies the extended-key flag, event-injected flag, context code, and transition-state flag.This member is specified as follows. An application can use the following values to test the keystroke flags. Testing LLKHF_INJECTED (bit 4) will tell you whether the event was injected.If it was, then testing LLKHF_LOWER_IL_INJECTED (bit 1) will tell you whether or not the event was injected from a process running at lower integrity level.
        public int time; // Specifies the time stamp for this message.
        public int dwExtraInfo; // The value Specifies extra information associated with the message. 
    }

    #region AlphaBlending

    public struct BLENDFUNCTION
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

    /// <summary>
    /// Blue comes first because a 0xAARRGGBB pixel sits in little-endian memory as B, G, R, A.
    /// </summary>
    public struct ARGB
    {
        public byte Blue;
        public byte Green;
        public byte Red;
        public byte Alpha;
    }
    #endregion

    /// <summary>
    /// Backed by uint because 0xFFFFFFFF exceeds int. CLR_HILIGHT shares CLR_DEFAULT's value, so a
    /// switch cannot list both.
    /// </summary>
    public enum ImageListColorFlags : uint
    {
       CLR_NONE = 0xFFFFFFFF,  // Background color is NONE( or transparent)
       CLR_DEFAULT = 0xFF000000,  // Background color is set to the system color( Default )
       CLR_HILIGHT = CLR_DEFAULT,  // This color corresponds to the center color of a highlighted icon
    }
}
