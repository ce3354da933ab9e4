/*
 * Three input checks. A numeric test by double parsing, a key test that rejects spaces and
 * Vietnamese diacritics and returns a Vietnamese message through Err, and an email test by parsing
 * with MailAddress.
 */
using System;
using System.Net.Mail;
using System.Web;

namespace RenviRex
{
    public class MyValidation
    {
        public static bool IsNumber(object str)
        {
            double retNum;

            // TryParse uses the current culture, and a null argument throws at ToString.
            bool isNum = Double.TryParse(str.ToString(), out retNum);
            if (isNum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool IsPrimaryKey(string str,ref string Err)
        {
            // Spaces are checked first, so Err reports the first rule broken.
            if (KyTu.isSPACE(str))
            {
                Err = "Không được chứa dấu cách";
                return false;
            }
            else if (TiengViet.isCoDauTiengViet(str))
            {
                Err = "Không có chứa dấu tiếng việt";
                return false;
            }
            return true;
        }
        public static bool IsValidEmailAddress(string sEmail)
        {
            if (sEmail == null)
            {
                return false;
            }
            try
            {
                MailAddress a = new MailAddress(sEmail);
                return (a.Address == sEmail);
            }
            catch
            {
                return false;
            }
        }
    }
}
