using System;
using System.IO;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    // Các lớp cấu hình dùng chung biến tĩnh và thư mục làm việc: không chạy song song.
    [CollectionDefinition("CauHinh", DisableParallelization = true)]
    public class CauHinhCollection { }

    [Collection("CauHinh")]
    public class CauHinhTests : IDisposable
    {
        readonly string thuMuc;
        readonly string thuMucCu = Environment.CurrentDirectory;
        readonly string duongDanCu = Config_COMON.DuongDan;

        public CauHinhTests()
        {
            thuMuc = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(thuMuc, "config"));
            Environment.CurrentDirectory = thuMuc;
            Config_COMON.DuongDan = thuMuc;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = thuMucCu;
            Config_COMON.DuongDan = duongDanCu;
            Directory.Delete(thuMuc, true);
        }

        [Fact]
        public void MayIn_TheoBaoCao()
        {
            ConfigMayInMacDinh.Set("May in A", "HoaDon");
            Assert.Equal("May in A", ConfigMayInMacDinh.Get("HoaDon"));
            Assert.Equal("", ConfigMayInMacDinh.Get("BaoCaoKhac"));
            string f = Path.Combine(thuMuc, "config", "printdefault_BaoCaoKhac.txt");
            Assert.True(File.Exists(f));
            Assert.Equal(0, new FileInfo(f).Length);
        }

        [Fact]
        public void BackUp_LanDauTaoTapTinRong()
        {
            ConfigBackUpDuLieu.GetThongTin();
            string f = Path.Combine(thuMuc, "config", "BackUpDL.txt");
            Assert.True(File.Exists(f));
            Assert.Equal(0, new FileInfo(f).Length);
            ConfigBackUpDuLieu.GetThongTin();
            Assert.Equal("", ConfigBackUpDuLieu.Path1);
            Assert.Equal("", ConfigBackUpDuLieu.Path2);
            Assert.False(ConfigBackUpDuLieu.AuToBackUp);
        }
    }
}
