/*
 * Tests for the configuration classes, which save settings to text files in a config folder and
 * read them back. Each test gets a new random temp folder containing config. The constructor
 * points both the process working directory and Config_COMON.DuongDan at that folder, and Dispose
 * restores both and deletes the folder. Because those are process-wide values, the collection
 * turns off parallel runs. Most tests set fields, save, blank the fields, then load and assert, so
 * a pass shows the values came back from disk rather than memory.
 */
using System;
using System.IO;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    // Các lớp cấu hình dùng chung biến tĩnh và thư mục làm việc: không chạy song song.
    [CollectionDefinition("CauHinh", DisableParallelization = true)]
    public class CauHinhCollection { }

    /// <summary>
    /// Joining the non-parallel collection keeps two tests from redirecting the shared working
    /// directory and DuongDan at the same time.
    /// </summary>
    [Collection("CauHinh")]
    public class CauHinhTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance, so each test gets its own folder.
        /// </summary>
        readonly string thuMuc;
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the working
        /// directory before the constructor changes it.
        /// </summary>
        readonly string thuMucCu = Environment.CurrentDirectory;
        /// <summary>
        /// Captured the same way, so Dispose can put back whatever value the static held before
        /// this test.
        /// </summary>
        readonly string duongDanCu = Config_COMON.DuongDan;

        public CauHinhTests()
        {
            // GetRandomFileName only produces a name. CreateDirectory then creates both the temp
            // folder and its config child in one call.
            thuMuc = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(thuMuc, "config"));
            // Both bases are redirected, so a file written relative to either one lands in the
            // temp folder.
            Environment.CurrentDirectory = thuMuc;
            Config_COMON.DuongDan = thuMuc;
        }

        public void Dispose()
        {
            // The working directory is restored before the delete, because the folder cannot be
            // removed while it is still the process's working directory.
            Environment.CurrentDirectory = thuMucCu;
            Config_COMON.DuongDan = duongDanCu;
            // The recursive flag also removes whatever config files the test wrote.
            Directory.Delete(thuMuc, true);
        }

        [Fact]
        public void MayIn_TheoBaoCao()
        {
            // A key that was never set reads as an empty string. As the following asserts show,
            // that read also leaves an empty printdefault_<key>.txt file behind.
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
            // The first read with no file creates an empty BackUpDL.txt. A second read of that
            // empty file yields empty paths and a false auto-backup flag.
            ConfigBackUpDuLieu.GetThongTin();
            string f = Path.Combine(thuMuc, "config", "BackUpDL.txt");
            Assert.True(File.Exists(f));
            Assert.Equal(0, new FileInfo(f).Length);
            ConfigBackUpDuLieu.GetThongTin();
            Assert.Equal("", ConfigBackUpDuLieu.Path1);
            Assert.Equal("", ConfigBackUpDuLieu.Path2);
            Assert.False(ConfigBackUpDuLieu.AuToBackUp);
        }

        [Fact]
        public void LuuRoiDoc_MoiTruong()
        {
            // The values are saved, then overwritten in memory, so the asserts after GetThongTin
            // can only pass if the values were read from the file.
            ConfigBackUpDuLieu.Path1 = "D:\\bk1";
            ConfigBackUpDuLieu.Path2 = "E:\\bk2";
            ConfigBackUpDuLieu.AuToBackUp = true;
            ConfigBackUpDuLieu.SetThongTin();
            ConfigBackUpDuLieu.Path1 = ConfigBackUpDuLieu.Path2 = "";
            ConfigBackUpDuLieu.AuToBackUp = false;
            ConfigBackUpDuLieu.GetThongTin();
            Assert.Equal("D:\\bk1", ConfigBackUpDuLieu.Path1);
            Assert.Equal("E:\\bk2", ConfigBackUpDuLieu.Path2);
            Assert.True(ConfigBackUpDuLieu.AuToBackUp);

            ConfigDuLieuAccess.LaMayChu = true;
            ConfigDuLieuAccess.Path1 = "db.mdb";
            ConfigDuLieuAccess.SetThongTin();
            ConfigDuLieuAccess.LaMayChu = false;
            ConfigDuLieuAccess.Path1 = "";
            ConfigDuLieuAccess.GetThongTin();
            Assert.True(ConfigDuLieuAccess.LaMayChu);
            Assert.Equal("db.mdb", ConfigDuLieuAccess.Path1);

            ConfigChung.Dong1 = "Công ty A";
            ConfigChung.Dong2 = "Đà Nẵng";
            ConfigChung.LinkAnh = "logo.png";
            ConfigChung.CanhChinhAnh = 1;
            ConfigChung.HienThi = true;
            ConfigChung.MauChu = 3;
            // SetThongTin takes a folder while GetThongTin takes none. Passing thuMuc, which also
            // equals DuongDan, lets the read find the written file.
            ConfigChung.SetThongTin(thuMuc);
            ConfigChung.Dong1 = ConfigChung.Dong2 = ConfigChung.LinkAnh = "";
            ConfigChung.CanhChinhAnh = ConfigChung.MauChu = 0;
            ConfigChung.HienThi = false;
            ConfigChung.GetThongTin();
            Assert.Equal("Công ty A", ConfigChung.Dong1);
            Assert.Equal("Đà Nẵng", ConfigChung.Dong2);
            Assert.Equal("logo.png", ConfigChung.LinkAnh);
            Assert.Equal(1, ConfigChung.CanhChinhAnh);
            Assert.True(ConfigChung.HienThi);
            Assert.Equal(3, ConfigChung.MauChu);

            // PathMain is set to the temp folder before saving, alongside the folder argument.
            ConfigDangKySuDung.PathMain = thuMuc;
            ConfigDangKySuDung.Email = "a@b.com";
            ConfigDangKySuDung.KeyCode = "K-1";
            ConfigDangKySuDung.SetThongTin(thuMuc);
            ConfigDangKySuDung.Email = ConfigDangKySuDung.KeyCode = "";
            ConfigDangKySuDung.GetThongTin();
            Assert.Equal("a@b.com", ConfigDangKySuDung.Email);
            Assert.Equal("K-1", ConfigDangKySuDung.KeyCode);

            // This class stores only a single name through a set and get pair.
            ConfigGiaoDien.SetGiaoDien("Xanh");
            Assert.Equal("Xanh", ConfigGiaoDien.GetGiaoDien());

            ConfigGiaoDienHoaDonGTGT.Ten1 = "T1";
            ConfigGiaoDienHoaDonGTGT.Ten2 = "T2";
            ConfigGiaoDienHoaDonGTGT.DuongDanHinhLogo = "logo.png";
            ConfigGiaoDienHoaDonGTGT.DuongDanHinhNenHoaDon = "nen.png";
            ConfigGiaoDienHoaDonGTGT.KyHieuHoaDon = "AA/26E";
            ConfigGiaoDienHoaDonGTGT.MauSoHoaDon = "01GTKT";
            ConfigGiaoDienHoaDonGTGT.SetThongTin(thuMuc);
            ConfigGiaoDienHoaDonGTGT.Ten1 = ConfigGiaoDienHoaDonGTGT.Ten2 = ConfigGiaoDienHoaDonGTGT.DuongDanHinhLogo = "";
            ConfigGiaoDienHoaDonGTGT.DuongDanHinhNenHoaDon = ConfigGiaoDienHoaDonGTGT.KyHieuHoaDon = ConfigGiaoDienHoaDonGTGT.MauSoHoaDon = "";
            ConfigGiaoDienHoaDonGTGT.GetThongTin();
            Assert.Equal("T1", ConfigGiaoDienHoaDonGTGT.Ten1);
            Assert.Equal("T2", ConfigGiaoDienHoaDonGTGT.Ten2);
            Assert.Equal("logo.png", ConfigGiaoDienHoaDonGTGT.DuongDanHinhLogo);
            Assert.Equal("nen.png", ConfigGiaoDienHoaDonGTGT.DuongDanHinhNenHoaDon);
            Assert.Equal("AA/26E", ConfigGiaoDienHoaDonGTGT.KyHieuHoaDon);
            Assert.Equal("01GTKT", ConfigGiaoDienHoaDonGTGT.MauSoHoaDon);

            // LaServer is saved as false and flipped to true before Get, so the false result must
            // come from the file.
            Config_ServerClient.LaServer = false;
            Config_ServerClient.DuongDanFileClient = "\\\\may1\\dl";
            Config_ServerClient.Set();
            Config_ServerClient.LaServer = true;
            Config_ServerClient.DuongDanFileClient = "";
            Config_ServerClient.Get();
            Assert.False(Config_ServerClient.LaServer);
            Assert.Equal("\\\\may1\\dl", Config_ServerClient.DuongDanFileClient);
        }

        [Fact]
        public void GiaoDien_MacDinhKhiChuaCoTapTin()
        {
            // With no file present, the getter falls back to the fixed name "GiaoDienMatDinh",
            // spelled as the code spells it.
            Assert.Equal("GiaoDienMatDinh", ConfigGiaoDien.GetGiaoDien());
        }

        [Fact]
        public void ServerClient_TapTinRongLaServer()
        {
            // An existing but empty file makes Get report server mode. The flag starts at false so
            // the test can see Get change it.
            File.WriteAllText(Path.Combine(thuMuc, "config", "Config_ServerClient.txt"), "");
            Config_ServerClient.LaServer = false;
            Config_ServerClient.Get();
            Assert.True(Config_ServerClient.LaServer);
        }
    }
}
