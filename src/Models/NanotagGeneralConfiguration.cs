using System;
using System.Runtime.InteropServices;

namespace VesperApp.Models
{
    /// <summary>
    /// Packed with no padding, so fields sit back to back; 14 bytes of named fields plus 242
    /// reserved bytes make a 256 byte block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NanotagGeneralConfiguration
    {
        public UInt16 minimum_hw_ver;
        public Byte isMagnetOffEnabled;
        public Byte config_rev;
        public UInt16 battery_capacity;
        public UInt16 reference_year;
        public UInt16 Schedule_type;
        public UInt32 poweron;
        /// <summary>
        /// Marshalling needs each array to hold exactly its SizeConst element count.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public Byte[] res;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Byte[] reserved2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Byte[] reserved3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Byte[] reserved4;
    }

    /// <summary>
    /// Each entry is 8 bytes: time at offset 0, config at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct NanotagScheduleEntry
    {
        [FieldOffset(0)] public UInt32 time;    //Represents Unix time adhering for 1 Hz clock.
        [FieldOffset(4)] public UInt32 config;  //Configuration for this time.
    }
    /// <summary>
    /// Stored as ushort to match the width of Schedule_type.
    /// </summary>
    public enum ScheduleTypes : ushort
    {
        Continues = 0,
        Daily,
        Dated,
        Relative,
    }
    /// <summary>
    /// Stored as uint to match the width of config in a schedule entry.
    /// </summary>
    public enum WorkingConfiguration : uint
    { 
        Off = 0,
        Config1,
        Config2,
    }
}
