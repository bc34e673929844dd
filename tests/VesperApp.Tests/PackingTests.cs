/*
 * Checks the marshalled layouts of the configuration block and a schedule entry against fixed byte
 * patterns, and that an enum sentinel tracks its member count. Pack returns the packed bytes and
 * also reads the struct back from the same unmanaged block before freeing it, so a test can check
 * both.
 */
using System;
using System.Runtime.InteropServices;
using VesperApp.Models;
using VesperApp.Services;
using Xunit;

namespace VesperApp.Tests
{
    public class PackingTests
    {
        private static byte[] Pack<T>(T value, out T read)
        {
            byte[] bytes = new byte[Marshal.SizeOf<T>()];
            IntPtr ptr = Marshal.AllocHGlobal(bytes.Length);
            Marshal.StructureToPtr(value, ptr, false);
            Marshal.Copy(ptr, bytes, 0, bytes.Length);
            // Reading back has to come before FreeHGlobal, because the struct is rebuilt from that
            // same block.
            read = Marshal.PtrToStructure<T>(ptr);
            Marshal.FreeHGlobal(ptr);
            return bytes;
        }

        private static NanotagGeneralConfiguration Configuration()
        {
            // Each multi-byte field gets distinct ascending bytes, so a field at the wrong offset
            // or in the wrong byte order breaks the expected prefix in the layout test.
            return new NanotagGeneralConfiguration
            {
                minimum_hw_ver = 0x0201,
                isMagnetOffEnabled = 3,
                config_rev = 4,
                battery_capacity = 0x0605,
                reference_year = 0x0807,
                Schedule_type = (UInt16)ScheduleTypes.Relative,
                poweron = 0x0C0B0A09,
                res = new Byte[50],
                reserved2 = new Byte[64],
                reserved3 = new Byte[64],
                reserved4 = new Byte[64],
            };
        }

        [Fact]
        public void GeneralConfigurationPacksIntoItsBlock()
        {
            NanotagGeneralConfiguration config = Configuration();
            // Marking the first byte of each reserved array shows where each one starts: offsets
            // 14, 64, 128 and 192.
            config.res[0] = 0xE1;
            config.reserved2[0] = 0xE2;
            config.reserved3[0] = 0xE3;
            config.reserved4[0] = 0xE4;

            byte[] bytes = Pack(config, out NanotagGeneralConfiguration read);

            Assert.Equal(256, bytes.Length);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 3, 0, 9, 10, 11, 12, 0xE1 }, bytes[0..15]);
            Assert.Equal(new byte[] { 0xE2, 0xE3, 0xE4 }, new[] { bytes[64], bytes[128], bytes[192] });
            Assert.Equal(config.poweron, read.poweron);
            Assert.Equal(config.Schedule_type, read.Schedule_type);
            Assert.Equal(config.reserved4, read.reserved4);
        }

        [Fact]
        public void ScheduleEntryPacksIntoEightBytes()
        {
            NanotagScheduleEntry entry = new NanotagScheduleEntry { time = 0x04030201, config = (UInt32)WorkingConfiguration.Config2 };

            Assert.Equal(new byte[] { 1, 2, 3, 4, 2, 0, 0, 0 }, Pack(entry, out _));
        }

        [Fact]
        public void ReservedArrayOneByteShortIsRefused()
        {
            NanotagGeneralConfiguration config = Configuration();
            // Marshalling refuses a fixed-size array whose length differs from its declared size,
            // so this array makes StructureToPtr throw.
            config.reserved3 = new Byte[63];

            Assert.Throws<ArgumentException>(() => Pack(config, out _));
        }

        [Fact]
        public void TotalMsgsCountsTheCodesAboveIt()
        {
            // GetValues includes TOTAL_MSGS itself, hence the minus one.
            Assert.Equal((int)ErrorTypes.TOTAL_MSGS, Enum.GetValues<ErrorTypes>().Length - 1);
        }
    }
}
