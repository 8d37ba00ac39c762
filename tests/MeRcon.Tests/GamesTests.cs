/*
 * Exercises the games dialog and the join-game menu against the shared GameHandler.Instance. The
 * dialog tests add, edit and delete rows and check that every change reaches the handler. The join
 * test starts a GameServer from a copy of the server.cfg in TestEnv.Stubs with a password set,
 * registers the game.exe from the same folder, connects a Commands window and clicks Join. It then
 * reads the arguments that the started game left in game_args.txt.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GameServerStub;
using MeRcon.game;
using Xunit;

namespace MeRcon.Tests
{
    public class GamesTests
    {
        public GamesTests()
        {
            TestEnv.init();
        }

        /// <summary>
        /// Matches on the first column, the game name; it returns null when no row has that name,
        /// which is how the tests check that a row is gone.
        /// </summary>
        private static ListViewItem row(ListView view, string game)
        {
            return view.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == game);
        }

        [Fact]
        public void gamesDialogRegistersAGameChangesItsVersionAndRemovesIt()
        {
            GamesUI dialog = new GamesUI();
            dialog.Show();
            ListView view = TestEnv.find<ListView>(dialog, "gamesView");
            Button button = TestEnv.find<Button>(dialog, "gameButton");
            TestEnv.find<TextBox>(dialog, "gameBox").Text = "Registered";
            TestEnv.find<TextBox>(dialog, "versionBox").Text = "1.0";
            string game = Path.Combine(TestEnv.Stubs, "game.exe");
            // The reply to the prompt opened by the click is the executable path.
            TestEnv.answer(game);
            button.PerformClick();
            Assert.Equal(game, GameHandler.Instance.findGame("Registered", "1.0").Path);
            // A row holds three columns in this order: name, path and version.
            Assert.Equal(new[] { "Registered", game, "1.0" }, row(view, "Registered").SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());

            // A double-click on the version asks for a new one.
            row(view, "Registered").Selected = true;
            Rectangle bounds = row(view, "Registered").Bounds;
            TestEnv.answer("2.0");
            // The x position goes past the first two column widths plus 5 pixels, and the y
            // position sits 2 pixels into the row, so the double click lands on the version cell.
            TestEnv.raise(view, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, view.Columns[0].Width + view.Columns[1].Width + 5, bounds.Y + 2, 0));
            Assert.Equal("2.0", row(view, "Registered").SubItems[2].Text);
            // A version change replaces the old entry instead of adding a second one.
            Assert.Null(GameHandler.Instance.findGame("Registered", "1.0"));
            Assert.Equal(game, GameHandler.Instance.findGame("Registered", "2.0").Path);

            TestEnv.find<TextBox>(dialog, "gameBox").Text = "Registered";
            TestEnv.find<TextBox>(dialog, "versionBox").Text = "2.0";
            // A name and version that are already registered turn the button into Remove.
            Assert.Equal("Remove", button.Text);
            button.PerformClick();
            Assert.Null(row(view, "Registered"));
            Assert.Null(GameHandler.Instance.findGame("Registered", "2.0"));
            dialog.Close();
        }

        [Fact]
        public void deleteInTheGamesDialogRemovesTheRowAndTheGame()
        {
            GameHandler.Instance.addGame(new GamePath("Deleted", "/games/d.exe", "2.0"));
            GamesUI dialog = new GamesUI();
            dialog.Show();
            ListView view = TestEnv.find<ListView>(dialog, "gamesView");
            row(view, "Deleted").Selected = true;
            // Delete acts on the selected row.
            TestEnv.raise(view, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Null(row(view, "Deleted"));
            Assert.Null(GameHandler.Instance.findGame("Deleted", "2.0"));
            dialog.Close();
        }

        [Fact]
        public void joinGameStartsTheRegisteredGameWithThePasswordAndAddress()
        {
            string config = Path.Combine(TestEnv.AppPath, "passworded.cfg");
            // The password is set in a copy of the config, so the join must read it from the
            // server.
            File.WriteAllText(config, File.ReadAllText(Path.Combine(TestEnv.Stubs, "server.cfg")).Replace("set g_password \"\"", "set g_password \"letmein\""));
            GameServer server = new GameServer(config);
            server.start(0);
            string arguments = Path.Combine(TestEnv.Stubs, "game_args.txt");
            // The old arguments file is deleted, so the wait below can only succeed on output from
            // this run.
            File.Delete(arguments);
            GameHandler.Instance.addGame(new GamePath("Stand-in Game", Path.Combine(TestEnv.Stubs, "game.exe"), "1.7"));

            Commands commands = TestEnv.connect("127.0.0.1", server.Port, "secret");
            ToolStripMenuItem join = TestEnv.menu(commands, "joinGameToolStripMenuItem");
            // The menu item becomes enabled only after the connection is made, so the test waits
            // for it.
            Assert.True(TestEnv.waitFor(() => join.Enabled));
            join.PerformClick();
            // The check waits for the trailing newline as well, so the file is read only after it
            // has been written in full.
            Assert.True(TestEnv.waitFor(() => File.Exists(arguments) && File.ReadAllText(arguments).EndsWith("\n")));
            // Each argument is on its own line: the password set first, then the connect to the
            // server's address and port.
            Assert.Equal(new[] { "+set", "password", "letmein", "+connect", "127.0.0.1:" + server.Port }, File.ReadAllLines(arguments));

            // Exit, removal of the game and stopping the server clean up, so the other tests do
            // not see this game or server.
            TestEnv.menu(commands, "exitToolStripMenuItem").PerformClick();
            GameHandler.Instance.removeGame("Stand-in Game", "1.7");
            server.stop();
        }
    }
}
