/*
 * Keeps the settings and status values of one remote channel of type "TM" as cached strings, and
 * turns property writes into commands queued on a RemoteSystemController. Each token in Commands
 * names a pair of fields: my<token> holds the last value the device reported and prev<token> holds
 * the value it replaced. Property getters read the my field under the base class lock. Setters and
 * GetSettings only queue commands; the cached fields change later, when the returned command
 * reaches ProcessCommand and is passed to CheckForSupportedCmd. That method finds the field pair
 * by reflection, stores the new value, writes a line to the controller's system log and raises the
 * change notifications. GetMyCurrentParameters renders the cached configurable values as CSV
 * lines.
 */
using System.Windows.Forms;

using System.Collections.Generic;
using System.Reflection;


namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Channel subclass whose state is all plain strings. It does all sending and logging through
    /// the controller passed to its constructor.
    /// </summary>
    public class TMoIPChannel: Channel
    {
        /// <summary>
        /// Four-letter tokens used in three ways: as the command word given to RemoteCommand, as
        /// the suffix CheckForSupportedCmd appends to "my" and "prev" to find the cached fields by
        /// reflection, and as the key given to ParmTranslate.Cmd for log and report labels. A token
        /// therefore needs fields named exactly my&lt;token&gt; and prev&lt;token&gt;. NAME has no
        /// such fields, so replies for NAME are dropped without any update.
        /// </summary>
        public struct Commands
        {
            public const string STAT = "STAT";
            public const string IEBS = "IEBS";
            public const string PHYS = "PHYS";
            public const string ICCC = "ICCC";
            public const string RATE = "RATE";
            public const string RRAT = "RRAT";
            public const string TXRT = "TXRT";
            public const string TXBT = "TXBT";
            public const string RXBT = "RXBT";
            public const string RETX = "RETX";
            public const string DROP = "DROP";
            public const string OOPS = "OOPS";
            public const string NAME = "NAME";
            public const string IREV = "IREV";
            public const string FLOW = "FLOW";
            public const string PROT = "PROT";
            public const string RMIP = "RMIP";
            public const string PORT = "PORT";
            public const string HEAD = "HEAD";
            public const string BUFF = "BUFF";
            public const string MTUS = "MTUS";
            public const string RBUF = "RBUF";
            public const string INPZ = "INPZ";
            public const string ICLR = "ICLR";
            public const string ID10 = "ID10";
            public const string ENDN = "ENDN";
            public const string SPRT = "SPRT";
            public const string DSIN = "DSIN";
            public const string FSPT = "FSPT";
            public const string FSLN = "FSLN";
            public const string FSMK = "FSMK";
            public const string FSAL = "FSAL";
            public const string FSBW = "FSBW";
            public const string FSMO = "FSMO";
            public const string FSWF = "FSWF";
            public const string FSFL = "FSFL";
            public const string FSST = "FSST";
            public const string BPPK = "BPPK";
            public const string FSMM = "FSMM";
            public const string FSNM = "FSNM";
            public const string FSMI = "FSMI";
            public const string MSCF = "MSCF";
            public const string MFWF = "MFWF";
            public const string CTSH = "CTSH";
            public const string CTTF = "CTTF";
        }

        /// <summary>
        /// Type code passed to the Channel base constructor for every instance of this class.
        /// </summary>
        public const string DefinedType = "TM";

        /// <summary>
        /// Cache fields, one my/prev pair per token. CheckForSupportedCmd reads and writes them by
        /// name through reflection. Renaming one, or changing its type from string, therefore
        /// breaks reply handling for that token without any compile error. Each field keeps its
        /// placeholder until the first reply for its token is applied.
        /// </summary>
        string prevIREV = "Unknown";
        string myIREV = "Unknown";
        string prevSTAT = "Unknown";
        string mySTAT = "Unknown";
        string prevIEBS = "Unknown";
        string myIEBS = "Unknown";
        string prevPHYS = "Unknown";
        string myPHYS = "Unknown";
        string prevICCC = "Unknown";
        string myICCC = "Unknown";
        string prevRATE = "Unknown";
        string myRATE = "Unknown";
        string prevRRAT = "Unknown";
        string myRRAT = "Unknown";
        string prevTXRT = "Unknown";
        string myTXRT = "Unknown";
        string prevTXBT = "Unknown";
        string myTXBT = "Unknown";
        string prevRXBT = "Unknown";
        string myRXBT = "Unknown";
        string prevRETX = "Unknown";
        string myRETX = "Unknown";
        string prevDROP = "Unknown";
        string myDROP = "Unknown";
        string prevOOPS = "Unknown";
        string myOOPS = "Unknown";
        string prevFLOW = "Unknown";
        string myFLOW = "Unknown";
        string prevPROT = "Unknown";
        string myPROT = "Unknown";
        string prevRMIP = "Unknown";
        string myRMIP = "Unknown";
        string prevPORT = "Unknown";
        string myPORT = "Unknown";
        string prevHEAD = "Unknown";
        string myHEAD = "Unknown";
        string prevBUFF = "Unknown";
        string myBUFF = "Unknown";
        string prevMTUS = "Unknown";
        string myMTUS = "Unknown";
        string prevRBUF = "Unknown";
        string myRBUF = "Unknown";
        string prevINPZ = "Unknown";
        string myINPZ = "Unknown";
        string prevICLR = "Unknown";
        string myICLR = "Unknown";
        string prevID10 = "Unknown";
        string myID10 = "Unknown";
        string prevENDN = "Unknown";
        string myENDN = "Unknown";
        string prevSPRT = "Unknown";
        string mySPRT = "Unknown";
        string prevDSIN = "Unknown";
        string myDSIN = "Unknown";

        /// <summary>
        /// FS-group pairs declared in separate blocks. The reflection lookup goes by name only, so
        /// the order of declaration does not matter.
        /// </summary>
        string myFSPT = "Unknown";
        string myFSLN = "Unknown";
        string myFSMK = "Unknown";
        string myFSAL = "Unknown";
        string myFSBW = "Unknown";
        string myFSMO = "Unknown";
        string myFSWF = "Unknown";
        string myFSFL = "Unknown";
        string myFSST = "Unknown";

        string prevFSPT = "Unknown";
        string prevFSLN = "Unknown";
        string prevFSMK = "Unknown";
        string prevFSAL = "Unknown";
        string prevFSBW = "Unknown";
        string prevFSMO = "Unknown";
        string prevFSWF = "Unknown";
        string prevFSFL = "Unknown";
        string prevFSST = "Unknown";

        string myBPPK = "Unknown";
        string prevBPPK = "Unknown";

        /// <summary>
        /// These start from a different placeholder string than the fields above.
        /// GetMyCurrentParameters reports whichever placeholder is still present until a reply
        /// replaces it.
        /// </summary>
        string myFSMM = "Unknow";
        string myFSNM = "Unknow";
        string myFSMI = "Unknow";
        string myMSCF = "Unknow";
        string myMFWF = "Unknow";
        string myCTSH = "Unknow";
        string myCTTF = "Unknow";

        string prevFSMM = "Unknow";
        string prevFSNM = "Unknow";
        string prevFSMI = "Unknow";
        string prevMSCF = "Unknow";
        string prevMFWF = "Unknow";
        string prevCTSH = "Unknow";
        string prevCTTF = "Unknow";

        
        /// <summary>
        /// Target of every queued command, and owner of the system log writer and of the lock used
        /// around it in CheckForSupportedCmd.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;
        /// <summary>
        /// Chan and slot go unchanged to the Channel base constructor together with DefinedType.
        /// RSC must be non-null, because every setter, GetSettings and the logging path dereference
        /// it.
        /// </summary>
        public TMoIPChannel(RemoteSystemController RSC, string Chan, string slot) : base(DefinedType, Chan, slot)
		{
            myRemoteSystemController = RSC;
        }
                
		/// <summary>
		/// Status values that callers can only read. Each getter returns the cached field under
		/// myLock, and that field changes only through CheckForSupportedCmd. GetSettings does not
		/// queue their queries, so they stay at their placeholder until a caller queues the
		/// matching *_Cmd() result.
		/// </summary>
		public string IREV
		{
			get { lock (myLock)	{ return myIREV; } }
		}
		/// <summary>
		/// Builds the value-less command for IREV, addressed to this channel's Designator. Creating
		/// it sends nothing; it has to be wrapped in a ChannelCommand and queued on the controller,
		/// as GetSettings does for the configurable tokens.
		/// </summary>
		public RemoteCommand IREV_Cmd()
		{
			return new RemoteCommand(this.Designator, Commands.IREV, true);
		}		
        public string STAT
        {
            get { lock (myLock) { return mySTAT; } }
        }
        public RemoteCommand STAT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.STAT, true);
        }
        public string IEBS
        {
            get { lock (myLock) { return myIEBS; } }
        }
        public RemoteCommand IEBS_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.IEBS, true);
        }
        public string ICCC
        {
            get { lock (myLock) { return myICCC; } }
        }
        public RemoteCommand ICCC_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.ICCC, true);
        }
        public string RATE
        {
            get { lock (myLock) { return myRATE; } }
        }
        public RemoteCommand RATE_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.RATE, true);
        }
        public string RRAT
        {
            get { lock (myLock) { return myRRAT; } }
        }
        public RemoteCommand RRAT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.RRAT, true);
        }
        public string TXRT
        {
            get { lock (myLock) { return myTXRT; } }
        }
        public RemoteCommand TXRT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.TXRT, true);
        }
        public string TXBT
        {
            get { lock (myLock) { return myTXBT; } }
        }
        public RemoteCommand TXBT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.TXBT, true);
        }
        public string RXBT
        {
            get { lock (myLock) { return myRXBT; } }
        }
        public RemoteCommand RXBT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.RXBT, true);
        }
        public string RETX
        {
            get { lock (myLock) { return myRETX; } }
        }
        public RemoteCommand RETX_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.RETX, true);
        }
        public string DROP
        {
            get { lock (myLock) { return myDROP; } }
        }
        public RemoteCommand DROP_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.DROP, true);
        }
        public string OOPS
        {
            get { lock (myLock) { return myOOPS; } }
        }
        public RemoteCommand OOPS_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.OOPS, true);
        }
        
        /// <summary>
        /// Configurable value. The setter queues a command carrying the new value only when it
        /// differs from the cached one, and it never writes the cache itself. Example: with myFLOW
        /// at "1", setting FLOW to "1" queues nothing. Setting it to "2" queues FLOW with "2", and
        /// FLOW still reads "1" until the reply passes through ProcessCommand.
        /// </summary>
        public string FLOW
        {
            get { lock (myLock) { return myFLOW; } }
            set {if (value != myFLOW) {myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, FLOW_Cmd(value)));}}
        }
        public RemoteCommand FLOW_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.FLOW, true);
        }
        /// <summary>
        /// Same token as FLOW_Cmd() but carrying Index as its value; the FLOW setter uses this
        /// form.
        /// </summary>
        public RemoteCommand FLOW_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.FLOW, Index, true);
        }
        public string PROT
        {
            get { lock (myLock) { return myPROT; } }
            set { if (value != myPROT) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PROT_Cmd(value))); } }
        }
        public RemoteCommand PROT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.PROT, true);
        }
        public RemoteCommand PROT_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.PROT, Index, true);
        }
        public string RMIP
        {
            get { lock (myLock) { return myRMIP; } }
            set { if (value != myRMIP) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RMIP_Cmd(value))); } }
        }
        public RemoteCommand RMIP_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.RMIP, true);
        }
        public RemoteCommand RMIP_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.RMIP, Index, true);
        }
        public string PORT
        {
            get { lock (myLock) { return myPORT; } }
            set { if (value != myPORT) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PORT_Cmd(value))); } }
        }
        public RemoteCommand PORT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.PORT, true);
        }
        public RemoteCommand PORT_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.PORT, Index, true);
        }
        public string HEAD
        {
            get { lock (myLock) { return myHEAD; } }
            set { if (value != myHEAD) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, HEAD_Cmd(value))); } }
        }
        public RemoteCommand HEAD_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.HEAD, true);
        }
        public RemoteCommand HEAD_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.HEAD, Index, true);
        }
        public string BUFF
        {
            get { lock (myLock) { return myBUFF; } }
            set { if (value != myBUFF) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, BUFF_Cmd(value))); } }
        }
        public RemoteCommand BUFF_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.BUFF, true);
        }
        public RemoteCommand BUFF_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.BUFF, Index, true);
        }
        public string MTUS
        {
            get { lock (myLock) { return myMTUS; } }
            set { if (value != myMTUS) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, MTUS_Cmd(value))); } }
        }
        public RemoteCommand MTUS_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.MTUS, true);
        }
        public RemoteCommand MTUS_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.MTUS, Index, true);
        }
        public string RBUF
        {
            get { lock (myLock) { return myRBUF; } }
            set { if (value != myRBUF) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RBUF_Cmd(value))); } }
        }
        public RemoteCommand RBUF_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.RBUF, true);
        }
        public RemoteCommand RBUF_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.RBUF, Index, true);
        }
        public string INPZ
        {
            get { lock (myLock) { return myINPZ; } }
            set { if (value != myINPZ) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, INPZ_Cmd(value))); } }
        }
        public RemoteCommand INPZ_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.INPZ, true);
        }
        public RemoteCommand INPZ_Cmd(string Index)
        {
            return new RemoteCommand(this.Designator, Commands.INPZ, Index, true);
        }
        /// <summary>
        /// ICLR has no property, so ICLR_set below is the only member here that queues it.
        /// </summary>
        public RemoteCommand ICLR_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.ICLR, true);
        }
        /// <summary>
        /// Queues ICLR without a value and without comparing against any cached field, so each call
        /// adds one more command to the queue.
        /// </summary>
        public void ICLR_set()
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ICLR_Cmd()));
        }
        public string ID10
        {
            get { lock (myLock) { return myID10; } }
            set { if (value != myID10) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ID10_Cmd(value))); } }
        }
        /// <summary>
        /// From ID10 to DSIN the value-carrying overload comes first; the setters behave like the
        /// FLOW group, skipping a value equal to the cached one.
        /// </summary>
        public RemoteCommand ID10_Cmd(string data)
        {
            return new RemoteCommand(this.Designator, Commands.ID10, data, true);
        }
        public RemoteCommand ID10_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.ID10, true);
        }
        public string ENDN
        {
            get { lock (myLock) { return myENDN; } }
            set { if (value != myENDN) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ENDN_Cmd(value))); } }
        }
        public RemoteCommand ENDN_Cmd(string data)
        {
            return new RemoteCommand(this.Designator, Commands.ENDN, data, true);
        }
        public RemoteCommand ENDN_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.ENDN, true);
        }
        public string SPRT
        {
            get { lock (myLock) { return mySPRT; } }
            set { if (value != mySPRT) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SPRT_Cmd(value))); } }
        }
        public RemoteCommand SPRT_Cmd(string data)
        {
            return new RemoteCommand(this.Designator, Commands.SPRT, data, true);
        }
        public RemoteCommand SPRT_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.SPRT, true);
        }
        public string DSIN
        {
            get { lock (myLock) { return myDSIN; } }
            set { if (value != myDSIN) { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, DSIN_Cmd(value))); } }
        }
        public RemoteCommand DSIN_Cmd(string data)
        {
            return new RemoteCommand(this.Designator, Commands.DSIN, data, true);
        }
        public RemoteCommand DSIN_Cmd()
        {
            return new RemoteCommand(this.Designator, Commands.DSIN, true);
        }
        /// <summary>
        /// Value-carrying command for any token. The FS-group setters use it instead of per-token
        /// *_Cmd methods.
        /// </summary>
        private RemoteCommand makeRmtCmd(string token, string data)
        {
            return new RemoteCommand(this.Designator, token, data, true);
        }
        /// <summary>
        /// Unlike the FLOW group, these setters queue a command on every assignment, even when the
        /// value equals the cached one. As there, the cache is updated only when the reply is
        /// processed.
        /// </summary>
        public string FSPT
        {
            get { lock (myLock) { return myFSPT; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSPT, value))); }                
        }
        public string FSLN
        {
            get { lock (myLock) { return myFSLN; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSLN, value))); }                
        }
        public string FSMK
        {
            get { lock (myLock) { return myFSMK; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMK, value))); }                
        }
        public string FSAL
        {
            get { lock (myLock) { return myFSAL; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSAL, value))); }                
        }
        public string FSBW
        {
            get { lock (myLock) { return myFSBW; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSBW, value))); }                
        }
        public string FSMO
        {
            get { lock (myLock) { return myFSMO; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMO, value))); }                
        }
        public string FSWF
        {
            get { lock (myLock) { return myFSWF; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSWF, value))); }                
        }
        public string FSFL
        {
            get { lock (myLock) { return myFSFL; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSFL, value))); }                
        }
        /// <summary>
        /// FSST has no setter, but GetSettings still queries it and CheckForSupportedCmd logs it as
        /// a status value.
        /// </summary>
        public string FSST
        {
            get { lock (myLock) { return myFSST; } }                
        }
        /// <summary>
        /// Behaves like the FS-group setters: every assignment queues a command carrying the value.
        /// </summary>
        public string BPPK
        { 
            get { lock (myLock) { return myBPPK; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.BPPK, value))); }                
        }


        public string FSMM
        {
            get { lock (myLock) { return myFSMM; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMM, value))); }
        }
        public string FSNM
        {
            get { lock (myLock) { return myFSNM; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSNM, value))); }
        }
        public string FSMI
        {
            get { lock (myLock) { return myFSMI; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMI, value))); }
        }
        public string MSCF
        {
            get { lock (myLock) { return myMSCF; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.MSCF, value))); }
        }
        public string MFWF
        {
            get { lock (myLock) { return myMFWF; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.MFWF, value))); }
        }
        public string CTSH
        {
            get { lock (myLock) { return myCTSH; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.CTSH, value))); }
        }
        public string CTTF
        {
            get { lock (myLock) { return myCTTF; } }
            set { myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.CTTF, value))); }
        }



        /// <summary>
        /// Receives a command for this channel together with its status and received data. Cmd must
        /// be a RemoteCommand, or the cast below throws. Any command type other than GET or SET is
        /// ignored here.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand RmtCmd = (RemoteCommand)Cmd;
            switch (RmtCmd.CmdType)
            {
                // Only an ACKED GET is applied; a GET with any other status is ignored.
                case RemoteCommand.CommandType.GET:
                    switch (RmtCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(RmtCmd.Designator, RmtCmd.Cmd, RmtCmd.RcvdData, RmtCmd.CmdStatus, RmtCmd.CmdType);
                            break;
                        default:
                            break;
                    }
                    break;
                    
                case RemoteCommand.CommandType.SET:
                    
                    // For SET, the four listed statuses all reach the same call, and
                    // CheckForSupportedCmd separates them again into accepted and rejected cases.
                    // Any other SET status is ignored.
                    switch (RmtCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.RECEIVED:// Successful SET because response was received before command timeout
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(RmtCmd.Designator, RmtCmd.Cmd, RmtCmd.RcvdData, RmtCmd.CmdStatus, RmtCmd.CmdType);// Since a response was received you can't always count on the SET being immediately followed by a GET to verify it
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:// Check for bad result in-order to update tool                              
                            CheckForSupportedCmd(RmtCmd.Designator, RmtCmd.Cmd, RmtCmd.RcvdData, RmtCmd.CmdStatus, RmtCmd.CmdType); // Need to "reset" the GUI when value changed in GUI but in tool was rejected for some reason
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Builds one CRLF-terminated CSV line per configurable or FS-group value, in the form
        /// strDateTime, CURRENT, Designator, translated token, value. Each value is read through
        /// its own locking getter, so the lines are not one atomic snapshot. Example: with FLOW
        /// cached as "2", the first line ends with ParmTranslate.Cmd("FLOW") followed by ",2".
        /// Status values other than FSST are not included.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string ret = "";
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FLOW), FLOW));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.PROT), PROT));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.RMIP), RMIP));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.PORT), PORT));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.HEAD), HEAD));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.BUFF), BUFF));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.MTUS), MTUS));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.RBUF), RBUF));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.INPZ), INPZ));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.ID10), ID10));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.ENDN), ENDN));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.SPRT), SPRT));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.DSIN), DSIN));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSPT), FSPT));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSLN), FSLN));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSMK), FSMK));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSAL), FSAL));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSBW), FSBW));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSMO), FSMO));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSWF), FSWF));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSFL), FSFL));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSST), FSST));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.BPPK), BPPK));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSMM), FSMM));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSNM), FSNM));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FSMI), FSMI));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.MSCF), MSCF));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.MFWF), MFWF));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.CTSH), CTSH));
            ret += (string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.CTTF), CTTF));
            return ret;
        }
        /// <summary>
        /// Value-less counterpart of the two-argument makeRmtCmd; GetSettings uses it for the FS
        /// group.
        /// </summary>
        private RemoteCommand makeRmtCmd(string token)
        {
            return new RemoteCommand(this.Designator, token, true); 
        }
        /// <summary>
        /// Queues a value-less query for each configurable token and each FS-group token, FSST
        /// included, in the order written. Status tokens such as STAT and IREV are not queued. It
        /// returns as soon as everything is queued, and the cache fills in as replies pass through
        /// ProcessCommand.
        /// </summary>
        public override void GetSettings()
        {            
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, FLOW_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PROT_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RMIP_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, HEAD_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, BUFF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, MTUS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PORT_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, RBUF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, INPZ_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ID10_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ENDN_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SPRT_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, DSIN_Cmd()));            
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSPT)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSLN)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMK)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSAL)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSBW)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMO)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSWF)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSFL)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSST)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.BPPK)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMM)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSNM)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.FSMI)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.MSCF)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.MFWF)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.CTSH)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, makeRmtCmd(Commands.CTTF)));            
        }
        public override void UpdateDynamicSettings()
        {
            // Not supported
        }
        /// <summary>
        /// Applies one reply to the cache. The status checks reduce the call to three cases: a GET
        /// that was ACKED, a SET that was ACKED or RECEIVED, or a SET that was NACKED or TIMEDOUT.
        /// Any other combination returns with no effect.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            // This flag decides both the log write and the change notifications. It stays true for
            // a rejected SET, so the cached value is announced again.
            bool recognized = true;
            bool set_reply = false;
            bool set_received = false;
            bool set_timedout = false;

            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED)
                {
                    set_reply = true;
                }
                else
                {
                    return;
                }
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED || Status == RemoteCommand.CommandStatus.RECEIVED)
                {
                    set_received = true;
                }
                else if(Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT)
                { 
                    set_timedout = true;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

                        

            // Fields are looked up by naming convention: Cmd "FLOW" resolves to the private
            // instance fields myFLOW and prevFLOW. A token without such fields, such as NAME,
            // returns here with no log line and no event.
            System.Type type = typeof(TMoIPChannel);
            string TempSettingName = "my" + Cmd;
            string PrevValName = "prev" + Cmd;
            FieldInfo SettingFieldInfo = type.GetField(TempSettingName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (SettingFieldInfo == null)
            {
                recognized = false;
                return;
            }
            // Cast to string further down. This holds only while every field the naming convention
            // matches is a string.
            var oldValue = SettingFieldInfo.GetValue(this);

            FieldInfo OldSettingFieldInfo = type.GetField(PrevValName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (OldSettingFieldInfo == null)
            {
                recognized = false;
                return;
            }

            // Rejected SET: the cache is left unchanged, and Data is replaced by the cached value,
            // so the log line and the events report the value the device still has. Example:
            // myFLOW is "1" and a SET to "2" times out, so subscribers receive FLOW with "1".
            if (set_timedout) { Data = (string)oldValue; }
            else if (set_reply || set_received)
            {
                // Accepted reply: the old value moves to prev and Data becomes current, but only
                // when they differ. Example: myRATE "10" and a GET returning "12" give prevRATE
                // "10" and myRATE "12". A reply of "10" changes nothing and suppresses both the
                // log line and the events. These reflective writes do not take myLock.
                if ((string)oldValue != Data)
                {
                    OldSettingFieldInfo.SetValue(this, oldValue);
                    SettingFieldInfo.SetValue(this, Data);
                }
                else { recognized = false; } // No Change
            }
            else { return; }

			// Don't log STAT in syslog when STAT does not change
			bool status = new List<string>() { Commands.STAT, Commands.IEBS, Commands.PHYS, Commands.ICCC, Commands.RATE, Commands.RRAT, Commands.TXRT, Commands.TXBT, Commands.RXBT, Commands.RETX, Commands.DROP, Commands.OOPS, Commands.FSST }.Contains(Cmd);

			if (recognized)
			{
				// The null test and the write both happen under the controller's lock, so code
				// that also takes that lock cannot swap the writer between them.
				lock (myRemoteSystemController.twSYSLogLock)
				{
					if (myRemoteSystemController.twSYSLog != null)
					{
						// Any exception from the write stops system logging through the
						// controller's first channel. That channel is cast to UniversalChannel, so
						// it must be one, or the handler itself throws.
						try
						{
							// Tokens in the list above are status values. They are logged with the
							// STATUS tag, and only while Channel.parmLogFilterStats is false.
							if (status)
							{
                                if (!Channel.parmLogFilterStats)
                                {
								    // The timestamp is split into comma-separated month, day,
								    // year, hour, minute, second and millisecond fields. Then come
								    // STATUS, this channel's designator, the translated token and
								    // the value.
								    myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",STATUS," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                                }
							}
							else
							{
								// Same format as the STATUS line but tagged CONTROL. These lines
								// do not depend on the filter flag.
								myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",CONTROL," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
							}
						}
						catch { ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging(); }
					}
				}
			}
			
			if (recognized)
            {
                // Raised after the log lock is released. The event args carry the raw token rather
                // than the translated name. NotifyPropertyChanged uses the token as the property
                // name, which matches this class's property names wherever a property exists for
                // that token.
                OnSettingChanged(new SettingChangedEventArgs(Cmd,Data));
				NotifyPropertyChanged(Cmd);
            }
        }
    }
}
