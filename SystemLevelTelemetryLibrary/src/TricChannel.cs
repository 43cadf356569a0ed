/*
 * Keeps a local copy of one remote channel's parameters and exchanges them with the remote system
 * through the RemoteSystemController output queue. Property setters never change the backing
 * fields themselves. They queue SET commands, and only the replies, routed through ProcessCommand
 * into CheckForSupportedCmd, write the "m_" fields by reflection, raise change notifications and
 * append a CONTROL line to the shared system log. GetSettings queues a GET for every constant in
 * Commands, and GetMyCurrentParameters reports the cached values as CSV lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Timers;

namespace System_Level_Telemetry_Library
{
    public class TricChannel : Channel
    {
        #region Associated Parameter Commands

        /// <summary>
        /// Each constant is both the token sent to the remote system and, with "m_" in front, the
        /// name of the private field that CheckForSupportedCmd updates on a reply. Renaming one
        /// without the other makes GetField return null, so replies for that token are dropped
        /// without any error.
        /// </summary>
        public struct Commands
        {
            public const string NAME = "NAME";
            public const string C1WB = "C1WB";
            public const string C1OF = "C1OF";
            public const string C2WB = "C2WB";
            public const string C2OF = "C2OF";
            public const string C3WB = "C3WB";
            public const string C3OF = "C3OF";
            public const string C4WB = "C4WB";
            public const string C4IF = "C4IF";
            public const string C5WB = "C5WB";
            public const string C5IF = "C5IF";
        }

        #endregion

        /// <summary>
        /// Passed to the base constructor as the channel type.
        /// </summary>
        public const string DefinedType = "TR";

        private RemoteSystemController myRemoteSystemController;

        /// <summary>
        /// Cached remote values, changed only by CheckForSupportedCmd. Bool fields hold "1" replies
        /// as true and any other reply as false; int fields hold replies parsed with
        /// Convert.ChangeType.
        /// </summary>
        private string m_NAME = "Unknown";
        private bool m_C1WB;
        private int m_C1OF;
        private bool m_C2WB;
        private int m_C2OF;
        private bool m_C3WB;
        private int m_C3OF;
        private bool m_C4WB;
        private int m_C4IF;
        private bool m_C5WB;
        private int m_C5IF;


        System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
        System.Timers.Timer timer = new System.Timers.Timer(1000); // 1 second

        public Dictionary<int, int> savedPlybGains = new Dictionary<int, int>();

        public TricChannel(RemoteSystemController RSC, string Chan) : base(DefinedType, Chan, "")
        {
            myRemoteSystemController = RSC;
            SetupSavedGains();
        }

        /// <summary>
        /// Seeds keys 0 and 1 with zero, so both keys exist in the dictionary from construction.
        /// </summary>
        private void SetupSavedGains()
        {
            savedPlybGains[0] = 0; // EA1 0 = 0dB
            savedPlybGains[1] = 0; // EA1 1 = 0dB
        }

        /// <summary>
        /// Produces one line per parameter in the form date,CURRENT,designator,translated
        /// name,value. Bools print as True/False rather than 1/0, and NAME is not included. If any
        /// step throws, the lines already appended are still returned.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string strResult = "";

            try
            {
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C1WB), C1WB);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C1OF), C1OF);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C2WB), C2WB);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C2OF), C2OF);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C3WB), C3WB);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C3OF), C3OF);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C4WB), C4WB);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C4IF), C4IF);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C5WB), C5WB);
                strResult += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(Commands.C5IF), C5IF);
            }
            catch (Exception)
            {
            }
            return strResult;
        }

        /// <summary>
        /// The constants are public static fields, so GetFields returns all eleven and queues a GET
        /// for each, NAME included. For static fields the object passed to GetValue is ignored. The
        /// queue order follows reflection order, which is not guaranteed to match declaration
        /// order.
        /// </summary>
        public override void GetSettings()
        {
            Type objType = typeof(TricChannel.Commands);
            FieldInfo[] fields = objType.GetFields(BindingFlags.Static | BindingFlags.Public |
                                                            BindingFlags.Instance);
            if (fields == null) return;
            foreach (FieldInfo fi in fields)
            {
                if (fi.GetValue(objType).GetType() == typeof(String))
                {
                    getCmd((String)fi.GetValue(objType));
                }
            }
        }
        public override void UpdateDynamicSettings()
        {
        }
        /// <summary>
        /// GET replies are acted on only when ACKED. SET replies are acted on when RECEIVED, ACKED,
        /// NACKED or TIMEDOUT. COMMERROR and any other type cause no change. The cast throws
        /// InvalidCastException if Cmd is not a RemoteCommand.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand aCmd = (RemoteCommand)Cmd;
            RemoteCommand.CommandType myType = aCmd.CmdType;
            switch (myType)
            {
                case RemoteCommand.CommandType.GET:
                    switch (aCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(aCmd.Designator, aCmd.Cmd, aCmd.RcvdData, aCmd.CmdStatus, aCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.RECEIVED:
                            string strID = aCmd.Cmd;
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            string strID1 = aCmd.Cmd;
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            string strID2 = aCmd.Cmd;
                            break;
                    }
                    break;
                case RemoteCommand.CommandType.SET:
                    switch (aCmd.CmdStatus)
                    {
                        case RemoteCommand.CommandStatus.RECEIVED:
                        case RemoteCommand.CommandStatus.ACKED:
                            CheckForSupportedCmd(aCmd.Designator, aCmd.Cmd, aCmd.RcvdData, aCmd.CmdStatus, aCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.NACKED:
                        case RemoteCommand.CommandStatus.TIMEDOUT:
                            CheckForSupportedCmd(aCmd.Designator, aCmd.Cmd, aCmd.RcvdData, aCmd.CmdStatus, aCmd.CmdType);
                            break;
                        case RemoteCommand.CommandStatus.COMMERROR:
                            string strID2 = aCmd.Cmd;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// An accepted GET or SET reply stores Data into the matching field. A SET that was NACKED
        /// or TIMEDOUT instead overwrites Data with the value still cached, so the log line and
        /// event report the value actually held. A token with no matching field returns without
        /// logging or notifying.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            bool SendNotify = true;
            bool IsStatusMsg = false;
            bool IsAcked = false;
            bool IsRcvd = false;
            bool IsNack = false;

            if (Type == RemoteCommand.CommandType.GET)
            {
                switch (Status)
                {
                    case RemoteCommand.CommandStatus.ACKED:
                        IsAcked = true;
                        break;
                    default:
                        return;
                }
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                switch (Status)
                {
                    case RemoteCommand.CommandStatus.ACKED:
                    case RemoteCommand.CommandStatus.RECEIVED:
                        IsRcvd = true;
                        break;
                    case RemoteCommand.CommandStatus.NACKED:
                    case RemoteCommand.CommandStatus.TIMEDOUT:
                        IsNack = true;
                        break;
                    default:
                        return;
                }
            }
            else
            {
                return;
            }

            Type channelType = typeof(TricChannel);
            // For example, Cmd "C2OF" looks up the field "m_C2OF", and "NAME" looks up the string
            // field m_NAME.
            string fieldName = "m_" + Cmd;
            FieldInfo field = channelType.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);

            if (field == null)
            {
                return;
            }
            else
            {
                dynamic x = field.GetValue(this);
                if (IsNack)
                {
                    Data = (x).ToString();
                }
                else if (IsAcked | IsRcvd)
                {
                    dynamic oldVal = x;
                    dynamic value = oldVal;
                    // Only the exact string "1" gives true. "0", "true", an empty string or null
                    // all give false.
                    if (field.FieldType == typeof(bool))
                    {
                        if (Data == "1") { value = true; } else { value = false; }
                    }
                    else
                    {
                        // A string that does not parse, such as "abc" for an int field, leaves
                        // value equal to the old value. The field then stays unchanged and no
                        // notification is sent.
                        try { value = Convert.ChangeType(Data, field.FieldType); } catch { }
                    }
                    // The dynamic comparison compares the values at run time. If m_C1OF is 5 and
                    // Data is "5", the values are equal, SendNotify becomes false, and nothing is
                    // logged or raised.
                    if (oldVal != value)
                    {
                        field.SetValue(this, value);
                        NotifyPropertyChanged(Cmd);
                    }
                    else
                    {
                        SendNotify = false;
                    }
                }
                else
                {
                    return;
                }
            }

            // The log is written only when a stored value changed, or after a NACK or timeout. The
            // lock serialises writes to the shared log writer among all callers that use
            // twSYSLogLock.
            if (SendNotify | IsStatusMsg)
            {
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        try
                        {
                            if (IsStatusMsg)
                            {
                                if (!Channel.parmLogFilterStats)
                                {
                                    myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",STATUS," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                                }
                            }
                            else
                            {
                                // The timestamp format uses commas, so month, day, year, hour,
                                // minute, second and millisecond each become a separate CSV column
                                // ahead of the CONTROL tag.
                                myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + ",CONTROL," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                            }
                        }
                        catch
                        {
                            // Stop SYSLOG if there is an error. Something is really wrong!
                            ((System_Level_Telemetry_Library.UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                        }
                    }
                }
            }

            // For a NACK or timeout, subscribers receive the value still held locally rather than
            // the rejected one.
            if (SendNotify)
            {
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                NotifyPropertyChanged(Cmd);
            }
        }

        /// <summary>
        /// The remote designator is myType and myChanNumber joined together. Only the queued
        /// command is created here; the cached field changes when the reply comes back through
        /// ProcessCommand.
        /// </summary>
        private void setCmd(String token, String value)
        {
            // Create new command and add to queue
            ChannelCommand newValueSetCmd = new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, value, true));
            myRemoteSystemController.AddCmdToOutputQueue(newValueSetCmd);
        }

        /// <summary>
        /// Used by GetSettings for every token. Callers can also use it to refresh a single
        /// parameter; the result arrives later as an ACKED GET.
        /// </summary>
        public void getCmd(String token)
        {
            // Create new command and add to queue
            ChannelCommand newValueGetCmd = new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, true));
            myRemoteSystemController.AddCmdToOutputQueue(newValueGetCmd);
        }

        /// <summary>
        /// Both overloads only build the command. The caller must queue it, as the NAME setter
        /// does.
        /// </summary>
        public RemoteCommand NAME_Cmd() { return new RemoteCommand(myType + myChanNumber, "NAME", true); }

        public RemoteCommand NAME_Cmd(string strName) { return new RemoteCommand(myType + myChanNumber, Commands.NAME, strName, true); }

        #region Channel Parameters

        public string NAME
        {
            get { return m_NAME; }
            // The getter keeps returning the old name until the remote reply updates m_NAME.
            set { if (value != m_NAME) myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, NAME_Cmd(value))); }
        }

        /// <summary>
        /// Sends "1" or "0", which matches the "1" test in CheckForSupportedCmd. The value is
        /// compared with the cache and not with pending commands, so setting the same value twice
        /// before a reply queues two SETs.
        /// </summary>
        public bool C1WB
        {
            get { return m_C1WB; }
                set
                {
                    if(value!=m_C1WB) {
                        setCmd(Commands.C1WB, value ? "1" : "0");
                    }
                }
        }

        /// <summary>
        /// Sends the integer as text, for example -3 as "-3". The reply is parsed back with
        /// Convert.ChangeType into m_C1OF.
        /// </summary>
        public int C1OF
        {
            get { return m_C1OF; }
                set
                {
                    if(value!=m_C1OF) {
                        setCmd(Commands.C1OF, value.ToString());
                    }
                }
        }

        public bool C2WB
        {
            get { return m_C2WB; }
                set
                {
                    if(value!=m_C2WB) {
                        setCmd(Commands.C2WB, value ? "1" : "0");
                    }
                }
        }

        public int C2OF
        {
            get { return m_C2OF; }
                set
                {
                    if(value!=m_C2OF) {
                        setCmd(Commands.C2OF, value.ToString());
                    }
                }
        }

        public bool C3WB
        {
            get { return m_C3WB; }
                set
                {
                    if(value!=m_C3WB) {
                        setCmd(Commands.C3WB, value ? "1" : "0");
                    }
                }
        }

        public int C3OF
        {
            get { return m_C3OF; }
                set
                {
                    if(value!=m_C3OF) {
                        setCmd(Commands.C3OF, value.ToString());
                    }
                }
        }

        /// <summary>
        /// Same request-then-confirm pattern as C1WB: reading C4WB right after setting it still
        /// returns the old value.
        /// </summary>
        public bool C4WB
        {
            get { return m_C4WB; }
                set
                {
                    if(value!=m_C4WB) {
                        setCmd(Commands.C4WB, value ? "1" : "0");
                    }
                }
        }

        public int C4IF
        {
            get { return m_C4IF; }
                set
                {
                    if(value!=m_C4IF) {
                        setCmd(Commands.C4IF, value.ToString());
                    }
                }
        }

        public bool C5WB
        {
            get { return m_C5WB; }
                set
                {
                    if(value!=m_C5WB) {
                        setCmd(Commands.C5WB, value ? "1" : "0");
                    }
                }
        }

        /// <summary>
        /// Like the other int parameters, the value changes locally only after an ACKED or RECEIVED
        /// reply whose data parses as an int.
        /// </summary>
        public int C5IF
        {
            get { return m_C5IF; }
                set
                {
                    if(value!=m_C5IF) {
                        setCmd(Commands.C5IF, value.ToString());
                    }
                }
        }

        #endregion
    }

}
