/*
 * Represents one receiver channel of a remotely controlled system. It caches each receiver
 * parameter as a string, queues query and change commands through the RemoteSystemController, and
 * updates the cache from the responses. Assigning a property does not change its cached value; it
 * only queues a command carrying the new value, and the cache changes when ProcessCommand later
 * passes the response to CheckForSupportedCmd. That method finds the matching "my" and "prev"
 * fields by reflection from the command text, so the field names, Commands constants and property
 * names must stay aligned. Accepted changes are written to the controller's system log and raised
 * as events, GetSettings queues a batch of queries to fill the cache, and GetMyCurrentParameters
 * renders cached values as CSV lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Passes channel type "R" and an empty third argument to the base constructor; every command
    /// built here is addressed to the designator formed by myType followed by myChanNumber.
    /// </summary>
    public class ReceiverChannel : Channel
    {
        /// <summary>
        /// Command mnemonics sent to the device and matched against responses. Each constant's
        /// value equals its own name, and CheckForSupportedCmd builds field names from the received
        /// text. A new constant whose responses should be cached therefore needs fields named "my"
        /// and "prev" followed by exactly the same text.
        /// </summary>
        public struct Commands
        {
            /// <summary>
            /// Handled apart from the reflection lookup: CheckForSupportedCmd routes accepted SLTSM
            /// responses to ProcessSLTSM, and there are no my/prev fields for it.
            /// </summary>
            public const string SLTSM = "SLTSM"; 
            
            /// <summary>
            /// SYNL, SSLV, AGCA, AGCB, MAFL, RLST and CARL, together with RRSSI, are the names
            /// CheckForSupportedCmd treats as statistics when logging.
            /// </summary>
            public const string SYNL = "SYNL";
            public const string CALK = "CALK";
            public const string SSLV = "SSLV";
            public const string AGCA = "AGCA";
            public const string AGCB = "AGCB";
            public const string MAFL = "MAFL";
            public const string RLST = "RLST";
            public const string CARL = "CARL";
            public const string NAME = "NAME";
            public const string FLST = "FLST";
            public const string FREQ = "FREQ";
            public const string PLYB = "PLYB";
            public const string ACFE = "ACFE";
            public const string ANCF = "ANCF";
            public const string CIFS = "CIFS";
            public const string CINP = "CINP";
            public const string CAMF = "CAMF";
            public const string CAMP = "CAMP";
            public const string AMIP = "AMIP";
            public const string SLPA = "SLPA";
            public const string SLPB = "SLPB";
            public const string AGCT = "AGCT";
            public const string IMPA = "IMPA";
            public const string IMPB = "IMPB";
            public const string POLA = "POLA";
            public const string POLB = "POLB";
            public const string AGCF = "AGCF";
            public const string AGCZ = "AGCZ";
            public const string AGCZB = "AGCZB";            
            public const string AFC = "AFC";
            public const string AFCM = "AFCM";
            public const string ATTN = "ATTN";
            public const string MANG = "MANG";
            public const string CATN = "CATN";
            public const string IFLS = "IFLS";
            public const string AIFB = "AIFB";
            public const string IFBW = "IFBW";
            public const string IFC1 = "IFC1";
            public const string CIF1 = "CIF1";
            public const string IFGC = "IFGC";
            public const string IFGCM = "IFGCM";
            public const string RRSSI = "RRSSI";
            public const string MVAL = "MVAL";
            public const string CVAL = "CVAL";
            public const string CRSI = "CRSI";
            public const string LSCL = "LSCL";
            public const string LSCI = "LSCI";
            public const string AFCC = "AFCC";
        }
        /// <summary>
        /// Stores the controller reference; every setter, set method and query later goes through
        /// its output queue, so a null RSC makes those calls throw NullReferenceException.
        /// </summary>
        public ReceiverChannel(RemoteSystemController RSC, string Chan)
            : base(DefinedType, Chan, "")
        {
            myRemoteSystemController = RSC;
        }

        // "R" is the channel type used for ReceiverChannel, derived from Channel
        public const string DefinedType = "R";


        /// <summary>
        /// Owner of the output queue, the system log writer and its lock, all used by the setters
        /// and by response processing.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;


        #region ResolutionA

        #region Dynamic Parms
        /// <summary>
        /// Each parameter keeps its last accepted value in a my field and the value it replaced in
        /// a prev field; both start as "Unknown" until a response arrives. CheckForSupportedCmd
        /// reads and writes these fields by reflection, so renaming one silently stops that
        /// parameter from updating.
        /// </summary>
        private string prevSYNL = "Unknown", mySYNL = "Unknown";
        /// <summary>
        /// Only the getters from SYNL through CARL read under myLock; the other getters read their
        /// field without locking.
        /// </summary>
        public string SYNL { get { lock (myLock) { return mySYNL; } } }
        /// <summary>
        /// Value-less command for this channel; for example a myType of "R" and a channel number of
        /// 2 give the designator "R2".
        /// </summary>
        public RemoteCommand SYNL_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.SYNL, true); }

        /// <summary>
        /// CALK is not in the statistics list in CheckForSupportedCmd, so its changes are logged as
        /// CONTROL lines, not STATUS.
        /// </summary>
        private string prevCALK = "Unknown", myCALK = "Unknown";
        public string CALK { get { lock (myLock) { return myCALK; } } }
        public RemoteCommand CALK_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CALK, true); }

        private string prevSSLV = "Unknown", mySSLV = "Unknown";
        public string SSLV { get { lock (myLock) { return mySSLV; } } }
        public RemoteCommand SSLV_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.SSLV, true); }

        private string prevAGCA = "Unknown", myAGCA = "Unknown";
        public string AGCA { get { lock (myLock) { return myAGCA; } } }
        public RemoteCommand AGCA_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AGCA, true); }

        private string prevAGCB = "Unknown", myAGCB = "Unknown";
        public string AGCB { get { lock (myLock) { return myAGCB; } } }
        public RemoteCommand AGCB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AGCB, true); }

        private string prevMAFL = "Unknown", myMAFL = "Unknown";
        public string MAFL { get { lock (myLock) { return myMAFL; } } }
        public RemoteCommand MAFL_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.MAFL, true); }

        private string prevRLST = "Unknown", myRLST = "Unknown";
        public string RLST { get { lock (myLock) { return myRLST; } } }
        public RemoteCommand RLST_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.RLST, true); }

        private string prevCARL = "Unknown", myCARL = "Unknown";
        public string CARL { get { lock (myLock) { return myCARL; } } }
        public RemoteCommand CARL_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CARL, true); }

        private string prevNAME = "Unknown", myNAME = "Unknown";
        /// <summary>
        /// Assigning does not change NAME at once: the setter queues a command carrying the new
        /// text and returns, and myNAME changes only when an accepted response passes through
        /// CheckForSupportedCmd. Assigning the value already cached sends nothing. Every other
        /// setter except CIF1 follows this pattern.
        /// </summary>
        public string NAME
        {
            get { return myNAME; }
            set
            {
                if (value != myNAME) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd(value)));
            }
        }
        public RemoteCommand NAME_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.NAME, true); }
        /// <summary>
        /// Used by every parameter: the overload without an argument sends a command with no value,
        /// the one with an argument sends the given text as the value.
        /// </summary>
        public RemoteCommand NAME_Cmd(string strName) { return new RemoteCommand(myType + myChanNumber, Commands.NAME, strName, true); }


        private string prevFLST = "Unknown", myFLST = "Unknown";
        /// <summary>
        /// Read-only; the cached value arrives only through a FLST response, which GetSettings
        /// requests.
        /// </summary>
        public string FLST { get { return myFLST; } }
        public RemoteCommand FLST_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.FLST, true); }


        private string prevFREQ = "Unknown", myFREQ = "Unknown";
        /// <summary>
        /// Reading FREQ right after assigning it still returns the old value until the device's
        /// response is processed; a rejected or timed-out set leaves it unchanged.
        /// </summary>
        public string FREQ
        {
            get { return myFREQ; }
            set
            {
                if (value != myFREQ) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, FREQ_Cmd(value)));
            }
        }
        public RemoteCommand FREQ_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.FREQ, true); }
        public RemoteCommand FREQ_Cmd(string Freq) { return new RemoteCommand(myType + myChanNumber, Commands.FREQ, Freq, true); }


        private string prevPLYB = "Unknown", myPLYB = "Unknown";
        public string PLYB
        {
            get { return myPLYB; }
            set
            {
                if (value != myPLYB) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PLYB_Cmd(value)));
            }
        }
        public RemoteCommand PLYB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.PLYB, true); }
        public RemoteCommand PLYB_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.PLYB, Index, true); }

        private string prevACFE = "Unknown", myACFE = "Unknown";
        public string ACFE
        {
            get { return myACFE; }
            set
            {
                if (value != myACFE) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ACFE_Cmd(value)));
            }
        }
        public RemoteCommand ACFE_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.ACFE, true); }
        public RemoteCommand ACFE_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.ACFE, Index, true); }

        private string prevANCF = "Unknown", myANCF = "Unknown";
        public string ANCF
        {
            get { return myANCF; }
            set
            {
                if (value != myANCF) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ANCF_Cmd(value)));
            }
        }
        public RemoteCommand ANCF_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.ANCF, true); }
        public RemoteCommand ANCF_Cmd(string Offset) { return new RemoteCommand(myType + myChanNumber, Commands.ANCF, Offset, true); }

        private string prevCIFS = "Unknown", myCIFS = "Unknown";
        public string CIFS
        {
            get { return myCIFS; }
            set
            {
                if (value != myCIFS) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CIFS_Cmd(value)));
            }
        }
        public RemoteCommand CIFS_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CIFS, true); }
        public RemoteCommand CIFS_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.CIFS, Index, true); }

        private string prevCAMF = "Unknown", myCAMF = "Unknown";
        public string CAMF
        {
            get { return myCAMF; }
            set
            {
                if (value != myCAMF) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMF_Cmd(value)));
            }
        }
        public RemoteCommand CAMF_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CAMF, true); }
        public RemoteCommand CAMF_Cmd(string Freq) { return new RemoteCommand(myType + myChanNumber, Commands.CAMF, Freq, true); }

        private string prevCAMP = "Unknown", myCAMP = "Unknown";
        public string CAMP
        {
            get { return myCAMP; }
            set
            {
                if (value != myCAMP) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMP_Cmd(value)));
            }
        }
        public RemoteCommand CAMP_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CAMP, true); }
        public RemoteCommand CAMP_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.CAMP, Index, true); }



        private string prevAMIP = "Unknown", myAMIP = "Unknown";
        public string AMIP
        {
            get { return myAMIP; }
            set
            {
                if (value != myAMIP) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AMIP_Cmd(value)));
            }
        }
        public RemoteCommand AMIP_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AMIP, true); }
        public RemoteCommand AMIP_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AMIP, Index, true); }

        private string prevSLPA = "Unknown", mySLPA = "Unknown";
        public string SLPA
        {
            get { return mySLPA; }
            set
            {
                if (value != mySLPA) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPA_Cmd(value)));
            }
        }
        public RemoteCommand SLPA_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.SLPA, true); }
        public RemoteCommand SLPA_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.SLPA, Index, true); }

        private string prevSLPB = "Unknown", mySLPB = "Unknown";
        public string SLPB
        {
            get { return mySLPB; }
            set
            {
                if (value != mySLPB) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPB_Cmd(value)));
            }
        }
        public RemoteCommand SLPB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.SLPB, true); }
        public RemoteCommand SLPB_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.SLPB, Index, true); }


        private string prevAGCT = "Unknown", myAGCT = "Unknown";
        public string AGCT
        {
            get { return myAGCT; }
            set
            {
                if (value != myAGCT) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCT_Cmd(value)));
            }
        }
        public RemoteCommand AGCT_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AGCT, true); }
        public RemoteCommand AGCT_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AGCT, Index, true); }


        private string prevIMPA = "Unknown", myIMPA = "Unknown";
        public string IMPA
        {
            get { return myIMPA; }
            set
            {
                if (value != myIMPA) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPA_Cmd(value)));
            }
        }
        public RemoteCommand IMPA_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.IMPA, true); }
        public RemoteCommand IMPA_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.IMPA, Index, true); }

        private string prevIMPB = "Unknown", myIMPB = "Unknown";
        public string IMPB
        {
            get { return myIMPB; }
            set
            {
                if (value != myIMPB) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPB_Cmd(value)));
            }
        }
        public RemoteCommand IMPB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.IMPB, true); }
        public RemoteCommand IMPB_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.IMPB, Index, true); }


        private string prevPOLA = "Unknown", myPOLA = "Unknown";
        public string POLA
        {
            get { return myPOLA; }
            set
            {
                if (value != myPOLA) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLA_Cmd(value)));
            }
        }
        public RemoteCommand POLA_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.POLA, true); }
        public RemoteCommand POLA_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.POLA, Index, true); }

        private string prevPOLB = "Unknown", myPOLB = "Unknown";
        public string POLB
        {
            get { return myPOLB; }
            set
            {
                if (value != myPOLB) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLB_Cmd(value)));
            }
        }
        public RemoteCommand POLB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.POLB, true); }
        public RemoteCommand POLB_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.POLB, Index, true); }

        private string prevAGCF = "Unknown", myAGCF = "Unknown";
        public string AGCF
        {
            get { return myAGCF; }
            set
            {
                if (value != myAGCF) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCF_Cmd(value)));
            }
        }
        public RemoteCommand AGCF_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AGCF, true); }
        public RemoteCommand AGCF_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AGCF, Index, true); }

        private string prevAGCZ = "Unknown", myAGCZ = "Unknown";
        public string AGCZ
        {
            get { return myAGCZ; }
            set
            {
                if (value != myAGCZ) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCZ_Cmd(value)));
            }
        }
        public RemoteCommand AGCZ_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AGCZ, true); }
        public RemoteCommand AGCZ_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AGCZ, Index, true); }

        private string prevAGCZB = "Unknown", myAGCZB = "Unknown";
        public string AGCZB
        {
            get { return myAGCZB; }
            set
            {
                if (value != myAGCZB) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCZB_Cmd(value)));
            }
        }
        public RemoteCommand AGCZB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AGCZB, true); }
        public RemoteCommand AGCZB_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AGCZB, Index, true); }

        private string prevAFC = "Unknown", myAFC = "Unknown";
        public string AFC
        {
            get { return myAFC; }
            set
            {
                if (value != myAFC) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AFC_Cmd(value)));
            }
        }
        public RemoteCommand AFC_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AFC, true); }
        public RemoteCommand AFC_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AFC, Index, true); }

        // AFC Offset
        private string prevAFCM = "Unknown", myAFCM = "Unknown";
        public string AFCM
        {
            get { return myAFCM; }
            set
            {
                if (value != myAFCM) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AFCM_Cmd(value)));
            }
        }
        public RemoteCommand AFCM_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AFCM, true); }
        public RemoteCommand AFCM_Cmd(string Offset) { return new RemoteCommand(myType + myChanNumber, Commands.AFCM, Offset, true); }

        private string prevATTN = "Unknown", myATTN = "Unknown";
        public string ATTN
        {
            get { return myATTN; }
            set
            {
                if (value != myATTN) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ATTN_Cmd(value)));
            }
        }
        public RemoteCommand ATTN_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.ATTN, true); }
        public RemoteCommand ATTN_Cmd(string Offset) { return new RemoteCommand(myType + myChanNumber, Commands.ATTN, Offset, true); }


        private string prevMANG = "Unknown", myMANG = "Unknown";
        public string MANG 
        {
            get { return myMANG; }
            set
            {
                if (value != myMANG) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, MANG_Cmd(value)));
            }
        }
        public RemoteCommand MANG_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.MANG, true); }
        public RemoteCommand MANG_Cmd(string value) { return new RemoteCommand(myType + myChanNumber, Commands.MANG, value, true); }

        private string prevCINP = "Unknown", myCINP = "Unknown";
        /// <summary>
        /// Same queue-then-confirm pattern as NAME, written compactly.
        /// </summary>
        public string CINP { get { return myCINP; }
            set
            { if (value != myCINP) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CINP_Cmd(value))); } }
        public RemoteCommand CINP_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CINP, true); }
        public RemoteCommand CINP_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.CINP, Index, true); }

        /// <summary>
        /// Starts as an empty string rather than "Unknown", unlike most parameters above.
        /// </summary>
        private string myCATN = "";
        private string prevCATN = "";
        public string CATN
        {
            get
            {
                return myCATN;
            }

            set
            {
                if (value != myCATN) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CATN_Cmd(value)));
            }
        }
        public RemoteCommand CATN_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.CATN,  true); }
        public RemoteCommand CATN_Cmd(string value) { return new RemoteCommand(myType + myChanNumber, Commands.CATN, value, true); }

        private string prevIFLS = "Unknown", myIFLS = "Unknown";
        /// <summary>
        /// Read-only like FLST; it is queried in GetSettings and listed by GetMyCurrentParameters.
        /// </summary>
        public string IFLS { get { return myIFLS; } }
        public RemoteCommand IFLS_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.IFLS, true); }

        private string prevAIFB = "Unknown", myAIFB = "Unknown";
        public string AIFB
        {
            get { return myAIFB; }
            set
            {
                if (value != myAIFB) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AIFB_Cmd(value)));
            }
        }
        public RemoteCommand AIFB_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.AIFB, true); }
        public RemoteCommand AIFB_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.AIFB, Index, true); }


        private string prevIFBW = "Unknown", myIFBW = "Unknown";
        public string IFBW
        {
            get { return myIFBW; }
            set
            {
                if (value != myIFBW) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IFBW_Cmd(value)));
            }
        }
        public RemoteCommand IFBW_Cmd() { return new RemoteCommand(myType + myChanNumber, Commands.IFBW, true); }
        public RemoteCommand IFBW_Cmd(string Index) { return new RemoteCommand(myType + myChanNumber, Commands.IFBW, Index, true); }

        /// <summary>
        /// IFC1 has fields but no property or command helper; a response for IFC1 still finds these
        /// fields through the reflection lookup and is cached, logged and raised as a change.
        /// </summary>
        private string prevIFC1 = "";
        private string myIFC1 = "";
        private string prevCIF1 = "";
        private string myCIF1 = "";
        /// <summary>
        /// Unlike the other setters, this one queues a command on every assignment, even when the
        /// value equals myCIF1, and builds the command inline instead of through a helper.
        /// </summary>
        public string CIF1
        {
            get { return myCIF1; }
            set {             myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber,  Commands.CIF1, value, true))); }
        }

        /// <summary>
        /// Apart from RRSSI these pairs have no getter, but responses for IFGC, IFGCM, MVAL, CRSI,
        /// LSCL and LSCI find them in CheckForSupportedCmd, so those responses are cached, logged
        /// and raised as changes.
        /// </summary>
        private string prevIFGC = "";
        private string myIFGC = "";
        private string prevIFGCM = "";
        private string myIFGCM = "";
        private string prevMVAL = "";
        private string myMVAL = "";
        private string prevCRSI = "";
        private string myCRSI = "";
        /// <summary>
        /// RRSSI is in the statistics list in CheckForSupportedCmd, so its changes are logged as
        /// STATUS lines and can be filtered out.
        /// </summary>
        public string RRSSI { get { return myRRSSI; } }
        private string prevRRSSI = "";
        private string myRRSSI = "";
        private string prevLSCL = "";
        private string myLSCL = "";
        private string prevLSCI = "";
        private string myLSCI = "";


        /// <summary>
        /// Write-only command methods: each formats its arguments into the command value and queues
        /// it without touching any cached field. The cache is updated only if the response's
        /// command text has matching my/prev fields.
        /// </summary>
        public void setLSCI(int d)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.LSCI, d.ToString(), true)));
        }
        public void setLSCL(string d)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.LSCL, d, true)));
        }
        /// <summary>
        /// No myAFCC field exists, so a response to this command stops at the reflection lookup in
        /// CheckForSupportedCmd without logging or raising events.
        /// </summary>
        public void setAFCC(int d)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.AFCC, d.ToString(), true)));
        }
        /// <summary>
        /// Sends both numbers as one comma-separated value, for example addr 16 and data 255 give
        /// "16,255". There is no myCVAL field, so the response is not cached.
        /// </summary>
        public void setCVAL(int addr, int data)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.CVAL, string.Format("{0},{1}",addr, data), true)));
        }
        public void setMVAL(int addr)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.MVAL, addr.ToString(), true)));
        }
        /// <summary>
        /// Packs both integers as "ref,base", for example 3 and 7 give "3,7"; the response lands in
        /// myCRSI and prevCRSI.
        /// </summary>
        public void setCRSI(int ref_, int base_)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.CRSI, string.Format("{0},{1}", ref_, base_), true)));
        }
        /// <summary>
        /// Sends a single space as the value instead of using the value-less form, so the command
        /// still carries a value.
        /// </summary>
        public void setIFGC()
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.IFGC, " ", true)));
        }
        public void setIFGCM(int d)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, Commands.IFGCM, d.ToString(), true)));
        }

        #endregion

        #region "Channel Virtual routines"
        public override void UpdateDynamicSettings()
        {
        }

        /// <summary>
        /// Queues a value-less command for any mnemonic, including ones without a helper such as
        /// SLTSM and CIF1.
        /// </summary>
        public void getCMD(string cmd)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, cmd, true)));
        }

        /// <summary>
        /// Queues queries for NAME, SLTSM and the configurable parameters in this order onto the
        /// controller's queue; the cache fills in as each accepted response goes through
        /// ProcessCommand. Statistic values such as SYNL and CALK are not requested here.
        /// </summary>
        public override void GetSettings()
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd()));
            getCMD(Commands.SLTSM);
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, FLST_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CIFS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, FREQ_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PLYB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ACFE_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ANCF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CINP_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CAMP_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AMIP_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPA_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLPB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCT_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPA_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IMPB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLA_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, POLB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCZ_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AGCZB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AFC_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AFCM_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ATTN_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, MANG_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CATN_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IFLS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, AIFB_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IFBW_Cmd()));
            // CIF1 has no value-less helper, so it is queried through getCMD; its response updates
            // myCIF1 through the reflection lookup.
            getCMD(Commands.CIF1);
        }
        #endregion

        #region Process Commands and Responses

        /// <summary>
        /// Entry point for responses. The cast throws InvalidCastException for any Command that is
        /// not a RemoteCommand. Only accepted GETs and SETs that were received, acknowledged,
        /// rejected or timed out reach CheckForSupportedCmd; every other combination, COMMERROR
        /// included, is dropped.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand RC = (RemoteCommand)Cmd;
            switch (RC.CmdType)
            {
                case (RemoteCommand.CommandType.GET):
                    {
                        switch (RC.CmdStatus)
                        {
                            case (RemoteCommand.CommandStatus.ACKED):
                                {
                                    CheckForSupportedCmd(RC.Designator, RC.Cmd, RC.RcvdData,RC.CmdStatus, RC.CmdType);
                                }; break;
                            case (RemoteCommand.CommandStatus.RECEIVED):
                                {
                                }; break;
                            // A failed query leaves the cached value untouched and raises no
                            // event.
                            case (RemoteCommand.CommandStatus.NACKED):
                            case (RemoteCommand.CommandStatus.TIMEDOUT):
                                {
                                }; break;
                            case (RemoteCommand.CommandStatus.COMMERROR):
                                {
                                }; break;
                            default: return;
                        }
 
                        break;
                    }
                case (RemoteCommand.CommandType.SET):
                    {
                        switch (RC.CmdStatus)
                        {
                            // A RECEIVED set counts as accepted and updates the cache just as an
                            // ACKED one does.
                            case (RemoteCommand.CommandStatus.RECEIVED):
                            case (RemoteCommand.CommandStatus.ACKED):
                                {
                                    CheckForSupportedCmd(RC.Designator, RC.Cmd, RC.RcvdData, RC.CmdStatus, RC.CmdType);
                                };  break;
                            // Forwarded so that CheckForSupportedCmd can raise SettingFailed and
                            // re-announce the value still in force.
                            case (RemoteCommand.CommandStatus.NACKED):
                            case (RemoteCommand.CommandStatus.TIMEDOUT):
                                {
                                    CheckForSupportedCmd(RC.Designator, RC.Cmd, RC.RcvdData, RC.CmdStatus, RC.CmdType);
                                }break;
                            case (RemoteCommand.CommandStatus.COMMERROR):
                                {
                                }; break;
                            default: return;
                        }
                    }break;

                 // Command types other than GET and SET are ignored.
                 default: return;
            }
        }

        /// <summary>
        /// Applies one response to the cache: derives accept or reject from the status, resolves
        /// the field pair by name, updates it, then logs and raises events only when something
        /// changed. Example: an accepted FREQ response with Data "1500" while myFREQ holds "1400"
        /// sets prevFREQ to "1400" and myFREQ to "1500", writes a CONTROL log line and raises
        /// SettingChanged("FREQ", "1500") and NotifyPropertyChanged("FREQ").
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            // Starts true so that a rejected set still reaches the logging and event steps below.
            bool changed = true;
            bool ackCmd = false;
            bool nackCmd = false;
            #region Handle Command Status
            // If ACK/NACK, we handle the message, otherwise we do nothing.
            if (Type == RemoteCommand.CommandType.GET)
            {
                // Repeats the filtering done in ProcessCommand to set the flags; a GET counts only
                // when ACKED, and any other status ends processing here.
                if (Status == RemoteCommand.CommandStatus.ACKED) ackCmd = true;
                else return;
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if ( Status == RemoteCommand.CommandStatus.ACKED || Status == RemoteCommand.CommandStatus.RECEIVED) ackCmd = true;
                else if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT) nackCmd = true;
                else return;
            }
            else
                return;
            #endregion

            // SLTSM bypasses the field lookup: only accepted responses are passed on, and it
            // produces no log line or event.
            if (Cmd == Commands.SLTSM)
            {
                if( ackCmd ) ProcessSLTSM(Data);
                return;
            }

            // Cover the rest of the commands by looking up their "my" and "prev" fields
            Type myReceiverChannelType = typeof(ReceiverChannel);
            // Names are built from the raw command text, e.g. "FREQ" gives myFREQ and prevFREQ.
            // GetField without IgnoreCase is case-sensitive, so a response in another case, or a
            // command with no such field, is dropped without logging or events.
            string fvName = "my" + Cmd;
            string fvPrevName = "prev" + Cmd;
            FieldInfo fi = myReceiverChannelType.GetField(fvName, BindingFlags.Instance | BindingFlags.NonPublic);
            if (fi == null) return;
            object fval = fi.GetValue(this);
                FieldInfo fiprev = myReceiverChannelType.GetField(fvPrevName, BindingFlags.Instance | BindingFlags.NonPublic);
                // Both fields must exist; a command with only one of them is ignored entirely.
                if (fiprev == null) return;

                // On reject or timeout the cache is kept. SettingFailed reports the command, the
                // attempted value and the current one, and Data is then replaced by the current
                // value, so the log line and SettingChanged below announce the value still in
                // force.
                if (nackCmd)
                {
                    OnSettingFailed(new SettingFailedEventArgs(Cmd, Data, (string)fval));
                    Data = (string)fval;
                }
                else if (ackCmd) 
                {
                    // An accepted value equal to the cache, such as a repeated answer to the same
                    // query, causes no log entry and no events.
                    if ((string)fval == Data)
                    {
                        changed = false;
                    }
                    else
                    {
                        // The replaced value moves to the prev field before the new one is stored
                        // in the my field.
                        fiprev.SetValue(this, fval);
                        fi.SetValue(this, Data);
                    }
                }
                else return;

            // Statistic commands are logged as STATUS and can be suppressed; every other command
            // is logged as CONTROL. The list is rebuilt on every call.
            bool isStatistic = new System.Collections.Generic.List<string>() { "SYNL", "SSLV", "AGCA", "AGCB", "MAFL", "RLST", "CARL", "RRSSI" }.Contains(Cmd);

            if (changed)
            {
                // The lock is held across the null check and the write, so both see the same
                // writer, provided every other user of twSYSLog takes the same lock.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        // A failed write stops system logging by calling StopSYSLogging on the
                        // controller's first channel, which must be a UniversalChannel for the
                        // cast to succeed.
                        try
                        {
                            if (isStatistic)
                            {
                                // When parmLogFilterStats is set, statistic changes skip the log
                                // but still raise events below. The timestamp format puts commas
                                // between month, day, year, hour, minute, second and millisecond,
                                // so each becomes its own CSV column, followed by the kind,
                                // designator, translated parameter name and value.
                                if (!Channel.parmLogFilterStats)
                                    myRemoteSystemController.twSYSLog.WriteLine($"{TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff")}," +
                                        $"STATUS,{Designator},{ParmTranslate.Cmd(Cmd)},{Data}");
                            }
                            else
                                myRemoteSystemController.twSYSLog.WriteLine($"{TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff")}," +
                                    $"CONTROL,{Designator},{ParmTranslate.Cmd(Cmd)},{Data}");
                        }
                        catch
                        {
                            ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                        }
                    }
                }
            }
            // if value new or not    
            if (changed)
            {
                // Also raised for rejected sets, carrying the current value, which lets listeners
                // restore their display. NotifyPropertyChanged receives the command text, which
                // matches the name of the property that exposes the value.
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                NotifyPropertyChanged(Cmd);
            }
        }

        void ProcessSLTSM(string data)
        {
        }
        #endregion
 
        #endregion

        #region Panel Support
        /// <summary>
        /// Builds one CRLF-terminated CSV line per listed parameter from the current getters, in
        /// the form strDateTime, CURRENT, designator, translated parameter name, value. Parameters
        /// never answered show "Unknown".
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            // Lines are appended in a fixed order, and that order decides the line order of the
            // output.
            string Temp = "";
            // Command(Chan var, ParmTranslate.Cmd(struct) , getter) 
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n",strDateTime, Designator, ParmTranslate.Cmd(Commands.NAME), NAME); 
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.SYNL), SYNL);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.SSLV), SSLV);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AGCA), AGCA);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AGCB), AGCB);
            Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.MAFL), MAFL);
            Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.RLST), RLST);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.FREQ), FREQ);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.PLYB), PLYB);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.ACFE), ACFE);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.ANCF), ANCF);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.CIFS), CIFS);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.CAMF), CAMF);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.CAMP), CAMP);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AMIP), AMIP);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.SLPA), SLPA);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.SLPB), SLPB);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AGCT), AGCT);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.IMPA), IMPA);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.IMPB), IMPB);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.POLA), POLA);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.POLB), POLB);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AGCF), AGCF);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AGCZ), AGCZ);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AGCZB), AGCZB);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AFC), AFC);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AFCM), AFCM);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.ATTN), ATTN);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.MANG), MANG);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.AIFB), AIFB);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.IFBW), IFBW);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.CINP), CINP);
                Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.IFLS), IFLS);
            return Temp;
        }
        #endregion
    }
}
