/*
 * Checks for an internet connection by resolving a fixed host name through DNS: success returns
 * true and any exception returns false. The _Alter variant also shows a warning through
 * ThongBao.msgCanhBao when the check fails.
 */
using System.Net;

namespace RenviRex
{
    public class MyInternet
    {
        public static bool checkConntectInternet()
        {
            try
            {
                Dns.GetHostByName("www.google.com");
                return true;
            }
            catch { return false; }
        }
        public static bool checkConntectInternet_Alter()
        {
            if (!checkConntectInternet())
            {
                ThongBao.msgCanhBao("Phải có internet mới kết nối được chức năng này");
                return false;
            }
            return true;

        }
        
    }
}
