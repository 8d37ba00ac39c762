using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MeRcon.Tests
{
    public class ServersTests
    {
        public ServersTests()
        {
            TestEnv.init();
            PreferencesHandler.getPreferences.ServersFile = Path.Combine(TestEnv.AppPath, Guid.NewGuid().ToString("N") + ".dat");
        }

        private static string[] names(ServerHandler handler)
        {
            return handler.getServers.Select(s => s.Name).ToArray();
        }

        [Fact]
        public void addServerAddsUpdatesAndKeepsOneDefaultFirst()
        {
            ServerHandler handler = new ServerHandler();
            Assert.Equal(0, handler.addServer("bravo", "127.0.0.1", 28960, "pw", false));
            // The new index is taken before the list is sorted by name, ignoring case.
            Assert.Equal(1, handler.addServer("Alpha", "127.0.0.1", 28961, "pw", false));
            Assert.Equal(new[] { "Alpha", "bravo" }, names(handler));
            Assert.Equal(2, handler.addServer("charlie", "127.0.0.1", 28962, "pw", true));
            Assert.Equal(new[] { "charlie", "Alpha", "bravo" }, names(handler));

            // A known name updates; a changed default flag gives -2 and leaves one default.
            Assert.Equal(-2, handler.addServer("bravo", "127.0.0.2", 1234, "new", true));
            Assert.Equal(new[] { "bravo", "Alpha", "charlie" }, names(handler));
            Assert.False(handler.getServer("charlie").isDefault);
            Assert.Equal(-1, handler.addServer("bravo", "127.0.0.3", 4321, "newer", true));
            Server bravo = handler.getServer("bravo");
            Assert.Equal("127.0.0.3:4321", bravo.Address);
            Assert.Equal("newer", bravo.Password);
            Assert.Equal(3, handler.getServers.Count);
        }

        [Fact]
        public void serverListSavesRefusesAndRemoves()
        {
            Servers servers = new Servers();
            servers.Show();
            ComboBox name = TestEnv.find<ComboBox>(servers, "serverBox");
            TextBox ip = TestEnv.find<TextBox>(servers, "ipBox");
            TextBox port = TestEnv.find<TextBox>(servers, "portBox");
            Button save = TestEnv.find<Button>(servers, "saveButton");
            name.Text = "Alpha";
            ip.Text = "127.0.0.1";
            port.Text = "28960";
            TestEnv.find<TextBox>(servers, "passwordBox").Text = "pw";
            TestEnv.find<CheckBox>(servers, "defaultBox").Checked = true;
            save.PerformClick();
            Assert.Equal(new object[] { "Alpha" }, name.Items.Cast<object>().ToArray());
            Assert.True(servers.getServerHandler.getServer("Alpha").isDefault);

            name.Text = "Bravo";
            port.Text = "port";
            TestEnv.answer("OK");
            save.PerformClick();
            Assert.Equal("The port must be a number from 1 to 65535", Assert.Single(TestEnv.Messages));
            port.Text = "28961";
            ip.Text = "";
            TestEnv.answer("OK");
            save.PerformClick();
            Assert.Equal("The name and the address cannot be empty", Assert.Single(TestEnv.Messages));
            Assert.Null(servers.getServerHandler.getServer("Bravo"));

            name.Text = "Alpha";
            TestEnv.find<Button>(servers, "removeButton").PerformClick();
            Assert.Empty(name.Items);
            Assert.Empty(new ServerHandler().loadServers());
            servers.Close();
        }

        [Fact]
        public void programStartsAndCreatesItsFolder()
        {
            string config = Path.Combine(Path.GetTempPath(), "mercon-start-" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeRcon.exe") + "\"");
            info.UseShellExecute = false;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            using (Process program = Process.Start(info))
            {
                Assert.True(TestEnv.waitFor(() => Directory.Exists(Path.Combine(config, "MeRcon")), 20000));
                Thread.Sleep(2000);
                Assert.False(program.HasExited);
                program.Kill();
            }
        }
    }
}
