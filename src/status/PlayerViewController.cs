/*
 * Keeps a three-column player list view (name, score, ping) in step with successive server Status
 * snapshots. Assigning ListView rebuilds its columns. updateListView sorts the players by the
 * current orderby key and rewrites the rows in place. changeOrdering cycles that key and redraws
 * from the last snapshot. The previous snapshot is kept in oldstatus so that score changes on the
 * same map can be shown as deltas. RemoveListView disposes the control, and later updates return
 * early until a new one is assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MeRcon.status
{
    class PlayerViewController
    {
        /// <summary>
        /// Last snapshot that rendered without error; it supplies the score deltas and the redraw
        /// after a sort change.
        /// </summary>
        private Status oldstatus = null;
        PlayerListView listView = null;
        /// <summary>
        /// Sort key: "default" keeps server order; otherwise it is a column name, with an "asc"
        /// suffix for ascending.
        /// </summary>
        private string orderby = "default";

        /// <summary>
        /// Panel width in pixels, used by onResize to dock the list at the right edge.
        /// </summary>
        private int width = 269;

        public PlayerViewController()
        {
        }

        public PlayerListView ListView { get { return listView; } set { listView = value; Setup(); } }
        public int Width { get { return width; } }

        /// <summary>
        /// Anchors the list to the right side, level with richLocationY. Example: client 800x600
        /// and richMarginHorz 6 give X = 800 - 273 + 6 = 533, width = 263, and height = 543 minus
        /// the list's vertical margin.
        /// </summary>
        public void onResize(Size clientSize, int richMarginHorz, int richLocationY)
        {
            listView.Location = new Point(clientSize.Width - (width + 4) + richMarginHorz, richLocationY);
            listView.Size = new Size(width - richMarginHorz, clientSize.Height - 57 - listView.Margin.Vertical);
        }

        public void RemoveListView()
        {
            listView.Dispose();
            listView = null;
        }

        public void updateListView(Status s)
        {
            if (listView == null)
                return;

            try
            {
                if (s.Players == null) return;
                List<Player> newList;
                if (orderby == "player")
                    newList = s.Players.OrderByDescending(p => p.Name).ToList();
                else if (orderby == "playerasc")
                    newList = s.Players.OrderBy(p => p.Name).ToList();
                else if (orderby == "score")
                    newList = s.Players.OrderByDescending(p => p.Score).ToList();
                else if (orderby == "scoreasc")
                    newList = s.Players.OrderBy(p => p.Score).ToList();
                else if (orderby == "ping")
                    newList = s.Players.OrderByDescending(p => p.Ping).ToList();
                else if (orderby == "pingasc")
                    newList = s.Players.OrderBy(p => p.Ping).ToList();
                else
                    newList = s.Players.ToList();
                List<Player> oldList = new List<Player>();
                if (oldstatus != null)
                    oldList.AddRange(oldstatus.Players);

                int nameColumnWidth = listView.getCurrentColumWidth();

                // Drops surplus rows from the end; removing at index newList.Count repeatedly
                // leaves exactly newList.Count rows.
                if (listView.Items.Count > newList.Count)
                {
                    int remove = listView.Items.Count - newList.Count;
                    for (int i = newList.Count; i < newList.Count + remove; i++)
                        listView.Items.RemoveAt(newList.Count);
                }

                for (int i = 0; i < newList.Count; i++)
                {
                    string score = newList[i].Score.ToString();
                    string name = newList[i].Name;

                    // Overflow is measured on the colorless name but trimmed from the colored one,
                    // at about one character per 6 pixels. Example: text 200 px wide in a 140 px
                    // column loses 60 / 6 = 10 characters.
                    int textWidth = TextRenderer.MeasureText(newList[i].NameWithoutColors, listView.Font).Width;
                    if (textWidth > nameColumnWidth)
                        name = name.Substring(0, Math.Max(0, name.Length - (textWidth - nameColumnWidth) / 6));

                    // Deltas appear only while the map is unchanged. Example: old score 10 and new
                    // score 13 give "(+3) 13". Matched players are removed from oldList, so each
                    // old entry is used at most once.
                    if (oldList.Count > 0 && oldstatus.Settings.Mapname == s.Settings.Mapname)
                    {
                        Player found = oldList.Find(o => o.Name == newList[i].Name);
                        if (found != null)
                        {
                            if (newList[i].Score > found.Score)
                                score = "(+" + (newList[i].Score - found.Score) + ") " + score;
                            else if (newList[i].Score < found.Score)
                                score = "(-" + (found.Score - newList[i].Score) + ") " + score;

                            oldList.Remove(found);
                        }
                    }

                    // Existing rows are reused, and each property is written only when it differs,
                    // so unchanged rows are left as they are.
                    if (listView.Items.Count - 1 >= i)
                    {
                        // The displayed text is the colorless name padded with three spaces; the
                        // item Name keeps the colored, possibly trimmed, name.
                        if (listView.Items[i].Text != newList[i].NameWithoutColors + "   ")
                            listView.Items[i].Text = newList[i].NameWithoutColors + "   ";
                        if (listView.Items[i].Name != name)
                            listView.Items[i].Name = name;
                        if (listView.Items[i].SubItems[1].Text != score)
                            listView.Items[i].SubItems[1].Text = score;
                        if (listView.Items[i].SubItems[2].Text != newList[i].Ping.ToString())
                            listView.Items[i].SubItems[2].Text = newList[i].Ping.ToString();
                    }
                    else
                    {
                        ListViewItem item = new ListViewItem(newList[i].NameWithoutColors + "   ");
                        item.Name = newList[i].Name;
                        item.SubItems.Add(score);
                        item.SubItems.Add(newList[i].Ping.ToString());
                        listView.Items.Add(item);
                    }
                }

                // Stored only after the loop completes; any exception is swallowed, which leaves
                // the previous snapshot in place.
                oldstatus = s;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Each column cycles through ascending, descending and back to server order; choosing a
        /// different column starts it at ascending. The list is redrawn at once from the last
        /// snapshot.
        /// </summary>
        public void changeOrdering(int column)
        {
            if (column == 0)
            {
                if (orderby == "playerasc")
                    orderby = "player";
                else if (orderby == "player")
                    orderby = "default";
                else
                    orderby = "playerasc";
            }
            else if (column == 1)
            {
                if (orderby == "scoreasc")
                    orderby = "score";
                else if (orderby == "score")
                    orderby = "default";
                else
                    orderby = "scoreasc";
            }
            else if (column == 2)
            {
                if (orderby == "pingasc")
                    orderby = "ping";
                else if (orderby == "ping")
                    orderby = "default";
                else
                    orderby = "pingasc";
            }

            if (oldstatus != null)
                updateListView(oldstatus);
        }

        /// <summary>
        /// Called by the ListView setter. It clears rows and columns, then adds Player, Score and
        /// Ping at 140, 60 and 45 pixels, matching the sub-item indexes 1 and 2 used in
        /// updateListView.
        /// </summary>
        private void Setup()
        {
            listView.Items.Clear();
            listView.View = View.Details;
            listView.Columns.Clear();
            listView.Columns.Add("Player", 140, HorizontalAlignment.Left);
            listView.Columns.Add("Score", 60, HorizontalAlignment.Center);
            listView.Columns.Add("Ping", 45, HorizontalAlignment.Center);
        }
    }
}
