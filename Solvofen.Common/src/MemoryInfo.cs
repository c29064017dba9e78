/*
 * Reports total physical memory in bytes and this process's working set in KB. GetMemoryInfo reads
 * /proc/meminfo when it exists and otherwise calls the Windows GlobalMemoryStatusEx function. It
 * returns a new instance and leaves the instance it is called on unchanged.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Solvofen.Common
{
    /// <summary>
    /// 服务器内存
    /// </summary>
    public class MemoryInfo
    {
        /// <summary>物理内存（字节）</summary>
        public ulong dwTotalPhys;
        /// <summary>当前程序占用的物理内存（KB）</summary>
        public ulong dwCurrentMemorySize;

        [StructLayout(LayoutKind.Sequential)]
        class MEMORYSTATUSEX
        {
            /// <summary>
            /// GlobalMemoryStatusEx requires dwLength to hold the structure size before the call.
            /// </summary>
            public uint dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            public uint dwMemoryLoad;
            public ulong ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile, ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll")]
        static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX buffer);

        /// <summary>读取当前内存信息</summary>
        public MemoryInfo GetMemoryInfo()
        {
            MemoryInfo info = new MemoryInfo();
            if (File.Exists("/proc/meminfo"))
            {
                // MemTotal is given in kB: 8000 kB becomes 8192000 bytes.
                info.dwTotalPhys = ulong.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), @"MemTotal:\s+(\d+)").Groups[1].Value) * 1024;
            }
            else
            {
                MEMORYSTATUSEX status = new MEMORYSTATUSEX();
                GlobalMemoryStatusEx(status);
                info.dwTotalPhys = status.ullTotalPhys;
            }
            // WorkingSet64 is in bytes; dividing by 1024 gives KB.
            info.dwCurrentMemorySize = (ulong)Process.GetCurrentProcess().WorkingSet64 / 1024;
            return info;
        }
    }
}
