/*
 * Owns the in-memory list of saved servers and keeps it in step with an encrypted file whose path
 * comes from the preferences. Each change made through removeServer, addServer or updateLastUsed
 * writes the whole list at once. A full save also rebuilds the Windows taskbar jump list from that
 * list. Servers are keyed by name, so getServer returns the first match and addServer updates an
 * existing entry instead of adding a duplicate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace MeRcon
{
    public class ServerHandler : FileHandler
    {
        /// <summary>
        /// loadServers replaces this list wholesale, so references taken from getServers before a
        /// load still point at the old list.
        /// </summary>
        private List<Server> servers = new List<Server>();

        public ServerHandler()
        {
        }

        /// <summary>
        /// Hands out the live list rather than a copy; changes made through it reach the file only
        /// with the next saveServers call.
        /// </summary>
        public List<Server> getServers
        {
            get { return servers; }
        }

        public Server getServer(string name)
        {
            return servers.Find(s => s.Name == name);
        }

        public bool removeServer(string name)
        {
            Server s = getServer(name);
            if (s != null)
            {
                servers.Remove(s);
                saveServers();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records the use only when the stored ip and port still match, so a connection to a
        /// changed address under the same name is not counted. quick skips the jump-list rebuild.
        /// </summary>
        public void updateLastUsed(string name, string ip, int port, bool quick = false)
        {
            Server s = getServer(name);
            if (s != null)
            { 
                if(s.Ip == ip && s.Port == port)
                {
                    s.LastUsed = DateTime.Now;
                    saveServers(quick);
                }
            }
        }

        /// <summary>
        /// Returns the index of a newly added server, -1 when an existing one was updated and its
        /// default flag stayed the same, or -2 when that flag changed.
        /// </summary>
        public int addServer(string name, string ip, int port, string pass, bool isdefault)
        {
            int ret = -1;
            Server s = getServer(name);
            if (s == null)
            {
                s = new Server(name, ip, port, pass, DateTime.Now, isdefault);
                servers.Add(s);
                // The index is read before sorting, so it is the append position: with three
                // servers already stored, a new one returns 3.
                ret = servers.IndexOf(s);
            }
            else
            {
                s.setIp(ip);
                s.setPort(port);
                s.setPassword(pass);
                if (isdefault != s.isDefault)
                    ret = -2;
                s.setDefault(isdefault);
            }
            // Marking this server as default clears the flag on every other server.
            if (isdefault)
            {
                List<Server> all = servers.FindAll(x => x.isDefault);
                foreach (Server other in all)
                {
                    if (other.Name != name)
                        other.setDefault(false);
                }
            }
            servers.Sort(new ServerSorter());
            saveServers();
            return ret;
        }

        public void saveTaskbarServers()
        {
            // The method does nothing where the platform has no jump list. An empty list is first
            // filled from the file, and if it is still empty there is nothing to show.
            if (!TaskbarManager.IsPlatformSupported) return;
            if (servers.Count == 0)
                loadServers();
            if (servers.Count == 0) return;

            //create the jumplists
            JumpListCustomCategory mostused = new JumpListCustomCategory("Most used");
            JumpListCustomCategory recently = new JumpListCustomCategory("Recent");
            JumpListCustomCategory latest = new JumpListCustomCategory("Latest");

            //create the taskbar manager instance
            TaskbarManager manager = TaskbarManager.Instance;
            // Ties the jump list to the application through its product name.
            manager.ApplicationId = System.Windows.Forms.Application.ProductName;
            JumpList jList;

            try
            {
                //create the customized jumplist instance
                jList = JumpList.CreateJumpList();

                JumpListLink jLink;
                //Register custom category with the jumplist

                jList.AddCustomCategories(latest);
                jList.AddCustomCategories(mostused);
                jList.AddCustomCategories(recently);

                string file = System.Windows.Forms.Application.ExecutablePath;
                // When fewer than five servers have been used, servers with a zero count can still
                // be among the first five, and the loop drops them.
                List<Server> most = servers.OrderByDescending(s => s.Used).Take(5).ToList(); //5 most used
                foreach (Server s in most)
                {
                    if (s.Used <= 0) continue; //not used
                    jLink = new JumpListLink(file, s.Name + " @ " + s.Address);
                    // Each link starts this executable with the quoted server name as its
                    // argument, so a name containing spaces stays one argument.
                    jLink.Arguments = "\"" + s.Name + "\"";
                    jLink.IconReference = new IconReference(file, 0);
                    mostused.AddJumpListItems(jLink);
                }

                List<Server> last = servers.OrderByDescending(s => s.LastUsed).Take(3).ToList();//3 servers last used (most recent)
                foreach (Server s in last)
                {
                    if (s.LastUsed == DateTime.MinValue) continue; //not used
                    jLink = new JumpListLink(file, s.Name + " @ " + s.Address);
                    jLink.Arguments = "\"" + s.Name + "\"";
                    jLink.IconReference = new IconReference(file, 0);
                    recently.AddJumpListItems(jLink);
                }

                // Takes the two newest servers by Created, whose getter may put in the last-used
                // time instead.
                List<Server> first = servers.OrderByDescending(s => s.Created).Take(2).ToList(); //2 servers created last (most recent)
                foreach (Server s in first)
                {
                    if (s.Created == DateTime.MinValue) continue; //created not registered
                    jLink = new JumpListLink(file, s.Name + " @ " + s.Address);
                    jLink.Arguments = "\"" + s.Name + "\"";
                    jLink.IconReference = new IconReference(file, 0);
                    latest.AddJumpListItems(jLink);
                }


                jList.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// quick writes the file only. A failed save is shown to the user.
        /// </summary>
        public void saveServers(bool quick = false)
        {
            try
            {
                saveEncryptedFile(PreferencesHandler.getPreferences.ServersFile, servers);
                if (!quick) saveTaskbarServers();
            }
            catch (Exception e)
            {
                MessageBox.Show("Could not save " + PreferencesHandler.getPreferences.ServersFile + ":\n" + e.Message, "Error");
            }
        }

        /// <summary>
        /// If the file is missing or unreadable, the current in-memory list is kept and returned;
        /// an unreadable file is shown to the user, as the next save replaces it.
        /// </summary>
        public List<Server> loadServers()
        {
            if (File.Exists(PreferencesHandler.getPreferences.ServersFile))
            {
                try { servers = (List<Server>)readEncryptedFile(PreferencesHandler.getPreferences.ServersFile); }
                catch (Exception e)
                {
                    MessageBox.Show("Could not read " + PreferencesHandler.getPreferences.ServersFile + ":\n" + e.Message
                        + "\n\nThe next save of the servers replaces it.", "Error");
                }
            }
            return servers;
        }
    }
}
