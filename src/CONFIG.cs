/*
 * Keeps two groups of static settings and stores each group as one semicolon-separated line in a
 * text file. SetThongTin writes the current property values and overwrites the file, and
 * GetThongTin reads them back in the same field order. Values must therefore contain no ';'.
 * ConfigBackUpDuLieu places its file under Config_COMON.DuongDan, while ConfigDuLieuAccess uses a
 * path relative to the process's current directory.
 */
using System;
using System.IO;

namespace RenviRex
{
    public class ConfigBackUpDuLieu
    {
        /// <summary>
        /// Appended directly to Config_COMON.DuongDan, so the leading backslash supplies the path
        /// separator.
        /// </summary>
        static string NameFile = @"\config\BackUpDL.txt";
        static string path1;

        public static string Path1
        {
            get { return ConfigBackUpDuLieu.path1; }
            set { ConfigBackUpDuLieu.path1 = value; }
        }
        static string path2;

        public static string Path2
        {
            get { return ConfigBackUpDuLieu.path2; }
            set { ConfigBackUpDuLieu.path2 = value; }
        }
        static bool autoBackUp;

        public static bool AuToBackUp
        {
            get { return ConfigBackUpDuLieu.autoBackUp; }
            set { ConfigBackUpDuLieu.autoBackUp = value; }
        }
        public static void SetThongTin()
        {
            TextWriter tw = new StreamWriter(Config_COMON.DuongDan + NameFile);
            string str = Path1 + ";" + Path2 + ";" + AuToBackUp;
            tw.Write(str);
            tw.Close();
        }
        public static void GetThongTin()
        {
            try
            {
                TextReader tr = new StreamReader(Config_COMON.DuongDan + NameFile);
                string str = tr.ReadLine();
                tr.Close();
                if (str == null) str = "";
                ConfigBackUpDuLieu.Path1 = KyTu.getSlip(str, ';', 0);
                ConfigBackUpDuLieu.Path2 = KyTu.getSlip(str, ';', 1);
                string tmp = KyTu.getSlip(str, ';', 2);
                if (tmp == string.Empty) ConfigBackUpDuLieu.AuToBackUp = false;
                else
                {
                    // true + "" is "True", so only that exact text, as bool's ToString writes it,
                    // turns auto-backup on. "true" in lowercase reads as false.
                    if (tmp == (true + "")) ConfigBackUpDuLieu.AuToBackUp = true;
                    else ConfigBackUpDuLieu.AuToBackUp = false;

                }
            }
            catch
            {
                // On a read failure, this creates or truncates the file as empty. The next
                // GetThongTin then reads null, which becomes "", giving empty paths and false.
                TextWriter tw = new StreamWriter(Config_COMON.DuongDan + NameFile);
                tw.Close();
            }
        }
    }
    public class ConfigDuLieuAccess
    {
        static string NameFile = @"config/infoDB.txt";
        static bool laMayChu;

        public static bool LaMayChu
        {
            get { return ConfigDuLieuAccess.laMayChu; }
            set { ConfigDuLieuAccess.laMayChu = value; }
        }
        static string path1;

        public static string Path1
        {
            get { return ConfigDuLieuAccess.path1; }
            set { ConfigDuLieuAccess.path1 = value; }
        }
        public static void SetThongTin()
        {
            TextWriter tw = new StreamWriter(NameFile);
            string str = LaMayChu + ";" + Path1;
            tw.Write(str);
            tw.Close();
        }
        public static void GetThongTin()
        {
            try
            {
                TextReader tr = new StreamReader(NameFile);
                string str = tr.ReadLine();
                tr.Close();

                // An empty file makes str null, and a line without ';' makes index 1 throw. Both
                // fall to the catch. In the second case LaMayChu has already been set.
                ConfigDuLieuAccess.LaMayChu = Convert.ToBoolean(str.Split(';')[0]);
                ConfigDuLieuAccess.Path1 = str.Split(';')[1];
            }
            catch
            {
                // After any read or parse failure, the file name is passed to
                // SOLNONEX.XyLyFile.taoFileNeuChuaCo. Properties not yet assigned keep their
                // earlier values.
                SOLNONEX.XyLyFile.taoFileNeuChuaCo(NameFile);
            }
        }
    }
}
