/*
 * Serializable record of one saved server: its name, address, password and the usage figures that
 * the jump list ranks servers by. The name is fixed at construction, while the other connection
 * fields change through the set methods.
 */
using System;

namespace MeRcon
{
    [Serializable]
    public class Server
    {
        //basic
        private string name;
        private string ip;
        private int port;
        private string password;
        //info
        private DateTime created;
        private DateTime lastused;
        private int used = 0;
        private bool defaultserver;

        public Server(string name, string ip, int port, string password, DateTime created, bool defaultserver)
        {
            this.name = name;
            this.ip = ip;
            this.port = port;
            this.password = password;
            this.created = created;
            // MinValue marks a server that has never been used, and ServerHandler leaves such
            // servers out of its recent list.
            this.lastused = DateTime.MinValue;
            this.defaultserver = defaultserver;
        }

        public string Name
        {
            get { return name; }
        }
        public string Address
        {
            // For example, ip "h" and port 100 give "h:100".
            get { return ip +":"+ port; }
        }
        public string Ip
        {
            get { return ip; }
        }
        public int Port
        {
            get { return port; }
        }
        public string Password
        {
            get { return password; }
        }
        public bool isDefault
        {
            get { return defaultserver; }
        }

        public DateTime Created
        {
            get {
                // Once the server has been used, a created date still at MinValue is replaced by
                // the last-used time and keeps that value.
                if (created == DateTime.MinValue && lastused != DateTime.MinValue)
                    created = lastused;
                return created;
            }
        }
        public DateTime LastUsed
        {
            get { return lastused; }
            set { 
                // Every assignment counts as one use, so Used grows with each set even when the
                // same time is written again.
                lastused = value;
                used++;
            }
        }
        public int Used
        {
            get { return used; }
        }

        public void setPassword(string password) { this.password = password; }
        public void setIp(string ip) { this.ip = ip; }
        public void setPort(int port) { this.port = port; }
        public void setDefault(bool isdefault) { this.defaultserver = isdefault; }
    }
}
