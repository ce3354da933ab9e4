/*
 * Tests for the KyTu text helpers: key lookup in "key:value;" strings, placeholder filling, text
 * between markers, splitting at a separator, width-based line wrapping, barcode check digits and
 * input checks, plus MyValidation and Array_SOLNONEX.tonTai.
 */
using System.Collections;
using System.Drawing;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class KyTuTests
    {
        [Fact]
        public void TimGiaTri_TheoKhoa()
        {
            // Keys must match exactly, so "a" finds none of "au", "age" or "apple".
            Assert.Equal("3", KyTu.timGiaTri_TrongChuoi("au:2;age:3;apple:1", "age"));
            Assert.Equal("", KyTu.timGiaTri_TrongChuoi("au:2;age:3;apple:1", "a"));
        }

        [Fact]
        public void ThayThe_ThamSo_XoaTheConLai()
        {
            // Indexed placeholders are filled and any leftover {…} is removed.
            Assert.Equal("a-b-", KyTu.ThayThe_ThamSo("{0}-{1}-{x}", new string[] { "a", "b" }));
        }

        [Fact]
        public void KyTu2Ben_Mang()
        {
            // Every text between the markers is collected in order. With no marker pair, the
            // result is "".
            Assert.Equal(new string[] { "a", "b" }, KyTu.getKyTu_2Ben_Arr("x{a}y{b}", "{", "}"));
            Assert.Equal("", KyTu.getKyTu_2Ben("xay", "{", "}"));
        }

        [Fact]
        public void TachChuoi_CoVaKhongCoDauCach()
        {
            // True returns the part before the separator and false the part after it. When the
            // separator is absent, true gives "", and the fourth argument set to true returns the
            // whole input.
            Assert.Equal("ab", KyTu.tachChuoi("ab=>cd", "=>", true));
            Assert.Equal("cd", KyTu.tachChuoi("ab=>cd", "=>", false));
            Assert.Equal("", KyTu.tachChuoi("abcd", "=>", true));
            Assert.Equal("abcd", KyTu.tachChuoi("abcd", "=>", false, true));
        }

        [Fact]
        public void GiaTriSauKyTu_NhieuKyTu()
        {
            // The split happens at the first occurrence only, so "a,b,c" keeps "b,c".
            Assert.Equal("b", KyTu.getGiaTri_SauKyTuCuaChuoi("a=>b", "=>"));
            Assert.Equal("b,c", KyTu.getGiaTri_SauKyTuCuaChuoi("a,b,c", ","));
        }

        [Fact]
        public void CatDong_TheoDoRong()
        {
            string cau = "Công ty TNHH Giải Pháp Số Minh Quang xin trân trọng cảm ơn quý khách";
            Font font = new Font(FontFamily.GenericSansSerif, 10);
            // At width 80 with this font, the text wraps into several lines. Each line without its
            // last character stays under 80, every break falls just before a space, and the pieces
            // join back into the exact input.
            ArrayList mang = KyTu.getArr_TheoWidth(cau, 80, font);
            Assert.True(mang.Count > 1);
            string ghep = "";
            foreach (string dong in mang)
            {
                // Dòng được cắt ngay khi vừa chạm độ rộng, tại một dấu cách.
                Assert.True(KyTu.getWidthText(dong.Substring(0, dong.Length - 1), font) < 80);
                ghep += dong;
                Assert.True(ghep.Length == cau.Length || cau[ghep.Length] == ' ');
            }
            Assert.Equal(cau, ghep);
        }

        [Fact]
        public void MaVach_SoKiemTra()
        {
            // The check digit is appended for EAN-13 and EAN-8, with the type name matched
            // case-insensitively. A non-digit or a 6-digit input gives -1.
            Assert.Equal("8934567890120", KyTu.TaoMaVach("893456789012", "ean-13"));
            Assert.Equal("73513537", KyTu.TaoMaVach("7351353", "EAN-8"));
            Assert.Equal(-1, KyTu.SoCuoiMaVach_E_8("73a1353"));
            Assert.Equal(-1, KyTu.SoCuoiMaVach_E_8("735135"));
        }

        [Fact]
        public void KiemTraNhap_Khoa()
        {
            // A key must be non-blank and contain no '=', no space and no accented letter.
            Assert.True(KyTu.checkINPUT_KEY("abc"));
            Assert.False(KyTu.checkINPUT_KEY("a=b"));
            Assert.False(KyTu.checkINPUT_KEY("a b"));
            Assert.False(KyTu.checkINPUT_KEY("ábc"));
            Assert.False(KyTu.checkINPUT_KEY("  "));
        }

        [Fact]
        public void KiemTraNhap_Email()
        {
            // Only a bare address passes. The display-name form is rejected, and null returns
            // false without throwing.
            Assert.True(MyValidation.IsValidEmailAddress("a@b.com"));
            Assert.False(MyValidation.IsValidEmailAddress("Ten <a@b.com>"));
            Assert.False(MyValidation.IsValidEmailAddress(null));
        }

        [Fact]
        public void DauCach_OViTriDau()
        {
            // A leading space fails both key checks. cutSPACE collapses runs of spaces to one but
            // keeps a single leading space.
            string err = "";
            Assert.True(KyTu.isSPACE(" ab"));
            Assert.False(MyValidation.IsPrimaryKey(" MA01", ref err));
            Assert.False(KyTu.checkINPUT_KEY(" ab"));
            Assert.Equal(" a b", KyTu.cutSPACE("  a   b"));
        }

        [Fact]
        public void CheckInputErr_Delete()
        {
            // Text containing "delete" is flagged.
            Assert.True(KyTu.checkInputErr("delete from t"));
        }

        [Fact]
        public void TonTai_TrongMang()
        {
            string[] arr = { "A", "b" };
            // Passing false as the third argument makes the match case-insensitive. The default is
            // case-sensitive.
            Assert.True(Array_SOLNONEX.tonTai(arr, "a", false));
            Assert.False(Array_SOLNONEX.tonTai(arr, "a"));
        }
    }
}
