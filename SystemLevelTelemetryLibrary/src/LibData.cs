/*
 * Turns semicolon-separated inventory text into Card objects, each holding the Micro entries
 * parsed from it. It also gives channel types a common base that raises change, failure and
 * removal events and refreshes dynamic settings on a repeating timer. Commands are built as ASCII
 * frames that start with STX and end with a carriage return, and they carry a type, a status and a
 * timeout. TimeStamp gives every caller one shared clock that reads either UTC or local time.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace System_Level_Telemetry_Library
{
    /// <summary>
    /// Describes one firmware entry on a card; the constructor expects "addresses;name;version"
    /// with addresses separated by '/', so "A/B;X;1.2" gives Addresses ["A","B"], FirmwareName "X"
    /// and FirmwareVersion "1.2". Fewer than three fields throws IndexOutOfRangeException, which
    /// the Card constructor catches.
    /// </summary>
    public class Micro
    {
        public string FirmwareName;
        public string FirmwareVersion;
        public System.Collections.Generic.List<string> Addresses = new System.Collections.Generic.List<string>();

        internal Micro(string MicroInfo)
        {
            var tmp = MicroInfo.Split(';');
            FirmwareName = tmp[1];
            FirmwareVersion = tmp[2];
            Addresses.AddRange(tmp[0].Split('/'));
        }

    }

    public class Card
    {
        public System.Collections.Generic.List<Micro> Micros = new System.Collections.Generic.List<Micro>();

        public string PartNumber { get; set; }

        public string RevisionNumber { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Expects "part;revision;serial" followed by groups of three fields, one group per Micro.
        /// Because every property is reset to "" first and the catch is empty, malformed or null
        /// input never throws; fields and micros parsed before the failure are kept, so "P;R"
        /// yields PartNumber "P", RevisionNumber "R" and SerialNumber "".
        /// </summary>
        internal Card(string CardInfo)
        {
            PartNumber = "";
            RevisionNumber = "";
            SerialNumber = "";

            try
            {
                string[] tmp;

                tmp = CardInfo.Split(';');
                PartNumber = tmp[0];
                RevisionNumber = tmp[1];
                SerialNumber = tmp[2];

                // Steps three fields at a time, so "P;R;S;1/2;F;1.0" runs once with i = 3 and
                // rebuilds "1/2;F;1.0" for Micro. An incomplete trailing group makes tmp[i + 1] or
                // tmp[i + 2] throw, which ends the loop.
                for (var i = 3; i < tmp.Length; i = i + 3)
                {
                    var tmpChans = tmp[i] + ";" + tmp[i + 1] + ";" + tmp[i + 2];
                    Micros.Add(new Micro(tmpChans));
                }
            }
            catch
            {
            }
        }

    }

    /// <summary>
    /// The constructor creates DynamicSettingsUpdateTmr stopped; the Start and Stop calls change
    /// its due time and period.
    /// </summary>
    public abstract class Channel : INotifyPropertyChanged
    {
        public delegate void SettingChangedEventHandler(object sender, SettingChangedEventArgs e);

        public delegate void SettingFailedEventHandler(object sender, SettingFailedEventArgs e);

        public static bool parmLogFilterStats { get; set; }

        internal string myType;

        internal string myChanNumber;

        internal TimerCallback timerDelegate;

        internal Timer DynamicSettingsUpdateTmr;

        internal object myLock = new object();

        internal string mySubChannel;

        /// <summary>
        /// Starts unsignaled, so a waiter blocks until Set is called; being auto-reset, each Set
        /// releases exactly one waiter and then returns to unsignaled.
        /// </summary>
        public AutoResetEvent WaitForReceive = new AutoResetEvent(false);

        public string CmdToWaitFor = "";


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter can call this with no
        /// argument; the null check skips raising when nobody has subscribed.
        /// </summary>
        internal void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event SettingChangedEventHandler SettingChanged;

        internal void OnSettingChanged(SettingChangedEventArgs e)
        {
            if (SettingChanged != null)
                SettingChanged.Invoke(this, e);
        }

        public event SettingFailedEventHandler SettingFailed;

        internal void OnSettingFailed(SettingFailedEventArgs e)
        {
            if (SettingFailed != null)
                SettingFailed.Invoke(this, e);
        }

        public event EventHandler ChannelRemoved;

        internal void OnChannelRemoved(EventArgs e)
        {
            if (ChannelRemoved != null)
                ChannelRemoved.Invoke(this, e);
        }

        /// <summary>
        /// Each instance gets a fresh InstanceID, so two channels with the same type and number can
        /// still be told apart.
        /// </summary>
        internal Channel(string Type, string ChanNumber, string subChan = "")
        {
            myType = Type;
            myChanNumber = ChanNumber;
            InstanceID = System.Guid.NewGuid();
            mySubChannel = subChan;
            timerDelegate = new TimerCallback(DynamicSettingsUpdateTmrHandler);
            DynamicSettingsUpdateTmr = new Timer(timerDelegate, null, Timeout.Infinite, Timeout.Infinite);
        }

        public abstract void UpdateDynamicSettings();

        public abstract void GetSettings();

        internal abstract void ProcessCommand(Command Cmd);

        public abstract string GetMyCurrentParameters(string strDateTime);

        public bool CheckDynamicSettings { get; private set; }

        public Guid InstanceID { get; private set; }

        public virtual string Designator
        {
            // Joins type, number and optional sub-channel, so type "D", number "1" and sub-channel
            // "2" give "D1-2", while an empty sub-channel gives "D1".
            get { return string.IsNullOrEmpty(mySubChannel) ? myType + myChanNumber : myType + myChanNumber + '-' + mySubChannel; }

            internal set
            {
                // Only a two-character value is split, into a one-character type and a
                // one-character number ("R3" gives "R" and "3"); any other length is ignored and
                // the sub-channel is never changed.
                if (value.Length == 2)
                {
                    myType = value.Substring(0, 1);
                    myChanNumber = value.Substring(1, 1);
                }
            }
        }

        public virtual string Type
        {
            get { return myType; }
            internal set { myType = value; }
        }

        public virtual string Chan
        {
            get { return myChanNumber; }
            internal set { myChanNumber = value; }
        }

        public void Removed()
        {
            OnChannelRemoved(new EventArgs());
        }

        /// <summary>
        /// Matches the TimerCallback signature. System.Threading.Timer runs it on a thread-pool
        /// thread, so UpdateDynamicSettings can overlap itself if a run takes longer than the
        /// period.
        /// </summary>
        public void DynamicSettingsUpdateTmrHandler(Object StateInfo)
        {
            UpdateDynamicSettings();
        }

        public virtual void StopDynamicSettingUpdates()
        {
            // Passing Timeout.Infinite as both due time and period stops further callbacks without
            // disposing the timer, so it can be restarted later.
            DynamicSettingsUpdateTmr.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public virtual void StartDynamicSettingUpdates()
        {
            // The first callback comes after 500 ms and then repeats every 500 ms.
            DynamicSettingsUpdateTmr.Change(500, 500);
        }

        public virtual void StartDynamicSettingUpdates(int period_ms)
        {
            // Periods below 250 ms, including zero and negative values, are raised to 250, so a
            // request for 100 gives ticks every 250 ms.
            if (period_ms < 250)
                period_ms = 250;

            DynamicSettingsUpdateTmr.Change(period_ms, period_ms);
        }
    }

    /// <summary>
    /// Pairs a channel with the command sent for it and holds send and receive times; nothing here
    /// computes TotalCmdTime from them.
    /// </summary>
    internal class ChannelCommand
    {
        public Channel Chan { get; set; }

        public Command Command { get; private set; }

        public DateTime CmdTx_Time { get; set; }
        public DateTime CmdRx_Time { get; set; }

        public TimeSpan TotalCmdTime { get; set; }

        public ChannelCommand(Channel myChan, Command myCmd)
        {
            Command = myCmd;
            Chan = myChan;
        }
    }

    /// <summary>
    /// Holds the designator, command mnemonic and data that subclasses frame into bytes; the
    /// two-argument constructor sets the data to "".
    /// </summary>
    public abstract class Command
    {
        protected string strDesignator;

        protected string strCmd;

        protected string strData;

        public abstract byte[] GetFormattedCommand();

        public Command(string Designator, string Command, string CmdData)
        {
            strDesignator = Designator;
            strCmd = Command;
            strData = CmdData;
        }

        public Command(string Designator, string Command)
        {
            strDesignator = Designator;
            strCmd = Command;
            strData = "";
        }
    }

    public class RemoteCommand : Command
    {
        /// <summary>
        /// ASCII start-of-text control character that opens every frame built below.
        /// </summary>
        private const string STX = "\u0002";

        public enum CommandType
        {
            UNKNOWN,
            GET,
            SET,
            INTERNAL,
            RESPONSE,
        }

        public enum CommandStatus
        {
            UNKNOWN,
            UNQUEUED,
            QUEUED,
            SENDING,
            RECEIVING,
            SENT,
            RECEIVED,
            ACKED,
            NACKED,
            TIMEDOUT,
            COMMERROR,
        }

        public CommandType CmdType { get; set; }

        public CommandStatus CmdStatus { get; set; }

        public string Designator
        {
            get { return strDesignator; }
            set { strDesignator = value; }
        }

        public string Cmd
        {
            get { return strCmd; }
            set { strCmd = value; }
        }

        public string Data
        {
            get { return strData; }
            set { strData = value; }
        }

        public string FormattedCmd { get; private set; }

        public string RcvdResponse { get; set; }

        public string RcvdData { get; set; }

        public int TimeOut { get; private set; }

        public int NumOfSends { get; set; }

        /// <summary>
        /// SET frame with the default timeout of 3000: designator "D1", command "FREQ" and data
        /// "2250.5" give STX + "D1:FREQ:2250.5" + CR.
        /// </summary>
        public RemoteCommand(string Designator, string Cmd, string CmdData, bool Queued)
            : base(Designator, Cmd, CmdData)
        {
            CmdType = CommandType.SET;
            TimeOut = 3000;
            FormattedCmd = STX + Designator + ':' + Cmd + ':' + CmdData + '\r';
            NumOfSends = 0;

            // The Queued flag only selects the starting status, QUEUED or UNQUEUED.
            if (Queued) CmdStatus = CommandStatus.QUEUED;
            else CmdStatus = CommandStatus.UNQUEUED;
        }

        public RemoteCommand(string Designator, string Cmd, string CmdData, int CmdTimeOut, bool Queued)
            : base(Designator, Cmd, CmdData)
        {
            CmdType = CommandType.SET;
            TimeOut = CmdTimeOut;
            FormattedCmd = STX + Designator + ':' + Cmd + ':' + CmdData + '\r';
            NumOfSends = 0;

            if (Queued) CmdStatus = CommandStatus.QUEUED;
            else CmdStatus = CommandStatus.UNQUEUED;
        }

        /// <summary>
        /// GET frame with no data: STX + "D1:FREQ?" + CR.
        /// </summary>
        public RemoteCommand(string Designator, string Cmd, bool Queued)
            : base(Designator, Cmd)
        {
            CmdType = CommandType.GET;
            TimeOut = 3000;
            FormattedCmd = STX + Designator + ':' + Cmd + '?' + '\r';
            NumOfSends = 0;

            if (Queued) CmdStatus = CommandStatus.QUEUED;
            else CmdStatus = CommandStatus.UNQUEUED;
        }

        public RemoteCommand(string Designator, string Cmd, int CmdTimeOut, bool Queued)
            : base(Designator, Cmd)
        {
            CmdType = CommandType.GET;
            TimeOut = CmdTimeOut;
            FormattedCmd = STX + Designator + ':' + Cmd + '?' + '\r';
            NumOfSends = 0;

            if (Queued) CmdStatus = CommandStatus.QUEUED;
            else CmdStatus = CommandStatus.UNQUEUED;
        }

        /// <summary>
        /// SET, INTERNAL and RESPONSE share the colon form here, and GET puts any data after '?'.
        /// UNKNOWN matches no branch, so FormattedCmd stays null.
        /// </summary>
        public RemoteCommand(string Designator, string Cmd, string CmdData, CommandType CmdType, bool Queued)
            : base(Designator, Cmd, CmdData)
        {
            this.CmdType = CmdType;
            TimeOut = 3000;
            if (CmdType == CommandType.SET || CmdType == CommandType.INTERNAL || CmdType == CommandType.RESPONSE)
            {
                FormattedCmd = STX + Designator + ':' + Cmd + ':' + CmdData + '\r';
            }
            else if (CmdType == CommandType.GET)
            {
                FormattedCmd = STX + Designator + ':' + Cmd + '?' + CmdData + '\r';
            }
            NumOfSends = 0;

            if (Queued) CmdStatus = CommandStatus.QUEUED;
            else CmdStatus = CommandStatus.UNQUEUED;
        }

        /// <summary>
        /// Same framing as above, except that INTERNAL is framed like SET and RESPONSE gets an
        /// ASCII ACK (U+0006) before the carriage return; UNKNOWN still leaves FormattedCmd null.
        /// </summary>
        public RemoteCommand(string Designator, string Cmd, string CmdData, CommandType CmdType, int CmdTimeOut, bool Queued)
            : base(Designator, Cmd, CmdData)
        {
            this.CmdType = CmdType;
            TimeOut = CmdTimeOut;
            if (CmdType == CommandType.SET)
            {
                FormattedCmd = STX + Designator + ':' + Cmd + ':' + CmdData + '\r';
            }
            else if (CmdType == CommandType.GET)
            {
                FormattedCmd = STX + Designator + ':' + Cmd + '?' + CmdData + '\r';
            }
            else if (CmdType == CommandType.INTERNAL)
            {
                FormattedCmd = STX + Designator + ':' + Cmd + ':' + CmdData + '\r';
            }
            else if (CmdType == CommandType.RESPONSE)
            {
                FormattedCmd = STX + Designator + ':' + Cmd + ':' + CmdData + '\u0006' + '\r';
            }

            NumOfSends = 0;

            if (Queued) CmdStatus = CommandStatus.QUEUED;
            else CmdStatus = CommandStatus.UNQUEUED;
        }

        /// <summary>
        /// Copies one byte per character by keeping each char's low eight bits, so the array length
        /// equals the string length; STX + "D1:FREQ?" + CR gives 10 bytes.
        /// </summary>
        public override byte[] GetFormattedCommand()
        {
            byte[] cmd = new byte[FormattedCmd.Length];
            int j = 0;

            foreach (char c in FormattedCmd)
            {
                cmd[j++] = (byte)c;
            }

            return cmd;
        }
    }

    /// <summary>
    /// IsUTC is static and starts false, so every caller in the process reads local time until it
    /// is set, and one change affects all readers.
    /// </summary>
    public static class TimeStamp
    {
        public static bool IsUTC { get; set; }

        public static DateTime Now
        {
            get
            {
                return IsUTC ? DateTime.UtcNow : DateTime.Now;
            }
        }
    }
}
