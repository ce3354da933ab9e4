/*
 * Reads digit strings as Vietnamese words and rounds money amounts, along with small helpers for
 * random numbers, object-to-number conversion and letter or Roman labels. getDocSo removes leading
 * zeros and picks motso, haiso or baso by length. Longer input goes to nhieuso, which reads
 * three-digit groups from the right and adds the scale words from kieuchen. XyLySoChan and the
 * public callers then cut out "không trăm" phrases left by all-zero groups. The random helper uses
 * one static Random shared by all calls.
 */
using System;
using System.Windows.Forms;

namespace RenviRex
{
    public class DocSo
    {
        static Random ngauNhien = new Random();
        /// <summary>
        /// ví dụ Số ngẫu nhiên từ 0 - 12 sẽ truyền vào: 12 + 1
        /// </summary>
        public static int TaoDaySoNgauNhien(int min, int max)
        {
            // Random.Next throws if min is greater than max.
            return ngauNhien.Next(min, max);
        }

       

        #region method Object

        public static double Convert_Object_To_Number_Double(Object ob)
        {
            // Unlike ChuyenDoi.IsNULL_ALL, NaN text is not handled here, and text that is not a
            // number throws.
            if (ob == null || ob == DBNull.Value || ob.ToString() == "") return 0;
            return Convert.ToDouble(ob);
        }
        public static int Convert_Object_To_Number_Int(Object ob)
        {
            if (ob == null || ob == DBNull.Value || ob.ToString() == "") return 0;
            return Convert.ToInt32(ob);
        }
        public static Int64 Convert_Object_To_Number_Int64(Object ob)
        {
            if (ob == null || ob == DBNull.Value || ob.ToString() == "") return 0;
            return Convert.ToInt64(ob);
        }
        
      

        #endregion

        /// <summary>
        /// ví dụ 1 chuyển thành A , có hổ trợ tối đa 12 giá trị
        /// </summary>
        public static string ChuHoa_TuConSo(int so)
        {
            string str = string.Empty;
            if (so == 1) str = "A";
            if (so == 2) str = "B";
            if (so == 3) str = "C";
            if (so == 4) str = "D";
            if (so == 5) str = "E";
            if (so == 6) str = "F";
            if (so == 7) str = "G";
            if (so == 8) str = "H";
            if (so == 9) str = "I";
            if (so == 10) str = "K";
            if (so == 11) str = "L";
            if (so == 12) str = "M";
            return str;
        }
        public static string TaoRaDaySoKhong(int len)
        {
            // A len of zero or less gives an empty string.
            string bien = string.Empty;
            for (int i = 0; i < len; i++)
            {
                bien += "0"; 
            }
            return bien;

        }
        /// <summary>
        /// Hàm này chuyển đổi 1 thành I , 2 thành II ... tối đa hổ trợ đến 10
        /// </summary>
        
        public static string ChuLaMa_TuConSo(int so)
        {
            // Any value outside 1–10 returns an empty string.
            string str = string.Empty;
            if (so == 1) str = "I";
            if (so == 2) str = "II";
            if (so == 3) str = "III";
            if (so == 4) str = "IV";
            if (so == 5) str = "V";
            if (so == 6) str = "VI";
            if (so == 7) str = "VII";
            if (so == 8) str = "VIII";
            if (so == 9) str = "IX";
            if (so == 10) str = "X";
           
            return str;
        }
        #region regex Double

