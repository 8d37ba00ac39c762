using System;
using System.Windows.Forms;
using MeRcon.util;

namespace MeRcon
{
    /// <summary>
    /// The main window: the saved servers, and the connection to one of them.
    /// </summary>
    public partial class Servers : Form
    {
        private ServerHandler serverHandler = new ServerHandler();
        private string quickserver;

        /// <summary>
        /// quickserver is the name of a saved server to connect to as soon as the window is shown.
        /// </summary>
        public Servers(string quickserver = null)
        {
            InitializeComponent();
            this.quickserver = quickserver;
            this.serverHandler.loadServers();
            this.fillServers();
            IconHandler.setIcon(this);
        }

        public ServerHandler getServerHandler
        {
            get { return this.serverHandler; }
        }

        /// <summary>
        /// Fills the names in the list's order and chooses the default server, or keeps the name
        /// being edited.
        /// </summary>
        private void fillServers(string name = null)
        {
            this.serverBox.Items.Clear();
            foreach (Server s in this.serverHandler.getServers)
            {
                this.serverBox.Items.Add(s.Name);
                if (name == null && s.isDefault)
                    name = s.Name;
            }
            this.serverBox.Text = name;
        }

        /// <summary>
        /// Shows a message and returns false when the name or address is empty or the port is no
        /// number from 1 to 65535.
        /// </summary>
        private bool checkServer(out int port)
        {
            port = 0;
            if (String.IsNullOrEmpty(this.serverBox.Text) || String.IsNullOrEmpty(this.ipBox.Text))
            {
                MessageBox.Show("The name and the address cannot be empty");
                return false;
            }
            if (!int.TryParse(this.portBox.Text, out port) || port < 1 || port > 65535)
            {
                MessageBox.Show("The port must be a number from 1 to 65535");
                return false;
            }
            return true;
        }

        private void connect(string name, string ip, int port, string pass, bool quick = false)
        {
            this.serverHandler.updateLastUsed(name, ip, port, quick);
            Commands commands = new Commands(ip, port, pass, quick);
            commands.MainScreen = this;
            this.Hide();
            commands.Show();
        }

        private void serverBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Server s = this.serverHandler.getServer(this.serverBox.Text);
            if (s != null)
            {
                this.ipBox.Text = s.Ip;
                this.portBox.Text = s.Port.ToString();
                this.passwordBox.Text = s.Password;
                this.defaultBox.Checked = s.isDefault;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            int port;
            if (!this.checkServer(out port))
                return;
            int index = this.serverHandler.addServer(this.serverBox.Text, this.ipBox.Text, port, this.passwordBox.Text, this.defaultBox.Checked);
            // A new server, or a changed default, changes the order of the names.
            if (index >= 0 || index == -2)
                this.fillServers(this.serverBox.Text);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            this.serverHandler.removeServer(this.serverBox.Text);
            this.fillServers();
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            int port;
            if (this.checkServer(out port))
                this.connect(this.serverBox.Text, this.ipBox.Text, port, this.passwordBox.Text);
        }

        private void Servers_Shown(object sender, EventArgs e)
        {
            // A jump-list link starts the program with a saved server's name.
            Server s = this.serverHandler.getServer(this.quickserver);
            if (s != null)
                this.connect(s.Name, s.Ip, s.Port, s.Password, true);
        }
    }
}
