using System;
using RenviRex;

namespace Example
{
    // Một chương trình gọi thư viện: đọc số tiền thành chữ và tạo tên đăng nhập từ họ tên.
    // Ví dụ: Example.exe 1250000 "Nguyễn Văn Đức"
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Cách dùng: Example.exe <số tiền> <họ tên>");
                return 1;
            }
            string soTien = args[0];
            string hoTen = args[1];

            // 1250000 => "Một triệu hai trăm năm mươi nghìn đồng"
            Console.WriteLine("Số tiền bằng chữ: " + DocSo.getDocSo(soTien, "đồng"));

            // "Nguyễn Văn Đức" => "nguyenvanduc"
            Console.WriteLine("Tên đăng nhập: " + KyTu.boDauCach_ChuyenChuThuong_BoTiengViet(hoTen));
            return 0;
        }
    }
}
