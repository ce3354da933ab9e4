/*
 * Turns loosely typed values such as database cells, boxed numbers and user text into doubles,
 * ints, strings, dates, lists and tables. Most getters call IsNULL_ALL first, so null, DBNull,
 * empty text and the text forms of NaN and infinity become 0, an empty string or DateTime(1,1,1).
 * getInt, getInt_Try, getFloat_Tu_So and the expression helpers catch conversion errors and return
 * 0. getDouble, getFloat, getBool, getDateTime and getInt_64 let Convert throw on text it cannot
 * parse. The rest joins and splits lists, converts byte units, parses day-first dates and
 * comma-decimal numbers, and evaluates arithmetic text through DataTable.Compute.
 */
using System;
using System.Collections;
using System.Data;

namespace RenviRex
{
    public class ChuyenDoi
    {
        #region method Null
        /// <summary>
        /// Checks the value's ToString text, so a double whose text is "NaN", "Infinity" or
        /// "-Infinity" counts as missing, just like null, DBNull or an empty string.
        /// Whitespace-only text is not caught here.
        /// </summary>
        public static bool IsNULL_ALL(Object ob)
        {
            if (ob == null || ob == DBNull.Value || ob.ToString() == "NaN"
                || ob.ToString() == "-Infinity" || ob.ToString() == "Infinity"
                || ob.ToString() == string.Empty) return true;
            return false;
        }

