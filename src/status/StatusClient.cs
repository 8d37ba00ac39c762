/*
 * Remembers a server address, port and optional debug writer so callers can poll repeatedly; each
 * getStatus call sends a fresh query and returns a new Status.
 */
using System.IO;

namespace MeRcon.status
{
    class StatusClient
    {
        private string ip;
        private int port;
        private StreamWriter debugWriter;

        public StatusClient(string ip, int port, StreamWriter debugWriter = null)
        {
            this.ip = ip;
            this.port = port;
            this.debugWriter = debugWriter;
        }

        public Status getStatus()
        {
            return Status.getStatus(ip, port, debugWriter);
        }
    }
}
