/*
 * Runs a remote system over three TCP connections to one IP address: a main command port, an Eye
 * port and a Spec port. Each port has its own transmit queue, received queue, output and input
 * threads, reply-timeout timer, reconnect timer and heartbeat timer. An output thread sends one
 * RemoteCommand at a time and blocks on a ManualResetEvent until the receive callback matches an
 * ACK or NAK reply to it, or the timeout timer marks it TIMEDOUT. Receive callbacks cut the byte
 * stream into STX...CR frames, parse them into RemoteCommand objects and queue them, and input
 * threads hand each one to the Channel whose designator matches. Any socket error clears that
 * port's transmit queue, closes its socket, raises a status event if the status changed and
 * retries after one second, until Shutdown sets the kill flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;


namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Members used here but not declared, such as myChannels, myTransmitCmdQueue,
    /// CurrentChannelCmd, ReConnectTmr, KillInputThread and the main connection events, come from
    /// SystemController and back the main port. The Eye, Spec and AGC members declared below repeat
    /// that machinery for the other ports.
    /// </summary>
    public class RemoteSystemController : SystemController
    {
        //Socket for Communications with Remote System
        private Socket mySocket;
        /// <summary>
        /// Eye socket. ConnectToSystemEye replaces it on every attempt, and each Eye failure path
        /// closes it and sets it to null, so code that reads it must allow for null.
        /// </summary>
        private Socket mySocketEye;
        /// <summary>
        /// Spec socket. ConnectToSystemSpec replaces it on every attempt, and each Spec failure
        /// path closes it and sets it to null.
        /// </summary>
        private Socket mySocketSpec;

        //IPAddress and Port Strings are needed in order for channels to access
        private String ipAddress;
        /// <summary>
        /// The port strings are kept as given so the PortName properties can echo them; only the
        /// parsed integers go into the endpoints.
        /// </summary>
        private String ipPort;
        private String ipEyePort;
        private String ipSpecPort;

        //IPEndPoint variables are the ipAddress and port number pairs
        private IPEndPoint ipEndPt;
        /// <summary>
        /// The Eye and Spec endpoints reuse the main IP address and differ only in port.
        /// </summary>
        private IPEndPoint ipEndPtEye;
        private IPEndPoint ipEndPtSpec;

        /// <summary>
        /// Set by StopCommandOutputEye. CommandOutputEye checks it once per loop, so it only takes
        /// effect after the current Dequeue or WaitOne returns.
        /// </summary>
        internal bool KillOutputThreadEye;
        /// <summary>
        /// Set by StopCommandInputEye. Besides ending CommandInputEye, it stops
        /// ReConnectTmrHandlerEye from starting another connect after Shutdown.
        /// </summary>
        internal bool KillInputThreadEye;
        /// <summary>
        /// Commands waiting to go out on the Eye socket, including the Eye heartbeat.
        /// CommandOutputEye takes them one at a time, and every Eye failure path clears the queue,
        /// so unsent commands are lost on disconnect.
        /// </summary>
        internal BlockingQueue<ChannelCommand> myTransmitCmdQueueEye;
        /// <summary>
        /// Filled with parsed Eye frames and with commands that TimeOutTmrHandlerEye marked
        /// TIMEDOUT; CommandInputEye consumes it.
        /// </summary>
        internal BlockingQueue<ChannelCommand> myReceivedCmdQueueEye;
        /// <summary>
        /// Bytes of the Eye frame in progress, stored after its STX. It is a field so that a frame
        /// split over several receives is reassembled by later callbacks, and it is cleared at each
        /// STX.
        /// </summary>
        internal List<byte> myDataRcvdEye = new List<byte>();
        /// <summary>
        /// True from an Eye STX until the CR that ends the frame; a CR completes a frame only while
        /// this is set.
        /// </summary>
        internal bool boolRECEIVINGeye;
        /// <summary>
        /// Eye connection state. The connect, receive and send failure paths and CloseSystem raise
        /// SystemConnectionUpdateEye only when this value actually changes.
        /// </summary>
        internal SystemStatus mySystemStatusEye = SystemStatus.NOT_CONNECTED;
        /// <summary>
        /// The Eye command most recently dequeued by CommandOutputEye. The receive callback and
        /// TimeOutTmrHandlerEye lock on this object and check for SENT status to decide whether a
        /// reply or a timeout completes it.
        /// </summary>
        internal ChannelCommand CurrentChannelCmdEye;
        internal ChannelCommand PreviousChannelCmdEye;
        /// <summary>
        /// One-shot reply timer, armed with the command's TimeOut for each Eye command and disarmed
        /// when a matching ACK or NAK arrives. Its state object is OutputThreadSignalEye, which the
        /// handler sets.
        /// </summary>
        internal System.Threading.Timer TimeOutTmrEye;
        /// <summary>
        /// Manual-reset handshake event. It is reset before each Eye send and waited on by
        /// CommandOutputEye, and it is set by a matching reply, by the timeout handler or by
        /// Shutdown.
        /// </summary>
        internal ManualResetEvent OutputThreadSignalEye;
        /// <summary>
        /// Incremented for each command added to the Eye transmit queue and decremented for each
        /// one taken from the Eye received queue.
        /// </summary>
        internal int CmdCounterEye;
        public System.Diagnostics.Stopwatch myStopWatchEye;
        /// <summary>
        /// One-shot timer that calls ConnectToSystemEye one second after an Eye failure, unless
        /// KillInputThreadEye is set.
        /// </summary>
        private System.Threading.Timer ReConnectTmrEye;
        /// <summary>
        /// Thread that drains myReceivedCmdQueueAGC. It is started in the constructor together with
        /// the main threads.
        /// </summary>
        internal Thread CommandInputThreadAGC;
        internal bool KillInputThreadAGC;
        /// <summary>
        /// Holds main-port commands whose Cmd is LAGC. EnqueueReceivedCmd diverts them here so they
        /// are processed apart from the main received queue.
        /// </summary>
        internal BlockingQueue<ChannelCommand> myReceivedCmdQueueAGC;

        /// <summary>
        /// Spec counterpart of KillOutputThreadEye, set by StopCommandOutputSpec.
        /// </summary>
        internal bool KillOutputThreadSpec;
        /// <summary>
        /// Set by StopCommandInputSpec; it also stops ReConnectTmrHandlerSpec from reconnecting.
        /// </summary>
        internal bool KillInputThreadSpec;
        /// <summary>
        /// Commands waiting to go out on the Spec socket. CommandOutputSpec takes them one at a
        /// time, and every Spec failure path clears the queue.
        /// </summary>
        internal BlockingQueue<ChannelCommand> myTransmitCmdQueueSpec;
        /// <summary>
        /// Filled with parsed Spec frames and Spec timeouts, and consumed by CommandInputSpec. Raw
        /// spectral payloads bypass it.
        /// </summary>
        internal BlockingQueue<ChannelCommand> myReceivedCmdQueueSpec;
        /// <summary>
        /// Bytes of the Spec frame in progress, including the binary payload of a raw frame. The
        /// raw path later copies everything after the first 15 stored bytes out of it.
        /// </summary>
        internal List<byte> myDataRcvdSpec = new List<byte>();
        /// <summary>
        /// True from a Spec STX until the frame ends, either at a CR or when a raw payload is
        /// delivered.
        /// </summary>
        internal bool boolRECEIVINGspec;
        /// <summary>
        /// Spec connection state; Spec events are raised only when this value changes.
        /// </summary>
        internal SystemStatus mySystemStatusSpec = SystemStatus.NOT_CONNECTED;
        /// <summary>
        /// Spec command most recently dequeued for sending. The Spec receive callback and
        /// TimeOutTmrHandlerSpec lock on it.
        /// </summary>
        internal ChannelCommand CurrentChannelCmdSpec;
        internal ChannelCommand PreviousChannelCmdSpec;
        /// <summary>
        /// One-shot Spec reply timer, armed for each Spec command before it is sent.
        /// </summary>
        internal System.Threading.Timer TimeOutTmrSpec;
        /// <summary>
        /// Handshake event that CommandOutputSpec waits on after each command.
        /// </summary>
        internal ManualResetEvent OutputThreadSignalSpec;
        /// <summary>
        /// Incremented for each Spec command enqueued for sending and decremented for each one
        /// taken from the Spec received queue.
        /// </summary>
        internal int CmdCounterSpec;
        public System.Diagnostics.Stopwatch myStopWatchSpec;
        /// <summary>
        /// Retries ConnectToSystemSpec one second after a Spec failure, unless KillInputThreadSpec
        /// is set.
        /// </summary>
        private System.Threading.Timer ReConnectTmrSpec;
        /// <summary>
        /// Eye heartbeat timer. OnConnectEye arms it for 30 s and its handler re-arms it every 30
        /// s.
        /// </summary>
        private System.Threading.Timer CheckConnnectionTmrEye;
        /// <summary>
        /// Spec heartbeat timer. Once started, its handler re-arms it every 10 s, and every Spec
        /// failure path disarms it.
        /// </summary>
        private System.Threading.Timer CheckConnnectionTmrSpec;

        /// <summary>
        /// Main heartbeat timer. OnConnect arms it for 30 s, its handler then re-arms it every 10
        /// s, and every main teardown path and Shutdown disarm it.
        /// </summary>
        private System.Threading.Timer CheckConnnectionTmr;
        /// <summary>
        /// Declared volatile because callers write it while the output thread and the heartbeat
        /// timer thread read it without a lock.
        /// </summary>
        private volatile bool holdOutputQueue;
        /// <summary>
        /// Set by the heartbeat timer while output is held, so that CommandOutput sends exactly one
        /// SYSID on its next pass. It is cleared when that SYSID is built or when the hold is
        /// lifted.
        /// </summary>
        private volatile bool heartbeatPending;

        /// <summary>
        /// While true, CommandOutput takes nothing from the transmit queue and sends only a
        /// heartbeat SYSID if one fell due, so queued commands keep their order and wait.
        /// </summary>
        public bool HoldOutputQueue
        {
            get { return holdOutputQueue; }
            set
            {
                holdOutputQueue = value;
                // Lifting the hold drops any heartbeat that fell due during it, so the queued
                // commands resume without an extra SYSID ahead of them.
                if (!value)
                {
                    heartbeatPending = false;
                }
            }
        }

        /// <summary>
        /// Thread handles are kept so the Start methods can tell whether a thread already exists
        /// and is still alive before creating another.
        /// </summary>
        internal Thread CommandOutputThreadEye;

        internal Thread CommandInputThreadEye;
        internal Thread CommandOutputThreadSpec;

        internal Thread CommandInputThreadSpec;

        public bool boolAGCLogFileOpen;
        /// <summary>
        /// True while the Spec parser is counting down a raw binary payload. While it is set, STX
        /// and CR bytes are stored as data instead of framing the message.
        /// </summary>
        public bool isRawDataSpec = false;
        /// <summary>
        /// True while the Eye parser is inside a raw payload. It is set when the first seven stored
        /// bytes of a frame contain EYEP.
        /// </summary>
        public bool isRawDataEye = false;
        /// <summary>
        /// Raw bytes still expected on Spec. It is parsed from the header when raw mode starts,
        /// decremented for each stored payload byte, and set to -1 at each Spec STX.
        /// </summary>
        public int RawDataCountSpec = -2;
        /// <summary>
        /// Eye raw bytes still to read: 1024 when raw mode starts, decremented for each stored
        /// payload byte, and -2 when no raw payload is active.
        /// </summary>
        public int RawDataCountEye = -2;
        /// <summary>
        /// Number of Spec bytes stored since the last STX, used to inspect the header once 14 bytes
        /// are stored; it is -1 until the first STX.
        /// </summary>
        public int BytesFromStart = -1;

        /// <summary>
        /// Closed by Shutdown if it has been set.
        /// </summary>
        public TextWriter twAGCLog;
        public TextWriter twSYSLog;
        /// <summary>
        /// Guards the creation, assignment, closing and nulling of mySocket across ConnectToSystem,
        /// OnConnect and the main teardown paths. The Eye and Spec sockets are not guarded by it.
        /// </summary>
        private readonly object _lockSocket = new object();
        public readonly object twSYSLogLock = new object();

        /// <summary>
        /// The address is parsed once and paired with each of the three ports. IPAddress.Parse and
        /// Convert.ToInt32 throw on malformed text, a port outside 0-65535 makes IPEndPoint throw,
        /// and the catch rethrows, so bad arguments fail construction. No connection is attempted
        /// here.
        /// </summary>
        public RemoteSystemController(string SystemIdentifier, string Address, string Port, string EyePort, string SpecPort)
        {
            try
            {
                mySystemIdentifier = SystemIdentifier;

                IPAddress myIP = IPAddress.Parse(Address);
                ipAddress = Address;
                int myPort = Convert.ToInt32(Port);
                ipPort = Port;
                ipEndPt = new IPEndPoint(myIP, myPort);
                myPort = Convert.ToInt32(EyePort);
                ipEyePort = EyePort;
                ipEndPtEye = new IPEndPoint(myIP, myPort);
                myPort = Convert.ToInt32(SpecPort);
                ipSpecPort = SpecPort;
                ipEndPtSpec = new IPEndPoint(myIP, myPort);


                // Every timer starts disarmed, with an Infinite due time. Only the connect, send
                // and teardown paths arm them.
                ReConnectTmr = new System.Threading.Timer(new TimerCallback(ReConnectTmrHandler), null, Timeout.Infinite, Timeout.Infinite);
                ReConnectTmrEye = new System.Threading.Timer(new TimerCallback(ReConnectTmrHandlerEye), null, Timeout.Infinite, Timeout.Infinite);
                ReConnectTmrSpec = new System.Threading.Timer(new TimerCallback(ReConnectTmrHandlerSpec), null, Timeout.Infinite, Timeout.Infinite);
                OutputThreadSignal = new ManualResetEvent(false);
                // The handshake event is passed as the timer state, so TimeOutTmrHandler releases
                // the output thread through its argument.
                TimeOutTmr = new System.Threading.Timer(new TimerCallback(TimeOutTmrHandler), OutputThreadSignal, Timeout.Infinite, Timeout.Infinite);
                OutputThreadSignalEye = new ManualResetEvent(false);
                TimeOutTmrEye = new System.Threading.Timer(new TimerCallback(TimeOutTmrHandlerEye), OutputThreadSignalEye, Timeout.Infinite, Timeout.Infinite);
                OutputThreadSignalSpec = new ManualResetEvent(false);
                TimeOutTmrSpec = new System.Threading.Timer(new TimerCallback(TimeOutTmrHandlerSpec), OutputThreadSignalSpec, Timeout.Infinite, Timeout.Infinite);
                CmdCounter = 0;
                CmdCounterEye = 0;
                CmdCounterSpec = 0;

                // A placeholder command already marked TIMEDOUT becomes the current command for
                // all three ports. The reply and timeout handlers therefore always have an object
                // to lock, and they see no SENT command before anything has been sent. One
                // instance is shared by the three ports.
                RemoteCommand myResetCommand = new RemoteCommand("Z9", "ZZZZ", "0", false);
                myResetCommand.CmdStatus = RemoteCommand.CommandStatus.TIMEDOUT;
                CurrentChannelCmd = new ChannelCommand(null, myResetCommand);
                // The queues are created before their threads start, because the threads begin
                // dequeuing at once.
                myTransmitCmdQueue = new BlockingQueue<ChannelCommand>();
                myReceivedCmdQueue = new BlockingQueue<ChannelCommand>();
                myReceivedCmdQueueAGC = new BlockingQueue<ChannelCommand>();
                // The main input, AGC and output threads run from construction, before any
                // connection exists. While mySocket is null, CommandOutput transmits nothing.
                StartCommandInput();
                StartCommandInputAGC();
                StartCommandOutput();

                CurrentChannelCmdEye = new ChannelCommand(null, myResetCommand);
                myTransmitCmdQueueEye = new BlockingQueue<ChannelCommand>();
                myReceivedCmdQueueEye = new BlockingQueue<ChannelCommand>();
                StartCommandInputEye();
                StartCommandOutputEye();

                // The Spec queues exist from construction, but the Spec threads are started only
                // in OnConnectSpec.
                CurrentChannelCmdSpec = new ChannelCommand(null, myResetCommand);
                myTransmitCmdQueueSpec = new BlockingQueue<ChannelCommand>();
                myReceivedCmdQueueSpec = new BlockingQueue<ChannelCommand>();

                // The heartbeat timers are created disarmed; OnConnect and OnConnectEye arm theirs
                // once a connection succeeds.
                CheckConnnectionTmr = new System.Threading.Timer(new TimerCallback(CheckConnnectionTmrHandler), null, Timeout.Infinite, Timeout.Infinite);
                CheckConnnectionTmrEye = new System.Threading.Timer(new TimerCallback(CheckConnnectionTmrHandlerEye), null, Timeout.Infinite, Timeout.Infinite);
                CheckConnnectionTmrSpec = new System.Threading.Timer(new TimerCallback(CheckConnnectionTmrHandlerSpec), null, Timeout.Infinite, Timeout.Infinite);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Raised on an Eye status change, on whichever thread ran the failing connect, receive or
        /// send path, or on the thread calling CloseSystem.
        /// </summary>
        public event SystemMessageEventHandler SystemConnectionUpdateEye;

        /// <summary>
        /// Subscribers run synchronously, so a slow handler delays the socket callback or output
        /// loop that raised the change.
        /// </summary>
        protected void OnSystemConnectionUpdateEye(SystemMessageEventArgs e)
        {
            if (SystemConnectionUpdateEye != null)
            {
                SystemConnectionUpdateEye(this, e);
            }
        }

        /// <summary>
        /// Raised on a Spec status change, on the thread of the path that changed it.
        /// </summary>
        public event SystemMessageEventHandler SystemConnectionUpdateSpec;

        protected void OnSystemConnectionUpdateSpec(SystemMessageEventArgs e)
        {
            if (SystemConnectionUpdateSpec != null)
            {
                SystemConnectionUpdateSpec(this, e);
            }
        }

        /// <summary>
        /// Formats as address:port with the port string exactly as given. The same text is the
        /// message of main status events and the stem of the queue log file name.
        /// </summary>
        public override string PortName
        {
            get { return ipAddress + ":" + ipPort; }
        }

        /// <summary>
        /// Eye counterpart of PortName, used as the message of Eye status events.
        /// </summary>
        public string PortNameEye
        {
            get { return ipAddress + ":" + ipEyePort; }
        }

        /// <summary>
        /// Spec counterpart of PortName, used as the message of Spec status events.
        /// </summary>
        public string PortNameSpec
        {
            get { return ipAddress + ":" + ipSpecPort; }
        }

        public string SystemIdentifier
        {
            get { return mySystemIdentifier; }
        }

        public string Address
        {
            get { return ipAddress; }
        }

        public string Port
        {
            get { return ipPort; }
        }

        /// <summary>
        /// Commands added to the main transmit queue minus commands taken from the main received
        /// queue. Heartbeats count toward it, and LAGC replies taken by the AGC thread do not
        /// reduce it.
        /// </summary>
        public int CommandCounter
        {
            get { return CmdCounter; }
        }

        /// <summary>
        /// Main heartbeat handler. It queues a SYSID command from channel 0, which must be a
        /// UniversalChannel or the cast throws on the timer thread, and then re-arms itself for 10
        /// s. Because the timer is one-shot and re-armed here, a teardown that disarms it ends the
        /// cycle unless this handler is already running.
        /// </summary>
        private void CheckConnnectionTmrHandler(object stateInfo)
        {
            // An enqueued SYSID would sit behind the held commands, so during a hold only the flag
            // is set and CommandOutput builds the SYSID itself.
            if (holdOutputQueue)
            {
                // Skip enqueuing a new SYSID while the output queue is held; the output loop sends it instead.
                heartbeatPending = true;
            }
            else
            {
                ChannelCommand mySYSIDcmd = new ChannelCommand(myChannels[0], ((UniversalChannel)myChannels[0]).SYSID_Cmd());
                this.AddCmdToOutputQueue(mySYSIDcmd);
            }
            // The timer is re-armed whether or not output is held, so heartbeats fall due every 10
            // s.
            CheckConnnectionTmr.Change(10000, Timeout.Infinite);
        }
        /// <summary>
        /// Eye heartbeat: sends channel 0's SYSID on the Eye port and re-arms for 30 s. It does not
        /// look at the hold flag.
        /// </summary>
        private void CheckConnnectionTmrHandlerEye(object stateInfo)
        {
            ChannelCommand mySYSIDcmd = new ChannelCommand(myChannels[0], ((UniversalChannel)myChannels[0]).SYSID_Cmd());
            this.AddCmdToOutputQueueEye(mySYSIDcmd);
            CheckConnnectionTmrEye.Change(30000, Timeout.Infinite);
        }
        /// <summary>
        /// Spec heartbeat: sends channel 0's SYSID on the Spec port and re-arms for 10 s.
        /// </summary>
        private void CheckConnnectionTmrHandlerSpec(object stateInfo)
        {
            ChannelCommand mySYSIDcmd = new ChannelCommand(myChannels[0], ((UniversalChannel)myChannels[0]).SYSID_Cmd());
            this.AddCmdToOutputQueueSpec(mySYSIDcmd);
            CheckConnnectionTmrSpec.Change(10000, Timeout.Infinite);
        }

        /// <summary>
        /// Starts a non-blocking connect on a new socket, and the result arrives in OnConnect. An
        /// exception thrown here is caught and ignored, and no retry is scheduled from this method;
        /// retries come from the failure paths that arm ReConnectTmr.
        /// </summary>
        public override void ConnectToSystem()
        {
            try
            {
                // Holding the lock means a concurrent teardown cannot close or null mySocket
                // between creating the socket and starting the connect.
                lock (_lockSocket)
                {
                    mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    mySocket.BeginConnect(ipEndPt, new AsyncCallback(OnConnect), mySocket);
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Eye counterpart of ConnectToSystem, without the socket lock. The result arrives in
        /// OnConnectEye.
        /// </summary>
        public void ConnectToSystemEye()
        {
            try
            {
                mySocketEye = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                mySocketEye.BeginConnect(ipEndPtEye, new AsyncCallback(OnConnectEye), mySocketEye);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Spec counterpart of ConnectToSystem, without the socket lock. The result arrives in
        /// OnConnectSpec.
        /// </summary>
        public void ConnectToSystemSpec()
        {
            try
            {
                mySocketSpec = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                mySocketSpec.BeginConnect(ipEndPtSpec, new AsyncCallback(OnConnectSpec), mySocketSpec);
            }
            catch
            {
            }
        }

        /// <summary>
        /// On success it sets the network flag, raises the initial-connection event, runs
        /// DetectChannels, arms the heartbeat for 30 s and arms the first receive, in that order. A
        /// refused or failed connect goes to the SocketException path. An ObjectDisposedException
        /// means the socket was closed while connecting, and nothing is retried.
        /// </summary>
        public void OnConnect(IAsyncResult ar)
        {
            try
            {
                lock (_lockSocket)
                {
                    mySocket = (Socket)ar.AsyncState;
                    // EndConnect throws SocketException when the connection could not be made,
                    // which sends control to the retry path below.
                    mySocket.EndConnect(ar);
                }
                boolNetworkConnected = true;
                OnInitialSystemConnectionStarted(new SystemMessageEventArgs(this, "Initially Connected To System, Updating Channels"));
                DetectChannels();
                CheckConnnectionTmr.Change(30000, Timeout.Infinite);
                WaitForData(new SystemSocketPacket(mySocket));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
                // Main-port failure handling: flags down, heartbeat off, unsent commands
                // discarded, socket closed and nulled under the lock, a status event only on a
                // real change, then a retry in one second.
                boolNetworkConnected = false;
                boolSystemConnected = false;
                CheckConnnectionTmr.Change(-1, -1);

                if (myTransmitCmdQueue != null)
                    myTransmitCmdQueue.Clear();

                lock (_lockSocket)
                {
                    if (mySocket != null)
                    {
                        mySocket.Close();
                        mySocket = null;
                    }

                    if (mySystemStatus != SystemStatus.NOT_CONNECTED)
                    {
                        mySystemStatus = SystemStatus.NOT_CONNECTED;
                        OnSystemConnectionUpdate(new SystemMessageEventArgs(this, this.PortName));
                    }

                    // One-shot retry. ReConnectTmrHandler calls ConnectToSystem again unless
                    // KillInputThread is set, so a host that stays down is tried once a second.
                    ReConnectTmr.Change(1000, Timeout.Infinite);
                }
            }
        }
        /// <summary>
        /// Completes an Eye connect. This method sets the Eye status to CONNECTED and raises the
        /// Eye event itself, then arms the 30 s Eye heartbeat and the first Eye receive. A failure
        /// tears the Eye socket down and retries in one second.
        /// </summary>
        public void OnConnectEye(IAsyncResult ar)
        {
            try
            {
                mySocketEye = (Socket)ar.AsyncState;
                mySocketEye.EndConnect(ar);
                this.mySystemStatusEye = SystemStatus.CONNECTED;
                OnSystemConnectionUpdateEye(new SystemMessageEventArgs(this, PortNameEye));
                // The first heartbeat falls 30 s after connecting; the handler keeps that interval
                // afterwards.
                CheckConnnectionTmrEye.Change(30000, Timeout.Infinite);
                WaitForDataEye(new SystemSocketPacket(mySocketEye));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException SE)
            {
                CheckConnnectionTmrEye.Change(-1, -1);

                if (myTransmitCmdQueueEye != null)
                    myTransmitCmdQueueEye.Clear();
                if (mySocketEye != null)
                {
                    mySocketEye.Close();
                    mySocketEye = null;
                }
                if (this.mySystemStatusEye != SystemStatus.NOT_CONNECTED)
                {
                    this.mySystemStatusEye = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdateEye(new SystemMessageEventArgs(this, this.PortNameEye));
                }
                ReConnectTmrEye.Change(1000, Timeout.Infinite);
            }
        }
        /// <summary>
        /// Completes a Spec connect and starts the Spec input and output threads before the first
        /// receive. The Start methods create a thread only when none exists or the last one has
        /// ended, so reconnects do not add threads. The Spec heartbeat timer is not armed on this
        /// path.
        /// </summary>
        public void OnConnectSpec(IAsyncResult ar)
        {
            try
            {
                mySocketSpec = (Socket)ar.AsyncState;
                mySocketSpec.EndConnect(ar);
                this.mySystemStatusSpec = SystemStatus.CONNECTED;
                OnSystemConnectionUpdateSpec(new SystemMessageEventArgs(this, PortNameSpec));
                StartCommandInputSpec();
                StartCommandOutputSpec();
                WaitForDataSpec(new SystemSocketPacket(mySocketSpec));

            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException SE)
            {
                // Spec failure handling: heartbeat off, unsent Spec commands discarded, socket
                // closed, an event on a real change, and a retry in one second.
                CheckConnnectionTmrSpec.Change(-1, -1);

                if (myTransmitCmdQueueSpec != null)
                    myTransmitCmdQueueSpec.Clear();
                if (mySocketSpec != null)
                {
                    mySocketSpec.Close();
                    mySocketSpec = null;
                }
                if (this.mySystemStatusSpec != SystemStatus.NOT_CONNECTED)
                {
                    this.mySystemStatusSpec = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdateSpec(new SystemMessageEventArgs(this, this.PortNameSpec));
                }
                ReConnectTmrSpec.Change(1000, Timeout.Infinite);
            }

        }

        /// <summary>
        /// Arms one asynchronous receive into the packet's buffer. OnDataReceived calls this again
        /// after processing each chunk, so one receive at a time is outstanding on the main socket.
        /// A SocketException from BeginReceive runs the usual teardown and reconnect.
        /// </summary>
        public void WaitForData(SystemSocketPacket SocPacket)
        {
            try
            {
                mySocket.BeginReceive(SocPacket.dataBuffer, 0, SystemSocketPacket.BufferSize, SocketFlags.None, new AsyncCallback(OnDataReceived), SocPacket);
            }
            catch (SocketException)
            {
                boolNetworkConnected = false;
                boolSystemConnected = false;
                CheckConnnectionTmr.Change(-1, -1);

                if (myTransmitCmdQueue != null)
                    myTransmitCmdQueue.Clear();

                lock (_lockSocket)
                {
                    if (mySocket != null)
                    {
                        mySocket.Close();
                        mySocket = null;
                    }
                    if (mySystemStatus != SystemStatus.NOT_CONNECTED)
                    {
                        mySystemStatus = SystemStatus.NOT_CONNECTED;
                        OnSystemConnectionUpdate(new SystemMessageEventArgs(this, this.PortName));
                    }
                    ReConnectTmr.Change(1000, Timeout.Infinite);
                }
            }
        }
        /// <summary>
        /// Eye counterpart of WaitForData, re-armed by OnDataReceivedEye after each chunk.
        /// </summary>
        public void WaitForDataEye(SystemSocketPacket SocPacket)
        {
            try
            {
                mySocketEye.BeginReceive(SocPacket.dataBuffer, 0, SystemSocketPacket.BufferSize, SocketFlags.None, new AsyncCallback(OnDataReceivedEye), SocPacket);
            }
            catch (SocketException)
            {
                CheckConnnectionTmrEye.Change(-1, -1);

                if (myTransmitCmdQueueEye != null)
                    myTransmitCmdQueueEye.Clear();
                if (mySocketEye != null)
                {
                    mySocketEye.Close();
                    mySocketEye = null;
                }
                if (this.mySystemStatusEye != SystemStatus.NOT_CONNECTED)
                {
                    this.mySystemStatusEye = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdateEye(new SystemMessageEventArgs(this, this.PortNameEye));
                }
                ReConnectTmrEye.Change(1000, Timeout.Infinite);
            }
        }
        /// <summary>
        /// Spec counterpart of WaitForData, re-armed by OnDataReceivedSpec after each chunk.
        /// </summary>
        public void WaitForDataSpec(SystemSocketPacket SocPacket)
        {
            try
            {
                mySocketSpec.BeginReceive(SocPacket.dataBuffer, 0, SystemSocketPacket.BufferSize, SocketFlags.None, new AsyncCallback(OnDataReceivedSpec), SocPacket);
            }
            catch (SocketException)
            {
                CheckConnnectionTmrSpec.Change(-1, -1);

                if (myTransmitCmdQueueSpec != null)
                    myTransmitCmdQueueSpec.Clear();
                if (mySocketSpec != null)
                {
                    mySocketSpec.Close();
                    mySocketSpec = null;
                }
                if (this.mySystemStatusSpec != SystemStatus.NOT_CONNECTED)
                {
                    this.mySystemStatusSpec = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdateSpec(new SystemMessageEventArgs(this, this.PortNameSpec));
                }
                ReConnectTmrSpec.Change(1000, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Parses the received chunk as STX...CR frames of the form designator:parameter:data or
        /// designator:parameter?. Each complete frame becomes a RemoteCommand that either completes
        /// the pending CurrentChannelCmd or is queued as unsolicited. Parser state lives in fields,
        /// so a frame split across receives is finished by a later call, while the string locals
        /// are rebuilt from the stored bytes at each CR.
        /// </summary>
        public void OnDataReceived(IAsyncResult asyn)
        {
            String myCommand = "";
            String myDesignator = "";
            String myParameter = "";
            String myData = "";
            // The same SystemSocketPacket and its buffer are reused for every receive on this
            // connection.
            SystemSocketPacket theSockId = (SystemSocketPacket)asyn.AsyncState;
            try
            {
                // The loop below walks the buffer but stops after this many bytes, so bytes left
                // in the buffer from an earlier, longer receive are never parsed. For example, a
                // 5-byte receive processes buffer[0] to buffer[4] and then breaks.
                int bytesLeft = theSockId.workingSocket.EndReceive(asyn);
                // A zero-byte read means the peer closed the connection. It is turned into a
                // SocketException so the normal teardown and reconnect run.
                if (bytesLeft == 0) // the remote system closed the connection
                    throw new SocketException((int)SocketError.ConnectionReset);
                if (bytesLeft > 0)
                {
                    foreach (byte theByte in theSockId.dataBuffer)
                    {
                        // STX restarts the frame and discards any partial bytes, so a frame cut
                        // off before its CR is dropped when the next one starts.
                        if (theByte == 0x02)// 0x02 is STX which signal Start
                        {
                            myDataRcvd.Clear();
                            myCommand = "";
                            myDesignator = "";
                            myParameter = "";
                            myData = "";
                            boolRECEIVING = true;
                        }
                        else if (theByte == 0x0D && boolRECEIVING) // 0x0D is CR which denotes End
                        {
                            boolRECEIVING = false;
                            // Each byte becomes the char with the same code, so bytes 0-255 map
                            // one to one into the string.
                            foreach (byte b in myDataRcvd)
                            {
                                myCommand = myCommand + (Convert.ToChar(b));
                            }
                            RemoteCommand Cmd;
                            // Splitting into at most three parts keeps any further colons inside
                            // the data part. For example, "D1:P1:a:b" followed by ACK gives "D1",
                            // "P1" and "a:b" with the ACK still at the end.
                            string[] cmdParse = myCommand.Split(':'.ToString().ToCharArray(), 3);
                            // A query has exactly two parts. "D1:P1?" leaves an empty tail after
                            // the ? and becomes RECEIVED; "D1:P1?" followed by NAK becomes a
                            // NACKED GET; any other tail is a COMMERROR. A ? inside a three-part
                            // frame does not make it a query here; such a frame falls to the next
                            // branch.
                            if (myCommand.Contains("?") && cmdParse.Length == 2)
                            {
                                myDesignator = cmdParse[0];
                                string[] parseparm = cmdParse[1].Split(new char[] { '?' });
                                myParameter = parseparm[0];
                                // The split has fewer than two pieces only when the second part
                                // holds no ?, meaning the ? was in the designator.
                                if (parseparm.Length < 2)
                                {
                                    Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                }
                                else if (parseparm[1].Length > 0)
                                {
                                    if (parseparm[1] == '\x15'.ToString())
                                    {
                                       
                                        Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.GET, true);
                                        Cmd.CmdStatus = RemoteCommand.CommandStatus.NACKED;
                                        Cmd.Designator = myDesignator;
                                        Cmd.Cmd = myParameter;
                                        Cmd.RcvdResponse = myCommand;
                                       
                                    }
                                    else
                                    {
                                        Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                        Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                    }
                                }
                                else
                                {
                                    Cmd = new RemoteCommand(myDesignator, myParameter, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.RECEIVED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                }
                            }
                            else if (cmdParse.Length >= 3)
                            {
                                myDesignator = cmdParse[0];
                                myParameter = cmdParse[1];
                                int count = 0;
                                foreach (string cmdPart in cmdParse)
                                {
                                    count++;
                                    if (count >= 3)
                                    {
                                        if (count < cmdParse.Count())
                                        {
                                            myData = myData + cmdPart + ":";
                                        }
                                        else
                                        {
                                            myData = myData + cmdPart;
                                        }
                                    }
                                }
                                // The last character decides the outcome. ACK is stripped and the
                                // command is marked ACKED, NAK is stripped and it is marked
                                // NACKED, and anything else is reported data marked RECEIVED with
                                // Data and RcvdData set. All three are built as SET. For example,
                                // "D1:P1:42" followed by ACK gives an ACKED command with RcvdData
                                // "42".
                                if (myData.Length > 0 && myData.Substring(myData.Length - 1) == '\x06'.ToString())
                                { //ACK=0x06 indicates a successful set command
                                    myData = myData.Substring(0, myData.Length - 1);
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.ACKED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }
                                else if (myData.Length > 0 && myData.Substring(myData.Length - 1) == '\x15'.ToString())
                                { //NAK=0x15 indicates a failed set command
                                    myData = myData.Substring(0, myData.Length - 1);
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.NACKED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }
                                else
                                { //this should be a requested status therefore a RECEIVED command
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.RECEIVED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.Data = myData;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }

                            }
                            else
                            {
                                // A frame with no colon, or with a ? but more than two parts,
                                // becomes a COMMERROR whose fields are usually empty.
                                Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                            }
                            // A reply completes the pending command only when that command is
                            // SENT, the reply is ACKED or NACKED, designator and Cmd both match,
                            // and, for a SET, the echoed data equals the sent Data. Every other
                            // frame is queued with a null channel, and the input thread then finds
                            // its channel by designator.
                            if (CurrentChannelCmd != null) //it is filled with a RemoteCommand
                            {
                                // This is the same lock TimeOutTmrHandler takes, so a reply and a
                                // timeout cannot both complete the command: whichever runs first
                                // moves the status off SENT.
                                lock (CurrentChannelCmd)
                                {
                                    if (CurrentChannelCmd != null)
                                    {
                                        RemoteCommand CurrentRemoteCommand = (RemoteCommand)CurrentChannelCmd.Command;
                                        if (CurrentRemoteCommand.CmdStatus == RemoteCommand.CommandStatus.SENT)
                                        {
                                            if (Cmd.CmdStatus == RemoteCommand.CommandStatus.ACKED || Cmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                                            {
                                                if (Cmd.Designator == CurrentRemoteCommand.Designator && Cmd.Cmd == CurrentRemoteCommand.Cmd)
                                                { //comes back is same as out
                                                    // For example, if a SET of D1:P1 with Data "42" is
                                                    // pending, "D1:P1:42" with ACK completes it.
                                                    // "D1:P1:41" with ACK is queued as unsolicited, and
                                                    // the sender keeps waiting for another reply or the
                                                    // timeout.
                                                    if (CurrentRemoteCommand.CmdType == RemoteCommand.CommandType.SET)
                                                    {//one more check the return data has to be same as the sent data
                                                        if (Cmd.RcvdData == CurrentRemoteCommand.Data)
                                                        {
                                                            // The timer is stopped first; if it had already
                                                            // fired, its handler waits on this lock and then
                                                            // finds the status no longer SENT. The reply's
                                                            // outcome is copied onto the original command so its
                                                            // own channel sees the result, and the command is
                                                            // queued before the output thread is released.
                                                            TimeOutTmr.Change(Timeout.Infinite, Timeout.Infinite);
                                                            CurrentChannelCmd.CmdRx_Time = DateTime.Now;
                                                            CurrentRemoteCommand.CmdStatus = Cmd.CmdStatus;
                                                            CurrentRemoteCommand.RcvdResponse = Cmd.RcvdResponse;
                                                            CurrentRemoteCommand.RcvdData = Cmd.RcvdData;
                                                            EnqueueReceivedCmd(CurrentChannelCmd);
                                                            OutputThreadSignal.Set();
                                                        }
                                                        else
                                                        {
                                                            EnqueueReceivedCmd(new ChannelCommand(null, Cmd));
                                                        }
                                                    }
                                                    else if (CurrentRemoteCommand.CmdType == RemoteCommand.CommandType.GET)
                                                    {
                                                        TimeOutTmr.Change(Timeout.Infinite, Timeout.Infinite);
                                                        CurrentChannelCmd.CmdRx_Time = DateTime.Now;
                                                        CurrentRemoteCommand.CmdStatus = Cmd.CmdStatus;
                                                        CurrentRemoteCommand.RcvdResponse = Cmd.RcvdResponse;
                                                        CurrentRemoteCommand.RcvdData = Cmd.RcvdData;
                                                        EnqueueReceivedCmd(CurrentChannelCmd);
                                                        OutputThreadSignal.Set();
                                                    }
                                                }
                                                else
                                                {
                                                    EnqueueReceivedCmd(new ChannelCommand(null, Cmd));
                                                }
                                            }
                                            else
                                            { //The command received back from remote system is of received status
                                                // RECEIVED frames, such as the answer to a query,
                                                // never complete the pending command, even when
                                                // designator and Cmd match. They are delivered on
                                                // their own, and the sender waits for an ACK, a NAK
                                                // or the timeout.
                                                EnqueueReceivedCmd(new ChannelCommand(null, Cmd));
                                            }
                                        }
                                        else
                                        { //no sent command pending 
                                            EnqueueReceivedCmd(new ChannelCommand(null, Cmd));
                                        }

                                    }
                                    else
                                    { //no sent command pending 
                                        EnqueueReceivedCmd(new ChannelCommand(null, Cmd));
                                    }
                                } //end lock on CurrentChannelCmd
                            }
                        }
                        else if (boolRECEIVING)
                        { //must be part of the command so add it to the data received
                            // Bytes outside a frame are ignored, and bytes inside one are buffered
                            // until its CR.
                            myDataRcvd.Add(theByte);
                        }
                        bytesLeft--; //decrement count of bytes
                        if (bytesLeft == 0)
                            break;
                    }
                }
                // The next receive is armed only after the whole chunk is parsed, so chunks are
                // handled in order, one callback at a time.
                WaitForData(theSockId);
            }
            catch (ObjectDisposedException)
            {
                // The socket was disposed while the receive was pending; don't re-arm the receive.
                return;
            }
            catch (SocketException)
            {
                // Unlike the other teardown paths, this one also sets OutputThreadSignal, so an
                // output thread waiting for a reply on the dead connection resumes at once instead
                // of waiting out the timeout.
                boolNetworkConnected = false;
                boolSystemConnected = false;
                CheckConnnectionTmr.Change(-1, -1);

                if (myTransmitCmdQueue != null)
                    myTransmitCmdQueue.Clear();

                OutputThreadSignal.Set();
                lock (_lockSocket)
                {
                    if (mySocket != null)
                    {
                        mySocket.Close();
                        mySocket = null;
                    }

                    if (mySystemStatus != SystemStatus.NOT_CONNECTED)
                    {
                        mySystemStatus = SystemStatus.NOT_CONNECTED;
                        OnSystemConnectionUpdate(new SystemMessageEventArgs(this, this.PortName));
                    }
                }
                if (mySystemStatus != SystemStatus.NOT_CONNECTED)
                {
                    mySystemStatus = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdate(new SystemMessageEventArgs(this, this.PortName));
                }
                // Raised on every receive failure, even when the status was already NOT_CONNECTED.
                OnInitialSystemConnectionDisconnected(new SystemMessageEventArgs(this, "Initial Connection To System Lost"));
                ReConnectTmr.Change(1000, Timeout.Infinite);
            }
        }
        /// <summary>
        /// Uses the same framing and reply matching as OnDataReceived, plus a raw mode. When the
        /// first seven stored bytes of a frame contain EYEP, one more byte and then exactly 1024
        /// counted bytes are stored, and STX and CR inside them are data. Every result goes to the
        /// Eye received queue; there is no LAGC routing here.
        /// </summary>
        public void OnDataReceivedEye(IAsyncResult asyn)
        {
            String myCommand = "";
            String myDesignator = "";
            String myParameter = "";
            String myData = "";


            SystemSocketPacket theSockId = (SystemSocketPacket)asyn.AsyncState;
            try
            {
                int bytesLeft = theSockId.workingSocket.EndReceive(asyn);
                if (bytesLeft == 0) // the remote system closed the connection
                    throw new SocketException((int)SocketError.ConnectionReset);
                if (bytesLeft > 0)
                {
                    foreach (byte theByte in theSockId.dataBuffer)
                    {
                        // Once the raw count has reached zero, any byte other than CR ends raw
                        // mode. The frame then ends at a later ordinary CR and is parsed as text.
                        if(theByte != 0x0D)
                        {
                            if(isRawDataEye && RawDataCountEye == 0)
                            {
                                isRawDataEye = false;
                            }
                        }

                        // STX starts a new frame unless raw bytes are still owed, so an 0x02
                        // inside the payload is stored as data.
                        if (theByte == 0x02 && !(isRawDataEye && RawDataCountEye > 0))// 0x02 is STX which signal Start, except inside the 1024 raw bytes
                        {
                            isRawDataEye = false;
                            RawDataCountEye = -2;
                            myDataRcvdEye.Clear();
                            myCommand = "";
                            boolRECEIVINGeye = true;

                        }
                        else if(myDataRcvdEye.Count() == 7 && isRawDataEye == false && theByte != 0x0D)
                        {
                            string g = "";
                            foreach (byte b in myDataRcvdEye)
                            {
                                g = g + (Convert.ToChar(b));
                            }
                            if(g.Contains("EYEP"))
                            {
                                isRawDataEye = true;
                                RawDataCountEye = 1024;
                            }
                            else
                            {
                                isRawDataEye = false;
                            }
                            myDataRcvdEye.Add(theByte);
                        }
                        else if (theByte == 0x0D && boolRECEIVINGeye && (!isRawDataEye || RawDataCountEye == 0)) // 0x0D is CR which denotes End
                        {
                            boolRECEIVINGeye = false;
                            foreach (byte b in myDataRcvdEye)
                            {
                                myCommand = myCommand + (Convert.ToChar(b));
                            }
                            RemoteCommand Cmd;
                            string[] cmdParse = myCommand.Split(':'.ToString().ToCharArray(), 3);
                            // Unlike OnDataReceived, a frame with a ? that is not two-part is a
                            // COMMERROR here. Raw frames skip this branch whatever bytes they
                            // contain.
                            if (myCommand.Contains("?") && isRawDataEye == false)
                            {
                                if (cmdParse.Length == 2)
                                {
                                    myDesignator = cmdParse[0];
                                    string[] parseparm = cmdParse[1].Split(new char[] { '?' });
                                    myParameter = parseparm[0];
                                    if (parseparm.Length < 2)
                                    {
                                        Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                        Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                    }
                                    else if (parseparm[1].Length > 0)
                                    {
                                        if (parseparm[1] == '\x15'.ToString())
                                        {

                                            Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.GET, true);
                                            Cmd.CmdStatus = RemoteCommand.CommandStatus.NACKED;
                                            Cmd.Designator = myDesignator;
                                            Cmd.Cmd = myParameter;
                                            Cmd.RcvdResponse = myCommand;

                                        }
                                        else
                                        {
                                            Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                            Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                        }
                                    }
                                    else
                                    {
                                        Cmd = new RemoteCommand(myDesignator, myParameter, false);
                                        Cmd.CmdStatus = RemoteCommand.CommandStatus.RECEIVED;
                                        Cmd.Designator = myDesignator;
                                        Cmd.Cmd = myParameter;
                                        Cmd.RcvdResponse = myCommand;
                                    }

                                }
                                else
                                {
                                    Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                }
                            }
                            else if (cmdParse.Length >= 3)
                            {
                                myDesignator = cmdParse[0];
                                myParameter = cmdParse[1];
                                // A finished raw frame holds 8 header bytes plus 1024 counted
                                // bytes, 1032 in all, so the loop copies indices 8 to 1031 as the
                                // data and ignores cmdParse[2].
                                if (isRawDataEye && RawDataCountEye == 0) //get raw data
                                {
                                    myData = "";
                                    for (int i = 8; i < 1032; i++)
                                    {
                                        myData = myData + (Convert.ToChar(myDataRcvdEye[i]));
                                    }
                                    isRawDataEye = false;
                                }
                                else
                                {

                                    // In a non-raw frame the data is the third part of the limited
                                    // split, which keeps any further colons.
                                    myData = cmdParse[2];
                                }

                                if (myData.Length > 0 && myData.Substring(myData.Length - 1) == '\x06'.ToString())
                                { //ACK=0x06 indicates a successful set command
                                    myData = myData.Substring(0, myData.Length - 1);
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.ACKED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }
                                else if (myData.Length > 0 && myData.Substring(myData.Length - 1) == '\x15'.ToString())
                                { //NAK=0x15 indicates a failed set command
                                    myData = myData.Substring(0, myData.Length - 1);
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.NACKED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }
                                else
                                { //this should be a requested status therefore a RECEIVED command
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.RECEIVED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.Data = myData;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }

                            }
                            else
                            {
                                Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                            }
                            // The completion rules are the same as on the main port, and the
                            // results go only to the Eye queue.
                            lock (CurrentChannelCmdEye)
                            {
                                if (CurrentChannelCmdEye != null)
                                {
                                    RemoteCommand CurrentRemoteCommand = (RemoteCommand)CurrentChannelCmdEye.Command;
                                    if (CurrentRemoteCommand.CmdStatus == RemoteCommand.CommandStatus.SENT)
                                    {
                                        if (Cmd.CmdStatus == RemoteCommand.CommandStatus.ACKED || Cmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                                        {
                                            if (Cmd.Designator == CurrentRemoteCommand.Designator && Cmd.Cmd == CurrentRemoteCommand.Cmd)
                                            {
                                                if (CurrentRemoteCommand.CmdType == RemoteCommand.CommandType.SET)
                                                {
                                                    if (Cmd.RcvdData == CurrentRemoteCommand.Data)
                                                    {
                                                        TimeOutTmrEye.Change(Timeout.Infinite, Timeout.Infinite);
                                                        CurrentChannelCmdEye.CmdRx_Time = DateTime.Now;
                                                        CurrentRemoteCommand.CmdStatus = Cmd.CmdStatus;
                                                        CurrentRemoteCommand.RcvdResponse = Cmd.RcvdResponse;
                                                        CurrentRemoteCommand.RcvdData = Cmd.RcvdData;
                                                        myReceivedCmdQueueEye.Enqueue(CurrentChannelCmdEye);
                                                        OutputThreadSignalEye.Set();
                                                    }
                                                    else
                                                    {
                                                        myReceivedCmdQueueEye.Enqueue(new ChannelCommand(null, Cmd));
                                                    }
                                                }
                                                else if (CurrentRemoteCommand.CmdType == RemoteCommand.CommandType.GET)
                                                {
                                                    TimeOutTmrEye.Change(Timeout.Infinite, Timeout.Infinite);
                                                    CurrentChannelCmdEye.CmdRx_Time = DateTime.Now;
                                                    CurrentRemoteCommand.CmdStatus = Cmd.CmdStatus;
                                                    CurrentRemoteCommand.RcvdResponse = Cmd.RcvdResponse;
                                                    CurrentRemoteCommand.RcvdData = Cmd.RcvdData;
                                                    myReceivedCmdQueueEye.Enqueue(CurrentChannelCmdEye);
                                                    OutputThreadSignalEye.Set();
                                                }
                                            }
                                            else
                                            {
                                                myReceivedCmdQueueEye.Enqueue(new ChannelCommand(null, Cmd));
                                            }
                                        }
                                        else
                                        { //The command received back from remote system is of received status
                                            myReceivedCmdQueueEye.Enqueue(new ChannelCommand(null, Cmd));
                                        }
                                    }
                                    else
                                    { //no sent command pending 
                                        myReceivedCmdQueueEye.Enqueue(new ChannelCommand(null, Cmd));
                                    }

                                }
                                else
                                { //no sent command pending 
                                    myReceivedCmdQueueEye.Enqueue(new ChannelCommand(null, Cmd));
                                }
                            } //end lock on CurrentChannelCmd
                        }
                        else
                        { //must be part of the command so add it to the data received
                            myDataRcvdEye.Add(theByte);
                            // Only bytes stored in this branch count toward the 1024, which is why
                            // the byte stored by the seven-byte check is not counted.
                            if (isRawDataEye && RawDataCountEye > 0)
                                RawDataCountEye--;
                        }
                        bytesLeft--; //decrement count of bytes
                        if (bytesLeft == 0)
                            break;
                    }
                }
                // The next Eye receive is armed only after the whole chunk is parsed.
                WaitForDataEye(theSockId);
            }
            catch (ObjectDisposedException)
            {
                // Disposed while an async receive was in flight — don't re-arm.
                return;
            }
            catch (SocketException)
            {
                // Eye failure handling: heartbeat off, unsent Eye commands discarded, socket
                // closed, an event on a real change, and a retry in one second.
                CheckConnnectionTmrEye.Change(-1, -1);

                if (myTransmitCmdQueueEye != null)
                    myTransmitCmdQueueEye.Clear();
                if (mySocketEye != null)
                {
                    mySocketEye.Close();
                    mySocketEye = null;
                }
                if (mySystemStatusEye != SystemStatus.NOT_CONNECTED)
                {
                    mySystemStatusEye = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdateEye(new SystemMessageEventArgs(this, PortNameEye));
                }
                ReConnectTmrEye.Change(1000, Timeout.Infinite);
            }
            catch (Exception e)
            {
                // Any other exception is written to the console and WaitForDataEye is not called,
                // so no further Eye receive is issued from here.
                Console.WriteLine(e.Message);
            }

        }
        /// <summary>
        /// In Spec framing, a header whose first 14 stored bytes contain RFFT switches to raw mode
        /// with a byte count read from the header, and the payload goes straight to matching
        /// SpectralChannel objects. Other frames end at CR, and only those whose text contains DATA
        /// or SPAN are parsed into RemoteCommand objects; the rest are dropped.
        /// </summary>
        public void OnDataReceivedSpec(IAsyncResult asyn)
        {
            String myCommand = "";
            String myDesignator = "";
            String myParameter = "";
            String myData = "";
            byte[] myDataO;
            SystemSocketPacket theSockId = (SystemSocketPacket)asyn.AsyncState;
            try
            {
                int bytesLeft = theSockId.workingSocket.EndReceive(asyn);
                if (bytesLeft == 0) // the remote system closed the connection
                    throw new SocketException((int)SocketError.ConnectionReset);
                if (bytesLeft > 0)
                {
                    foreach (byte theByte in theSockId.dataBuffer)
                    {
                        // STX starts a frame only outside raw mode and resets the byte counters;
                        // inside a payload it is data.
                        if (theByte == 0x02 && isRawDataSpec == false)// 0x02 is STX which signal Start
                        {
                            myDataRcvdSpec.Clear();
                            myCommand = "";
                            boolRECEIVINGspec = true;
                            RawDataCountSpec = -1;
                            isRawDataSpec = false;
                            BytesFromStart = 0;
                        }
                        else if (BytesFromStart == 14 && !isRawDataSpec && theByte != 0x0D)
                        {
                            string g = "";
                            foreach (byte b in myDataRcvdSpec)
                            {
                                g = g + (Convert.ToChar(b));
                            }
                            if (g.Contains("RFFT"))
                            {
                                isRawDataSpec = true;
                                try
                                {
                                    if(!Int32.TryParse(g.Substring(9, 5), out RawDataCountSpec))
                                    {
                                        Int32.TryParse(g.Substring(9, 4), out RawDataCountSpec);
                                    }
                                    if (RawDataCountSpec < 100)
                                    {
                                        isRawDataSpec = false;
                                        RawDataCountSpec = -1;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Bad Raw data count");
                                }
                                // The current byte is stored at index 14; the payload begins after
                                // it.
                                myDataRcvdSpec.Add(theByte);
                            }
                            else
                            {
                                // Without RFFT the byte is counted, so BytesFromStart moves past
                                // 14 and this check is not made again for the frame.
                                isRawDataSpec = false;
                                BytesFromStart++;
                                myDataRcvdSpec.Add(theByte);
                            }
                        }
                        else if (isRawDataSpec && RawDataCountSpec == -1)
                        {
                            isRawDataSpec = false;
                            foreach (byte b in myDataRcvdSpec)
                            {
                                myCommand = myCommand + (Convert.ToChar(b));
                            }
                            string[] cmdpl;
                            // The text at this point includes the payload bytes converted to
                            // characters; only the parts before the second and third colons are
                            // used as designator and parameter.
                            cmdpl = myCommand.Split(':'.ToString().ToCharArray());
                            if (cmdpl.Count() > 0)
                                myDesignator = cmdpl[0];
                            if (cmdpl.Count() > 1)
                                myParameter = cmdpl[1];
                            if (cmdpl.Count() > 2)
                            {
                                if ((cmdpl[2]).Count() > 4)
                                {
                                    myData = cmdpl[2].Substring(0, 5);
                                }
                            }
                            else
                            {
                                // A header without a third colon-separated part is dropped, and
                                // parsing resumes with the next byte.
                                myCommand = "";
                                boolRECEIVINGspec = false;
                                myDataRcvdSpec.Clear();
                                continue;
                            }
                            // Everything after the first 15 stored bytes is copied into a new
                            // array for the channel.
                            var myByteOnlyData = myDataRcvdSpec.GetRange(15, myDataRcvdSpec.Count - 15);
                            myDataO = new byte[myDataRcvdSpec.Count - 15];
                            int j = 0;
                            foreach (byte b in myByteOnlyData)
                            {
                                myDataO[j++] = b;
                            }
                            // Every SpectralChannel whose designator matches receives the payload
                            // on this receive thread. These frames never enter the received queue
                            // and never complete a pending command.
                            foreach (Channel chan in myChannels)
                            {
                                if (chan.GetType() == typeof(SpectralChannel))
                                {
                                    if (chan.Designator == myDesignator)
                                    {
                                        SpectralChannel mySpec = (SpectralChannel)chan;
                                        mySpec.ReceivedSpectralData(myDataO);
                                    }
                                }
                            }

                            myCommand = "";
                            boolRECEIVINGspec = false;

                        }
                        else if (theByte == 0x0D && boolRECEIVINGspec && isRawDataSpec == false) // 0x0D is CR which denotes End
                        {
                            boolRECEIVINGspec = false;
                            foreach (byte b in myDataRcvdSpec)
                            {
                                myCommand = myCommand + (Convert.ToChar(b));
                            }
                            // Only frames whose text contains DATA or SPAN reach the parser. The
                            // byte count is decremented here because continue skips the decrement
                            // at the end of the loop.
                            if (!myCommand.Contains("DATA") && !myCommand.Contains("SPAN"))
                            {
                                bytesLeft--; //decrement count of bytes
                                if (bytesLeft == 0)
                                    break;
                                myDataRcvdSpec.Clear();
                                continue;
                            }
                            RemoteCommand Cmd;
                            // This split has no limit, so only the first three parts are used. For
                            // example, "D1:P1:a:b" gives data "a".
                            string[] cmdParse = myCommand.Split(':'.ToString().ToCharArray());
                            if (myCommand.Contains("?"))
                            {
                                if (cmdParse.Length == 2)
                                {
                                    myDesignator = cmdParse[0];
                                    string[] parseparm = cmdParse[1].Split(new char[] { '?' });
                                    myParameter = parseparm[0];
                                    if (parseparm.Length < 2)
                                    {
                                        Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                        Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                    }
                                    else if (parseparm[1].Length > 0)
                                    {
                                        if (parseparm[1] == '\x15'.ToString())
                                        {

                                            Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.GET, true);
                                            Cmd.CmdStatus = RemoteCommand.CommandStatus.NACKED;
                                            Cmd.Designator = myDesignator;
                                            Cmd.Cmd = myParameter;
                                            Cmd.RcvdResponse = myCommand;

                                        }
                                        else
                                        {
                                            Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                            Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                        }
                                    }
                                    else
                                    {
                                        Cmd = new RemoteCommand(myDesignator, myParameter, false);
                                        Cmd.CmdStatus = RemoteCommand.CommandStatus.RECEIVED;
                                        Cmd.Designator = myDesignator;
                                        Cmd.Cmd = myParameter;
                                        Cmd.RcvdResponse = myCommand;
                                    }

                                }
                                else
                                {
                                    Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                                }
                            }
                            else if (cmdParse.Length >= 3)
                            {
                                myDesignator = cmdParse[0];
                                myParameter = cmdParse[1];
                                myData = cmdParse[2];
                                if (myData.Length > 0 && myData.Substring(myData.Length - 1) == '\x06'.ToString())
                                { //ACK=0x06 indicates a successful set command
                                    myData = myData.Substring(0, myData.Length - 1);
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.ACKED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }
                                else if (myData.Length > 0 && myData.Substring(myData.Length - 1) == '\x15'.ToString())
                                { //NAK=0x15 indicates a failed set command
                                    myData = myData.Substring(0, myData.Length - 1);
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.NACKED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }
                                else
                                { //this should be a requested status therefore a RECEIVED command
                                    Cmd = new RemoteCommand(myDesignator, myParameter, "", RemoteCommand.CommandType.SET, false);
                                    Cmd.CmdStatus = RemoteCommand.CommandStatus.RECEIVED;
                                    Cmd.Designator = myDesignator;
                                    Cmd.Cmd = myParameter;
                                    Cmd.Data = myData;
                                    Cmd.RcvdResponse = myCommand;
                                    Cmd.RcvdData = myData;
                                }

                            }
                            else
                            {
                                Cmd = new RemoteCommand(myDesignator, myParameter, myData, RemoteCommand.CommandType.UNKNOWN, false);
                                Cmd.CmdStatus = RemoteCommand.CommandStatus.COMMERROR;
                            }
                            // The completion rules are the same as on the main port, and the
                            // results go only to the Spec queue.
                            lock (CurrentChannelCmdSpec)
                            {
                                if (CurrentChannelCmdSpec != null)
                                {
                                    RemoteCommand CurrentRemoteCommand = (RemoteCommand)CurrentChannelCmdSpec.Command;
                                    if (CurrentRemoteCommand.CmdStatus == RemoteCommand.CommandStatus.SENT)
                                    {
                                        if (Cmd.CmdStatus == RemoteCommand.CommandStatus.ACKED || Cmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                                        {
                                            if (Cmd.Designator == CurrentRemoteCommand.Designator && Cmd.Cmd == CurrentRemoteCommand.Cmd)
                                            {
                                                if (CurrentRemoteCommand.CmdType == RemoteCommand.CommandType.SET)
                                                {
                                                    if (Cmd.RcvdData == CurrentRemoteCommand.Data)
                                                    {
                                                        TimeOutTmrSpec.Change(Timeout.Infinite, Timeout.Infinite);
                                                        CurrentChannelCmdSpec.CmdRx_Time = DateTime.Now;
                                                        CurrentRemoteCommand.CmdStatus = Cmd.CmdStatus;
                                                        CurrentRemoteCommand.RcvdResponse = Cmd.RcvdResponse;
                                                        CurrentRemoteCommand.RcvdData = Cmd.RcvdData;
                                                        myReceivedCmdQueueSpec.Enqueue(CurrentChannelCmdSpec);
                                                        OutputThreadSignalSpec.Set();
                                                    }
                                                    else
                                                    {
                                                        myReceivedCmdQueueSpec.Enqueue(new ChannelCommand(null, Cmd));
                                                    }
                                                }
                                                else if (CurrentRemoteCommand.CmdType == RemoteCommand.CommandType.GET)
                                                {
                                                    TimeOutTmrSpec.Change(Timeout.Infinite, Timeout.Infinite);
                                                    CurrentChannelCmdSpec.CmdRx_Time = DateTime.Now;
                                                    CurrentRemoteCommand.CmdStatus = Cmd.CmdStatus;
                                                    CurrentRemoteCommand.RcvdResponse = Cmd.RcvdResponse;
                                                    CurrentRemoteCommand.RcvdData = Cmd.RcvdData;
                                                    myReceivedCmdQueueSpec.Enqueue(CurrentChannelCmdSpec);
                                                    OutputThreadSignalSpec.Set();
                                                }
                                            }
                                            else
                                            {
                                                myReceivedCmdQueueSpec.Enqueue(new ChannelCommand(null, Cmd));
                                            }
                                        }
                                        else
                                        { //The command received back from remote system is of received status
                                            myReceivedCmdQueueSpec.Enqueue(new ChannelCommand(null, Cmd));
                                        }
                                    }
                                    else
                                    { //no sent command pending 
                                        myReceivedCmdQueueSpec.Enqueue(new ChannelCommand(null, Cmd));
                                    }

                                }
                                else
                                { //no sent command pending 
                                    myReceivedCmdQueueSpec.Enqueue(new ChannelCommand(null, Cmd));
                                }
                            } //end lock on CurrentChannelCmd
                        }
                        else
                        { //must be part of the command so add it to the data received
                            // Counts every stored byte, and while raw mode is on also counts the
                            // payload down.
                            BytesFromStart++;
                            if (isRawDataSpec)
                                RawDataCountSpec--;
                            myDataRcvdSpec.Add(theByte);
                        }
                        bytesLeft--; //decrement count of bytes
                        if (bytesLeft == 0)
                            break;
                    }
                }
                // The next Spec receive is armed only after the whole chunk is parsed.
                WaitForDataSpec(theSockId);
            }
            catch (ObjectDisposedException)
            {
                // Disposed while an async receive was in flight — don't re-arm.
                return;
            }
            catch (SocketException)
            {
                // Spec failure handling: heartbeat off, unsent Spec commands discarded, socket
                // closed, an event on a real change, and a retry in one second.
                CheckConnnectionTmrSpec.Change(-1, -1);

                if (myTransmitCmdQueueSpec != null)
                    myTransmitCmdQueueSpec.Clear();
                if (mySocketSpec != null)
                {
                    mySocketSpec.Close();
                    mySocketSpec = null;
                }
                if (mySystemStatusSpec != SystemStatus.NOT_CONNECTED)
                {
                    mySystemStatusSpec = SystemStatus.NOT_CONNECTED;
                    OnSystemConnectionUpdateSpec(new SystemMessageEventArgs(this, PortNameSpec));
                }
                ReConnectTmrSpec.Change(1000, Timeout.Infinite);
            }
        }



        /// <summary>
        /// The input kill flag is checked so that a retry timer still pending when Shutdown runs
        /// does not reopen the connection.
        /// </summary>
        private void ReConnectTmrHandler(object stateInfo)
        {
            if (!KillInputThread) // not after Shutdown
                ConnectToSystem();
        }
        private void ReConnectTmrHandlerEye(object stateInfo)
        {
            if (!KillInputThreadEye) // not after Shutdown
                ConnectToSystemEye();
        }
        private void ReConnectTmrHandlerSpec(object stateInfo)
        {
            if (!KillInputThreadSpec) // not after Shutdown
                ConnectToSystemSpec();
        }

        /// <summary>
        /// Runs when no matching reply arrived within the command's TimeOut. Under the lock the
        /// receive callback also takes, it acts only if the command is still SENT. It marks the
        /// command TIMEDOUT, clears the response fields, queues it on the main received queue
        /// directly rather than through EnqueueReceivedCmd, and sets the event passed as timer
        /// state to release the output thread.
        /// </summary>
        private void TimeOutTmrHandler(object stateInfo)
        {
            lock (CurrentChannelCmd)
            {
                // Exact type test: only objects whose runtime type is RemoteCommand are timed out
                // here.
                if (CurrentChannelCmd.Command.GetType() == typeof(RemoteCommand))
                {
                    RemoteCommand cr = (RemoteCommand)CurrentChannelCmd.Command;
                    if (cr.CmdStatus == RemoteCommand.CommandStatus.SENT)
                    {
                        CurrentChannelCmd.CmdRx_Time = DateTime.Now;
                        cr.CmdStatus = RemoteCommand.CommandStatus.TIMEDOUT;
                        cr.RcvdResponse = "";
                        cr.RcvdData = "";
                        myReceivedCmdQueue.Enqueue(CurrentChannelCmd);
                        ((ManualResetEvent)stateInfo).Set();
                    }
                }
            }
        }
        /// <summary>
        /// Eye counterpart of TimeOutTmrHandler; it queues the timed-out command on the Eye
        /// received queue and releases CommandOutputEye.
        /// </summary>
        private void TimeOutTmrHandlerEye(object stateInfo)
        {
            lock (CurrentChannelCmdEye)
            {
                if (CurrentChannelCmdEye.Command.GetType() == typeof(RemoteCommand))
                {
                    RemoteCommand cr = (RemoteCommand)CurrentChannelCmdEye.Command;
                    if (cr.CmdStatus == RemoteCommand.CommandStatus.SENT)
                    {
                        CurrentChannelCmdEye.CmdRx_Time = DateTime.Now;
                        cr.CmdStatus = RemoteCommand.CommandStatus.TIMEDOUT;
                        cr.RcvdResponse = "";
                        cr.RcvdData = "";
                        myReceivedCmdQueueEye.Enqueue(CurrentChannelCmdEye);
                        ((ManualResetEvent)stateInfo).Set();
                    }
                }
            }
        }
        /// <summary>
        /// Spec counterpart of TimeOutTmrHandler; it queues the timed-out command on the Spec
        /// received queue and releases CommandOutputSpec.
        /// </summary>
        private void TimeOutTmrHandlerSpec(object stateInfo)
        {
            lock (CurrentChannelCmdSpec)
            {
                if (CurrentChannelCmdSpec.Command.GetType() == typeof(RemoteCommand))
                {
                    RemoteCommand cr = (RemoteCommand)CurrentChannelCmdSpec.Command;
                    if (cr.CmdStatus == RemoteCommand.CommandStatus.SENT)
                    {
                        CurrentChannelCmdSpec.CmdRx_Time = DateTime.Now;
                        cr.CmdStatus = RemoteCommand.CommandStatus.TIMEDOUT;
                        cr.RcvdResponse = "";
                        cr.RcvdData = "";
                        myReceivedCmdQueueSpec.Enqueue(CurrentChannelCmdSpec);
                        ((ManualResetEvent)stateInfo).Set();
                    }
                }
            }
        }

        /// <summary>
        /// The heartbeats stop first so that no new commands are queued during shutdown. Then each
        /// port's threads are told to stop, and the sockets are closed last.
        /// </summary>
        public override void Shutdown()
        {
            CheckConnnectionTmr.Change(-1, -1);
            CheckConnnectionTmrEye.Change(-1, -1);
            CheckConnnectionTmrSpec.Change(-1, -1);
            // Each Stop method sets a kill flag and stops a queue, which wakes a thread blocked in
            // Dequeue. The Set that follows releases an output thread waiting in WaitOne, and
            // because its kill flag is already set, that loop then exits.
            StopCommandOutputSpec();
            StopCommandInputSpec();
            OutputThreadSignalSpec.Set();
            StopCommandOutputEye();
            StopCommandInputEye();
            OutputThreadSignalEye.Set();
            StopCommandOutput();
            StopCommandInput();
            StopCommandInputAGC();
            OutputThreadSignal.Set();
            if(twAGCLog!=null)
            {
                twAGCLog.Close();
            }
            // Closing the sockets ends the pending receives. A receive that ends with
            // ObjectDisposedException returns without re-arming, and the reconnect handlers now
            // see the kill flags.
            CloseSystem();
        }

        /// <summary>
        /// Each socket that exists is closed, with Shutdown attempted first only while it is
        /// connected. Each status is then forced to NOT_CONNECTED, with an event only where it
        /// changed, and OnSystemRemoved is raised last. The socket fields keep their references to
        /// the closed sockets.
        /// </summary>
        internal override void CloseSystem()
        {
            if (mySocketSpec != null && mySocketSpec.Connected)
            {
                mySocketSpec.Shutdown(SocketShutdown.Both); // prevents new I/O
            }
            if (mySocketSpec != null)
            {
                mySocketSpec.Close();
            }
            if (mySocketEye != null && mySocketEye.Connected)
            {
                mySocketEye.Shutdown(SocketShutdown.Both); // prevents new I/O
            }
            if (mySocketEye != null)
            {
                mySocketEye.Close();
            }
            if (mySocket != null && mySocket.Connected)
            {
                mySocket.Shutdown(SocketShutdown.Both); // prevents new I/O
            }
            if (mySocket != null)
            {
                mySocket.Close();
            }
            if (mySystemStatus != SystemStatus.NOT_CONNECTED)
            {
                mySystemStatus = SystemStatus.NOT_CONNECTED;
                OnSystemConnectionUpdate(new SystemMessageEventArgs(this, this.PortName));
            }
            if (mySystemStatusEye != SystemStatus.NOT_CONNECTED)
            {
                mySystemStatusEye = SystemStatus.NOT_CONNECTED;
                OnSystemConnectionUpdateEye(new SystemMessageEventArgs(this, this.PortNameEye));
            }
            if (mySystemStatusSpec != SystemStatus.NOT_CONNECTED)
            {
                mySystemStatusSpec = SystemStatus.NOT_CONNECTED;
                OnSystemConnectionUpdateSpec(new SystemMessageEventArgs(this, this.PortNameSpec));
            }
            OnSystemRemoved(new SystemMessageEventArgs(this, "RemoteSystemController Has Been Removed"));
        }

        /// <summary>
        /// The command is sent in queue order whether or not a connection exists, and it is lost if
        /// a connection failure clears the queue before it goes out.
        /// </summary>
        internal override void AddCmdToOutputQueue(ChannelCommand CC)
        {
            CmdCounter++;
            myTransmitCmdQueue.Enqueue(CC);
        }

        /// <summary>
        /// Returns true if a command targeting the given channel designator + command keyword is
        /// already waiting in the transmit queue (i.e. not yet delivered to the remote system).
        /// </summary>
        internal bool IsCommandQueued(string designator, string cmd)
        {
            // A linear scan of the commands still queued. The command currently sent and waiting
            // for its reply is no longer in the queue and does not count.
            return myTransmitCmdQueue.Any(cc =>
                cc.Command is RemoteCommand rc && rc.Designator == designator && rc.Cmd == cmd);
        }

        /// <summary>
        /// Read-only snapshot count of commands pending in the transmit queue.
        /// </summary>
        public int OutputQueueCount
        {
            // Returns 0 when no queue exists.
            get { return myTransmitCmdQueue == null ? 0 : myTransmitCmdQueue.Count(); }
        }

        /// <summary>
        /// Non-destructive snapshot of pending transmit commands for debugging queue backlog.
        /// The commands remain queued and will still be transmitted normally.
        /// </summary>
        public string WriteOutputQueueLog()
        {
            // Works on a snapshot, so the output thread can keep dequeuing while the file is
            // written.
            ChannelCommand[] snapshot = myTransmitCmdQueue == null
                ? new ChannelCommand[0]
                : myTransmitCmdQueue.Snapshot();

            Directory.CreateDirectory(FileLocations.SystemLevelTelemetrySoftware_FolderPath);

            // On Windows the colon between address and port is not allowed in file names and
            // becomes '_'.
            string safeAddress = PortName;
            foreach (char c in Path.GetInvalidFileNameChars())
                safeAddress = safeAddress.Replace(c, '_');

            // The timestamp has one-second resolution. Two calls within the same second produce
            // the same name, and the second call overwrites the first because the writer opens
            // with append set to false.
            string fileName = "OutputQueue_" + safeAddress + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
            string path = Path.Combine(FileLocations.SystemLevelTelemetrySoftware_FolderPath, fileName);

            using (StreamWriter writer = new StreamWriter(path, false))
            {
                writer.WriteLine("Main Command Output Queue Log");
                writer.WriteLine("System:    " + PortName);
                writer.WriteLine("Generated: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine("Commands queued: " + snapshot.Length);
                writer.WriteLine(new string('-', 70));

                for (int i = 0; i < snapshot.Length; i++)
                {
                    // Entries are numbered with three digits starting at 001.
                    writer.WriteLine((i + 1).ToString("000") + ". " + FormatQueuedCommand(snapshot[i]));
                }
            }

            // Returns the full path so the caller can show or open the file.
            return path;
        }

        /// <summary>
        /// Formats one queued command as a single log line. Null entries and non-remote commands
        /// get placeholders, and STX and CR in the raw text are shown as visible tokens. The fields
        /// are left-aligned and padded to 7, 6, 8 and 9 characters; longer values are not cut.
        /// </summary>
        private static string FormatQueuedCommand(ChannelCommand cc)
        {
            if (cc == null)
                return "<null command>";

            RemoteCommand rc = cc.Command as RemoteCommand;
            if (rc == null)
                return "<non-remote command>";

            // A null FormattedCmd is written as an empty raw field.
            string raw = (rc.FormattedCmd ?? "").Replace('\x02'.ToString(), "<STX>");
            raw = raw.Replace('\r'.ToString(), "<CR>");

            return string.Format(
                "{0,-7} {1,-6} type={2,-8} status={3,-9} data=\"{4}\"  raw={5}",
                rc.Designator,
                rc.Cmd,
                rc.CmdType,
                rc.CmdStatus,
                rc.Data,
                raw);
        }

        /// <summary>
        /// Eye counterpart of AddCmdToOutputQueue; the command is lost if an Eye failure clears the
        /// queue before it is sent.
        /// </summary>
        internal void AddCmdToOutputQueueEye(ChannelCommand CC)
        {
            CmdCounterEye++;
            myTransmitCmdQueueEye.Enqueue(CC);
        }
        /// <summary>
        /// Spec counterpart of AddCmdToOutputQueue; the command is lost if a Spec failure clears
        /// the queue before it is sent.
        /// </summary>
        internal void AddCmdToOutputQueueSpec(ChannelCommand CC)
        {
            CmdCounterSpec++;
            myTransmitCmdQueueSpec.Enqueue(CC);
        }
        /// <summary>
        /// Decrements CmdCounter and then waits on the received queue, which the caller expects to
        /// return null once the queue is stopped. The counter is decremented even when null comes
        /// back.
        /// </summary>
        internal override ChannelCommand RemoveCmdFromInputQueue()
        { //remove from input queue is a blocking thread
            CmdCounter--;
            return myReceivedCmdQueue.Dequeue();
        }
        /// <summary>
        /// Eye counterpart of RemoveCmdFromInputQueue, adjusting CmdCounterEye.
        /// </summary>
        internal ChannelCommand RemoveCmdFromInputQueueEye()
        { //remove from input queue is a blocking thread
            CmdCounterEye--;
            return myReceivedCmdQueueEye.Dequeue();
        }
        /// <summary>
        /// Spec counterpart of RemoveCmdFromInputQueue, adjusting CmdCounterSpec.
        /// </summary>
        internal ChannelCommand RemoveCmdFromInputQueueSpec()
        { //remove from input queue is a blocking thread
            CmdCounterSpec--;
            return myReceivedCmdQueueSpec.Dequeue();
        }

        /// <summary>
        /// A thread is created only when none exists or the previous one has ended, so calling this
        /// while the thread runs does nothing.
        /// </summary>
        internal override void StartCommandOutput()
        {
            if (CommandOutputThread != null)
            {
                if (CommandOutputThread.IsAlive == false)
                {
                    CommandOutputThread = new Thread(this.CommandOutput);
                    CommandOutputThread.Priority = ThreadPriority.AboveNormal;
                    CommandOutputThread.Name = string.Format("{0:1}_Thread Output", this.ipAddress, this.ipPort);
                    CommandOutputThread.Start();
                }
            }
            else
            {
                CommandOutputThread = new Thread(this.CommandOutput);
                CommandOutputThread.Name = string.Format("{0:1}_Thread Output", this.ipAddress, this.ipPort);
                CommandOutputThread.Start();
            }
        }

        /// <summary>
        /// Same rule as StartCommandOutput, for the Eye output thread.
        /// </summary>
        internal void StartCommandOutputEye()
        {
            if (CommandOutputThreadEye != null)
            {
                if (CommandOutputThreadEye.IsAlive == false)
                {
                    CommandOutputThreadEye = new Thread(this.CommandOutputEye);
                    CommandOutputThreadEye.Name = string.Format("{0:1}_Thread Output Eye", this.ipAddress, this.ipEyePort);
                    CommandOutputThreadEye.Start();
                }
            }
            else
            {
                CommandOutputThreadEye = new Thread(this.CommandOutputEye);
                CommandOutputThreadEye.Name = string.Format("{0:1}_Thread Output Eye", this.ipAddress, this.ipEyePort);
                CommandOutputThreadEye.Start();
            }
        }
        /// <summary>
        /// Same rule as StartCommandOutput, for the Spec output thread, which OnConnectSpec calls
        /// on each Spec connect.
        /// </summary>
        internal void StartCommandOutputSpec()
        {
            if (CommandOutputThreadSpec != null)
            {
                if (CommandOutputThreadSpec.IsAlive == false)
                {
                    CommandOutputThreadSpec = new Thread(this.CommandOutputSpec);
                    CommandOutputThreadSpec.Name = string.Format("{0:1}_Thread Output Spec", this.ipAddress, this.ipSpecPort);
                    CommandOutputThreadSpec.Start();
                }
            }
            else
            {
                CommandOutputThreadSpec = new Thread(this.CommandOutputSpec);
                CommandOutputThreadSpec.Name = string.Format("{0:1}_Thread Output Spec", this.ipAddress, this.ipSpecPort);
                CommandOutputThreadSpec.Start();
            }
        }
        /// <summary>
        /// CommandOutput polls instead of blocking in Dequeue, so it sees the flag at its next
        /// check, within about 50 ms, unless it is waiting for a reply; Shutdown sets the signal
        /// for that case.
        /// </summary>
        internal override void StopCommandOutput()
        {
            this.KillOutputThread = true;
            myTransmitCmdQueue?.Stop();
        }
        /// <summary>
        /// Stopping the queue wakes CommandOutputEye if it is blocked in Dequeue, and the loop then
        /// sees the kill flag.
        /// </summary>
        internal void StopCommandOutputEye()
        {
            this.KillOutputThreadEye = true;
            myTransmitCmdQueueEye?.Stop();
        }
        /// <summary>
        /// Stopping the queue wakes CommandOutputSpec if it is blocked in Dequeue.
        /// </summary>
        internal void StopCommandOutputSpec()
        {
            this.KillOutputThreadSpec = true;
            myTransmitCmdQueueSpec?.Stop();
        }

        /// <summary>
        /// Main send loop: one command at a time, each held until its reply or timeout before the
        /// next is taken. It polls the queue every 50 ms instead of blocking, so a hold set while
        /// the queue is empty still applies to the next command.
        /// </summary>
        internal override void CommandOutput()
        {
            while (this.KillOutputThread == false)
            {
                PreviousChannelCmd = CurrentChannelCmd;
                // While the output queue is held, only a pending heartbeat is sent.
                ChannelCommand deq;
                // During a hold, the transmit queue is not touched; only a heartbeat that fell due
                // is sent, built here rather than queued.
                if (holdOutputQueue)
                {
                    if (heartbeatPending)
                    {
                        heartbeatPending = false;
                        deq = new ChannelCommand(myChannels[0], ((UniversalChannel)myChannels[0]).SYSID_Cmd());
                    }
                    else
                    {
                        Thread.Sleep(50);
                        continue;
                    }
                }
                else if (myTransmitCmdQueue.Peek() == null)
                {
                    // Waits here, not blocked in Dequeue, so a hold set while the queue is empty holds the next command too.
                    Thread.Sleep(50);
                    continue;
                }
                else
                {
                    deq = myTransmitCmdQueue.Dequeue();
                }
                // Assigning here publishes the command that the receive callback and
                // TimeOutTmrHandler compare against.
                if ((CurrentChannelCmd = deq) != null)
                {
                    if (CurrentChannelCmd.Command.GetType() == typeof(RemoteCommand))
                    {
                        RemoteCommand cr = (RemoteCommand)CurrentChannelCmd.Command;
                        // Reset before sending, so a Set left over from the previous command
                        // cannot release the wait for this one.
                        OutputThreadSignal.Reset(); //reset marker for communications softlock
                        cr.NumOfSends++;
                        CurrentChannelCmd.CmdTx_Time = DateTime.Now;
                        myStopWatch.Restart();
                        try
                        {
                            // With no socket, a command that is not INTERNAL is dropped: it is
                            // neither sent nor delivered to the received queue.
                            if (mySocket != null)
                            {
                                if (cr.CmdType != RemoteCommand.CommandType.INTERNAL)
                                {
                                    cr.CmdStatus = RemoteCommand.CommandStatus.SENT; // before Send: the reply can come back before Send returns
                                    mySocket.Send(cr.GetFormattedCommand());
                                    // RESPONSE commands are sent without arming the timer or
                                    // waiting. Every other sent type blocks here until a matching
                                    // reply, the timeout, a main receive failure or Shutdown sets
                                    // the event.
                                    if (cr.CmdType != RemoteCommand.CommandType.RESPONSE)
                                    {
                                        TimeOutTmr.Change(cr.TimeOut, Timeout.Infinite);
                                        OutputThreadSignal.WaitOne(); // Soft Handshake Used for Communications
                                    }
                                }
                                else if (cr.CmdType == RemoteCommand.CommandType.INTERNAL)
                                { //wait for response special LAGC case
                                    // An INTERNAL command transmits nothing. The thread waits out
                                    // its TimeOut, after which TimeOutTmrHandler delivers it as
                                    // TIMEDOUT and CommandInput passes it to its channel. The
                                    // receive callback completes only SET and GET commands, so a
                                    // reply does not end this wait.
                                    cr.CmdStatus = RemoteCommand.CommandStatus.SENT;
                                    TimeOutTmr.Change(cr.TimeOut, Timeout.Infinite);
                                    OutputThreadSignal.WaitOne(); // Soft Handshake Used for Communications
                                }
                            }
                            else if (cr.CmdType == RemoteCommand.CommandType.INTERNAL)
                            { //wait for response special LAGC case
                                cr.CmdStatus = RemoteCommand.CommandStatus.SENT;
                                TimeOutTmr.Change(cr.TimeOut, Timeout.Infinite);
                                OutputThreadSignal.WaitOne(); // Soft Handshake Used for Communications
                            }
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                        catch (SocketException)
                        {
                            // A failed Send runs the full main teardown and schedules a reconnect;
                            // the loop itself keeps running.
                            boolNetworkConnected = false;
                            boolSystemConnected = false;
                            CheckConnnectionTmr.Change(-1, -1);

                            if (myTransmitCmdQueue != null)
                                myTransmitCmdQueue.Clear();

                            lock (_lockSocket)
                            {
                                if (mySocket != null)
                                {
                                    mySocket.Close();
                                    mySocket = null;
                                }
                                if (mySystemStatus != SystemStatus.NOT_CONNECTED)
                                {
                                    mySystemStatus = SystemStatus.NOT_CONNECTED;
                                    OnSystemConnectionUpdate(new SystemMessageEventArgs(this, this.PortName));
                                }
                                ReConnectTmr.Change(1000, Timeout.Infinite);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Eye send loop. It blocks in Dequeue and has no hold or heartbeat logic. For a
        /// RemoteCommand the timer is armed before sending, and the thread then waits whatever the
        /// type, so INTERNAL commands, and commands skipped because the socket is null, wait out
        /// their TimeOut if no reply comes.
        /// </summary>
        internal void CommandOutputEye()
        {
            while (this.KillOutputThreadEye == false)
            {
                PreviousChannelCmdEye = CurrentChannelCmdEye;
                if ((CurrentChannelCmdEye = this.myTransmitCmdQueueEye.Dequeue()) != null)
                {
                    if(CurrentChannelCmdEye.Command.GetType() == typeof(RemoteCommand))
                    {
                        RemoteCommand cr = (RemoteCommand)CurrentChannelCmdEye.Command;

                        // Arming the timer before Send bounds the wait even if Send itself stalls.
                        TimeOutTmrEye.Change(cr.TimeOut, Timeout.Infinite);
                        OutputThreadSignalEye.Reset(); //reset marker for communications softlock
                        cr.NumOfSends++;
                        CurrentChannelCmdEye.CmdTx_Time = DateTime.Now;
                        try
                        {
                            if (cr.CmdType != RemoteCommand.CommandType.INTERNAL)
                            {
                                mySocketEye?.Send(cr.GetFormattedCommand());
                            }
                            cr.CmdStatus = RemoteCommand.CommandStatus.SENT;
                            OutputThreadSignalEye.WaitOne(); // Soft Handshake Used for Communications
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                        catch (SocketException)
                        {
                            CheckConnnectionTmrEye.Change(-1, -1);

                            if (myTransmitCmdQueueEye != null)
                                myTransmitCmdQueueEye.Clear();
                            if (mySocketEye != null)
                            {
                                mySocketEye.Close();
                                mySocketEye = null;
                            }
                            if (mySystemStatusEye != SystemStatus.NOT_CONNECTED)
                            {
                                mySystemStatusEye = SystemStatus.NOT_CONNECTED;
                                OnSystemConnectionUpdateEye(new SystemMessageEventArgs(this, this.PortNameEye));
                            }
                            ReConnectTmrEye.Change(1000, Timeout.Infinite);

                        }
                    }
                    else
                    {
                        // A command of another type is sent without arming a timer or waiting for
                        // a reply.
                        mySocketEye.Send(CurrentChannelCmdEye.Command.GetFormattedCommand());
                    }
                }
            }
        }
        /// <summary>
        /// Spec send loop. It blocks in Dequeue, marks each RemoteCommand SENT before sending,
        /// skips the send for INTERNAL commands or a null socket, and always waits on the handshake
        /// until a reply, the timeout or Shutdown releases it.
        /// </summary>
        internal void CommandOutputSpec()
        {
            while (this.KillOutputThreadSpec == false)
            {
                PreviousChannelCmdSpec = CurrentChannelCmdSpec;
                if ((CurrentChannelCmdSpec = this.myTransmitCmdQueueSpec.Dequeue()) != null)
                {
                    if (CurrentChannelCmdSpec.Command.GetType() == typeof(RemoteCommand))
                    {
                        RemoteCommand cr = (RemoteCommand)CurrentChannelCmdSpec.Command;

                        TimeOutTmrSpec.Change(cr.TimeOut, Timeout.Infinite);
                        OutputThreadSignalSpec.Reset(); //reset marker for communications softlock
                        cr.NumOfSends++;
                        CurrentChannelCmdSpec.CmdTx_Time = DateTime.Now;
                        try
                        {
                            cr.CmdStatus = RemoteCommand.CommandStatus.SENT; // before Send: the reply can come back before Send returns
                            if (cr.CmdType != RemoteCommand.CommandType.INTERNAL)
                            {
                                if (mySocketSpec != null)
                                {
                                    mySocketSpec.Send(cr.GetFormattedCommand());
                                }
                            }
                            OutputThreadSignalSpec.WaitOne(); // Soft Handshake Used for Communications
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                        catch (SocketException)
                        {
                            CheckConnnectionTmrSpec.Change(-1, -1);

                            if (myTransmitCmdQueueSpec != null)
                                myTransmitCmdQueueSpec.Clear();
                            if (mySocketSpec != null)
                            {
                                mySocketSpec.Close();
                                mySocketSpec = null;
                            }
                            if (mySystemStatusSpec != SystemStatus.NOT_CONNECTED)
                            {
                                mySystemStatusSpec = SystemStatus.NOT_CONNECTED;
                                OnSystemConnectionUpdateSpec(new SystemMessageEventArgs(this, this.PortNameSpec));
                            }
                            ReConnectTmrSpec.Change(1000, Timeout.Infinite);

                        }
                    }
                    else
                    {
                        // A command of another type is sent without arming a timer or waiting for
                        // a reply.
                        mySocketSpec.Send(CurrentChannelCmdSpec.Command.GetFormattedCommand());
                    }
                }
            }
        }

        /// <summary>
        /// A thread is created only when none exists or the previous one has ended.
        /// </summary>
        internal override void StartCommandInput()
        {
            if (CommandInputThread != null)
            {
                if (CommandInputThread.IsAlive == false)
                {
                    CommandInputThread = new Thread(this.CommandInput);
                    CommandInputThread.Name = string.Format("{0:1}_Thread Input", this.ipAddress, this.ipPort);
                    CommandInputThread.Start();
                }
            }
            else
            {
                CommandInputThread = new Thread(this.CommandInput);
                CommandInputThread.Name = string.Format("{0:1}_Thread Input", this.ipAddress, this.ipPort);
                CommandInputThread.Start();
            }
        }

        /// <summary>
        /// Same rule as StartCommandInput, for the Eye input thread, started from the constructor.
        /// </summary>
        internal void StartCommandInputEye()
        {
            if (CommandInputThreadEye != null)
            {
                if (CommandInputThreadEye.IsAlive == false)
                {
                    CommandInputThreadEye = new Thread(this.CommandInputEye);
                    CommandInputThreadEye.Name = string.Format("{0:1}_Thread Input Eye", this.ipAddress, this.ipEyePort);
                    CommandInputThreadEye.Start();
                }
            }
            else
            {
                CommandInputThreadEye = new Thread(this.CommandInputEye);
                CommandInputThreadEye.Name = string.Format("{0:1}_Thread Input Eye", this.ipAddress, this.ipEyePort);
                CommandInputThreadEye.Start();
            }
        }
        /// <summary>
        /// Same rule as StartCommandInput, for the Spec input thread, started from OnConnectSpec.
        /// </summary>
        internal void StartCommandInputSpec()
        {
            if (CommandInputThreadSpec != null)
            {
                if (CommandInputThreadSpec.IsAlive == false)
                {
                    CommandInputThreadSpec = new Thread(this.CommandInputSpec);
                    CommandInputThreadSpec.Name = string.Format("{0:1}_Thread Input Spec", this.ipAddress, this.ipSpecPort);
                    CommandInputThreadSpec.Start();
                }
            }
            else
            {
                CommandInputThreadSpec = new Thread(this.CommandInputSpec);
                CommandInputThreadSpec.Name = string.Format("{0:1}_Thread Input Spec", this.ipAddress, this.ipSpecPort);
                CommandInputThreadSpec.Start();
            }
        }
        /// <summary>
        /// The kill flag also stops ReConnectTmrHandler from reconnecting; stopping the queue wakes
        /// CommandInput from its blocking dequeue.
        /// </summary>
        internal override void StopCommandInput()
        {
            this.KillInputThread = true;
            myReceivedCmdQueue?.Stop();
        }

        // Routes a received command to the LAGC queue or the main queue (everything else).
        private void EnqueueReceivedCmd(ChannelCommand cc)
        {
            // The match on Cmd is exact and case-sensitive. Only OnDataReceived routes through
            // here; main-port timeouts go straight to myReceivedCmdQueue.
            if (cc.Command is RemoteCommand rc && rc.Cmd == "LAGC")
                myReceivedCmdQueueAGC.Enqueue(cc);
            else
                myReceivedCmdQueue.Enqueue(cc);
        }

        /// <summary>
        /// Same rule as StartCommandInput, for the AGC input thread.
        /// </summary>
        internal void StartCommandInputAGC()
        {
            if (CommandInputThreadAGC != null)
            {
                if (CommandInputThreadAGC.IsAlive == false)
                {
                    CommandInputThreadAGC = new Thread(this.CommandInputAGC);
                    CommandInputThreadAGC.Name = string.Format("{0:1}_Thread Input AGC", this.ipAddress, this.ipPort);
                    CommandInputThreadAGC.Start();
                }
            }
            else
            {
                CommandInputThreadAGC = new Thread(this.CommandInputAGC);
                CommandInputThreadAGC.Name = string.Format("{0:1}_Thread Input AGC", this.ipAddress, this.ipPort);
                CommandInputThreadAGC.Start();
            }
        }

        /// <summary>
        /// Stopping the queue makes its Dequeue return null, and the loop then sees the kill flag.
        /// </summary>
        internal void StopCommandInputAGC()
        {
            this.KillInputThreadAGC = true;
            myReceivedCmdQueueAGC?.Stop();
        }

        /// <summary>
        /// Every LAGC command, whatever its type or status, goes to a channel's ProcessCommand: the
        /// attached channel if one is set, otherwise the first channel whose designator matches. A
        /// command with no matching channel is dropped. Dequeuing here does not change CmdCounter.
        /// </summary>
        internal void CommandInputAGC()
        {
            while (this.KillInputThreadAGC == false)
            {
                ChannelCommand cc = myReceivedCmdQueueAGC.Dequeue(); // blocks; returns null on Stop()
                if (cc == null) continue;
                if (cc.Command is RemoteCommand remoteCmd)
                {
                    if (cc.Chan != null)
                    {
                        cc.Chan.ProcessCommand(remoteCmd);
                    }
                    else
                    {
                        foreach (System_Level_Telemetry_Library.Channel chan in this.myChannels)
                        {
                            if (remoteCmd.Designator == chan.Designator)
                            {
                                cc.Chan = chan;
                                cc.Chan.ProcessCommand(remoteCmd);
                                break;
                            }
                        }
                    }
                }
            }
        }

        internal void StopCommandInputEye()
        {
            this.KillInputThreadEye = true;
            myReceivedCmdQueueEye?.Stop();
        }

        internal void StopCommandInputSpec()
        {
            this.KillInputThreadSpec = true;
            myReceivedCmdQueueSpec?.Stop();
        }

        /// <summary>
        /// Main dispatch loop. It takes each received or timed-out command and passes it to a
        /// channel according to its type (GET, SET or INTERNAL) and its status. Commands of other
        /// types, such as the UNKNOWN ones built for unparseable frames, match no branch and are
        /// discarded.
        /// </summary>
        internal override void CommandInput()
        {
            while (this.KillInputThread == false)
            {
                ChannelCommand cc = RemoveCmdFromInputQueue(); // may return null on Stop()
                if (cc == null) continue;
                // Exact type test: anything whose runtime type is not RemoteCommand is dequeued
                // and ignored.
                Type myCommandType = cc.Command.GetType();

                if (myCommandType == typeof(RemoteCommand))
                {
                    RemoteCommand CurrentRemoteCmd = (RemoteCommand)cc.Command;

                    if (CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.GET)
                    {
                        // Reported data always looks up its channel by designator, even if a
                        // channel is attached, and the first match wins.
                        if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                        {
                            {
                                foreach (Channel chan in this.myChannels)
                                {
                                    if (CurrentRemoteCmd.Designator == chan.Designator)
                                    {
                                        cc.Chan = chan;
                                        cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                        // Wakes a caller waiting on this channel for exactly this
                                        // Cmd, after ProcessCommand has run.
                                        if (chan.CmdToWaitFor == CurrentRemoteCmd.Cmd)
                                        {
                                            chan.WaitForReceive.Set();
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                        {
                            // A completed command keeps the channel it was queued with; an
                            // unsolicited ACK has none, so it is looked up by designator.
                            if(cc.Chan != null)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                            else
                            {
                                foreach (Channel chan in this.myChannels)
                                {
                                    if (CurrentRemoteCmd.Designator == chan.Designator)
                                    {
                                        cc.Chan = chan;
                                        cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                        break;
                                    }
                                }
                            }
                        }
                        else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                        {
                            // NACKED follows the same rule: the attached channel if present,
                            // otherwise a lookup by designator.
                            if (cc.Chan != null)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                            else
                            {
                                foreach (Channel chan in this.myChannels)
                                {
                                    if (CurrentRemoteCmd.Designator == chan.Designator)
                                    {
                                        cc.Chan = chan;
                                        cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                        break;
                                    }
                                }
                            }
                        }

                        else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                        {
                            // Timed-out commands are always the output thread's own command, so
                            // the channel attached when it was queued is used without any lookup.
                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                        }
                    }
                    else if (CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.SET)
                    {
                        // SET commands are dispatched exactly like GET: lookup and wake for
                        // RECEIVED, attached channel or lookup for ACKED and NACKED, attached
                        // channel for TIMEDOUT.
                        if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                        {
                            {
                                foreach (Channel chan in this.myChannels)
                                {
                                    if (CurrentRemoteCmd.Designator == chan.Designator)
                                    {
                                        cc.Chan = chan;
                                        cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                        if (chan.CmdToWaitFor == CurrentRemoteCmd.Cmd)
                                        {
                                            chan.WaitForReceive.Set();
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                        {
                            if (cc.Chan != null)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                            else
                            {
                                foreach (Channel chan in this.myChannels)
                                {
                                    if (CurrentRemoteCmd.Designator == chan.Designator)
                                    {
                                        cc.Chan = chan;
                                        cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                        break;
                                    }
                                }
                            }
                        }
                        else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                        {
                            if (cc.Chan != null)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                            else
                            {
                                foreach (Channel chan in this.myChannels)
                                {
                                    if (CurrentRemoteCmd.Designator == chan.Designator)
                                    {
                                        cc.Chan = chan;
                                        cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                        break;
                                    }
                                }
                            }
                        }

                        else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                        {
                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                        }
                    }
                    else if ((CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.INTERNAL))
                    {
                        // Only the TIMEDOUT outcome of an INTERNAL command is handled, which is
                        // how such a command ends after its wait in CommandOutput.
                        if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                        {
                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same dispatch as CommandInput, for the Eye received queue and against the same
        /// myChannels list. It skips the null that a stopped queue returns.
        /// </summary>
        internal void CommandInputEye()
        {
            while (this.KillInputThreadEye == false)
            {
                ChannelCommand cc = this.RemoveCmdFromInputQueueEye();
                if (cc != null)
                {
                    Type myCommandType = cc.Command.GetType();

                    if (myCommandType == typeof(RemoteCommand))
                    {
                        RemoteCommand CurrentRemoteCmd = (RemoteCommand)cc.Command;

                        if (CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.GET)
                        {
                            if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                            {
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            if (chan.CmdToWaitFor == CurrentRemoteCmd.Cmd)
                                            {
                                                chan.WaitForReceive.Set();
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }

                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                        }
                        else if (CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.SET)
                        {
                            if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                            {
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            if (chan.CmdToWaitFor == CurrentRemoteCmd.Cmd)
                                            {
                                                chan.WaitForReceive.Set();
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }

                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                        }
                        else if ((CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.INTERNAL))
                        {
                            if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as CommandInput, for the Spec received queue and against the same
        /// myChannels list. Raw spectral payloads never arrive here, because OnDataReceivedSpec
        /// delivers them directly.
        /// </summary>
        internal void CommandInputSpec()
        {
            while (this.KillInputThreadSpec == false)
            {
                ChannelCommand cc = this.RemoveCmdFromInputQueueSpec();
                if (cc != null)
                {
                    Type myCommandType = cc.Command.GetType();

                    if (myCommandType == typeof(RemoteCommand))
                    {
                        RemoteCommand CurrentRemoteCmd = (RemoteCommand)cc.Command;

                        if (CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.GET)
                        {
                            if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                            {
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            if (chan.CmdToWaitFor == CurrentRemoteCmd.Cmd)
                                            {
                                                chan.WaitForReceive.Set();
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }

                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                        }
                        else if (CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.SET)
                        {
                            if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.RECEIVED)
                            {
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            if (chan.CmdToWaitFor == CurrentRemoteCmd.Cmd)
                                            {
                                                chan.WaitForReceive.Set();
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.NACKED)
                            {
                                if (cc.Chan != null)
                                {
                                    cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                }
                                else
                                {
                                    foreach (Channel chan in this.myChannels)
                                    {
                                        if (CurrentRemoteCmd.Designator == chan.Designator)
                                        {
                                            cc.Chan = chan;
                                            cc.Chan.ProcessCommand(CurrentRemoteCmd);
                                            break;
                                        }
                                    }
                                }
                            }

                            else if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                        }
                        else if ((CurrentRemoteCmd.CmdType == RemoteCommand.CommandType.INTERNAL))
                        {
                            if (CurrentRemoteCmd.CmdStatus == RemoteCommand.CommandStatus.TIMEDOUT)
                            {
                                cc.Chan.ProcessCommand(CurrentRemoteCmd);
                            }
                        }
                    }
                }
            }
        }
    }

}
