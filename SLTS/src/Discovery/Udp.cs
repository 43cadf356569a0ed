/*
 * Owns the UDP receive socket and sends broadcast datagrams. StartListening binds an IPv4 socket
 * on the listen port and receives on a background task, raising RaisePacketEvent for each
 * datagram. broadcast opens a short-lived client bound to one local address for each send. Dispose
 * cancels the task's token before closing the socket, so the receive blocked at that moment fails
 * and the loop then sees the cancellation and ends.
 */
using System;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Threading;
using System.Text;

namespace SLTS.Discovery
{
    public class Udp : IDisposable
    {
        private UdpClient udpListen = null;
        private Socket udpListenSock;
        private int m_portListen = -1;

        private Task taskListen;
        private CancellationToken ct;
        private CancellationTokenSource tokenSource;

        public event EventHandler<Packet> RaisePacketEvent;
        public event EventHandler<byte[]> RaiseByteEvent;

        /// <summary>
        /// Describes one datagram; the fields start as the zero address, port -1 and an empty array
        /// so none of the properties returns null.
        /// </summary>
        public class Packet
        {
            public IPAddress source = new IPAddress(0); //makes it valid
            public IPAddress destination = new IPAddress(0);
            public int port = -1;
            private byte[] data = new byte[0];

            public IPAddress Source { get { return source; } }
            public IPAddress Destination { get { return destination; } }
            public int Port { get { return port; } }
            public byte[] Data { get { return data; } }

            /// <summary>
            /// Decodes the data as UTF-8 on every read.
            /// </summary>
            public string DataStr { get { return System.Text.Encoding.UTF8.GetString(data); } }

            public Packet(IPAddress src, IPAddress dest, int prt, byte[] data)
            {
                this.source = src;
                this.destination = dest;
                this.port = prt;
                this.data = data;

            }
            public Packet() { }

        }

        public Udp(int portListen)
        {
            m_portListen = portListen;
        }

        /// <summary>
        /// The token is cancelled before the socket closes, so when Close interrupts the blocked
        /// Receive the receive loop exits instead of receiving again.
        /// </summary>
        public void Dispose()
        {
            if (tokenSource != null)
            {
                tokenSource.Cancel();
            }
            if (udpListenSock != null)
            {
                udpListenSock.Close();
                udpListenSock = null;
            }
            if (udpListen != null)
            {
                udpListen.Close();
                udpListen = null;
            }
        }

        private void recv(IAsyncResult res)
        {
            IPEndPoint ip = new IPEndPoint(IPAddress.Any, m_portListen);
            byte[] bytes = udpListen.EndReceive(res, ref ip);
            if (RaiseByteEvent != null)
            {
                RaiseByteEvent(this, bytes);
            }
        }

        private void recv(byte[] buffer)
        {
            if (RaiseByteEvent != null)
            {
                RaiseByteEvent(this, buffer);
            }
        }

        /// <summary>
        /// Returns once the receive task is running; calling it again cancels the previous token
        /// and closes the previous socket before binding a new one.
        /// </summary>
        public void StartListening()
        {
            runTaskNewVersion();
        }

        private void runTaskNewNewNewVersion()
        {
            if (udpListen != null)
            {
                udpListen.Close();
            }

            try
            {
                int port = m_portListen;

                // Create IPv6 socket (dual mode)
                Socket s = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);
                s.EnableBroadcast = true;

                // Allow IPv4-mapped connections
                s.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, false);

                // Bind to [::]:port → all IPv6 + all IPv4-mapped
                s.Bind(new IPEndPoint(IPAddress.IPv6Any, port));

                EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                byte[] buffer = new byte[1024];

