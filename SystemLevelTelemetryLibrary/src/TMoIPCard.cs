/*
 * Models one TMoIP card of a remote system and mirrors its network and timing settings as strings
 * that start as "Unknown". Queries and changes go out as RemoteCommand objects wrapped in
 * ChannelCommand and placed on the RemoteSystemController's output queue. Replies come back
 * through ProcessCommand, which hands accepted GET and SET results to CheckForSupportedCmd. That
 * method finds the matching my/prev field pair by name through reflection, stores the new value,
 * writes a STATUS or CONTROL line to the system log and raises the change events. Property setters
 * never write a field themselves, so a value appears only after the card's reply arrives, and
 * property reads take the base class's myLock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Card-level channel of type "TM" that owns three TMoIPChannel objects, numbered 1 to 3 under
    /// the same channel argument.
    /// </summary>
    public class TMoIPCard : Channel
    {

        public const string DefinedType = "TM";

        /// <summary>
        /// Shared controller whose output queue carries every command this card sends, and whose
        /// log writer and log lock the reply handling uses.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;
        public int intNoChannels;

        /// <summary>
        /// Wire command names. NTP holds "NTPS", so the string sent by the NTP property, the reply
        /// name and the fields myNTPS/prevNTPS all agree even though the constant is called NTP.
        /// </summary>
        public struct Commands { public const string STAT = "STAT"; public const string PHYS = "PHYS"; public const string TIME = "TIME"; public const string IRIG = "IRIG"; public const string NAME = "NAME"; public const string IREV = "IREV"; public const string CHAN = "CHAN"; public const string ADDR = "ADDR"; public const string MASK = "MASK"; public const string GWAY = "GWAY"; public const string PORT = "PORT"; public const string COMT = "COMT"; public const string DESC = "DESC"; public const string WGRP = "WGRP"; public const string TSRC = "TSRC"; public const string NTP = "NTPS"; }
        /// <summary>
        /// Each pair must be named "my" and "prev" plus the exact wire command name, because
        /// CheckForSupportedCmd builds the field names from the reply's command string. A reply for
        /// a command without such a pair, or one that arrives after a rename, is dropped with no
        /// error. prev keeps the value from before the last change.
        /// </summary>
        private string prevSTAT = "Unknown"; private string mySTAT = "Unknown";
        private string prevPHYS = "Unknown"; private string myPHYS = "Unknown";
        private string prevTIME = "Unknown"; private string myTIME = "Unknown";
        private string prevCHAN = "Unknown"; private string myCHAN = "Unknown";
        private string prevADDR = "Unknown"; private string myADDR = "Unknown";
        private string prevMASK = "Unknown"; private string myMASK = "Unknown";
        private string prevGWAY = "Unknown"; private string myGWAY = "Unknown";
        private string prevCOMT = "Unknown"; private string myCOMT = "Unknown";
        private string prevDESC = "Unknown"; private string myDESC = "Unknown";
        private string prevWGRP = "Unknown"; private string myWGRP = "Unknown";
        private string prevPORT = "Unknown"; private string myPORT = "Unknown";
        private string prevTSRC = "Unknown"; private string myTSRC = "Unknown";
        private string prevIRIG = "Unknown"; private string myIRIG = "Unknown";
        private string prevNTPS = "Unknown"; private string myNTPS = "Unknown";
        private string prevIREV = "Unknown"; private string myIREV = "Unknown";

        private List<TMoIPChannel> myTmoipChannelsList = new List<TMoIPChannel>();

        // constructor 
        public TMoIPCard(RemoteSystemController RSC, string Chan, string slot)
            : base("TM", Chan, slot)
        {
            myRemoteSystemController = RSC;
            // Channel numbers are passed as "1", "2" and "3", and each list index is one less, so
            // channel i sits at index i - 1.
            for (int i = 1; i <= 3; i++)
            {
                myTmoipChannelsList.Add(new TMoIPChannel(RSC, Chan, Convert.ToString(i)));
                // GetSettings runs on each channel as soon as it is built. The constructor does
                // not call the card's own GetSettings.
                myTmoipChannelsList[i - 1].GetSettings();
            }
        }

        public List<TMoIPChannel> TmoipChannelList
        {
            get
            {
                return myTmoipChannelsList;
            }
        }


        public RemoteCommand IREV_Cmd()
        {
            return new RemoteCommand(Designator, "IREV", true);
        }
        /// <summary>
        /// Queues a SET carrying val, tagged with this card. The target field is left alone here
        /// and updates only when the reply passes through CheckForSupportedCmd.
        /// </summary>
        private void setCmd(string cmd, string val)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(Designator, cmd, val, true)));
        }



        public RemoteCommand STAT_Cmd()
        {
            return new RemoteCommand(Designator, "STAT", true);
        }

        public string PHYS
        {
            get
            {
                lock (myLock)
                {
                    return myPHYS;
                }
            }
        }
        public RemoteCommand PHYS_Cmd()
        {
            return new RemoteCommand(Designator, "PHYS", true);
        }

        public string TIME
        {
            get
            {
                lock (myLock)
                {
                    return myTIME;
                }
            }
        }
        public RemoteCommand TIME_Cmd()
        {
            return new RemoteCommand(Designator, "TIME", true);
        }

        public string IRIG
        {
            get
            {
                lock (myLock)
                {
                    return myIRIG;
                }
            }
        }
        public RemoteCommand IRIG_Cmd()
        {
            return new RemoteCommand(Designator, "IRIG", true);
        }

        public string CHAN
        {
            get
            {
                lock (myLock)
                {
                    return myCHAN;
                }
            }
        }

        public string ADDR
        {

            get
            {
                lock (myLock)
                {
                    return myADDR;
                }
            }
            set
            {
                // Nothing is sent when the requested value equals the mirrored one. Otherwise the
                // getter still returns the old value until the SET is acknowledged.
                if (value != myADDR) setCmd("ADDR", value);
            }
        }
        public RemoteCommand ADDR_Cmd()
        {
            return new RemoteCommand(Designator, "ADDR", true);
        }

        public string MASK
        {
            get
            {
                lock (myLock)
                {
                    return myMASK;
                }
            }
            set
            {
                if (value != myMASK) setCmd("MASK", value);
            }
        }
        public RemoteCommand MASK_Cmd()
        {
            return new RemoteCommand(Designator, "MASK", true);
        }

        public string GWAY
        {
            get
            {
                lock (myLock)
                {
                    return myGWAY;
                }
            }
            set
            {
                if (value != myGWAY) setCmd("GWAY", value);
            }
        }
        public RemoteCommand GWAY_Cmd()
        {
            return new RemoteCommand(Designator, "GWAY", true);
        }

        public string PORT
        {
            get
            {
                lock (myLock)
                {
                    return myPORT;
                }
            }
            set
            {
                if (value != myPORT) setCmd("PORT", value);
            }
        }
        public RemoteCommand PORT_Cmd()
        {
            return new RemoteCommand(Designator, "PORT", true);
        }

        /// <summary>
        /// Unlike the other _Cmd builders, this one carries the value "1", the same value COMT_set
        /// sends. There is no COMT property, but a reply still updates myCOMT through the
        /// reflection lookup.
        /// </summary>
        public RemoteCommand COMT_Cmd()
        {
            return new RemoteCommand(Designator, "COMT", "1", true);
        }
        public void COMT_set()
        {
            setCmd("COMT", "1");
        }
        public string TSRC
        {
            get
            {
                lock (myLock)
                {
                    return myTSRC;
                }
            }
            set
            {
                if (value != myTSRC) setCmd("TSRC", value);
            }
        }
        public RemoteCommand TSRC_Cmd()
        {
            return new RemoteCommand(Designator, "TSRC", true);
        }


        public string NTP
        {
            get
            {
                lock (myLock)
                {
                    return myNTPS;
                }
            }
            set
            {
                // Sends under the wire name "NTPS" so the reply maps to myNTPS.
                if (value != myNTPS) setCmd("NTPS", value);
            }
        }

        public RemoteCommand NTP_Cmd()
        {
            return new RemoteCommand(Designator, "NTPS", true);
        }


        /// <summary>
        /// Routes replies by type and status. A GET is passed on only when ACKED, while a SET is
        /// passed on when RECEIVED, ACKED, NACKED or TIMEDOUT. COMMERROR and any other status are
        /// ignored. The cast throws if a Command other than a RemoteCommand arrives.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand RemoteCmd = (RemoteCommand)Cmd;
            switch (RemoteCmd.CmdType)
            {
                case RemoteCommand.CommandType.GET:
                    switch (RemoteCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(RemoteCmd.Designator, RemoteCmd.Cmd, RemoteCmd.RcvdData, RemoteCmd.CmdStatus, RemoteCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.RECEIVED:
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            break;

                        default:
                            break;

                    }
                    break;
                case RemoteCommand.CommandType.SET:
                    switch (RemoteCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.RECEIVED:
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(RemoteCmd.Designator, RemoteCmd.Cmd, RemoteCmd.RcvdData, RemoteCmd.CmdStatus, RemoteCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            CheckForSupportedCmd(RemoteCmd.Designator, RemoteCmd.Cmd, RemoteCmd.RcvdData, RemoteCmd.CmdStatus, RemoteCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            break;

                        default:
                            break;

                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one CRLF-ended line per setting, "date,CURRENT,designator,translated name,value",
        /// for ADDR, MASK, GWAY, DESC and WGRP in that order. DESC and WGRP are read straight from
        /// their fields because they have no properties. PORT, TSRC and the remaining settings are
        /// not included.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string myParms = "";
            myParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("ADDR"), ADDR);
            myParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("MASK"), MASK);
            myParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("GWAY"), GWAY);
            myParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("DESC"), myDESC);
            myParms += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd("WGRP"), myWGRP);
            return myParms;
        }

        // add requests for the correct stuff to the output queue. these SHOULD get done AFTER the channels are created
        public override void GetSettings()
        {
            // Only GETs are queued here. Each value fills in when its ACKED reply reaches
            // CheckForSupportedCmd, so until then these properties read "Unknown".
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, ADDR_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, MASK_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, GWAY_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PORT_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IREV_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, TSRC_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NTP_Cmd()));


        }

        public override void UpdateDynamicSettings()
        {

            // Queues GETs for TIME, IRIG and PHYS, three of the four commands that are logged as
            // STATUS and can be filtered out by parmLogFilterStats.
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, TIME_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, IRIG_Cmd()));
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, PHYS_Cmd()));
        }

        /// <summary>
        /// The Designator parameter is not read; the log line uses the card's own Designator
        /// property. Status and type are checked again here, so a direct call gets the same
        /// filtering that ProcessCommand applies.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            // FieldChanged starts true, so a refused SET, which changes no field, still logs and
            // raises events.
            bool FieldChanged = true;
            bool StatPhysTimeIrig = false;
            bool GetCmd = false;
            bool SetCmdAck = false;
            bool SetCmdNack = false;
            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED)
                    GetCmd = true;
                else
                    return;
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if ((Status == RemoteCommand.CommandStatus.ACKED) || (Status == RemoteCommand.CommandStatus.RECEIVED))
                    SetCmdAck = true;
                else if ((Status == RemoteCommand.CommandStatus.NACKED) || (Status == RemoteCommand.CommandStatus.TIMEDOUT))
                    SetCmdNack = true;
                else
                    return;
            }
            else
                return;

            // Reflection ties wire command names to fields: a reply for "ADDR" reads and writes
            // myADDR and prevADDR. Both fields must be private instance fields declared in this
            // class.
            Type cType = typeof(TMoIPCard);
            string myCmd = "my" + Cmd;
            string prevCmd = "prev" + Cmd;

            FieldInfo myCmdField = cType.GetField(myCmd, BindingFlags.NonPublic | BindingFlags.Instance);
            if (myCmdField == null)
                return;
            object oldMyValue = myCmdField.GetValue(this);

            FieldInfo prevCmdField = cType.GetField(prevCmd, BindingFlags.NonPublic | BindingFlags.Instance);
            if (prevCmdField == null)
                return;

            if (SetCmdNack)
            {
                Data = (string)oldMyValue; // revert
            }
            else if (GetCmd || SetCmdAck)
            {
                if ((string)oldMyValue != Data)
                {
                    prevCmdField.SetValue(this, oldMyValue);
                    myCmdField.SetValue(this, Data);
                }
                else
                    FieldChanged = false;
            }
            else
                return;

            List<string> filterCmds = new List<string>() { Commands.STAT, Commands.PHYS, Commands.TIME, Commands.IRIG };
            StatPhysTimeIrig = filterCmds.Contains(Cmd);
            if (FieldChanged)
            {
                // The log lock serializes these writes with other users of the same writer, and
                // the null check skips logging while no log is open.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        // Any write failure stops system logging through the first entry of the
                        // controller's channel list, cast to UniversalChannel, instead of letting
                        // the exception reach the reply path.
                        try
                        {
                            // STAT, PHYS, TIME and IRIG lines are marked STATUS and are suppressed
                            // while parmLogFilterStats is set. Every other setting is logged as
                            // CONTROL unconditionally. The timestamp is comma-separated month,
                            // day, year, hour, minute, second and millisecond.
                            if (StatPhysTimeIrig)
                            {
                                if (!parmLogFilterStats)
                                    myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",STATUS," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + (string)Data);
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


            if (FieldChanged)
            {
                // Events run only after the field and the log are updated. The property name
                // passed is the wire command name, which matches the property for commands such as
                // ADDR, MASK and PORT.
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                NotifyPropertyChanged(Cmd);
            }

        }


    }





}
