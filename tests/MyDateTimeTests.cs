using System;
using System.Globalization;
using System.Threading;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class MyDateTimeTests
    {
        [Fact]
        public void DauTuanCuoiTuan()
        {
            Assert.Equal("cuối tuần", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 12)));
            Assert.Equal("cuối tuần", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 13)));
            Assert.Equal("đầu tuần", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 14)));
            Assert.Equal("", MyDateTime.getDauTuanCuoiTuan(new DateTime(2026, 12, 15)));
        }

        [Fact]
        public void Phut_Tu0Den59()
        {
            Assert.Equal(60, MyDateTime.Phut_Arr().Count);
            Assert.Equal(59, MyDateTime.Phut_Arr()[59]);
            Assert.Equal(60, MyDateTime.Phut_Arr_DataTable().Rows.Count);
        }

        [Fact]
        public void GioCoBuoi_BuoiSauPhut()
        {
            CultureInfo cu = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("02:07 chiều 05/03/2026", MyDateTime.gioCo_Buoi(new DateTime(2026, 3, 5, 14, 7, 0)));
            }
            finally { Thread.CurrentThread.CurrentCulture = cu; }
        }
    }
}
