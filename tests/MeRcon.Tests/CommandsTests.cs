/*
 * Runs the Commands window and the Status query end to end against a GameServer, which the
 * constructor starts for each test from the stubs' server.cfg and Dispose stops. Tests reach the
 * window's controls and menu items by name through TestEnv, deliver key presses by raising the
 * controls' On… methods, and poll the transcript with waitFor, since replies arrive over UDP some
 * time after a command is sent. Most tests go through open, which waits for the status the window
 * sends on connecting and then waits out the one-second gap the window keeps between commands.
 * Every test that opens a window closes it through the Exit menu item, and tests that start a
 * second server stop it themselves.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using GameServerStub;
using MeRcon.status;
using Xunit;

namespace MeRcon.Tests
{
    /// <summary>
    /// The Commands window against the game-server stand-in, started here on a free port.
    /// </summary>
    public class CommandsTests : IDisposable
    {
        /// <summary>
        /// Replaced by unreachableServerIsSaidSoLoggedAndAnswersOnceItIsUp, so Dispose stops
        /// whichever server is current at the end.
        /// </summary>
        private GameServer server;

        public CommandsTests()
        {
            TestEnv.init();
            this.server = new GameServer(Path.Combine(TestEnv.Stubs, "server.cfg"));
            // Port 0 lets the socket bind a free port, which server.Port then reads back from the
            // bound endpoint.
            this.server.start(0);
        }

        public void Dispose()
        {
            this.server.stop();
        }

        private Commands open(string pass = "secret")
        {
            // "secret" is the password the tests take server.cfg to hold; a window opened with
            // another gets "Bad rconpassword." instead.
            Commands commands = TestEnv.connect("127.0.0.1", this.server.Port, pass);
            // The status sent on open is shown first; a next command must wait 1 s.
            Assert.True(TestEnv.waitFor(() => transcript(commands).Text.Contains("\n\n")));
            // 1100 ms rather than 1000 leaves a margin over the gap, so the test's first command
            // is not dropped.
            TestEnv.pause(1100);
            return commands;
        }

        private static RichTextBox transcript(Commands commands)
        {
            return TestEnv.find<RichTextBox>(commands, "richTextBox");
        }

        /// <summary>
        /// Sets the text and raises OnKeyDown with Return, the path a press of Enter takes; the
        /// Send button's path is exercised separately.
        /// </summary>
        private static void type(Commands commands, string command)
        {
            ComboBox box = TestEnv.find<ComboBox>(commands, "commandBox");
            box.Text = command;
            TestEnv.raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Returns whether the text appeared before waitFor gave up, so a missing reply fails the
        /// Assert.True around it rather than hanging.
        /// </summary>
        private static bool shows(Commands commands, string text)
        {
            return TestEnv.waitFor(() => transcript(commands).Text.Contains(text));
        }

        private static void exit(Commands commands)
        {
            TestEnv.menu(commands, "exitToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void statusQueryReadsTheSettingsAndPlayers()
        {
            Status status = Status.getStatus("127.0.0.1", this.server.Port);
            Assert.True(status.isReachable);
            Assert.Equal("Stand-in Game", status.Settings.Gamename);
            Assert.Equal("1.7", status.Settings.Shortversion);
            Assert.Equal("mp_crash", status.Settings.Mapname);
            Assert.Equal("war", status.Settings.Gametype);
            Assert.Equal("Stand-in server", status.Settings.HostnameWithoutColors);
            Assert.Equal(18, status.Settings.Maxclients);
            Assert.Equal(1, status.Settings.Punkbuster);
            Assert.Equal(0, status.Settings.Pswrd);
            // Names keep their codes exactly as sent, including a trailing ^7, while
            // NameWithoutColors drops every ^digit pair, as "^2Big ^3Al" becomes "Big Al".
            Assert.Equal(new[] { "^1Sam^7", "Bo", "^2Big ^3Al" }, status.Players.Select(p => p.Name).ToArray());
            Assert.Equal(new[] { "Sam", "Bo", "Big Al" }, status.Players.Select(p => p.NameWithoutColors).ToArray());
            Assert.Equal(new[] { 12, 3, 7 }, status.Players.Select(p => p.Score).ToArray());
            Assert.Equal(new[] { 50, 999, 48 }, status.Players.Select(p => p.Ping).ToArray());
        }

        [Fact]
        public void typedCommandShowsItsColouredReplyKeepsHistoryAndIsLogged()
        {
            Commands commands = open();
            RichTextBox box = transcript(commands);
            ComboBox history = TestEnv.find<ComboBox>(commands, "commandBox");
            type(commands, "sv_hostname");
            Assert.True(shows(commands, "> sv_hostname\n\n\"sv_hostname\" is:\"Stand-in server\" default:\"\"\n"), box.Text);
            box.Select(box.Text.IndexOf("Stand-in server\""), 8);
            Assert.Equal(Color.Red, box.SelectionColor);

            // Within 1 s of the last command, or empty, a command is dropped.
            int length = box.Text.Length;
            // Sent straight after the sv_hostname reply arrived, so still within one second of the
            // last command, and dropped.
            type(commands, "g_gametype");
            TestEnv.pause(1100);
            // Past the gap now, but an empty command is still dropped.
            type(commands, "");
            // An unchanged length shows that neither of the two commands was echoed or sent.
            Assert.Equal(length, box.Text.Length);
            TestEnv.find<ComboBox>(commands, "commandBox").Text = "g_gametype";
            // The Send button takes the same path as Enter, and this g_gametype arrives because
            // the gap has passed.
            TestEnv.find<Button>(commands, "sendButton").PerformClick();
            Assert.True(shows(commands, "\"g_gametype\" is:\"war\" default:\"\"\n"));
            // Newest first, and g_gametype appears once although it was typed twice.
            Assert.Equal(new object[] { "g_gametype", "sv_hostname" }, history.Items.Cast<object>().ToArray());
            exit(commands);

            string log = File.ReadAllText(PreferencesHandler.getPreferences.getLogFile("127.0.0.1", this.server.Port));
            Assert.Contains(" > sv_hostname\n\n\"sv_hostname\" is:\"Stand-in server\" default:\"\"\n", log);
            // The status sent on open is logged too, its names without their colour codes.
            Assert.Contains(" Sam ", log);
            // No ^1 anywhere in the log means the codes are stripped before logging, not only
            // drawn as colour in the window.
            Assert.DoesNotContain("^1", log);
        }

        [Fact]
        public void statusReplyOverSeveralPacketsArrivesAsOneAlignedTable()
        {
            string config = Path.Combine(TestEnv.AppPath, "big.cfg");
            StringBuilder lines = new StringBuilder("set rcon_password \"secret\"\nset mapname \"mp_big\"\n");
            for (int i = 0; i < 20; i++)
                lines.Append("player " + i + " " + (i * 10) + " ^" + (i % 10) + "Player" + i + "\n");
            File.WriteAllText(config, lines.ToString());
            GameServer big = new GameServer(config);
            big.start(0);
            // No open here: the status sent on connecting is the reply being tested.
            Commands commands = TestEnv.connect("127.0.0.1", big.Port, "secret");
            Assert.True(shows(commands, "Player19"));
            // The header, the dashes and the 20 player rows, counted from the first line that
            // starts with "num".
            string[] table = transcript(commands).Text.Split('\n').SkipWhile(l => !l.StartsWith("num")).Take(22).ToArray();
            Assert.Equal(22, table.Length);
            // Equal lengths show that no row was split where a packet was cut and that dropping
            // each two-character code left the row its width.
            Assert.All(table, line => Assert.Equal(table[1].Length, line.Length));
            // Finding "Player", not "^0Play", at the header's name column shows that the code
            // before each name was removed without shifting the name.
            Assert.All(table.Skip(2), line => Assert.Equal("Player", line.Substring(table[0].IndexOf("name"), 6)));
            exit(commands);
            big.stop();
        }

        [Fact]
        public void serverAtAnIPv6AddressAnswersStatusAndCommands()
        {
            GameServer ipv6 = new GameServer(Path.Combine(TestEnv.Stubs, "server.cfg"));
            // The same config on the IPv6 loopback, reached below as "::1".
            ipv6.start(0, IPAddress.IPv6Loopback);
            Commands commands = TestEnv.connect("::1", ipv6.Port, "secret");
            Assert.True(shows(commands, "map: mp_crash\n"));
            // [3/18] is the three config players out of maxclients 18, so the status query works
            // over IPv6 as well.
            Assert.True(TestEnv.waitFor(() => commands.Text.StartsWith("Commands - Stand-in Game 1.7 [3/18]")), commands.Text);
            exit(commands);
            ipv6.stop();
        }

        [Fact]
        public void wrongPasswordsReplyIsShown()
        {
            Commands commands = TestEnv.connect("127.0.0.1", this.server.Port, "wrong");
            Assert.True(shows(commands, "> status\n\nBad rconpassword.\n"));
            exit(commands);
        }

        [Fact]
        public void serverInfoAndPunkBusterPlayerList()
        {
            Commands commands = open();
            TestEnv.menu(commands, "serverinfoToolStripMenuItem").PerformClick();
            Assert.True(shows(commands, "Server info settings:\nsv_hostname         Stand-in server\n"));
            // The menu command started a new one-second gap, which must pass before the typed one
            // is sent.
            TestEnv.pause(1100);
            type(commands, "pb_sv_plist");
            // Three, counting every player line in server.cfg.
            Assert.True(shows(commands, "PunkBuster Server: End of Player List (3 Players)\n"));
            RichTextBox box = transcript(commands);
            Assert.Contains("(W) \"Big Al\"\n", box.Text);
            // One past the opening quote, so the three selected characters are exactly "Sam".
            box.Select(box.Text.IndexOf("\"Sam\"") + 1, 3);
            Assert.Equal(Color.Red, box.SelectionColor);
            exit(commands);
        }

        [Fact]
        public void punkBusterLineLongerThanTwoPacketsIsShownOnce()
        {
            string config = Path.Combine(TestEnv.AppPath, "long.cfg");
            // With the header and the rest of the row, a 2,500-character name makes the reply
            // longer than two 1000-character packets, so the name is cut across packets.
            string name = new string('x', 2500);
            File.WriteAllText(config, "set rcon_password \"secret\"\nplayer 1 50 " + name + "\n");
            GameServer longname = new GameServer(config);
            longname.start(0);
            Commands commands = TestEnv.connect("127.0.0.1", longname.Port, "secret");
            Assert.True(shows(commands, "\n\n"));
            TestEnv.pause(1100);
            type(commands, "pb_sv_plist");
            Assert.True(shows(commands, "End of Player List (1 Players)\n"));
            // The whole name followed directly by the next PunkBuster line shows the pieces were
            // joined once each, with none repeated or lost.
            Assert.Contains("(W) \"" + name + "\"\nPunkBuster", transcript(commands).Text);
            exit(commands);
            longname.stop();
        }

        [Fact]
        public void commandBoxCompletesFromTheAutofillListAndEscDropsIt()
        {
            Commands commands = open();
            ComboBox box = TestEnv.find<ComboBox>(commands, "commandBox");
            box.Text = "pb_sv_pl";
            // A key up with "pb_sv_pl" typed fills in the rest of "pb_sv_plist" from the autofill
            // list.
            TestEnv.raise(box, "OnKeyUp", new KeyEventArgs(Keys.L));
            Assert.Equal("pb_sv_plist", box.Text);
            Assert.Equal(8, box.SelectionStart);
            // Only the three added characters, from index 8, are selected, so further typing
            // replaces them.
            Assert.Equal(3, box.SelectionLength);
            TestEnv.raise(box, "OnKeyUp", new KeyEventArgs(Keys.Escape));
            // Escape takes the text back to what was typed.
            Assert.Equal("pb_sv_pl", box.Text);
            exit(commands);
        }

        [Fact]
        public void statusPollFillsTheTitleStatusBarAndPlayerList()
        {
            Commands commands = TestEnv.connect("127.0.0.1", this.server.Port, "secret");
            // The title comes from the status poll: game name, version and players out of
            // maxclients.
            Assert.True(TestEnv.waitFor(() => commands.Text.StartsWith("Commands - Stand-in Game 1.7 [3/18] ~ ")), commands.Text);
            // The status bar shows map, gametype in brackets and the hostname without codes.
            Assert.Equal("mp_crash (war) - Stand-in server", TestEnv.find<StatusStrip>(commands, "statusStrip1").Items[0].Text);

            int width = commands.Width;
            TestEnv.menu(commands, "playerListToolStripMenuItem").PerformClick();
            PlayerListView list = TestEnv.find<PlayerListView>(commands, "listView");
            // Showing the player list widens the window by at least 269 pixels.
            Assert.True(commands.Width >= width + 269);
            // Item text holds the names without codes, trimmed here, while the item's Name keeps
            // the coded form that the Player column draws.
            Func<string[]> names = () => list.Items.Cast<ListViewItem>().Select(i => i.Text.Trim()).ToArray();
            Assert.Equal(new[] { "Sam", "Bo", "Big Al" }, names());
            Assert.Equal("^1Sam^7", list.Items[0].Name);
            // A click on the Score column orders by score, a second one the other way round.
            TestEnv.raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
            // Scores are Sam 12, Bo 3, Big Al 7, so ascending gives Bo, Big Al, Sam.
            Assert.Equal(new[] { "Bo", "Big Al", "Sam" }, names());
            TestEnv.raise(list, "OnColumnClick", new ColumnClickEventArgs(1));
            // The second click on the same column reverses the order: Sam, Big Al, Bo.
            Assert.Equal(new[] { "Sam", "Big Al", "Bo" }, names());

            TestEnv.menu(commands, "playerListToolStripMenuItem").PerformClick();
            // A second click on the menu item removes the list view from the form and narrows the
            // window again.
            Assert.Empty(commands.Controls.Find("listView", true));
            Assert.True(commands.Width < width + 269);
            exit(commands);
        }

        [Fact]
        public void unreachableServerIsSaidSoLoggedAndAnswersOnceItIsUp()
        {
            int port = this.server.Port;
            this.server.stop();
            Commands commands = TestEnv.connect("127.0.0.1", port, "secret");
            ToolStripItem label = TestEnv.find<StatusStrip>(commands, "statusStrip1").Items[0];
            // Nothing listens on the closed port, so the status query fails and the status bar
            // says so.
            Assert.True(TestEnv.waitFor(() => label.Text == "127.0.0.1:" + port + " is currently unreachable"));
            // With no status reply, the title stays plain "Commands".
            Assert.Equal("Commands", commands.Text);

            // The server comes up on that port, and the next command gets its reply.
            this.server = new GameServer(Path.Combine(TestEnv.Stubs, "server.cfg"));
            // On the same port, so the open window reaches it without reconnecting.
            this.server.start(port);
            type(commands, "sv_hostname");
            Assert.True(shows(commands, "\"sv_hostname\" is:"));
            exit(commands);
            // The failed query is written to the debug file together with its exception type.
            Assert.Contains("SocketException", File.ReadAllText(PreferencesHandler.getPreferences.DebugFile));
        }

        [Fact]
        public void aboutShowsTheBuild()
        {
            Commands commands = open();
            // answer supplies the reply to the next dialog, and Messages collects the text of each
            // dialog shown.
            TestEnv.answer("OK");
            TestEnv.menu(commands, "aboutToolStripMenuItem").PerformClick();
            Assert.StartsWith("This program is being developed by", Assert.Single(TestEnv.Messages));
            // The build number is read from Application.ProductVersion, so the test holds for any
            // version.
            Assert.Contains("Build " + Application.ProductVersion, TestEnv.Messages[0]);
            exit(commands);
        }
    
        [Fact]
        public void saveAsWritesTheTranscriptAndSaveReplacesIt()
        {
            Commands commands = open();
            string file = Path.Combine(TestEnv.AppPath, "transcript.log");
            // The first Save asks for the file, as Save as does.
            TestEnv.answer(file);
            TestEnv.menu(commands, "saveToolStripMenuItem").PerformClick();
            string text = transcript(commands).Text;
            Assert.Contains("> status\n\nmap: mp_crash\n", text);
            // The file holds exactly the transcript text, with nothing added.
            Assert.Equal(text, File.ReadAllText(file));
            type(commands, "g_gametype");
            Assert.True(shows(commands, "\"g_gametype\" is:"));
            // This Save asks nothing, since only one answer was given, and replaces the file with
            // the longer transcript.
            TestEnv.menu(commands, "saveToolStripMenuItem").PerformClick();
            Assert.Equal(transcript(commands).Text, File.ReadAllText(file));
            exit(commands);
        }

        [Fact]
        public void viewLogSaysWhenTheLogCannotBeOpened()
        {
            Commands commands = open();
            // Mono opens no document through Process.Start, so here the attempt ends in the message.
            TestEnv.answer("OK");
            TestEnv.menu(commands, "openLogToolStripMenuItem").PerformClick();
            // Exactly one message, the failure to open, and no other dialog.
            Assert.Equal("Could not open file", Assert.Single(TestEnv.Messages));
            exit(commands);
        }
    }
}
