/*
 * Acts as the system-wide "U" channel. It builds RemoteCommand objects, hands them to the shared
 * RemoteSystemController output queue, and folds the device's replies back into its own fields and
 * into controller state. Replies come in through ProcessCommand, which filters them by command
 * type and status and passes the rest to CheckForSupportedCmd, where each command name has its own
 * rule for saving, reverting or ignoring the data. Discovery runs as a chain: an acknowledged
 * STYPE triggers GetSettings, the CHANS reply creates every other channel and asks each for its
 * settings, and a final UPDTD marks the system as connected. The same class opens, writes and
 * closes the AGC and system-parameter log writers held on the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Setters on this class only queue commands. The backing fields change when
    /// CheckForSupportedCmd accepts the device's reply, so a getter keeps returning the old value
    /// until then. CNCL, RTST and TEST are the exceptions: they update their local state at once.
    /// </summary>
    public class UniversalChannel : Channel, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised from CheckForSupportedCmd each time a TIME get or set is acknowledged, whether or
        /// not the time string changed.
        /// </summary>
        public event EventHandler TimeRxEvent;//Used by TimeDate class
        /// <summary>
        /// Both constants go to the base constructor as type and channel number, and every command
        /// designator here is built as myType + myChanNumber.
        /// </summary>
        public const String DefinedType = "U";
        public const String DefinedChannelNumber = "0";
        /// <summary>
        /// Holds the output queue, the channel and card lists, both log writers and the connection
        /// flags. Every command and every shared state change in this class goes through it.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;

        /// <summary>
        /// Used only by the CNCL, TEST and RTST setters. Replies handled in CheckForSupportedCmd
        /// announce their changes through NotifyPropertyChanged and OnSettingChanged instead; both
        /// raise the one PropertyChanged event of Channel.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            NotifyPropertyChanged(name);
        }

        //Defines each Channel specific member variable.
        #region "General Channel Commands"
        private string prevCCOMS = "1", myCCOMS = "1";
        /// <summary>
        /// Each prev/my pair holds the last confirmed value and the one before it. Both start as
        /// "Unknown", except CCOMS, which starts as "1". They are written only in
        /// CheckForSupportedCmd when a reply is accepted, never by the property setters.
        /// </summary>
        private string prevCHANS = "Unknown", myCHANS = "Unknown";
        private string prevCARDS = "Unknown", myCARDS = "Unknown";
        private string prevTLST = "Unknown", myTLST = "Unknown";
        private string prevTMRF = "Unknown", myTMRF = "Unknown";
        private string prevIPV4 = "Unknown", myIPV4 = "Unknown";
        private string prevSTYPE = "Unknown", mySTYPE = "Unknown";
        private string prevSYSID = "Unknown", mySYSID = "Unknown";
        private string prevVERS = "Unknown", myVERS = "Unknown";
        private string prevNAME = "Unknown", myNAME = "Unknown";
        private string prevSLAVE = "Unknown", mySLAVE = "Unknown";
        private string prevTIME = "Unknown", myTIME = "Unknown";
        private string prevSYSC = "Unknown", mySYSC = "Unknown";
        private string prevLOGC = "Unknown", myLOGC = "Unknown";
        private string prevLAGC = "Unknown", myLAGC = "Unknown";
        private string prevAGC8 = "Unknown", myAGC8 = "Unknown";
        private string prevSDM1 = "Unknown", mySDM1 = "Unknown";
        private string prevSDM2 = "Unknown", mySDM2 = "Unknown";
        private string prevSDM3 = "Unknown", mySDM3 = "Unknown";
        private string prevSDM4 = "Unknown", mySDM4 = "Unknown";
        private string prevSDM5 = "Unknown", mySDM5 = "Unknown";
        private string prevSDM6 = "Unknown", mySDM6 = "Unknown";
        /// <summary>
        /// These three pairs start empty instead of "Unknown". VERTSMAIN and VERTSKB are queried
        /// only when the system type contains "RC300", so on other systems they stay empty.
        /// </summary>
        private string prevVERTSMAIN = "", myVERTSMAIN = "";
        private string prevVERTSKB = "", myVERTSKB = "";
        private string prevABSSI = "", myABSSI = "";
        #endregion
        #region "Specific Only Channel Commands"
        /// <summary>
        /// Local state for CNCL, RTST and TEST. Each is set directly by its setter, or by the
        /// device when it sends the command unasked (a remotely requested test).
        /// </summary>
        private bool Cancel;
        private bool startTest;
        private string Test = "";
        /// <summary>
        /// Raw SYSOPT reply text. Any SYSOPT reply that gets past the status filters overwrites it.
        /// </summary>
        public string SYSOPT = "";
        /// <summary>
        /// Set from ABSSI replies: true when the first character of the reply is '1'.
        /// </summary>
        public bool useRawSignalStrength;
        #endregion

        #region "UI Features"
        /// <summary>
        /// No commands are sent here. Querying starts when an STYPE reply is processed in
        /// CheckForSupportedCmd, or when GetSettings is called.
        /// </summary>
        public UniversalChannel(RemoteSystemController RSC) : base(UniversalChannel.DefinedType, UniversalChannel.DefinedChannelNumber, "")
        {
            myRemoteSystemController = RSC;
        }
        #endregion
        #region "General Access Command Interface"

        //Used to grab the current update status of the source downconverter.
        public RemoteCommand UPDTD_Cmd()
        {
            // Built as INTERNAL. ProcessCommand forwards INTERNAL commands only on NACK or
            // time-out, so for UPDTD the outcome that matters is a missing answer.
            // CheckForSupportedCmd treats that outcome as the point at which the system is marked
            // connected. UPDTD is queued at the end of CHANS handling.
            return new RemoteCommand(myType + myChanNumber, "UPDTD", "", RemoteCommand.CommandType.INTERNAL, 1, true);
        }

        //Used to control whether the source is in remote or not.
        public RemoteCommand REMOTE_Cmd(String data)
        {
            // Typed RESPONSE. The REMOTE handling in CheckForSupportedCmd runs only for a
            // GET-typed REMOTE command that arrives with status RECEIVED.
            return new RemoteCommand(myType + myChanNumber, "REMOTE", data, RemoteCommand.CommandType.RESPONSE, 500, true);
        }

        // Gets the system type.
        public String STYPE { get { return (mySTYPE); } }

        /// <summary>
        /// If this GET is NACKed or times out, ProcessCommand asks the controller to DetectChannels
        /// again. An acknowledged reply starts the settings queries while the system is not yet
        /// marked connected.
        /// </summary>
        public RemoteCommand STYPE_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "STYPE", true));
        }

        /// <summary>
        /// Gets or sets if the source is canceling its algorithm processing or not.
        /// </summary>
        public bool CNCL
        {
            get { return (Cancel); }
            set
            {
                // The equality check stops repeated assignments of the same value from sending
                // duplicate commands. The field and listeners change before the device confirms
                // anything, and the value is sent as "1" or "0".
                if (Cancel != value)
                {
                    Cancel = value;
                    OnPropertyChanged("CNCL");
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, "CNCL", (Cancel) ? "1" : "0", true)));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name of the test to run.
        /// </summary>
        public String TEST
        {
            get { return (Test); }
            set
            {
                // Unlike CNCL and RTST there is no equality check, so assigning the same test name
                // again sends TEST again.
                Test = value;
                OnPropertyChanged("TEST");
                myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, "TEST", Test, true)));
            }
        }

        /// <summary>
        /// Gets or sets whether to run the test or not.
        /// </summary>
        public bool RTST
        {
            get { return (startTest); }
            set
            {
                // Same pattern as CNCL: local state and PropertyChanged first, then an RTST
                // command carrying "1" or "0".
                if (startTest != value)
                {
                    startTest = value;
                    OnPropertyChanged("RTST");
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, "RTST", (startTest) ? "1" : "0", true)));
                }
            }
        }

        public String CCOMS { get { return (myCCOMS); } }

        /// <summary>
        /// The reply sets the controller's connection status: "0" means not connected and any other
        /// string means connected.
        /// </summary>
        public RemoteCommand CCOMS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "CCOMS", true));
        }

        // Gets the system identifier.
        public String SYSID { get { return (mySYSID); } }

        public RemoteCommand SYSID_Cmd()
        {
            // The reply is copied into mySYSID and the controller's mySystemIdentifier.
            // StartAGCLogging and StartSYSLogging put mySYSID into new log file names, so it reads
            // "Unknown" there until this reply arrives.
            return (new RemoteCommand(myType + myChanNumber, "SYSID", 1000, true));
        }

        //Returns version number.
        public String VERS { get { return (myVERS); } }

        // Grabs the version number
        public RemoteCommand VERS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "VERS", true));
        }

        //Returns the channel name, or sets the channel name.
        public String NAME
        {
            set
            {
                // Only NAME_Cmd(value) is queued; myNAME stays the same until the device
                // acknowledges. A rejected or timed-out set leaves it unchanged and re-announces
                // the old name.
                if (value != myNAME)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd(value)));
                }
            }
            get
            {
                return (myNAME);
            }
        }

        /// <summary>
        /// Sets/Get the name that represents this channel's cmd string.
        /// </summary>
        /// <returns></returns>
        public RemoteCommand NAME_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "NAME", true));
        }

        public RemoteCommand NAME_Cmd(string strName)
        {
            return (new RemoteCommand(myType + myChanNumber, "NAME", strName, true));
        }

        /// <summary>
        /// Get/Sets if this device is legacy (value = 0) or new (value = 1).
        /// </summary>
        public String SLAVE
        {
            set
            {
                // No equality check here, so every assignment queues a SLAVE set, even one equal
                // to mySLAVE.
                myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLAVE_Cmd(value)));
            }
            get
            {
                return (mySLAVE);
            }
        }

        public RemoteCommand SLAVE_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "SLAVE", true));
        }

        public RemoteCommand SLAVE_Cmd(String Index)
        {
            return (new RemoteCommand(myType + myChanNumber, "SLAVE", Index, true));
        }

        public String CHANS { get { return (myCHANS); } }

        /// <summary>
        /// The reply is the comma-separated channel list that CheckForSupportedCmd uses to create
        /// every other channel on first connection, and to refresh them on later replies.
        /// </summary>
        public RemoteCommand CHANS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "CHANS", true));
        }

        //Returns the Last Agc Log data.
        public String LAGC { get { return (myLAGC); } }

        //Returns the Agc Log data.
        public String LOGC
        {
            get { return (myLOGC); }
            set
            {
                // Compared with the confirmed myLOGC. So LOGC = "1" in StartAGCLogging sends
                // nothing if the device already reported "1", and the same holds for "0" in
                // StopAGCLogging.
                if (value != myLOGC)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, LOGC_Cmd(value)));
                }
            }
        }

        public RemoteCommand LOGC_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "LOGC", true));
        }

        public RemoteCommand LOGC_Cmd(String Index)
        {
            return (new RemoteCommand(myType + myChanNumber, "LOGC", Index, true));
        }

        //Returns the Sys Log status.
        public String SYSC
        {
            get { return (mySYSC); }
            set
            {
                // Compared with the confirmed mySYSC, so StartSYSLogging and StopSYSLogging send
                // SYSC only when the device last reported a different value.
                if (value != mySYSC)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SYSC_Cmd(value)));
                }
            }
        }

        public RemoteCommand SYSC_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "SYSC", true));
        }

        public RemoteCommand SYSC_Cmd(String Index)
        {
            return (new RemoteCommand(myType + myChanNumber, "SYSC", Index, true));
        }

        public String CARDS { get { return (myCARDS); } }

        /// <summary>
        /// The reply is a comma-separated card list. CreateCards rebuilds the controller's card
        /// list from it each time.
        /// </summary>
        public RemoteCommand CARDS_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "CARDS", true));
        }

        /// <summary>
        /// The reply is a space-separated description from which one TMoIP card entry is built and
        /// appended to the card list.
        /// </summary>
        public RemoteCommand TLST_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "TLST", true));
        }

        //Returns the TMRF status, or sets the TMRF to ON (1) or OFF (0).   
        public String TMRF
        {
            get { return (myTMRF); }
            set
            {
                if (value != myTMRF)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, TMRF_Cmd(value)));
                }
            }
        }

        public String IPV4
        {
            get
            {
                return myIPV4;
            }
            set
            {
                if (value != myIPV4)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IPV4_Cmd(value)));
                }
            }
        }

        public RemoteCommand SYSOPT_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "SYSOPT", true));
        }

        public String ABSSI
        {
            get { return myABSSI; }
            set
            {
                // Only the set is queued. myABSSI and useRawSignalStrength change when a reply
                // carrying data comes back.
                if (value != myABSSI)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ABSSI_Cmd(value)));
                }
            }
        }

        public RemoteCommand ABSSI_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "ABSSI", true));
        }

        public RemoteCommand ABSSI_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "ABSSI", val, true));
        }

        public RemoteCommand TMRF_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "TMRF", true));
        }

        public RemoteCommand TMRF_Cmd(String Index)
        {
            return (new RemoteCommand(myType + myChanNumber, "TMRF", Index, true));
        }

        public RemoteCommand IPV4_Cmd(String Index)
        {
            return (new RemoteCommand(myType + myChanNumber, "IPV4", Index, true));
        }

        /// <summary>
        /// All six SDM command builders are identical apart from the command name; the value string
        /// is passed through as given.
        /// </summary>
        public RemoteCommand SDM1_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "SDM1", val, true));
        }

        public RemoteCommand SDM2_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "SDM2", val, true));
        }

        public RemoteCommand SDM3_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "SDM3", val, true));
        }

        public RemoteCommand SDM4_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "SDM4", val, true));
        }

        public RemoteCommand SDM5_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "SDM5", val, true));
        }

        public RemoteCommand SDM6_Cmd(String val)
        {
            return (new RemoteCommand(myType + myChanNumber, "SDM6", val, true));
        }

        //Returns or sets the time.
        public String TIME
        {
            get { return (myTIME); }
            set
            {
                // The assigned value is only compared with myTIME. What gets queued is
                // setTIME_Cmd, which carries this computer's current clock rather than the
                // assigned string.
                if (value != myTIME)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, setTIME_Cmd()));
                }
            }
        }

        public RemoteCommand TIME_Cmd()
        {
            return (new RemoteCommand(myType + myChanNumber, "TIME", true));
        }

        public void RequestTime()
        {
            string Designator = myType + myChanNumber;

            // Skips queuing when a TIME command for this designator is already waiting in the
            // controller, so repeated calls do not stack up identical queries.
            if (!myRemoteSystemController.IsCommandQueued(Designator, "TIME"))
            {
                myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, "TIME", true)));
            }
        }

        public RemoteCommand setTIME_Cmd()
        {
            DateTime now = DateTime.Now;
            // Fields are unpadded and space-separated in month, day, year, hour, minute, second,
            // millisecond order. For example, 9:05:07.042 contributes "9 5 7 42" as the last four
            // fields.
            string timeString = $"{now.Month} {now.Day} {now.Year} {now.Hour} {now.Minute} {now.Second} {now.Millisecond}";

            return (new RemoteCommand(myType + myChanNumber, "TIME", timeString, true));
        }

        //Returns the main version number of the UC350 TS's FPGA.
        public String VERTSMAIN
        {
            get
            {
                return (myVERTSMAIN);
            }
        }

        //Returns the version number of the UC350 TS's Knock KB.
        public String VERTSKB
        {
            get
            {
                return (myVERTSKB);
            }
        }

        //Gets or sets the amount of delay for the DPH1.
        public String SDM1
        {
            get
            {
                return mySDM1;
            }
            set
            {
                // Compared against the last confirmed value; the setter only queues SDM1_Cmd. SDM2
                // to SDM6 follow the same pattern.
                if (value != mySDM1)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SDM1_Cmd(value)));
                }
            }
        }

        //Gets or sets the amount of delay for the DPH2.
        public String SDM2
        {
            get
            {
                return mySDM2;
            }
            set
            {
                if (value != mySDM2)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SDM2_Cmd(value)));
                }
            }
        }

        //Gets or sets the amount of delay for the DPH3.
        public String SDM3
        {
            get
            {
                return mySDM3;
            }
            set
            {
                if (value != mySDM3)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SDM3_Cmd(value)));
                }
            }
        }

        //Gets or sets the amount of delay for the DPH4.
        public String SDM4
        {
            get
            {
                return mySDM4;
            }
            set
            {
                if (value != mySDM4)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SDM4_Cmd(value)));
                }
            }
        }

        //Gets or sets the amount of delay for the DPH5.
        public String SDM5
        {
            get
            {
                return mySDM5;
            }
            set
            {
                if (value != mySDM5)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SDM5_Cmd(value)));
                }
            }
        }

        //Gets or sets the amount of delay for the DPH6.
        public String SDM6
        {
            get
            {
                return mySDM6;
            }
            set
            {
                if (value != mySDM6)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SDM6_Cmd(value)));
                }
            }
        }
        #endregion

        public override void UpdateDynamicSettings()
        {
        }

        /// <summary>
        /// Queues the system-level queries in this order. TIME is sent as a set from this
        /// computer's clock, not read back. CARDS comes before TLST: CreateCards replaces the card
        /// list while TLST appends to it, so a TLST reply handled before the CARDS reply would lose
        /// its card.
        /// </summary>
        public override void GetSettings()
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SYSID_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, VERS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SLAVE_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CHANS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, CARDS_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, setTIME_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, TMRF_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, SYSOPT_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ABSSI_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, TLST_Cmd()));
        }

        /// <summary>
        /// Called from the STYPE handler only when the system type contains "RC300". The replies
        /// fill VERTSMAIN and VERTSKB.
        /// </summary>
        private void GetOtherRC300TSVer()
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, "VERTSMAIN", true)));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, "VERTSKB", true)));
        }

        //Used to update variables and confirm commands related to this channel type.
        internal override void ProcessCommand(Command Cmd)
        {
            // The cast assumes every command routed to this channel is a RemoteCommand. Any other
            // Command type throws here.
            RemoteCommand RCmd = (RemoteCommand)Cmd;

            switch (RCmd.CmdType)
            {
                // Acknowledged GETs are always processed. A RECEIVED GET is processed only for
                // REMOTE. A failed STYPE query restarts channel detection instead of being
                // processed.
                case RemoteCommand.CommandType.GET:
                    switch (RCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(RCmd.Designator, RCmd.Cmd, RCmd.RcvdData, RCmd.CmdStatus, RCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.RECEIVED:
                            if (RCmd.Cmd == "REMOTE")
                            {
                                CheckForSupportedCmd(RCmd.Designator, RCmd.Cmd, RCmd.RcvdData, RCmd.CmdStatus, RCmd.CmdType);
                            }
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            // Only STYPE reacts to a failed GET. Other failed queries are dropped
                            // here, and their fields keep their previous values.
                            if (RCmd.Cmd == "STYPE")
                                myRemoteSystemController.DetectChannels();
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            return;

                    }
                    break;
                // SET replies are passed on for every status except COMMERROR. Failures have to
                // reach CheckForSupportedCmd because NAME, SLAVE, TMRF, SYSC and LOGC re-announce
                // the confirmed value when a set is NACKed or times out.
                case RemoteCommand.CommandType.SET:
                    switch (RCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.RECEIVED:
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(RCmd.Designator, RCmd.Cmd, RCmd.RcvdData, RCmd.CmdStatus, RCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            CheckForSupportedCmd(RCmd.Designator, RCmd.Cmd, RCmd.RcvdData, RCmd.CmdStatus, RCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            return;
                    }
                    break;
                // INTERNAL commands are passed on only when they fail. UPDTD relies on this,
                // because its NACK or time-out is the connection signal.
                case RemoteCommand.CommandType.INTERNAL:
                    switch (RCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            CheckForSupportedCmd(RCmd.Designator, RCmd.Cmd, RCmd.RcvdData, RCmd.CmdStatus, RCmd.CmdType);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Internal method to process and save the data from various commands.
        /// </summary>
        /// <param name="Designator">the designator of the command</param>
        /// <param name="Cmd">the command's string ID</param>
        /// <param name="Data">the received repsponse</param>
        /// <param name="Status">the status of the command</param>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            // Reused for each channel created from the CHANS list.
            Channel newChannel;
            // SaveValue defaults to true. Unless a case clears it, the data is written to the
            // system log as a CONTROL line and announced through NotifyPropertyChanged and
            // OnSettingChanged after the switch. UsePrevious selects a STATUS log line instead.
            bool SaveValue = true, UsePrevious = false;
            // At most one of these flags becomes true. A GET that arrives as RECEIVED passes this
            // filter with all four still false. Any other type, or an unexpected status, returns
            // before the switch.
            bool GET_ACK = false, SET_ACK = false, SET_NACK = false, RESP_NACK = false;
            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED)
                {
                    GET_ACK = true;
                }
                else if (Status != RemoteCommand.CommandStatus.RECEIVED)
                {
                    return;
                }
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED || Status == RemoteCommand.CommandStatus.RECEIVED)
                {
                    SET_ACK = true;
                }
                else if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT)
                {
                    SET_NACK = true;
                }
                else
                {
                    return;
                }
            }
            else if (Type == RemoteCommand.CommandType.INTERNAL)
            {
                if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT)
                {
                    RESP_NACK = true;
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
            //Determines what command has been received, then valid the data, or return no response from the source (if NACK or TIMEOUT).
            switch (Cmd)
            {
                case "CCOMS":
                    // SaveValue is cleared, so nothing is logged or announced as a setting.
                    // Instead the reply sets the controller's status: "0" gives NOT_CONNECTED and
                    // any other string gives CONNECTED. A connection-update event carrying the
                    // port name follows in both cases.
                    if (GET_ACK | SET_ACK)
                    {
                        SaveValue = false;
                        prevCCOMS = myCCOMS;
                        myCCOMS = Data;
                        if (Data == "0")
                        {
                            myRemoteSystemController.mySystemStatus = SystemStatus.NOT_CONNECTED;

                            myRemoteSystemController.OnSystemConnectionUpdate(new SystemMessageEventArgs(myRemoteSystemController, myRemoteSystemController.PortName));
                        }
                        else
                        {
                            myRemoteSystemController.mySystemStatus = SystemStatus.CONNECTED;

                            myRemoteSystemController.OnSystemConnectionUpdate(new SystemMessageEventArgs(myRemoteSystemController, myRemoteSystemController.PortName));
                        }
                    }
                    break;
                //Universal Channel Commands Being Processed.
                case "UPDTD":
                    // Runs when the queued UPDTD gets no answer. The first time,
                    // boolInitiallyConnected flips, the initial-connection event fires, and
                    // ConnectToSystemEye and ConnectToSystemSpec are called. Later rounds, such as
                    // after another CHANS reply, only set CONNECTED and raise a connection update.
                    if (RESP_NACK)
                    {
                        SaveValue = false;
                        // With boolSystemConnected true, later STYPE replies no longer re-run
                        // GetSettings.
                        myRemoteSystemController.boolSystemConnected = true;
                        if (!myRemoteSystemController.boolInitiallyConnected)
                        {
                            myRemoteSystemController.boolInitiallyConnected = true;

                            myRemoteSystemController.mySystemStatus = SystemStatus.CONNECTED;

                            myRemoteSystemController.OnInitialSystemConnection(new SystemMessageEventArgs(myRemoteSystemController, "Initially Connected To System, All Channels Updated"));

                            myRemoteSystemController.ConnectToSystemEye();
                            myRemoteSystemController.ConnectToSystemSpec();
                        }
                        else
                        {
                            myRemoteSystemController.mySystemStatus = SystemStatus.CONNECTED;

                            myRemoteSystemController.OnSystemConnectionUpdate(new SystemMessageEventArgs(myRemoteSystemController, myRemoteSystemController.PortName));
                        }
                    }
                    break;
                case "UPDT":
                    if (SET_ACK)
                    {
                        // "0" reports configuration in progress and "1" reports it finished; any
                        // other string raises nothing. SaveValue is left true, so the value is
                        // also logged and announced.
                        if (Data == "0")
                        {
                            myRemoteSystemController.OnConfiguringUpdate(new ConfiguringEventArgs(true, myRemoteSystemController, "Currently Configuring......"));
                        }
                        else if (Data == "1")
                        {
                            myRemoteSystemController.OnConfiguringUpdate(new ConfiguringEventArgs(false, myRemoteSystemController, "Configuring Finished"));
                        }
                    }
                    break;
                case "PDONE":
                    if (SET_ACK)
                    {
                        SaveValue = false;
                        // Same mapping as UPDT but for local preset loading, and SaveValue is
                        // cleared so nothing is logged.
                        if (Data == "0")
                        {
                            myRemoteSystemController.OnLocalPresetLoadingUpdate(new LocalPresetLoadingEventArgs(true, myRemoteSystemController, "Currently Loading Local Preset......"));
                        }
                        else if (Data == "1")
                        {
                            myRemoteSystemController.OnLocalPresetLoadingUpdate(new LocalPresetLoadingEventArgs(false, myRemoteSystemController, "Local Preset Loaded"));
                        }
                    }
                    break;
                case "STYPE":
                    if (GET_ACK)
                    {
                        SaveValue = false;
                        //Tells whether this system is a 350 or a 75 (ie no demod or comb channels).
                        prevSTYPE = mySTYPE;
                        mySTYPE = Data;
                        myRemoteSystemController.mySystemType = mySTYPE;
                        // Before the system is marked connected, this reply is what starts the
                        // full settings query. "RC300" is matched with Contains here, whereas
                        // StartAGCLogging compares the system type for exact equality.
                        if (!myRemoteSystemController.boolSystemConnected)
                        {
                            GetSettings();

                            if (mySTYPE.Contains("RC300"))
                            {
                                GetOtherRC300TSVer();
                            }
                        }
                    }
                    break;
                case "SYSID":
                    if (GET_ACK)
                    {
                        SaveValue = false;
                        //Returns:24244-26725-35435 (ex), or 0
                        prevSYSID = mySYSID;
                        mySYSID = Data;
                        myRemoteSystemController.mySystemIdentifier = mySYSID;
                    }
                    break;
                case "VERS":
                    if (GET_ACK)
                    {
                        SaveValue = false;
                        //#.# (ex), or 0
                        prevVERS = myVERS;
                        myVERS = Data;
                        myRemoteSystemController.mySystemVersion = myVERS;
                    }
                    break;
                case "VERTSMAIN":
                    if (GET_ACK)
                    {
                        SaveValue = false;
                        //#.#.# (ex)
                        prevVERTSMAIN = myVERTSMAIN;
                        myVERTSMAIN = Data;
                    }
                    break;
                case "VERTSKB":
                    if (GET_ACK)
                    {
                        SaveValue = false;
                        //#.# (ex)
                        prevVERTSKB = myVERTSKB;
                        myVERTSKB = Data;
                    }
                    break;
                case "NAME":
                    // A rejected or timed-out set replaces Data with the still-confirmed name, so
                    // the log line and events carry that name and listeners go back to it. An
                    // accepted value equal to the stored one clears SaveValue so no duplicate
                    // event fires. SLAVE, TMRF, SYSC and LOGC below follow the same rules.
                    if (SET_NACK)
                    {
                        Data = myNAME;
                    }
                    else if (GET_ACK | SET_ACK)
                    {
                        if (myNAME != Data)
                        {
                            prevNAME = myNAME;
                            myNAME = Data;
                        }
                        else
                        {
                            SaveValue = false;
                        }
                    }
                    break;
                case "SLAVE":
                    if (SET_NACK)
                    {
                        Data = mySLAVE;
                    }
                    else if (GET_ACK | SET_ACK)
                    {
                        if (mySLAVE != Data)
                        {
                            prevSLAVE = mySLAVE;
                            mySLAVE = Data;
                        }
                        else
                        {
                            SaveValue = false;
                        }
                    }
                    break;
                case "CHANS":
                    if (GET_ACK)
                    {
                        SaveValue = false;

                        // prevCHANS and myCHANS are updated on every reply, but channels are
                        // created only on the first one. For example, "R1,R2,C1,D1,B3" adds two
                        // receivers, one combiner, one demodulator and a BitSync channel numbered
                        // "3", each asked for its settings at once.
                        prevCHANS = myCHANS; myCHANS = Data;

                        if (!myRemoteSystemController.boolChannelsCreated)
                        {
                            // Tokens are matched exactly, without trimming. A token that matches
                            // no case and does not start with "B" creates nothing.
                            string[] splitChannels = myCHANS.Split(',');

                            foreach (string channel in splitChannels)
                            {
                                switch (channel)
                                {
                                    case "R1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R2":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "2"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R3":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "3"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R4":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "4"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R5":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "5"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R6":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "6"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R7":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "7"));
                                        newChannel.GetSettings();
                                        break;
                                    case "R8":
                                        myRemoteSystemController.myChannels.Add(newChannel = new ReceiverChannel(myRemoteSystemController, "8"));
                                        newChannel.GetSettings();
                                        break;
                                    case "C1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new CombinerChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    case "C2":
                                        myRemoteSystemController.myChannels.Add(newChannel = new CombinerChannel(myRemoteSystemController, "2"));
                                        newChannel.GetSettings();
                                        break;
                                    case "C3":
                                        myRemoteSystemController.myChannels.Add(newChannel = new CombinerChannel(myRemoteSystemController, "3"));
                                        newChannel.GetSettings();
                                        break;
                                    case "C4":
                                        myRemoteSystemController.myChannels.Add(newChannel = new CombinerChannel(myRemoteSystemController, "4"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D2":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "2"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D3":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "3"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D4":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "4"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D5":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "5"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D6":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "6"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D7":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "7"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D8":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "8"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D9":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "9"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D10":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "10"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D11":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "11"));
                                        newChannel.GetSettings();
                                        break;
                                    case "D12":
                                        myRemoteSystemController.myChannels.Add(newChannel = new DemodChannel(myRemoteSystemController, "12"));
                                        newChannel.GetSettings();
                                        break;
                                    case "T1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new TapeChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    case "T2":
                                        myRemoteSystemController.myChannels.Add(newChannel = new TapeChannel(myRemoteSystemController, "2"));
                                        newChannel.GetSettings();
                                        break;
                                    case "T3":
                                        myRemoteSystemController.myChannels.Add(newChannel = new TapeChannel(myRemoteSystemController, "3"));
                                        newChannel.GetSettings();
                                        break;
                                    case "T4":
                                        myRemoteSystemController.myChannels.Add(newChannel = new TapeChannel(myRemoteSystemController, "4"));
                                        newChannel.GetSettings();
                                        break;
                                    case "TM1":
                                        // The card goes into myChannels first, followed by each
                                        // channel in its TmoipChannelList. Only the card's
                                        // GetSettings is called here.
                                        myRemoteSystemController.myChannels.Add(newChannel = new TMoIPCard(myRemoteSystemController, "1", "0"));
                                        foreach (TMoIPChannel ch in ((TMoIPCard)newChannel).TmoipChannelList)
                                        {
                                            myRemoteSystemController.myChannels.Add(ch);
                                        }
                                        newChannel.GetSettings();
                                        break;
                                    case "S1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new BistChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    case "SP1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new SpectralChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    case "SP2":
                                        myRemoteSystemController.myChannels.Add(newChannel = new SpectralChannel(myRemoteSystemController, "2"));
                                        newChannel.GetSettings();
                                        break;
                                    case "SP3":
                                        myRemoteSystemController.myChannels.Add(newChannel = new SpectralChannel(myRemoteSystemController, "3"));
                                        newChannel.GetSettings();
                                        break;
                                    case "SP4":
                                        myRemoteSystemController.myChannels.Add(newChannel = new SpectralChannel(myRemoteSystemController, "4"));
                                        newChannel.GetSettings();
                                        break;
                                    case "SP5":
                                        myRemoteSystemController.myChannels.Add(newChannel = new SpectralChannel(myRemoteSystemController, "5"));
                                        newChannel.GetSettings();
                                        break;
                                    case "SP6":
                                        myRemoteSystemController.myChannels.Add(newChannel = new SpectralChannel(myRemoteSystemController, "6"));
                                        newChannel.GetSettings();
                                        break;
                                    case "TR1":
                                        myRemoteSystemController.myChannels.Add(newChannel = new TricChannel(myRemoteSystemController, "1"));
                                        newChannel.GetSettings();
                                        break;
                                    default:
                                        // Any other token starting with "B" becomes a
                                        // BitSyncChannel numbered by the rest of the token, so
                                        // "B12" gives channel "12".
                                        if (channel.StartsWith("B"))
                                        {
                                            myRemoteSystemController.myChannels.Add(newChannel = new BitSyncChannel(myRemoteSystemController, channel.Substring(1)));
                                            newChannel.GetSettings();
                                        }
                                        break;
                                }
                            }

                            // Set after the loop, so a second CHANS reply takes the refresh branch
                            // instead of creating duplicate channels.
                            myRemoteSystemController.boolChannelsCreated = true;
                        }
                        else
                        {
                            foreach (Channel ch in myRemoteSystemController.myChannels)
                            {
                                // The refresh skips every UniversalChannel, this one included, and
                                // requeries only the other channels' settings.
                                if (ch.GetType() != typeof(UniversalChannel))
                                    ch.GetSettings();
                            }
                        }
                        // Queued in both branches, after every channel's setting requests. Its
                        // NACK or time-out is handled in the UPDTD case above.
                        myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, UPDTD_Cmd()));
                    }
                    break;
                case "CARDS":
                    if (GET_ACK)
                    {
                        SaveValue = false;

                        // CreateCards runs on every CARDS reply and replaces the controller's card
                        // list wholesale.
                        prevCARDS = myCARDS; myCARDS = Data;

                        CreateCards();
                    }
                    break;
                case "TLST":
                    if (GET_ACK)
                    {
                        SaveValue = false;

                        // myTLST keeps the reply with "Ver. " removed, but the split on the next
                        // line uses the unmodified Data.
                        prevTLST = myTLST; myTLST = Data.Replace("Ver. ", "");

                        string[] substrings = Data.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        string cardString = null;
                        // Token 0 is skipped. With five or more tokens, such as "a b c d e", the
                        // card string is "b;c;;TMoIP;HW;d;TMoIP;FW;e". With three or four tokens
                        // it is just "b;c;", and with fewer than three no card is added.
                        if (substrings.Length >= 5)
                        {
                            string MSTname = substrings[1];
                            string MSTserial = substrings[2];
                            string mstFirmVers = substrings[3];
                            string mstHWVers = substrings[4];

                            cardString = string.Format("{0};{1};;TMoIP;HW;{2};TMoIP;FW;{3}", MSTname, MSTserial, mstFirmVers, mstHWVers);
                        }
                        else if (substrings.Length >= 3)
                        {
                            string MSTname = substrings[1];
                            string MSTserial = substrings[2];

                            cardString = string.Format("{0};{1};", MSTname, MSTserial);
                        }

                        // The card is appended rather than replacing the list, so each TLST reply
                        // adds another card entry.
                        if (cardString != null)
                            myRemoteSystemController.myCards.Add(new Card(cardString));
                    }
                    break;
                case "TIME":
                    // SaveValue is cleared up front, so TIME replies are never logged or announced
                    // as settings. On an accepted get or set the value is stored when it differs,
                    // and TimeRxEvent fires every time.
                    SaveValue = false;
                    if (SET_NACK)
                    {
                        Data = myTIME;
                    }
                    else if (GET_ACK || SET_ACK)
                    {
                        if (myTIME != Data)
                        {
                            prevTIME = myTIME;
                            myTIME = Data;
                        }

                        TimeRxEvent?.Invoke(this, new EventArgs());
                    }
                    break;
                case "TMRF":
                    if (SET_NACK)
                    {
                        Data = myTMRF;
                    }
                    else if (GET_ACK || SET_ACK)
                    {
                        if (myTMRF != Data)
                        {
                            prevTMRF = myTMRF;
                            myTMRF = Data;
                        }
                        else
                        {
                            SaveValue = false;
                        }
                    }
                    break;
                case "SYSC":
                    if (SET_NACK)
                    {
                        Data = mySYSC;
                    }
                    else if (GET_ACK || SET_ACK)
                    {
                        if (mySYSC != Data)
                        {
                            prevSYSC = mySYSC;
                            mySYSC = Data;
                        }
                        else
                        {
                            SaveValue = false;
                        }
                    }
                    break;
                case "LOGC":
                    if (SET_NACK)
                    {
                        Data = myLOGC;
                    }
                    else if (GET_ACK || SET_ACK)
                    {
                        if (myLOGC != Data)
                        {
                            prevLOGC = myLOGC;
                            myLOGC = Data;
                        }
                        else
                        {
                            SaveValue = false;
                        }
                    }
                    break;
                case "LAGC":
                    if (SET_ACK)
                    {
                        // Only acknowledged sets carry AGC log lines, and a line identical to the
                        // last one is not written again. Spaces become commas so the line matches
                        // the comma-separated header from StartAGCLogging; for example, "1 2 3" is
                        // written as "1,2,3".
                        if (myLAGC != Data)
                        {
                            prevLAGC = myLAGC; myLAGC = Data;
                            SaveValue = false;
                            if (myRemoteSystemController.twAGCLog != null)
                            {
                                try
                                {
                                    string agcLine = myLAGC;
                                    if (agcLine.Contains(" "))
                                    {
                                        agcLine = agcLine.Replace(" ", ",");
                                    }

                                    myRemoteSystemController.twAGCLog.WriteLine(agcLine);
                                }
                                catch
                                {
                                    // A failed write closes the AGC log and queues LOGC "0"
                                    // through StopAGCLogging. twAGCLog is then null, so later LAGC
                                    // and AGC8 replies skip the write.
                                    StopAGCLogging();
                                }
                            }
                        }
                    }
                    break;
                case "AGC8":
                    if (SET_ACK)
                    {
                        // Unlike LAGC, every acknowledged AGC8 line is stored and written
                        // unchanged, even if it repeats the previous one.
                        prevAGC8 = myAGC8; myAGC8 = Data;
                        SaveValue = false;
                        if (myRemoteSystemController.twAGCLog != null)
                        {
                            try
                            {
                                myRemoteSystemController.twAGCLog.WriteLine(myAGC8);
                            }
                            catch
                            {
                                StopAGCLogging();
                            }
                        }
                    }
                    break;
                case "TEST":
                    // For TEST, CNCL and RTST only a RECEIVED status (sent by the device unasked)
                    // is stored, logged and announced; every other status is dropped without a
                    // log line or event.
                    if (Status == RemoteCommand.CommandStatus.RECEIVED)
                    {
                        Test = Data;
                        SaveValue = true;
                        UsePrevious = false;
                    }
                    else
                    {
                        SaveValue = false;
                    }
                    break;
                case "CNCL":
                    if (Status == RemoteCommand.CommandStatus.RECEIVED)
                    {
                        Cancel = Data == "1";
                        SaveValue = true;
                        UsePrevious = false;
                    }
                    else
                    {
                        SaveValue = false;
                    }
                    break;
                case "RTST":
                    if (Status == RemoteCommand.CommandStatus.RECEIVED)
                    {
                        startTest = Data == "1";
                        SaveValue = true;
                        UsePrevious = false;
                    }
                    else
                    {
                        SaveValue = false;
                    }
                    break;
                case "SYSOPT":
                    // Stored for any status that passes the filters, failures included. SaveValue
                    // stays true, so the value is also logged and announced.
                    SYSOPT = Data;
                    break;
                case "REMOTE":
                    // Any REMOTE reply that reaches this point and is not a time-out queues REMOTE
                    // "ON" again.
                    if (Status != RemoteCommand.CommandStatus.TIMEDOUT)
                        myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, REMOTE_Cmd("ON")));
                    break;
                case "ABSSI":
                    // Empty data is ignored. Otherwise only the first character decides the flag:
                    // "1" or "10" give true, "0" gives false.
                    if (Data.Count() > 0)
                    {
                        myABSSI = Data;
                        useRawSignalStrength = Data[0] == '1';
                        OnSettingChanged(new SettingChangedEventArgs("ABSSI", Data));
                    }
                    break;
                default:
                    // Commands without a case return here, so they are neither logged nor
                    // announced.
                    return;
            }
            if (SaveValue | UsePrevious)
            {
                // The lock is shared with StartSYSLogging and StopSYSLogging, which open and close
                // twSYSLog. Holding it keeps the writer from being closed between the null check
                // and the write. A line reads MM,dd,yyyy,HH,mm,ss,fff,CONTROL, then the
                // designator, the translated command name and the data.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        try
                        {
                            if (UsePrevious)
                            {
                                // STATUS lines are suppressed while parmLogFilterStats is true,
                                // which StartSYSLogging sets from its filterStats argument.
                                if (Channel.parmLogFilterStats == false)
                                    myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",STATUS," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                            }
                            else
                            {
                                myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",CONTROL," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                            }
                        }
                        catch
                        {
                            ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                        }
                    }
                }
            }

            //If data is valid, post data, otherwise send null as the data
            if (SaveValue)
            {
                // Both events carry Data, which for a rejected set is the still-confirmed value
                // substituted earlier in the switch.
                NotifyPropertyChanged(Cmd);
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
            }
        }

        private void CreateCards()
        {
            //Create the List of Cards
            List<Card> tempCards = new List<Card>();
            // Each comma-separated entry becomes one Card, except entries containing "TMoIP";
            // those are left to the TLST reply. The new list replaces myCards in a single
            // assignment.
            List<string> cardDescriptions = new List<string>(myCARDS.Split(','));

            foreach (string cardDescription in cardDescriptions)
            {
                if (!cardDescription.Contains("TMoIP"))
                    tempCards.Add(new Card(cardDescription));
            }

            myRemoteSystemController.myCards = tempCards;
        }

        /// <summary>
        /// Used to start logging the AGC log file.
        /// </summary>
        /// <param name="AbsoluteFilePath">the absolute file path to the file</param>
        /// <returns>true if the file was opened and logging was started, false other wise.</returns>
        public bool StartAGCLogging(string AbsoluteFilePath)
        {
            // The seven time columns are always present; channel columns are appended in the
            // non-CMM8 cases below.
            string agcHeaderLine = "MM,DD,YEAR,HR,MN,SC,MSC";

            try
            {
                //Check for a valid file name.
                if (!File.Exists(AbsoluteFilePath))
                {
                    // A path that does not exist yet is renamed: its last four characters (such as
                    // ".txt") are dropped and the system ID, name and "_AGClog.txt" are appended.
                    // So "run.txt" becomes "run_<SYSID>_<NAME>_AGClog.txt". An existing file keeps
                    // its name and is appended to. A path shorter than four characters throws, and
                    // the method returns false.
                    AbsoluteFilePath = AbsoluteFilePath.Remove(AbsoluteFilePath.Length - 4) + "_" + mySYSID + "_" + myNAME + "_AGClog.txt";
                }

                //Assign StreamWriter object to the TextWriter object.
                myRemoteSystemController.twAGCLog = File.AppendText(AbsoluteFilePath);
                myRemoteSystemController.twAGCLog.WriteLine(""); //Lets the user know when there was a AGC break.

                //Begin writing to the file.
                foreach (Card ACrd in myRemoteSystemController.myCards)
                {
                    // Only the first card is examined, because the loop ends with break after it.
                    // With no cards, no header line is written at all. A first micro named "CMM8"
                    // selects the fixed eight-receiver header.
                    if (ACrd.Micros.Count() > 0 && ACrd.Micros[0].FirmwareName == "CMM8")
                    {
                        //Used when CMM8c
                        myRemoteSystemController.twAGCLog.WriteLine("AGC A LOG");
                        myRemoteSystemController.twAGCLog.WriteLine("MM,DD,YEAR,HR,MN,SC,MSC,RCV1,RCV2,RCV3,RCV4,RCV5,RCV6,RCV7,RCV8");
                    }
                    else
                    {
                        //Check if it is an RC300
                        if (myRemoteSystemController.mySystemType == "RC300")
                        {
                            // This branch needs exact equality with "RC300". It writes the fixed
                            // RCV1,RCV2,CMBR header and then a second header built from the
                            // channels present. With receivers 1 and 2 and combiner 1 the two
                            // lines match; with only receiver 1 the second line ends at RCV1.
                            myRemoteSystemController.twAGCLog.WriteLine("AGC A LOG");
                            myRemoteSystemController.twAGCLog.WriteLine("MM,DD,YEAR,HR,MN,SC,MSC,RCV1,RCV2,CMBR");
                            foreach (Channel chan in myRemoteSystemController.myChannels)
                            {
                                if (chan is ReceiverChannel && chan.Chan == "1")
                                    agcHeaderLine += ",RCV1";
                            }
                            foreach (Channel chan in myRemoteSystemController.myChannels)
                            {
                                if (chan is ReceiverChannel && chan.Chan == "2")
                                    agcHeaderLine += ",RCV2";
                            }
                            foreach (Channel chan in myRemoteSystemController.myChannels)
                            {
                                if (chan is CombinerChannel && chan.Chan == "1")
                                    agcHeaderLine += ",CMBR";
                            }
                            myRemoteSystemController.twAGCLog.WriteLine(agcHeaderLine);
                        }

                        else
                        {
                            myRemoteSystemController.twAGCLog.WriteLine("AGC A LOG");
                            // Columns follow the order of myChannels, not a fixed order. Channels
                            // R1, C1, R2 in that order give "...,MSC,RCV1,CMBR1,RCV2", and channel
                            // types or numbers not listed here add nothing.
                            foreach (Channel chan in myRemoteSystemController.myChannels)
                            {
                                if (chan is ReceiverChannel && chan.Chan == "1")
                                    agcHeaderLine += ",RCV1";
                                else if (chan is ReceiverChannel && chan.Chan == "2")
                                    agcHeaderLine += ",RCV2";
                                else if (chan is CombinerChannel && chan.Chan == "1")
                                    agcHeaderLine += ",CMBR1";
                                else if (chan is ReceiverChannel && chan.Chan == "3")
                                    agcHeaderLine += ",RCV3";
                                else if (chan is ReceiverChannel && chan.Chan == "4")
                                    agcHeaderLine += ",RCV4";
                                else if (chan is CombinerChannel && chan.Chan == "2")
                                    agcHeaderLine += ",CMBR2";
                            }
                            myRemoteSystemController.twAGCLog.WriteLine(agcHeaderLine);
                        }
                    }

                    break;
                }

                // The device clock is set from this computer before LOGC "1" is queued; the LOGC
                // setter sends that only if the device last reported a different value.
                myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, setTIME_Cmd()));

                LOGC = "1"; //Enables AGC Log Commands.

                return (true);
            }
            catch
            {
                // Any failure, whether in path handling, opening the file or writing the header,
                // ends here and returns false.
                return (false);
            }
        }

        public void StopAGCLogging()
        {
            try
            {
                // LOGC "0" is queued before the writer closes. Because the setter compares with
                // the confirmed value, nothing is sent if the device already reported "0".
                // Exceptions are swallowed, including any from Close.
                LOGC = "0"; //Disables AGC Log Commands.

                if (myRemoteSystemController.twAGCLog != null)
                {
                    myRemoteSystemController.twAGCLog.Close();
                    myRemoteSystemController.twAGCLog = null;
                }
            }
            catch
            {
            }
        }

        public bool StartSYSLogging(string AbsoluteFilePath, bool utc, bool filterStats)
        {
            // Both settings are static, so they apply to all system-log output, not only to lines
            // from this channel.
            TimeStamp.IsUTC = utc;
            Channel.parmLogFilterStats = filterStats;
            bool returnVal = false;

            try
            {
                //Check for a valid file name.
                if (!File.Exists(AbsoluteFilePath))
                {
                    // Same renaming rule as the AGC log, with the suffix "_SYSPARAMSlog.txt".
                    AbsoluteFilePath = AbsoluteFilePath.Remove(AbsoluteFilePath.Length - 4) + "_" + mySYSID + "_" + myNAME + "_SYSPARAMSlog.txt";
                }
                Channel[] channels;

                //Assign StreamWriter object to the TextWriter object.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    myRemoteSystemController.twSYSLog = File.AppendText(AbsoluteFilePath);
                    myRemoteSystemController.twSYSLog.WriteLine(""); //Lets the user know when there was a log break.
                    myRemoteSystemController.twSYSLog.WriteLine("SYSTEM PARAMETERS LOG" + (utc ? " [UTC]" : " [Local Time]") + (filterStats ? " [No Status Parameters]" : "") );
                }
                // The channel list is copied first, so the snapshot loop does not iterate
                // myChannels while CHANS handling may add to it. Each channel's snapshot is built
                // outside the lock, and only the write is locked.
                channels = myRemoteSystemController.myChannels.ToArray();

                foreach (Channel chan in channels)
                {
                    // Each channel gets its own timestamp, taken when its turn comes. This channel
                    // contributes its SYSID, NAME, SLAVE and TMRF lines through
                    // GetMyCurrentParameters below.
                    string results = chan.GetMyCurrentParameters(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff"));
                    lock (myRemoteSystemController.twSYSLogLock)
                    {
                        myRemoteSystemController.twSYSLog.Write(results);
                    }
                }

                SYSC = "1"; //Enables system parameter Log Commands.

                returnVal = true;
            }
            catch (Exception)
            {
                // Closes whatever writer was opened before the failure, and queues SYSC "0" if the
                // device last reported another value.
                StopSYSLogging();
                returnVal = false;
            }

            return returnVal;
        }

        public void StopSYSLogging()
        {
            try
            {
                // Queued before closing. The lock is the one held around writes in
                // CheckForSupportedCmd, so a write in progress finishes before the writer is
                // closed and cleared.
                SYSC = "0"; //Disables system parameter Log Commands.

                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        myRemoteSystemController.twSYSLog.Close();
                        myRemoteSystemController.twSYSLog = null;
                    }
                }
            }
            catch
            {
            }
        }

        public override string GetMyCurrentParameters(string strDateTime)
        {
            string rPrev = "";
            // Each line has the form time,CURRENT,designator,name,value and ends in CRLF. Values
            // are the confirmed ones, not pending sets, so NAME reads "Unknown" until its reply
            // arrives.
            rPrev += String.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, this.Designator, "SYSID", SYSID);
            rPrev += String.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, this.Designator, "NAME", NAME);
            rPrev += String.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, this.Designator, "SLAVE", SLAVE);
            rPrev += String.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, this.Designator, "TMRF", TMRF);

            return rPrev;
        }

        //List of All Serial Commands specific to this channel type.
        public struct Commands
        {
            /// <summary>
            /// Command-name constants matching the string literals used in this class. Changing one
            /// here does not change the literals in the switch or the command builders.
            /// </summary>
            public const String CCOMS = "CCOMS";
            //Universal Channel
            public const String UPDTD = "UPDTD";
            public const String CHANS = "CHANS";
            public const String CARDS = "CARDS";
            public const String TMRF = "TMRF";
            public const String IPV4 = "IPV4";
            public const String UPDT = "UPDT";
            public const String PDONE = "PDONE";
            public const String STYPE = "STYPE";
            public const String SYSID = "SYSID";
            public const String VERS = "VERS";
            public const String NAME = "NAME";
            public const String SLAVE = "SLAVE";
            public const String TIME = "TIME";
            public const String SYSC = "SYSC";
            public const String LOGC = "LOGC";
            public const String LAGC = "LAGC";
            public const String AGC8 = "AGC8";
            public const String SDM1 = "SDM1";
            public const String SDM2 = "SDM2";
            public const String SDM3 = "SDM3";
            public const String SDM4 = "SDM4";
            public const String SDM5 = "SDM5";
            public const String SDM6 = "SDM6";
            public const String TEST = "TEST";
            public const String CNCL = "CNCL";
            public const String RTST = "RTST";
            public const String VERTSMAIN = "VERTSMAIN";
            public const String VERTSKB = "VERTSKB";
            public const String SYSOPT = "SYSOPT";
            public const String REMOTE = "REMOTE";
            public const String ABSSI = "ABSSI";
            public const String TLST = "TLST";
        }
    }
}
