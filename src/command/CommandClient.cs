using MeRcon.util;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MeRcon.command
{
    /// <summary>
    /// Wraps one UdpClient bound to a single server endpoint; the command to send is read from
    /// Message, so Message must be set before either send method is called.
    /// </summary>
    class CommandClient
    {
        private Message message = null;
        private UdpClient uc = null;
        private IPEndPoint end = null;
        private Commands commands = null;
        private CommandParser parser = null;

        private string ip = null;
        private int port = 0;
        private bool connected = false;
        private DateTime lastrequest = DateTime.MinValue;

        public CommandClient(Commands commands, string ip, int port, bool noasync = false){
            this.commands = commands;
            this.ip = ip;
            this.port = port;
            this.parser = new CommandParser(commands);
            // Resolves the host and opens the socket right away; unless noasync is true a
            // background receive is also started, so replies go to the parser through
            // ReceiveCallback.
            this.makeConnection(noasync);
        }

        public Message Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public DateTime LastRequest
        {
            get
            {
                return this.lastrequest;
            }
            set
            {
                this.lastrequest = value;
            }
        }

        public void closeClient()
        {
            if (this.uc != null)
            {
                uc.Close();
                uc = null;
            }
            this.connected = false;
        }

        // This function runs every time server sends us data
        private void ReceiveCallback(IAsyncResult ar)
        {
            try {
                // The client may already be closed when a pending receive completes, so this stops
                // the loop instead of re-arming it.
                if(uc.Client == null) return;
                byte[] receiveBytes = uc.EndReceive(ar, ref end);
                string receiveString = Encoding.ASCII.GetString(receiveBytes);
                // Uses the command of the current Message, so a reply is credited to whichever
                // command was sent last.
                this.parser.parseOutput(receiveString, message.Command);
                // Re-arms the receive so later packets are also read; if an exception is thrown,
                // the loop stops until the next send connects again.
                uc.BeginReceive(new AsyncCallback(ReceiveCallback), ar.AsyncState);
            }
            catch (Exception e)
            {
                this.connected = false;
                commands.writeDebugToLog(e.ToString());
            }
        }

        public string sendCommandAndReceive()
        {
            // if there is an error restart connection, with no async receive to take the reply
            if (!this.connected || uc.Client == null)
                this.makeConnection(true);
            try
            {
                // Reconnecting just above does not guarantee a client: if makeConnection failed,
                // uc may still be null here and the catch below returns null.
                byte[] sendBytes = createBuffer(this.message.CommandMessage);
                uc.Send(sendBytes, sendBytes.Length);
                // Waits at most 2000 ms for a reply; a timeout throws, gets logged, and the caller
                // receives null.
                uc.Client.ReceiveTimeout = 2000;
                byte[] receiveBytes = uc.Receive(ref end);
                string receiveString = Encoding.ASCII.GetString(receiveBytes);
                // Strips the four-byte header plus the "print" line that lead each reply; for
                // example "\xFF\xFF\xFF\xFFprint\nok" becomes "ok".
                receiveString = System.Text.RegularExpressions.Regex.Replace(receiveString, "^....print\n", "");
                return receiveString;
            }
            catch (Exception e)
            {
                commands.writeDebugToLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Fire-and-forget send; any reply is left to the async receive loop.
        /// </summary>
        public void sendCommand()
        {
            // if there is an error restart connection
            if (!this.connected || uc.Client == null)
                this.makeConnection();
            try
            {
                byte[] sendBytes = createBuffer(message.CommandMessage);
                uc.Send(sendBytes, sendBytes.Length);
            }
            catch(Exception e){
                commands.writeDebugToLog(e.ToString());
            }
        }

        // Create buffer for sending out rcon protocol
        private byte[] createBuffer(string message)
        {
            byte[] sendBytes = Encoding.ASCII.GetBytes(message);
            // Packet length is the message length plus a five-byte header; a 6-byte command gives
            // an 11-byte packet.
            byte[] buffer = new byte[sendBytes.Length + 5];
            // Add a set number of 255s
            for (int i = 0; i < 4; i++)
                buffer[i] = byte.Parse("255");
            buffer[4] = byte.Parse("02"); // Add a set number after the set of 255
            // Fill in rest of buffer with  our actual message
            int tbuff = 5;
            for (int i = 0; i < sendBytes.Length; i++)
                buffer[tbuff++] = sendBytes[i];
            return buffer;
        }

        // Creates the connection
        private void makeConnection(bool noasync = false)
        {
            try
            {
                // If we already have an end point lets use that
                // this way we do not need to look in to getting the ip address
                // every time we call a command
                if (this.end == null)
                {
                    IPAddress ip;
                    // Check if it is a ip address or dns name
                    if (!IPAddress.TryParse(this.ip, out ip)){
                        // get the ip address
                        ip = Dns.GetHostEntry(this.ip).AddressList[0];
                    }
                    end = new IPEndPoint(ip, port);
                }
                //Creates a UdpClient for reading incoming data.
                if (uc == null)
                    uc = new UdpClient(end.AddressFamily);
                // Connecting the UDP socket fixes its default remote end, which is why Send is
                // called without an endpoint.
                uc.Connect(end);
                if(!noasync)
                    uc.BeginReceive(new AsyncCallback(ReceiveCallback), null);
                // Only set after every step succeeds; on failure connected stays false, so the
                // next send retries.
                this.connected = true;
            }
            catch (Exception e)
            {
                commands.writeDebugToLog(e.ToString());
            }
        }
    }
}
