/*
 * Keeps a local copy of one bit sync channel's settings and status, and sends its GET and SET
 * commands through the remote system controller. Each command token in Commands has a private
 * backing field named "m_" plus the token, and reflection uses that naming to query every token,
 * to store parsed replies and to dump all values. Public setters only queue a SET; the backing
 * field changes only when the device's reply comes back through ProcessCommand and
 * CheckForSupportedCmd. A stored change is written to the controller's system log, then raised
 * through OnSettingChanged and NotifyPropertyChanged under the token's own name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace System_Level_Telemetry_Library
{
    //Inherits Channel
    //**********************************************************************
    //** NOTE: Each property in this class has a backing field whose name is
    //** the command token prefaced with "m_" (e.g. SRT0 is stored in m_SRT0).
    //** The field is looked up by name when received data is processed
    //** (see CheckForSupportedCmd()).
    //***********************************************************************
    public class BitSyncChannel : Channel
    {
        /// <summary>
        /// Receives every queued command from setCmd and getCmd, and owns the system log writer and
        /// the lock that CheckForSupportedCmd uses around each log write.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;

        #region Constructors
        /// <summary>
        /// RSC must not be null: setCmd, getCmd and the logging in CheckForSupportedCmd all
        /// dereference it without checks.
        /// </summary>
        public BitSyncChannel(RemoteSystemController RSC, string Chan)
            : base(DefinedType, Chan, string.Empty)
        {
            myRemoteSystemController = RSC;
        }
        #endregion

        /// <summary>
        /// Type code passed to the base constructor for every bit sync channel.
        /// </summary>
        public const string DefinedType = "B";

        // Tester and frame sync inputs, indexed by BMUX and FMUX (BMUX 1 is channel 1 PCM, 3 is channel 2 PCM)
        public static List<string> MuxIn = new List<string>() { "CH1 Video", "CH1 PCM", "CH2 Video", "CH2 PCM", "CMB Video", "CMB PCM" };

        // Test sequences, indexed by BTMO and PNMO
        public static List<string> PRBSList = new List<string>() { "2^9-1", "2^11-1", "2^15-1", "2^17-1", "2^20-1", "2^23-1", "2^29-1", "2^31-1", "QRSS", "All Ones" };

        /// <summary>
        /// Each constant's name equals its value, and both equal the backing field name without
        /// "m_". GetSettings and GetMyCurrentParameters enumerate these public static fields by
        /// reflection, so a token added here is queried at once, but is stored, logged or dumped
        /// only once a matching "m_" field also exists.
        /// </summary>
        public struct Commands
        {
            public const string BTEN = "BTEN";
            public const string REST = "REST";
            public const string BMUX = "BMUX";
            public const string BTMO = "BTMO";
            public const string BTTL = "BTTL";
            public const string BTLK = "BTLK";
            public const string BTLS = "BTLS";
            public const string BTER = "BTER";
            public const string BTCE = "BTCE";
            public const string BTCB = "BTCB";
            public const string BERG = "BERG";
            public const string BERC = "BERC";
            public const string BELT = "BELT";
            public const string BREV = "BREV";
            public const string BSIN = "BSIN";
            public const string PNEN = "PNEN";
            public const string PNBR = "PNBR";
            public const string PNMO = "PNMO";
            public const string PENC = "PENC";
            public const string PSER = "PSER";
            public const string FSEN = "FSEN";
            public const string FSLK = "FSLK";
            public const string FMUX = "FMUX";
            public const string FSPT = "FSPT";
            public const string FSLN = "FSLN";
            public const string THRS = "THRS";
            public const string FBPW = "FBPW";
            public const string WPFM = "WPFM";
            public const string TASW = "TASW";
            public const string TCMI = "TCMI";
            public const string TCPB = "TCPB";
            public const string BS0L = "BS0L";
            public const string BS1L = "BS1L";
            public const string SRT0 = "SRT0";
            public const string SRT1 = "SRT1";
            public const string DEC0 = "DEC0";
            public const string DEC1 = "DEC1";
            public const string DECD = "DECD";
            public const string B0LB = "B0LB";
            public const string B1LB = "B1LB";
            public const string HI0Z = "HI0Z";
            public const string HI1Z = "HI1Z";
            public const string AG0E = "AG0E";
            public const string AG1E = "AG1E";
            public const string DSM0 = "DSM0";
            public const string DSM1 = "DSM1";
            public const string INS0 = "INS0";
            public const string INS1 = "INS1";
            public const string ENC0 = "ENC0";
            public const string ENC1 = "ENC1";
        }

        #region Stored Parameter Values
        /// <summary>
        /// Written only by CheckForSupportedCmd through reflection, so a renamed field stops
        /// receiving replies with no compile error. Until a reply arrives each holds its type's
        /// default: 0, false or TimeSpan.Zero.
        /// </summary>
        private bool m_BTEN;
        private int m_REST;
        private int m_BMUX;
        private int m_BTMO;
        private uint m_BTTL;
        private bool m_BTLK;
        private bool m_BTLS;
        private uint m_BTER;
        private long m_BTCE;
        private long m_BTCB;
        private decimal m_BERG;
        private decimal m_BERC;
        private TimeSpan m_BELT;
        private int m_BREV;
        private int m_BSIN;
        private bool m_PNEN;
        private int m_PNBR;
        private int m_PNMO;
        private int m_PENC;
        private int m_PSER;
        private bool m_FSEN;
        private bool m_FSLK;
        private int m_FMUX;
        private uint m_FSPT;
        private int m_FSLN;
        private int m_THRS;
        private int m_FBPW;
        private int m_WPFM;
        private uint m_TASW;
        private int m_TCMI;
        private uint m_TCPB;
        private bool m_BS0L;
        private bool m_BS1L;
        private int m_SRT0;
        private int m_SRT1;
        private int m_DEC0;
        private int m_DEC1;
        private int m_DECD;
        private decimal m_B0LB;
        private decimal m_B1LB;
        private int m_HI0Z;
        private int m_HI1Z;
        private bool m_AG0E;
        private bool m_AG1E;
        private int m_DSM0;
        private int m_DSM1;
        private int m_INS0;
        private int m_INS1;
        private int m_ENC0;
        private int m_ENC1;
        #endregion

        #region UI Accessable Parameters
        //Bit error rate tester enable
        public bool BTEN
        {
            get { return m_BTEN; }
            // The comparison is against the last value the device reported, not the last one
            // requested, so repeating a pending request sends it again. Booleans go out as "1" or
            // "0", the same encoding ConvertData reads back.
            set { if (value != m_BTEN) { setCmd(Commands.BTEN, value ? "1" : "0"); } }
        }
        //Restart the bit error rate test (acts on every write)
        public int REST
        {
            get { return m_REST; }
            // Sent on every write, with no comparison, so writing the same number twice restarts
            // the test twice.
            set { setCmd(Commands.REST, value.ToString()); }
        }
        //Tester input, an index into MuxIn
        public int BMUX
        {
            get { return m_BMUX; }
            set { if (value != m_BMUX) { setCmd(Commands.BMUX, value.ToString()); } }
        }
        //Tester sequence, an index into PRBSList
        public int BTMO
        {
            // Read-only here: this value changes only when a reply for BTMO is stored.
            get { return m_BTMO; }
        }
        //Test length (bits)
        public uint BTTL
        {
            get { return m_BTTL; }
            // The uint is sent as its decimal text, so 4000000 goes out as "4000000".
            set { if (value != m_BTTL) { setCmd(Commands.BTTL, value.ToString()); } }
        }
        //Tester lock
        public bool BTLK
        {
            get { return m_BTLK; }
        }
        //Tester loss of lock
        public bool BTLS
        {
            get { return m_BTLS; }
        }
        //Errors
        public uint BTER
        {
            get { return m_BTER; }
        }
        //Accumulated errors
        public long BTCE
        {
            get { return m_BTCE; }
        }
        //Accumulated bits
        public long BTCB
        {
            get { return m_BTCB; }
        }
        //Bit error rate
        public decimal BERG
        {
            get { return m_BERG; }
        }
        //Average bit error rate
        public decimal BERC
        {
            get { return m_BERC; }
        }
        //Elapsed test time, sent in seconds
        public TimeSpan BELT
        {
            // Held as a TimeSpan: a reply of "90" is stored as 00:01:30 by ConvertData.
            get { return m_BELT; }
        }
        public int BREV
        {
            get { return m_BREV; }
            set { if (value != m_BREV) { setCmd(Commands.BREV, value.ToString()); } }
        }
        public int BSIN
        {
            get { return m_BSIN; }
            set { if (value != m_BSIN) { setCmd(Commands.BSIN, value.ToString()); } }
        }
        //PN generator output enable
        public bool PNEN
        {
            get { return m_PNEN; }
            set { if (value != m_PNEN) { setCmd(Commands.PNEN, value ? "1" : "0"); } }
        }
        //PN generator bit rate
        public int PNBR
        {
            get { return m_PNBR; }
            set { if (value != m_PNBR) { setCmd(Commands.PNBR, value.ToString()); } }
        }
        //PN generator sequence, an index into PRBSList
        public int PNMO
        {
            get { return m_PNMO; }
            set { if (value != m_PNMO) { setCmd(Commands.PNMO, value.ToString()); } }
        }
        //PN generator encoding
        public int PENC
        {
            get { return m_PENC; }
            set { if (value != m_PENC) { setCmd(Commands.PENC, value.ToString()); } }
        }
        //Inject an error (acts on every write)
        public int PSER
        {
            get { return m_PSER; }
            // Like REST, every write is sent, even when the value is unchanged.
            set { setCmd(Commands.PSER, value.ToString()); }
        }
        //Frame sync enable
        public bool FSEN
        {
            get { return m_FSEN; }
            set { if (value != m_FSEN) { setCmd(Commands.FSEN, value ? "1" : "0"); } }
        }
        //Frame sync lock
        public bool FSLK
        {
            get { return m_FSLK; }
        }
        //Frame sync input, an index into MuxIn
        public int FMUX
        {
            get { return m_FMUX; }
        }
        //Frame sync pattern
        public uint FSPT
        {
            get { return m_FSPT; }
            set { if (value != m_FSPT) { setCmd(Commands.FSPT, value.ToString()); } }
        }
        //Frame sync pattern length (bits)
        public int FSLN
        {
            get { return m_FSLN; }
            set { if (value != m_FSLN) { setCmd(Commands.FSLN, value.ToString()); } }
        }
        //Frame sync error threshold
        public int THRS
        {
            get { return m_THRS; }
            set { if (value != m_THRS) { setCmd(Commands.THRS, value.ToString()); } }
        }
        //Bits per word
        public int FBPW
        {
            get { return m_FBPW; }
            set { if (value != m_FBPW) { setCmd(Commands.FBPW, value.ToString()); } }
        }
        //Words per frame
        public int WPFM
        {
            get { return m_WPFM; }
            set { if (value != m_WPFM) { setCmd(Commands.WPFM, value.ToString()); } }
        }
        //Turbo decoder attached sync marker
        public uint TASW
        {
            get { return m_TASW; }
            set { if (value != m_TASW) { setCmd(Commands.TASW, value.ToString()); } }
        }
        //Turbo decoder maximum iterations
        public int TCMI
        {
            get { return m_TCMI; }
            set { if (value != m_TCMI) { setCmd(Commands.TCMI, value.ToString()); } }
        }
        //Turbo decoder clocks per bit
        public uint TCPB
        {
            get { return m_TCPB; }
            set { if (value != m_TCPB) { setCmd(Commands.TCPB, value.ToString()); } }
        }
        //Input 0 bit sync lock
        public bool BS0L
        {
            get { return m_BS0L; }
        }
        //Input 1 bit sync lock
        public bool BS1L
        {
            get { return m_BS1L; }
        }
        //Input 0 bit rate
        public int SRT0
        {
            get { return m_SRT0; }
            set { if (value != m_SRT0) { setCmd(Commands.SRT0, value.ToString()); } }
        }
        //Input 1 bit rate
        public int SRT1
        {
            get { return m_SRT1; }
            set { if (value != m_SRT1) { setCmd(Commands.SRT1, value.ToString()); } }
        }

        public int DEC0
        {
            get { return m_DEC0; }
            set { if (value != m_DEC0) { setCmd(Commands.DEC0, value.ToString()); } }
        }

        public int DEC1
        {
            get { return m_DEC1; }
            set { if (value != m_DEC1) { setCmd(Commands.DEC1, value.ToString()); } }
        }
        public int DECD
        {
            get { return m_DECD; }
            set { if (value != m_DECD) { setCmd(Commands.DECD, value.ToString()); } }
        }
        //Input 0 loop bandwidth
        public decimal B0LB
        {
            get { return m_B0LB; }
            set { if (value != m_B0LB) { setCmd(Commands.B0LB, value.ToString()); } }
        }
        //Input 1 loop bandwidth
        public decimal B1LB
        {
            get { return m_B1LB; }
            set { if (value != m_B1LB) { setCmd(Commands.B1LB, value.ToString()); } }
        }
        //Input 0 high impedance
        public int HI0Z
        {
            get { return m_HI0Z; }
            set { if (value != m_HI0Z) { setCmd(Commands.HI0Z, value.ToString()); } }
        }
        //Input 1 high impedance
        public int HI1Z
        {
            get { return m_HI1Z; }
            set { if (value != m_HI1Z) { setCmd(Commands.HI1Z, value.ToString()); } }
        }
        //Input 0 AGC enable
        public bool AG0E
        {
            get { return m_AG0E; }
            set { if (value != m_AG0E) { setCmd(Commands.AG0E, value ? "1" : "0"); } }
        }
        //Input 1 AGC enable
        public bool AG1E
        {
            get { return m_AG1E; }
            set { if (value != m_AG1E) { setCmd(Commands.AG1E, value ? "1" : "0"); } }
        }
        public int DSM0
        {
            get { return m_DSM0; }
            set { if (value != m_DSM0) { setCmd(Commands.DSM0, value.ToString()); } }
        }
        public int DSM1
        {
            get { return m_DSM1; }
            set { if (value != m_DSM1) { setCmd(Commands.DSM1, value.ToString()); } }
        }
        public int INS0
        {
            get { return m_INS0; }
            set { if (value != m_INS0) { setCmd(Commands.INS0, value.ToString()); } }
        }
        public int INS1
        {
            get { return m_INS1; }
            set { if (value != m_INS1) { setCmd(Commands.INS1, value.ToString()); } }
        }
        public int ENC0
        {
            get { return m_ENC0; }
            set { if (value != m_ENC0) { setCmd(Commands.ENC0, value.ToString()); } }
        }
        public int ENC1
        {
            get { return m_ENC1; }
            set { if (value != m_ENC1) { setCmd(Commands.ENC1, value.ToString()); } }
        }
        #endregion

        #region methods

        /// <summary>
        /// Queues one GET per Commands token, so the device returns every setting and status; each
        /// acknowledged reply then updates its backing field through ProcessCommand.
        /// </summary>
        public override void GetSettings()
        {
            foreach (FieldInfo field in typeof(BitSyncChannel.Commands).GetFields(BindingFlags.Public | BindingFlags.Static))
                getCmd((string)field.GetValue(null));
        }
        /// <summary>
        /// Builds one CSV line per token that has a backing field: date string, CURRENT,
        /// Designator, the translated name and the value's ToString. Booleans print as "True" or
        /// "False" and BELT in TimeSpan form, not in the "1" or seconds format the device sends.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string Temp = "";
            foreach (FieldInfo field in typeof(BitSyncChannel.Commands).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string cmd = (string)field.GetValue(null);
                FieldInfo myField = typeof(BitSyncChannel).GetField("m_" + cmd, BindingFlags.NonPublic | BindingFlags.Instance);
                if (myField != null)
                    Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(cmd), myField.GetValue(this));
            }
            return Temp;
        }
        public override void UpdateDynamicSettings()
        {
        }

        /// <summary>
        /// GET replies are passed on only once acknowledged. SET replies are passed on when
        /// received, acknowledged, NACKED or TIMEDOUT, so that a refused write is also reported;
        /// any other status is dropped.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand R = (RemoteCommand)Cmd;
            switch (R.CmdType)
            {
                case (RemoteCommand.CommandType.GET):
                    if (R.CmdStatus == RemoteCommand.CommandStatus.ACKED)
                        CheckForSupportedCmd(R.Designator, R.Cmd, R.RcvdData, R.CmdStatus, R.CmdType);
                    break;

                case (RemoteCommand.CommandType.SET):
                    switch (R.CmdStatus)
                    {
                        case (RemoteCommand.CommandStatus.RECEIVED):
                        case (RemoteCommand.CommandStatus.ACKED):
                        case (RemoteCommand.CommandStatus.NACKED):
                        case (RemoteCommand.CommandStatus.TIMEDOUT):
                            CheckForSupportedCmd(R.Designator, R.Cmd, R.RcvdData, R.CmdStatus, R.CmdType);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Repeats the status checks of ProcessCommand, so it may also be called directly. A GET
        /// counts only when acknowledged; a SET that was NACKED or TIMEDOUT is handled as a
        /// failure, and any other SET status except ACKED or RECEIVED is ignored.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            bool doSetNAK = false;

            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status != RemoteCommand.CommandStatus.ACKED) return;
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT)
                    doSetNAK = true;
                else if (Status != RemoteCommand.CommandStatus.ACKED && Status != RemoteCommand.CommandStatus.RECEIVED)
                    return;
            }
            else return;

            // Finds the backing field by the "m_" naming rule. A token with no such field is
            // ignored: nothing is logged and no event is raised.
            FieldInfo myField = typeof(BitSyncChannel).GetField("m_" + Cmd, BindingFlags.NonPublic | BindingFlags.Instance);
            if (myField == null) return;
            object value = myField.GetValue(this);
            if (doSetNAK)
            {
                // On a failed SET the value already held is kept, and that value is what gets
                // logged and raised, so bound controls fall back to the device's setting.
                Data = value.ToString();  //retrieve current value
            }
            else
            {
                object newValue;
                // A reply that cannot be parsed is dropped silently, for example "-1" for a uint
                // field.
                try { newValue = ConvertData(Data, myField.FieldType); }
                catch { return; }
                // An unchanged value ends here, so a repeated poll reply logs nothing and raises
                // no event.
                if (newValue.Equals(value)) return;
                myField.SetValue(this, newValue);
            }

            // The log line is written under the controller's lock. If the write throws, system
            // logging is stopped through channel 0, which must be a UniversalChannel or the cast
            // throws.
            lock (myRemoteSystemController.twSYSLogLock)
            {
                if (myRemoteSystemController.twSYSLog != null)
                {
                    try
                    {
                        myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + "," +
                            "CONTROL" + "," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                    }
                    catch
                    {
                        ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                    }
                }
            }
            //Notify the User Interface elements about the setting change.
            OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
            // The token doubles as the property name, which holds only because every public
            // property here is named after its token.
            NotifyPropertyChanged(Cmd);
        }

        // "1" is true; BELT comes in seconds; rates may use an exponent ("1.5E-06").
        private static object ConvertData(string Data, Type fieldType)
        {
            // Any text but "1", including "0" or an empty string, is false. BELT's seconds are
            // parsed as a double, and decimals accept an exponent, so "1.5E-06" becomes 0.0000015.
            // All other types go through Convert.ChangeType with the invariant culture, so "12"
            // becomes the int 12.
            if (fieldType == typeof(bool))
                return Data == "1";
            if (fieldType == typeof(TimeSpan))
                return TimeSpan.FromSeconds(double.Parse(Data, CultureInfo.InvariantCulture));
            if (fieldType == typeof(decimal))
                return decimal.Parse(Data, NumberStyles.Float, CultureInfo.InvariantCulture);
            return Convert.ChangeType(Data, fieldType, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Addressed to myType followed by myChanNumber. Only the request is queued here; the
        /// backing field changes when the reply arrives.
        /// </summary>
        private void setCmd(string token, string value)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, value, true)));
        }
        /// <summary>
        /// Same addressing as setCmd, but with no data, which makes it a GET for the token.
        /// </summary>
        public void getCmd(string token)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, true)));
        }
        #endregion
    }
}
