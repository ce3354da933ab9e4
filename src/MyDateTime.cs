/*
 * Static helpers for dates and times. They build Vietnamese text for times, days, weekdays and
 * parts of the day, and parse dd/MM/yyyy strings. They also build SQL date conditions and give the
 * first and last days of months, quarters, half-years and years, plus hour and minute lists. A
 * date whose year is 1 marks a missing date: getDateTime_str returns it on failure, GetDateObject
 * turns it into null and CheckDateTime rejects it. 1753-01-01 is a separate null marker. An
 * instance only holds a from/to pair of dates.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace RenviRex
{
    public class MyDateTime
    {
        //------------------------------------------------CAC ROUTINE DETAIL VE DATETIME-----------
        DateTime tuNgay;
        DateTime denNgay;
        /// <summary>
        /// Stores the pair through the properties without checking its order. SoSanhNgay can be
        /// used to check that TuNgay is not later than DenNgay.
        /// </summary>
        public MyDateTime(DateTime _TuNgay, DateTime _DenNgay)
        {
            this.TuNgay = _TuNgay;
            this.DenNgay = _DenNgay;
        }
        public DateTime TuNgay
        {
            get { return tuNgay; }
            set { tuNgay = value; }
        }
        public  DateTime DenNgay
        {
            get { return denNgay; }
            set { denNgay = value; }
        }
        public static string gioCo_Buoi(object dateTime)
        {
            // Convert.ToDateTime turns a null object into DateTime.MinValue and parses a string
            // using the current culture.
            return gioCo_Buoi(Convert.ToDateTime(dateTime));
        }
        /// <summary>
        /// Gio co buoi: hien thi bao nhieu gio
        /// </summary>
        public static string gioCo_Buoi(DateTime dateTime)
        {
            // hh is the 12-hour clock and tt is the culture's AM/PM designator, so the
            // replacements only take effect when it reads AM or PM. For example, 14:05 on 3 March
            // 2024 becomes "02:05 PM 03/03/2024" and then "02:05 chiều 03/03/2024".
            string str = dateTime.ToString("hh:mm tt dd/MM/yyyy");
            str = str.Replace("AM", "sáng");
            str = str.Replace("PM", "chiều");
            return str;
        }
        public static string getBuoi(DateTime dateTime)
        {
            return getBuoi(dateTime, string.Empty);
        }
        /// <summary>
        /// Tu 1->11 => 'buoi sang'
        /// </summary>
        public static string getBuoi(DateTime dateTime, string kieu)
        {
            // Hours 1 to 11 are morning and 12 to 17 afternoon. Every other hour, including hour 0
            // because the first test is hour > 0, falls to evening. Any kieu other than the exact,
            // case-sensitive "tomtat" gives the longer "buổi" form.
            int hour = dateTime.Hour;
            if (kieu == "tomtat")
            {
                if (hour > 0 && hour <= 11)
                    return "sáng";
                else
                    if (hour >= 12 && hour <= 17)
                        return "chiều";
                    else return "tối";
            }
            else
            {
                if (hour > 0 && hour <= 11)
                    return "buổi sáng";
                else
                    if (hour >= 12 && hour <= 17)
                        return "buổi chiều";
                    else return "buổi tối";
            }
        }
        /// <summary>
        /// Dat giay ve 0
        /// </summary>
        public static DateTime converDate_Second_00(DateTime date)
        {
            // The new value drops seconds and fractions of a second, and its Kind is Unspecified.
            DateTime newDate = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
            return newDate;
        }
        /// <summary>
        /// Lay ngay tu chuoi
        /// </summary>
        public static DateTime getDateTime_str(string date)
        {
            DateTime ngay;
            try
            {
                // An empty or all-space string gives year 1. A null string throws on Trim inside
                // the try and ends up with year 1 as well.
                if (date.Trim().Length == 0)
                    ngay = new DateTime(1, 1, 1);
                else
                {
                    string[] arrChuoi;
                    if (date.IndexOf(":") == -1)
                    {
                        // Day, month, year order: "17/01/2007" splits into 17, 01, 2007 and gives
                        // 17 January 2007.
                        arrChuoi = date.Split('/');
                        ngay = new DateTime(int.Parse(arrChuoi[2]), int.Parse(arrChuoi[1]), int.Parse(arrChuoi[0]));
                    }
                    else
                    {
                        // Seconds are required. "17/01/2007 23:14:55" splits into six parts, but
                        // "17/01/2007 23:14" has only five, so index 5 throws and the catch
                        // returns year 1. A doubled space leaves an empty part that int.Parse
                        // rejects.
                        arrChuoi = date.Split(new char [] { '/', ' ', ':' });               
                        ngay = new DateTime(int.Parse(arrChuoi[2]), int.Parse(arrChuoi[1]), int.Parse(arrChuoi[0]), int.Parse(arrChuoi[3]), int.Parse(arrChuoi[4]), int.Parse(arrChuoi[5]));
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
        public static string BuilDateWhere_Equa(string fileName)
        {
            // The same name serves as column and parameter. For "NgayLap" the fragment reads "
            // datediff(day,NgayLap,@NgayLap)=0 ", true on the same calendar day in SQL Server. The
            // caller must add a parameter of that name.
            return " datediff(day," + fileName + ",@" + fileName + ")=0 ";
        }
        /// <summary>
        /// Like BuilDateWhere_Equa, the parameter is named after the column, here testing column
        /// less than parameter through dbo.ConvertDate.
        /// </summary>
        public static  string BuilDateWhere_Compare(string fileName)
        {
            //nho hon
            return " dbo.ConvertDate(" + fileName + ") < dbo.ConvertDate(@" + fileName + ")";
        }       
        public static string BuilDateWhere_Between(string fileName)
        {
            // The parameter names are fixed as @TuNgay and @DenNgay whatever the column, and
            // BETWEEN includes both ends.
            return " dbo.ConvertDate(" + fileName + ")  BETWEEN dbo.ConvertDate(@TuNgay) AND dbo.ConvertDate(@DenNgay) ";
        }
        public static  DateTime GetDateTimeFirstMonth()
        {
            // Gives midnight on the first day of the current month.
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }
        /// <summary>
        /// tao moi - voi nam cua ngay, thang va ngay hien tai
        /// </summary>
        public static DateTime GetDate_Year_With_Date(DateTime date)
        {
            // 29 February set into a non-leap year becomes 28 February.
            return new DateTime(date.Year, DateTime.Now.Month, Math.Min(DateTime.Now.Day, getNgay_KetThuc_CuaThang(DateTime.Now.Month, date.Year).Day));
        }
        public static  object GetDateObject(DateTime date)
        {
            // Year 1, the value getDateTime_str returns for a blank or bad string, maps to null.
            // Any other date is returned boxed.
            if (date.Year == 1)
                return null;
            return date;
        }
        /// <summary>
        /// nhung ngay > 01/01/0001 = TRUE -> ok
        /// </summary>
        public static  bool CheckDateTime(DateTime date)
        {
            if (date.Year == 1)
                return false;
            return true;
        }
        /// <summary>
        /// ngay -> lay ngay
        /// time -> lay gio
        /// </summary>
        /// <param name="date"></param>
        /// <param name="time"></param>
        public static DateTime ConverDate(DateTime date, DateTime time)
        {
            try
            {
                // Takes the day from date and the hour, minute and second from time. Milliseconds
                // are dropped.
                DateTime newDate = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
                return newDate;
            }
            catch
            {
                return DateTime.Now;
            }
        }
        /// <summary>
        /// //cot:(thang/gio):gia tri
        /// </summary>
        public static DateTime ChangeDate(DateTime date, string Cot, int giaTri)
        {
            try
            {
                //Ngay mac dinh
                Cot = Cot.ToLower();
                // Every branch rebuilds the value without milliseconds. Cot is lowered first, so
                // "THANG" and "Gio" also match. A null Cot throws on ToLower.
                DateTime ngay = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
                //Thang; a day past the end of the new month becomes its last day
                if (Cot == "thang") //[2007 / thang 06 / 30]
                    ngay = new DateTime(date.Year, giaTri, Math.Min(date.Day, getNgay_KetThuc_CuaThang(giaTri, date.Year).Day), date.Hour, date.Minute, date.Second);
                else
                    if (Cot == "gio")
                        ngay = new DateTime(date.Year, date.Month, date.Day, giaTri, date.Minute, date.Second);
                    else //[2007 / thang 06 / 30]
                        ngay = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
                return ngay;
            }
            catch
            {
                // A month or hour out of range is passed on to the caller.
                throw;
            }
        }
        /// <summary>
        /// lay ngay => 17/01/2007, dd/MM/yyyy
        /// </summary>
        public  static  string getDateCurren()
        {
            return DateTime.Now.ToString("dd/MM/yyyy");
        }
        /// <summary>
        /// lay gio => 23:14:55
        /// </summary>
        public  static  string getTimeCurren()
        {
            // Parts are not zero-padded, so 9:05:03 comes out as "9:5:3".
            return DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
        }
        /// <summary>
        /// Ngay {ngay} thang {thang} nam {nam}
        /// </summary>
        public static string getCauThongBaoNgay()
        {
            return getCauThongBaoNgay(DateTime.Now);
        }
        public static string getCauThongBaoNgay(DateTime date)
        {
            return "Ngày " + date.Day + " tháng " + date.Month + " năm " + date.Year;
        }
        public static string getCauThongBaoNgay_DiaDanh(DateTime date, string diaDanh)
        {
            // Gives the same text as getCauThongBaoNgay(DateTime, string) below.
            return diaDanh + ", ngày " + date.Day + " tháng " + date.Month + " năm " + date.Year;
        }
        public static string getCauThongBaoNgayNamTrongKhoang(DateTime tuNgay, DateTime denNgay)
        {
            return getCauThongBaoNgayNamTrongKhoang(string.Empty, tuNgay, denNgay);
        }
        public static string getCauThongBaoNgayNamTrongKhoang(string tenDoiTuong, DateTime tuNgay, DateTime denNgay)
        {
            return "Ngày " + tenDoiTuong + " phải nằm trong khoảng: " + tuNgay.ToString("dd/MM/yyyy") + " đến " + denNgay.ToString("dd/MM/yyyy");
        }
        public static string getCauThongBaoNgay(DateTime date, string diaDanh)
        {
            return diaDanh + ", ngày " + date.Day + " tháng " + date.Month + " năm " + date.Year;
        }
        /// <summary>
        /// Thb ngay phu
        /// </summary>
        /// <param name="str">DEN NGAY: {0}/{1}/{2}---</param>
        public static string getCauThongBaoNgay(string str)
        {
            // str is a composite format with {0} as day, {1} as month and {2} as year. Any other
            // brace must be doubled, or string.Format throws, and nothing here catches it.
            return string.Format(str, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
        }
        public static string getCauThongBaoNgay_Format(DateTime date,string strDinhDang)
        {
            try
            {
                strDinhDang = strDinhDang.Replace("{ngay}", "{0}");
                strDinhDang = strDinhDang.Replace("{thang}", "{1}");
                strDinhDang = strDinhDang.Replace("{nam}", "{2}");
                // For example, "{ngay}-{thang}-{nam}" on 5 March 2024 becomes "{0}-{1}-{2}" and
                // then "5-3-2024". A stray brace or a null format lands in the catch.
                strDinhDang = string.Format(strDinhDang, date.Day, date.Month, date.Year);
                return strDinhDang;
            }
            catch
            {
                return "Định dạng ngày chưa đúng !";
            }
        }
        public static void SoSanhNgay(DateTime tuNgay, DateTime denNgay)
        {
            // Time of day counts as well, and equal values pass without an exception.
            int int_co = tuNgay.CompareTo(denNgay);
            if (int_co == 1)
                throw new Exception("[Từ ngày] phải nhỏ hơn [Đến ngày]");
        }
        public static bool SoSanhNgay_NotTime(DateTime ngay1, DateTime ngay2)
        {
            if (ngay1.Year == ngay2.Year && ngay1.Month == ngay2.Month && ngay1.Day == ngay2.Day)
                return true;
            return false;
        }
        public static int SoSanhNgay_NotTime_Int(DateTime ngay1, DateTime ngay2)
        {
            // Both sides are cut to midnight, so only the calendar day decides the sign of the
            // result.
            ngay1 = MyDateTime.getDateTime_Day_Begin(ngay1);
            ngay2 = MyDateTime.getDateTime_Day_Begin(ngay2);
            return ngay1.CompareTo(ngay2);
        }
        /// <summary>
        /// Chi quan tam tinh so ngay giua 2 ngay la du
        /// Cach tin: [( 30/06/2007 00:00:00 - 15/06/2007 06:00:00 ) + 1]/1
        /// Da sua: Ham khong tinh so ngay chl, ma chi tinh nhung ngay [ko hien thi GIO]
        /// </summary>
        public static int getPhepTru(DateTime tuNgay, DateTime denNgay)
        {
            //Xoa dang ngay TU NGAY
            DateTime ngay_Den = new DateTime(denNgay.Year, denNgay.Month, denNgay.Day);
            DateTime ngay_Tu = new DateTime(tuNgay.Year, tuNgay.Month, tuNgay.Day);
            //So ngay chenh lech giua 2 ngay
            TimeSpan  phepTru = ngay_Den.Subtract(ngay_Tu);
            // Counts days inclusively from the dates alone. For 15/06/2007 06:00 to 30/06/2007
            // 00:00 the difference is 15, so the result is 16. The same day gives 1, and a denNgay
            // one day earlier gives 0.
            int phepCuoi = phepTru.Days + 1;

            // A denNgay two or more days before tuNgay would give a negative count, which is
            // clamped to 0.
            if (phepCuoi < 0)
                phepCuoi = 0;

            return phepCuoi;
        }
        public static bool ngayNamTrongKhoan(DateTime input, DateTime tuNgay, DateTime denNgay)
        {
            return ngayNamTrongKhoan(false, input, tuNgay, denNgay);
        }
        public static bool ngayNamTrongKhoan(bool compare_START_END_TIME, DateTime input, DateTime tuNgay, DateTime denNgay)
        {
            if (compare_START_END_TIME)
            {
                // With the flag set, the range covers the whole first and last days, the last second
                // included; otherwise the times in tuNgay and denNgay are compared exactly.
                tuNgay = MyDateTime.getDateTime_Day_Begin(tuNgay);
                denNgay = MyDateTime.getDateTime_Day_End(denNgay).AddTicks(TimeSpan.TicksPerSecond - 1);
            }

            // Both ends are inclusive. Without the flag, 30/06 10:00 lies outside a range whose
            // denNgay is 30/06 00:00.
            int int_co = input.CompareTo(tuNgay);
            if (int_co < 0)
                return false;
            else
            {
                int int_co2 = input.CompareTo(denNgay);
                if (int_co2 > 0)
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Thứ của ngày => T
        /// </summary>
        public static string getThuCuaNgay(DateTime date, string tienTo)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so adding 1 gives the Vietnamese
            // weekday number. Monday with prefix "T" gives "T2" and Saturday gives "T7". Sunday
            // gives "CN" and ignores the prefix.
            int int_DayOfWeek = (int)date.DayOfWeek;
            if (int_DayOfWeek == 0)
                return "CN";
            else
                return tienTo + (int_DayOfWeek + 1);
        }
        public static string getDauTuanCuoiTuan()
        {
            return getDauTuanCuoiTuan(DateTime.Now);
        }
        public static string getDauTuanCuoiTuan(DateTime date)
        {
            int int_DayOfWeek = (int)date.DayOfWeek; 
            // Saturday and Sunday count as the weekend and Monday as the start of the week.
            // Tuesday to Friday give an empty string.
            if (int_DayOfWeek == 6 || int_DayOfWeek == 0)
                return "cuối tuần";
            else if (int_DayOfWeek == 1)
                return "đầu tuần";

            return string.Empty; 
        }
        /// <summary>
        /// Thứ của ngày =>  Thứ 2
        /// </summary>
        public static string getThuCuaNgay_DayDu()
        {
            return getThuCuaNgay_DayDu(DateTime.Now);
        }
        public static string getThuCuaNgay_DayDu(DateTime date)
        {
            int int_DayOfWeek = (int)date.DayOfWeek;
            if (int_DayOfWeek == 0)
                return "chủ nhật";
            else
            {
                string thu = "";
                // Cases 2 to 7 cover Monday to Saturday, because Sunday has already returned
                // above.
                switch (int_DayOfWeek + 1)
                {
                    case 2:
                        thu = "thứ hai";
                        break;
                    case 3:
                        thu = "thứ ba";
                        break;
                    case 4:
                        thu = "thứ tư";
                        break;
                    case 5:
                        thu = "thứ năm";
                        break;
                    case 6:
                        thu = "thứ sáu";
                        break;
                    case 7:
                        thu = "thứ bảy";
                        break;
                    default:
                        break;
                }
                return thu;
            }
            
        }
        /// <summary>
        /// Thứ của ngày => T
        /// </summary>
        public static  string getThuCuaNgay(DateTime date)
        {
            return getThuCuaNgay(date, "T");
        }
        /// <summary>
        /// Lay ngay bat dau trong ngay
        /// </summary>
        public static DateTime getDateTime_Day_Begin(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0,0,0);
        }
        /// <summary>
        /// lay ngay ket thuc trong ngay
        /// </summary>
        public static DateTime getDateTime_Day_End(DateTime date)
        {
            // The fraction of the last second stays zero, so a time later within 23:59:59 compares
            // greater. That is why ngayNamTrongKhoan adds ticks to this value.
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
        }
        public static int getQuy(DateTime date)
        {
            int quy;
            // Maps months to quarters in blocks of three. May gives 2 and November gives 4.
            if (date.Month >= 1 && date.Month <= 3)
                quy = 1;
            else
                if (date.Month >= 4 && date.Month <= 6)
                    quy = 2;
                else
                    if (date.Month >= 7 && date.Month <= 9)
                        quy = 3;
                    else
                        quy = 4;
            return quy;
        }
        public static int thangBatDauQuy(int quy)
        {
            int thang = 0;
            // A quarter outside 1 to 4 gives 0. getNgay_BatDau_CuaQuy then passes month 0 to the
            // DateTime constructor, which throws ArgumentOutOfRangeException.
            switch (quy)
            {
                case 1:
                    thang = 1;
                    break;
                case 2:
                    thang = 4;
                    break;
                case 3:
                    thang = 7;
                    break;
                case 4:
                    thang = 10;
                    break;
                default:
                    break;
            }
            return thang;
        }
        public static int thangKetThucQuy(int quy)
        {
            int thang = 0;
            // As in thangBatDauQuy, any quarter outside 1 to 4 gives 0. DateTime.DaysInMonth in
            // getNgay_KetThuc_CuaQuy throws for that month.
            switch (quy)
            {
                case 1:
                    thang = 3;
                    break;
                case 2:
                    thang = 6;
                    break;
                case 3:
                    thang = 9;
                    break;
                case 4:
                    thang = 12;
                    break;
                default:
                    break;
            }
            return thang;
        }
        /// <summary>
        /// Ngày bắt đầu mặc định: 01/01/1990
        /// </summary>
        public static DateTime date_Begin()
        {
            return new DateTime(1990, 1, 1);
        }
        public static DateTime date_End()
        {
            return new DateTime(2050, 1, 1);
        }
        /// <summary>
        /// Mac dinh: dd/MM/yyyy; the: {ngay} {thang} {nam} {gio} {phut} {buoi}
        /// </summary>
        public static string chuyenDinhDang(string dinhDang, DateTime ngay)
        {
            // Only the exact default string gets the real date at the end. Other format letters
            // such as "dd-MM" stay as literal text, because no DateTime formatting is applied. A
            // null dinhDang throws on Trim.
            if (dinhDang.Trim() == string.Empty)
                dinhDang = "dd/MM/yyyy";
            dinhDang = dinhDang.Replace("{ngay}", ngay.Day.ToString("00"));
            dinhDang = dinhDang.Replace("{0}",    ngay.Day.ToString("00"));
            dinhDang = dinhDang.Replace("{thang}", ngay.Month.ToString("00"));
            dinhDang = dinhDang.Replace("{1}",     ngay.Month.ToString("00"));
            // For four-digit years, {nam} and {2} give the same text.
            dinhDang = dinhDang.Replace("{nam}", ngay.Year.ToString());
            dinhDang = dinhDang.Replace("{2}",   ngay.Year.ToString("00"));
            //Gio & phut
            dinhDang = dinhDang.Replace("{gio}",   ngay.Hour.ToString());
            dinhDang = dinhDang.Replace("{phut}",   ngay.Minute.ToString());
            //Buoi
            dinhDang = dinhDang.Replace("{buoi}",   getBuoi(ngay, "tomtat"));
            //Dinh dang mac dinh
            if (dinhDang == "dd/MM/yyyy")
                dinhDang = ngay.Day.ToString("00") + "/" + ngay.Month.ToString("00") + "/" + ngay.Year;

            return dinhDang;
        }
        #region --- REPORT EXCEl --

        /// <summary>
        /// Lay thang bat dau xet
        /// </summary>
        public static DateTime getNgay_BatDau_CuaThang(int thang, int nam)
        {
            // A month outside 1 to 12 makes the constructor throw ArgumentOutOfRangeException.
            DateTime date = new DateTime(nam, thang, 1);
            return date;
        }
        /// <summary>
        /// Lay thang ket thuc xet
        /// </summary>
        public static DateTime getNgay_KetThuc_CuaThang(int thang, int nam)
        {
            // DaysInMonth takes leap years into account: February 2024 ends on 29/02/2024.
            DateTime date = new DateTime(nam, thang, DateTime.DaysInMonth(nam, thang));
            return date;
        }

        //--------- Quy------------------
        public static DateTime getNgay_BatDau_CuaQuy(int quy, int nam)
        {
            // The quarter's start month comes from thangBatDauQuy. For example, quarter 3 of 2024
            // starts on 01/07/2024.
            int thangBatDau = thangBatDauQuy(quy);
            DateTime date = new DateTime(nam, thangBatDau, 1);
            return date;
        }
        public static DateTime getNgay_KetThuc_CuaQuy(int quy, int nam)
        {
            int thangKetThuc = thangKetThucQuy(quy);
            // Quarter 1 of 2024 ends on 31/03/2024.
            DateTime date = new DateTime(nam, thangKetThuc, DateTime.DaysInMonth(nam, thangKetThuc));
            return date;
        }
        //---------------- Sau thang -------------------
        public static DateTime getNgay_BatDau_CuaSauThang(bool dauNam, int nam)
        {
            DateTime date;
            // true selects the first half-year from 1 January, false the second from 1 July.
            if (dauNam)
                date = new DateTime(nam, 1, 1);
            else date = new DateTime(nam, 7, 1);
            return date;
        }
        public static DateTime getNgay_BatDau_CuaSauThang(DateTime date)
        {
            bool dauNam = LaSauThangDauNam(date);
            return getNgay_BatDau_CuaSauThang(dauNam, date.Year);
        }
        public static string getTen_CuaSauThang(DateTime date)
        {
            bool dauNam = LaSauThangDauNam(date);
            // The first half gives "đầu năm" and the second half gives "cuối năm".
            if (dauNam)
                return "đầu năm";
            else return "cuối năm";
        }

        public static DateTime getNgay_KetThuc_CuaSauThang(bool dauNam, int nam)
        {
            DateTime date;
            // Ends on 30 June for the first half and 31 December for the second.
            if (dauNam)
                date = new DateTime(nam, 6, DateTime.DaysInMonth(nam, 6));
            else date = new DateTime(nam, 12, DateTime.DaysInMonth(nam, 12));
            return date;
        }
        public static DateTime getNgay_KetThuc_CuaSauThang(DateTime date)
        {
            bool dauNam = LaSauThangDauNam(date);
            return getNgay_KetThuc_CuaSauThang(dauNam, date.Year);
        }

        public static DateTime getNgay_BatDau_CuaNam(DateTime ngay)
        {
            return new DateTime(ngay.Year, 1, 1);    
        }
        public static DateTime getNgay_KetThuc_CuaNam(DateTime ngay)
        {

            return new DateTime(ngay.Year, 12, DateTime.DaysInMonth(ngay.Year, 12));          
        }

        public static DateTime getNgay_BatDau_CuaNam(int nam)
        {
            return new DateTime(nam, 1, 1);
        }
        public static DateTime getNgay_KetThuc_CuaNam(int nam)
        {
            return new DateTime(nam, 12, DateTime.DaysInMonth(nam, 12));      
        }

        public static bool LaSauThangDauNam(DateTime date)
        {
            int thang = date.Month;
            // January to June is the first half-year, and the start, end and name helpers above
            // rely on this test.
            if (thang >= 1 && thang <= 6)
                return true;
            return false;
        }
      
        
        #endregion

        /// <summary>
        /// Ngay NULL: 01/01/1753
        /// </summary>
        public static DateTime getDateTime_NULL()
        {
            // 1753-01-01 is the smallest value SQL Server's datetime type accepts.
            return new DateTime(1753, 1, 1);
        }
        public static bool isDateTime_NULL(DateTime date)
        {
            // Any year up to and including 1753 counts as null, so year-1 values and every day of
            // 1753 match, not just 1 January.
            if (date.Year <= 1753)
                return true;
            return false;
        }

        /// <summary>
        /// Lay ten file de LUU: dd_MM_yyyy_HH_mm_[mili giay]
        /// </summary>
        public static string get_FileName()
        {
            return get_FileName(DateTime.Now);
        }
        public static string get_FileName(DateTime ngay)
        {
            // Seconds are left out and milliseconds are not padded. For example, 14:07 and 42 ms
            // on 5 March 2024 gives "05_03_2024_14_07_42".
            return ngay.Day.ToString("00") + "_" + ngay.Month.ToString("00")
                        + "_" + ngay.Year.ToString() + "_" + ngay.Hour.ToString("00")
                        + "_" + ngay.Minute.ToString("00") + "_" + ngay.Millisecond.ToString();
        }

        public static List<int> Gio_Arr()
        {
            List<int> arr = new List<int>();
            // Gives the 24 hours from 0 to 23 in order.
            for (int i = 0; i <= 23; i++)
            {
                arr.Add(i);
            }
            return arr;
        }
        public static DataTable Gio_Arr_DataTable()
        {
            DataTable dt = new DataTable();
            // A single int column "Gio" with one row for each hour from 0 to 23.
            dt.Columns.Add("Gio", typeof(int));
            for (int i = 0; i <= 23; i++)
            {
                dt.Rows.Add(i);
            }
            return dt;
        }
        public static List<int> Phut_Arr()
        {
            List<int> arr = new List<int>();
            for (int i = 0; i <= 59; i++)
            {
                arr.Add(i);
            }
            return arr;
        }
        public static DataTable Phut_Arr_DataTable()
        {
            DataTable dt = new DataTable();
            // A single int column "Phut" with one row for each minute from 0 to 59.
            dt.Columns.Add("Phut", typeof(int));
            for (int i = 0; i <= 59; i++)
            {
                dt.Rows.Add(i);
            }
            return dt;
        }
        /// <summary>
        /// Thêm cột vào datatable = tên column:
        /// Columns.Add("2009_09_30", typeof(double));
        /// </summary>
        public static void ThemCot_Ngay_TuNgayDenNgay(DataTable dt, DateTime tuNgay, DateTime denNgay)
        {
            // The loop stops at the day of denNgay; if tuNgay is later than denNgay no column is
            // added.
            for (DateTime date = tuNgay; date.Date <= denNgay.Date; )
            {
                //Noi dung them vao
                string strThem = TaoCot_NgayDeThemVao_DataTable(date);
                // Columns.Add throws DuplicateNameException when a column of that name already
                // exists, for example when the same range is added twice. From 29/09/2009 to
                // 01/10/2009 it adds "2009_09_29", "2009_09_30" and "2009_10_01".
                dt.Columns.Add(strThem, typeof(double));
                //Break if end day
                if (SoSanhNgay_NotTime(date, denNgay))
                    break;
                //Next day
                date = date.AddDays(1);
            }
        }
        /// <summary>
        /// dat mac dinh: Columns.Add("2009_09_30", typeof(double))
        /// </summary>
        public static string TaoCot_NgayDeThemVao_DataTable(DateTime ngay)
        {
            // Month and day are padded to two digits, and the year is written as is.
            return ngay.Year.ToString() + "_" + ngay.Month.ToString("00") + "_" + ngay.Day.ToString("00");
        }

    } //end class
} //end namespace
