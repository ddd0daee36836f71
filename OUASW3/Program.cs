namespace OUASW_3
{
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Rewrites the browser's settings file in place by copying it line by line into a temporary
    /// file and moving that file over the original.
    /// </summary>
    internal static class Program
    {
        [MTAThread]
        private static void Main()
        {
            // Registry.LocalMachine converts to the text "HKEY_LOCAL_MACHINE", giving the full key
            // path that Registry.GetValue expects.
            string keyName = Registry.LocalMachine + @"\Software\Opera10\Info\";
            object value = Registry.GetValue(keyName, "InstallPath", null);
            // InstallPath is used directly as a prefix, so it must end with a backslash for the
            // profile folder to be joined correctly.
            string initialPath = ((string) value) + @"profile\opera.ini";
            string path = @"\Windows\temp.ini";
            using (StreamReader reader = new StreamReader(initialPath))
            {
                using (StreamWriter writer = new StreamWriter(path))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Both matches replace the whole line, so any trailing text after the key
                        // is dropped.
                        if (line.StartsWith("UA Mode="))
                        {
                            line = "UA Mode=1";
                        }
                        if (line.StartsWith("Custom User-Agent="))
                        {
                            line = "Custom User-Agent=HTC_HD2_T8585 Opera/9.7 (Windows NT 5.1; U; de)";
                        }
                        writer.WriteLine(line);
                    }
                }
            }
            if (!File.Exists(path))
            {
                using (File.Create(path))
                {
                }
            }
            // File.Move fails when the destination exists, so the original is deleted first.
            if (File.Exists(initialPath))
            {
                File.Delete(initialPath);
            }
            File.Move(path, initialPath);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            MessageBox.Show("Useragent Changed to 3. Please restart Opera.");
        }
    }
}
