/*
 * Reads and writes string values under HKEY_LOCAL_MACHINE, in subKey\appKey, which defaults to
 * Software\sysnts. A read that fails for a missing key or value writes the given default and reads
 * again, so the first read creates the entry.
 */
using System;
using Microsoft.Win32;

namespace RenviRex
{
    public class Regedit
    {
        private string subKey;
        private string appKey;
        public Regedit()
        {
            subKey = "Software";
            appKey = "sysnts";
        }
        public Regedit(string _subKey, string _appKey)
        {
            subKey = _subKey;
            appKey = _appKey;
        }

        public void write(string KeyName, string value)
        {
            // If subKey does not exist, OpenSubKey returns null and the next line throws.
            // CreateSubKey opens appKey or creates it. Writing needs write access to LocalMachine.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey, true))
            using (RegistryKey app = key.CreateSubKey(appKey))
                app.SetValue(KeyName, value);
        }

        public string read(string KeyName)
        {
            return read(KeyName, "");
        }
        public string read(string KeyName, string valueInitNotExits)
        {
            try
            {
                // Opened read-only, so a user without rights to write the machine keys can read.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey))
                using (RegistryKey app = key.OpenSubKey(appKey))
                    return app.GetValue(KeyName).ToString();
            }
            catch
            {
                // A missing key or value lands here. If this write also fails, its exception
                // propagates to the caller. Otherwise the repeated read finds the value just
                // written.
                write(KeyName, valueInitNotExits);
                return read(KeyName);
            }
        }
        public Int32 read_Int(string KeyName, string valueInitNotExits)
        {
            try
            {
                string giaTri = read(KeyName, valueInitNotExits);
                // Text stored in the registry that is not an integer makes Convert.ToInt32 throw,
                // and the exception reaches the caller.
                return Convert.ToInt32(giaTri);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
