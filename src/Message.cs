/*
 * Pairs an rcon string with a command; CommandMessage joins them with no separator, so rcon "a"
 * and command "b" give "ab".
 */
using System.Windows.Forms;

namespace MeRcon
{
    class Message
    {
        private string rcon;
        private string command;

        public Message(string rcon, string command)
        {
            this.rcon = rcon;
            this.command = command;
        }

        public string CommandMessage
        {
            get { return rcon+command; }
        }

        public string Rcon
        {
            get { return rcon; }
        }

        public string Command
        {
            get { return command; }
        }
    }
}
