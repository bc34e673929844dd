/*
 * Prints the native byte layout of a sample general configuration and two schedule entries as
 * dash-separated hex, one struct per line, so the packed form can be checked by eye.
 */
using System;
using System.Runtime.InteropServices;
using VesperApp.Models;

namespace PackTag
{
    internal static class Program
    {
        private static void Print<T>(T value)
        {
            byte[] bytes = new byte[Marshal.SizeOf<T>()];
            IntPtr ptr = Marshal.AllocHGlobal(bytes.Length);
            // The block is freshly allocated, so there is no old content to release before
            // marshalling into it.
            Marshal.StructureToPtr(value, ptr, false);
            Marshal.Copy(ptr, bytes, 0, bytes.Length);
            Marshal.FreeHGlobal(ptr);
            Console.WriteLine(BitConverter.ToString(bytes));
        }

        private static void Main()
        {
            Print(new NanotagGeneralConfiguration
            {
                reference_year = 2026,
                Schedule_type = (UInt16)ScheduleTypes.Daily,
                res = new Byte[50],
                reserved2 = new Byte[64],
                reserved3 = new Byte[64],
                reserved4 = new Byte[64],
            });
            Print(new NanotagScheduleEntry { config = (UInt32)WorkingConfiguration.Config1 });
            // 8 * 3600 is 28800; the entry before this one leaves time at zero.
            Print(new NanotagScheduleEntry { time = 8 * 3600, config = (UInt32)WorkingConfiguration.Off });
        }
    }
}
