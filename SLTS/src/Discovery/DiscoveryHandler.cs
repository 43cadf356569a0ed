/*
 * Runs device discovery. Start loops on its caller's thread, and whenever no search is running it
 * rebuilds the adapter list and arms a timer. Each timer tick moves to the next adapter and
 * broadcasts a request from each of its IPv4 addresses, then rearms for 250 ms. Replies arrive as
 * datagrams raised by the Udp listener, or as TCP connections accepted on a background thread and
 * read as one fixed-layout record. The constructor's window decides both the request sent and the
 * reply handling. runFlag, searching and discovering are shared by the Start loop, the timer
 * thread and the TCP thread, and Stop clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;

namespace SLTS.Discovery
{
    /// <summary>
    /// Exactly one of serverListWindow and firmwareUpdateStatusWindow is non-null, chosen by the
    /// constructor used; Dispose stops the timer, the TCP listener and the UDP socket.
    /// </summary>
    public class DiscoveryHandler
    {
        private int testCounter = 0;
        /// <summary>
        /// UDP port the Udp listener binds for replies; requests go to DEFAULT_SEND_PORT and TCP
        /// replies are accepted on DEFAULT_TCP_PORT.
        /// </summary>
        public const int DEFAULT_LISTEN_PORT = 45455;
        public const int DEFAULT_SEND_PORT = 45454;
        public const int DEFAULT_TCP_PORT = 45456;
        private ServerAddressListEditWindow serverListWindow = null;
        private FirmwareUpdateStatusWindow firmwareUpdateStatusWindow = null;
        /// <summary>
        /// Rebuilt by PopulateNetworkInterfaceList and walked in a cycle by Timer1_Tick.
        /// </summary>
        private List<NetIntf> networkInterfaces;
        /// <summary>
        /// Null means the next tick starts a new round at index 0.
        /// </summary>
        private NetIntf currentSearchInterface = null;
        private int currentSearchInterfaceIndex = 0;
        private Udp udp;
        private TcpListener tcpListener;
        private System.Timers.Timer timer1;
        private bool foundChassis = false;
        /// <summary>
        /// Keeps both the Start loop and the TCP accept loop running; set by StartSearch and Start
        /// and cleared by Stop or by the last round after Stop.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// True while the timer chain is active, so the Start loop neither rebuilds the adapter
        /// list nor arms a second chain.
        /// </summary>
        private bool searching = false;
        private Thread udpListenThread = null;
        private Thread tcpListenThread = null;
        /// <summary>
        /// Read by HandleInterfaceForSearch to decide whether to rearm the timer or wind the search
        /// down.
        /// </summary>
        private bool discovering = false;

        /// <summary>
        /// The ports are stored before CreateObjects because it binds the UDP listen port and
        /// builds the TCP listener from these properties.
        /// </summary>
        public DiscoveryHandler(ServerAddressListEditWindow window, int listenPort = DEFAULT_LISTEN_PORT, int sendPort = DEFAULT_SEND_PORT, int tcpPort = DEFAULT_TCP_PORT)
        {
            serverListWindow = window;
            firmwareUpdateStatusWindow = null;
            this.ListenPort = listenPort;
            this.SendPort = sendPort;
            this.TCPPort = tcpPort;
            CreateObjects();
        }

        /// <summary>
        /// Firmware mode: the broadcast request, the UDP reply handling and the TCP record layout
        /// all switch to firmware status.
        /// </summary>
        public DiscoveryHandler(FirmwareUpdateStatusWindow window, int listenPort = DEFAULT_LISTEN_PORT, int sendPort = DEFAULT_SEND_PORT, int tcpPort = DEFAULT_TCP_PORT)
        {
            serverListWindow = null;
            firmwareUpdateStatusWindow = window;
            this.ListenPort = listenPort;
            this.SendPort = sendPort;
            this.TCPPort = tcpPort;
            CreateObjects();
        }

        ~DiscoveryHandler()
        {
            Dispose();
        }

        /// <summary>
        /// Stop runs first so no further round is armed. Stopping the TCP listener makes a blocked
        /// AcceptTcpClient throw SocketException, which ends the accept thread. The handlers are
        /// detached before udp.Dispose, so later raises from that Udp object no longer call into
        /// this handler.
        /// </summary>
        public void Dispose()
        {
            Stop();

            timer1?.Stop();
            tcpListener?.Stop();

            if (udp != null)
            {
                udp.RaisePacketEvent -= new EventHandler<Udp.Packet>(UdpBcast_RaisePacketEvent);
                udp.RaiseByteEvent -= new EventHandler<byte[]>(UdpBcast_RaiseByteEvent);
                udp.Dispose();
                udp = null;
            }
        }

        public int ListenPort { get; set; }

        public int SendPort { get; set; }

        public int TCPPort { get; set; }


        /// <summary>
        /// The TCP listener is only constructed here and started later by StartTcpListener. The
        /// timer gets its interval from StartTimer each time it is armed, and its Elapsed event
        /// runs on a thread-pool thread rather than the caller's thread.
        /// </summary>
        private void CreateObjects()
        {
            networkInterfaces = new List<NetIntf>();

            udp = new Udp(ListenPort);
            udp.RaisePacketEvent += new EventHandler<Udp.Packet>(UdpBcast_RaisePacketEvent);
            udp.RaiseByteEvent += new EventHandler<byte[]>(UdpBcast_RaiseByteEvent);

            tcpListener = new TcpListener(IPAddress.Any, TCPPort);

            timer1 = new System.Timers.Timer();
            timer1.Elapsed += new ElapsedEventHandler(Timer1_Tick);

            foundChassis = false;
            runFlag = false;
            searching = false;
        }

        /// <summary>
        /// Runs StartListening on a background thread so the process can exit without joining it;
        /// StartListening binds the socket and hands receiving to its own task.
        /// </summary>
        public void StartUdpListener()
        {
            if (udp != null)
            {
                udpListenThread = new Thread(() => { udp.StartListening();});
                if (udpListenThread != null )
                {
                    udpListenThread.Name = "UdpListenThread";
                    udpListenThread.IsBackground = true;
                    udpListenThread.Start();
                }
            }
        }

        /// <summary>
        /// Starting the listener and the accept loop both happen on the new thread. The loop tests
        /// runFlag, so it must already be set (StartSearch sets it); otherwise the thread starts
        /// listening and returns at once.
        /// </summary>
        public void StartTcpListener()
        {
            if (tcpListener != null)
            {
                tcpListenThread = new Thread(() => 
                { 
                    tcpListener.Start();
                    StartTCPListening();
                });
                if (tcpListenThread != null)
                {
                    tcpListenThread.Name = "TcpListenThread";
                    tcpListenThread.IsBackground = true;
                    tcpListenThread.Start();
                }
            }
        }

        /// <summary>
        /// Starts a search as the windows run it: the UDP listener first, so it is bound before the
        /// first request goes out, then Start on a background thread of its own, then the TCP
        /// listener, whose accept loop runs only while the run flag is set. The flag is set here,
        /// before either thread starts, so the accept loop does not end before Start sets it.
        /// </summary>
        public void StartSearch()
        {
            runFlag = true;
            StartUdpListener();
            Thread discoveryThread = new Thread(Start);
            discoveryThread.Name = "DiscoveryThread";
            discoveryThread.IsBackground = true;
            discoveryThread.Start();
            StartTcpListener();
        }

        public void StartTCPListening()
        {
            runTCPListenerTask();
        }
        /// <summary>
        /// Accepts one connection at a time and reads exactly one record from it before accepting
        /// the next, disposing the client afterwards. runFlag is checked only between connections.
        /// Any exception other than SocketException, such as a record cut short so that IPAddress
        /// gets fewer than four bytes, drops that client while the loop keeps accepting.
        /// </summary>
        public void runTCPListenerTask()
        {
            while (runFlag == true)
            {
                try                
                {
                    using (var client = tcpListener.AcceptTcpClient())
                    {
                        // The record layout follows the window: firmware status when that window
                        // is set, otherwise the device record for the server list.
                        if (firmwareUpdateStatusWindow != null)
                        {
                            FirmwareStatusInfo fsi = ReceiveFirmwareStatusInfo(client);
                            Console.WriteLine("From:    " + fsi.IP);
                            Console.WriteLine(String.Format("Board:   {0}", fsi.boardIndex));
                            Console.WriteLine("Status:  " + fsi.Status);
                            Console.WriteLine(String.Format("MsgType: {0}", fsi.msgType));
                            Console.WriteLine(String.Format("Byte1:   {0}", fsi.byte1));
                            Console.WriteLine(String.Format("Byte2:   {0}", fsi.byte2));
                            firmwareUpdateStatusWindow.ReceiveStatusInfo(fsi.IP, fsi.boardIndex, fsi.msgType, fsi.byte1, fsi.byte2);
                        }
                        else if (serverListWindow != null)
                        {
                            DeviceInfo di = ReceiveDeviceInfo(client);
                            Console.WriteLine("From: " + di.IP);
                            Console.WriteLine("Mask: " + di.Netmask);
                            Console.WriteLine("GW:   " + di.Gateway);
                            Console.WriteLine("MAC:  " + di.Mac);
                            Console.WriteLine("Ports: " + di.PortA + ", " + di.PortB + ", " + di.PortC);
                            Console.WriteLine("Name: " + di.Name);
                            serverListWindow.ReceiveIPAddress(di.Name, di.IP, di.PortA, di.PortB, di.PortC);
                        }
                    }
                }
                catch (SocketException)
                {
                    // A SocketException, such as the one raised when Dispose stops the listener
                    // during AcceptTcpClient, ends the loop and the thread.
                    break;
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// Stops the timer first because it auto-resets, so the next tick waits until this round's
        /// sends finish and HandleInterfaceForSearch rearms it. Example with three adapters: after
        /// index 2 the index becomes 3, which is not below Count, so it wraps to 0.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            StopTimer();

            if (currentSearchInterface == null)
            {
                currentSearchInterfaceIndex = 0;
            }
            else
            {
                currentSearchInterfaceIndex++;
            }
            if (currentSearchInterfaceIndex >= networkInterfaces.Count)
            {
                currentSearchInterfaceIndex = 0;
            }

            currentSearchInterface = networkInterfaces.ElementAt(currentSearchInterfaceIndex);

            HandleInterfaceForSearch();
        }

        /// <summary>
        /// Blocks the calling thread until runFlag is cleared, so it needs a thread of its own.
        /// searching stays true as long as discovering does, so the adapter list is taken once per
        /// run. With no adapters, Search leaves searching false and the loop retries every 10 ms.
        /// </summary>
        public void Start()
        {
            discovering = true;
            runFlag = true;
            while (runFlag)
            {
                if (!searching)
                {
                    PopulateNetworkInterfaceList();
                    Search();
                }
                Thread.Sleep(10);
            }
        }

        public void Disconnected()
        { 
        }

        /// <summary>
        /// Leaves the timer running: a tick already pending still sends one round, then sees
        /// discovering false and clears the search state instead of rearming.
        /// </summary>
        public void Stop()
        {
            runFlag = false;
            discovering = false;
        }

        /// <summary>
        /// Only loopback adapters are skipped; an adapter without IPv4 addresses stays in the list
        /// and simply sends nothing in its turn.
        /// </summary>
        private void PopulateNetworkInterfaceList()
        {
            networkInterfaces.Clear();

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface nic in nics)
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    NetIntf intf = new NetIntf(nic);
                    networkInterfaces.Add(intf);
                }
            }
        }

        /// <summary>
        /// AutoReset is left at its default, so each tick stops the timer itself to get one-shot
        /// behaviour.
        /// </summary>
        private void StartTimer(int milliseconds)
        {
            timer1.Interval = milliseconds;
            timer1.Enabled = true;
            timer1.Start();
        }

        private void StopTimer()
        {
            timer1.Enabled = false;
            timer1.Stop();
        }

        /// <summary>
        /// The 1 ms interval makes the first tick come almost at once, and clearing
        /// currentSearchInterface makes that tick start at index 0. Returns false and leaves
        /// searching false when there are no adapters.
        /// </summary>
        private bool Search()
        {
            if (networkInterfaces.Count()>0)
            {
                currentSearchInterface = null;
                searching = true;
                StartTimer(1);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sends one request from each IPv4 address of the current adapter whose text contains
        /// neither "7.2" nor "7.1". It then rearms the timer for the next adapter, or, after Stop,
        /// resets the search state so a later Start begins fresh. Each broadcast blocks for 50 ms,
        /// so an adapter with two addresses takes about 100 ms before the 250 ms wait starts.
        /// </summary>
        private void HandleInterfaceForSearch()
        {
            foreach (var ip in currentSearchInterface.getIp4Addresses())
            {
             
                if (!(ip.Address.ToString().Contains("7.2") || ip.Address.ToString().Contains("7.1")))
                {
                    Udp.Packet packet = new Udp.Packet();
                    // A failed send from one address is swallowed so the remaining addresses and
                    // adapters are still tried.
                    try
                    {
                        // The request is the bytes 0x0F 0xA7 in firmware mode and 0x0F 0x01 for
                        // the server list; replies are recognised by the same two bytes followed
                        // by two zero bytes.
                        if (firmwareUpdateStatusWindow != null)
                        {
                            if (udp.broadcast(new byte[] { 0x0F, 0xA7 }, ref packet, ip, SendPort))
                            {
                            }
                        }
                        else
                        {
                            if (serverListWindow != null)
                            {
                                udp.broadcast(new byte[] { 0x0F, 0x01 }, ref packet, ip, SendPort);
                            }
                        }
                    }
                    catch 
                    {
                    }
                }
            }

            if (discovering) 
            {
                StartTimer(250); //time between sends 250 ms
            }
            else
            {
                runFlag = false;
                searching = false;
                currentSearchInterface = null;
                currentSearchInterfaceIndex = 0;
            }
                   
        }

        /// <summary>
        /// Runs on the Udp receive task's thread for each datagram. Each field is parsed at a fixed
        /// offset only when the buffer reaches far enough, and missing fields stay empty.
        /// </summary>
        private void UdpBcast_RaisePacketEvent(object sender, Udp.Packet e)
        {
            // Device reply layout after the four header bytes: 4–7 IPv4, 8–11 mask, 12–15 gateway,
            // 16–21 MAC, then three five-byte ports at 22, 27 and 32, and the name from 37 to the
            // end.
            if ((e.Data.Length >= 4) && (e.Data[0] == 0x0F) && (e.Data[1] == 0x01) && (e.Data[2] == 0x00) && (e.Data[3] == 0x00))
            {
                string ipAddress = "";
                string portA = "";
                string portB = "";
                string portC = "";
                string name = "";

                if (e.Data.Length > 7)
                {
                    ipAddress = string.Format("{0}.{1}.{2}.{3}", e.Data[4], e.Data[5], e.Data[6], e.Data[7]);
                }
                if (e.Data.Length > 11)
                {
                    string deviceMask = string.Format("{0}.{1}.{2}.{3}", e.Data[8], e.Data[9], e.Data[10], e.Data[11]);
                }
                if (e.Data.Length > 15)
                {
                    string gateway = string.Format("{0}.{1}.{2}.{3}", e.Data[12], e.Data[13], e.Data[14], e.Data[15]);
                }
                if (e.Data.Length > 21)
                {
                    string macAddress = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", e.Data[16], e.Data[17], e.Data[18], e.Data[19], e.Data[20], e.Data[21]);
                }
                if (e.Data.Length > 26)
                {
                    // Each of the five bytes is written as its decimal value and the texts are
                    // joined, so bytes 4,5,4,5,6 give "45456".
                    portA = string.Format("{0}{1}{2}{3}{4}", e.Data[22], e.Data[23], e.Data[24], e.Data[25], e.Data[26]);
                }
                if (e.Data.Length > 31)
                {
                    portB = string.Format("{0}{1}{2}{3}{4}", e.Data[27], e.Data[28], e.Data[29], e.Data[30], e.Data[31]);
                }
                if (e.Data.Length > 36)
                {
                    portC = string.Format("{0}{1}{2}{3}{4}", e.Data[32], e.Data[33], e.Data[34], e.Data[35], e.Data[36]);

                }

                if (e.Data.Length > 37)
                {
                    // The name takes every byte from offset 37 to the end of the buffer, decoded
                    // as ASCII.
                    name = Encoding.ASCII.GetString(e.Data, 37, e.Data.Length - 37);
                }

                // In firmware mode this window is null, so a device reply is dropped.
                if (serverListWindow != null)
                {
                    serverListWindow.ReceiveIPAddress(name, ipAddress, portA, portB, portC);
                }
            }
            else
            {
                // Firmware reply layout: 4–7 device IPv4, 8 board index, then three status bytes
                // at 9, 10 and 11; a missing byte at 9 reads as -1 and the others as 0.
                if ((e.Data.Length >= 4) && (e.Data[0] == 0x0F) && (e.Data[1] == 0xA7) && (e.Data[2] == 0x00) && (e.Data[3] == 0x00))
                {
                    string ipAddress = "";

                    int boardIndex = 0;
                    int byte1 = -1;
                    int byte2 = 0;
                    int byte3 = 0;

                    if (e.Data.Length > 7)
                    {
                        ipAddress = string.Format("{0}.{1}.{2}.{3}", e.Data[4], e.Data[5], e.Data[6], e.Data[7]);
                    }
                    if (e.Data.Length > 8)
                    {
                        boardIndex = e.Data[8];
                    }
                    if (e.Data.Length > 9)
                    {
                        byte1 = e.Data[9];
                    }
                    if (e.Data.Length > 10)
                    {
                        byte2 = e.Data[10];
                    }
                    if (e.Data.Length > 11)
                    {
                        byte3 = e.Data[11];
                    }


                    if (firmwareUpdateStatusWindow != null)
                    {
                        // The three status values fill the parameter positions that the TCP path
                        // fills with msgType, byte1 and byte2.
                        firmwareUpdateStatusWindow.ReceiveStatusInfo(ipAddress, boardIndex, byte1, byte2, byte3);
                    }
                }
            }
        }
        /// <summary>
        /// Same header tests and layouts as UdpBcast_RaisePacketEvent, except each port is read as
        /// five ASCII characters, so '0','8','0','8','0' gives "08080", and only when all five
        /// bytes are present.
        /// </summary>
        private void UdpBcast_RaiseByteEvent(object sender, byte[] data)
        {

            if ((data.Length >= 4) && (data[0] == 0x0F) && (data[1] == 0x01) && (data[2] == 0x00) && (data[3] == 0x00))
            {
                string ipAddress = "";
                string portA = "";
                string portB = "";
                string portC = "";
                string name = "";

                if (data.Length > 7)
                {
                    ipAddress = string.Format("{0}.{1}.{2}.{3}", data[4], data[5], data[6], data[7]);
                }
                if (data.Length > 11)
                {
                    string deviceMask = string.Format("{0}.{1}.{2}.{3}", data[8], data[9], data[10], data[11]);
                }
                if (data.Length > 15)
                {
                    string gateway = string.Format("{0}.{1}.{2}.{3}", data[12], data[13], data[14], data[15]);
                }
                if (data.Length > 21)
                {
                    string macAddress = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", data[16], data[17], data[18], data[19], data[20], data[21]);
                }
                if (data.Length > 26)
                {
                    portA = Encoding.ASCII.GetString(data, 22, 5);
                }
                if (data.Length > 31)
                {
                    portB = Encoding.ASCII.GetString(data, 27, 5);
                }
                if (data.Length > 36)
                {
                    portC = Encoding.ASCII.GetString(data, 32, 5);
                }
                if (data.Length > 37)
                {
                    name = Encoding.ASCII.GetString(data, 37, data.Length - 37);
                }
                if (serverListWindow != null)
                {
                    serverListWindow.ReceiveIPAddress(name, ipAddress, portA, portB, portC);
                }
            }
            else
            {
                if ((data.Length >= 4) && (data[0] == 0x0F) && (data[1] == 0xA7) && (data[2] == 0x00) && (data[3] == 0x00))
                {
                    string ipAddress = "";

                    int boardIndex = 0;
                    int byte1 = -1;
                    int byte2 = 0;
                    int byte3 = 0;

                    if (data.Length > 7)
                    {
                        ipAddress = string.Format("{0}.{1}.{2}.{3}", data[4], data[5], data[6], data[7]);
                    }
                    if (data.Length > 8)
                    {
                        boardIndex = data[8];
                    }
                    if (data.Length > 9)
                    {
                        byte1 = data[9];
                    }
                    if (data.Length > 10)
                    {
                        byte2 = data[10];
                    }
                    if (data.Length > 11)
                    {
                        byte3 = data[11];
                    }


                    if (firmwareUpdateStatusWindow != null)
                    {
                        firmwareUpdateStatusWindow.ReceiveStatusInfo(ipAddress, boardIndex, byte1, byte2, byte3);
                    }
                }
            }
        }
        /// <summary>
        /// One device record from ReceiveDeviceInfo, with every field already converted to text.
        /// </summary>
        public class DeviceInfo
        {
            public string Version { get; set; }
            public string Flags { get; set; }
            public string IP { get; set; }
            public string Netmask { get; set; }
            public string Gateway { get; set; }
            public string Mac { get; set; }
            public string PortA { get; set; }
            public string PortB { get; set; }
            public string PortC { get; set; }
            public string Name { get; set; }

            public DeviceInfo() { }

        }

        /// <summary>
        /// Reads one record of 26 fixed bytes plus the name: 4 IPv4, 4 mask, 4 gateway, 6 MAC,
        /// three 2-byte big-endian ports, a 2-byte big-endian name length, then that many UTF-8
        /// bytes.
        /// </summary>
        public static DeviceInfo ReceiveDeviceInfo(TcpClient client)
        {
            using (var stream = client.GetStream())
            using (var br = new BinaryReader(stream))
            {
                var info = new DeviceInfo();

                // IPv4
                info.IP = new IPAddress(br.ReadBytes(4)).ToString();

                // Netmask
                info.Netmask = new IPAddress(br.ReadBytes(4)).ToString();

                // Gateway
                info.Gateway = new IPAddress(br.ReadBytes(4)).ToString();

                // MAC
                var macBytes = br.ReadBytes(6);
                info.Mac = BitConverter.ToString(macBytes); // e.g. "00-11-22-..."

                // PortA / PortB / PortC (network byte order)
                info.PortA = ReadUInt16BE(br).ToString();
                // Bytes 0x1F 0x90 give 8080.
                info.PortB = ReadUInt16BE(br).ToString();
                info.PortC = ReadUInt16BE(br).ToString();

                // Name length + Name
                ushort nameLen = ReadUInt16BE(br);
                // ReadBytes returns fewer bytes if the connection ends early, so a short name is
                // decoded from whatever arrived instead of failing.
                var nameBytes = br.ReadBytes(nameLen);
                info.Name = Encoding.UTF8.GetString(nameBytes);

                return info;
            }
        }

        /// <summary>
        /// Reads an 8-byte record: 4 IPv4, then one byte each for board index, message type, byte1
        /// and byte2. If the record is cut short, ReadBytes(1) comes back empty and ElementAt
        /// throws, so the caller's loop drops that client.
        /// </summary>
        public static FirmwareStatusInfo ReceiveFirmwareStatusInfo(TcpClient client)
        {
            using (var stream = client.GetStream())
            using (var br = new BinaryReader(stream))
            {
                var info = new FirmwareStatusInfo();

                // IPv4
                info.IP = new IPAddress(br.ReadBytes(4)).ToString();

                // Board index
                info.boardIndex = br.ReadBytes(1).ElementAt(0);

                // Message type
                info.msgType = br.ReadBytes(1).ElementAt(0);

                info.byte1 = br.ReadBytes(1).ElementAt(0);

                info.byte2 = br.ReadBytes(1).ElementAt(0);

                return info;
            }
        }

        // Helper to read 2 bytes in network byte order (big-endian)
        static ushort ReadUInt16BE(BinaryReader br)
        {
            // Reversing on little-endian hosts makes the first byte read the high byte, so 0x01
            // 0x02 gives 258 on any host; fewer than two bytes makes ToUInt16 throw.
            var bytes = br.ReadBytes(2);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return BitConverter.ToUInt16(bytes, 0);
        }


        public class FirmwareStatusInfo
        {
            public string IP { get; set; }
            public int boardIndex { get; set; }
            public string Status { get; set; }
            public int msgType { get; set; }
            public int byte1 { get; set; }
            public int byte2 { get; set; }
            public FirmwareStatusInfo() { }

        }
    }
}
