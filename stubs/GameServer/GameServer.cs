// Stand-in for a game server, which isn't rebuilt here: it answers MeRcon's status query and rcon
// commands over UDP on 127.0.0.1 from its own state, read from a config file of
// `set <cvar> "<value>"` and `player <score> <ping> <name>` lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServerStub
{
    public class GameServer
    {
        private class Player
        {
            public int Slot;
            public int Score;
            public int Ping;
            public string Name;
        }

        private const string header = "\xFF\xFF\xFF\xFF";
        private List<string> names = new List<string>();
        private Dictionary<string, string> cvars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private List<Player> players = new List<Player>();
        private UdpClient udp;

        public GameServer(string configFile)
        {
            foreach (string line in File.ReadAllLines(configFile))
            {
                Match set = Regex.Match(line, "^set\\s+(\\S+)\\s+\"?([^\"]*)\"?\\s*$");
                Match player = Regex.Match(line, "^player\\s+(-?\\d+)\\s+(\\d+)\\s+(.+)$");
                if (set.Success)
                    this.setCvar(set.Groups[1].Value, set.Groups[2].Value);
                else if (player.Success)
                    this.players.Add(new Player { Slot = this.players.Count, Score = int.Parse(player.Groups[1].Value),
                        Ping = int.Parse(player.Groups[2].Value), Name = player.Groups[3].Value.Trim() });
            }
        }

        public int Port
        {
            get { return ((IPEndPoint)this.udp.Client.LocalEndPoint).Port; }
        }

        public string getCvar(string name)
        {
            string value;
            return this.cvars.TryGetValue(name, out value) ? value : "";
        }

        private void setCvar(string name, string value)
        {
            if (!this.cvars.ContainsKey(name))
                this.names.Add(name);
            this.cvars[name] = value;
        }

        /// <summary>
        /// Listens on the address, 127.0.0.1 unless given, at the port (0 takes a free one) until stop.
        /// </summary>
        public void start(int port, IPAddress address = null)
        {
            this.udp = new UdpClient(new IPEndPoint(address ?? IPAddress.Loopback, port));
            Thread thread = new Thread(this.listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void stop()
        {
            this.udp.Close();
        }

        private void listen()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet = this.udp.Receive(ref from);
                    // The packet starts with four 0xFF bytes, and MeRcon puts 0x02 after them.
                    int start = 0;
                    while (start < packet.Length && (packet[start] == 0xFF || packet[start] == 0x02))
                        start++;
                    string text = Encoding.ASCII.GetString(packet, start, packet.Length - start).TrimEnd('\n', '\0');
                    if (text == "getstatus")
                        this.send(from, header + "statusResponse\n" + this.statusResponse());
                    else if (text.StartsWith("rcon "))
                        this.print(from, this.rcon(text.Substring(5)));
                }
            }
            catch (Exception)
            {
                // The socket was closed by stop.
            }
        }

        private void send(IPEndPoint to, string text)
        {
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
            this.udp.Send(bytes, bytes.Length, to);
        }

        /// <summary>
        /// A reply goes out in packets of at most 1000 bytes of text, each with the print header,
        /// cut even in the middle of a line.
        /// </summary>
        private void print(IPEndPoint to, string text)
        {
            for (int i = 0; i < text.Length; i += 1000)
                this.send(to, header + "print\n" + text.Substring(i, Math.Min(1000, text.Length - i)));
        }

        private string statusResponse()
        {
            StringBuilder reply = new StringBuilder();
            foreach (string name in this.names)
                if (name != "rcon_password" && name != "g_password" && name != "mod")
                    reply.Append("\\" + name + "\\" + this.cvars[name]);
            // The last key's value is one character, which MeRcon cuts off before the players.
            reply.Append("\\pswrd\\" + (this.getCvar("g_password") != "" ? "1" : "0"));
            reply.Append("\\mod\\" + (this.getCvar("mod") + "0").Substring(0, 1) + "\n");
            foreach (Player p in this.players)
                reply.Append(p.Score + " " + p.Ping + " \"" + p.Name + "\"\n");
            return reply.ToString();
        }

        private string rcon(string text)
        {
            // rcon <password> <command>
            string[] parts = text.Split(new char[] { ' ' }, 2);
            if (this.getCvar("rcon_password") == "" || parts[0] != this.getCvar("rcon_password"))
                return "Bad rconpassword.\n";
            string[] words = (parts.Length > 1 ? parts[1] : "").Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            string argument = words.Length > 1 ? words[1].Trim().Trim('"') : null;
            StringBuilder reply = new StringBuilder();
            if (command == "status")
            {
                reply.Append("map: " + this.getCvar("mapname") + "\n");
                reply.Append("num score ping guid                             name            lastmsg address               qport rate\n");
                reply.Append("--- ----- ---- -------------------------------- --------------- ------- --------------------- ----- -----\n");
                // Each player's GUID, address port and qport are made from its slot, and lastmsg
                // and rate are fixed, where a real server reports each client's own values.
                foreach (Player p in this.players)
                    reply.Append(String.Format("{0,3} {1,5} {2,4} {3} {4,-15} {5,7} {6,-21} {7,5} {8,5}\n", p.Slot, p.Score, p.Ping,
                        (p.Slot + 1).ToString("x32"), p.Name, 0, "127.0.0.1:" + (28961 + p.Slot), 1000 + p.Slot, 25000));
            }
            else if (command == "serverinfo")
            {
                reply.Append("Server info settings:\n");
                foreach (string name in this.names)
                    if (name != "rcon_password" && name != "g_password")
                        reply.Append(name.PadRight(20) + this.cvars[name] + "\n");
            }
            else if (command == "map" && argument != null)
                this.setCvar("mapname", argument);
            else if (command == "clientkick" && argument != null)
                this.players.RemoveAll(p => p.Slot.ToString() == argument);
            else if (command == "pb_sv_plist")
            {
                reply.Append("PunkBuster Server: Player List: [Slot #] [GUID] [Address] [Status] [Power] [Auth Rate] [Recent SS] [O/S] [Name]\n");
                // Every player gets the same status, power, rate and O/S, and a GUID and address
                // made from its slot, unlike a real server, which lists each client's own.
                foreach (Player p in this.players)
                    reply.Append("PunkBuster Server: " + (p.Slot + 1) + "  " + (p.Slot + 1).ToString("x32") + "(-) 127.0.0.1:" + (28961 + p.Slot)
                        + " OK   1 3.0 0 (W) \"" + p.Name + "\"\n");
                reply.Append("PunkBuster Server: End of Player List (" + this.players.Count + " Players)\n");
            }
            else if (this.cvars.ContainsKey(command) && argument != null)
                this.setCvar(command, argument);
            else if (this.cvars.ContainsKey(command))
                reply.Append("\"" + command + "\" is:\"" + this.getCvar(command) + "^7\" default:\"^7\"\n");
            else
                reply.Append("Unknown command \"" + command + "\"\n");
            return reply.ToString();
        }

        public static void Main(string[] args)
        {
            GameServer server = new GameServer(args[0]);
            string port = server.getCvar("net_port");
            server.start(port != "" ? int.Parse(port) : 28960);
            Console.WriteLine("Listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
