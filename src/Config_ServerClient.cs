/*
 * Keeps a server-or-client flag and a client file path in static properties. They persist as
 * "flag;path" in config/Config_ServerClient.txt, relative to the working directory. Set writes the
 * current values and Get loads them back.
 */
using System;
using System.IO;

namespace RenviRex
{
    public class Config_ServerClient
    {
        private static string NameFile = "config/Config_ServerClient.txt";
        private static bool _laServer;
        public static bool LaServer
        {
            get { return _laServer; }
            set { _laServer = value; }
        }
        private static string _duongDanFileClient;
        public static string DuongDanFileClient
        {
            get { return _duongDanFileClient; }
            set { _duongDanFileClient = value; }
        }
        public static void Set()
        {
            TextWriter writer = new StreamWriter(NameFile);
            // bool prints as "True" or "False", and Convert.ToBoolean in Get parses those back.
            string txt = LaServer + ";" + DuongDanFileClient;
            writer.Write(txt);
            writer.Close();
        }
        public static void Get()
        {
            try
            {
                TextReader tr = new StreamReader(NameFile);
                string txt = tr.ReadLine();
                tr.Close();
                // An empty file reads as null and is treated as server mode.
                if (txt != null)
                {
                    // A bad flag text or a line without ';' throws, which goes to the catch block
                    // and leaves both properties unchanged.
                    LaServer = Convert.ToBoolean(txt.Split(';')[0]);
                    DuongDanFileClient = txt.Split(';')[1];
                }
                else
                    LaServer = true;
            }
            catch
            {
                // This only ensures the file exists. The current values are kept.
                SOLNONEX.XyLyFile.taoFileNeuChuaCo(NameFile);
            }
        }
    }
}
