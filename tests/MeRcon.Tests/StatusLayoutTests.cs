/*
 * Feeds CommandParser status replies to an open Commands window and checks the laid-out text and
 * colours in its rich text box, then tests the PlayerListView colour-code helpers on their own.
 * Each window test connects through TestEnv and waits for the "> status" line. It then parses a
 * reply tagged "status", waits for the expected text and closes the window from its exit menu.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MeRcon.command;
using MeRcon.status;
using Xunit;

namespace MeRcon.Tests
{
    public class StatusLayoutTests
    {
        public StatusLayoutTests()
        {
            TestEnv.init();
        }

        [Fact]
        public void statusReplyInTwoChunksIsLaidOutInColumnsWithColouredNames()
        {
            Commands commands = TestEnv.connect("127.0.0.1", 9, "pw");
            RichTextBox box = TestEnv.find<RichTextBox>(commands, "richTextBox");
            // connect returns once the window is visible, but the "> status" line can show later,
            // so the reply is parsed only after it appears.
            Assert.True(TestEnv.waitFor(() => box.Text.Contains("> status")));
            string reply = "map: mp_crash\n"
                + "num score ping guid                             name            lastmsg address               qport rate\n"
                + "--- ----- ---- -------------------------------- --------------- ------- --------------------- ----- -----\n"
                + "  0    12   50 0123456789abcdef0123456789abcdef ^1Sam^7 Great         0 127.0.0.1:28961       1234 25000\n"
                + "  1     3  999 fedcba9876543210fedcba9876543210 ^^12Bo               50 127.0.0.1:28962       4321  5000\n";
            CommandParser parser = new CommandParser(commands);
            // The first chunk ends in the middle of Sam's row.
            parser.parseOutput("\xFF\xFF\xFF\xFFprint\n" + reply.Substring(0, 260), "status");
            // The second chunk has to be joined to the first before Sam's row is laid out, since
            // the expected text has no broken row.
            parser.parseOutput("\xFF\xFF\xFF\xFFprint\n" + reply.Substring(260), "status");

            // Each column is padded to the width of its dashes plus one space, so "12" under
            // "-----" becomes "12" and four spaces. The header's "rate" and each last value get a
            // trailing space as well. Names lose their colour codes.
            string expected = "map: mp_crash\n"
                + "num score ping guid                             name            lastmsg address               qport rate \n"
                + "--- ----- ---- -------------------------------- --------------- ------- --------------------- ----- -----\n"
                + "0   12    50   0123456789abcdef0123456789abcdef Sam Great       0       127.0.0.1:28961       1234  25000\n"
                + "1   3     999  fedcba9876543210fedcba9876543210 Bo              50      127.0.0.1:28962       4321  5000 \n";
            Assert.True(TestEnv.waitFor(() => box.Text.EndsWith(expected)), box.Text);
            box.Select(box.Text.IndexOf("Sam Great"), 3);
            // The ^1 before Sam gives red.
            Assert.Equal(Color.Red, box.SelectionColor);
            box.Select(box.Text.IndexOf("Bo "), 2);
            // ^^12 collapses to ^2, which gives green.
            Assert.Equal(Color.Green, box.SelectionColor);
            TestEnv.menu(commands, "exitToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void statusNamesAreCutToTheMaxLengthAndColourlessWhenSet()
        {
            // Preferences is one shared object, read through a static getter.
            Preferences pref = PreferencesHandler.getPreferences;
            pref.MaxPlayerStatusName = 15;
            pref.ColorlessStatus = true;
            Commands commands = TestEnv.connect("127.0.0.1", 9, "pw");
            RichTextBox box = TestEnv.find<RichTextBox>(commands, "richTextBox");
            Assert.True(TestEnv.waitFor(() => box.Text.Contains("> status")));
            // With the cut, the name column comes out 15 wide rather than the four of its dashes.
            new CommandParser(commands).parseOutput("\xFF\xFF\xFF\xFFprint\nnum score ping guid name lastmsg address qport rate\n"
                + "--- ----- ---- ---- ---- ------- ------- ----- -----\n"
                + "  0 1 2 abc ^1A very long name 0 1.2.3.4:5 6 7\n", "status");
            // The settings are restored before the wait, so parseOutput must apply them while it
            // runs. Restoring them also leaves the defaults for later tests.
            pref.MaxPlayerStatusName = -1;
            pref.ColorlessStatus = false;

            // The name is cut to 15 characters with its colour code, then shown without it.
            Assert.True(TestEnv.waitFor(() => box.Text.EndsWith("\n0   1     2    abc  A very long n   0       1.2.3.4:5 6     7    \n")), box.Text);
            // Without ColorlessStatus, the ^1 would make this text red.
            box.Select(box.Text.IndexOf("A very"), 1);
            Assert.NotEqual(Color.Red, box.SelectionColor);
            TestEnv.menu(commands, "exitToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void colourCodesSplitTheTextIntoColouredPieces()
        {
            // Only a doubled caret followed by two digits is collapsed, to a caret and the second
            // digit; "^^x" stays as it is.
            Assert.Equal("^2Sam ^^x", PlayerListView.replaceDoubleColors("^^12Sam ^^x"));
            // Only a caret followed by a digit is removed; the lone caret and "^x" stay.
            Assert.Equal("Sam^ ^x", PlayerListView.getTextWithoutColors("^1Sam^ ^x^7"));

            // Text before the first code is black. The caret not followed by a digit stays in
            // "cd^", the empty piece for ^2 is dropped, and ^7 makes the rest black again.
            List<OutputData> pieces = PlayerListView.extractColorsFromName("ab^1cd^^2^7ef", false);
            Assert.Equal(new[] { "ab", "cd^", "ef" }, pieces.ConvertAll(p => p.Text));
            Assert.Equal(new[] { Color.Black, Color.Red, Color.Black }, pieces.ConvertAll(p => p.Color));

            // Empty pieces are left out, but there is always one.
            pieces = PlayerListView.extractColorsFromName("^1^5Go^8", false);
            Assert.Equal("Go", Assert.Single(pieces).Text);
            Assert.Equal(Color.Cyan, pieces[0].Color);
            Assert.Equal("", Assert.Single(PlayerListView.extractColorsFromName("", false)).Text);

            // keepLength gives the removed codes back as spaces at the end.
            pieces = PlayerListView.extractColorsFromName("^4Sam^6ba", true);
            Assert.Equal(new[] { "Sam", "ba    " }, pieces.ConvertAll(p => p.Text));
            Assert.Equal(Color.Magenta, pieces[1].Color);
        }
    }
}
