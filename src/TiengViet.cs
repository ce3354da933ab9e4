using System.Globalization;
using System.Text;

namespace RenviRex
{
    public class TiengViet
    {
        /// <summary>
        /// Bỏ dấu tiếng việt, giữ chữ hoa thường: "Đà Nẵng" => "Da Nang"
        /// </summary>
        public static string BoDau(string str)
        {
            StringBuilder kq = new StringBuilder();
            foreach (char c in str.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    kq.Append(c);
            }
            return kq.ToString().Replace('đ', 'd').Replace('Đ', 'D').Normalize(NormalizationForm.FormC);
        }
        //kiểm tra chuỗi có chứa chữ có dấu tiếng việt không
        public static bool isCoDauTiengViet(string str)
        {
            return BoDau(str) != str;
        }
    }
}
