using System;
using System.Data;
using RenviRex;
using Xunit;

namespace RenviRex.Tests
{
    public class DataTableHelperTests
    {
        // Bảng có các cột tên theo "A,B", mỗi mảng là một dòng mới (chưa AcceptChanges).
        static DataTable Bang(string cot, params object[][] dong)
        {
            DataTable dt = new DataTable();
            foreach (string c in cot.Split(','))
                dt.Columns.Add(c);
            foreach (object[] d in dong)
                dt.Rows.Add(d);
            return dt;
        }

        [Fact]
        public void LocTheoTungTu_HaiTruong_DeuLaChua()
        {
            DataTable dt = Bang("Ten,DiaChi", new object[] { "An", "12 Lê Lợi Huế" }, new object[] { "Binh", "Huế thành phố" });
            Assert.Equal(2, DataTableHelper.LocTheoTungTu(dt, "Ten", "zzz", "DiaChi", "Huế", false).Rows.Count);
        }

        [Fact]
        public void RandomData_XaoTronHaiDong()
        {
            DataTable dt = Bang("Ten", new object[] { "a" }, new object[] { "b" });
            Random rd = new Random(1);
            int doiCho = 0;
            for (int i = 0; i < 50; i++)
                if (DataTableHelper.random_Data(dt, rd).Rows[0]["Ten"].ToString() == "b")
                    doiCho++;
            Assert.True(doiCho > 0);
        }

        [Fact]
        public void GoiYDuLieuTuongTu_NoiBangPhanCach()
        {
            DataTable dt = Bang("Ten", new object[] { "Hà Nội" }, new object[] { "Hải Phòng" }, new object[] { "Hà Giang" }, new object[] { "Huế" });
            Assert.Equal("-Hà Nội;-Hải Phòng;-Hà Giang", DataTableHelper.GoiYDuLieuTuongTu(dt, "Ten", "ha", ";", "-", 0));
        }

        [Fact]
        public void LocDuLieu_DongMoiThem()
        {
            DataTable dt = Bang("Ten", new object[] { "Hà Nội" }, new object[] { "An" }, new object[] { "Huế" });
            DataTableHelper.LocDuLieu_Theo_DieuKien(ref dt, "Ten", "H", DataTableHelper.DieuKienLoc.BatDauVoi);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("Huế", dt.Rows[1]["Ten"]);
        }

        [Fact]
        public void XoaRow_LayDongDau_DongMoiThem()
        {
            DataTable dt = Bang("Ten", new object[] { "a" }, new object[] { "b" }, new object[] { "c" }, new object[] { "d" });
            DataTableHelper.XoaRow_LayDongDau(ref dt);
            Assert.Single(dt.Rows);
            Assert.Equal("a", dt.Rows[0]["Ten"]);
        }

        [Fact]
        public void AddSTT_AutoIncre_GiuDuLieu()
        {
            DataTable dt = Bang("Ten", new object[] { "a" }, new object[] { "b" });
            DataTableHelper.AddSTT_AutoIncre(ref dt, 5, 2);
            Assert.Equal(2, dt.Columns.Count);
            Assert.Equal("b", dt.Rows[1]["Ten"]);
            dt.Rows.Add("c");
            dt.Rows.Add("d");
            Assert.Equal(2, Convert.ToInt32(dt.Rows[3]["STT"]) - Convert.ToInt32(dt.Rows[2]["STT"]));
        }

        [Fact]
        public void NgayThangNam_BuoiSangChieu()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Ngay", typeof(DateTime));
            dt.Rows.Add(new DateTime(2026, 3, 5, 8, 30, 0));
            dt.Rows.Add(new DateTime(2026, 3, 5, 14, 0, 0));
            DataTableHelper.DataTime_Add_3Truong_NgayThangNam(ref dt, "Ngay", "");
            Assert.Equal("S", dt.Rows[0]["SYS_Buoi"]);
            Assert.Equal("C", dt.Rows[1]["SYS_Buoi"]);
            Assert.Equal("14", dt.Rows[1]["SYS_Gio"]);
        }

        [Fact]
        public void DoWhereContain_XoaDauCach()
        {
            DataTable dt = Bang("Ten", new object[] { "Nguyen Van A" });
            Assert.Single(DataTableHelper.doWhere_Contain(dt, "Ten", "NguyenVan", true, true, true).Rows);
            Assert.Empty(DataTableHelper.doWhere_Contain(dt, "Ten", "NguyenVan", true, true, false).Rows);
        }

        [Fact]
        public void ChangeValue_CongThem_TheoMa()
        {
            DataTable dt = Bang("Ma", new object[] { "A01" });
            dt.Columns.Add("SL", typeof(int));
            dt.Rows[0]["SL"] = 2;
            DataTableHelper.changeValue_CongThem(dt, "Ma", "A01", "SL", 1);
            Assert.Equal(3, dt.Rows[0]["SL"]);
        }
    }
}
