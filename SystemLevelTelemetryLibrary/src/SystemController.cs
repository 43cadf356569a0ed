/*
 * Forms the abstract base for one telemetry system connection: it holds the connection-state
 * flags, the transmit and receive command queues, timers, a stopwatch, and the discovered channels
 * and cards. Derived classes supply the port name, connecting, closing, and the output and input
 * threads that move ChannelCommand objects. Callers subscribe to the connection, configuring and
 * preset-loading events, which derived code raises through the public On... methods.
 * DetectChannels starts channel discovery; for a remote controller it queues a system-type command
 * through the derived AddCmdToOutputQueue.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

namespace System_Level_Telemetry_Library
{
    public abstract class SystemController
    {

        //Thread for sending commands
        internal Thread CommandOutputThread;
        internal bool KillOutputThread = false;

        //Thread for receiving commands
        internal Thread CommandInputThread;
        internal bool KillInputThread = false;
              
        /// <summary>
        /// Browsable(false) hides these public flags from property-grid style editors while keeping
        /// them reachable from code.
        /// </summary>
        [Browsable(false)]
        public bool boolInitiallyConnected = false;                      //Flag to indicate connection to a system, useful for Device Configuration:  Boolean initialized to false

        [Browsable(false)]
        public bool boolNetworkConnected = false;                        //Flag to indicate if physical connection is open, useful for Device Configuration

        [Browsable(false)]
        public bool boolSystemConnected = false;                         //Flag to indicate if specific system is open, useful for Device Configuration

        [Browsable(false)]
        public bool boolChannelsCreated = false;                         //Flag to indicate if Channels array has been created for user Channel Descriptions, reset when device is connected or disconnected.

        internal bool boolCheckedForChannels = false;

        /// <summary>
        /// Left null by this class; a derived class must create them before commands are queued or
        /// read.
        /// </summary>
        internal BlockingQueue<ChannelCommand> myTransmitCmdQueue;
        internal BlockingQueue<ChannelCommand> myReceivedCmdQueue;

        internal bool boolFindingChannels = true;

        internal bool boolRECEIVING = false;

        internal ChannelCommand CurrentChannelCmd = null;

        internal ChannelCommand PreviousChannelCmd = null;

        internal System.Threading.Timer TimeOutTmr = null;

        internal System.Threading.Timer ReConnectTmr = null;

        public System.Threading.Thread FindChannelsThread = null;

        /// <summary>
        /// Two kinds of wake-up: the manual-reset event stays signaled until it is reset and
        /// releases every waiter, while the auto-reset one releases a single waiter and then resets
        /// itself.
        /// </summary>
        internal System.Threading.ManualResetEvent OutputThreadSignal = null;
        internal System.Threading.AutoResetEvent FindChannelThreadSignal = null;

        public System.Diagnostics.Stopwatch myStopWatch = null;

        internal int CmdCounter = 0;

        internal List<byte> myDataRcvd = new List<byte>();

        /// <summary>
        /// Starts as NOT_CONNECTED and is exposed read-only through the SystemStatus property.
        /// </summary>
        public SystemStatus mySystemStatus = SystemStatus.NOT_CONNECTED;

        public List<Channel> myChannels = new List<Channel>();

        public List<Card> myCards = new List<Card>();

        public string mySystemType = "Unknown";

        public string mySystemIdentifier = "Unknown";

        public string mySystemVersion = "Unknown";


        public abstract string PortName { get; }

        public SystemStatus SystemStatus
        {
            get { return mySystemStatus; }
        }

        public bool FindingChannels
        {
            get { return boolFindingChannels; }
            set { boolFindingChannels = value; }
        }

        public bool CheckedForChannels
        {
            get { return boolCheckedForChannels; }
            set { boolCheckedForChannels = value; }
        }

        /// <summary>
        /// Set once in the constructor to a fresh Guid, so two controllers for the same port still
        /// have distinct identities.
        /// </summary>
        public Guid InstanceID
        {
            get; private set;
        }

        public event SystemMessageEventHandler SystemConnectionUpdate;
        public void OnSystemConnectionUpdate(SystemMessageEventArgs e)
        {
            // The null-conditional call makes raising with no subscribers a no-op; handlers run
            // synchronously on the raising thread.
            SystemConnectionUpdate?.Invoke(this, e);
        }

        public event SystemMessageEventHandler InitialSystemConnection;
        public void OnInitialSystemConnection(SystemMessageEventArgs e)
        {
            InitialSystemConnection?.Invoke(this, e);
        }

        public event SystemMessageEventHandler InitialSystemConnectionStarted;
        public void OnInitialSystemConnectionStarted(SystemMessageEventArgs e)
        {
            InitialSystemConnectionStarted?.Invoke(this, e);
        }

        public event SystemMessageEventHandler InitialSystemConnectionDisconnected;
        public void OnInitialSystemConnectionDisconnected(SystemMessageEventArgs e)
        {
            InitialSystemConnectionDisconnected?.Invoke(this, e);
        }

        public event SystemMessageEventHandler SystemAdded;
        public void OnSystemAdded(SystemMessageEventArgs e)
        {
            SystemAdded?.Invoke(this, e);
        }

        public event SystemMessageEventHandler SystemRemoved;
        public void OnSystemRemoved(SystemMessageEventArgs e)
        {
            SystemRemoved?.Invoke(this, e);
        }

        public delegate void ConfiguringEventHandler(object sender, ConfiguringEventArgs e);
        public event ConfiguringEventHandler ConfiguringUpdate;
        public void OnConfiguringUpdate( ConfiguringEventArgs e)
        {
            ConfiguringUpdate?.Invoke(this, e);
        }

        public delegate void LocalPresetLoadingEventHandler(object sender, LocalPresetLoadingEventArgs e);
        public event LocalPresetLoadingEventHandler LocalPresetLoadingUpdate;
        public void OnLocalPresetLoadingUpdate(LocalPresetLoadingEventArgs e)
        {
            LocalPresetLoadingUpdate?.Invoke(this, e);
        }
       
       
        /// <summary>
        /// Internal, so only types in this assembly can derive from this class. The stopwatch is
        /// created here but not started.
        /// </summary>
        internal SystemController()
        {
            InstanceID = Guid.NewGuid();             
            myStopWatch = new Stopwatch();
        }


        internal abstract void AddCmdToOutputQueue(ChannelCommand CC);
        internal abstract ChannelCommand RemoveCmdFromInputQueue();

        public abstract void ConnectToSystem();
        internal abstract void CloseSystem();       
        public abstract void Shutdown();
        
        internal void SignalFindChannelThread()
        {
        }

        public void DetectChannels()
        {
            // Exact type match: a class derived from RemoteSystemController would not pass this
            // test, and other controllers do nothing here.
            if (GetType() == typeof(RemoteSystemController))
            {
                // Until channels are marked as created, the list is rebuilt as a single
                // UniversalChannel; this method never sets boolChannelsCreated itself, so each
                // call rebuilds the list again until some other code sets it.
                if (!boolChannelsCreated)
                {
                    myChannels.Clear();
                    myChannels.Add(new UniversalChannel((RemoteSystemController)this));
                }

                // Requires myChannels[0] to exist and to be a UniversalChannel; if
                // boolChannelsCreated is true while the list is empty, the index throws
                // ArgumentOutOfRangeException.
                AddCmdToOutputQueue(new ChannelCommand(myChannels[0], ((UniversalChannel)myChannels[0]).STYPE_Cmd()));
            }
        }

        internal void ClearChannelList()
        {
            myChannels.Clear();
        }

        internal abstract void StartCommandOutput();
        internal abstract void StopCommandOutput();
        internal abstract void CommandOutput();

        internal abstract void StartCommandInput();
        internal abstract void StopCommandInput();
        internal abstract void CommandInput();

        public override string ToString()
        {
            // For example, a PortName of "X" with status NOT_CONNECTED gives "X (NOT_CONNECTED)".
            return String.Format("{0} ({1})", PortName, SystemStatus);
        }

        private delegate List<Channel> FindChannelsDelegate();

        public delegate void SystemMessageEventHandler(object sender, SystemMessageEventArgs e);


    }
}
