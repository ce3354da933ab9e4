/*
 * Tests for the ChuyenDoi conversion helpers: evaluating arithmetic text, day-first date parsing,
 * culture-dependent number parsing, yes/no text, tab-separated tables, named placeholders, null
 * checks and unit conversion. Cases that depend on culture run inside a using block of VanHoa
 * given a culture name.
 */
using System;
using System.Data;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class ChuyenDoiTests
    {
        [Fact]
        public void PhepTinh_TuChuoi()
        {
            // Precedence is honoured: 3*79=237, plus 2 gives 239, whereas left-to-right evaluation
            // would give 395. Malformed text yields 0 instead of throwing.
            Assert.Equal(239, ChuyenDoi.getPhepTinh_TuChuoi("2+3*79"));
            Assert.Equal(0, ChuyenDoi.getPhepTinh_TuChuoi("2+*"));
        }

        [Fact]
        public void ChuoiThanhNgay()
        {
            // Parsing is day/month/year with an optional time. A dash-separated date gives
            // DateTime.MinValue, year 1.
            Assert.Equal(new DateTime(2007, 6, 30, 10, 11, 12), ChuyenDoi.Convert_Str_ToDate("30/06/2007 10:11:12"));
            Assert.Equal(new DateTime(2007, 6, 30), ChuyenDoi.Convert_Str_ToDate("30/06/2007"));
            Assert.Equal(new DateTime(1, 1, 1), ChuyenDoi.Convert_Str_ToDate("30-06-2007"));
        }

        [Fact]
        public void ChuoiThanhSo_VanHoaViet()
        {
            using (new VanHoa("vi-VN"))
            {
                // Under vi-VN the dot groups thousands and the comma is the decimal mark, so
                // "1.234,5" parses to 1234.5.
                Assert.Equal(1234.5, ChuyenDoi.Convert_Str_To_Doublie("1.234,5"));
                Assert.Equal(-12.5, ChuyenDoi.Convert_Str_To_Doublie("-12,5"));
            }
        }

        [Fact]
        public void CoKhong_ThanhBool()
        {
            Assert.True(ChuyenDoi.getBool_CoKhong("Có", false));
            Assert.False(ChuyenDoi.getBool_CoKhong("Không", true));
            // Text that is neither word returns the supplied default.
            Assert.True(ChuyenDoi.getBool_CoKhong("x", true));
        }

        [Fact]
        public void ChuoiTab_ThanhBang()
        {
            // Rows split on CRLF and cells on tab. The widest row, with 3 cells, sets the column
            // count, so the shorter first row is padded.
            DataTable dt = ChuyenDoi.Conver_StrTab_To_DataTable("a\tb\r\nc\td\te");
            Assert.Equal(3, dt.Columns.Count);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("e", dt.Rows[1][2]);
        }

        [Fact]
        public void FormatString_NhieuThamSo()
        {
            // Each {name} is replaced by the value that follows its name in the pairs. The second
            // argument is returned when the template has no placeholder.
            Assert.Equal("<t>a</t><h>b</h>", ChuyenDoi.formatString_mul("<t>{noidung}</t><h>{hoaDon}</h>", "x", "noidung", "a", "hoaDon", "b"));
            Assert.Equal("x", ChuyenDoi.formatString_mul("khong lenh", "x"));
        }

        [Fact]
        public void IsNullAll()
        {
            Assert.True(ChuyenDoi.IsNULL_ALL(DBNull.Value));
            Assert.True(ChuyenDoi.IsNULL_ALL("NaN"));
            Assert.True(ChuyenDoi.IsNULL_ALL(""));
            Assert.False(ChuyenDoi.IsNULL_ALL(0));
        }

        [Fact]
        public void QuyDoi_SangGB()
        {
            // Both use a factor of 1024 per step: 2048/1024=2, and 2097152/1024/1024=2.
            Assert.Equal(2, ChuyenDoi.quyDoi_MB_TO_GB(2048));
            Assert.Equal(2, ChuyenDoi.quyDoi_KB_TO_GB(2097152));
        }

        [Fact]
        public void GetFloat_TuSoVaChuoi()
        {
            using (new VanHoa(""))
            {
                Assert.Equal(1.5, ChuyenDoi.getFloat(1.5));
                Assert.Equal(3, ChuyenDoi.getFloat(3));
                Assert.Equal(1.5, ChuyenDoi.getFloat("1.5"));
            }
        }
    }
}
