/*
 * Stand-in of the remote system's discovery answer, for runs and tests on this machine only. It
 * binds a UDP socket to 127.0.0.1 and answers the program's discovery requests: 0x0F 0x01 gets
 * the device record, 0x0F 0xA7 one firmware status record per board. Each record goes to 127.0.0.1,
 * whatever address the request came from, as a UDP datagram on the reply port and, when a TCP
 * reply port is given, as a TCP record on that port, both in the layouts DiscoveryHandler parses.
 * Program starts one on the program's own discovery ports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RemoteSystemStub
{
    internal static partial class Program
    {
        // The program's discovery ports (DiscoveryHandler's defaults): requests come to the first,
        // replies go to the other two.
        const int DiscoveryRequestPort = 45454, DiscoveryReplyPort = 45455, DiscoveryTcpReplyPort = 45456;

        static DiscoveryResponder discoveryResponder;

        /// <summary>
        /// Answers with the system's NAME and its three ports, and one board per channel of its
        /// CHANS list, each with no update in progress (message type and status bytes 0). A second
        /// stand-in on this machine finds the request port taken and answers no discovery.
        /// </summary>
        static partial void StartDiscoveryResponder(RemoteSystem system)
        {
            try
            {
                discoveryResponder = new DiscoveryResponder(DiscoveryRequestPort, DiscoveryReplyPort, DiscoveryTcpReplyPort,
                    system.Get("U0", "NAME"), new[] { system.CommandPort, system.EyePort, system.SpectrumPort },
                    system.Channels.Split(',').Select(c => new byte[3]).ToList());
                Console.WriteLine("Discovery responder on 127.0.0.1: request port {0}", DiscoveryRequestPort);
            }
            catch (SocketException e)
            {
                Console.WriteLine("Discovery responder not started: {0}", e.Message);
            }
        }
    }

    public class DiscoveryResponder : IDisposable
    {
        // What the stand-in reports about itself; the MAC is a locally administered one.
        static readonly byte[] Address = { 127, 0, 0, 1 };
        static readonly byte[] Netmask = { 255, 0, 0, 0 };
        static readonly byte[] Gateway = { 0, 0, 0, 0 };
        static readonly byte[] Mac = { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 };

        readonly UdpClient udp;
        readonly int replyPort;
        readonly int tcpReplyPort;
        readonly string name;
        readonly int[] ports;
        readonly IList<byte[]> boardStatus;
        readonly Thread thread;

        /// <summary>
        /// ports are the command, eye and spectrum ports reported; boardStatus holds, per board,
        /// the message type and the two status bytes. A tcpReplyPort of 0 sends UDP replies only.
        /// </summary>
        public DiscoveryResponder(int requestPort, int replyPort, int tcpReplyPort, string name, int[] ports, IList<byte[]> boardStatus)
        {
            this.replyPort = replyPort;
            this.tcpReplyPort = tcpReplyPort;
            this.name = name;
            this.ports = ports;
            this.boardStatus = boardStatus;
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, requestPort));
            thread = new Thread(Run) { IsBackground = true, Name = "DiscoveryResponder" };
            thread.Start();
        }

        public int RequestPort { get { return ((IPEndPoint)udp.Client.LocalEndPoint).Port; } }

        public void Dispose()
        {
            udp.Close();
            thread.Join(2000);
        }

        void Run()
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Loopback, 0);
                byte[] request;
                try
                {
                    request = udp.Receive(ref from);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return;
                }

                if (request.Length < 2 || request[0] != 0x0F)
                    continue;
                if (request[1] == 0x01)
                {
                    Reply(DeviceDatagram(), DeviceRecord());
                }
                else if (request[1] == 0xA7)
                {
                    for (int board = 0; board < boardStatus.Count; board++)
                        Reply(FirmwareDatagram(board), FirmwareRecord(board));
                }
            }
        }

        void Reply(byte[] datagram, byte[] record)
        {
            udp.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Loopback, replyPort));
            if (tcpReplyPort == 0)
                return;
            try
            {
                using (TcpClient tcp = new TcpClient())
                {
                    tcp.Connect(IPAddress.Loopback, tcpReplyPort);
                    tcp.GetStream().Write(record, 0, record.Length);
                }
            }
            catch (SocketException)
            {
                // Nobody listens for TCP replies; the UDP one has gone.
            }
        }

        // 0F 01 00 00, address, mask, gateway, MAC, each port as five bytes of one decimal digit,
        // then the name in ASCII.
        byte[] DeviceDatagram()
        {
            List<byte> data = new List<byte> { 0x0F, 0x01, 0x00, 0x00 };
            data.AddRange(Address.Concat(Netmask).Concat(Gateway).Concat(Mac));
            foreach (int port in ports)
                data.AddRange(port.ToString("00000").Select(c => (byte)(c - '0')));
            data.AddRange(Encoding.ASCII.GetBytes(name));
            return data.ToArray();
        }

        // Address, mask, gateway, MAC, the three ports and the name length as big-endian 16-bit
        // values, then the name in UTF-8.
        byte[] DeviceRecord()
        {
            byte[] nameBytes = Encoding.UTF8.GetBytes(name);
            List<byte> data = new List<byte>();
            data.AddRange(Address.Concat(Netmask).Concat(Gateway).Concat(Mac));
            foreach (int value in ports.Concat(new[] { nameBytes.Length }))
                data.AddRange(new[] { (byte)(value >> 8), (byte)value });
            data.AddRange(nameBytes);
            return data.ToArray();
        }

        // 0F A7 00 00, address, board index, message type and the two status bytes.
        byte[] FirmwareDatagram(int board)
        {
            return new byte[] { 0x0F, 0xA7, 0x00, 0x00 }.Concat(FirmwareRecord(board)).ToArray();
        }

        // Address, board index, message type and the two status bytes.
        byte[] FirmwareRecord(int board)
        {
            return Address.Concat(new[] { (byte)board }).Concat(boardStatus[board]).ToArray();
        }
    }
}
