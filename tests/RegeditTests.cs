/*
 * Tests that Regedit writes and reads string values under a fresh key below Software. It also
 * checks that reading a missing value with an initial value returns that value and stores it.
 */
using System;
using Microsoft.Win32;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class RegeditTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own key, so runs do not share values.
        /// </summary>
        readonly string khoa = "RenviRexThu_" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // Passing false means no exception is thrown if the key was never created.
            Registry.LocalMachine.OpenSubKey("Software", true).DeleteSubKeyTree(khoa, false);
        }

        [Fact]
        public void GhiDoc_VaGiaTriKhoiTao()
        {
            Regedit rg = new Regedit("Software", khoa);
            rg.write("Ten", "abc");
            Assert.Equal("abc", rg.read("Ten"));
            Assert.Equal("init", rg.read("ChuaCo", "init"));
            // This read passes no default and still gets "init", which shows the earlier read
            // stored it.
            Assert.Equal("init", rg.read("ChuaCo"));
            Assert.Equal(7, rg.read_Int("So", "7"));
        }
    }
}
