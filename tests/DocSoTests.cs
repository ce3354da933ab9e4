/*
 * Tests for DocSo: reading numbers as Vietnamese words, with and without a decimal part, rounding
 * money amounts, and Roman numerals.
 */
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class DocSoTests
    {
        [Fact]
        public void SoTien_BangChu()
        {
            Assert.Equal("Một triệu hai trăm năm mươi nghìn đồng", DocSo.getDocSo("1250000", "đồng"));
        }

        [Fact]
        public void DocSo_LeMotLam()
        {
            // Three reading rules: "lẻ" when the tens digit is 0, "mốt" for 1 after twenty or
            // more, and "lăm" for 5 after "mười".
            Assert.Equal("Một trăm lẻ năm", DocSo.getDocSo("105"));
            Assert.Equal("Hai mươi mốt", DocSo.getDocSo("21"));
            Assert.Equal("Mười lăm", DocSo.getDocSo("15"));
        }

        [Fact]
        public void DocSo_SoLe_Usd()
        {
            // With "usd", ".5" is read as two digits, "năm mươi". With "đồng", ".05" reads "không
            // năm". Neither result includes the unit word.
            Assert.Equal("Mười hai phẩy năm mươi", DocSo.getDocSo_SoLe("12.5", "usd", "."));
            Assert.Equal("Một phẩy không năm", DocSo.getDocSo_SoLe("1.05", "đồng", "."));
        }

        [Fact]
        public void DocSo_TyVaTrieuTrong()
        {
            Assert.Equal("Một tỷ", DocSo.getDocSo("1000000000"));
            // Zero million and thousand groups are skipped, and the last group reads "không trăm
            // lẻ một".
            Assert.Equal("Hai tỷ không trăm lẻ một", DocSo.getDocSo("2000000001"));
            Assert.Equal("Hai tỷ không trăm lẻ một", DocSo.getDocSo_SoLe("2000000001", "usd", "."));
        }

        [Fact]
        public void LamChanSoTien_TheoDonVi()
        {
            // With unit 100, 1274.5 gives 1300. With the 1000 variant, 12745 gives 13000. A value
            // that is already a multiple stays unchanged: 1200.
            Assert.Equal(1300, DocSo.lamChanSoTien(1274.5, 100));
            Assert.Equal(13000, DocSo.lamChanSoTien_1000(12745));
            Assert.Equal(1200, DocSo.lamChanSoTien_Tren(1200, 100));
        }

        [Fact]
        public void LamChanSoTien_PhanNguyen()
        {
            // Without a unit, 1234.5 gives 1000 and 1999.99 gives 1500, each the largest multiple
            // of 500 not above the input.
            Assert.Equal(1000, DocSo.lamChanSoTien(1234.5));
            Assert.Equal(1500, DocSo.lamChanSoTien(1999.99));
        }

        [Fact]
        public void ChuLaMa_ChuHoa()
        {
            // 4 uses the subtractive Roman form "IV". ChuHoa_TuConSo returns "" for 13.
            Assert.Equal("IV", DocSo.ChuLaMa_TuConSo(4));
            Assert.Equal("", DocSo.ChuHoa_TuConSo(13));
        }
    }
}
