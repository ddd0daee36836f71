/*
 * Reads Opera's install folder from the registry and copies its profile opera.ini line by line
 * into a temporary file, replacing the user-agent mode and custom user-agent lines on the way. It
 * then puts the temporary file in place of the original and tells the user to restart Opera.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace OUASW_DefaultDE
{
    internal static class Program
    {
        [MTAThread]
        private static void Main()
        {
            // Adding the key to a string uses the key's name, which gives a full path that
            // Registry.GetValue can open.
            string OperaRegKey = Registry.LocalMachine + "\\Software\\Opera10\\Info\\";
            object OperaPath = Registry.GetValue(OperaRegKey, "InstallPath", null);
            string configIni = (string)OperaPath + "profile\\opera.ini";

            string TMP_File = "\\Windows\\temp.ini";

            String line;

            using (StreamReader sr = new StreamReader(configIni))
            using (StreamWriter sw = new StreamWriter(TMP_File))
                while ((line = sr.ReadLine()) != null)
                {
                    // Each matching line is replaced whole, so any existing value after the key is
                    // dropped; all other lines are copied unchanged.
                    if (line.StartsWith("UA Mode=")) line = "UA Mode=1";
                    if (line.StartsWith("Custom User-Agent=")) line = "Custom User-Agent=HTC_Touch_HD2_T8585 Opera/9.70 (Windows NT 5.1; U; de)";
                    sw.WriteLine(line);
                }


            if (!File.Exists(TMP_File))
            {
                using (File.Create(TMP_File))
                {
                }
            }

            // File.Move throws if the target already exists, so the original is deleted first.
            if (File.Exists(configIni))
                File.Delete(configIni);

            File.Move(TMP_File, configIni);

            if (File.Exists(TMP_File))
                File.Delete(TMP_File);

            MessageBox.Show("Useragent Changed to Default DE. Please restart Opera.");
        }
    }

}
