using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class DocSoTests
    {
        [Fact]
        public void DocSo_TyVaTrieuTrong()
        {
            Assert.Equal("Một tỷ", DocSo.getDocSo("1000000000"));
            Assert.Equal("Hai tỷ không trăm lẻ một", DocSo.getDocSo("2000000001"));
            Assert.Equal("Hai tỷ không trăm lẻ một", DocSo.getDocSo_SoLe("2000000001", "usd", "."));
        }

        [Fact]
        public void LamChanSoTien_PhanNguyen()
        {
            Assert.Equal(1000, DocSo.lamChanSoTien(1234.5));
            Assert.Equal(1500, DocSo.lamChanSoTien(1999.99));
        }
    }
}