                while (true)
                {
                    int received = s.ReceiveFrom(buffer, ref remoteEP);
                    string msg = Encoding.ASCII.GetString(buffer, 0, received);
                    recv(buffer);
                }
            }
            catch (SocketException )
            { }
            catch (Exception )
            { }
        }

        private void runTaskNewNewVersionB()
        {
            if (udpListen != null)
            {
                udpListen.Close();
            }

            while (true)
            {
                try
                {
                    udpListen = new UdpClient(m_portListen);
                    if (udpListen != null)
                    {
                        IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
                        byte[] bytes = udpListen.Receive(ref ep);
                        recv(bytes);
                    }
                }
                catch (SocketException)  // This is probably because we shut the socket down and the receive was in process.
                { }
                catch (Exception)
                { }
            }
        }

        private async void runTaskNewNewVersion()
        {
           
            if (udpListen != null)
            {
                udpListen.Close();
            }
            udpListen = new UdpClient(m_portListen);
            
            try
            {
                while (true)
                {
                    if (udpListen != null)
                    {
                        UdpReceiveResult result = await udpListen.ReceiveAsync();
                        recv(result.Buffer);
                    }
                }
            }
            catch (SocketException)
            {
            }
        }

        private void runTaskNewVersion()
        {
            if (tokenSource != null)
            {
                tokenSource.Cancel();
            }
            if (udpListenSock != null)
            {
                udpListenSock.Close();
            }
            udpListenSock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            IPEndPoint listenEndPoint = new IPEndPoint(IPAddress.Any, m_portListen);

            // Bind throws SocketException when the port is already in use, and that exception
            // reaches the caller of StartListening.
            udpListenSock.Bind(listenEndPoint);

            tokenSource = new CancellationTokenSource();
            ct = tokenSource.Token;
            Socket sock = udpListenSock;
            CancellationToken token = ct;
            taskListen = Task.Run(() =>
            {
                do
                {
                    // A SocketException, including the one from Close during Dispose, is
                    // swallowed, and the token is checked before the next receive.
                    try
                    {
                        // A fresh 22-byte buffer per datagram gives each event its own array; the
                        // event always carries all 22 bytes, and positions past the datagram's end
                        // stay zero.
                        byte[] buffer = new byte[22]; 
                        sock.Receive(buffer, 0, 22, SocketFlags.None);
                        if (buffer.Length > 0)
                        {
                            // The source here is the bound any-address, not the sender, so a
                            // device's address is known only from the payload.
                            RaisePacketEvent?.Invoke(this, new Packet(listenEndPoint.Address, IPAddress.Any, m_portListen, buffer));
                        }
                    }
                    catch(SocketException )
                    {
                    }
                } while (!token.IsCancellationRequested);
            }, token);
        }

        private void runTaskOldVersion()
        {
            if (tokenSource != null)
            {
                tokenSource.Cancel();
            }
            if (udpListen != null)
            {
                udpListen.Close();
            }

            udpListen = new UdpClient(m_portListen, AddressFamily.InterNetwork);

            IPEndPoint listenEndPoint = new IPEndPoint(IPAddress.Any, m_portListen);
            tokenSource = new CancellationTokenSource();
            ct = tokenSource.Token;
            taskListen = Task.Run(() =>
            {
                do
                {
                    try
                    {
                        byte[] buffer = udpListen.Receive(ref listenEndPoint);
                        if (buffer.Length > 0)
                        {
                            RaisePacketEvent?.Invoke(this, new Packet(listenEndPoint.Address, IPAddress.Any, m_portListen, buffer));
                        }
                    }
                    catch(SocketException )
                    {
                    }
                } while (!ct.IsCancellationRequested);
            }, ct);
        }

        public bool broadcast(byte[] dataOut, ref Packet b, UnicastIPAddressInformation adapterInfo, int port = -1)
        {
            bool sent = false;
            if (adapterInfo != null)
            {
                // Binding to the adapter's address with port 0 makes the datagram leave from that
                // address on an ephemeral port.
                using (UdpClient udpClient = new UdpClient(new IPEndPoint(adapterInfo.Address, 0)))
                {
                    if (port == -1)
                    {
                        port = m_portListen;
                    }

                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.DiscoveryBroadcastAddress), port);

                    udpClient.Send(dataOut, dataOut.Length, endPoint);
                    // HandleInterfaceForSearch calls this once per address, so this pause spaces
                    // consecutive sends 50 ms apart.
                    Thread.Sleep(50);
                    // b is replaced with a record of what was sent only when the caller passed a
                    // non-null Packet.
                    if (b != null)
                    {
                        b = new Packet(adapterInfo.Address, endPoint.Address, port, dataOut);
                    }
                    sent = true;
                }
            }
            return sent;
        }
    }
}
