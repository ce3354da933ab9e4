/*
 * Checks that CKDau formats one message four ways, one for each CheDoThongBao mode.
 */
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    /// <summary>
    /// The test changes static state, and xUnit does not run tests in one collection in parallel.
    /// </summary>
    [Collection("CauHinh")]
    public class ThongBaoTests
    {
        [Fact]
        public void CKDau_CacCheDo()
        {
            // The mode is restored in finally, so later tests see the original mode.
            int cu = ThongBao.CheDoThongBao;
            try
            {
                // The index is the mode: 0 keeps the text, 1 uppercases it, 2 strips diacritics,
                // and 3 does both.
                string[] kq = { "Thông báo lỗi", "THÔNG BÁO LỖI", "Thong bao loi", "THONG BAO LOI" };
                for (int i = 0; i < kq.Length; i++)
                {
                    ThongBao.CheDoThongBao = i;
                    Assert.Equal(kq[i], ThongBao.CKDau("Thông báo lỗi"));
                }
            }
            finally { ThongBao.CheDoThongBao = cu; }
        }
    }
}
