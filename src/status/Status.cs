/*
 * Fetches a game server's status with one UDP request and parses the reply into Settings and a
 * list of Player objects. getStatus creates an instance and runs queryServer. queryServer calls
 * sendQuery for the raw text, then getSettings on the backslash-separated pieces and getPlayers on
 * the newline-separated lines of the last piece. Failures are written to the optional debugWriter
 * and leave the defaults: isReachable false, Ping -1, Settings null and an empty player list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace MeRcon.status
{
    public class Status
    {
        private Settings settings = null;
        private List<Player> players = new List<Player>();
        private bool reachable = false;
        /// <summary>
        /// Stays -1 until a reply is received; after that it holds the round trip in milliseconds.
        /// </summary>
        private long ping = -1;

        public Status() { }

        public Settings Settings { get { return settings; }
            set { settings = value; } }
        public List<Player> Players { get { return players; }
            set { players = value; } }
        public bool isReachable { get { return reachable; } }
        public long Ping { get { return ping; } }

        /// <summary>
        /// Query the specified server and write exceptions to debugWriter to help finding eventual bugs.
        /// </summary>
        private void queryServer(string ip, int port, StreamWriter debugWriter = null)
        {
            try
            {
                string result = sendQuery(ip, port, debugWriter);

                if (String.IsNullOrEmpty(result))
                    return;

                // Set as soon as any text comes back and before parsing, so a parse failure still
                // reports the server as reachable.
                reachable = true;

                string[] splitResult = {"\\"};
                string[] pieces = result.Split(splitResult, StringSplitOptions.None);

                settings = getSettings(pieces);

                // The final piece holds the last value followed by the player lines. Its first two
                // characters are dropped before splitting on newlines, and lines too short to be
                // players are filtered out in getPlayers.
                string playerData = pieces[pieces.Length - 1].Substring(2, pieces[pieces.Length - 1].Length - 2);
                char[] split = {'\n'};
                string[] playerLines = playerData.Split(split);
                players = getPlayers(playerLines);
            }
            catch (Exception e)
            {
                writeDebugToLog(debugWriter, e.ToString());
            }
        }

        /// <summary>
        /// Fetch a server status
        /// </summary>
        public static Status getStatus(string ip, int port, StreamWriter debugWriter = null)
        {
            Status s = new Status();
            // The constructor does no network work; only queryServer fills the instance.
            s.queryServer(ip, port, debugWriter);
            return s;
        }

        /// <summary>
        /// Parses the basic server status settings into a class
        /// </summary>
        /// <param name="pieces">Unparsed parts of status</param>
        private Settings getSettings(string[] pieces)
        {
            Settings se = new Settings();
            bool found = false;

            // Stops one short of the end so pieces[i + 1] always exists. Example: ["",
            // "sv_maxclients", "18", "mapname", "mp_x"] sets Maxclients at i = 1, skips the value
            // at 2, then reads mapname at 3.
            for (int i = 0; i < pieces.Length - 1; i++)
            {
                string t = pieces[i];
                try
                {
                    if (t == "fs_game") { se.Fsgame = pieces[i + 1]; found = true; }
                    else if (t == "g_gametype") { se.Gametype = pieces[i + 1]; found = true; }
                    else if (t == "gamename") { se.Gamename = pieces[i + 1]; found = true; }
                    else if (t == "mapname") { se.Mapname = pieces[i + 1]; found = true; }
                    else if (t == "protocol") { se.Protocol = pieces[i + 1]; found = true; }
                    else if (t == "scr_friendlyfire") { se.Friendlyfire = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "scr_killcam") { se.Killcam = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "shortversion") { se.Shortversion = pieces[i + 1]; found = true; }
                    else if (t == "sv_allowAnonymous") { se.Anonymous = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_floodProtect") { se.Floodprotect = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_hostname") { se.Hostname = pieces[i + 1]; found = true; }
                    else if (t == "sv_maxclients") { se.Maxclients = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_maxPing") { se.Maxping = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_maxRate") { se.Maxrate = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_minPing") { se.Minping = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_privateClients") { se.Privateclients = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_punkbuster") { se.Punkbuster = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_pure") { se.Pure = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "sv_voice") { se.Voice = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "pswrd") { se.Pswrd = Convert.ToInt32(pieces[i + 1]); found = true; }
                    else if (t == "mod") { se.Mod = pieces[i + 1].Substring(0, 1); found = true; }
                }
                catch (FormatException) { }
                
                // A value that fails Convert.ToInt32 leaves found false, so that value is examined
                // as a key on the next pass instead of being skipped.
                if (found)
                {
                    // skip next entry, because we already have it
                    i++;
                    found = false;
                }
            }

            return se;
        }

        /// <summary>
        /// Parses unparsed player data seperated by newlines into a list of players
        /// </summary>
        /// <param name="playerLines">Array of unparsed player data</param>
        private List<Player> getPlayers(string[] playerLines)
        {
            List<Player> p = new List<Player>();

            // Each line is expected to hold score, ping and name separated by spaces. Example: 12
            // 48 "^1Bob Smith" gives Score 12, Ping 48, Name ^1Bob Smith and NameWithoutColors Bob
            // Smith.
            foreach (string t in playerLines)
            {
                try
                {
                    Player player = new Player();
                    string[] splitted = t.Split(' ');

                    // last line contains senseless information, so skip it
                    if (splitted.Length < 3) 
                        continue;

                    // A non-numeric score or ping throws FormatException, which drops only this
                    // line.
                    player.Score = Convert.ToInt32(splitted[0]);
                    player.Ping = Convert.ToInt32(splitted[1]);
                    string name = "";
                    // Name tokens are rejoined with single spaces; since Split(' ') keeps empty
                    // tokens, runs of spaces inside a name come out unchanged.
                    for (int i = 2; i < splitted.Length; i++)
                    {
                        name += splitted[i];
                        if (i + 1 < splitted.Length)
                            name += " ";
                    }
                    // Drops the first and last character of the joined name.
                    player.Name = name.Substring(1, name.Length - 2);
                    player.NameWithoutColors = Regex.Replace(player.Name, Regex.Escape("^") + @"\d", "", RegexOptions.None);
                    p.Add(player);
                }
                catch (FormatException) { }
            }

            return p;
        }

        /// <summary>
        /// Sends query
        /// </summary>
        /// <param name="ip">Remote ip</param>
        /// <param name="port">Remote port</param>
        /// <param name="debugWriter">StreamWriter to write exceptions into</param>
        private string sendQuery(string ip, int port, StreamWriter debugWriter = null)
        {
            string result = null;
            try
            {
                IPAddress address;
                // A literal address is used directly; otherwise the name is resolved and its first
                // address is taken.
                if (!IPAddress.TryParse(ip, out address))
                    address = Dns.GetHostEntry(ip).AddressList[0];
                IPEndPoint remoteClient = new IPEndPoint(address, port);
                byte[] buffer = createBuffer("getstatus");

                // Timing brackets only the send and receive, so the measured ping excludes name
                // resolution.
                DateTime before = DateTime.Now;
                byte[] receivebuffer;
                // The socket family follows the resolved address, so it matches an IPv4 or IPv6
                // target.
                using (var udpClient = new System.Net.Sockets.UdpClient(address.AddressFamily))
                {
                    udpClient.Client.ReceiveTimeout = 1000; // setting a remotehost timeout value
                    udpClient.Send(buffer, buffer.Length, remoteClient);
                    // Blocks for at most one second. A timeout throws SocketException, which is
                    // caught below, so result stays null and ping stays -1. Receive also
                    // overwrites remoteClient with the sender's endpoint.
                    receivebuffer = udpClient.Receive(ref remoteClient);
                }
                DateTime after = DateTime.Now;
                result = Encoding.ASCII.GetString(receivebuffer);
                result = PlayerListView.replaceDoubleColors(result);

                TimeSpan ts = after.Subtract(before);
                // Truncated to whole milliseconds.
                ping = (long)ts.TotalMilliseconds;
            }
            catch (Exception e)
            {
                writeDebugToLog(debugWriter, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Writes a debug message to a writer
        /// </summary>
        private void writeDebugToLog(StreamWriter debugWriter, string debug)
        {
            try
            {
                // A null writer turns logging off. Entries are separated by a blank line and
                // flushed at once, and errors from the writer itself are ignored.
                if (debugWriter != null)
                {
                    debugWriter.Write(debug + "\n\n");
                    debugWriter.Flush();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Create query packet for 'handshaking'
        /// </summary>
        private byte[] createBuffer(string message)
        {
            // Packet layout is four bytes of 255, one byte of 2, then the ASCII message, so
            // "getstatus" (9 bytes) yields a 14-byte buffer.
            byte[] msgBuffer = Encoding.ASCII.GetBytes(message);
            byte[] buffer = new byte[msgBuffer.Length + 5];
            for (int i = 0; i < 4; i++)
                buffer[i] = byte.Parse("255");
            buffer[4] = byte.Parse("02");
            int k = 5;
            for (int i = 0; i < msgBuffer.Length; i++)
                buffer[k++] = msgBuffer[i];
            return buffer;
        }
    }
}
