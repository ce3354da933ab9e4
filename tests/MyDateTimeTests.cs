/*
 * Tests for MyDateTime, covering week-part labels, minute lists, 12-hour formatting, parsing,
 * month and quarter bounds, inclusive day counts, placeholder formatting, range checks, month
 * changes and date columns, plus the ThangNam month-year type.
 */
using System;
using System.Threading.Tasks;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class MyDateTimeTests
    {
        [Fact]
        public void DauTuanCuoiTuan()
        {
            // The four dates are a consecutive Saturday through Tuesday: Saturday and Sunday give
            // "cuối tuần", Monday gives "đầu tuần", and other days give "".
            Assert.Equal("cuối tuần", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 12)));
            Assert.Equal("cuối tuần", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 13)));
            Assert.Equal("đầu tuần", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 14)));
            Assert.Equal("", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 15)));
        }

        [Fact]
        public void Phut_Tu0Den59()
        {
            // The list holds minutes 0 to 59, each at its own index.
            Assert.Equal(60, MyDateTime.Phut_Arr().Count);
            Assert.Equal(59, MyDateTime.Phut_Arr()[59]);
            Assert.Equal(60, MyDateTime.Phut_Arr_DataTable().Rows.Count);
        }

        [Fact]
        public void GioCoBuoi_BuoiSauPhut()
        {
            // Under the invariant culture, 14:07 is shown in 12-hour form as 02:07 with "chiều",
            // followed by the day/month/year date.
            using (new VanHoa(""))
                Assert.Equal("02:07 chiều 05/03/2026", MyDateTime.gioCo_Buoi(new DateTime(2026, 3, 5, 14, 7, 0)));
        }

        [Fact]
        public void NgayTuChuoi()
        {
            Assert.Equal(new DateTime(2007, 6, 30), MyDateTime.getDateTime_str("30/06/2007"));
            // Text that cannot be parsed gives DateTime.MinValue, year 1.
            Assert.Equal(1, MyDateTime.getDateTime_str("ngay 30").Year);
        }

        [Fact]
        public void DauCuoi_ThangVaQuy()
        {
            // The month end respects leap years, and quarter 1 spans January 1 to March 31.
            Assert.Equal(new DateTime(2008, 2, 29), MyDateTime.getNgay_KetThuc_CuaThang(2, 2008));
            Assert.Equal(new DateTime(2024, 1, 1), MyDateTime.getNgay_BatDau_CuaQuy(1, 2024));
            Assert.Equal(new DateTime(2024, 3, 31), MyDateTime.getNgay_KetThuc_CuaQuy(1, 2024));
        }

        [Fact]
        public void PhepTru_TinhCaHaiDau()
        {
            // Both ends are counted and the time of day is ignored: 30-15=15 days, plus 1 gives
            // 16.
            Assert.Equal(16, MyDateTime.getPhepTru(new DateTime(2007, 6, 15, 6, 0, 0), new DateTime(2007, 6, 30)));
        }

        [Fact]
        public void ThuCuaNgay_DayDu()
        {
            Assert.Equal("thứ bảy", MyDateTime.getThuCuaNgay_DayDu(new DateTime(2026, 12, 12)));
            Assert.Equal("chủ nhật", MyDateTime.getThuCuaNgay_DayDu(new DateTime(2026, 12, 13)));
        }

        [Fact]
        public void ChuyenDinhDang_CacThe()
        {
            // Day and month are zero-padded while the minute is not ("7"). The hour is 24-hour,
            // "14", and {buoi} gives "chiều".
            Assert.Equal("05/03/2026 14h7 chiều", MyDateTime.chuyenDinhDang("{ngay}/{thang}/{nam} {gio}h{phut} {buoi}", new DateTime(2026, 3, 5, 14, 7, 0)));
        }

        [Fact]
        public void NgayNamTrongKhoang_CoVaKhongTronNgay()
        {
            DateTime chieu = new DateTime(2026, 3, 5, 14, 0, 0);
            DateTime tu = new DateTime(2026, 3, 1, 8, 0, 0);
            DateTime den = new DateTime(2026, 3, 5, 8, 0, 0);
            // Without the flag, 14:00 on the end day is after the 8:00 end. With true, only whole
            // days are compared, so it passes, while the day before the start still fails.
            Assert.False(MyDateTime.ngayNamTrongKhoan(chieu, tu, den));
            Assert.True(MyDateTime.ngayNamTrongKhoan(true, chieu, tu, den));
            Assert.False(MyDateTime.ngayNamTrongKhoan(true, tu.AddDays(-1), tu, den));
        }

        [Fact]
        public async Task DoiThang_VaThemCotNgay()
        {
            // Moving January 31 to month 2 clamps the day to the 28th and keeps 9:00. Month 13
            // throws ArgumentOutOfRangeException.
            Assert.Equal(new DateTime(2026, 2, 28, 9, 0, 0), MyDateTime.ChangeDate(new DateTime(2026, 1, 31, 9, 0, 0), "thang", 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => MyDateTime.ChangeDate(new DateTime(2026, 1, 15), "thang", 13));
            System.Data.DataTable dt = new System.Data.DataTable();
            // One column per day is added, named year_month_day with underscores, so the third
            // column is the end day.
            MyDateTime.ThemCot_Ngay_TuNgayDenNgay(dt, new DateTime(2026, 2, 27), new DateTime(2026, 3, 1));
            Assert.Equal("2026_03_01", dt.Columns[2].ColumnName);
            // Từ ngày sau đến ngày: không thêm cột, và không lặp mãi
            Task them = Task.Run(() => MyDateTime.ThemCot_Ngay_TuNgayDenNgay(dt, new DateTime(2026, 3, 9), new DateTime(2026, 3, 5)));
            Assert.Same(them, await Task.WhenAny(them, Task.Delay(10000)));
            Assert.Equal(3, dt.Columns.Count);
        }

        [Fact]
        public void ThangNam_TruocVaSau()
        {
            // The month before month 1 wraps to month 12 of the previous year, and the month after
            // month 12 wraps to month 1 of the next year.
            Assert.Equal("Tháng 12 năm 2019", new ThangNam(1, 2020).ThangNam_Truoc().CauThangNam());
            ThangNam sau = new ThangNam(12, 2020).ThangNam_Sau();
            Assert.Equal(1, sau.Thang);
            Assert.Equal(2021, sau.Nam);
        }
    }
}
