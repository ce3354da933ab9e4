/*
 * Checks whether a string array holds an element equal to a value. Matching is case-sensitive by
 * default, and the flag overload can lower-case both sides first. The scan stops at the first
 * match.
 */
using System;
using System.Web;

namespace RenviRex
{
    public class Array_SOLNONEX
    {
        public static bool tonTai(string[] arr, string doiTuongTim)
        {
            return tonTai(arr, doiTuongTim, true);
        }
        public static bool tonTai(string[] arr, string doiTuongTim, bool phanBietHoaThuong)
        {
            // The target is lowered once here and each element is lowered inside the loop, so both
            // sides are compared in lower case. A null target throws at this call.
            if (!phanBietHoaThuong)
            {
                doiTuongTim = doiTuongTim.ToLower();
            }
            bool timThay = false;
            // An empty array skips the loop and gives false.
            foreach (string s in arr)
            {
                string txt = s;
                if (!phanBietHoaThuong)
                {
                    txt = txt.ToLower();
                }
                if (txt == doiTuongTim)
                {
                    timThay = true;
                    break;
                }
            }
            return timThay;
        }
    }
}
