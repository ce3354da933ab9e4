/*
 * Holds a month and year and returns the previous or next month as a new instance, moving the year
 * when the month wraps. The original instance is never changed. Months are not validated.
 */
using System.Windows.Forms;

namespace RenviRex
{
    public class ThangNam
    {
        private int thang;

        public int Thang
        {
            get { return thang; }
            set { thang = value; }
        }
        private int nam;

        public int Nam
        {
            get { return nam; }
            set { nam = value; }
        }
        public ThangNam()
        {

        }
        public ThangNam(int thang, int nam)
        {
            Thang = thang;
            Nam = nam;
        }
        /// <summary>
        /// Month 1 becomes 12 of the previous year. Other values are just decreased by one, so 0
        /// becomes 12 of the previous year as well.
        /// </summary>
        public ThangNam ThangNam_Truoc()
        {
            ThangNam tn = new ThangNam(Thang, Nam);
            tn.Thang = tn.Thang - 1;
            if (tn.Thang == 0)
            {
                tn.Thang = 12;
                tn.Nam = tn.Nam - 1;
            }
            return tn;
        }
        /// <summary>
        /// Month 12 becomes 1 of the next year. Any other value, even one out of range, is
        /// increased by one.
        /// </summary>
        public ThangNam ThangNam_Sau()
        {
            ThangNam tn = new ThangNam(Thang, Nam);
            if (tn.Thang == 12)
            {
                tn.Thang = 1;
                tn.Nam = tn.Nam + 1;
            }
            else
            {
                tn.Thang = tn.Thang + 1;
            }
            return tn;
        }
        /// <summary>
        /// tra ve "Tháng 02 năm 2012"
        /// </summary>
        /// <returns></returns>
        public string CauThangNam()
        {
            // The month is written without padding, so month 2 gives "Tháng 2 năm " followed by
            // the year.
            return "Tháng " + Thang.ToString() + " năm " + Nam.ToString();
        }
    }
}
