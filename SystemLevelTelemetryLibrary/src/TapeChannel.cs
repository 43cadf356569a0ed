/*
 * Models a tape channel with four integer settings and a name, each mirrored in a private m_
 * field. The property setters only queue a SET command when the value differs; they never write
 * the field. The field is updated when the reply reaches ProcessCommand and then
 * CheckForSupportedCmd. That method finds the field by reflection from "m_" plus the command
 * token, converts the reply, stores it, logs the change to the system log and raises setting
 * events. A NACKED or timed-out SET raises a setting-failed event and keeps the old value.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace System_Level_Telemetry_Library
{
    public class TapeChannel : Channel
    {
        public const string DefinedType = "T";
        /// <summary>
        /// Each token must equal a field name minus its "m_" prefix. CheckForSupportedCmd relies on
        /// this, and a token with no matching field is silently ignored.
        /// </summary>
        public struct Commands
        {
            public const string NAME = "NAME";
            public const string TGAINCH1 = "TGAINCH1";
            public const string TGAINCH2 = "TGAINCH2";
            public const string TGAINCMB = "TGAINCMB";
            public const string TFREQ = "TFREQ";
        }
        
        private RemoteSystemController myRemoteSystemController;

        /// <summary>
        /// The getter returns the last value the remote system confirmed, so reading straight after
        /// a set still gives the old value until the reply arrives.
        /// </summary>
        public int TGAINCH1
        {
            get { return m_TGAINCH1; }
            set {
                if(value != m_TGAINCH1)
                {
                    setCmd(Commands.TGAINCH1, value.ToString());
                }
            }
        }
        public int TGAINCH2
        {
            get { return m_TGAINCH2; }
            set {
                if (value != m_TGAINCH2)
                {
                    setCmd(Commands.TGAINCH2, value.ToString());
                }
            }
        }
        public int TGAINCMB
        {
            get { return m_TGAINCMB; }
            set {
                if (value != m_TGAINCMB)
                {
                    setCmd(Commands.TGAINCMB, value.ToString());
                }
            }
        }
        public int TFREQ
        {
            get { return m_TFREQ; }
            set {
                if (value != m_TFREQ)
                {
                    setCmd(Commands.TFREQ, value.ToString());
                }
            }
        }
        /// <summary>
        /// Same pattern as the integer settings, but it queues through NAME_Cmd instead of setCmd.
        /// </summary>
        public string NAME
        {
            get { return m_NAME; }
            set {
                if (value != m_NAME)
                {
                    myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd(value)));
                }
            }
        }
        /// <summary>
        /// Both helpers address the command to myType plus myChanNumber. setCmd sends a value and
        /// getCmd sends a query.
        /// </summary>
        private void setCmd(string token, string value)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, value, true)));
        }
        private void getCmd(string token)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, true)));
        }
        public RemoteCommand NAME_Cmd()
        {
            return new RemoteCommand(myType + myChanNumber, Commands.NAME, true);
        }
        public RemoteCommand NAME_Cmd(string strName)
        {
            return new RemoteCommand(myType + myChanNumber, Commands.NAME, strName, true);
        }

        string prevNAME = "Unknown";
        /// <summary>
        /// Reads "Unknown" until the first NAME reply is converted into it.
        /// </summary>
        string m_NAME = "Unknown";

        /// <summary>
        /// These hold 0 until a GET or SET reply fills them.
        /// </summary>
        private int m_TGAINCH1;
        private int m_TGAINCH2;
        private int m_TGAINCMB;
        private int m_TFREQ;
        public TapeChannel(RemoteSystemController RSC, string Chan) : base(DefinedType, Chan, "")
        {
            myRemoteSystemController = RSC;               
        }
        public override void UpdateDynamicSettings()
        {
            
        }

        /// <summary>
        /// Queues the NAME query first, then TFREQ, TGAINCH1, TGAINCH2 and TGAINCMB.
        /// </summary>
        public override void GetSettings()
        {
            //Get..NAME
            //Get DYNAMIC
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd()));    
            getCmd(Commands.TFREQ);
            getCmd(Commands.TGAINCH1);
            getCmd(Commands.TGAINCH2);
            getCmd(Commands.TGAINCMB);
        }

        /// <summary>
        /// Only acknowledged GETs, and SETs that are RECEIVED, ACKED, NACKED or TIMEDOUT, reach
        /// CheckForSupportedCmd. GET replies in any other state and communication errors are
        /// dropped.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand rcmd = (RemoteCommand)Cmd;
            switch (rcmd.CmdType)
            {
                case RemoteCommand.CommandType.GET:
                    switch (rcmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(rcmd.Designator, rcmd.Cmd, rcmd.RcvdData, rcmd.CmdStatus, rcmd.CmdType);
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
                    switch (rcmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.RECEIVED:
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(rcmd.Designator, rcmd.Cmd, rcmd.RcvdData, rcmd.CmdStatus, rcmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            CheckForSupportedCmd(rcmd.Designator, rcmd.Cmd, rcmd.RcvdData, rcmd.CmdStatus, rcmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            bool ParmChanged = true;
            bool StatusChanged = false;
            bool MyCmdGot = false;
            bool MyCmdSet = false;
            bool MyCmdTOd = false;

            // ACKED GET counts as read. ACKED or RECEIVED SET counts as set. NACKED or TIMEDOUT
            // SET counts as failed. NACKED or TIMEDOUT GET sets no flag and returns at the final
            // else. Any other status returns here.
            switch (Status)
            {
                case RemoteCommand.CommandStatus.ACKED:
                    if (Type == RemoteCommand.CommandType.GET)
                        MyCmdGot = true;
                    else if (Type == RemoteCommand.CommandType.SET)
                        MyCmdSet = true;
                    break;
                case RemoteCommand.CommandStatus.RECEIVED:
                    if (Type == RemoteCommand.CommandType.SET)
                        MyCmdSet = true;
                    break;
                case RemoteCommand.CommandStatus.NACKED:
                case RemoteCommand.CommandStatus.TIMEDOUT:
                    if (Type == RemoteCommand.CommandType.SET)
                        MyCmdTOd = true;
                    break;
                default:
                    return;
            }

            // The field is found by name at run time, so a token with no m_ field, such as an
            // unknown command, ends processing silently.
            var fi = typeof(TapeChannel).GetField("m_" + Cmd, BindingFlags.NonPublic | BindingFlags.Instance);
            if (fi == null)
                return;

            dynamic cv = fi.GetValue(this);

            // Raises SettingFailed with the rejected value and the current one, then reports the
            // current value as Data. ParmChanged stays true, so the kept value is still logged and
            // sent in SettingChanged.
            if (MyCmdTOd)
            {
                OnSettingFailed(new SettingFailedEventArgs(Cmd, Data, cv.ToString()));
                Data = cv.ToString();
            }
            else if (MyCmdGot || MyCmdSet)
            {
                //Check type and convert if necessary
                var newValue = cv;
                if (fi.FieldType == typeof(bool))
                {    
                    if(Data=="1")
                    {
                        newValue = true;
                    }
                    else
                    {
                        newValue = false;
                    }
                }
                else
                {
                    // If conversion fails, for example "abc" for TFREQ, newValue keeps the current
                    // value, so nothing changes.
                    try
                    {
                        newValue = Convert.ChangeType(Data, fi.FieldType);
                    }
                    catch { }
                }
                // The dynamic comparison uses the runtime types, so ints and strings compare by
                // value. An unchanged value clears ParmChanged, which skips both the log line and
                // SettingChanged.
                if(cv != newValue)
                {
                    fi.SetValue(this, newValue);
                    NotifyPropertyChanged(Cmd);
                }
                else
                {
                    ParmChanged = false;
                }
            }
            else
            {
                return;
            }

            if (ParmChanged || StatusChanged)
            {
                // Writes to the shared system log under its lock, and only while the log is open.
                // If a write throws, logging is stopped through channel 0, which is cast to
                // UniversalChannel.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        try
                        {
                            if (StatusChanged)
                            {
                                if (parmLogFilterStats == false)
                                {
                                    myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",STATUS," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                                }
                            }
                            else
                            {
                                myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",CONTROL," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                            }
                        }
                        catch
                        {
                            UniversalChannel SysCh = (UniversalChannel)myRemoteSystemController.myChannels[0];
                            {
                                SysCh.StopSYSLogging();
                            }
                        }
                    }
                }
            }

            // Sends Data, which after a failed SET holds the retained value, not the rejected one.
            if (ParmChanged)
            {
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                NotifyPropertyChanged(Cmd);
            }

        }
        /// <summary>
        /// Adds no lines to the current-parameter report.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            return "";
        }
    }
}
