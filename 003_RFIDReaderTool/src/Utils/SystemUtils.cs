/*
 * Builds a machine serial string from hardware identifiers and also describes frames of the
 * calling stack. GetSN joins the first entry of GetMacByNetworkInterface, which reads each
 * adapter's PnpInstanceID from the registry to filter and order adapters, with the first entry of
 * GetCpuID. GetCpuID queries WMI and falls back to running native code when that query throws. If
 * either list is null or empty, GetSN returns null.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace RFIDReaderTool.Utils
{
    public class SystemUtils
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate Int32 __cpuid(ref Int32 s1, ref Int32 s2);

        [DllImport("kernel32.dll")]
        static extern bool VirtualProtect(IntPtr lpAddress, uint dwSize, uint flNewProtect, ref uint lpflOldProtect);

        [DllImport("kernel32.dll")]
        static extern void __cpuidex(Int32[] CPUInfo, Int32 InfoType, Int32 ECXValue);

        //获取网卡的基本信息
        public static NetworkInterface[] NetCardInfo()
        {
            return NetworkInterface.GetAllNetworkInterfaces();
        }

        /// <summary>
        /// 获取Mac
        /// 优先返回 PCI 头上的物理网卡地址
        /// PnpInstanceID 当中, PCI表示网卡，ROOT表示虚拟网卡，USB表示USB网卡等
        /// </summary>
        /// <returns>包含PCI 头的物理地址</returns>
        public static List<string> GetMacByNetworkInterface()
        {
            List<string> macs = new List<string>();
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in interfaces)
            {
                bool isPCIID = false;
                // Adapters without this Connection key are not filtered out; they keep isPCIID
                // false and are added at the end of the list.
                var regPath = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\" + ni.Id + @"\Connection";
                var key = Registry.LocalMachine.OpenSubKey(regPath, false);
                if (key != null)
                {
                    var pnpInstanceID = key.GetValue("PnpInstanceID", "").ToString();
                    // A PnpInstanceID starting with neither PCI nor USB, including the empty
                    // default used when the value is missing, drops the adapter.
                    if (!pnpInstanceID.StartsWith("PCI") && !pnpInstanceID.StartsWith("USB"))
                    {
                        continue;
                    }
                    else
                    {
                        isPCIID = pnpInstanceID.StartsWith("PCI");
                    }
                }
                // An empty physical address string leaves the adapter out of the list.
                var mac = ni.GetPhysicalAddress().ToString();
                if (!string.IsNullOrEmpty(mac))
                {
                    if (isPCIID) //PCI 头的物理网卡优先返回
                    {
                        // Each PCI adapter is inserted at the front, so PCI adapters enumerated as
                        // P1 then P2 plus a USB adapter U give the list P2, P1, U.
                        macs.Insert(0, mac);
                    }
                    else //否则放在后面返回
                    {
                        macs.Add(mac);
                    }
                }
            }
            return macs;
        }

        /// <summary>
        /// 通过CpuId获取硬件信息
        /// </summary>
        /// <returns>返回CpuId</returns>
        public static List<string> GetCpuID() //CPU序列号，受bios影响。
        {
            try
            {
                List<string> result = new List<string>();
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // A null ProcessorId makes ToString throw, which sends control to the fallback
                    // below instead of returning a partial list.
                    string s = mo.Properties["ProcessorId"].Value.ToString();
                    result.Add(s);
                    Console.Write("wmi: {0}", s);
                }
                moc = null;
                mc = null;
                return result;
            }
            catch
            {
                try
                {
                    // Only reached when the WMI query throws; it yields one 16-character string,
                    // eight hex digits from b followed by eight from d. The bytes are x86 code, so
                    // any other process (x64, ARM) gets no CPU ID instead of a crash.
                    if (RuntimeInformation.ProcessArchitecture != Architecture.X86) return null;
                    Int32 b, d, a;
                    byte[] bb = {
                    0x60, 0xB8, 0x01, 0x00, 0x00, 0x00, 0x33, 0xC9, 0x33, 0xD2, 0x0F, 0xA2,
                    0x8B, 0x4D, 0x08, 0x89, 0x11,
                    0x8B, 0x4D, 0x0C,  0x89, 0x01, 0x61, 0xC3
                    };

                    IntPtr code_ptr = GCHandle.Alloc(bb, GCHandleType.Pinned).AddrOfPinnedObject();
                    uint flNewProtect = 0;
                    // The pinned array's memory protection is changed here so that the delegate
                    // built from its address can be called.
                    VirtualProtect(code_ptr, (uint)bb.Length, 0x40, ref flNewProtect);
                    __cpuid cpuid = (__cpuid)Marshal.GetDelegateForFunctionPointer(code_ptr, typeof(__cpuid));
                    b = 0; d = 0;
                    // Only the values written by the last of these calls are used for the result.
                    for (a = 0; a < 100000; a++)
                    {
                        cpuid(ref b, ref d);
                    }
                    // Each value becomes eight upper-case hex digits, so b = 255 and d = 16 give
                    // "000000FF00000010".
                    string s = b.ToString("X8") + d.ToString("X8");
                    Console.WriteLine("asm: {0}", s);
                    return new List<string> { s };
                }
                catch
                {
                    return null;
                }
            }
        }

        //获取序列号依赖系统网卡，cpu硬件标识
        public static string GetSN()
        {
            //返回多个Mac时，可以通过设置网卡顺序来
            //PCI Mac地址默认为第一个,USB网卡默认添加到最后
            List<string> macs = GetMacByNetworkInterface();
            // A serial needs both a MAC and a CPU ID; if either list is missing or empty, no
            // partial serial is returned.
            if (macs == null || macs.Count == 0)
            {
                return null;
            }
            List<string> cpuIds = GetCpuID();
            if (cpuIds == null || cpuIds.Count == 0)
            {
                return null;
            }
            // MAC "AABBCCDDEEFF" and CPU ID "0123456789ABCDEF" give
            // "AABBCCDDEEFF00000123456789ABCDEF", 32 characters.
            string sn = macs[0] + "0000" + cpuIds[0];
            return sn;
        }

        public static string GetMethod()
        {
            // Skipping one frame drops GetMethod itself, so frame 0 describes its caller, with
            // file and line where symbols exist.
            StackTrace ss = new StackTrace(1, true);
            return ss.GetFrame(0).ToString();
        }

        /// <summary>
        /// skip counts frames above the caller: 0 gives the caller, 1 the caller's caller.
        /// </summary>
        public static string GetMethod(int skip)
        {
            StackTrace ss = new StackTrace(1, true);
            return ss.GetFrame(skip).ToString();
        }

        public static string GetMethod(Exception e)
        {
            StackTrace ss = new StackTrace(1, true);
            return ss.GetFrame(0).ToString();
        }
    }
}
