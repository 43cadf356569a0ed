/*
 * Wraps an accepted or connected socket with an 8192-byte receive buffer, records the remote
 * address and port as strings, and turns on TCP keep-alive.
 */
using System.Net.Sockets;

namespace System_Level_Telemetry_Library
{
    public class SystemSocketPacket
    {
        public System.Net.Sockets.Socket workingSocket;
        public const int BufferSize = 8192;
        public byte[] dataBuffer = new byte[BufferSize];
        public string serverAddress;
        public string serverPort;

        public SystemSocketPacket(System.Net.Sockets.Socket Soc)
        {            
            workingSocket = Soc;
            // Needs a connected IP socket: an unconnected one has no RemoteEndPoint and throws
            // here.
            serverAddress = ((System.Net.IPEndPoint)workingSocket.RemoteEndPoint).Address.ToString();
            serverPort =    ((System.Net.IPEndPoint)workingSocket.RemoteEndPoint).Port.ToString();
            Soc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        }
    }
}
