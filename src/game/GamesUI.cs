/*
 * Form for managing the game executables kept by GameHandler.Instance, each identified by a name
 * plus a version. The two text boxes select a name and version, and their change events relabel a
 * single button as Add or Remove depending on whether that pair is already known. Edits are
 * applied to the handler first and then to the list view. The Delete key instead rebuilds the
 * whole view from the handler. The form also acts as the IChangeSubItem target for the
 * version-editing dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MeRcon.util;

namespace MeRcon.game
{
    public partial class GamesUI : Form, IChangeSubItem
    {
        private GameHandler handler;

        public GamesUI()
        {
            InitializeComponent();
            handler = GameHandler.Instance;
            fillView();
            IconHandler.setIcon(this);
        }

        public void setGameName(string gamename)
        {
            gameBox.Text = gamename;
        }
        public void setVersion(string version)
        {
            versionBox.Text = version;
        }

        private void fillView()
        {
            List<GamePath> list = handler.Games;
            gamesView.Items.Clear();
            foreach (GamePath gp in list)
            {
                createItem(gp);
            }
        }

        private void gameButton_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(gameBox.Text))
            {
                MessageBox.Show("Game name cannot be empty");
            }
            else
            {
                // The button label and this branch use the same findGame check: an unknown pair is
                // added after an executable is picked, and a known pair is removed.
                if (handler.findGame(gameBox.Text, versionBox.Text) == null)
                {
                    DialogResult res = openFileDialog1.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        GamePath g = new GamePath(gameBox.Text, openFileDialog1.FileName, versionBox.Text);
                        bool success = handler.addGame(g);
                        if (success)
                            createItem(g);
                    }
                }
                else
                {
                    handler.removeGame(gameBox.Text, versionBox.Text);
                    // Only the first row with the same name and version is removed from the view.
                    foreach (ListViewItem item in gamesView.Items)
                    {
                        if (item.Text == gameBox.Text && item.SubItems[2].Text == versionBox.Text)
                        {
                            gamesView.Items.Remove(item);
                            break;
                        }
                    }
                }
                // Clearing the boxes fires both TextChanged handlers, which reset the button
                // label.
                gameBox.Text = "";
                versionBox.Text = "";
            }
        }

        private void gameBox_TextChanged(object sender, EventArgs e)
        {
            checkRemoveOrAdd();
        }

        private void createItem(GamePath g)
        {
            // Sub-items must stay in the order name, path, version, because the handlers read the
            // path at index 1 and the version at index 2.
            ListViewItem item = new ListViewItem(g.Game);
            item.SubItems.Add(g.Path);
            item.SubItems.Add(g.Version);
            gamesView.Items.Add(item);
        }

        private void checkRemoveOrAdd()
        {
            if (handler.findGame(gameBox.Text, versionBox.Text) == null)
                gameButton.Text = "Add";
            else
                gameButton.Text = "Remove";
        }

        private void GamesUI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void gamesView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (gamesView.SelectedItems.Count >= 1)
            {
                ListViewItem selected = gamesView.GetItemAt(e.X, e.Y);
                if (selected != null)
                {
                    // The clicked column is worked out from the column widths: with widths 143 and
                    // 280, an X below 143 falls on the name and does nothing, 143 to 422 falls on
                    // the path, and 423 or more falls on the version.
                    if (e.X >= gamesView.Columns[0].Width)
                    {
                        if (e.X < gamesView.Columns[0].Width + gamesView.Columns[1].Width)
                        {
                            DialogResult res = openFileDialog1.ShowDialog();
                            if (res == DialogResult.OK)
                            {
                                GamePath g = new GamePath(selected.Text, openFileDialog1.FileName, selected.SubItems[2].Text);
                                bool success = handler.addGame(g); //override existing
                                selected.SubItems[1].Text = g.Path;
                            }
                        }
                        else
                        {
                            // Opens the edit dialog, passing this form, the current version, the
                            // column title and column index 2.
                            ChangeSubItem s = new ChangeSubItem(this, selected.SubItems[2].Text, gamesView.Columns[2].Text, 2);
                            s.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                            s.ShowDialog();
                        }
                    }
                }
            }
        }

        private void gamesView_MouseClick(object sender, MouseEventArgs e)
        {
            if (gamesView.SelectedItems.Count >= 1)
            {
                ListViewItem selected = gamesView.GetItemAt(e.X, e.Y);
                if (selected != null)
                {
                    // Copying the row into the boxes switches the button to Remove for that pair.
                    gameBox.Text = selected.Text;
                    if (selected.SubItems.Count >= 3)
                        versionBox.Text = selected.SubItems[2].Text;
                }
            }
        }

        private void versionBox_TextChanged(object sender, EventArgs e)
        {
            checkRemoveOrAdd();
        }

        private void gamesView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                foreach (ListViewItem item in gamesView.SelectedItems)
                {
                    // Each selected pair is removed from the handler, and the view is then rebuilt
                    // once.
                    handler.removeGame(item.Text, item.SubItems[2].Text);
                }
                fillView();
            }
        }

        /// <summary>
        /// Applies a new value to column index of every selected row. The handler's entry is kept
        /// in step by removing the old pair first and adding the edited one afterwards: changing
        /// version 1.0 to 1.1 removes the pair with 1.0 and adds the same name and path with 1.1.
        /// </summary>
        public void changeSubItem(int index, string value)
        {
            foreach (ListViewItem item in gamesView.SelectedItems)
            {
                handler.removeGame(item.Text, item.SubItems[2].Text);
                if (item.SubItems.Count >= index)
                    item.SubItems[index].Text = value;
                handler.addGame(new GamePath(item.Text, item.SubItems[1].Text, item.SubItems[2].Text));
            }
        }
    }
}
