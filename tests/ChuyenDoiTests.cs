using System.Globalization;
using System.Threading;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class ChuyenDoiTests
    {
        [Fact]
        public void QuyDoi_SangGB()
        {
            Assert.Equal(2, ChuyenDoi.quyDoi_MB_TO_GB(2048));
            Assert.Equal(2, ChuyenDoi.quyDoi_KB_TO_GB(2097152));
        }

        [Fact]
        public void GetFloat_TuSoVaChuoi()
        {
            CultureInfo cu = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(1.5, ChuyenDoi.getFloat(1.5));
                Assert.Equal(3, ChuyenDoi.getFloat(3));
                Assert.Equal(1.5, ChuyenDoi.getFloat("1.5"));
            }
            finally { Thread.CurrentThread.CurrentCulture = cu; }
        }
    }
}
