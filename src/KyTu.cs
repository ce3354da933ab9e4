/*
 * Static string helpers: SQL literal quoting, input screening, space and separator cleanup,
 * splitting and picking pieces, "key:value" lookups, EAN check digits, and text wrapping by
 * measured width. Many build on each other. SQL_TaoDauNhay runs SQLWhere_XuLy, ThayThe_ThamSo uses
 * getKyTu_2Ben_Arr, timGiaTri_TrongChuoi uses tachChuoi and Slip_String, and getArr_TheoWidth uses
 * getWidthText and BoDi1TuPhiaSauCung.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Drawing;
using System.Web;

namespace RenviRex
{
    public class KyTu
    {
        public static string SQLWhere_XuLy(string gt)
        {
            // Doubling each quote lets the value sit inside a SQL '...' literal, so O'Brien
            // becomes O''Brien.
            gt = gt.Replace("'", "''");
            return gt;
        }
        public static string TaoRaDayChu(string chu, int sl)
        {
            string kq="";
            // A count of zero or less leaves the loop unrun and returns "".
            for (int i = 0; i < sl; i++)
            {
                kq += chu;
            }
            return kq;
        }
        public static string BoDauNhayDon(string gt)
        {
            gt = gt.Replace("'", "");
            return gt;
        }
        public static string SQL_TaoDauNhay(int gt)
        {
            return SQL_TaoDauNhay(gt.ToString());
        }
        public static string SQL_TaoDauNhay(object gt)
        {
            return SQL_TaoDauNhay(ChuyenDoi.getString(gt));
        }
        public static string SQL_TaoDauNhay(string gt)
        {
            gt = SQLWhere_XuLy(gt);
            // For example, "O'Brien" becomes 'O''Brien', with the outer quotes added here.
            return "'" + gt + "'";
        }
        /// <summary>
        /// Returns true only for non-blank text with none of the checkInputErr tokens, no space
        /// and no Vietnamese diacritics.
        /// </summary>
        public static bool checkINPUT_KEY(string str)
        {
            // Blank input fails before any other check, and a null string throws at Trim.
            if (str.Trim() == string.Empty)
                return false;
            if (!checkInputErr(str)
                && !isSPACE(str)
                && !TiengViet.isCoDauTiengViet(str))
                return true;
            return false;
        }
        public static bool checkInputErr(string str)
        {
            bool coLoi = false;
            // Each test is a case-sensitive substring search, so any occurrence anywhere, such as
            // "=" or "script", marks the text as bad.
            if (str.Contains("=") || str.Contains("'") || str.Contains("union") || str.Contains("\\") ||
                str.Contains("/") || str.Contains("{") || str.Contains("}") || str.Contains(">") ||
                str.Contains("<") || str.Contains("script") || str.Contains("{") || str.Contains("#") ||
                str.Contains("}") || str.Contains("delete") || str.Contains("update") ||
                str.Contains("insert") || str.Contains("update"))
                coLoi = true;
            return coLoi;
        }
        //kiểm tra trên chuỗi có dấu cách không
        public static bool isSPACE(string str)
        {
            // Only the ordinary space character counts; tabs and line breaks do not.
            if (str.IndexOf(" ") >= 0)
                return true;
            return false;
        }
        //bộ bỏ các ký tự dấu cách lon, dư trong chuỗi
        public static string cutSPACE(string str)
        {
            if (str.IndexOf("  ") >= 0)
            {
                str = str.Replace("  ", " ");
                // The recursion repeats until no double space is left. Four spaces shrink to two,
                // then to one.
                str = cutSPACE(str);
            }
            return str;
        }
        public static string XoaDauCach(string str)
        {
            str = cutSPACE(str);
            str = str.Replace(" ", "");
            return str;
        }
        //đổi ký tự phân cách sang , dấu phẩy
        public static string ChuyenVeKyTuPhanCach(string str)
        {
            str = str.Replace(";", ",");
            // After this, ';' and CRLF both act as commas, so "a;b\r\nc" splits into "a", "b",
            // "c". A lone "\n" is kept.
            str = str.Replace("\r\n", ",");
            return str;
        }
        public static string XoDauXuongDong(string str)
        {
            // CRLF is removed first, then any remaining lone LF or CR.
            str = str.Replace("\r\n", "");
            str = str.Replace("\n", "");
            str = str.Replace("\r", "");
            return str;
        }
        public static string[] conver_ToArr_ChuoiCach(string str)
        {
            str=ChuyenVeKyTuPhanCach(str);
            return str.Split(new Char[] {','});
        }
        public static string ThayThe_ThamSo(string str, string[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                // Placeholder {i} takes arr[i]. With "Xin {0} {2}" and ["An"] the result so far is
                // "Xin An {2}". A null entry throws at ToString.
                str = str.Replace("{" + i + "}", arr[i].ToString());
            }
            // Any placeholder still left is found here and erased, so the example ends as "Xin An
            // ". getKyTu_2Ben_Arr returns null for an empty string, which is why the loop below
            // checks for null.
            string[] thamSoConLai=getKyTu_2Ben_Arr(str, "{", "}");
            for (int i = 0; thamSoConLai != null && i < thamSoConLai.Length; i++)
            {
                str = str.Replace("{" + thamSoConLai[i] + "}", "");
            }
            return str;
        }
        public static string tachChuoi(string str, string kyTu_cach, bool  layPhanDau)
        {
            return tachChuoi(str, kyTu_cach, layPhanDau, false);
        }
        public static string tachChuoi(string str, string kyTu_cach, bool layPhanDau,bool timKoThay_LayPChinh)
        {
            //dùng hàm này để lấy ký tự đầu hay cuối về
            int vt = str.IndexOf(kyTu_cach);
            // When the separator is missing, the flag chooses between the whole input and an empty
            // string.
            if (vt < 0)
                if (timKoThay_LayPChinh)
                    return str;
                else
                    return string.Empty;
            string kq = string.Empty;
            // For "au:2" with ":", the first part is "au" and the rest is "2". Only the first
            // occurrence is used.
            if (layPhanDau)
                kq = str.Substring(0, vt);
            else
            {
                kq = str.Substring(vt + kyTu_cach.Length);
            }
            return kq;
        }
        public static string getSlip(string str, char kyTu, int vt)
        {
            string[] arr = str.Split(kyTu);
            // An index past the end gives string.Empty, while a negative index throws.
            if (vt > arr.Length - 1)
                return string.Empty;
            return arr[vt];
        }
        public static string getSlip_Trim(string str, char kyTu, int vt)
        {
            string[] arr = str.Split(kyTu);
            if (vt > arr.Length - 1)
                return string.Empty;
            return arr[vt].Trim();
        }
        public static int getSlip_ToInt(string str, char kyTu, int vt)
        {
            string giaTri = getSlip(str, kyTu, vt);
            return ChuyenDoi.getInt(giaTri);
        }
        public static string[] Slip_String(string str,string str_Slip)
        {
            try
            {
                // str_Slip is a regular-expression pattern, so characters such as '.' or '|' act
                // as regex syntax. An invalid pattern returns null.
                string[] manhChuoi = Regex.Split(str, str_Slip);
                return manhChuoi;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static string Slip_String_ViTri(string str,string str_Slip,int vitri)
        {
            string[] manhChuoi = Regex.Split(str, str_Slip);
            // This has the same regex splitting as Slip_String but no catch, so a bad pattern
            // throws here.
            if (vitri >= manhChuoi.Length)
                return string.Empty;
            return manhChuoi[vitri];
        }
        public static string getSlip_LayPhanDau(string str, char kyTu, int vt)
        {
            int vt2 = str.IndexOf(kyTu);
            if (vt2 < 0)
                return string.Empty;
            // Returns the text after the first kyTu, or string.Empty when kyTu is absent.
            string kq = str.Substring(vt2 + 1);
            return kq;
        }
        //lấy ký tự nằm trong giữa kt1 và kt2
        public static string getKyTu_2Ben(string str, string kt1, string kt2)
        {
            try
            {
                if(str==string.Empty)
                    return string.Empty;
                // kt1 and kt2 are regex patterns. The result is the text after the first kt1
                // match, up to the next kt2 match. If kt1 is absent, arr[1] is out of range and
                // the catch returns string.Empty.
                Regex r = new Regex(kt1);
                string[] arr = r.Split(str);
                str = arr[1];
                Regex r2 = new Regex(kt2);
                string[] arr2 = r2.Split(str);
                return arr2[0];
            }
            catch
            {
                return string.Empty;
            }
        }
        public static string getKyTu_2Ben(string str, char kt1, char kt2)
        {
            try
            {
                if (str == string.Empty)
                    return string.Empty;
                string[] arr = str.Split(kt1);
                // A missing kt1 gives string.Empty. For "ab<cd>ef" with '<' and '>' the result is
                // "cd". If kt2 is missing, everything after kt1 is returned.
                if (arr.Length == 1)
                {
                    return string.Empty;
                }
                str = arr[1];
                string[] arr2 = str.Split(kt2);
                return arr2[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static string[] getKyTu_2Ben_Arr(string str, string kt1, string kt2)
        {
            try
            {
                if (str == string.Empty)
                    return null;
                string[] arrMain = Slip_String(str,kt1);
                // The first piece comes before any kt1, so there is one result per kt1 match. "{0}
                // a {1}" gives ["0", "1"]. A null from Slip_String throws here and the catch
                // returns null.
                string[] arrReturn = new string[arrMain.Length-1];
                for (int i = 1; i < arrMain.Length; i++)
                {
                    string strTemp = arrMain[i];
                    string[] arr = Slip_String(strTemp, kt2);
                    arrMain[i] = getArrayString(arr, 0);
                    arrReturn[i - 1] = arrMain[i];
                }
                return arrReturn;
            }
            catch (Exception)
            {
                return null;
            }
        }
        //lấy chuỗi 13 sô -> để tạo mã vạch
        public static int SoCuoiMaVach_E_13(string gt)
        {//13 số
            int kq1 = 0;
            int kq2 = 0;
            int i = 1;
            // Positions count from 1. Even positions weigh 3 and odd positions weigh 1. For
            // "400638133393", the odd positions sum to 20 and the even ones to 23×3=69. The total
            // is 89, so the check digit is 10−9=1. A non-digit throws in Convert.ToInt16.
            foreach (char c in gt)
            {
                if (i % 2 == 0)
                {
                    kq1 += Convert.ToInt16(c.ToString());
                }
                else
                {
                    kq2 += Convert.ToInt16(c.ToString());
                }
                i++;
            }
            kq1 *= 3;
            int tong = kq1 + kq2;
            int tong2 = tong % 10;
            // A total ending in 0 gives check digit 0, not 10.
            if (tong2 == 0)
                return 0;
            else
                return 10 - tong2;
        }
        public static string TaoMaVach(string data, string dinhDang)
        {
            // Any format other than "ean-13" (case-insensitive) is treated as EAN-8. The digit is
            // appended as text, so a -1 from SoCuoiMaVach_E_8 appears as "-1".
            if (dinhDang.ToLower() == "ean-13")
            {
                return data + SoCuoiMaVach_E_13(data);
            }
            else
            {//ean - 8
                return data + SoCuoiMaVach_E_8(data);
            }
        }
        public static int SoCuoiMaVach_E_8(string data)
        {            
            // Seven or eight characters are accepted, but only the first seven digits are weighed.
            // Wrong length or a non-digit gives -1.
            if (data.Length != 7 && data.Length != 8)
                return -1;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] < '0' || data[i] > '9')
                    return -1;
            }
            int sum = 0;
            for (int i = 6; i >= 0; i--)
            {
                int n = data[i] - '0';
                // Odd indexes weigh 1 and even indexes weigh 3. For "9638507": (9+3+5+7)×3=72 plus
                // 6+8+0=14 gives 86, so the check digit is 4.
                if ((i & 1) == 1)
                    sum += n;
                else
                    sum += n * 3;
            }
            int chksum = sum % 10;
            return chksum == 0 ? 0 : 10 - chksum;
        }
        public static string KyTuDauCuaChuoi(string str, int soKyTuDau)
        {
            if (str.Length > soKyTuDau)
                str = str.Substring(0, soKyTuDau);
            return str;
        }
        public static string[] tach2ChuoiCuaTu(string str, int tongKyTuDau)
        {
            string[] s = new string[2];
            // When the text already fits, s[1] stays null.
            if (tongKyTuDau >= str.Length)
            {
                s[0] = str;
                return s;
            }
            int viTriTu = 0;
            // The scan runs back from index tongKyTuDau to the nearest space. For "xin chao ban"
            // with 5, it stops at index 3, giving "xin" and " chao ban" (the second part keeps the
            // space). With no space, viTriTu stays 0, so s[0] is "" and s[1] is the whole text.
            for (int i = tongKyTuDau; i >= 0; i--)
            {
                char c = str[i];
                if (c == ' ')
                {
                    viTriTu = i;
                    break;
                }
            }
            s[0] = str.Substring(0, viTriTu);
            s[1] = str.Substring(viTriTu);
            return s;
        }
        public static string getArrayString(string[] arr, int vt)
        {
            // A negative vt throws.
            if (vt < arr.Length)
                return arr[vt];
            return string.Empty;
        }
        public static string CongThemDauCach(string noiDung,int soLan)
        {
            noiDung = CongThemKyTu(" ", soLan) + noiDung;
            return noiDung;
        }
        public static string CongThemKyTu(string kyTu, int soLan)
        {
            if (soLan == 0)
                return string.Empty;
            string kq = string.Empty;
            for (int i = 0; i < soLan; i++)
            {
                kq += kyTu;
            }
            return kq;
        }
        public static ArrayList getArr_TheoWidth(string text, int width_CatXuongHang, Font font)
        {
            string kq = text;
            ArrayList mang = new ArrayList();
            int tongKyTu = text.Length;
            int viTriDauTien = 0;
            // The line grows by one character per step from viTriDauTien and is measured each
            // time. When it reaches the width limit mid-word, it is cut back to its last space. i
            // is wound back so the next line starts at that space. The final piece is added whole
            // at the last character. Empty text returns an empty list.
            for (int i = 1; i <= tongKyTu; i++)
            {
                int soKyTu=i - viTriDauTien;
                string str = kq.Substring(viTriDauTien, soKyTu);
                int width = (int)getWidthText(str, font);
                if (i == tongKyTu)
                {
                    mang.Add(str);
                }
                else if (width >= width_CatXuongHang)
                {
                    string ktTiep = kq.Substring(i, 1);
                    string strAdd = str;
                    if (ktTiep != " ")
                    {//cắt xuống hàng
                        string txt = BoDi1TuPhiaSauCung(str);
                        // An empty result means the piece has no usable space, so it is cut
                        // mid-word at the limit.
                        if (txt != string.Empty)
                        {
                            strAdd = txt;
                            int ktend = str.Length - txt.Length;
                            i -= ktend;
                        }
                    }
                    mang.Add(strAdd);
                    viTriDauTien = i;
                }

            }
            return mang;
        }
        public static string BoDi1TuPhiaSauCung(string text)
        {
            string kq = string.Empty;
            // The loop stops before index 0, so a leading space is never chosen.
            for (int i = text.Length-1; i > 0; i--)
            {
                if (text[i].ToString() == " ")
                {
                    kq = text.Substring(0, i);
                    break;
                }
            }
            return kq;
        }
        public static float getWidthText(string text, string tenFont, float size)
        {
            using (Font f = new Font(tenFont, size))
                return getWidthText(text, f);
        }
        public static float getWidthText(string text, Font f)
        {
            float fontWidth=0;

            // The 1×1 bitmap only supplies a Graphics object to measure with. Both are disposed
            // after MeasureString.
            using (Bitmap objBitmap = new Bitmap(1, 1))
            {
                using (Graphics objGraphics = Graphics.FromImage(objBitmap))
                {
                    fontWidth = objGraphics.MeasureString(text, f).Width;
                }
            }
            return fontWidth;
        }
        public static bool TimChinhXac_Str_In_Arr(string str,string[]arr)
        {
            //chứa chính xác
            foreach (string txt in arr)
            {
                if (str == txt)
                    return true;
            }
            return false;
        }
        public static bool TimChuaDung_Arr_In_Str(string str, string[] arr)
        {
            //str có chứa arr hay không
            foreach (string txt in arr)
            {
                // Empty entries are skipped because every string contains "", which would
                // otherwise always match.
                if (txt == string.Empty)
                    continue;
                if (str.Contains(txt))
                    return true;
            }
            return false;
        }
        public static string boDauCach_ChuyenChuThuong_BoTiengViet(string str)
        {
            //hàm này dùng để chuyển tên người sử dụng sang tên đăng nhập
            str = str.Trim();
            // Trim, lower-casing and space removal run before TiengViet.BoDau.
            str = str.ToLower();
            str = str.Replace(" ", "");
            str = cutSPACE(str);
            str = TiengViet.BoDau(str);
            return str;
        }
        public static string boSo0PhiaSau_NeuSoLe_LaSoChan(string str)
        {
            string s = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
            // The text is split on the first character of the current culture's currency decimal
            // separator. If ChuyenDoi.getDouble gives 0 for the part after it, only the whole part
            // is kept, so "12.00" becomes "12" where the separator is '.'.
            string str2 = KyTu.getSlip(str, s[0], 1);
            if (ChuyenDoi.getDouble(str2) == 0)
                return KyTu.getSlip(str, s[0], 0);
            return str;
        }
        public static string timGiaTri_TrongChuoi_Enter(string noidung, string tim_thuoctinh)
        {
            // This reads lines of the form "key:value" separated by CRLF.
            return timGiaTri_TrongChuoi(noidung, tim_thuoctinh, "\r\n", ':');
        }
        public static bool timGiaTri_TrongChuoi_ToBool(string noidung, string tim_thuoctinh,
            char cach_noidung, char cach_thuoctinh)
        {
            string kq = timGiaTri_TrongChuoi(noidung, tim_thuoctinh, cach_noidung.ToString(),
                cach_thuoctinh);
            return ChuyenDoi.getBool_CoKhong(kq, false);
        }
        public static int timGiaTri_TrongChuoi_ToInt(string noidung, string tim_thuoctinh,
            char cach_noidung, char cach_thuoctinh)
        {
            string kq = timGiaTri_TrongChuoi(noidung, tim_thuoctinh, cach_noidung.ToString(),
                cach_thuoctinh);
            return ChuyenDoi.getInt(kq);
        }
        public static string timGiaTri_TrongChuoi(string noidung, string tim_thuoctinh,
            char cach_noidung, char cach_thuoctinh)
        {
            return timGiaTri_TrongChuoi(noidung, tim_thuoctinh, cach_noidung.ToString(), cach_thuoctinh);
        }
        public static string timGiaTri_TrongChuoi(string noidung, string tim_thuoctinh,
            string cach_noidung, char cach_thuoctinh)
        {
            string[] chuoi;
            // A one-character separator uses string.Split. A longer one goes through Slip_String,
            // which treats it as a regex pattern.
            if (cach_noidung.Length == 1)
            {
                chuoi = noidung.Split(cach_noidung[0]);
            }
            else
                chuoi = Slip_String(noidung, cach_noidung);
            foreach (string tienChuoi in chuoi)
            {
                // Each piece splits at its first cach_thuoctinh. A piece without it gives empty
                // key and value, and the first exact key match wins.
                string s1 = tachChuoi(tienChuoi,cach_thuoctinh.ToString(), true);
                string s2 = tachChuoi(tienChuoi, cach_thuoctinh.ToString(), false);
                if (s1 == tim_thuoctinh)
                    return s2;
            }
            return string.Empty;
        }
        public static string timGiaTri_TrongChuoi(string noidung, string tim_thuoctinh)
        {
            //ví dụ nội dung: au:2;age:3;apple:1
            //tim_khoa=au thì kết quả trả ra là 2
            return timGiaTri_TrongChuoi(noidung, tim_thuoctinh, ';', ':').Trim();
        }
        public static string getGiaTri_SauKyTuCuaChuoi(string noiDung, string kyTu)
        {
            return getGiaTri_SauKyTuCuaChuoi(noiDung, kyTu, true);
        }
        public static string getGiaTri_SauKyTuCuaChuoi(string noiDung, string kyTu, bool timKyTuDauTien)
        {
            // When the flag is false the last occurrence is used instead. For "a.b.c" with ".",
            // the results are "b.c" and "c".
            int vt = noiDung.IndexOf(kyTu);
            if (!timKyTuDauTien)
                vt = noiDung.LastIndexOf(kyTu);
            if (vt == -1)
                return string.Empty;
            string kq = noiDung.Substring(vt + kyTu.Length);
            return kq;
        }
        public static bool tontaiGiaTri_TrongChuoi(string chuoi, string tim_GiaTri,
            char cach_chuoi, bool phanBietChuaHoa)
        {
            return tontaiGiaTri_TrongChuoi(chuoi, tim_GiaTri, cach_chuoi.ToString(), phanBietChuaHoa);
        }
        public static bool tontaiGiaTri_TrongChuoi(string chuoi, string tim_GiaTri,
            string cach_chuoi, bool phanBietChuaHoa)
        {
            bool kq = false;
            string[] arr;
            // Pieces must equal the target exactly, ignoring case only when phanBietChuaHoa is
            // false.
            if (cach_chuoi.Length == 1)
            {
                arr = chuoi.Split(cach_chuoi[0]);
            }
            else
                arr = Slip_String(chuoi, cach_chuoi);
            foreach (string str in arr)
            {
                if (phanBietChuaHoa)
                {
                    if (str == tim_GiaTri)
                    {
                        kq = true;
                        break;
                    }
                }
                else
                {
                    if (str.ToLower() == tim_GiaTri.ToLower())
                    {
                        kq = true;
                        break;
                    }
                }
            }
            return kq;
        }
        public static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
        public static string strErr = "Bạn có ý định hacker trang web này à !";
    }
}
