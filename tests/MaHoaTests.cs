/*
 * MD5 returns uppercase hex. EncryptString and DecryptString round-trip with the same password,
 * and decrypting with a different password returns "" instead of throwing.
 */
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class MaHoaTests
    {
        [Fact]
        public void MD5_ChuHoa()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MaHoa.MD5("abc"));
        }

        [Fact]
        public void MaHoa_GiaiMa_TheoMatKhau()
        {
            string ma = MaHoa.EncryptString("Xin chào", "mat khau");
            Assert.NotEqual("Xin chào", ma);
            Assert.Equal("Xin chào", MaHoa.DecryptString(ma, "mat khau"));
            Assert.Equal("", MaHoa.DecryptString(ma, "mat khau khac"));
        }
    }
}
