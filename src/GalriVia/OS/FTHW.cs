using System;
using System.Diagnostics;
using System.Management;

namespace GalriVia.OS
{
    /// <summary> Hardware measurements behind GalriVia.FTHW. </summary>
    public static class FTHW
    {
        /// <summary> Bytes per second read from main memory, measured over a 64 MB buffer. </summary>
        public static long GetReadMemorySpeed()
        {
            long[] buffer = new long[8 * 1024 * 1024];
            for (int i = 0; i < buffer.Length; i += 512) buffer[i] = i;
            long sum = 0;
            Stopwatch watch = Stopwatch.StartNew();
            for (int i = 0; i < buffer.Length; i++) sum += buffer[i];
            watch.Stop();
            GC.KeepAlive(sum);
            double seconds = watch.Elapsed.TotalSeconds;
            if (seconds <= 0) return 0;
            return (long)(buffer.Length * 8L / seconds);
        }

        /// <summary> Processor clock in Hz (highest clock of the first processor), 0 when unknown. </summary>
        public static long GetSpeed()
        {
            try
            {
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("Select MaxClockSpeed from Win32_Processor"))
                {
                    foreach (ManagementObject mo in mos.Get())
                        return Convert.ToInt64(mo["MaxClockSpeed"]) * 1000000L;
                }
            }
            catch
            {
            }
            return 0;
        }
    }
}
