/*
 * Keeps the invoice appearance settings in static fields shared by the whole program, and saves
 * six of them as one semicolon-separated line in a text file. SetThongTin writes Ten1, Ten2, the
 * logo path, the background path, KyHieuHoaDon and MauSoHoaDon, in that order, into a folder the
 * caller gives. GetThongTin reads the line back from Config_COMON.DuongDan and assigns the pieces
 * by position. CanhChinhAnh is neither written nor read, so it lives only in memory.
 */
using System;
using System.IO;

namespace RenviRex
{
    /// <summary>
    /// Cấu hình giao diện phần mềm
    /// </summary>
    public class ConfigGiaoDienHoaDonGTGT
    {
        /// <summary>
        /// A relative name: SetThongTin joins it to a caller-given folder, GetThongTin to the
        /// program folder.
        /// </summary>
        private static String NameFile="giaodienhoadon.txt";
        private static String _Ten1;
        private static String _Ten2;
        private static String _DuongDanHinhLogo;
        private static String _DuongDanHinhNenHoaDon;
        private static int _CanhChinhAnh = 0;
        private static String _KyHieuHoaDon;
        private static String _MauSoHoaDon;
        public static String strCauLuuThanhCong="Đã lưu thành công thông tin giao diện hóa đơn.";

        public static String Ten1
        {
            get { return _Ten1; }
            set { _Ten1 = value; }
        }

        public static String Ten2
        {
            get { return _Ten2; }
            set { _Ten2 = value; }
        }

        public static String DuongDanHinhLogo
        {
            get { return _DuongDanHinhLogo; }
            set { _DuongDanHinhLogo = value; }
        }

        public static String DuongDanHinhNenHoaDon
        {
            get { return _DuongDanHinhNenHoaDon; }
            set { _DuongDanHinhNenHoaDon = value; }
        }

        public static int CanhChinhAnh
        {
            get { return _CanhChinhAnh; }
            set { _CanhChinhAnh = value; }
        }

        public static System.String KyHieuHoaDon
        {
            get { return _KyHieuHoaDon; }
            set { _KyHieuHoaDon = value; }
        }


        public static System.String MauSoHoaDon
        {
            get { return _MauSoHoaDon; }
            set { _MauSoHoaDon = value; }
        }

        public static void SetThongTin(String path)
        {
            // StreamWriter creates the file or overwrites it, so each save replaces all previous
            // content.
            TextWriter tw = new StreamWriter(path + "//" + NameFile);
            // This order fixes the indexes 0 to 5 that GetThongTin reads back; a null property
            // becomes empty text in the concatenation.
            String sTMP = Ten1 + ";" + Ten2 + ";" + DuongDanHinhLogo
                + ";" + DuongDanHinhNenHoaDon+ ";" + KyHieuHoaDon
                + ";" + MauSoHoaDon;
            tw.Write(sTMP);
            tw.Close();
        }

        public static void GetThongTin()
        {
            try
            {
                TextReader tr = new StreamReader(Config_COMON.DuongDan + "//" + NameFile);
                // Only the first line is read; SetThongTin writes no line break, so that line
                // holds everything saved.
                String str = tr.ReadLine();
                
                
                tr.Close();
                
                // A missing file, an empty file (str is null) or fewer than six pieces throws and
                // lands in the catch. Properties assigned before the throw keep their new values:
                // a four-piece line updates Ten1 through DuongDanHinhNenHoaDon and leaves
                // KyHieuHoaDon and MauSoHoaDon unchanged.
                Ten1 = str.Split(';')[0];
                Ten2 = str.Split(';')[1];
                DuongDanHinhLogo = str.Split(';')[2];
                DuongDanHinhNenHoaDon = str.Split(';')[3];
                KyHieuHoaDon=str.Split(';')[4];
                MauSoHoaDon=str.Split(';')[5];
            }
            catch {
                //File tự động tạo ra và mở, nếu nó không tồn tại sẵn trước đó.
                SOLNONEX.XyLyFile.taoFileNeuChuaCo(Config_COMON.DuongDan + "//" + NameFile);
            }
        }
    }
}
