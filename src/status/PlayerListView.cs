using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MeRcon.command;

namespace MeRcon.status
{
    /// <summary>
    /// The Player List panel. The Player column draws each item's Name (the coloured name that
    /// PlayerViewController stores there) in its colours; every other cell draws as by default.
    /// </summary>
    public class PlayerListView : ListView
    {
        // The colour of each ^0 to ^9 code; ^7 is the default text colour.
        private static Color[] colors = { Color.Black, Color.Red, Color.Green, Color.Yellow, Color.Blue,
                                          Color.Cyan, Color.Magenta, Color.Black, Color.Gray, Color.Gray };

        public PlayerListView()
        {
            this.OwnerDraw = true;
            this.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.drawColumnHeader);
            this.DrawSubItem += new DrawListViewSubItemEventHandler(this.drawSubItem);
        }

        public int getCurrentColumWidth()
        {
            return this.Columns[0].Width;
        }

        private void drawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void drawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex != 0 || PreferencesHandler.getPreferences.ColorlessStatus)
            {
                e.DrawDefault = true;
                return;
            }
            e.DrawBackground();
            // Each coloured piece is drawn right after the one before it, its spaces included.
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                float x = e.Bounds.X;
                float y = e.Bounds.Y + (e.Bounds.Height - this.Font.GetHeight(e.Graphics)) / 2;
                foreach (OutputData od in extractColorsFromName(e.Item.Name, false))
                {
                    using (Brush brush = new SolidBrush(od.Color))
                        e.Graphics.DrawString(od.Text, this.Font, brush, x, y, format);
                    x += e.Graphics.MeasureString(od.Text, this.Font, e.Bounds.Width, format).Width;
                }
            }
        }

        /// <summary>
        /// Each ^^ followed by two digits becomes ^ and the second digit: "^^12Sam" gives "^2Sam".
        /// </summary>
        public static string replaceDoubleColors(string text)
        {
            return Regex.Replace(text, Regex.Escape("^^") + @"\d(\d)", "^$1");
        }

        /// <summary>
        /// Drops every ^ followed by a digit.
        /// </summary>
        public static string getTextWithoutColors(string text)
        {
            return Regex.Replace(text, Regex.Escape("^") + @"\d", "");
        }

        /// <summary>
        /// Splits the text at each ^digit into pieces in that digit's colour; text before the first
        /// code is black. Empty pieces are left out, but there is always at least one piece. With
        /// keepLength the removed codes come back as spaces at the end, so the text keeps its width.
        /// </summary>
        public static List<OutputData> extractColorsFromName(string text, bool keepLength)
        {
            List<OutputData> data = new List<OutputData>();
            Color color = Color.Black;
            string piece = "";
            int removed = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '^' && i + 1 < text.Length && text[i + 1] >= '0' && text[i + 1] <= '9')
                {
                    if (piece != "")
                        data.Add(new OutputData(piece, color));
                    piece = "";
                    color = colors[text[i + 1] - '0'];
                    removed += 2;
                    i++;
                }
                else
                    piece += text[i];
            }
            if (piece != "" || data.Count == 0)
                data.Add(new OutputData(piece, color));
            if (keepLength)
                data[data.Count - 1].Text += new string(' ', removed);
            return data;
        }
    }
}
