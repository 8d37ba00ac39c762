/*
 * Tests how servers are stored and how the server-list window behaves, and also starts the built
 * program as a separate process. The constructor points ServersFile at a new file with a random
 * name under AppPath, so each test begins with no saved servers. Each new ServerHandler reads and
 * writes that file, so a new handler's loadServers shows what was saved. The last two tests run
 * MeRcon.exe under mono with XDG_CONFIG_HOME set to a new temporary folder and watch that folder
 * and the program's standard output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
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
            // The "N" format gives 32 hex digits with no hyphens, so the name is safe to use as a
            // file name.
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
            // The first server gets index 0.
            Assert.Equal(0, handler.addServer("bravo", "127.0.0.1", 28960, "pw", false));
            // The new index is taken before the list is sorted by name, ignoring case.
            Assert.Equal(1, handler.addServer("Alpha", "127.0.0.1", 28961, "pw", false));
            Assert.Equal(new[] { "Alpha", "bravo" }, names(handler));
            // Adding a default server returns its index 2, then that server moves to the front
            // while the others stay sorted.
            Assert.Equal(2, handler.addServer("charlie", "127.0.0.1", 28962, "pw", true));
            Assert.Equal(new[] { "charlie", "Alpha", "bravo" }, names(handler));

            // A known name updates; a changed default flag gives -2 and leaves one default.
            Assert.Equal(-2, handler.addServer("bravo", "127.0.0.2", 1234, "new", true));
            // Bravo has become the default and moved first, Alpha and charlie follow by name, and
            // charlie is no longer the default.
            Assert.Equal(new[] { "bravo", "Alpha", "charlie" }, names(handler));
            Assert.False(handler.getServer("charlie").isDefault);
            // With the default flag unchanged, an update returns -1.
            Assert.Equal(-1, handler.addServer("bravo", "127.0.0.3", 4321, "newer", true));
            Server bravo = handler.getServer("bravo");
            Assert.Equal("127.0.0.3:4321", bravo.Address);
            Assert.Equal("newer", bravo.Password);
            // Updates change an entry in place, so the count stays at 3.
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
            // Saving with the default box checked adds the name to the combo box and marks it as
            // the default.
            Assert.Equal(new object[] { "Alpha" }, name.Items.Cast<object>().ToArray());
            Assert.True(servers.getServerHandler.getServer("Alpha").isDefault);

            name.Text = "Bravo";
            // A port that is not a number is refused with one message.
            port.Text = "port";
            TestEnv.answer("OK");
            save.PerformClick();
            Assert.Equal("The port must be a number from 1 to 65535", Assert.Single(TestEnv.Messages));
            port.Text = "28961";
            // With the port fixed but the address empty, the save is refused for a different
            // reason, and Bravo is never stored.
            ip.Text = "";
            TestEnv.answer("OK");
            save.PerformClick();
            Assert.Equal("The name and the address cannot be empty", Assert.Single(TestEnv.Messages));
            Assert.Null(servers.getServerHandler.getServer("Bravo"));

            name.Text = "Alpha";
            // Removing Alpha empties both the combo box and the saved file.
            TestEnv.find<Button>(servers, "removeButton").PerformClick();
            Assert.Empty(name.Items);
            Assert.Empty(new ServerHandler().loadServers());
            servers.Close();
        }

        [Fact]
        public void savedServersAreReadBackWhole()
        {
            ServerHandler handler = new ServerHandler();
            handler.addServer("Alpha", "127.0.0.1", 28960, "secret", false);
            handler.addServer("Bravo", "localhost", 28961, "", true);
            List<Server> servers = new ServerHandler().loadServers();
            Assert.Equal(new[] { "Bravo", "Alpha" }, servers.Select(s => s.Name).ToArray());
            Assert.Equal(new[] { "localhost:28961", "127.0.0.1:28960" }, servers.Select(s => s.Address).ToArray());
            Assert.Equal(new[] { "", "secret" }, servers.Select(s => s.Password).ToArray());
            Assert.Equal(new[] { true, false }, servers.Select(s => s.isDefault).ToArray());
        }

        [Fact]
        public void unreadableServersFileIsSaidSo()
        {
            File.WriteAllText(PreferencesHandler.getPreferences.ServersFile, "not a servers file");
            TestEnv.answer("OK");
            // Building the window alone reads the file, so the bad content is reported without
            // calling Show.
            new Servers().Dispose();
            // Other windows opened after this test must not find the file.
            File.Delete(PreferencesHandler.getPreferences.ServersFile);
            Assert.StartsWith("Could not read " + PreferencesHandler.getPreferences.ServersFile, Assert.Single(TestEnv.Messages));
        }

        [Fact]
        public void serverListOpensOnTheDefaultServerAndCountsItsConnections()
        {
            ServerHandler handler = new ServerHandler();
            handler.addServer("Alpha", "127.0.0.1", 28960, "secret", false);
            handler.addServer("Bravo", "127.0.0.1", 9, "pw", true);
            Servers servers = new Servers();
            servers.Show();
            ComboBox name = TestEnv.find<ComboBox>(servers, "serverBox");
            // Bravo is the default, so it is listed first and selected when the window opens, and
            // its port fills the port box.
            Assert.Equal(new object[] { "Bravo", "Alpha" }, name.Items.Cast<object>().ToArray());
            Assert.Equal("Bravo", name.Text);
            Assert.Equal("9", TestEnv.find<TextBox>(servers, "portBox").Text);
            // Choosing Alpha in the combo box refills the port and password boxes from the saved
            // entry.
            name.Text = "Alpha";
            Assert.Equal("28960", TestEnv.find<TextBox>(servers, "portBox").Text);
            Assert.Equal("secret", TestEnv.find<TextBox>(servers, "passwordBox").Text);

            // Connect opens a Commands window, hides the list, and saves a use count of 1 and a
            // time of last use for the server.
            TestEnv.find<Button>(servers, "connectButton").PerformClick();
            Commands commands = (Commands)Application.OpenForms.Cast<Form>().First(f => f is Commands);
            Assert.False(servers.Visible);
            Server alpha = new ServerHandler().loadServers().Find(s => s.Name == "Alpha");
            Assert.Equal(1, alpha.Used);
            Assert.NotEqual(DateTime.MinValue, alpha.LastUsed);

            // Disconnect goes back to the server list, Exit closes both windows.
            TestEnv.menu(commands, "disconnectToolStripMenuItem").PerformClick();
            Assert.True(servers.Visible);
            Assert.False(commands.Visible);
            TestEnv.find<Button>(servers, "connectButton").PerformClick();
            commands = (Commands)Application.OpenForms.Cast<Form>().First(f => f is Commands);
            // Exit disposes the server list as well.
            TestEnv.menu(commands, "exitToolStripMenuItem").PerformClick();
            Assert.True(servers.IsDisposed);
        }

        private static Process start(string config, string arguments)
        {
            // The program is run from the test's own base directory, and XDG_CONFIG_HOME sends its
            // settings folder into the given path.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeRcon.exe") + "\" " + arguments);
            // UseShellExecute must be false for standard output to be redirected.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            return Process.Start(info);
        }

        [Fact]
        public void programStartsAndCreatesItsFolder()
        {
            string config = Path.Combine(Path.GetTempPath(), "mercon-start-" + Guid.NewGuid().ToString("N"));
            using (Process program = start(config, ""))
            {
                // Start-up can be slow, so the test waits with the longer limit of 20000.
                Assert.True(TestEnv.waitFor(() => Directory.Exists(Path.Combine(config, "MeRcon")), 20000));
                // After two more seconds the process must still be running, not have exited
                // straight after creating the folder.
                Thread.Sleep(2000);
                Assert.False(program.HasExited);
                program.Kill();
            }
        }

        [Fact]
        public void programStartedWithASavedServersNameConnectsAtOnceAndShowsTheJumpList()
        {
            string config = Path.Combine(Path.GetTempPath(), "mercon-quick-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(config, "MeRcon"));
            // The server is saved into the servers.dat under the new config folder, where the
            // started program will look for it.
            PreferencesHandler.getPreferences.ServersFile = Path.Combine(config, "MeRcon", "servers.dat");
            new ServerHandler().addServer("Quick one", "127.0.0.1", 9, "pw", false);

            StringBuilder output = new StringBuilder();
            // The name is quoted because it contains a space.
            using (Process program = start(config, "\"Quick one\""))
            {
                // Output lines arrive on another thread, so appending and reading both lock the
                // builder.
                program.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                program.BeginOutputReadLine();
                string link = "    Quick one @ 127.0.0.1:9 \"Quick one\"\n";
                // Each heading (Latest, Most used, Recent) is followed by the same line, because
                // there is only one saved server.
                string expected = "Latest\n" + link + "Most used\n" + link + "Recent\n" + link;
                // Carriage returns are removed before matching, and the output gathered so far is
                // the failure message if the wait times out.
                Assert.True(TestEnv.waitFor(() => { lock (output) return output.ToString().Replace("\r", "").Contains(expected); }, 20000), output.ToString());
                program.Kill();
            }
        }
    }
}
