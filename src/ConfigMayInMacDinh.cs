/*
 * Stores a default printer name in a text file under Config_COMON.DuongDan. It uses a single
 * shared file, or one file per report when a report name is given. Set overwrites the file and Get
 * returns its first line, with string.Empty on any failure.
 */
using System.IO;

namespace RenviRex
{
    public class ConfigMayInMacDinh
    {
        private static string NameFile = "\\config\\printdefault.txt";
        public static void Set(string printName)
        {
            TextWriter writer = new StreamWriter(Config_COMON.DuongDan + NameFile);
            writer.Write(printName);
            writer.Close();
        }
        public static string Get()
        {
            try
            {
                TextReader tr = new StreamReader(Config_COMON.DuongDan + NameFile);
                string txt = tr.ReadLine();
                tr.Close();
                // An existing but empty file makes ReadLine return null, so this overload can
                // return null.
                return txt;
            }
            catch
            {
                // Unlike Get(tenBaoCao), this overload never creates the file.
                return string.Empty;
            }
        }
        public static void Set(string printName, string tenBaoCao)
        {
            string NameFile_tm = NameFile;
            if (tenBaoCao != string.Empty)
            {
                // The report name goes before the extension. With tenBaoCao "HoaDon",
                // "\config\printdefault.txt" splits on '.' into "\config\printdefault" and "txt",
                // giving "\config\printdefault_HoaDon.txt". DuongDan is added afterwards, so dots
                // in it don't affect the split.
                NameFile_tm = KyTu.getSlip(NameFile_tm, '.', 0)
                + "_" + tenBaoCao + "." + KyTu.getSlip(NameFile_tm, '.', 1);
            }
            string tenf = Config_COMON.DuongDan + NameFile_tm;
            TextWriter writer = new StreamWriter(tenf);
            writer.Write(printName);
            writer.Close();
        }
        public static string Get(string tenBaoCao)
        {
            try
            {
                string NameFile_tm = NameFile;
                if (tenBaoCao != string.Empty)
                {
                    // This uses the same naming rule as Set(printName, tenBaoCao), so both resolve
                    // to the same file.
                    NameFile_tm = KyTu.getSlip(NameFile_tm, '.', 0)
                        + "_" + tenBaoCao + "." + KyTu.getSlip(NameFile_tm, '.', 1);
                }
                string tenf = Config_COMON.DuongDan + NameFile_tm;
                // The file is created first if missing, so a report with no saved printer reads an
                // empty file instead of failing to open.
                SOLNONEX.XyLyFile.taoFileNeuChuaCo(tenf);
                TextReader tr = new StreamReader(tenf);
                string txt = ChuyenDoi.getString(tr.ReadLine());
                tr.Close();
                return txt;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
