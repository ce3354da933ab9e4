/*
 * Saves and loads the chosen interface name as the first line of config/giaodien.txt, relative to
 * the working directory. When the file can't be read, it creates an empty file and returns
 * "GiaoDienMatDinh".
 */
using System.IO;

namespace RenviRex
{
    public class ConfigGiaoDien
    {
        private static string NameFile = "config/giaodien.txt";
        public static void SetGiaoDien(string nameInterface)
        {
            TextWriter writer = new StreamWriter(NameFile);
            writer.Write(nameInterface);
            writer.Close();
        }
        public static string GetGiaoDien()
        {
            try
            {
                TextReader tr = new StreamReader(NameFile);
                string txt = tr.ReadLine();
                tr.Close();
                // An existing but empty file returns null here, not the default name.
                return txt;
            }
            catch
            {
                TextWriter tw = new StreamWriter(NameFile);
                tw.Close();
                return "GiaoDienMatDinh";
            }
        }
    }
}