        public static double lamChanSoTien(double soTien)
        {
            try
            {
                // The fraction is dropped, then the last three digits are forced to 000 or 500.
                // 12780 splits into "12" and "780", which gives 12500. 1234.9 becomes 1234 and
                // then 1000. A three-digit value keeps an empty front part, so 999 gives 500.
                // Shorter text makes Substring throw, which returns 0.
                soTien = Math.Truncate(soTien);
                string phanNghin_Tram = soTien.ToString().Substring(0, soTien.ToString().Length - 3);
                string phanTram = soTien.ToString().Substring(soTien.ToString().Length - 3);
                if (Convert.ToDouble(phanTram) < 500)
                    phanTram = "000";
                else phanTram = "500";

                string tra = phanNghin_Tram + phanTram;
                return Convert.ToDouble(tra);

            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 1234 => 1300 với donVi = 100;
        /// </summary>
        /// <param name="donVi"></param>
        /// <returns></returns>
        public static int lamChanSoTien_Tren(int soTien, int donVi)
        {
            try
            {
                // Keeps as many trailing digits as donVi has zeros. For 1234 and 100, index is 4 -
                // 3 + 1 = 2, so "34" is kept and (100 - 34) % 100 = 66 is added, giving 1300. For
                // 1200, the kept "00" adds (100 - 0) % 100 = 0.
                int index = soTien.ToString().Length - donVi.ToString().Length + 1; 
                string phanDuoi = soTien.ToString().Substring(Math.Max(index, 0));
                int sotru = (donVi - Convert.ToInt32(phanDuoi)) % donVi;
                return soTien + sotru;

            }
            catch
            {
                return 0;
            }
        }



        /// <summary>
        /// hàm sử lý số thập phân làm tròn , vd donVi = 100 , soTien = 1274,5 sẽ tìm được số chẵn gần nhất phần dưới còn trên bỏ = 1300
        /// </summary>
        public static int lamChanSoTien(double soTien, int donVi)
        {
            try
            {
                // Convert.ToInt32 rounds to even first, so 1274.5 becomes 1274. Its remainder 74
                // is at least 50, which gives 1300. A remainder of exactly half rounds up. A donVi
                // of 0 throws on the modulo and returns 0.
                int soTienInt = Convert.ToInt32(soTien);
                int soTru = soTienInt % donVi;
                if (soTru >= donVi / 2)
                    soTienInt = soTienInt + (donVi - soTru);
                else soTienInt = soTienInt - soTru;

                return soTienInt;
            }
            catch
            {
                return 0;
            }
        }
        public static int lamChanSoTien_1000(double soTien)
        {
            try
            {
                // Same rounding with a fixed unit of 1000: 2499.6 becomes 2500, and its remainder
                // 500 pushes it to 3000.
                int soTienInt = Convert.ToInt32(soTien);
                int soTru = soTienInt % 1000;
                if (soTru >= 500)
                    soTienInt = soTienInt + (1000 - soTru);
                else soTienInt = soTienInt - soTru;

                return soTienInt;
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region docSo

        public static string getDocSo(string s)
        {
            // Reads "1000" as follows. nhieuso gives "một nghìn không trăm ", which is then
            // trimmed and capitalized. The trailing "không trăm" is cut and the text trimmed
            // again, leaving "Một nghìn". "0" survives xoasokhong and reads as "Không".
            if (s == string.Empty) return string.Empty;

            string bien = "";
            if (s != "")
            {
                s = xoasokhong(s);
                switch (s.Length)
                {
                    case 1: bien = motso(s); break;
                    case 2: bien = haiso(s); break;
                    case 3: bien = baso(s); break;
                    default: bien = nhieuso(s, s.Length); break;
                }
            }
            bien = bien.Trim();
            string sobatdau = bien.Substring(0, 1).ToUpper();
            bien = sobatdau + bien.Substring(1);
            if (bien.EndsWith("không trăm")) bien = bien.Substring(0, bien.Length - 10);
            return bien.Trim();
        }
        /// <summary>
        /// loaiTienTe = VND,Vnđ,USD vv ... hàm có xử lý số lẻ nếu có
        /// </summary>
        public static string getDocSo(string s, string loaiTienTe)
        {            
            string bien = "";
            if (s != "")
            {
                s = xoasokhong(s);
                switch (s.Length)
                {
                    case 1: bien = motso(s); break;
                    case 2: bien = haiso(s); break;
                    case 3: bien = baso(s); break;
                    default: bien = nhieuso(s, s.Length); break;
                }
            }
            // Collapses double spaces and removes "không trăm triệu" and a trailing "không trăm".
            // Whenever "tỷ triệu" appears, every "tỷ" is dropped. The currency name is appended
            // only if the text does not already contain it, and the first letter is then
            // capitalized.
            bien = bien.Trim();
            bien = bien.Replace("  ", " ");
            if (bien.Contains("không trăm triệu")) bien = bien.Replace("không trăm triệu", string.Empty);
            if (bien.EndsWith("không trăm"))
                bien = bien.Substring(0, bien.Length - "không trăm".Length);
            if (bien.Contains(@"tỷ triệu"))//1.005.000.000
                bien = bien.Replace("tỷ", string.Empty);
            if (!bien.Contains(loaiTienTe))
                bien = bien + " " + loaiTienTe;
            string sobatdau = bien.Substring(0, 1).ToUpper();
            bien = bien.Replace("  ", " ");
            bien = sobatdau + bien.Substring(1);

            return bien;
        }
        /// <summary>
        /// dauCachSoLe ='.' or ',' or '-' hay kí tự cách giữa phần số chẵn và số lẻ
        /// </summary>
        public static string getDocSo_SoLe(string s, string loaiTienTe, string dauCachSoLe)
        {
            string bien = "";
            string phanchan;
            string phanle;


            if (s.Contains(dauCachSoLe))
            {
                // Splits on the first character of dauCachSoLe; Convert.ToChar throws unless it is
                // exactly one character. Only the first two parts are used. If the integer part is
                // empty but a fraction exists, it is read as "0".
                phanchan = s.Split(Convert.ToChar(dauCachSoLe))[0];
                phanle = s.Split(Convert.ToChar(dauCachSoLe))[1];
            }
            else
            {
                phanchan = s;
                phanle = string.Empty;
            }
            if (phanchan != "")
                s = getDocSo(phanchan);
            else if (phanle.Length > 0)
                s = getDocSo("0");
            bien = s.Trim();
            if (phanle.Length > 0)
            {
                if (loaiTienTe.ToLower() == "usd")
                {
                    // For USD a single fraction digit stands for tens, so ".5" is read as "50",
                    // "năm mươi".
                    if (phanle.Length == 1)
                        phanle += "0";
                }
                // Số không đứng đầu phần lẻ cũng được đọc: 1.05 => một phẩy không năm
                string khongDau = phanle.Trim('0') == "" ? "" : KyTu.TaoRaDayChu("không ", phanle.Length - phanle.TrimStart('0').Length);
                // getDocSo drops leading zeros, so they are counted into khongDau beforehand. An
                // all-zero fraction such as "00" gets no prefix and reads as "không".
                phanle = getDocSo(phanle);
                bien = bien + " phẩy " + khongDau + phanle.ToLower();
            }
            string sobatdau = bien.Substring(0, 1).ToUpper();
            bien = sobatdau + bien.Substring(1);
            if (bien.EndsWith("không trăm triệu")) bien = bien.Replace("không trăm triệu", "");
            if (bien.EndsWith("không trăm")) bien = bien.Replace("không trăm", "");
            return bien;
        }

        /// <summary>
        /// hàm docso 
        /// </summary>
        public static string motso(string bienso)
        {
            // Any input other than a single digit character, including longer strings, gives
            // "không".
            switch (bienso)
            {
                case "0": return "không";
                case "1": return "một";
                case "2": return "hai";
                case "3": return "ba";
                case "4": return "bốn";
                case "5": return "năm";
                case "6": return "sáu";
                case "7": return "bảy";
                case "8": return "tám";
                case "9": return "chín";
            }
            return "không";
        }
        /// <summary>
        /// Expects exactly two digits. "10" gives " mười ", "20" gives "hai mươi ", "15" gives "
        /// mười lăm" and "21" gives "hai mươi mốt". A unit 5 reads "lăm" and a unit 1 after tens
        /// above ten reads "mốt". Stray spaces are left for callers to trim or collapse.
        /// </summary>
        public static string haiso(string bienso)
        {
            string bien = " mười ";
            if (bienso.Substring(1, 1) == "0" && bienso.Substring(0, 1) != "1")
            {
                bien = motso(bienso.Substring(0, 1)) + " mươi ";
            }
            if (bienso.Substring(1, 1) != "0")
            {
                switch (bienso.Substring(1, 1))
                {
                    case "5":
                        if (bienso.Substring(0, 1) == "1") bien = " mười lăm";
                        else bien = motso(bienso.Substring(0, 1)) + " mươi lăm";
                        break;
                    case "1":
                        if (bienso.Substring(0, 1) == "1") bien = " mười một";
                        else bien = motso(bienso.Substring(0, 1)) + " mươi mốt";
                        break;
                    default:
                        if (bienso.Substring(0, 1) == "1")
                            bien = " mười " + motso(bienso.Substring(1, 1));
                        else bien = motso(bienso.Substring(0, 1)) + " mươi " + motso(bienso.Substring(1, 1));
                        break;
                }

            }
            return bien;
        }
        public static string baso(string bienso)
        {
            string bien = "trăm";
            // A middle zero inserts "lẻ": "105" gives "một trăm lẻ năm", and "100" gives "một trăm
            // ". "000" gives "không trăm ", which the callers later strip.
            if (bienso.Substring(1, 1) == "0")
            {
                if (bienso.Substring(2, 1) == "0") bien = motso(bienso.Substring(0, 1)) + " trăm ";
                else bien = motso(bienso.Substring(0, 1)) + " trăm lẻ " + motso(bienso.Substring(2, 1));
            }
            else
            {
                bien = motso(bienso.Substring(0, 1)) + " trăm " + haiso(bienso.Substring(1, 2));
            }
            return bien;
        }

        private static string xoasokhong(string tam)
        {
            // Keeps at least one digit, so "007" becomes "7" and "000" becomes "0". An empty
            // string throws at tam[0].
            while (tam[0] == '0')
            {
                if (tam.Length > 1)
                    tam = tam.Substring(1, tam.Length - 1);
                else break;
            }
            return tam;
        }
        private static  string kieuchen(int tam)
        {
            switch (tam)
            {
                case 0: return "";
                case 1: return " nghìn ";
                case 2: return " triệu ";
                case 3: return " tỷ ";
            }
            return "";
        }
        /// <summary>
        /// Reads groups of three digits from the right, adding scale words from kieuchen: none,
        /// nghìn, triệu, tỷ. "1234567" gives "567", then "234 nghìn", then "một triệu" for the
        /// leftover digit. The result is "một triệu hai trăm ba mươi bốn nghìn năm trăm sáu mươi
        /// bảy".
        /// </summary>
        private static string nhieuso(string bienso, int dodai)
        {
            string bien = "";
            string bientam = "";
            int kieu = 0;
            while (dodai > 3)
            {
                bientam = baso(bienso.Substring(bienso.Length - 3, 3));
                bienso = bienso.Substring(0, bienso.Length - 3);
                bien = bientam + kieuchen(kieu) + bien;
                kieu += 1;
                // After tỷ the scale goes back to nghìn, so the group above tỷ is read as "...
                // nghìn" placed before the tỷ group.
                if (kieu > 3) kieu = 1;
                if (dodai > 3) dodai -= 3;
            }
            if (dodai == 1) bien = motso(bienso) + kieuchen(kieu) + bien;
            if (dodai == 2) bien = haiso(bienso) + kieuchen(kieu) + bien;
            if (dodai == 3) bien = baso(bienso) + kieuchen(kieu) + bien;
            bien = XyLySoChan(bien);
            return bien;
        }

        /// <summary>
        /// Empty middle groups are removed here. For "1000000" the text "một triệu không trăm nghìn
        /// không trăm " loses "không trăm nghìn". getDocSo then removes the trailing "không trăm",
        /// leaving "Một triệu". The "không trăm đồng" branch cuts from the end of the string, not
        /// from where the phrase occurs.
        /// </summary>
        private static string XyLySoChan(string biendoc)
        {
            biendoc = biendoc.Replace("  ", " ");
            string khongTramDong = "không trăm đồng";
            string khongTramNghin = "không trăm nghìn";
            string khongTramTrieu = "không trăm triệu ";
            if (biendoc.Contains(khongTramDong))
            {
                biendoc = biendoc.Substring(0, biendoc.Length - khongTramDong.Length - 1);
            }
            if (biendoc.Contains(khongTramNghin))
            {
                biendoc = biendoc.Replace(khongTramNghin, "");
            }
            if (biendoc.Contains(khongTramTrieu))
            {
                biendoc = biendoc.Replace(khongTramTrieu, "");
            }
            biendoc = biendoc.Replace("  ", " ");
            return biendoc;
        }
        #endregion
    }
}