        public static double getDouble(Object ob)
        {
            if (IsNULL_ALL(ob)) return 0;
            if (getString_Trim(ob) != string.Empty) return Convert.ToDouble(ob);
            return 0;
        }
        /// <summary>
        /// Goes through single precision and then widens, so 0.1 comes back as about 0.10000000149.
        /// There is no catch, so text that is not a number throws.
        /// </summary>
        public static double getFloat(Object ob)
        {
            if (IsNULL_ALL(ob)) return 0;
            return Convert.ToSingle(ob);
        }
        /// <summary>
        /// A null str fails at Trim, and any text float.Parse rejects fails at the parse. Both land
        /// in the catch, so every failure returns 0. Parsing uses the current culture.
        /// </summary>
        public static float getFloat_Tu_So(string str)
        {
            try
            {
                str = str.Trim();
                if (str == string.Empty) return 0;
                return float.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// A zero divisor returns 0 instead of infinity or NaN, so callers can't tell it apart from
        /// a real zero quotient.
        /// </summary>
        public static double Chia_2_So(double so_Tren, double so_Duoi)
        {
            if (so_Duoi == 0) return 0;
            return so_Tren / so_Duoi;
        }

        public static string getString(Object ob)
        {
            if (IsNULL_ALL(ob)) return string.Empty;
            return ob.ToString();
        }

        public static string getString_Trim(Object ob)
        {
            return getString(ob).Trim();
        }
        public static string getString_ChuThuong(Object ob)
        {
            return getString(ob).ToLower();
        }

        /// <summary>
        /// An index at or past the end returns an empty string. A negative index still reaches
        /// arr[index] and throws.
        /// </summary>
        public static string getString_Array(string[] arr, int index)
        {
            if (arr.Length > index)
                return arr[index];
            return string.Empty;
        }
        public static int getInt(Object ob)
        {
            // Convert.ToInt32 rounds a double to the nearest even integer, so 2.5 gives 2 and 3.5
            // gives 4. The text "2.5" throws inside Convert and is caught, giving 0.
            try
            {
                if (IsNULL_ALL(ob)) return 0;
                return Convert.ToInt32(ob);
            }
            catch
            {
                return 0;
            }

        }
        public static bool getBool(Object ob, bool macDinh)
        {
            if (IsNULL_ALL(ob)) return macDinh;
            // On a string, Convert.ToBoolean accepts only "True" or "False" in any letter case and
            // throws on other text. On a number, any nonzero value gives true.
            return Convert.ToBoolean(ob);
        }
        /// <summary>
        /// ok = true , k ok = false , khac => macdinh
        /// </summary>
        /// <param name="gt"></param>
        /// <returns></returns>
        public static bool getBool_CoKhong(string gt, bool macDinh)
        {
            // gt goes through TiengViet.BoDau and is lowercased before the comparisons, so only
            // these exact results map to true or false. Any other word gives macDinh.
            gt = TiengViet.BoDau(gt).ToLower();
            if (gt == "co" || gt == "1") return true;
            if (gt == "khong" || gt == "ko") return false;
            return macDinh;
        }

        public static DateTime getDateTime(Object ob)
        {
            // DateTime(1,1,1) is DateTime.MinValue and serves as the "no date" value.
            // Convert.ToDateTime below reads text in the current culture and throws on text it
            // can't parse.
            if (IsNULL_ALL(ob))
            {
                return new DateTime(1, 1, 1);
            }
            if (ob.ToString() != string.Empty)
                return Convert.ToDateTime(ob);
            return new DateTime(1, 1, 1);
        }

        public static string conver_DateTime_Str(DateTime ngay)
        {
            // In a custom format, '/' is replaced by the current culture's date separator, so the
            // output does not always contain slashes.
            return ngay.ToString("dd/MM/yyyy");
        }

        public static string[] ArrrayList_To_ArrayString(ArrayList arrList)
        {

            string[] arrStr = new string[arrList.Count];
            for (int i = 0; i < arrList.Count; i++)
            {
                // Each element goes through getString_Trim, so null or DBNull entries become empty
                // strings.
                arrStr[i] = ChuyenDoi.getString_Trim(arrList[i]);
            }
            return arrStr;
        }
        public static ArrayList Convert_Str_To_ArrayList(string str, char kyTu)
        {

            ArrayList arr = new ArrayList();

            // Empty input returns an empty list, where Split would give a list holding one empty
            // string. A null str passes this check and throws at Split.
            if (str == string.Empty) return arr;
            foreach (string tmp in str.Split(new char[] { kyTu }))
            {
                arr.Add(tmp);
            }

            return arr;
        }

        public static ArrayList Convert_DataTable_To_ArrayList_KoEpKieu(DataTable dt, string truong)
        {
            ArrayList r = new ArrayList();
            // A null table returns null, not an empty list. Cell values are added unconverted, so
            // DBNull cells stay DBNull.
            if (dt == null) return null;
            foreach (DataRow dr in dt.Rows)
            {
                r.Add(dr[truong]);
            }
            return r;
        }
        public static ArrayList Convert_DataTable_To_ArrayList(DataTable dt, string truong)
        {
            ArrayList r = new ArrayList();
            string temp;
            if (dt == null) return null;
            foreach (DataRow dr in dt.Rows)
            {
                // Unlike the KoEpKieu variant, each cell becomes a trimmed string, with DBNull
                // turned into "".
                temp = ChuyenDoi.getString_Trim(dr[truong]);
                r.Add(temp);
            }
            return r;
        }
        public static string Convert_ArrayList_To_Str(ArrayList arr, string kyTu)
        {
            // Adds the separator before each item, then removes the first one. For ["a","b"] with
            // ", " it builds ", a, b" and returns "a, b". Every element must be a string, or the
            // foreach cast throws.
            if (arr == null || arr.Count == 0) return string.Empty;
            string str = string.Empty;
            foreach (string tmp in arr)
            {
                str = str + kyTu + tmp;
            }
            if (str != string.Empty) str = str.Substring(kyTu.Length);
            str = str.Trim();
            return str;
        }
        public static string Convert_ArrayList_To_Str_Custom(ArrayList arr, string cuPhap, int catTuBenTrai)
        {
            if (arr == null || arr.Count == 0) return string.Empty;
            string str = string.Empty;
            foreach (string tmp in arr)
            {
                // Each item is formatted through cuPhap and the pieces are joined. The joined text
                // is trimmed, then catTuBenTrai characters are cut from its left. For example,
                // cuPhap ",'{0}'" with cut 1 turns ["a","b"] into "'a','b'".
                str += string.Format(cuPhap, tmp);
            }
            str = str.Trim();
            if (str != string.Empty) str = str.Substring(catTuBenTrai);
            return str;
        }
        public static string Convert_DataRowArr_To_Str(DataRow[] arr, string tenCot, string kyTu)
        {
            if (arr == null || arr.Length == 0) return string.Empty;
            string str = string.Empty;
            foreach (DataRow tmp in arr)
            {
                str = str + kyTu + ChuyenDoi.getString(tmp[tenCot]);
            }
            str = str.Trim();
            // Exactly one leading character is removed after trimming. With separator "," and
            // cells "x","y", ",x,y" becomes "x,y".
            if (str != string.Empty) str = str.Substring(1);
            return str;
        }
        #endregion

        #region method INT

        public static int getInt_Try(Object ob)
        {
            try
            {
                if (IsNULL_ALL(ob)) return 0;
                return Convert.ToInt32(ob);
            }
            catch { return 0; }
        }
        /// <summary>
        /// No catch here: text that is not an integer throws. A double is rounded to even, as in
        /// getInt.
        /// </summary>
        public static Int64 getInt_64(Object ob)
        {
            if (IsNULL_ALL(ob)) return 0;
            return Convert.ToInt64(ob);
        }
        //---------------------------------------- quy đổi các đơn vị thành KB

        public static int quyDoi_B_TO_KB(long b)
        {
            // Integer division drops the remainder, so 1500 bytes give 1 KB.
            int kb = (int)(b / 1024);
            return kb;
        }

        public static double quyDoi_KB_TO_BM(int kb)
        {
            double bM = kb / 1024.0;
            return bM;
        }

        /// <summary>
        /// Goes through whole kilobytes first, so anything under 1 KB is lost: 1023 bytes give 0
        /// MB, and 1536 bytes give 1/1024 MB.
        /// </summary>
        public static double quyDoi_B_TO_MB(long b)
        {
            int kb = quyDoi_B_TO_KB(b);
            return quyDoi_KB_TO_BM(kb);
        }

        public static double quyDoi_MB_TO_GB(double b)
        {
            return b / 1024.0;
        }

        public static double quyDoi_KB_TO_GB(long kb)
        {
            // kb / 1024 is integer division, so the part under a whole MB is dropped before the
            // last step. 1572864 KB gives 1536 MB and then 1.5 GB, while 1000 KB gives 0.
            double bM = (int)(kb / 1024);
            return quyDoi_MB_TO_GB(bM);
        }



        #endregion
        #region method DATETIME

        /// <summary>
        /// Without a ':' the text must be day/month/year. With one, it is split on '/', ' ' and ':'
        /// and must yield day, month, year, hour, minute, second in that order. A missing part,
        /// such as a time without seconds, a non-numeric piece or an out-of-range value all fall to
        /// the catch and give DateTime(1,1,1). A null date also lands there.
        /// </summary>
        public static DateTime Convert_Str_ToDate(string date)
        {
            DateTime ngay;
            try
            {
                if (date.Trim().Length == 0)
                    ngay = new DateTime(1, 1, 1);
                else
                {
                    string[] array_ngay;

                    if (date.IndexOf(":") == -1)
                    {
                        array_ngay = date.Split(new char[] { '/' });
                        ngay = new DateTime(int.Parse(array_ngay[2]), int.Parse(array_ngay[1]), int.Parse(array_ngay[0]));
                    }
                    else
                    {
                        array_ngay = date.Split(new char[] { '/', ' ', ':' });
                        ngay = new DateTime(int.Parse(array_ngay[2]), int.Parse(array_ngay[1]), int.Parse(array_ngay[0]),
                            int.Parse(array_ngay[3]), int.Parse(array_ngay[4]), int.Parse(array_ngay[5])
                            );
                    }
                }
                return ngay;
            }
            catch
            {
                ngay = new DateTime(1, 1, 1);
                return ngay;
            }
        }

        #endregion

        #region method Double

        /// <summary>
        /// Treats ',' as the decimal mark and '.' as a thousands mark. For "1.234,5", t becomes
        /// "1234,5", then the fraction "5" is split off and t is cut to "1234". The result is 1234
        /// plus the parse of "0,5". That parse uses the current culture, so it gives 0.5 only where
        /// ',' is that culture's decimal mark.
        /// </summary>
        public static double Convert_Str_To_Doublie(string gt)
        {
            string daucham = ",";
            // daucham is fixed to ",", so dauKhac is always ".".
            string dauKhac = daucham == "." ? "," : ".";
            string t = gt.Replace(dauKhac, "");
            string phan_le = "";
            if (t.Contains(daucham))
            {
                phan_le = gt.Split(new char[] { daucham[0] })[1];
                t = t.Substring(0, t.IndexOf(daucham));
            }

            double gtTra = getDouble(t);
            double le;
            if (gt.Contains(daucham))
            {
                double.TryParse("0," + phan_le, out le);
                // Phần lẻ mang dấu của phần nguyên: -12,5 => -12 - 0,5
                gtTra += t.Trim().StartsWith("-") ? -le : le;
            }
            return gtTra;
        }

        #endregion

        #region update 28/11/2011

        /// <summary>
        /// Wraps a bare format spec into a composite format item: "N0" becomes "{0:N0}". A string
        /// that already starts with "{0:" is returned unchanged.
        /// </summary>
        public static string DinhDang_HienThi(string _format)
        {
            string str = _format;
            if (!str.StartsWith("{0:")) str = "{0:" + str + "}";
            return str;
        }
        public static System.Drawing.Font taoFont(System.Drawing.Font fontHH, string lenh)
        {
            System.Drawing.FontStyle kieuFont = System.Drawing.FontStyle.Regular;
            // If lenh contains both words, bold wins. Only the family name and size are taken from
            // fontHH.
            if (lenh.Contains(@"dam")) kieuFont = System.Drawing.FontStyle.Bold;
            else if (lenh.Contains(@"nghieng")) kieuFont = System.Drawing.FontStyle.Italic;
            System.Drawing.Font fontReturn = new System.Drawing.Font(fontHH.FontFamily.Name, fontHH.Size, kieuFont);
            return fontReturn;
        }
        /// <summary>
        /// ví dụ 2+3*79 => sẽ tự tính được
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static double getPhepTinh_TuChuoi(string ct)
        {
            try
            {
                DataTable dt = new DataTable();
                // DataTable.Compute evaluates the text with an empty filter, so "2+3*79" gives
                // 239. A syntax error or an unknown name throws and is caught, returning 0.
                object TinhNhanh = dt.Compute(ct, "");
                return getDouble(TinhNhanh);
            }
            catch
            {
                return 0;
            }
        }
        public static Int64 getPhepTinh_TuChuoi_Tron(string ct)
        {
            try
            {
                // The double result is rounded to the nearest even integer by Convert.ToInt64, so
                // 2.5 becomes 2 and 3.5 becomes 4.
                return getInt_64(getPhepTinh_TuChuoi(ct));
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Each CRLF-separated piece from KyTu.Slip_String becomes a row, and each tab-separated
        /// piece a cell. Blank rows are skipped. Whenever a row has more cells than there are
        /// columns, string columns Cot1, Cot2 and so on are added first. A first row of two cells
        /// makes Cot1 and Cot2, and a later row of three adds Cot3. Shorter rows leave their
        /// trailing columns empty.
        /// </summary>
        public static DataTable Conver_StrTab_To_DataTable(string str)
        {
            DataTable dtReturn;
            string[] rows = RenviRex.KyTu.Slip_String(str, "\r\n");
            dtReturn = new DataTable();
            foreach (string row in rows)
            {
                if (row.Trim() == string.Empty) continue;
                string[] cells = RenviRex.KyTu.Slip_String(row, "\t");
                int soCotToiCanThem = cells.Length - dtReturn.Columns.Count;
                for (int j = 1; j <= soCotToiCanThem; j++)
                {
                    dtReturn.Columns.Add("Cot" + (dtReturn.Columns.Count + 1), typeof(string));
                }
                dtReturn.Rows.Add(cells);
            }
            return dtReturn;
        }
        /// <summary>
        /// Hàm này dùng cho 1 đối số thôi vd <C{0}> sẽ thế {0}
        /// </summary>
        /// <param name="giaTri_txt">Chuỗi giá trị mặc định, có chứa các lệnh trong cặp ngoặc ví dụ <ham></ham></param>
        /// <param name="ndung">Nội dung </param>
        public static string formatString(string giaTri_txt, object ndung)
        {
            // The object is trimmed to a string first, so null and DBNull become "".
            return formatString(giaTri_txt, getString_Trim(ndung));
        }
        public static  string formatString(string giaTri_txt, string ndung)
        {
            // The template is used only when it holds both braces. "<C{0}>" with "5" gives "<C5>".
            // Without braces, ndung is returned alone and the template is ignored.
            if (giaTri_txt.Contains("{") && giaTri_txt.Contains("}"))//laf 1 lenh
                return string.Format(giaTri_txt, ndung);
            else
                return ndung;
        }
        /// <summary>
        /// vd : nguon : <t>{noidung}</t><h>{hoaDon}</h> dichden : <t>a</t><h>a</h>
        /// </summary>
        /// <param name="giaTri_txt">Chuỗi giá trị mặc định, có chứa các lệnh trong cặp ngoặc ví dụ <ham></ham></param>
        /// <param name="macDinhNeuRong">Giá trị mặc định trả về nếu chuỗi lệnh không chứa }</param>
        /// <param name="ts">là cặp có lẽ là tham số cần thay thế với chuỗi{noidung}</param>
        /// <returns></returns>
        public static string formatString_mul(string giaTri_txt, string macDinhNeuRong, params string[] ts)
        {
            // ts is read in pairs: the name to replace, then its replacement. The extra i++ moves
            // the loop two places at a time. With an odd count, ts[i + 1] throws
            // IndexOutOfRangeException.
            string chuoiThayThe = giaTri_txt.Trim();
            // The brace test looks at the untrimmed template. If no '}' is present, macDinhNeuRong
            // becomes the text that the pairs are applied to.
            if (!giaTri_txt.Contains("}")) chuoiThayThe = macDinhNeuRong;
            for (int i = 0; i < ts.Length; i++)
            {
                string tuThayThe = ts[i];
                string tuDuocThayThe = ts[i + 1];
                chuoiThayThe = chuoiThayThe.Replace("{" + tuThayThe + "}", tuDuocThayThe);
                i++;
            }
            return chuoiThayThe;
        }
        public static string NeuLaThi(string giaTriGoc, string giaTriLa, string giaTriThayThe)
        {
            if (giaTriGoc == giaTriLa) return giaTriThayThe;
            return giaTriGoc;
        }
        public static DataRow getDataRow(DataTable dt)
        {
            // Returns the first row, or null for a null or empty table.
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0];
            return null;
        }

        public static System.Drawing.Color Color_FromStr(string str)
        {
            // The words "do" and "xanh" and an empty string are turned into English color names.
            // Any other text goes to Color.FromName unchanged.
            if (str == string.Empty || str == "do") str = "red";
            else if (str == "xanh") str = "blue";
            return System.Drawing.Color.FromName(str);
        }
        #endregion
    }
}
