/*
 * Small dialog that toggles one command in or out of the autofill list kept by
 * CmdHandler.getCmdHandler; the button label follows whether the typed text is already in that
 * list.
 */
using System;
using System.Windows.Forms;
using MeRcon.util;

namespace MeRcon
{
    public partial class newAutoFill : Form
    {
        public newAutoFill()
        {
            InitializeComponent();
            IconHandler.setIcon(this);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(autoFillBox.Text))
            {
                MessageBox.Show("The command cannot be empty");
            }
            else
            {
                // When saveCommand returns false, the same text is passed to removeCommand
                // instead, so one button both adds and removes.
                bool added = CmdHandler.getCmdHandler.saveCommand(autoFillBox.Text);
                if (added)
                    RemoveAddNewMessage("added to");
                else
                {
                    bool removed = CmdHandler.getCmdHandler.removeCommand(autoFillBox.Text);
                    if (removed)
                        RemoveAddNewMessage("removed from");
                }
            }
        }
        private void RemoveAddNewMessage(string action)
        {
            // Yes clears the box so another command can be entered, which also resets the button
            // label; No closes the dialog.
            DialogResult result = MessageBox.Show("The command '" + autoFillBox.Text + "' has been " + action + " the autofill command list.\nDo you want to add or remove a other one?", "New autofill command", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
                Close();
            else
                autoFillBox.Text = ""; //reset value
        }

        private void autoFillBox_TextChanged(object sender, EventArgs e)
        {
            // The current list is checked on every text change, so the label always matches what a
            // click would do.
            if (CmdHandler.getCmdHandler.getCommands.Contains(autoFillBox.Text))
                addButton.Text = "Remove";
            else
                addButton.Text = "Add";
        }

        private void newAutoFill_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Close();
            }
        }
    }
}
