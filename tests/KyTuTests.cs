using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class KyTuTests
    {
        [Fact]
        public void GiaTriSauKyTu_NhieuKyTu()
        {
            Assert.Equal("b", KyTu.getGiaTri_SauKyTuCuaChuoi("a=>b", "=>"));
            Assert.Equal("b,c", KyTu.getGiaTri_SauKyTuCuaChuoi("a,b,c", ","));
        }

        [Fact]
        public void DauCach_OViTriDau()
        {
            string err = "";
            Assert.True(KyTu.isSPACE(" ab"));
            Assert.False(MyValidation.IsPrimaryKey(" MA01", ref err));
            Assert.False(KyTu.checkINPUT_KEY(" ab"));
            Assert.Equal(" a b", KyTu.cutSPACE("  a   b"));
        }

        [Fact]
        public void CheckInputErr_Delete()
        {
            Assert.True(KyTu.checkInputErr("delete from t"));
        }
    }
}
