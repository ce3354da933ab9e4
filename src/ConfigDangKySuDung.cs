/*
 * Holds the registration email and key in static properties and persists them as one line,
 * "email;key", in config/key.txt under a base folder. SetThongTin writes to the folder it is
 * given. GetThongTin reads from PathMain, so PathMain must be set before it runs. After a read,
 * Email and KeyCode are refilled, or left empty when the file is blank.
 */
using System;
using System.IO;

namespace RenviRex
{
    public class ConfigDangKySuDung
    {
        public static string strCauLuuThanhCong = "Đã lưu thành công thông tin đăng ký sử dụng.";
        private static string NameFile = "config/key.txt";
        public static string PathMain = "";
        private static string _email;
        public static string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        private static string _key;
        public static string KeyCode
        {
            get { return _key; }
            set { _key = value; }
        }
        public static void SetThongTin(string path)
        {
            // StreamWriter replaces any existing content, so the file always holds just the latest
            // pair.
            TextWriter writer = new StreamWriter(path + "//" + NameFile);
            string str = Email + ";" + KeyCode;
            writer.Write(str);
            writer.Close();
        }
        public static void GetThongTin()
        {
            try
            {
                string s = PathMain + "\\" + NameFile;
                // Forward slashes in the relative name become backslashes, so the whole path uses
                // Windows separators.
                s = s.Replace("/", "\\");
                TextReader tr = new StreamReader(s);
                string txt = tr.ReadLine();
                // ReadLine returns null on an empty file, and this maps it to "" so the blank
                // branch below clears both values.
                if (txt == null)
                    txt = "";
                tr.Close();
                if (txt != "")
                {
                    Email = txt.Split(';')[0];
                    KeyCode = txt.Split(';')[1];
                }
                else
                {
                    Email = "";
                    KeyCode = "";
                }
            }
            catch (Exception ex)
            {
                ThongBao.msgCanhBao(ex.Message);
                // On a read failure, shows the message and creates an empty file so later reads
                // find it.
                TextWriter tw = new StreamWriter(PathMain + "\\" + NameFile);
                tw.Close();
            }
        }
    }
}
