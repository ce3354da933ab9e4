/*
 * Tests the Vietnamese text helpers that build a login name from a full name and validate a
 * primary key.
 */
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class TiengVietTests
    {
        [Fact]
        public void TenDangNhap_TuHoTen()
        {
            // Spaces are removed, including doubled ones, the text is lowercased, and Đ becomes d.
            Assert.Equal("nguyenvanduc", KyTu.boDauCach_ChuyenChuThuong_BoTiengViet("Nguyễn Văn  Đức"));
        }

        [Fact]
        public void MaKhoaChinh_KhongCoDauTiengViet()
        {
            string err = "";
            // On failure the message is written into err.
            Assert.False(MyValidation.IsPrimaryKey("mã", ref err));
            Assert.Equal("Không có chứa dấu tiếng việt", err);
            // The reset matters because err is passed by ref, so the earlier message would
            // otherwise still be there.
            err = "";
            Assert.True(MyValidation.IsPrimaryKey("ma_kh", ref err));
            Assert.Equal("", err);
        }
    }
}
