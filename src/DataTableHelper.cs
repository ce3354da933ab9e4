/*
 * Static helpers filter, sort, search, aggregate, number and reshape System.Data.DataTable
 * objects, and one instance builder accumulates WHERE text. Most lookups build DataColumn
 * expression strings from field names and values, then pass them to DataTable.Select,
 * DataView.RowFilter or DataTable.Compute. Quoting goes through KyTu helpers and value conversion
 * through ChuyenDoi. Some methods work on a Copy and return a new table, others change the passed
 * table in place, and the ref overloads may replace the caller's reference with a newly built
 * table. Several methods set Sort or RowFilter on a table's DefaultView; when that table is not a
 * copy, the setting stays on the caller's table after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RenviRex
{
    public class DataTableHelper
    {
        /// <summary>
        /// Holds the WHERE text built by Where_SQL_Add and Where_SQL_Like on this instance.
        /// Conditions keep accumulating for as long as the same instance is reused, and the text
        /// stays empty if every value passed was blank.
        /// </summary>
        public string KETQUA = string.Empty;

        /// <summary>
        /// Default numbering column name used by AddSTT, AddSTT_AutoIncre, the AddSTT_HasGroup
        /// overloads and STT_DanhLaiTangDan whenever no other name is given.
        /// </summary>
        private static string fn_STT = "STT";

        public DataTableHelper()
        {

        }

        /// <summary>
        /// Appends "field = quoted value" to KETQUA, joined to earlier conditions with AND. The
        /// value is trimmed first and a whitespace-only value adds nothing, so optional inputs can
        /// be passed in directly. For example, a blank value followed by "A1" for field Ma leaves
        /// only Ma = plus KyTu.SQL_TaoDauNhay of "A1". A null value throws at Trim.
        /// </summary>
        public void Where_SQL_Add(string tenTruong, string giaTri)
        {
            giaTri = giaTri.Trim();
            if (giaTri == string.Empty)
                return;
            if (KETQUA != string.Empty)
                KETQUA += " AND ";
            KETQUA = KETQUA + tenTruong + " = " + KyTu.SQL_TaoDauNhay(giaTri);
        }

        /// <summary>
        /// Works like Where_SQL_Add, but the trimmed value is wrapped in % on both sides before
        /// quoting, so the Like condition matches the value anywhere in the field.
        /// </summary>
        public void Where_SQL_Like(string tenTruong, string giaTri)
        {
            giaTri = giaTri.Trim();
            if (giaTri == string.Empty)
                return;
            if (KETQUA != string.Empty)
                KETQUA += " AND ";
            KETQUA = KETQUA + tenTruong + " Like " + KyTu.SQL_TaoDauNhay("%" + giaTri + "%");
        }


        /// <summary>
        /// The type's full name, such as System.Int32, goes through KyTu.getSlip with '.' and 1 and
        /// is then lower-cased. The method returns "so" when that text is int32, int64 or double,
        /// "ngay" for datetime and "chu" for anything else, so types like Decimal or Int16 also
        /// give "chu".
        /// </summary>
        public static string getKieuCot(DataColumn cl)
        {
            string kieu = KyTu.getSlip(cl.DataType.ToString(), '.', 1).ToLower();
            if (kieu == "int32" || kieu == "int64" || kieu == "double")
                return "so";
            else if (kieu == "datetime")
                return "ngay";
            else if (kieu == "string")
                return "chu";
            else
                return "chu";
        }

        /// <summary>
        /// Rewrites the listed columns in place with ChuyenDoi.getString_ChuThuong followed by
        /// Trim. Names that are not columns of dt are skipped, so a mixed list does not throw.
        /// </summary>
        public static void chuyenDoi_SangChuThuong(DataTable dt, params string[] cot)
        {
            foreach (DataRow r in dt.Rows)
            {
                foreach (string c in cot)
                {
                    if (dt.Columns.Contains(c))
                        r[c] = ChuyenDoi.getString_ChuThuong(r[c]).Trim();
                }
            }
        }

        /// <summary>
        /// Builds a single GiaTri column with one row per list item, in list order. The foreach
        /// casts every item to string, so a non-string element throws InvalidCastException.
        /// </summary>
        public static DataTable chuyenArayList_ThanhDataTable(System.Collections.ArrayList arr)
        {
            DataTable re = new DataTable();
            re.Columns.Add("GiaTri");
            foreach (string s in arr)
            {
                re.Rows.Add(s);
            }
            return re;
        }

        /// <summary>
        /// Uses the same GiaTri layout as the ArrayList version, but the column is typed string and
        /// exactly empty strings are dropped. Whitespace-only strings are kept as rows.
        /// </summary>
        public static DataTable chuyenChuoi_ThanhDataTable(params string[] gt)
        {
            DataTable re = new DataTable();
            re.Columns.Add("GiaTri", typeof(string));
            foreach (string s in gt)
            {
                if (s != string.Empty)
                    re.Rows.Add(s);
            }
            return re;
        }

        /// <summary>
        /// Splits chuoi on kyTu into a single MoTa column, then numbers the result with an STT
        /// column through AddSTT. With boGiaTriTrong, pieces that are empty after trimming are
        /// skipped, but kept pieces are stored untrimmed. With sapXepMoTa the table is re-sorted
        /// after every added row, so STT follows sorted order. For example, "b;a;;c" with ';',
        /// true, true gives a, b, c numbered 1, 2, 3.
        /// </summary>
        public static DataTable chuyenChuoi_ThanhDataTable(string chuoi, char kyTu, bool boGiaTriTrong, bool sapXepMoTa)
        {
            DataTable re = new DataTable();
            re.Columns.Add("MoTa", typeof(string));
            string[] manhChuoi = chuoi.Split(kyTu);
            foreach (string g in manhChuoi)
            {
                if (boGiaTriTrong && g.Trim() == string.Empty) { }
                else
                {
                    re.Rows.Add(g);
                    if (sapXepMoTa)
                    {
                        // The sort is applied on the view and ToTable returns a new table, so re
                        // is replaced on each pass and the next row is added to the already sorted
                        // copy.
                        DataView dv = re.DefaultView;
                        dv.Sort = "MoTa";
                        re = dv.ToTable();
                    }
                }
            }
            AddSTT(ref re);
            return re;
        }


        /// <summary>
        /// Creates one column per ';'-separated name in listColumn. KyTu.Slip_String with kyTu_Row
        /// then gives the rows, and with kyTu_Cell the cells of each row. Cells fill columns by
        /// position: a row with fewer cells leaves the rest DBNull, while a row with more cells
        /// than columns makes the indexer throw, and that exception is rethrown to the caller.
        /// </summary>
        public static DataTable chuyenChuoi_ThanhDataTable_2Cot(string listColumn, string giaTriSTR, string kyTu_Row, string kyTu_Cell)
        {
            try
            {
                DataTable re = new DataTable();
                foreach (string s in listColumn.Split(';'))
                {
                    re.Columns.Add(s);
                }

                string[] arr1 = KyTu.Slip_String(giaTriSTR, kyTu_Row);
                foreach (string g in arr1)
                {
                    DataRow dr = re.NewRow();
                    string[] arr2 = KyTu.Slip_String(g, kyTu_Cell);
                    int vitri = 0;
                    foreach (string e in arr2)
                    {
                        dr[vitri] = e;
                        vitri++;
                    }
                    re.Rows.Add(dr);
                }
                return re;
            }
            catch (Exception ex)
            { throw ex; }
        }


        /// <summary>
        /// Filters a copy of dt on tenTruong with LIKE. Without timCachTu the whole phrase must
        /// occur. With it, the phrase is split on single spaces and every word must occur, in any
        /// order. For field Ten and "ha noi", split mode gives Ten LIKE '%ha%' and Ten LIKE '%noi%'
        /// joined by AND. An empty word from doubled spaces becomes LIKE '%%'.
        /// </summary>
        public static DataTable LocTheoTungTu(DataTable dt, string tenTruong, string tim, bool timCachTu)
        {
            string[] gocData = tim.Split(' ');
            string where = string.Empty;
            if (!timCachTu)
                where = tenTruong + " LIKE '%" + KyTu.SQLWhere_XuLy(tim) + "%'";
            else
            {
                // Each word contributes a leading "AND ", and the Substring(3) after the loop
                // strips the first one, so the expression starts with the field condition.
                foreach (string g in gocData)
                {
                    where = where + "AND " + tenTruong + " LIKE '%" + KyTu.SQLWhere_XuLy(g) + "%'";
                }
                where = where.Substring(3);
            }

            // Find_DataTable sets the RowFilter on the view of the table it is given, so filtering
            // a copy leaves dt and its DefaultView untouched.
            DataTable re = dt.Copy();
            re = Find_DataTable(re, where);
            return re;
        }

        /// <summary>
        /// Two-field variant. Without timCachTu each phrase is matched whole and either field may
        /// match (OR). In split mode every word of both phrases must match its own field (AND
        /// across all words). A blank phrase contributes nothing in split mode, and if both are
        /// blank the filter stays empty and all rows of the copy are returned.
        /// </summary>
        public static DataTable LocTheoTungTu(DataTable dt, string tenTruong1, string tim1, string tenTruong2, string tim2, bool timCachTu)
        {

            string[] arr1 = tim1.Split(' ');
            string[] arr2 = tim2.Split(' ');     

            string where = string.Empty;
            // The whole-phrase branch passes values through KyTu.BoDauNhayDon, while the per-word
            // branch below uses KyTu.SQLWhere_XuLy.
            if (!timCachTu)
                where = tenTruong1 + " LIKE '%" + KyTu.BoDauNhayDon(tim1) + "%' OR " + tenTruong2 + " LIKE '%" + KyTu.BoDauNhayDon(tim2) + "%'";
            else
            {
                if (tim1 != string.Empty)
                {
                    foreach (string g in arr1)
                    {
                        where = where + "AND " + tenTruong1 + " LIKE '%" + KyTu.SQLWhere_XuLy(g) + "%'";
                    }
                }

                if (tim2 != string.Empty)
                {
                    foreach (string g in arr2)
                    {
                        where = where + "AND " + tenTruong2 + " LIKE '%" + KyTu.SQLWhere_XuLy(g) + "%'";
                    }
                }

                // This check guards Substring(3), which would throw on the empty string left when
                // both phrases were blank.
                if (where != string.Empty)
                    where = where.Substring(3);
            }

            DataTable re = dt.Copy();
            re = Find_DataTable(re, where);
            return re;
        }

        /// <summary>
        /// Adds a string column named tenTruong plus "_KhongDau" if it is missing, then fills it
        /// for every row with TiengViet.BoDau of the source value. A DBNull source is handed over
        /// as the empty string, because DBNull.ToString returns "". Running the method again
        /// overwrites the column with fresh values.
        /// </summary>
        public static void TiengViet_ThemTruong(ref DataTable dt, string tenTruong)
        {
            if (!dt.Columns.Contains(tenTruong + "_KhongDau"))
                dt.Columns.Add(tenTruong + "_KhongDau", typeof(string));
            foreach (DataRow r in dt.Rows)
            {
                r[tenTruong + "_KhongDau"] = TiengViet.BoDau(r[tenTruong].ToString());
            }
        }


        /// <summary>
        /// Returns the truongLayGiaTri value of the first row matching where, or null when dt is
        /// null or nothing matches. doWhere filters a copy, so dt is not changed, and a blank where
        /// gives the first row of the table. The returned value can still be DBNull when the
        /// matching row has no value in that field.
        /// </summary>
        public static object Top_1(DataTable dt, string where, string truongLayGiaTri)
        {
            if (dt == null)
                return null;
            else
            {
                DataTable result = doWhere(dt, where);
                if (result.Rows.Count > 0)
                    return result.Rows[0][truongLayGiaTri];
                else
                    return null;
            }
        }

        /// <summary>
        /// Char-separator overload that forwards to the string version.
        /// </summary>
        public static string chuyenDataTable_ThanhChuoi(DataTable dt, string tenCot, char kyTu, bool boGiaTriTrong)
        {
            return chuyenDataTable_ThanhChuoi(dt, tenCot, kyTu.ToString(), boGiaTriTrong);
        }

        /// <summary>
        /// Joins the trimmed values of tenCot with kyTu and skips empty values. The separator is
        /// appended after each kept value, and the last kyTu.Length characters are cut at the end.
        /// For rows "a", "  ", "b" and "," the result is "a,b". With no non-empty values the result
        /// is the empty string.
        /// </summary>
        public static string chuyenDataTable_ThanhChuoi(DataTable dt, string tenCot, string kyTu, bool boGiaTriTrong)
        {
            string data = string.Empty;
            foreach (DataRow r in dt.Rows)
            {
                string ten = ChuyenDoi.getString_Trim(r[tenCot]);
                if (ten != string.Empty)
                    data = data + ten + kyTu;
            }
            if (data != string.Empty)
                data = data.Substring(0, data.Length - kyTu.Length);
            return data;
        }

        /// <summary>
        /// //distinct dữ liệu
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="truong"></param>
        /// <returns></returns>
        public static DataTable distinctData(DataTable dt, params string[] truong)
        {
            //distinct datatable
            DataTable distinctTable = dt.Copy(); //clone datatable to preserve the original data
            // The view belongs to the copy, so building the distinct table does not disturb dt's
            // own DefaultView. The result holds only the listed columns, with one row per distinct
            // combination.
            DataView dv = distinctTable.DefaultView;
            dv.RowFilter = ""; //it is crucial to make sure that the filter is empty since data will be deleted eventually
            return dv.ToTable(true, truong); //need to explicitly specify the field you want to distinct on
        }

        public static double getValue_Double(DataTable dt, string tenCot)
        {
            if (dt == null || dt.Rows.Count == 0)
                return 0;
            else
                return Convert.ToDouble(dt.Rows[0][tenCot]);
        }

        /// <summary>
        /// Checks that every name in tenCot is a column of dt and throws a plain Exception listing
        /// the missing ones, with cauThongBao appended on a new line. With A and B missing, the
        /// text is " Cột [A], Cột [B]" and then a line " -&gt; " plus cauThongBao. Substring(1)
        /// removes only the leading comma, so one leading space remains. Nothing is thrown when all
        /// columns exist.
        /// </summary>
        public static void CheckCotBatBuoc(DataTable dt, string cauThongBao, params string[] tenCot)
        {
            string cauThongBao_result = string.Empty;
            for (int i = 0; i < tenCot.Length; i++)
            {
                if (!dt.Columns.Contains(tenCot[i]))
                    cauThongBao_result = cauThongBao_result + ", Cột [" + tenCot[i] + "]";
            }

            if (cauThongBao_result != string.Empty)
            {
                cauThongBao_result = cauThongBao_result + "\n -> " + cauThongBao;
                cauThongBao_result = cauThongBao_result.Substring(1);
            }

            if (cauThongBao_result != string.Empty)
                throw new Exception(cauThongBao_result);
        }

        /// <summary>
        /// Adds each missing column with the default string type. Columns already present are left
        /// as they are, whatever their type. The _Ngay, _So and _SoLe variants below differ only in
        /// creating DateTime, Int32 and Double columns.
        /// </summary>
        public static void TaoCotNeuChuaCo(DataTable dt, params string[] tenCot)
        {
            for (int i = 0; i < tenCot.Length; i++)
            {
                if (!dt.Columns.Contains(tenCot[i]))
                {
                    dt.Columns.Add(tenCot[i]);
                }
            }
        }

        public static void TaoCotNeuChuaCo_Ngay(DataTable dt, params string[] tenCot)
        {
            for (int i = 0; i < tenCot.Length; i++)
            {
                if (!dt.Columns.Contains(tenCot[i]))
                {
                    dt.Columns.Add(tenCot[i], typeof(DateTime));
                }
            }
        }

        public static void TaoCotNeuChuaCo_So(DataTable dt, params string[] tenCot)
        {
            for (int i = 0; i < tenCot.Length; i++)
            {
                if (!dt.Columns.Contains(tenCot[i]))
                {
                    dt.Columns.Add(tenCot[i], typeof(int));
                }
            }
        }

        public static void TaoCotNeuChuaCo_SoLe(DataTable dt, params string[] tenCot)
        {
            for (int i = 0; i < tenCot.Length; i++)
            {
                if (!dt.Columns.Contains(tenCot[i]))
                {
                    dt.Columns.Add(tenCot[i], typeof(double));
                }
            }
        }

        /// <summary>
        /// Writes giaTri into the listed columns of every row whose value is DBNull or renders as
        /// an empty string. Names that are not columns are skipped. giaTri must be convertible to
        /// each column's type, or the assignment throws.
        /// </summary>
        public static void KhoiTaoGiaTri_ChoCotNeu_Null(DataTable dt, object giaTri, params string[] tenCot)
        {
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < tenCot.Length; i++)
                {
                    if (dt.Columns.Contains(tenCot[i]))
                    {
                        if (dr[tenCot[i]] == DBNull.Value || dr[tenCot[i]].ToString() == string.Empty)
                            dr[tenCot[i]] = giaTri;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the first row's value, which may be DBNull, or null when dt is null or has no
        /// rows. The _str and _Double wrappers below pass this through ChuyenDoi, so their callers
        /// get a string or a number.
        /// </summary>
        public static object getValue_DongDauTien(DataTable dt, string tenTruong)
        {
            if (dt == null)
                return null;

            if (dt.Rows.Count == 0)
                return null;
            else
                return dt.Rows[0][tenTruong];
        }

        public static string getValue_DongDauTien_str(DataTable dt, string tenTruong)
        {
            return ChuyenDoi.getString(getValue_DongDauTien(dt, tenTruong));
        }

        public static double getValue_DongDauTien_Double(DataTable dt, string tenTruong)
        {
            return ChuyenDoi.getDouble(getValue_DongDauTien(dt, tenTruong));
        }




        /// <summary>
        /// Evaluates a Compute expression such as SUM(Tien) over the rows matching dieuKien. A
        /// DBNull result, as for SUM when no row qualifies, becomes 0. Unlike TinhToan, there is no
        /// null check on dt.
        /// </summary>
        public static double getCompute(DataTable dt, string bieuThuc, string dieuKien)
        {
            object re = dt.Compute(bieuThuc, dieuKien);
            if (re == System.DBNull.Value)
                return 0;
            else
                return Convert.ToDouble(re);
        }

        /// <summary>
        /// Adds up to five untyped string columns named tienToTruong plus Ngay, Thang, Nam, Buoi
        /// and Gio, with the prefix defaulting to SYS_ when empty. They are filled from the date in
        /// tenTruongNgay after ChuyenDoi.getDateTime. Numbers are stored as text without padding,
        /// so a value at 09:15 gives Gio "9" and Buoi "S".
        /// </summary>
        public static void DataTime_Add_3Truong_NgayThangNam(ref DataTable data, string tenTruongNgay, string tienToTruong)
        {
            if (tienToTruong == string.Empty)
                tienToTruong = "SYS_";

            if (!data.Columns.Contains(tienToTruong + "Ngay"))
                data.Columns.Add(tienToTruong + "Ngay");

            if (!data.Columns.Contains(tienToTruong + "Thang"))
                data.Columns.Add(tienToTruong + "Thang");

            if (!data.Columns.Contains(tienToTruong + "Nam"))
                data.Columns.Add(tienToTruong + "Nam");

            if (!data.Columns.Contains(tienToTruong + "Buoi"))
                data.Columns.Add(tienToTruong + "Buoi");

            if (!data.Columns.Contains(tienToTruong + "Gio"))
                data.Columns.Add(tienToTruong + "Gio");

            foreach (DataRow r in data.Rows)
            {
                DateTime ngay = ChuyenDoi.getDateTime(r[tenTruongNgay]);
                r[tienToTruong + "Ngay"] = ngay.Day.ToString();
                r[tienToTruong + "Thang"] = ngay.Month.ToString();
                r[tienToTruong + "Nam"] = ngay.Year.ToString();
                r[tienToTruong + "Gio"] = ngay.Hour.ToString();
                // Hours 0–11 are marked "S" (sáng), and 12–23 are marked "C" (chiều).
                if (ngay.Hour < 12)
                    r[tienToTruong + "Buoi"] = "S";
                else
                    r[tienToTruong + "Buoi"] = "C";
            }
        }

        /// <summary>
        /// Writes MyDateTime.getDateTime_Day_Begin of each row's date into tenTruongMoi, which
        /// defaults to SYS_ plus the source field name. The target column is created without a
        /// type, so the DateTime is stored in string form.
        /// </summary>
        public static void DataTime_Add_Ngay_START(ref DataTable data, string tenTruongNgay, string tenTruongMoi)
        {
            if (tenTruongMoi == string.Empty)
                tenTruongMoi = "SYS_" + tenTruongNgay;
            if (!data.Columns.Contains(tenTruongMoi))
                data.Columns.Add(tenTruongMoi);
            foreach (DataRow r in data.Rows)
            {
                DateTime ngay = MyDateTime.getDateTime_Day_Begin(ChuyenDoi.getDateTime(r[tenTruongNgay]));
                r[tenTruongMoi] = ngay;
            }
        }

        /// <summary>
        /// Same as DataTime_Add_Ngay_START, but it uses getDateTime_Day_End. Both methods default
        /// to the same SYS_ plus field name, so calling both with an empty tenTruongMoi writes into
        /// one column, and the values from the later call remain.
        /// </summary>
        public static void DataTime_Add_Ngay_END(ref DataTable data, string tenTruongNgay, string tenTruongMoi)
        {
            if (tenTruongMoi == string.Empty)
                tenTruongMoi = "SYS_" + tenTruongNgay;
            if (!data.Columns.Contains(tenTruongMoi))
                data.Columns.Add(tenTruongMoi);

            foreach (DataRow r in data.Rows)
            {
                DateTime ngay = MyDateTime.getDateTime_Day_End(ChuyenDoi.getDateTime(r[tenTruongNgay]));
                r[tenTruongMoi] = ngay;
            }
        }



        /// <summary>
        /// Thêm cột STT vào đầu dòng
        /// </summary>
        /// <param name="data"></param>
        /// <param name="tenTruong_STT"></param>
        /// <param name="cot_STT_NamDauTien"></param>
        public static void AddSTT(ref DataTable data, string tenTruong_STT, bool cot_STT_NamDauTien)
        {
            // A null table is ignored. When the column is missing it is created as Int64 and, with
            // cot_STT_NamDauTien, moved to position 0. An existing column keeps its type and
            // position and is only renumbered.
            if (data == null)
                return;
            if (tenTruong_STT == string.Empty)
                tenTruong_STT = fn_STT;
            if (!data.Columns.Contains(tenTruong_STT))
            {
                DataColumn clSTT = new DataColumn(tenTruong_STT, typeof(Int64));
                data.Columns.Add(clSTT);
                if (cot_STT_NamDauTien)
                    data.Columns[tenTruong_STT].SetOrdinal(0);
            }

            // Numbers follow the physical order of data.Rows, not any Sort set on the DefaultView,
            // and start at 1.
            long i = 1;
            foreach (DataRow dr in data.Rows)
            {
                dr[tenTruong_STT] = i++;
            }
        }

        /// <summary>
        /// Uses the default STT column, appended after the existing columns.
        /// </summary>
        public static void AddSTT(ref DataTable data)
        {
            AddSTT(ref data, fn_STT, false);
        }

        public static void AddSTT(ref DataTable data, string tenTruong_STT)
        {
            AddSTT(ref data, tenTruong_STT, false);
        }

        /// <summary>
        /// Forwards with seed 1 and step 1.
        /// </summary>
        public static void AddSTT_AutoIncre(ref DataTable data)
        {
            AddSTT_AutoIncre(ref data, 1, 1);
        }

        /// <summary>
        /// When an STT column already exists, it is renumbered 1, 2, 3 through AddSTT, and start
        /// and step are not used. Otherwise a new auto-increment column is added, so rows added
        /// later get start, start + step and so on. The column is created without a type, and
        /// setting AutoIncrement makes ADO.NET switch such a column to Int32.
        /// </summary>
        public static void AddSTT_AutoIncre(ref DataTable data, int start, int step)
        {
            if (data == null)
                return;
            if (data.Columns.Contains(fn_STT))
            {
                AddSTT(ref data);
            }
            else
            {
                DataColumn column;


                // Create new auto-increment DataColumn 
                // and add to DataTable. 
                column = new DataColumn(fn_STT);
                column.AutoIncrement = true;
                column.AutoIncrementSeed = start;
                column.AutoIncrementStep = step;
                data.Columns.Add(column);
                // AcceptChanges commits every pending row change in the table, including edits
                // made before this call, so IsChange reports false until the next edit.
                data.AcceptChanges();

            }
        }

        public static void AddSTT_HasGroup(ref DataTable data, string fileNameGroup)
        {
            AddSTT_HasGroup(ref data, fileNameGroup, fn_STT, false);
        }

        /// <summary>
        /// Numbers rows within groups of fileNameGroup and restarts at 1 whenever the group value
        /// changes. The table is sorted by the group field first, so equal values are adjacent, and
        /// the ref parameter then receives the sorted copy instead of the original table. For
        /// groups B, A, A the result is A 1, A 2, B 1.
        /// </summary>
        public static void AddSTT_HasGroup(ref DataTable data, string fileNameGroup, string tenCotSTT, bool cot_STT_NamDauTien)
        {
            if (!data.Columns.Contains(tenCotSTT))
            {
                DataColumn clSTT = new DataColumn(tenCotSTT, typeof(int));
                data.Columns.Add(clSTT);
                if (cot_STT_NamDauTien)
                    data.Columns[tenCotSTT].SetOrdinal(0);
            }
            // The STT column is added to the original before sorting, so the sorted copy from
            // ToTable already carries it. The sort also stays set on the original table's
            // DefaultView.
            DataView dv = data.DefaultView;
            dv.Sort = fileNameGroup;
            data = dv.ToTable();//Update lại
            int i = 1;
            int j = 0;
            foreach (DataRow dr in data.Rows)
            {
                dr[tenCotSTT] = i++;

                // Each row looks ahead to the next one: j moves to the next row's index, and if
                // that row's group text differs, the counter resets so that row starts at 1. The
                // last row has no next row and skips the check.
                if (j < data.Rows.Count - 1)
                {
                    string kt1 = dr[fileNameGroup].ToString();
                    string kt2 = data.Rows[++j][fileNameGroup].ToString();
                    if (kt1 != kt2)
                        i = 1;
                }
            }
        }

        /// <summary>
        /// Numbers rows within each combination of two group fields. After sorting by both fields,
        /// distinct values of each field are taken separately and every pairing is tried, with a
        /// scan of all rows for each pair. Rows matching a pair get 1, 2, 3 in sorted order, and
        /// pairs that never occur together find no rows. The work grows as the row count times the
        /// distinct counts of both fields. The ref parameter receives the sorted copy.
        /// </summary>
        public static void AddSTT_HasGroup_2Cap(ref DataTable data, string fileNameGroup_1, string fileNameGroup_2)
        {
            //Kiểm tra xem đã tạo truờng chưa
            if (!data.Columns.Contains(fn_STT))
            {
                DataColumn clSTT = new DataColumn(fn_STT, typeof(int));
                data.Columns.Add(clSTT);
            }
            DataView dv = data.DefaultView;
            dv.Sort = fileNameGroup_1 + ", " + fileNameGroup_2;
            data = dv.ToTable();//Update lại

            // dv still belongs to the original table, which has the same rows as the sorted copy,
            // so the distinct value lists match.
            DataTable dt1 = dv.ToTable(true, fileNameGroup_1);
            DataTable dt2 = dv.ToTable(true, fileNameGroup_2);

            foreach (DataRow r1 in dt1.Rows)
            {
                string giaTri1 = ChuyenDoi.getString(r1[0]);
                foreach (DataRow r2 in dt2.Rows)
                {
                    string giaTri2 = ChuyenDoi.getString(r2[0]);
                    int i = 1;
                    foreach (DataRow dr in data.Rows)
                    {
                        string giaTriRow1 = ChuyenDoi.getString(dr[fileNameGroup_1]);
                        string giaTriRow2 = ChuyenDoi.getString(dr[fileNameGroup_2]);

                        if (giaTriRow1 == giaTri1 && giaTriRow2 == giaTri2)
                            dr[fn_STT] = i++;
                    }
                }

            }
        }

        

        /// <summary>
        /// Numbers only rows whose fileWhere text equals equaValueWhere, and restarts at 1 when
        /// fileNameGroup changes between adjacent rows. Nothing is sorted here, so each group's
        /// rows must already be contiguous in Rows order. Rows that do not match are left as they
        /// were. For one group with match flags yes, no, yes, the numbers are 1, none, 2.
        /// </summary>
        public static void AddSTT_HasGroup_Where(ref DataTable data, string fileNameGroup, string fileWhere, string equaValueWhere)
        {
            // The column object is built every time but added only when no STT column exists.
            DataColumn clSTT = new DataColumn(fn_STT, typeof(int));
            if (!data.Columns.Contains(fn_STT))
                data.Columns.Add(clSTT);

            int i = 1;
            int j = 0;
            foreach (DataRow dr in data.Rows)
            {
                if (dr[fileWhere].ToString() == equaValueWhere)
                {
                    dr[fn_STT] = i++;
                }
                if (j < data.Rows.Count - 1)
                {
                    string kt1 = dr[fileNameGroup].ToString();
                    string kt2 = data.Rows[++j][fileNameGroup].ToString();
                    if (kt1 != kt2)
                        i = 1;
                }
            }

        }

        /// <summary>
        /// Tìm giá trị, phân biệt ra là có dấu ''' hay không phải
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Field_Find"></param>
        /// <param name="Field_Return"></param>
        /// <param name="ValueFind"></param>
        /// <param name="laSo"></param>
        /// <returns></returns>
        public static object FindValue(DataTable dt, string Field_Find, string Field_Return, string ValueFind, bool laSo)
        {
            // Text values are quoted and passed through KyTu.SQLWhere_XuLy. With laSo the value is
            // inserted raw, so it must already be a valid numeric literal. Returns the
            // Field_Return value of the first match. It returns null when nothing matches, and
            // also when Select or the field access throws, for example on an unknown column.
            try
            {
                string kiTuNhay = string.Empty;
                if (!laSo)
                {
                    kiTuNhay = "'";
                    ValueFind = KyTu.SQLWhere_XuLy(ValueFind);
                }
                DataRow[] dr = dt.Select(Field_Find + "=" + kiTuNhay + ValueFind + kiTuNhay);
                if (dr.Length > 0)
                    return dr[0][Field_Return];
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Trả về 0 nếu giá trị không tồn tại
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="where"></param>
        /// <param name="truongSum"></param>
        /// <returns></returns>
        public static double Sum_GiaTri_Abs(DataTable dt, string where, string truongSum)
        {
            // The absolute value is taken of the total, not of each row: amounts 5 and -8 sum to
            // -3, so the result is 3, not 13.
            return Math.Abs(Sum_GiaTri(dt, where, truongSum));
        }

        /// <summary>
        /// Sums truongSum over rows matching where through Compute, and no matching rows gives
        /// DBNull and so 0. On any failure, such as an unknown field or a non-numeric column,
        /// ThongBao.msgCanhBao is called with the field name and error text and 0 is returned.
        /// Callers therefore get 0 for both an error and an empty match.
        /// </summary>
        public static double Sum_GiaTri(DataTable dt, string where, string truongSum)
        {
            if (dt == null)
                return 0;
            else
            {
                try
                {
                    object giaTri = dt.Compute("SUM(" + truongSum + ")", where);
                    if (giaTri == System.DBNull.Value)
                        return 0;
                    return Convert.ToDouble(giaTri);
                }
                catch (Exception ex)
                {
                    ThongBao.msgCanhBao(truongSum + " bị lỗi:" + ex.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Equality-filter variant: the value is quoted as text after KyTu.SQLWhere_XuLy. Unlike
        /// the where overload, Compute errors reach the caller.
        /// </summary>
        public static double Sum_GiaTri(DataTable dt, string truongTim, string giaTri, string truongSum)
        {
            if (dt == null)
                return 0;
            else
            {
                object giaTriRe = dt.Compute("SUM(" + truongSum + ")", truongTim + "='" + KyTu.SQLWhere_XuLy(giaTri) + "'");
                if (giaTriRe == System.DBNull.Value)
                    return 0;
                return Convert.ToDouble(giaTriRe);
            }
        }

        /// <summary>
        /// Same as Sum_GiaTri, but the result goes through Convert.ToInt64, which rounds .5 to the
        /// nearest even integer: 2.5 becomes 2 and 3.5 becomes 4. Errors are not caught here.
        /// </summary>
        public static long Sum_GiaTri_int(DataTable dt, string where, string truongSum)
        {
            if (dt == null)
                return 0;
            else
            {
                object giaTri = dt.Compute("SUM(" + truongSum + ")", where);
                if (giaTri == System.DBNull.Value)
                    return 0;
                return Convert.ToInt64(giaTri);
            }
        }

        /// <summary>
        /// Takes the double maximum from Max_GiaTri and converts it with ChuyenDoi.getInt.
        /// </summary>
        public static int Max_GiaTri_int(DataTable dt, string where, string truongMax)
        {
            double gt = Max_GiaTri(dt, where, truongMax);
            return ChuyenDoi.getInt(gt);

        }

        /// <summary>
        /// Max over the matching rows. A null table or no matching rows return 0, so these cases
        /// and a real maximum of 0 give the same result.
        /// </summary>
        public static double Max_GiaTri(DataTable dt, string where, string truongMax)
        {
            if (dt == null)
                return 0;
            else
            {
                object giaTri = dt.Compute("Max(" + truongMax + ")", where);
                if (giaTri == System.DBNull.Value)
                    return 0;
                return Convert.ToDouble(giaTri);
            }
        }

        public static double TinhToan(DataTable dt, string bieuThuc, string where)
        {
            if (dt == null)
                return 0;
            else
            {
                object giaTri = dt.Compute(bieuThuc, where);
                if (giaTri == System.DBNull.Value)
                    return 0;
                return Convert.ToDouble(giaTri);
            }
        }

        /// <summary>
        /// Sums the row-by-row product of two fields. On a copy it adds an expression column, named
        /// by joining the two field names, that computes field1*field2, and then sums that column.
        /// For quantities 2 and 3 with prices 10 and 5 the result is 20 + 15 = 35. If a column with
        /// the joined name already exists, Columns.Add throws DuplicateNameException.
        /// </summary>
        public static double Sum_GiaTri_2Cot(DataTable dt, string where, string truongSum_1, string truongSum_2)
        {
            if (dt == null)
                return 0;
            else
            {
                DataTable dtNew = dt.Copy();

                //add cot tinhs toan
                DataColumn clTong = new DataColumn(truongSum_1 + truongSum_2, typeof(double), truongSum_1 + "*" + truongSum_2);
                dtNew.Columns.Add(clTong);

                object giaTri = dtNew.Compute("SUM(" + truongSum_1 + truongSum_2 + ")", where);
                if (giaTri == System.DBNull.Value)
                    return 0;
                return Convert.ToDouble(giaTri);
            }
        }

        /// <summary>
        /// Trả về số dòng đã cập nhật
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="truongThayDoi"></param>
        /// <param name="giaTriThayDoi"></param>
        /// <returns></returns>
        public static int changeValue(DataTable dt, string truongThayDoi, object giaTriThayDoi)
        {
            // Sets truongThayDoi to the same value on every row and returns how many rows were
            // written, which equals Rows.Count. A null table gives 0.
            int re = 0;
            if (dt == null)
                return 0;
            foreach (DataRow r in dt.Rows)
            {
                r[truongThayDoi] = giaTriThayDoi;
                re++;
            }
            return re;
        }

        /// <summary>
        /// ví dụ Số lượng + 1 theo điều kiện tìm
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="truongtim"></param>
        /// <param name="giaTriTim"></param>
        /// <param name="truongThayDoi"></param>
        /// <param name="giaTriThayDoi"></param>
        /// <returns></returns>
        public static int changeValue(DataTable dt, string truongtim, string giaTriTim, string truongThayDoi, object giaTriThayDoi)
        {
            // Compares the trimmed text of truongtim with the trimmed search value, so DBNull
            // cells match an empty search string. Matching rows get the new value, and their count
            // is returned.
            int re = 0;
            if (dt == null)
                return 0;
            foreach (DataRow r in dt.Rows)
            {
                string giaTri = r[truongtim].ToString().Trim();
                if (giaTri == giaTriTim.Trim())
                {
                    r[truongThayDoi] = giaTriThayDoi;
                    re++;

                }
            }
            return re;
        }

        /// <summary>
        /// The current value is read from the first row whose field matches, compared quoted as
        /// text. That value plus giaTriCong is then written to every matching row.
        /// </summary>
        public static void changeValue_CongThem(DataTable dt, string truongtim, string giaTriTim, string truongThayDoi, int giaTriCong)
        {
            // For a current value of 4 and giaTriCong 1, every matching row receives 5, even rows
            // whose own old value was different.
            object giaTri_cu = FindValue(dt, truongtim, truongThayDoi, giaTriTim, false);
            int gt = ChuyenDoi.getInt(giaTri_cu);
            gt += giaTriCong;
            changeValue(dt, truongtim, giaTriTim, truongThayDoi, gt);
        }

        /// <summary>
        /// Thay đổi giá trị trong data
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="truongtim"></param>
        /// <param name="giaTriTim"></param>
        /// <param name="truongThayDoi"></param>
        /// <param name="giaTriThayDoi"></param>
        public static void changeValue_ref(ref DataTable dt, string truongtim, string giaTriTim, string truongThayDoi, object giaTriThayDoi)
        {
            // Uses the same matching as the five-argument changeValue, without counting. The ref
            // parameter is never reassigned, so the caller keeps the same table instance.
            foreach (DataRow r in dt.Rows)
            {
                string giaTri = r[truongtim].ToString().Trim();
                if (giaTri == giaTriTim.Trim())
                {
                    r[truongThayDoi] = giaTriThayDoi;

                }
            }
        }

        /// <summary>
        /// One pass writes two fields on every row whose trimmed truongtim text equals the trimmed
        /// search value.
        /// </summary>
        public static void changeValue_2Cot(DataTable dt, string truongtim, string giaTriTim, string truongThayDoi1, object giaTriThayDoi1, string truongThayDoi2, object giaTriThayDoi2)
        {
            foreach (DataRow r in dt.Rows)
            {
                string giaTri = r[truongtim].ToString().Trim();
                if (giaTri == giaTriTim.Trim())
                {
                    r[truongThayDoi1] = giaTriThayDoi1;
                    r[truongThayDoi2] = giaTriThayDoi2;

                }
            }
        }

        /// <summary>
        /// Both key cells are trimmed, but only the first search value is trimmed, so giaTriTim2
        /// matches only when passed without surrounding spaces.
        /// </summary>
        public static void changeValue_Where_2Cot(DataTable dt, string truongtim, string giaTriTim, string truongtim2, string giaTriTim2, string truongThayDoi, object giaTriThayDoi)
        {
            foreach (DataRow r in dt.Rows)
            {
                string giaTri = r[truongtim].ToString().Trim();
                string giaTri2 = r[truongtim2].ToString().Trim();
                if (giaTri == giaTriTim.Trim() && giaTri2 == giaTriTim2)
                {
                    r[truongThayDoi] = giaTriThayDoi;

                }
            }
        }



        /// <summary>
        /// Trả về 0 nếu giá trị không tồn tại
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="where"></param>
        /// <param name="truongKetQua"></param>
        /// <returns></returns>
        public static double FindValue_Double(DataTable dt, string where, string truongKetQua)
        {
            // The where-based FindValue returns DBNull for no match or a failed Select, and null
            // only for a null table. ChuyenDoi.IsNULL_ALL decides which of these values map to 0.
            object giaTri = FindValue(dt, where, truongKetQua);
            if (ChuyenDoi.IsNULL_ALL(giaTri))
                return 0;
            else
                return Convert.ToDouble(giaTri);
        }

        /// <summary>
        /// Trả về 0 nếu giá trị không tồn tại
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="where"></param>
        /// <param name="truongKetQua"></param>
        /// <returns></returns>
        public static int FindValue_Int(DataTable dt, string where, string truongKetQua)
        {
            // Same as FindValue_Double, but with an explicit null/DBNull test and Convert.ToInt32,
            // so a non-numeric text value throws.
            object giaTri = FindValue(dt, where, truongKetQua);
            if (giaTri == null || giaTri == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(giaTri);
        }

        /// <summary>
        /// Returns the field from the first row matching where. It returns DBNull.Value when
        /// nothing matches or Select fails, and null only when dt is null. This differs from the
        /// five-argument FindValue, which returns null for no match.
        /// </summary>
        public static object FindValue(DataTable dt, string where, string truongKetQua)
        {
            try
            {
                if (dt == null)
                    return null;
                DataRow[] dr = dt.Select(where);
                if (dr.Length > 0)
                    return dr[0][truongKetQua];
                return DBNull.Value;
            }
            catch { return DBNull.Value; }
        }

        /// <summary>
        /// Same as the previous overload, but matches are ordered by sort first, so the value comes
        /// from the row that sorts first; "Ngay DESC", for instance, takes the largest Ngay.
        /// </summary>
        public static object FindValue(DataTable dt, string where, string sort, string truongKetQua)
        {
            try
            {
                if (dt == null)
                    return null;
                DataRow[] dr = dt.Select(where, sort);
                if (dr.Length > 0)
                    return dr[0][truongKetQua];
                return DBNull.Value;
            }
            catch { return DBNull.Value; }
        }

        /// <summary>
        /// Walks the matching rows in Select order and returns the first truongKetQua value that is
        /// not blank after trimming. It returns DBNull when every match is blank, when nothing
        /// matches, or on error.
        /// </summary>
        public static object TimGia_TrongData_KhiCo(DataTable dt, string where, string truongKetQua)
        {
            try
            {
                if (dt == null)
                    return null;
                DataRow[] dr = dt.Select(where);
                if (dr.Length > 0)
                {
                    foreach (DataRow g in dr)
                    {
                        string giaTri = ChuyenDoi.getString(g[truongKetQua]).Trim();
                        if (giaTri != string.Empty)
                            return g[truongKetQua];
                    }
                    return DBNull.Value;
                }
                return DBNull.Value;
            }
            catch { return DBNull.Value; }
        }

        /// <summary>
        /// Builds "field=" plus KyTu.SQL_TaoDauNhay of the value and returns the first matching
        /// row. It returns null when no row matches or Select throws.
        /// </summary>
        public static DataRow Find_DataRow(DataTable dt, string tenTruong, string giaTri)
        {
            try
            {
                DataRow[] dr = dt.Select(tenTruong + "=" + KyTu.SQL_TaoDauNhay(giaTri));
                if (dr.Length > 0)
                    return dr[0];
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Raw-filter form; an expression error gives null instead of an exception.
        /// </summary>
        public static DataRow Find_DataRow(DataTable dt, string where)
        {
            try
            {
                DataRow[] dr = dt.Select(where);
                if (dr.Length > 0)
                    return dr[0];
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Trả về chuỗi rỗng nếu không tồn tại
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="where"></param>
        /// <param name="truongKetQua"></param>
        /// <returns></returns>
        public static string FindValue_str(DataTable dt, string where, string truongKetQua)
        {
            // The where-based FindValue returns DBNull rather than null for no match, and
            // DBNull.ToString is empty. No match, an error and a null cell therefore all give the
            // empty string.
            try
            {
                object giaTri = FindValue(dt, where, truongKetQua);
                if (giaTri != null)
                    return giaTri.ToString();
                return string.Empty;
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Text equality lookup: the value is quoted after KyTu.SQLWhere_XuLy, and the result
        /// follows the same empty-string rules as the previous overload.
        /// </summary>
        public static string FindValue_str(DataTable dt, string truongTim, string dieuKien, string truongKetQua)
        {
            try
            {
                object giaTri = FindValue(dt, truongTim + "='" + KyTu.SQLWhere_XuLy(dieuKien) + "'", truongKetQua);
                if (giaTri != null)
                    return giaTri.ToString();
                return string.Empty;
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Sets the filter on dt's own DefaultView, where it stays after the call, and returns a
        /// new table of the matching rows. ValueFind is inserted as given and quoted only when laSo
        /// is false.
        /// </summary>
        public static DataTable Find_DataTable(DataTable dt, string Field_Find, string ValueFind, bool laSo)
        {
            string kiTuNhay = string.Empty;
            if (!laSo)
                kiTuNhay = "'";
            DataView dv = dt.DefaultView;
            dv.RowFilter = Field_Find + "=" + kiTuNhay + ValueFind + kiTuNhay;
            return dv.ToTable();
        }

        /// <summary>
        /// Same DefaultView behaviour, with a ready-made expression. An empty where leaves the view
        /// unfiltered and returns all rows.
        /// </summary>
        public static DataTable Find_DataTable(DataTable dt, string where)
        {
            DataView dv = dt.DefaultView;
            dv.RowFilter = where;
            return dv.ToTable();
        }

        /// <summary>
        /// Linear scan over column names that stops at the first match. With phanBietHoaThuong
        /// false both sides are lower-cased, so "MaKH" matches "makh".
        /// </summary>
        public static bool ExitsColoumn(DataTable dt, string tenColoumn, bool phanBietHoaThuong)
        {
            //kiểm tra xem cột có tồn tại trong table không?
            bool coCot = false;
            foreach (DataColumn cl in dt.Columns)
            {
                if (phanBietHoaThuong)
                {
                    if (cl.ColumnName == tenColoumn)
                    {
                        coCot = true;
                        break;
                    }
                }
                else
                {
                    if (cl.ColumnName.ToLower() == tenColoumn.ToLower())
                    {
                        coCot = true;
                        break;
                    }
                }
            }
            return coCot;
        }

        /// <summary>
        /// Kiểm tra có tồn tại giá trị không, false là không tồn tại
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Field_Find"></param>
        /// <param name="ValueFind"></param>
        /// <param name="laSo"></param>
        /// <returns></returns>
        public static bool CheckExits_Value(DataTable dt, string Field_Find, string ValueFind, bool laSo)
        {
            // A null or empty table reports false without building a filter. The filter is set on
            // a copy's view, so dt's DefaultView keeps its settings. ValueFind is inserted as
            // given and quoted only for text.
            if (dt == null || dt.Rows.Count == 0)
                return false;

            DataTable tam = dt.Copy();
            string kiTuNhay = string.Empty;
            if (!laSo)
                kiTuNhay = "'";
            DataView dv = tam.DefaultView;
            dv.RowFilter = string.Format("{0}={1}{2}{3}", Field_Find, kiTuNhay, ValueFind, kiTuNhay);
            if (dv.Count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Counts rows whose Field_Find equals ValueFind, using COUNT over the bracketed field
        /// name, so names with spaces can be used. Text values are quoted after KyTu.SQLWhere_XuLy.
        /// </summary>
        public static int Count_Value(DataTable dt, string Field_Find, string ValueFind, bool laSo)
        {
            string kiTuNhay = string.Empty;
            if (!laSo)
            {
                kiTuNhay = "'";
                ValueFind = KyTu.SQLWhere_XuLy(ValueFind);
            }
            object gt = dt.Compute("COUNT([" + Field_Find + "])", "[" + Field_Find + "]=" + kiTuNhay + ValueFind + kiTuNhay);
            if (gt == null)
                return 0;
            else
            {
                return Convert.ToInt32(gt);
            }
        }

        /// <summary>
        /// With no field and no filter it returns Rows.Count directly. With no field but a filter,
        /// an STT_SYS numbering column is added to a copy so every row has a value to count. For
        /// example, Count_Value(dt, "", "Kho='K1'") counts all rows whose Kho is K1. With a field
        /// given, COUNT of that column is computed with where as the filter.
        /// </summary>
        public static int Count_Value(DataTable dt, string Field_Find, string where)
        {
            DataTable data = dt.Copy();
            if (Field_Find.Trim() == String.Empty && string.IsNullOrWhiteSpace(where))
                return dt.Rows.Count;
            else
            {
                if (Field_Find.Trim() == string.Empty)
                {
                    AddSTT(ref data, "STT_SYS");
                    Field_Find = "STT_SYS";
                }
                object gt = data.Compute("COUNT([" + Field_Find + "])", where);
                if (gt == null)
                    return 0;
                else
                {
                    return Convert.ToInt32(gt);
                }
            }
        }


        /// <summary>
        /// Sorts through dt's own DefaultView, so the sort stays set on dt. The returned table is a
        /// new copy in sorted order.
        /// </summary>
        public static DataTable Sort(DataTable dt, string sort)
        {
            DataView dv = dt.DefaultView;
            dv.Sort = sort;
            return dv.ToTable();
        }

        /// <summary>
        /// GetChanges returns null when no row has been added, modified or deleted since the last
        /// AcceptChanges, so this returns true only while a row change is pending.
        /// </summary>
        public static bool IsChange(DataTable data)
        {
            if (data.GetChanges() == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Replaces the caller's table with a filtered copy, and the RowFilter stays on the old
        /// table's DefaultView. A blank where leaves dt untouched, and a null where throws at Trim.
        /// </summary>
        public static void doWhere(ref DataTable dt, string where)
        {
            where = where.Trim();
            if (where != string.Empty)
            {
                DataView dv = dt.DefaultView;
                dv.RowFilter = where;
                // Call the To method to return a
                // DataTable object.
                dt = dv.ToTable();
            }
        }

        public static DataTable doWhere(DataTable dt, string where)
        {
            return doWhere(dt, where, string.Empty);
        }

        /// <summary>
        /// Works on a copy, so neither dt nor its DefaultView changes. A blank where or an empty
        /// sort is not applied, and the copy is returned in its original order.
        /// </summary>
        public static DataTable doWhere(DataTable dt, string where, string sort)
        {
            DataTable dtNew = dt.Copy();
            DataView dv = dtNew.DefaultView;
            where = where.Trim();
            if (where != string.Empty)
                dv.RowFilter = where;

            if (sort != string.Empty)
                dv.Sort = sort;

            dtNew = dv.ToTable();

            return dtNew;
        }

        /// <summary>
        /// Lọc theo trường kiểu chuỗi, giá trị rỗng thì trả về toàn bộ dữ liệu
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="TenTruong"></param>
        /// <param name="giaTri"></param>
        /// <returns></returns>
        public static DataTable doWhere_TruongKieuChuoi(DataTable dt, string TenTruong, string giaTri)
        {
            // Equality filter on a string field: the value is trimmed and passed through
            // KyTu.SQLWhere_XuLy. A blank value returns an unfiltered copy.
            DataTable dtNew = dt.Copy();
            giaTri = giaTri.Trim();
            if (giaTri != string.Empty)
            {
                DataView dv = dtNew.DefaultView;
                string where = string.Format(TenTruong + "='{0}'", KyTu.SQLWhere_XuLy(giaTri));
                dv.RowFilter = where;

                return dv.ToTable();
            }
            else
                return dtNew;
        }

        /// <summary>
        /// Cuts giaTri with KyTu.Slip_String on dauCachChuoi and passes the pieces to the array
        /// overload.
        /// </summary>
        public static DataTable doWhere_In(DataTable dt, string TenTruong, string giaTri, string dauCachChuoi)
        {
            return doWhere_In(dt, TenTruong, KyTu.Slip_String(giaTri, dauCachChuoi));
        }

        /// <summary>
        /// Các giá trị được đặt trong dấu nháy đơn
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="TenTruong"></param>
        /// <param name="giaTri"></param>
        /// <returns></returns>
        public static DataTable doWhere_In(DataTable dt, string TenTruong, string[] giaTri)
        {
            // Builds an IN list of quoted values and skips empty entries, so "A", "", "B" for
            // field Ma give Ma IN ('A','B'). When the array is empty or every entry is empty, no
            // filter is set and a full copy is returned.
            DataTable dtNew = dt.Copy();
            if (giaTri.Length > 0)
            {
                DataView dv = dtNew.DefaultView;
                string gt = string.Empty;
                foreach (string g in giaTri)
                {
                    if (g != string.Empty)
                        gt = gt + ",'" + KyTu.SQLWhere_XuLy(g) + "'";
                }
                // Each value is preceded by a comma, so Substring(1) removes only the first one.
                if (gt != string.Empty)
                    gt = gt.Substring(1);

                string where = string.Format(TenTruong + " IN ({0})", gt);
                if (gt != string.Empty)
                    dv.RowFilter = where;

                return dv.ToTable();
            }
            else
                return dtNew;
        }

        /// <summary>
        /// Hỗ trợ cho lọc từ
        /// </summary>
        /// <param name="truong"></param>
        /// <param name="tuNgay"></param>
        /// <param name="denNgay"></param>
        /// <returns></returns>
        public static string TaoCauWhere_Ngay(string truong, DateTime tuNgay, DateTime denNgay)
        {
            // Bounds are formatted to the minute inside # delimiters, the DataColumn expression
            // syntax for dates. Seconds are dropped, so each bound is the start of its minute.
            string where = string.Format("{0}>=#{1}# AND {0} <= #{2}#", truong, tuNgay.ToString("MM/dd/yyyy HH:mm"), denNgay.ToString("MM/dd/yyyy HH:mm"));
            return where;
        }

        /// <summary>
        /// Null data gives null. Both this copy and doWhere's own copy leave data untouched.
        /// </summary>
        public static DataTable doWhere_TuNgayDenNgay(DataTable data, string truong, DateTime tuNgay, DateTime denNgay)
        {
            if (data == null)
                return null;
            DataTable dtNew = data.Copy();
            string where = string.Format("{0}>=#{1}# AND {0} <= #{2}#", truong, tuNgay.ToString("MM/dd/yyyy HH:mm"), denNgay.ToString("MM/dd/yyyy HH:mm"));
            return doWhere(dtNew, where);
        }

        /// <summary>
        /// Keeps rows between MyDateTime.getDateTime_Day_Begin and getDateTime_Day_End of the given
        /// day, formatted to the minute like TaoCauWhere_Ngay.
        /// </summary>
        public static DataTable doWhere_Ngay(DataTable data, string truong, DateTime ngay)
        {
            if (data == null)
                return null;
            DataTable dtNew = data.Copy();
            string where = string.Format("{0}>=#{1}# AND {0} <= #{2}#", truong, MyDateTime.getDateTime_Day_Begin(ngay).ToString("MM/dd/yyyy HH:mm"), MyDateTime.getDateTime_Day_End(ngay).ToString("MM/dd/yyyy HH:mm"));
            return doWhere(dtNew, where);
        }

        /// <summary>
        /// Deletes every row matching dieuKien and returns how many rows matched. Delete only marks
        /// rows; the AcceptChanges that follows removes them from Rows and also commits every other
        /// pending change in the table. Expression errors are rethrown.
        /// </summary>
        public static int XoaRow(ref DataTable dt, string dieuKien)
        {
            try
            {
                DataRow[] dr = dt.Select(dieuKien);
                foreach (DataRow r in dr)
                {
                    r.Delete();
                }
                dt.AcceptChanges(); // dòng này rất important
                return dr.Length;
            }
            catch (Exception ex)
            { throw ex; }
        }


        /// <summary>
        /// The default match is case-sensitive, with no TiengViet.BoDau step, and keeps spaces.
        /// </summary>
        public static DataTable doWhere_Contain(DataTable dt, string tenTruong, string giaTri)
        {
            return doWhere_Contain(dt, tenTruong, giaTri, true, true);
        }

        /// <summary>
        /// Forwards with spaces kept in the comparison.
        /// </summary>
        public static DataTable doWhere_Contain(DataTable dt, string tenTruong, string giaTri, bool phanBietHoaTruong, bool phanBietTiengViet)
        {
            return doWhere_Contain(dt, tenTruong, giaTri, phanBietHoaTruong, phanBietTiengViet, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <param name="giaTri"></param>
        /// <param name="phanBietHoaTruong"></param>
        /// <param name="phanBietTiengViet"></param>
        /// <param name="xoaDauCachKhiSoSanh">giải pp cho liệt kê là một chuỗi</param>
        /// <returns></returns>
        public static DataTable doWhere_Contain(DataTable dt, string tenTruong, string giaTri, bool phanBietHoaTruong, bool phanBietTiengViet, bool xoaDauCachKhiSoSanh)
        {
            // Copy followed by Clear gives an empty table with dt's schema. Matching rows are then
            // imported with ImportRow, which keeps their values and row state.
            DataTable re = dt.Copy();
            re.Clear();
            foreach (DataRow r in dt.Rows)
            {
                // Normalisation runs in the order TiengViet.BoDau, lower case, then space removal,
                // on both sides. giaTri is normalised again on every row, where it is already in
                // final form. The test is an ordinal substring check: with phanBietHoaTruong
                // false, "hai" matches a cell "Thanh HAI", and an empty giaTri matches every row.
                string giaTriCell = ChuyenDoi.getString_Trim(r[tenTruong]);
                if (!phanBietTiengViet)
                {
                    giaTriCell = TiengViet.BoDau(giaTriCell);
                    giaTri = TiengViet.BoDau(giaTri);
                }
                if (!phanBietHoaTruong)
                {
                    giaTriCell = giaTriCell.ToLower();
                    giaTri = giaTri.ToLower();
                }

                if (xoaDauCachKhiSoSanh)
                {
                    giaTriCell = KyTu.XoaDauCach(giaTriCell);
                    giaTri = KyTu.XoaDauCach(giaTri);
                }

                if (giaTriCell.Contains(giaTri))
                    re.ImportRow(r);
            }
            return re;
        }

        /// <summary>
        /// Lấy giá trị tuyệt đối cho các cột
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cot"></param>
        public static void TriTuyetDoiCot(DataTable dt, params string[] cot)
        {
            // Replaces each value in the listed columns with its absolute value through
            // ChuyenDoi.getDouble. Every name must be an existing column that accepts a double.
            foreach (DataRow r in dt.Rows)
            {
                foreach (string cl in cot)
                {
                    r[cl] = Math.Abs(ChuyenDoi.getDouble(r[cl]));
                }
            }
        }

        /// <summary>
        /// LaChuaDung: lấy dòng có chứa một trong các giá trị
        /// ngược lại: lấy dòng không chứa một trong các giá trị
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <param name="giaTri_list"></param>
        /// <param name="phanBietHoaTruong"></param>
        /// <param name="phanBietTiengViet"></param>
        /// <param name="xoaDauCachKhiSoSanh"></param>
        /// <param name="LaChuaDung"></param>
        /// <returns></returns>
        public static DataTable doWhere_Contain_NhieuDieuKien(DataTable dt, string tenTruong, string giaTri_list, bool phanBietHoaTruong, bool phanBietTiengViet, bool xoaDauCachKhiSoSanh, bool LaChuaDung)
        {
            // Splits giaTri_list on ';' and tests the row's field against each item, with the same
            // optional normalisation as doWhere_Contain. With LaChuaDung, a row is kept when any
            // item occurs in it. Otherwise a row is kept when any item is missing from it, so only
            // rows containing every item are dropped. For items "a;b", a cell "xa" is kept in both
            // modes, while "ab" is kept only with LaChuaDung. Items are not trimmed, and an empty
            // item, such as one from a trailing ';', occurs in every cell.
            DataTable re = dt.Copy();
            re.Clear();
            foreach (DataRow r in dt.Rows)
            {
                bool coMatch = false;
                foreach (string g in giaTri_list.Split(';'))
                {
                    // Here giaTriCell holds the list item and giaTri holds the cell text, the
                    // reverse of doWhere_Contain.
                    string giaTriCell = g;
                    string giaTri = ChuyenDoi.getString_Trim(r[tenTruong]);
                    if (!phanBietTiengViet)
                    {
                        giaTri = TiengViet.BoDau(giaTri);
                        giaTriCell = TiengViet.BoDau(giaTriCell);
                    }
                    if (!phanBietHoaTruong)
                    {
                        giaTri = giaTri.ToLower();
                        giaTriCell = giaTriCell.ToLower();
                    }
                    if (xoaDauCachKhiSoSanh)
                    {
                        giaTri = KyTu.XoaDauCach(giaTri);
                        giaTriCell = KyTu.XoaDauCach(giaTriCell);
                    }
                    if (LaChuaDung)
                    {
                        if (giaTri.Contains(giaTriCell))
                        {
                            coMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!giaTri.Contains(giaTriCell))
                        {
                            coMatch = true;
                            break;
                        }
                    }
                }

                if (coMatch)
                {
                    re.ImportRow(r);
                }
            }
            return re;
        }


        /// <summary>
        /// Modes for LocDuLieu_Theo_DieuKien: BatDauVoi tests with StartsWith and CoChuaDung with
        /// Contains.
        /// </summary>
        public enum DieuKienLoc
        {
            BatDauVoi,
            CoChuaDung
        }

        /// <summary>
        /// Gợi ý dự liệu tương tự khi nhập TextBox
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <param name="giaTri"></param>
        /// <returns></returns>
        public static string GoiYDuLieuTuongTu(DataTable dt, string tenTruong, string giaTri, string phanCachCacGoiY, string kyTuDau, int tongRow)
        {
            // Builds a suggestion string from rows whose tenTruong contains giaTri, with case
            // ignored and both sides passed through TiengViet.BoDau. Each suggestion is prefixed
            // with kyTuDau, and suggestions are joined by phanCachCacGoiY. A tongRow above 0 keeps
            // only the first tongRow matches. For kyTuDau "- ", separator ", " and matches X and
            // Y, the result is "- X, - Y".
            string re = string.Empty;
            DataTable table = doWhere_Contain(dt, tenTruong, giaTri, false, false);
            if (tongRow > 0)
                table = Select_Top_Row(table, tongRow);

            foreach (DataRow r in table.Rows)
            {
                string cau = kyTuDau + ChuyenDoi.getString(r[tenTruong]);
                if (re != string.Empty)
                    cau = phanCachCacGoiY + cau;

                re += cau;
            }

            return re;
        }

        /// <summary>
        /// Keeps rows whose field text does not contain giaTri, using case-sensitive ordinal
        /// matching. An empty giaTri occurs in every string, so it returns no rows.
        /// </summary>
        public static DataTable doWhere_NotContain(DataTable dt, string tenTruong, string giaTri)
        {
            DataTable re = dt.Copy();
            re.Clear();
            foreach (DataRow r in dt.Rows)
            {
                string giaTriCell = ChuyenDoi.getString(r[tenTruong]);
                if (!giaTriCell.Contains(giaTri))
                    re.ImportRow(r);
            }
            return re;
        }

        /// <summary>
        /// Returns true when any row's field contains giaTri. The loop does not stop early, so the
        /// whole table is always scanned.
        /// </summary>
        public static bool Exit_Contain(DataTable dt, string tenTruong, string giaTri)
        {
            bool re = false;
            foreach (DataRow r in dt.Rows)
            {
                string giaTriCell = ChuyenDoi.getString(r[tenTruong]);
                if (giaTriCell.Contains(giaTri))
                    re = true;
            }
            return re;
        }

        /// <summary>
        /// Equality test through Find_DataRow, which turns expression errors into null, so a bad
        /// field name reports false instead of throwing.
        /// </summary>
        public static bool Exit_Row(DataTable dt, string tenTruong, string giaTri)
        {
            DataRow r = Find_DataRow(dt, tenTruong + "=" + KyTu.SQL_TaoDauNhay(giaTri));
            if (r == null) return false;
            return true;
        }


        /// <summary>
        /// Tính tổng các dòng có chứa giá trị tìm
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <param name="giaTriTim"></param>
        /// <param name="truongTong"></param>
        /// <returns></returns>
        public static double Sum_Contain(DataTable dt, string tenTruong, string giaTriTim, string truongTong)
        {
            // Adds truongTong, converted by ChuyenDoi.getDouble, for rows whose tenTruong text
            // contains giaTriTim. An empty search text includes every row.
            double re = 0;
            foreach (DataRow r in dt.Rows)
            {
                string giaTriCell = ChuyenDoi.getString(r[tenTruong]);
                if (giaTriCell.Contains(giaTriTim))
                    re += (ChuyenDoi.getDouble(r[truongTong]));
            }
            return re;
        }

        /// <summary>
        /// Complement of Sum_Contain. A blank tenTruong means no filter, and the total of all rows
        /// comes from Sum_GiaTri with an empty where.
        /// </summary>
        public static double Sum_Contain_Not(DataTable dt, string tenTruong, string giaTriTim, string truongTong)
        {
            double re = 0;
            if (tenTruong.Trim() == string.Empty)
                return Sum_GiaTri(dt, "", truongTong);

            foreach (DataRow r in dt.Rows)
            {
                string giaTriCell = ChuyenDoi.getString(r[tenTruong]);
                if (!giaTriCell.Contains(giaTriTim))
                    re += (ChuyenDoi.getDouble(r[truongTong]));
            }
            return re;
        }

        /// <summary>
        /// Applies the filter and sort on dt's own DefaultView, where both stay after the call, and
        /// returns the result as a new table. Errors are rethrown.
        /// </summary>
        public static DataTable xuLy(DataTable dt, string where, string sort)
        {
            try
            {
                DataView dv = dt.DefaultView;
                dv.RowFilter = where;
                dv.Sort = sort;
                return dv.ToTable();
            }
            catch (Exception ex)
            { throw ex; }
        }

        public static DataTable Tao_Table_Nhanh(string lenhTao)
        {
            return Tao_Table_Nhanh(lenhTao, ';', ',');
        }

        /// <summary>
        /// Builds an untyped table from text: rows are split by cach_Row and cells by cach_Cell.
        /// Columns cl_1, cl_2 and so on are created as longer rows appear, so earlier shorter rows
        /// hold DBNull in the extra columns. For example, "a,b;c,d,e" gives cl_1 to cl_3, with the
        /// first row's cl_3 empty.
        /// </summary>
        public static DataTable Tao_Table_Nhanh(string lenhTao, char cach_Row, char cach_Cell)
        {
            try
            {
                DataTable result = new DataTable();
                DataRow row;

                foreach (string dong in lenhTao.Split(cach_Row))
                {
                    string[] cotArr = dong.Split(cach_Cell);
                    // tao cot the hien dat truong khac nhau het cac dong
                    int i = 1;
                    foreach (string bien in cotArr)
                    {                            
                        if (!result.Columns.Contains("cl_" + i))
                            result.Columns.Add("cl_" + i);
                        i = i + 1;
                    }

                    row = result.NewRow();
                    // Column names start at cl_1, but cells are written by zero-based index, so
                    // cell 0 lands in cl_1.
                    i = 0;
                    foreach (string bien in cotArr)
                    {
                        row[i] = bien;
                        i = i + 1;
                    }
                    result.Rows.Add(row);
                }

                return result;
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Deletes every row that fails the chosen condition on truongCanLoc and commits with
        /// AcceptChanges. BatDauVoi keeps rows starting with giaTri, and CoChuaDung keeps rows
        /// containing it. The loop runs over the array returned by Select(), so deleting rows does
        /// not alter the sequence being iterated.
        /// </summary>
        public static void LocDuLieu_Theo_DieuKien(ref DataTable dt, string truongCanLoc, string giaTri, DataTableHelper.DieuKienLoc dk)
        {
            foreach (DataRow r in dt.Select())
            {
                string gt = ChuyenDoi.getString(r[truongCanLoc]);
                if (dk == DataTableHelper.DieuKienLoc.BatDauVoi)
                {
                    if (gt.StartsWith(giaTri))
                        continue;
                }
                else if (dk == DataTableHelper.DieuKienLoc.CoChuaDung)
                {
                    if (gt.Contains(giaTri))
                        continue;
                }
                r.Delete();
            }
            dt.AcceptChanges();
        }

        /// <summary>
        /// Adds a bool XacNhan column with DefaultValue giaTri when it is missing, and returns the
        /// same table instance. An existing XacNhan column is left unchanged, including its
        /// default.
        /// </summary>
        public static DataTable themCotXacNhan(DataTable dt, bool giaTri)
        {
            try
            {
                DataColumn clXacNhan = new DataColumn("XacNhan", typeof(bool));
                clXacNhan.DefaultValue = giaTri;
                if (!dt.Columns.Contains("XacNhan"))
                    dt.Columns.Add(clXacNhan);
                return dt;
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// distinct dữ liệu theo điều kiện
        /// </summary>
        /// <param name="where"></param>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <returns></returns>
        public static DataTable distinct_Data(string where, DataTable dt, params string[] tenTruong)
        {
            // distinst khu vực chính
            DataTable data = dt.Copy();
            // doWhere works on yet another copy, so dt stays unfiltered. The distinct table
            // contains only the tenTruong columns.
            data = doWhere(data, where);
            DataView dv = data.DefaultView;
            // Call the To method to return a DataTable object.
            return dv.ToTable(true, tenTruong);
        }

        /// <summary>
        /// distinct dữ liệu
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <returns></returns>
        public static DataTable distinct_Data(DataTable dt, params string[] tenTruong)
        {
            // A null table gives null. The distinct rows are built from a copy, so dt's
            // DefaultView is not touched.
            if (dt == null)
                return null;
            //distinct datatable
            DataTable distinctTable = dt.Copy(); //clone datatable to preserve the original data
            DataView dv = distinctTable.DefaultView;

            return dv.ToTable(true, tenTruong); //need to explicitly specify the field you want to distinct on
        }

        /// <summary>
        /// Counts distinct values of one field and drops the value '' through the filter; for
        /// values A, A, '', B the result is 2.
        /// </summary>
        public static int distinct_Data_count_row(DataTable dt, string tenTruong)
        {
            DataTable data1 = distinct_Data(dt, tenTruong);
            DataTable data2 = doWhere(data1, tenTruong + "<>''");
            return data2.Rows.Count;
        }

        /// <summary>
        /// Đếm số dòng theo nhóm các trường
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong"></param>
        /// <returns></returns>
        public static DataTable distinct_Data_Count(DataTable dt, params string[] tenTruong)
        {
            //distinct datatable
            DataTable distinctTable = dt.Copy(); //clone datatable to preserve the original data
            // Returns one row per distinct combination of the listed fields, with a __Count
            // column. For each combination, a filter such as Loai='A' AND Kho='K1' is built from
            // the values' text. Count_Value with no field then counts every row of dt matching it.
            // Each combination costs a full Compute pass over dt.
            DataView dv = distinctTable.DefaultView;
            DataTable re = dv.ToTable(true, tenTruong); //need to explicitly specify the field you want to distinct on
            re.Columns.Add("__Count", typeof(int));
            foreach (DataRow r in re.Rows)
            {
                string where = "";
                foreach (string w in tenTruong)
                {
                    where = where + " AND " + w + "='" + KyTu.SQLWhere_XuLy(r[w].ToString()) + "'";
                }
                // Each field adds " AND " in front, and Substring(4) removes " AND" while leaving
                // one leading space.
                if (where != string.Empty)
                    where = where.Substring(4);

                int tong = Count_Value(dt, "", where);
                r["__Count"] = tong;
            }
            return re;
        }

        /// <summary>
        /// Same grouping as distinct_Data_Count, but __Sum holds the sum of truongTinh_SUM per
        /// combination.
        /// </summary>
        public static DataTable distinct_Data_Sum(string truongTinh_SUM, DataTable dt, params string[] tenTruong)
        {
            //distinct datatable
            DataTable distinctTable = dt.Copy(); //clone datatable to preserve the original data
            // Sum_GiaTri handles each combination, so a failure in one combination is reported
            // through ThongBao.msgCanhBao and stored as 0 for that row.
            DataView dv = distinctTable.DefaultView;
            DataTable re = dv.ToTable(true, tenTruong); //need to explicitly specify the field you want to distinct on
            re.Columns.Add("__Sum", typeof(double));
            foreach (DataRow r in re.Rows)
            {
                string where = "";
                foreach (string w in tenTruong)
                {
                    where = where + " AND " + w + "='" + KyTu.SQLWhere_XuLy(r[w].ToString()) + "'";
                }
                if (where != string.Empty)
                    where = where.Substring(4);

                double tong = Sum_GiaTri(dt, where, truongTinh_SUM);
                r["__Sum"] = tong;
            }
            return re;
        }

        /// <summary>
        /// Clone copies only the schema, and the first count rows are imported in Rows order. A
        /// count of 0 or less returns an empty table with dt's columns.
        /// </summary>
        public static DataTable Select_Top_Row(DataTable dt, int count)
        {
            DataTable re = dt.Clone();
            int dem = 0;
            foreach (DataRow r in dt.Rows)
            {
                if (dem < count)
                {
                    re.ImportRow(r);
                    dem++;
                }
                if (dem > count)
                    break;
            }
            return re;
        }


        /// <summary>
        /// hỗ trợ xây dựng cạu lệnh sql where trước khi sử dụng datatable
        /// </summary>
        /// <param name="truong1"></param>
        /// <param name="giaTri1"></param>
        /// <param name="truong2"></param>
        /// <param name="giatri2"></param>
        /// <returns></returns>
        public static string taoCauSQL_Value(string truong1, string giaTri1, string truong2, string giatri2)
        {
            // Builds SQL equality text for two fields joined by AND, with each value quoted by
            // KyTu.SQL_TaoDauNhay.
            return truong1 + "=" + KyTu.SQL_TaoDauNhay(giaTri1) + " AND " + truong2 + "=" + KyTu.SQL_TaoDauNhay(giatri2);
        }

        public static string taoCauSQL_Value(string truong1, string giaTri1)
        {
            return truong1 + "=" + KyTu.SQL_TaoDauNhay(giaTri1);
        }

        /// <summary>
        /// Formats gt as a SQL literal according to the column's CLR type, after doubling single
        /// quotes. Strings become N'...', dates '...', and booleans 1 when gt is exactly "True" and
        /// 0 otherwise. Integers and any other type are inserted unquoted. For a string column,
        /// it's becomes N'it''s'.
        /// </summary>
        public static string taoCauSQL_Value(DataColumn cl, string gt)
        {
            string giaTriTimRa = "";
            gt = gt.Replace("'", "''");
            switch (cl.DataType.ToString())
            {
                case "System.Int32":
                    giaTriTimRa = gt;
                    break;
                case "System.Int64":
                    giaTriTimRa = gt;
                    break;
                case "System.Int16":
                    giaTriTimRa = gt;
                    break;
                case "System.String":
                    giaTriTimRa = "N'" + gt + "'";
                    break;
                case "System.DateTime":
                    giaTriTimRa = "'" + gt + "'";
                    break;
                case "System.Boolean":
                    giaTriTimRa = gt;
                    if (gt == "True")
                        giaTriTimRa = "1";
                    else
                        giaTriTimRa = "0";
                    break;
                default:
                    giaTriTimRa = gt;
                    break;
            }
            return giaTriTimRa;
        }

        /// <summary>
        /// Joins the field's values with commas and no quotes, for an IN list of numbers, so rows
        /// 1, 2, 3 give "1,2,3". Blank values still add their comma, so 1, blank, 3 give "1,,3".
        /// </summary>
        public static string taoCauSQL_Value_In(DataTable data, string tenTruongLay)
        {
            string re = string.Empty;
            string dau = ",";
            foreach (DataRow dr in data.Rows)
            {
                string gt = ChuyenDoi.getString(dr[tenTruongLay]);
                re += dau + gt;
            }
            if (re.Length > 0)
                re = re.Substring(1);
            return re;
        }
        /// <summary>
        /// Same joining over a given array of rows, such as the result of DataTable.Select.
        /// </summary>
        public static string taoCauSQL_Value_In(DataRow[] dr_arr, string tenTruongLay)
        {
            string re = string.Empty;
            string dau = ",";
            foreach (DataRow dr in dr_arr)
            {
                string gt = ChuyenDoi.getString(dr[tenTruongLay]);
                re += dau + gt;
            }
            if (re.Length > 0)
                re = re.Substring(1);
            return re;
        }

        public static void STT_DanhLaiTangDan(DataTable dt)
        {
            STT_DanhLaiTangDan(dt, string.Empty);
        }

        /// <summary>
        /// Renumbers tenTruong, default STT, as 1, 2, 3 in Rows order. Deleted rows are skipped,
        /// because writing to a deleted row throws, and they do not take a number.
        /// </summary>
        public static void STT_DanhLaiTangDan(DataTable dt, string tenTruong)
        {
            if (dt == null)
                return;
            if (tenTruong == string.Empty)
                tenTruong = fn_STT;


            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                }
                else dr[tenTruong] = i++;
            }
        }

        public static bool STT_DaDungTangDan(DataTable dt)
        {
            return STT_DaDungTangDan(dt, string.Empty);
        }

        /// <summary>
        /// Returns true when the numbers of non-deleted rows rise by exactly 1 each, from any
        /// starting value: 3, 4, 5 passes and 1, 3 fails. A null table, an empty table or a single
        /// row count as true. Values go through ChuyenDoi.getInt before comparison.
        /// </summary>
        public static bool STT_DaDungTangDan(DataTable dt, string tenTruong)
        {
            if (dt == null)
                return true;
            if (tenTruong == string.Empty)
                tenTruong = fn_STT;

            int i = 0;
            int rangBuoc = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                }
                else
                {
                    int gt = ChuyenDoi.getInt(dr[tenTruong]);
                    if (i == 0)
                    {
                        rangBuoc = gt;
                        i++;
                    }
                    else
                    {
                        if (rangBuoc != gt - 1)
                            return false;
                        else
                        {
                            i++;
                            rangBuoc = gt;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets each listed field on the row to DBNull; names that are not columns of its table are
        /// skipped.
        /// </summary>
        public static void setNull_DaraRow(DataRow dr, System.Collections.ArrayList truong)
        {
            foreach (string bien in truong)
            {
                if (dr.Table.Columns.Contains(bien))
                {
                    dr[bien] = System.DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Trường cần loại bỏ
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="truong_loaibo"></param>
        /// <returns></returns>
        public static System.Collections.ArrayList getList_Field(DataTable dt, System.Collections.ArrayList truong_loaibo)
        {
            // Collects column names not found in truong_loaibo. ArrayList.Contains uses Equals, so
            // the exclusion is case-sensitive.
            System.Collections.ArrayList re = new System.Collections.ArrayList();
            foreach (DataColumn cl in dt.Columns)
            {
                if (!truong_loaibo.Contains(cl.ColumnName))
                    re.Add(cl.ColumnName);
            }
            return re;
        }

        /// <summary>
        /// Joins column names with commas and skips those that KyTu.tontaiGiaTri_TrongChuoi finds
        /// in the comma-separated truongBoQua. An empty truongBoQua lists every column.
        /// </summary>
        public static string getList_Field_Str(DataTable dt, string truongBoQua)
        {
            string re = string.Empty;
            foreach (DataColumn cl in dt.Columns)
            {
                if (truongBoQua.Length > 0)
                    if (KyTu.tontaiGiaTri_TrongChuoi(truongBoQua, cl.ColumnName, ',', true))
                        continue;
                re = re + "," + cl.ColumnName;
            }
            if (re.Length > 0)
                re = re.Substring(1);
            return re;
        }

        /// <summary>
        /// Đếm số dòng theo từng nhóm
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tenTruong_Nhom"></param>
        /// <param name="tenTruong_Dem"></param>
        /// <returns></returns>
        public static DataTable sumCountIF(DataTable dt, string tenTruong_Nhom, string tenTruong_Dem)
        {
            // The distinct table has the group field at index 0, so the added Count column is
            // index 1. Each group's count comes from Count_Value on tenTruong_Dem with an equality
            // filter on the group value. The Count column is untyped, so counts are stored as
            // text.
            DataTable data = distinct_Data(dt, tenTruong_Nhom);
            data.Columns.Add("Count");
            foreach (DataRow r in data.Rows)
            {
                string giaTri = r[0].ToString();
                r[1] = DataTableHelper.Count_Value(dt, tenTruong_Dem, tenTruong_Nhom + "=" + KyTu.SQL_TaoDauNhay(giaTri));
            }

            return data;
        }

        /// <summary>
        /// Gives the same result as sumCountIF, but with a typed int Count column. The distinct
        /// step runs on a copy, so dt's DefaultView is not touched.
        /// </summary>
        public static DataTable Group_Cout(DataTable dt, string tenTruong_Nhom, string tenTruong_Dem)
        {
            DataTable data = dt.Copy();
            DataView dv = data.DefaultView;
            // Call the To method to return a DataTable object.
            DataTable tableNew = dv.ToTable(true, tenTruong_Nhom);
            tableNew.Columns.Add("Count", typeof(int));
            foreach (DataRow r in tableNew.Rows)
            {
                string manhom = ChuyenDoi.getString(r[tenTruong_Nhom]);
                r["Count"] = DataTableHelper.Count_Value(dt, tenTruong_Dem, tenTruong_Nhom + "=" + KyTu.SQL_TaoDauNhay(manhom));
            }
            return tableNew;
        }

        /// <summary>
        /// Returns the zero-based Rows index of the first row whose trimmed field text equals the
        /// trimmed search text, or -1 when none does.
        /// </summary>
        public static int getPostionRow(DataTable dt, string tenTruong, string giaTriTim)
        {
            int vitri = 0;
            foreach (DataRow r in dt.Rows)
            {
                string giaTriRow = ChuyenDoi.getString(r[tenTruong]);
                if (giaTriRow.Trim() == giaTriTim.Trim())
                    return vitri;
                vitri++;
            }
            return -1;
        }

        /// <summary>
        /// Creates a new Random on every call; the overload taking a Random lets a caller reuse one
        /// instance across many draws.
        /// </summary>
        public static object Random(DataTable dt, int cell)
        {
            Random randomDon = new Random(); // tao hat giong cho random, must use
            return Random(randomDon, dt, cell);
        }

        /// <summary>
        /// Picks a row index from 0 to Rows.Count - 1. Next's upper bound is exclusive, so 5 rows
        /// give Next(0, 5) and indexes 0 to 4. cell is a column index. A null or empty table gives
        /// null.
        /// </summary>
        public static object Random(Random ranDon, DataTable dt, int cell)
        {
            if (dt == null) return null;
            int vitriBatDau = 0;
            int vitriKetThuc = dt.Rows.Count - 1;
            if (vitriKetThuc < 0)
                return null;
            int vitri = ranDon.Next(vitriBatDau, vitriKetThuc + 1);
            object giaTri = dt.Rows[vitri][cell];
            return giaTri;
        }

        /// <summary>
        /// Uses the same index choice. For an empty table, Next(0, 0) returns 0, Rows[0] throws,
        /// and the catch returns null.
        /// </summary>
        public static DataRow Random_DataRow(DataTable dt, Random rd)
        {
            try
            {
                if (dt == null)
                    return null;
                int vitriBatDau = 0;
                int vitriKetThuc = dt.Rows.Count - 1;
                int vitri = rd.Next(vitriBatDau, vitriKetThuc + 1);
                return dt.Rows[vitri];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes rows with indexes tu to den - 1, working backwards. Delete removes Added rows
        /// from the collection at once, so walking from the end keeps the lower indexes valid. For
        /// tu 1 and den 4, rows 3, 2 and 1 are deleted. AcceptChanges then removes the marked rows
        /// and commits other pending changes.
        /// </summary>
        public static void XoaRow(ref DataTable dt, int tu, int den)
        {
            for (int i = den - 1; i >= tu; i--)
            {
                dt.Rows[i].Delete();
            }
            dt.AcceptChanges(); // dòng này rất important
        }

        /// <summary>
        /// Keeps only the first row. For an empty table the loop range is empty and nothing is
        /// deleted.
        /// </summary>
        public static void XoaRow_LayDongDau(ref DataTable dt)
        {
            XoaRow(ref dt, 1, dt.Rows.Count);
        }

        /// <summary>
        /// Returns null when the column does not exist, and the cell value, possibly DBNull, when
        /// it does.
        /// </summary>
        public static object getValueCell_From_DataRow(DataRow dr, string tenCot)
        {
            if (dr.Table.Columns.Contains(tenCot))
                return dr[tenCot];
            else
                return null;
        }

        /// <summary>
        /// Xáo trộn thứ tự các dòng
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rd"></param>
        /// <returns></returns>
        public static DataTable random_Data(DataTable data, Random rd)
        {
            // Each row gets a random key from 1 to Rows.Count; the upper bound of Random.Next is
            // exclusive, hence the + 1. Keys can repeat. Sorting by this key gives the shuffled
            // order, and the key column is removed only from the returned table, not from data.
            if (!data.Columns.Contains("SYS_ID_RDOM"))
                data.Columns.Add("SYS_ID_RDOM", typeof(int));
            // All keys come from rd, so a Random created with a fixed seed gives a repeatable
            // order. The sort is set on data's DefaultView and stays there after the call.
            foreach (DataRow r in data.Rows)
            {
                r["SYS_ID_RDOM"] = rd.Next(1, data.Rows.Count + 1);
            }

            DataView dv = data.DefaultView;
            dv.Sort = "SYS_ID_RDOM ASC";
            DataTable table = dv.ToTable();
            if (data.Columns.Contains("SYS_ID_RDOM"))
                table.Columns.Remove("SYS_ID_RDOM");
            return table;
        }

        /// <summary>
        /// Chép cấu trúc
        /// </summary>
        /// <param name="dtGoc"></param>
        /// <param name="dtXL"></param>
        public static void SaoChepCauTruc(DataTable dtGoc, DataTable dtXL)
        {
            // Adds to dtXL each column of dtGoc that it lacks, copying only the name and type.
            // Expressions, defaults and other column settings are not copied, and no rows are
            // copied.
            foreach (DataColumn cl in dtGoc.Columns)
            {
                if (!dtXL.Columns.Contains(cl.ColumnName))
                {
                    DataColumn cl2 = new DataColumn(cl.ColumnName, cl.DataType);
                    dtXL.Columns.Add(cl2);
                }
            }
        }

        /// <summary>
        /// Checks Type.Name: Int16, Int32, Int64 and Double give true, while Decimal, Single and
        /// UInt32 give false. A missing column throws instead of returning false.
        /// </summary>
        public static bool LaTruongKieuSo(DataTable data, string tenTruong)
        {
            if (data.Columns.Contains(tenTruong))
            {
                Type k = data.Columns[tenTruong].DataType;
                string gt = k.Name.ToLower();
                if (gt.StartsWith("int") || gt.StartsWith("double"))
                    return true;
                else
                    return false;
            }
            throw new Exception("Không tồn tại trường " + tenTruong);
        }

        /// <summary>
        /// Blanks repeated keys: for consecutive rows whose trimmed key equals the last key kept,
        /// the key and every column listed in truongGop_arr are set to DBNull. Keys A, A, B become
        /// A, blank, B. Only adjacent repeats are merged, so grouping all equal keys needs data
        /// sorted by khoaChinh. A first row with an empty key also counts as a repeat, because
        /// result starts empty.
        /// </summary>
        public static void GopDuLieu_GiongNhau(DataTable data, string khoaChinh, System.Collections.ArrayList truongGop_arr)
        {
            string result = string.Empty;
            for (int i = 0; i < data.Rows.Count; i++)
            {
                DataRow r = data.Rows[i];
                DataRow previousRow = null;
                if (i > 0)
                    previousRow = data.Rows[i - 1];

                string giaTri = ChuyenDoi.getString_Trim(r[khoaChinh]);
                //Nếu khác nhau
                if (result != giaTri)
                {
                    // result keeps the key text of the last row that was kept, so a run of three
                    // equal keys blanks the second and third rows.
                    result = giaTri;
                    continue;
                }

                r[khoaChinh] = DBNull.Value;
                foreach (DataColumn cl in data.Columns)
                {
                    if (!truongGop_arr.Contains(cl.ColumnName)) continue;
                    r[cl.ColumnName] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Returns the union of key texts: all of data1's values in order, including its own
        /// duplicates, followed by data2's values not already present. For keys A, A in data1 and
        /// B, A in data2, the result is A, A, B.
        /// </summary>
        public static System.Collections.ArrayList GopDuLieu_GiongNhau(DataTable data1, string key1, DataTable data2, string key2)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            foreach (DataRow r in data1.Rows)
            {

                string giaTri = ChuyenDoi.getString_Trim(r[key1]);
                result.Add(giaTri);
            }
            foreach (DataRow r in data2.Rows)
            {
                string giaTri = ChuyenDoi.getString_Trim(r[key2]);
                if (!result.Contains(giaTri))
                    result.Add(giaTri);
            }
            return result;
        }

        /// <summary>
        /// For each row, looks up the trimmed key in dtDanhMuc with FindValue_str and writes the
        /// result into truong_Goc_Description, which is created as a string column when missing.
        /// Keys without a match get the empty string.
        /// </summary>
        public static void Loopkup_DuLieu(DataTable dtGoc, DataTable dtDanhMuc, string truong_Goc_KEY, string truong_Goc_Description, string truong_DM_KEY, string truong_DM_LayDuLieu)
        {
            if (!dtGoc.Columns.Contains(truong_Goc_Description))
                dtGoc.Columns.Add(truong_Goc_Description, typeof(string));
            foreach (DataRow r in dtGoc.Rows)
            {
                string gtGoc = ChuyenDoi.getString_Trim(r[truong_Goc_KEY]);
                string des = FindValue_str(dtDanhMuc, truong_DM_KEY, gtGoc, truong_DM_LayDuLieu);
                r[truong_Goc_Description] = des;
            }
        }

        /// <summary>
        /// Returns true when ChuyenDoi.getDateTime converts every value of the column without
        /// throwing, and stops at the first failure. An empty table returns true.
        /// </summary>
        public static bool CheckCotNgay_Yes_No(DataTable data, string tenCot)
        {
            foreach (DataRow r in data.Rows)
            {
                object gtRow = r[tenCot];
                try
                {
                    DateTime gt = ChuyenDoi.getDateTime(gtRow);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Collects one line per row that ChuyenDoi.getDateTime cannot convert, with 1-based row
        /// numbers. dongSo is incremented before the conversion, so the failing row's own number is
        /// reported. An empty result means every row converted.
        /// </summary>
        public static string CheckCotNgay_Str(DataTable data, string tenCot)
        {
            string re = string.Empty;
            int dongSo = 0;
            foreach (DataRow r in data.Rows)
            {
                object gtRow = r[tenCot];
                try
                {
                    dongSo++;
                    DateTime gt = ChuyenDoi.getDateTime(gtRow);
                }
                catch (Exception)
                {
                    re = re + string.Format("Cột {0}: hàng thứ {1} định dạng ngày chưa đúng", tenCot, dongSo) + Environment.NewLine;
                }
            }
            return re;
        }

        /// <summary>
        /// Tests each value's text with MyValidation.IsNumber; DBNull becomes the empty string.
        /// Rows it rejects and rows that throw are both listed with 1-based numbers, and for the
        /// latter the error text is added.
        /// </summary>
        public static string CheckCotPhaiLaSo_Str(DataTable data, string tenCot)
        {
            string re = string.Empty;
            int dongSo = 0;
            foreach (DataRow r in data.Rows)
            {
                object gtRow = r[tenCot];
                try
                {
                    dongSo++;
                    if (!MyValidation.IsNumber(gtRow.ToString()))
                        re = re + string.Format("Cột {0}: hàng thứ {1} định dạng số chưa đúng", tenCot, dongSo) + Environment.NewLine;
                }
                catch (Exception ex)
                {
                    re = re + string.Format("Cột {0}: hàng thứ {1} định dạng số chưa đúng, Lỗi: {2}", tenCot, dongSo, ex.Message) + Environment.NewLine;
                }
            }
            return re;
        }
    }
}
