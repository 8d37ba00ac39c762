/*
 * Checks how Updater.checkForNewVersion reads an update file. The helper writes a small XML file
 * to the temp folder, points the UpdateXml setting at it and returns the result, setting url
 * through the ref. The test expects 1 for a newer version and 0 for the same one. It expects -1
 * for a wrong root element or an unparsable version.
 */
using System;
using System.IO;
using MeRcon.util;
using Xunit;

namespace MeRcon.Tests
{
    public class UpdaterTests
    {
        public UpdaterTests()
        {
            TestEnv.init();
        }

        private static int check(string root, string version, ref string url)
        {
            string file = Path.Combine(Path.GetTempPath(), "mercon-app_update.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><" + root + "><version>" + version + "</version>"
                + "<url>http://updates.example/x86.zip</url><url2>http://updates.example/x64.zip</url2></" + root + ">");
            MeRcon.Properties.Settings.Default["UpdateXml"] = file;
            // The build found is not checked, so it starts null and is dropped.
            Version build = null;
            return Updater.checkForNewVersion(ref url, ref build);
        }

        [Fact]
        public void updateFileTellsWhetherANewerVersionExists()
        {
            Version build = typeof(Updater).Assembly.GetName().Version;
            string url = "";
            // The root element is the program's product name, as in stubs/app_update.xml.
            Assert.Equal(1, check("MeRcon", new Version(build.Major, build.Minor + 1).ToString(), ref url));
            Assert.Equal(Environment.Is64BitOperatingSystem ? "http://updates.example/x64.zip" : "http://updates.example/x86.zip", url);
            Assert.Equal(0, check("MeRcon", build.ToString(), ref url));
            Assert.Equal(-1, check("OtherProgram", "99.0", ref url));
            Assert.Equal(-1, check("MeRcon", "one", ref url));
        }
    }
}
