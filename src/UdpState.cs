/*
 * Pairs a UdpClient with a remote endpoint as one state object.
 */
using System.Net;
using System.Net.Sockets;

namespace MeRcon
{
    public class UdpState
    {
        public UdpClient u;
        public IPEndPoint e;
    }
}
