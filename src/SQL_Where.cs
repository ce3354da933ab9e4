/*
 * Builds SQL WHERE fragments whose values are quoted with KyTu.SQL_TaoDauNhay. When coAnd is set,
 * " AND " goes in front so fragments can be joined. The string overloads of TaoWhere_In split the
 * text into a list and pass it to the ArrayList version.
 */
using System;
using System.Collections;

namespace RenviRex
{
    public class SQL_Where
    {
        public static string TaoWhere(string tenTruong, string giaTri,bool coAnd)
        {
            string kq = string.Empty;
            // A blank field or value gives "", so callers can append the result unconditionally.
            // TaoWhere("Ma","A1",true) gives " AND Ma='A1'".
            if (giaTri.Trim() == string.Empty || tenTruong.Trim() == string.Empty)
                return string.Empty;
            if (coAnd)
                kq += " AND ";
            kq+=tenTruong + "=" + KyTu.SQL_TaoDauNhay(giaTri);
            return kq;
        }
        public static string TaoWhere_In(string tenTruong, ArrayList giaTri, bool coAnd)
        {
            string kq = string.Empty;
            // Each item is cast to string, so a non-string item throws.
            foreach (string txt in giaTri)
            {
                kq += "," + KyTu.SQL_TaoDauNhay(txt);
            }
            // This drops the leading comma. An empty list still produces "tenTruong In()".
            if(kq!=string.Empty)
                kq=kq.Substring(1);
            kq = tenTruong + " In(" + kq + ")";
            if (coAnd)
                kq = " AND " + kq;
            return kq;
        }
        public static string TaoWhere_In(string tenTruong, string giaTri, string dauCach,bool coAnd)
        {
            // An empty separator defaults to a comma, and only its first character is used.
            if (dauCach == "")
                dauCach = ",";
            return TaoWhere_In(tenTruong,ChuyenDoi.Convert_Str_To_ArrayList(giaTri,dauCach[0]),coAnd);
        }
        public static string TaoWhere_In(string tenTruong,string giaTri,bool coAnd)
        {
            // Only this overload returns "" for an empty value.
            if (giaTri == string.Empty)
                return string.Empty;
            return TaoWhere_In(tenTruong, giaTri, string.Empty, coAnd);
        }
    }
}
