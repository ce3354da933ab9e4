/*
 * Keeps the program's general settings in static fields: two text lines, an image path, an image
 * alignment number, a text colour number and a show flag. It saves and loads them as one
 * semicolon-separated line in config/infoChung.txt. SetThongTin writes under whatever folder the
 * caller passes, while GetThongTin always reads from Config_COMON.DuongDan.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RenviRex
{
    public class ConfigChung
    {
        static string linkAnh;
        static string dong1;
        static string dong2;
        /// <summary>
        /// T = Center | F = Strect
        /// </summary>
        static int canhAnh;
        /// <summary>
        /// red , blue , white , defaut, red,...
        /// </summary>
        static int mauChu;
        static bool hienThi;
        //Prop
        public static string LinkAnh
        {
            get { return linkAnh; }
            set { linkAnh = value; }
        }
        public static string Dong1
        {
            get { return dong1; }
            set { dong1 = value; }
        }
        public static string Dong2
        {
            get { return dong2; }
            set { dong2 = value; }
        }
        public static int CanhChinhAnh
        {
            get { return canhAnh; }
            set { canhAnh = value; }
        }
        public static int MauChu
        {
            get { return mauChu; }
            set { mauChu = value; }
        }
        public static bool HienThi
        {
            get { return hienThi; }
            set { hienThi = value; }
        }
        static string NameFile = "config/infoChung.txt";
        public static string strCauLuuThanhCong = "Đã lưu thành công cấu hình chung cho phần mềm.";
        public static void SetThongTin(string path)
        {
            // StreamWriter replaces any existing file. The six values go in a fixed order that
            // GetThongTin reads back by index, so a ';' inside Dong1, Dong2 or LinkAnh shifts
            // every later field.
            TextWriter file = new StreamWriter(path + "//" + NameFile);
            string strLine = Dong1 + ";" + Dong2 + ";" + LinkAnh + ";" + CanhChinhAnh + ";" 
                + HienThi + ";" + MauChu;
            file.Write(strLine);
            file.Close();
        }
        public static void GetThongTin()
        {
            TextReader strFile;
            string strLine;
            try
            {
                // Read from the program folder, where SetThongTin is given to write it.
                strFile = new StreamReader(Config_COMON.DuongDan + "//" + NameFile);
                // Only the first line is read. An empty file gives null, and the Split below then
                // throws into the catch.
                strLine = strFile.ReadLine();
                strFile.Close();
                // Properties are set one at a time, so a failure at a later field leaves the
                // earlier ones already updated. HienThi was written as True or False, which
                // Convert.ToBoolean parses back.
                Dong1 = strLine.Split(';')[0];
                Dong2 = strLine.Split(';')[1];
                LinkAnh = strLine.Split(';')[2];
                CanhChinhAnh = Convert.ToInt16(strLine.Split(';')[3]);
                HienThi = Convert.ToBoolean(strLine.Split(';')[4]);
                MauChu = Convert.ToInt32(strLine.Split(';')[5]);
            }
            catch
            {
                //Nếu lỗi thì tạo tập tin mới, tập tin đã có thì giữ nguyên
                SOLNONEX.XyLyFile.taoFileNeuChuaCo(Config_COMON.DuongDan + "//" + NameFile);
            }
        }
    }
}
