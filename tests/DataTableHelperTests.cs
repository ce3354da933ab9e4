/*
 * Tests for DataTableHelper, which filters, aggregates, numbers, reshapes and edits DataTable
 * rows, plus DataSetHelper.SelectDistinct. Tables are built fresh in each test from two helpers: a
 * string-column table from a name list, and a typed five-row group table. Rows are left in the
 * Added state, so the helpers are checked on rows that were never accepted.
 */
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
            // Columns.Add with only a name creates a string column, so every cell here holds text.
            DataTable dt = new DataTable();
            foreach (string c in cot.Split(','))
                dt.Columns.Add(c);
            foreach (object[] d in dong)
                dt.Rows.Add(d);
            return dt;
        }

        // Nhóm và số lượng: (A,1) (A,2) (B,3) (B,4) (B,5)
        static DataTable BangNhom()
        {
            // Typed int and double columns let aggregates and asserts compare real numbers rather
            // than strings.
            DataTable dt = new DataTable();
            dt.Columns.Add("Nhom");
            dt.Columns.Add("SL", typeof(int));
            dt.Columns.Add("Gia", typeof(double));
            foreach (object[] d in new object[][] { new object[] { "A", 1, 10 }, new object[] { "A", 2, 10 }, new object[] { "B", 3, 20 }, new object[] { "B", 4, 20 }, new object[] { "B", 5, 20 } })
                dt.Rows.Add(d);
            return dt;
        }

        [Fact]
        public void DieuKienSQL_CongDon()
        {
            // A value that is blank after trimming, such as " ", adds no clause. The others are
            // joined with AND, and Like wraps the value in % on both sides.
            DataTableHelper h = new DataTableHelper();
            h.Where_SQL_Add("Ma", "A");
            h.Where_SQL_Add("Ma2", " ");
            h.Where_SQL_Like("Ten", "B");
            Assert.Equal("Ma = 'A' AND Ten Like '%B%'", h.KETQUA);
        }

        [Fact]
        public void GiaTriSQL_TheoKieuCot()
        {
            // Strings get an N prefix with the apostrophe doubled. A bool column maps "True" to 1
            // and any other text to 0.
            Assert.Equal("N'O''Brien'", DataTableHelper.taoCauSQL_Value(new DataColumn("Ten", typeof(string)), "O'Brien"));
            Assert.Equal("1", DataTableHelper.taoCauSQL_Value(new DataColumn("Co", typeof(bool)), "True"));
            Assert.Equal("0", DataTableHelper.taoCauSQL_Value(new DataColumn("Co", typeof(bool)), "x"));
        }

        [Fact]
        public void DoWhere_LocVaSapXep()
        {
            // SL > 1 keeps 4 of the 5 rows, and the descending sort puts SL 5 first.
            DataTable kq = DataTableHelper.doWhere(BangNhom(), "SL > 1", "SL DESC");
            Assert.Equal(4, kq.Rows.Count);
            Assert.Equal(5, kq.Rows[0]["SL"]);
        }

        [Fact]
        public void DoWhereIn_BoManhRong()
        {
            // Splitting "1,,4" on commas gives an empty middle piece, which is skipped, so only SL
            // 1 and 4 match: 2 rows.
            Assert.Equal(2, DataTableHelper.doWhere_In(BangNhom(), "SL", "1,,4", ",").Rows.Count);
        }

        [Fact]
        public void DoWhereContain_KhongDauKhongHoa()
        {
            DataTable dt = Bang("Ten", new object[] { "Hà Nội" }, new object[] { "Huế" });
            // With both flags false, diacritics and case are ignored, so "ha noi" matches "Hà Nội"
            // but not "Huế".
            DataTable kq = DataTableHelper.doWhere_Contain(dt, "Ten", "ha noi", false, false);
            Assert.Single(kq.Rows);
            Assert.Equal("Hà Nội", kq.Rows[0]["Ten"]);
        }

        [Fact]
        public void TimDong_VaGiaTri()
        {
            DataTable dt = BangNhom();
            // The first B row, with SL 3, is returned. No match gives null from Find_DataRow,
            // DBNull from FindValue, and null when the table itself is null.
            Assert.Equal(3, DataTableHelper.Find_DataRow(dt, "Nhom", "B")["SL"]);
            Assert.Null(DataTableHelper.Find_DataRow(dt, "Nhom", "C"));
            Assert.Equal(DBNull.Value, DataTableHelper.FindValue(dt, "Nhom='C'", "SL"));
            Assert.Null(DataTableHelper.FindValue(null, "Nhom='C'", "SL"));
        }

        [Fact]
        public void DoWhere_TuNgayDenNgay()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Ngay", typeof(DateTime));
            dt.Rows.Add(new DateTime(2026, 3, 1));
            dt.Rows.Add(new DateTime(2026, 3, 5, 10, 0, 0));
            dt.Rows.Add(new DateTime(2026, 3, 9));
            // Both ends are inclusive, down to the end time of 10:00, so the first two rows count
            // and the row four days later does not.
            DataTable kq = DataTableHelper.doWhere_TuNgayDenNgay(dt, "Ngay", new DateTime(2026, 3, 1), new DateTime(2026, 3, 5, 10, 0, 0));
            Assert.Equal(2, kq.Rows.Count);
        }

        [Fact]
        public void TongDemLonNhat()
        {
            DataTable dt = BangNhom();
            // B sums to 3+4+5=12 and a missing group to 0. The two-column sum adds the products
            // 3*20+4*20+5*20=240, and the final column count shows no helper column is left
            // behind.
            Assert.Equal(12, DataTableHelper.Sum_GiaTri(dt, "Nhom='B'", "SL"));
            Assert.Equal(0, DataTableHelper.Sum_GiaTri(dt, "Nhom='C'", "SL"));
            Assert.Equal(2, DataTableHelper.Count_Value(dt, "", "Nhom='A'"));
            Assert.Equal(5, DataTableHelper.Max_GiaTri(dt, "", "SL"));
            Assert.Equal(240, DataTableHelper.Sum_GiaTri_2Cot(dt, "Nhom='B'", "SL", "Gia"));
            Assert.Equal(3, dt.Columns.Count);
        }

        [Fact]
        public void DemTheoNhom()
        {
            // Groups come out in first-seen order with their row counts in __Count: A has 2, B has
            // 3.
            DataTable kq = DataTableHelper.distinct_Data_Count(BangNhom(), "Nhom");
            Assert.Equal(2, kq.Rows.Count);
            Assert.Equal(2, kq.Rows[0]["__Count"]);
            Assert.Equal(3, kq.Rows[1]["__Count"]);

            // Nhóm có dấu nháy đơn, có dấu cách đầu, và tổng có phần lẻ
            DataTable dt = Bang("Nhom,Ten", new object[] { "O'B", "a" }, new object[] { " X", "b" }, new object[] { " X", "c" });
            // A double column is added after the rows, so the prices are filled cell by cell.
            dt.Columns.Add("Gia", typeof(double));
            dt.Rows[0]["Gia"] = 1.25;
            dt.Rows[1]["Gia"] = 2.5;
            dt.Rows[2]["Gia"] = 0.25;
            // Keys that contain an apostrophe or a leading space are grouped intact, giving counts
            // of 1 and 2.
            DataTable dem = DataTableHelper.Group_Cout(dt, "Nhom", "Ten");
            Assert.Equal(1, dem.Rows[0]["Count"]);
            Assert.Equal(2, dem.Rows[1]["Count"]);
            // The sums keep fractions: 1.25, and 2.5+0.25=2.75 for " X".
            DataTable tong = DataTableHelper.distinct_Data_Sum("Gia", dt, "Nhom");
            Assert.Equal(1.25, tong.Rows[0]["__Sum"]);
            Assert.Equal(2.75, tong.Rows[1]["__Sum"]);
        }

        [Fact]
        public void STT_TheoNhom()
        {
            DataTable dt = BangNhom();
            // Numbering restarts at 1 for each new Nhom value, giving 1,2 for A and 1,2,3 for B.
            DataTableHelper.AddSTT_HasGroup(ref dt, "Nhom");
            int[] stt = { 1, 2, 1, 2, 3 };
            for (int i = 0; i < stt.Length; i++)
                Assert.Equal(stt[i], dt.Rows[i]["STT"]);

            DataTable dw = BangNhom();
            // Only rows whose SL equals "5" are numbered. A second call neither fails on the
            // existing STT column nor moves that row past 1.
            DataTableHelper.AddSTT_HasGroup_Where(ref dw, "Nhom", "SL", "5");
            DataTableHelper.AddSTT_HasGroup_Where(ref dw, "Nhom", "SL", "5");
            Assert.Equal(1, dw.Rows[4]["STT"]);
        }

        [Fact]
        public void STT_DaDungTangDan()
        {
            // Any consecutive run passes whatever its start, such as 5,6,7, while the gap from 2
            // to 4 fails.
            Assert.True(DataTableHelper.STT_DaDungTangDan(Bang("STT", new object[] { 5 }, new object[] { 6 }, new object[] { 7 })));
            Assert.False(DataTableHelper.STT_DaDungTangDan(Bang("STT", new object[] { 1 }, new object[] { 2 }, new object[] { 4 })));
        }

        [Fact]
        public void TaoBang_TuChuoi()
        {
            // Rows split on ';' and cells on ','. The widest row sets 3 columns and the short
            // row's third cell stays DBNull.
            DataTable nhanh = DataTableHelper.Tao_Table_Nhanh("a,b;c,d,e");
            Assert.Equal(3, nhanh.Columns.Count);
            Assert.Equal(DBNull.Value, nhanh.Rows[0][2]);
            // The empty piece between ";;" is dropped and the rest are sorted, so "a" comes first
            // and "c" third. Its STT is a long, 3L.
            DataTable dt = DataTableHelper.chuyenChuoi_ThanhDataTable("c;;a;b", ';', true, true);
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("a", dt.Rows[0]["MoTa"]);
            Assert.Equal("c", dt.Rows[2]["MoTa"]);
            Assert.Equal(3L, dt.Rows[2]["STT"]);
        }

        [Fact]
        public void Lookup_MoTa()
        {
            DataTable goc = Bang("Ma", new object[] { "K1" }, new object[] { "K9" });
            DataTable dm = Bang("Ma,Ten", new object[] { "K1", "Khách một" });
            // A TenKH column is added to the source table and filled from the matching Ma in the
            // lookup table. A code with no match gets "".
            DataTableHelper.Loopkup_DuLieu(goc, dm, "Ma", "TenKH", "Ma", "Ten");
            Assert.Equal("Khách một", goc.Rows[0]["TenKH"]);
            Assert.Equal("", goc.Rows[1]["TenKH"]);
        }

        [Fact]
        public void GopDuLieu_XoaKhoaLap()
        {
            DataTable dt = BangNhom();
            // When consecutive rows repeat Nhom, the repeat has Nhom and the listed Gia column
            // cleared to DBNull while SL keeps its value. The first row of the next group stays
            // filled.
            DataTableHelper.GopDuLieu_GiongNhau(dt, "Nhom", new System.Collections.ArrayList { "Gia" });
            Assert.Equal("A", dt.Rows[0]["Nhom"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["Nhom"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["Gia"]);
            Assert.Equal(2, dt.Rows[1]["SL"]);
            Assert.Equal("B", dt.Rows[2]["Nhom"]);
        }

        [Fact]
        public void ChonKhacNhau_DataSet()
        {
            DataTable dt = Bang("Ten", new object[] { "b" }, new object[] { DBNull.Value }, new object[] { "a" }, new object[] { "b" }, new object[] { DBNull.Value });
            DataSet ds = new DataSet();
            // Five rows collapse to null, "a" and "b", with null sorted first. The result is the
            // same table that is registered in the DataSet under the given name.
            DataTable kq = new DataSetHelper(ref ds).SelectDistinct("KhacNhau", dt, "Ten");
            Assert.Equal(3, kq.Rows.Count);
            Assert.Equal(DBNull.Value, kq.Rows[0]["Ten"]);
            Assert.Same(kq, ds.Tables["KhacNhau"]);
        }

        [Fact]
        public void LocTheoTungTu_HaiTruong_DeuLaChua()
        {
            DataTable dt = Bang("Ten,DiaChi", new object[] { "An", "12 Lê Lợi Huế" }, new object[] { "Binh", "Huế thành phố" }, new object[] { "O'Brien", "Vinh" });
            // No Ten contains "zzz", yet 2 rows match on DiaChi alone, so one matching field is
            // enough in this overload.
            Assert.Equal(2, DataTableHelper.LocTheoTungTu(dt, "Ten", "zzz", "DiaChi", "Huế", false).Rows.Count);
            // A search term containing an apostrophe still matches its one row.
            Assert.Single(DataTableHelper.LocTheoTungTu(dt, "Ten", "O'B", true).Rows);
        }

        [Fact]
        public void RandomData_XaoTronHaiDong()
        {
            DataTable dt = Bang("Ten", new object[] { "a" }, new object[] { "b" });
            // The fixed seed makes the 50 shuffles repeatable. The test only requires that "b"
            // lands first at least once.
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
            // "ha" matches regardless of case and diacritics, excluding "Huế". Each hit gets the
            // "-" prefix and they are joined by ";" with no trailing separator.
            Assert.Equal("-Hà Nội;-Hải Phòng;-Hà Giang", DataTableHelper.GoiYDuLieuTuongTu(dt, "Ten", "ha", ";", "-", 0));
        }

        [Fact]
        public void LocDuLieu_DongMoiThem()
        {
            DataTable dt = Bang("Ten", new object[] { "Hà Nội" }, new object[] { "An" }, new object[] { "Huế" });
            // Starts-with "H" keeps "Hà Nội" and "Huế" in their original order, on rows still in
            // the Added state.
            DataTableHelper.LocDuLieu_Theo_DieuKien(ref dt, "Ten", "H", DataTableHelper.DieuKienLoc.BatDauVoi);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("Huế", dt.Rows[1]["Ten"]);
        }

        [Fact]
        public void XoaRow_LayDongDau_DongMoiThem()
        {
            DataTable dt = Bang("Ten", new object[] { "a" }, new object[] { "b" }, new object[] { "c" }, new object[] { "d" });
            // Only the first row survives, even though none of the rows has been accepted.
            DataTableHelper.XoaRow_LayDongDau(ref dt);
            Assert.Single(dt.Rows);
            Assert.Equal("a", dt.Rows[0]["Ten"]);
        }

        [Fact]
        public void AddSTT_AutoIncre_GiuDuLieu()
        {
            DataTable dt = Bang("Ten", new object[] { "a" }, new object[] { "b" });
            // An STT column is added while existing values stay in place. Rows added afterwards
            // get numbers 2 apart.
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
            // Columns prefixed SYS_ are added: 8:30 gives "S" and 14:00 gives "C", and the hour is
            // stored as the text "14".
            DataTableHelper.DataTime_Add_3Truong_NgayThangNam(ref dt, "Ngay", "");
            Assert.Equal("S", dt.Rows[0]["SYS_Buoi"]);
            Assert.Equal("C", dt.Rows[1]["SYS_Buoi"]);
            Assert.Equal("14", dt.Rows[1]["SYS_Gio"]);
        }

        [Fact]
        public void DoWhereContain_XoaDauCach()
        {
            DataTable dt = Bang("Ten", new object[] { "Nguyen Van A" });
            // The last flag removes spaces before comparing, so "NguyenVan" is found inside
            // "Nguyen Van A" only when it is true.
            Assert.Single(DataTableHelper.doWhere_Contain(dt, "Ten", "NguyenVan", true, true, true).Rows);
            Assert.Empty(DataTableHelper.doWhere_Contain(dt, "Ten", "NguyenVan", true, true, false).Rows);
        }

        [Fact]
        public void ChangeValue_CongThem_TheoMa()
        {
            DataTable dt = Bang("Ma", new object[] { "A01" });
            dt.Columns.Add("SL", typeof(int));
            dt.Rows[0]["SL"] = 2;
            // SL for the matching code rises from 2 to 3. A code containing an apostrophe is
            // matched the same way.
            DataTableHelper.changeValue_CongThem(dt, "Ma", "A01", "SL", 1);
            Assert.Equal(3, dt.Rows[0]["SL"]);
            dt.Rows.Add("O'B", 2);
            DataTableHelper.changeValue_CongThem(dt, "Ma", "O'B", "SL", 1);
            Assert.Equal(3, dt.Rows[1]["SL"]);
        }
    }
}
