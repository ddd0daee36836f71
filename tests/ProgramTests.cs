namespace OUASW_Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    public class ProgramTests
    {
        private static readonly string Bin = AppContext.BaseDirectory;
        /// <summary>
        /// Four levels up from the output folder, e.g. Root/tests/bin/Debug/net48/, gives the
        /// repository root Root.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", ".."));
        /// <summary>
        /// Bin ends in a separator, so "Debug/net48/.." resolves to ".../Debug" and this yields
        /// "Debug". The program under test is then taken from the same build configuration as the
        /// tests.
        /// </summary>
        private static readonly string Configuration = Path.GetFileName(Path.GetFullPath(Path.Combine(Bin, "..")));

        private const string Ini = "Opera Preferences version 2.1\n\n[User Prefs]\nUA Mode=0\nCustom User-Agent=\nHome URL=http://localhost/\n";

        [Fact]
        public void OUASW3RewritesTheProfile()
        {
            Assert.Equal(
                "Opera Preferences version 2.1\n\n[User Prefs]\nUA Mode=1\nCustom User-Agent=HTC_HD2_T8585 Opera/9.7 (Windows NT 5.1; U; de)\nHome URL=http://localhost/\n",
                Run("OUASW3", Ini));
        }

        [Fact]
        public void OUASWDefaultDERewritesTheProfile()
        {
            Assert.Equal(
                "Opera Preferences version 2.1\n\n[User Prefs]\nUA Mode=1\nCustom User-Agent=HTC_Touch_HD2_T8585 Opera/9.70 (Windows NT 5.1; U; de)\nHome URL=http://localhost/\n",
                Run("OUASWDefaultDE", Ini));
        }

        [Fact]
        public void EveryCopyOfASettingIsReplacedAndAnAbsentOneIsNotAdded()
        {
            Assert.Equal(
                "[User Prefs]\nUA Mode=1\nHome URL=http://localhost/\nUA Mode=1\n",
                Run("OUASW3", "[User Prefs]\nUA Mode=0\nHome URL=http://localhost/\nUA Mode=2\n"));
        }

        private static string Run(string program, string ini)
        {
            // Each run gets its own random phone folder, so tests running in parallel never share
            // a profile.
            string phone = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string profile = Path.Combine(phone, "Opera", "profile", "opera.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(profile));
            File.WriteAllText(profile, ini);
            ProcessStartInfo start = new ProcessStartInfo("bash");
            start.ArgumentList.Add(Path.Combine(Root, "stubs", "phone.sh"));
            start.ArgumentList.Add(Path.Combine(Root, program, "bin", Configuration, "net48", program + ".exe"));
            start.Environment["PHONE"] = phone;
            using (Process run = Process.Start(start))
            using (Process click = Process.Start("xdotool", "search --sync --onlyvisible --name ^OK$ mousemove --window %1 5 5 click 1"))
            {
                bool exited = run.WaitForExit(60000);
                // The click process is killed before the asserts. If no "OK" window ever appeared,
                // it would otherwise keep waiting after a failed test.
                click.Kill();
                Assert.True(exited);
                Assert.Equal(0, run.ExitCode);
            }
            string text = File.ReadAllText(profile);
            Directory.Delete(phone, true);
            return text;
        }
    }
}
