/*
 * Dialog that edits one value and, on Change, returns the text with its index to the parent.
 */
using MeRcon.util;
using System;
using System.Windows.Forms;

namespace MeRcon.game
{
    public partial class ChangeSubItem : Form
    {
        int index = -1;
        IChangeSubItem parent = null;

        public ChangeSubItem(IChangeSubItem parent, string value, string text, int index)
        {
            InitializeComponent();
            this.parent = parent;
            this.valueBox.Text = value;
            this.Text = text;
            this.index = index;
            IconHandler.setIcon(this);
        }

        private void changeButton_Click(object sender, EventArgs e)
        {
            // With no parent, clicking Change does nothing and the dialog stays open.
            if (parent != null) {
                parent.changeSubItem(index, valueBox.Text);
                this.Close();
            }
        }
    }
}
