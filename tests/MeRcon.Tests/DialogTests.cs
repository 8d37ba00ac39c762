/*
 * Tests the MeRcon dialogs and the settings objects behind them by finding controls by name,
 * setting their values, clicking buttons and then checking both the window and the stored state:
 * the commands file, the preferences and the game list. Each prompt's reply is queued beforehand
 * with TestEnv.answer, and the messages shown are read back from TestEnv.Messages.
 * GameHandler.Instance and PreferencesHandler.getPreferences are shared between tests, so tests
 * that change them put the old values back or remove what they added.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MeRcon.command;
using MeRcon.game;
using Xunit;

namespace MeRcon.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so TestEnv.init runs before every test in the
        /// class.
        /// </summary>
        public DialogTests()
        {
            TestEnv.init();
        }

        [Fact]
        public void newAutofillAddsAndRemovesACommandOfTheCommandsFile()
        {
            // The first click comes while the box is still empty, so it must be refused with
            // exactly one message.
            newAutoFill dialog = new newAutoFill();
            dialog.Show();
            TextBox box = TestEnv.find<TextBox>(dialog, "autoFillBox");
            Button add = TestEnv.find<Button>(dialog, "addButton");
            TestEnv.answer("OK");
            add.PerformClick();
            Assert.Equal("The command cannot be empty", Assert.Single(TestEnv.Messages));

            // A command that is not in the file yet makes the button read Add, and a fresh
            // CmdHandler afterwards must list it.
            box.Text = "g_speed";
            Assert.Equal("Add", add.Text);
            TestEnv.answer("Yes");
            add.PerformClick();
            Assert.Contains("'g_speed' has been added to", Assert.Single(TestEnv.Messages));
            Assert.Equal("", box.Text);
            Assert.Contains("g_speed", new CmdHandler().getCommands);

            // The same text is now a known command, so the button turns to Remove; after answering
            // No the dialog is hidden.
            box.Text = "g_speed";
            Assert.Equal("Remove", add.Text);
            TestEnv.answer("No");
            add.PerformClick();
            Assert.Contains("'g_speed' has been removed from", Assert.Single(TestEnv.Messages));
            Assert.False(dialog.Visible);
            Assert.DoesNotContain("g_speed", new CmdHandler().getCommands);

            // A commands file that cannot be written is said so.
            string file = PreferencesHandler.getPreferences.CommandsFile;
            // No test creates the "missing" folder, so saving to this path fails.
            PreferencesHandler.getPreferences.CommandsFile = Path.Combine(TestEnv.AppPath, "missing", "commands.dat");
            dialog = new newAutoFill();
            dialog.Show();
            TestEnv.find<TextBox>(dialog, "autoFillBox").Text = "g_speed";
            // Two replies are queued: one for the error message, then No.
            TestEnv.answer("OK", "No");
            TestEnv.find<Button>(dialog, "addButton").PerformClick();
            // The path is put back before the assert, so a failing check does not leave the broken
            // path for the tests that follow.
            PreferencesHandler.getPreferences.CommandsFile = file;
            Assert.StartsWith("Could not save " + Path.Combine(TestEnv.AppPath, "missing", "commands.dat"), TestEnv.Messages[0]);
        }

        [Fact]
        public void preferencesDialogSavesAndRestoresDefaults()
        {
            PreferencesUI dialog = new PreferencesUI();
            dialog.Show();
            TestEnv.find<CheckBox>(dialog, "logBox").Checked = false;
            TestEnv.find<CheckBox>(dialog, "statusBox").Checked = true;
            // As a user types into it, the number box has the focus.
            NumericUpDown interval = TestEnv.find<NumericUpDown>(dialog, "trackUpDown");
            interval.Focus();
            Assert.True(TestEnv.waitFor(() => interval.ContainsFocus));
            // 7000 lies inside the 2000 to 10000 range that Preferences accepts, so the saved
            // value must match it exactly.
            interval.Value = 7000;
            TestEnv.find<NumericUpDown>(dialog, "maxNameUpDown").Value = 20;
            TestEnv.find<Button>(dialog, "saveButton").PerformClick();
            Preferences p = PreferencesHandler.getPreferences;
            Assert.False(p.Logging);
            Assert.True(p.ColorlessStatus);
            Assert.Equal(7000, p.StatusInterval);
            Assert.Equal(20, p.MaxPlayerStatusName);
            // Saving must also write preferences.dat directly under TestEnv.AppPath.
            Assert.True(File.Exists(TestEnv.AppPath + "preferences.dat"));

            dialog = new PreferencesUI();
            dialog.Show();
            // A new dialog shows the saved interval on its track bar, so the number box and the
            // track bar hold the same value.
            Assert.Equal(7000, TestEnv.find<TrackBar>(dialog, "statusInterval").Value);
            // Defaults restore Logging on, coloured status, 5000 and -1, and the status box must
            // be unchecked again.
            TestEnv.find<Button>(dialog, "defaultButton").PerformClick();
            p = PreferencesHandler.getPreferences;
            Assert.True(p.Logging);
            Assert.False(p.ColorlessStatus);
            Assert.Equal(5000, p.StatusInterval);
            Assert.Equal(-1, p.MaxPlayerStatusName);
            Assert.False(TestEnv.find<CheckBox>(dialog, "statusBox").Checked);
            dialog.Close();
        }

        [Fact]
        public void preferencesKeepTheirBounds()
        {
            // The constructor clamps: 500 is raised to the lower bound 2000 and 5 is raised to 15.
            Preferences p = new Preferences(statusinterval: 500, maxplayerstatusname: 5);
            Assert.Equal(2000, p.StatusInterval);
            Assert.Equal(15, p.MaxPlayerStatusName);
            // 20000 is lowered to the upper bound 10000, and leaving out the name length gives -1.
            p = new Preferences(statusinterval: 20000);
            Assert.Equal(10000, p.StatusInterval);
            Assert.Equal(-1, p.MaxPlayerStatusName);

            // The setters ignore values out of bounds.
            p.StatusInterval = 1999;
            // 14 is one below the lowest accepted length of 15, so the earlier -1 stays.
            p.MaxPlayerStatusName = 14;
            Assert.Equal(10000, p.StatusInterval);
            Assert.Equal(-1, p.MaxPlayerStatusName);
            p.StatusInterval = 3000;
            p.MaxPlayerStatusName = 15;
            Assert.Equal(3000, p.StatusInterval);
            Assert.Equal(15, p.MaxPlayerStatusName);

            // The log path joins AppPath, "logs/", the address, an underscore, the port and
            // "_output.log".
            Assert.Equal(TestEnv.AppPath + "logs/10.0.0.1_28960_output.log", p.getLogFile("10.0.0.1", 28960));
        }

        [Fact]
        public void gamesAreKeptByNameAndVersion()
        {
            // The handler is a shared instance, so the test uses its own game name and removes
            // both versions at the end.
            GameHandler handler = GameHandler.Instance;
            handler.addGame(new GamePath("Handler", "/games/a.exe", "1.7"));
            handler.addGame(new GamePath("Handler", "/games/b.exe", "1.8"));
            // The same name and version replace the game, which moves to the end.
            handler.addGame(new GamePath("Handler", "/games/c.exe", "1.7"));
            // Only 1.8 and the replacing 1.7 remain, which makes two entries.
            Assert.Equal(2, handler.Games.FindAll(g => g.Game == "Handler").Count);
            Assert.Same(handler.findGame("Handler", "1.7"), handler.Games[handler.Games.Count - 1]);
            Assert.Equal("/games/c.exe", handler.findGame("Handler", "1.7").Path);

            Assert.True(handler.removeGame("Handler", "1.7"));
            // A second removal of the same game and version finds nothing and returns false.
            Assert.False(handler.removeGame("Handler", "1.7"));
            Assert.Null(handler.findGame("Handler", "1.7"));
            Assert.True(handler.removeGame("Handler", "1.8"));
        }

        [Fact]
        public void windowsAndTheHolidayLogoHaveTheirIcons()
        {
            Assert.NotNull(MeRcon.Properties.Resources.codlogo_red);
            using (Form form = new GamesUI())
                Assert.NotNull(form.Icon);
            // The sub-item dialog is built with null and empty arguments only so that its icon can
            // be read; the using statements dispose both forms.
            using (Form form = new ChangeSubItem(null, "", "", 0))
                Assert.NotNull(form.Icon);
        }
    }
}
