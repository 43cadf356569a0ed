/*
 * Mirrors one remote instrument channel's settings and readings, each identified by a short
 * command token. Setting a property does not change the stored value; it queues a SET command
 * through the RemoteSystemController, and GetSettings queues a GET for every token in Commands.
 * When replies come back, ProcessCommand routes them to CheckForSupportedCmd, which uses
 * reflection to find the "m_" + token field, converts the received text to that field's type,
 * stores it and raises change notifications, writing a line to the controller's shared system log
 * under its lock. GetMyCurrentParameters reads the same fields back by name to produce CSV lines.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace System_Level_Telemetry_Library
{
    //Inherits Channel
    //**********************************************************************
    //** NOTE: Each property in this class has a backing field whose name is
    //** the command token prefaced with "m_" (e.g. CFRQ is stored in m_CFRQ).
    //** The field is looked up by name when received data is processed
    //** (see CheckForSupportedCmd()).
    //***********************************************************************
    public class BistChannel : Channel
    {
        /// <summary>
        /// Owns the output queue that setCmd and getCmd post to, and the shared system log writer
        /// and its lock used in CheckForSupportedCmd.
        /// </summary>
        private RemoteSystemController myRemoteSystemController;

        #region Constructors
        /// <summary>
        /// The base receives DefinedType as the channel type and Chan as the channel number; setCmd
        /// and getCmd later combine myType and myChanNumber into the address of each command.
        /// </summary>
        public BistChannel(RemoteSystemController RSC, string Chan)
            : base(DefinedType, Chan, string.Empty)
        {
            myRemoteSystemController = RSC;
        }
        #endregion

        /// <summary>
        /// The string value of each constant, not the constant's name, is the token that is sent
        /// and that is used to find the "m_" backing field.
        /// </summary>
        public struct Commands
        {
            #region Tx/Rx Settings
            public const string CFRQ = "CFRQ";
            public const string CATT_1 = "CATT_1";
            public const string CATT_2 = "CATT_2";
            #endregion

            #region Scope Channel 1 Settings
            public const string SCD1 = "SCD1";
            public const string SCD2 = "SCD2";
            public const string FMDV = "FMDV";
            public const string UNBL = "UNBL";
            #endregion

            #region Scope Channel 2 Settings
            public const string SCG1 = "SCG1";
            public const string SCG2 = "SCG2";
            #endregion

            #region Multi-Channel Settings
            public const string PNGN = "PNGN";  //Phase Noise Gain State  ON/OFF
            #endregion

            #region Data Channel Settings
            public const string CBND = "CBND";
            public const string CERR = "CERR";
            #endregion

            #region Spectrum Channel Settings
            public const string SCR1 = "SCR1";
            public const string SCR2 = "SCR2";
            public const string PRNR = "PRNR";
            public const string APNR = "APNR";
            #endregion

            #region Frequency Error Setup Settings
            public const string SCF1 = "SCF1";
            public const string SCF2 = "SCF2";
            /// <summary>
            /// The constant is named BERI but its token is "BSINT", so replies for it update
            /// m_BSINT, which backs the BERI property.
            /// </summary>
            public const string BERI = "BSINT";
            #endregion

            #region Receive Channel Settings
            public const string CMOD = "CMOD";
            public const string C1EN = "C1EN";
            public const string C2EN = "C2EN";
            public const string PCEN = "PCEN";
            public const string IFSL = "IFSL";
            public const string CPRN = "CPRN";
            public const string CDLE = "CDLE";
            public const string CREF = "CREF";
            public const string CPWR = "CPWR";
            public const string CEXT = "CEXT";
            public const string CDSC = "CDSC";
            public const string CREG = "CREG";
            public const string CDCE = "CDCE";
            public const string CEES = "CEES";
            public const string CEER = "CEER";
            #endregion

            #region BitErrorRateSetup
            public const string RPNM = "RPNM";
            public const string RRNM = "RRNM";
            public const string RSRN = "RSRN";
            public const string RNME = "RNME";
            #endregion 

            #region ReceiverDetails (found in BistChannel)
            public const string RVER = "RVER";
            public const string RLCK = "RLCK";
            public const string RSNS1 = "RSNS1";
            public const string RSNS2 = "RSNS2";
            #endregion

            #region InstrumentStatus  (found in BistChannel)
            public const string RREG = "RREG";
            #endregion

            #region Measurements  (found in BistChannel)
            public const string RBER = "RBER";
            public const string REER = "REER";
            public const string REES = "REES";
            public const string DDSF = "DDSF";
            #endregion
        }


        /// <summary>
        /// Passed to the base constructor as this channel's type.
        /// </summary>
        public const string DefinedType = "S";

        #region Stored Parameter Values
        /// <summary>
        /// Each field holds the last value taken from a device reply. Property setters never write
        /// these fields; only CheckForSupportedCmd does, by reflection, so a field's name must stay
        /// "m_" + token and its type must accept Convert.ChangeType from the reply text.
        /// </summary>
        private decimal m_CFRQ;
        private uint m_CATT_1;
        private uint m_CATT_2;
        private decimal m_SCD1;
        private decimal m_SCD2;
        private decimal m_FMDV;
        private decimal m_UNBL;
        private decimal m_SCG1;
        private decimal m_SCG2;
        private decimal m_PNGN;
        private uint m_CBND;
        private uint m_CERR;
        private decimal m_SCR1;
        private decimal m_SCR2;
        private decimal m_PRNR;
        private decimal m_APNR;
        private decimal m_SCF1;
        private decimal m_SCF2;
        private uint m_BSINT;
        private uint m_CMOD;
        private bool m_C1EN;
        private bool m_C2EN;
        private bool m_PCEN;
        private int m_IFSL;
        private uint m_CPRN;
        private uint m_CDLE;
        private uint m_CREF;
        private uint m_CPWR;
        private uint m_CEXT;
        private bool m_RLCK;
        private int m_RSNS1;
        private int m_RSNS2;
        private uint m_RBER;
        private uint m_DDSF;
        #endregion

        #region UI Accessable Parameters
        //Sent as value * 10
        public decimal CFRQ        //Center Frequency
        {
            // m_CFRQ stores the raw value the device reports, which is ten times the displayed
            // value. A stored 1234 reads back as 123.4.
            get { return (m_CFRQ / 10); }
            // Scaling by 10 and casting to int truncates extra digits: 123.45 becomes 1234.5,
            // which is sent as "1234", so a later reply of 1234 reads back as 123.4. Unlike most
            // setters, this one sends even when the value equals the stored one.
            set {setCmd(Commands.CFRQ,  ((int)(value * 10)).ToString());}
        }
        public uint CATT_1       //IF attenuator
        {
            get { return m_CATT_1; }
            // The comparison is against the last reported value, not the last requested one. A
            // setter that runs again before the reply arrives sends again, and setting the value
            // already reported sends nothing.
            set { if (value != m_CATT_1) {setCmd(Commands.CATT_1, value.ToString()); }}
        }
        public uint CATT_2       //IF attenuator value
        {
            get { return m_CATT_2; }
            set { if (value != m_CATT_2) { setCmd(Commands.CATT_2, value.ToString()); } }
        }
        public decimal SCD1       //Receiver Scope Duration Time at Point1 (Sec)
        {
            get { return m_SCD1; }
            set { if (value != m_SCD1) { setCmd(Commands.SCD1, value.ToString()); } }
        }
        public decimal SCD2      //Receiver Scope Duration Time at Point2 (Sec)
        {
            get { return m_SCD2; }
            set { if (value != m_SCD2) { setCmd(Commands.SCD2, value.ToString()); } }
        }
        public decimal FMDV      //Frequency Deviation (FM)  kHz
        {
            get { return m_FMDV; }
            set { if (value != m_FMDV) { setCmd(Commands.FMDV, value.ToString()); } }
        }
        public decimal UNBL      //Unbalance Frequency (DC)  MHz
        {
            get { return m_UNBL; }
            set { if (value != m_UNBL) { setCmd(Commands.UNBL, value.ToString()); } }
        }
        public decimal SCG1     //Channel-A Gain (dB) (attenuator)
        {
            get { return m_SCG1; }
            set { if (value != m_SCG1) { setCmd(Commands.SCG1, value.ToString()); } }
        }
        public decimal SCG2     //Channel-B Gain (dB) (attenuator)
        {
            get { return m_SCG2; }
            set { if (value != m_SCG2) { setCmd(Commands.SCG2, value.ToString()); } }
        }
        public decimal PNGN     //**********Added to BIST Container Phase Noise Measurement Gain State
        {
            get { return m_PNGN; }
            set { if (value != m_PNGN) { setCmd(Commands.PNGN, value.ToString()); } }
        }
        public uint CBND     //Coding Type for Burst Data
        {
            get { return m_CBND; }
            set { if (value != m_CBND) { setCmd(Commands.CBND, value.ToString()); } }
        }
        public uint CERR       //Number of Error bits (received data)
        {
            get { return m_CERR; }
            set { if (value != m_CERR) { setCmd(Commands.CERR, value.ToString()); } }
        }
        public decimal SCR1      //Resolution Bandwidth (Hz)
        {
            get { return m_SCR1; }
            set { if (value != m_SCR1) { setCmd(Commands.SCR1, value.ToString()); } }
        }
        public decimal SCR2      //ADC Sampling Time Divider
        {
            get { return m_SCR2; }
            set { if (value != m_SCR2) { setCmd(Commands.SCR2, value.ToString()); } }
        }
        public decimal PRNR      //Receiver Phase Noise Coarse Measurement Range (Hz)
        {
            get { return m_PRNR; }
            // No equality check here, so every assignment queues a command.
            set { setCmd(Commands.PRNR, value.ToString()); }
        }
        public decimal APNR      //Receiver Phase Noise Fine Measurement Range (Hz)
        {
            get { return m_APNR; }
            set { if (value != m_APNR) { setCmd(Commands.APNR, value.ToString()); } }
        }
        public decimal SCF1        //Threshold (kHz)
        {
            get { return m_SCF1; }
            set { if (value != m_SCF1) { setCmd(Commands.SCF1, value.ToString()); } }
        }
        public decimal SCF2      //Frequency Offset
        {
            get { return m_SCF2; }
            set { if (value != m_SCF2) { setCmd(Commands.SCF2, value.ToString()); } }
        }
        public uint BERI      //Data Line (Bit Error Rate)
        {
            get { return m_BSINT; }
            set { if (value != m_BSINT) { setCmd(Commands.BERI, value.ToString()); } }
        }

        public uint CMOD       // Modulation Type
        {
            get { return m_CMOD; }
            set { if (value != m_CMOD) { setCmd(Commands.CMOD, value.ToString()); } }
        }
        public bool C1EN       //I/Q Selection Test Line Select  (1 = I, 0 = Q)
        {
            get { return m_C1EN; }
            // Booleans go out as "1" or "0"; CheckForSupportedCmd reads only "1" as true.
            set { if (value != m_C1EN) { setCmd(Commands.C1EN, value ? "1" : "0"); } }
        }
        public bool C2EN       // Test Channel Select (1 = B, 0 = A)
        {
            get { return m_C2EN; }
            set { if (value != m_C2EN) { setCmd(Commands.C2EN, value ? "1" : "0"); } }
        }       
        public bool PCEN       // Include Phase Noise Measurement  (1 = ON, 0 = OFF)(BIST Container)
        {
            get { return m_PCEN; }
            // Always sent, even when equal to the stored value.
            set { setCmd(Commands.PCEN, value ? "1" : "0"); }
        }
        public int IFSL        // IF Loopback (1 = ON, 0 = OFF) tells Test Set not to attempt to tune the radio. (Bist Container)
        {
            get { return m_IFSL; }
            // Always sent, even when equal to the stored value.
            set { setCmd(Commands.IFSL, value.ToString());}
        }
        public uint CPRN       //Target Impedance Matching Resistor  (Ohms)  * If the test line is differential, set the total value of the termination resistance.
        {
            get { return m_CPRN; }
            set { if (value != m_CPRN) { setCmd(Commands.CPRN, value.ToString()); } }
        }
        public uint CDLE      //Dwell-Line-Length (ms)
        {
            get { return m_CDLE; }
            set { if (value != m_CDLE) { setCmd(Commands.CDLE, value.ToString()); } }
        }
        public uint CREF       //Target Impedance Matching Resistor Margin
        {
            get { return m_CREF; }
            set { if (value != m_CREF) { setCmd(Commands.CREF, value.ToString()); } }
        }
        public uint CPWR       //Signal Level (watts)
        {
            get { return m_CPWR; }
            set { if (value != m_CPWR) { setCmd(Commands.CPWR, value.ToString()); } }
        }

        public uint CEXT       // External Attenuator Configuration
        {
            get { return m_CEXT; }
            // Always sent, even when equal to the stored value.
            set { setCmd(Commands.CEXT, value.ToString()); }
        }
        public bool RLCK        // Receiver PLL Lock
        {
            // Read-only; the value changes only when a reply for RLCK is processed.
            get { return m_RLCK; }
        }
        public int RSNS1         //RF pnoise sense
        {
            get { return m_RSNS1; }
        }
        public int RSNS2         // 2nd LO PLL Status
        {
            get { return m_RSNS2; }
        }
        public uint RBER       //Received Data Line (Bit Error Rate)
        {
            get { return m_RBER; }
        }
        public uint DDSF         //Spurious Offset Frequency from Carrier (Hz)  
        {
            get { return m_DDSF; }
            // Stored as uint, so the device's reply must parse as a non-negative whole number for
            // the field to update.
            set { if (value != m_DDSF) { setCmd(Commands.DDSF, value.ToString()); } }
        }
        #endregion
        #region methods

        public override void GetSettings()
        {
            // Every const in Commands is a public static field, so each token, including tokens
            // that have no backing field, is queued as a GET command.
            Type commandsType = typeof(BistChannel.Commands);

            FieldInfo[] myCommands = commandsType.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (myCommands == null) return;
            foreach (FieldInfo field in myCommands)
            {
                if (field.GetValue(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetType() == typeof(string))
                    getCmd((string)field.GetValue(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static));
            }
            return;
        }
        /// <summary>
        /// Produces one line per token that has a backing field, in the form
        /// time,CURRENT,designator,translated name,value, each ending in CRLF. Tokens without a
        /// field, such as RVER, are skipped. Values are formatted with their default ToString, so a
        /// bool shows as True or False.
        /// </summary>
        public override string GetMyCurrentParameters(string strDateTime)
        {
            string Temp = "";
            foreach (FieldInfo field in typeof(BistChannel.Commands).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string cmd = (string)field.GetValue(null);
                FieldInfo myField = typeof(BistChannel).GetField("m_" + cmd, BindingFlags.NonPublic | BindingFlags.Instance);
                if (myField != null)
                    Temp += string.Format("{0},CURRENT,{1},{2},{3}\r\n", strDateTime, Designator, ParmTranslate.Cmd(cmd), myField.GetValue(this));
            }
            return Temp;
        }
        /// <summary>
        /// This channel refreshes no dynamic settings, so the override does nothing.
        /// </summary>
        public override void UpdateDynamicSettings()
        {
        }

        /// <summary>
        /// Cmd is cast to RemoteCommand, so it must be one. For GET commands only ACKED replies
        /// reach CheckForSupportedCmd. For SET commands RECEIVED, ACKED, NACKED and TIMEDOUT are
        /// forwarded, and COMMERROR is not.
        /// </summary>
        internal override void ProcessCommand(Command Cmd)
        {
            RemoteCommand R = (RemoteCommand)Cmd;
            switch (R.CmdType)
            {
                case (RemoteCommand.CommandType.GET):
                    switch (R.CmdStatus)
                    {
                        case (RemoteCommand.CommandStatus.ACKED):
                            CheckForSupportedCmd(R.Designator, R.Cmd, R.RcvdData, R.CmdStatus, R.CmdType);
                            break;
                        case (RemoteCommand.CommandStatus.RECEIVED):
                            string s = R.Cmd;
                            break;
                        case (RemoteCommand.CommandStatus.NACKED):
                        case (RemoteCommand.CommandStatus.TIMEDOUT):
                            string p = R.Cmd;
                            break;
                        case (RemoteCommand.CommandStatus.COMMERROR):
                            string n = R.Cmd;
                            break;
                        default:
                            break;
                    }
                    break;

                case (RemoteCommand.CommandType.SET):
                    switch (R.CmdStatus)
                    {
                        case (RemoteCommand.CommandStatus.RECEIVED):
                        case (RemoteCommand.CommandStatus.ACKED):
                            CheckForSupportedCmd(R.Designator, R.Cmd, R.RcvdData, R.CmdStatus, R.CmdType);
                            break;
                        case (RemoteCommand.CommandStatus.NACKED):
                        case (RemoteCommand.CommandStatus.TIMEDOUT):
                            CheckForSupportedCmd(R.Designator, R.Cmd, R.RcvdData, R.CmdStatus, R.CmdType);
                            break;
                        case (RemoteCommand.CommandStatus.COMMERROR):
                            string l = R.Cmd;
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
        /// Updates the backing field for Cmd from a reply and tells listeners. A GET reply must be
        /// ACKED. An ACKED or RECEIVED SET stores Data. A NACKED or TIMEDOUT SET keeps the field
        /// and reports its current value, so listeners fall back to the device's last known
        /// setting. Any other combination returns without doing anything, as does an unknown token.
        /// </summary>
        internal void CheckForSupportedCmd(string Designator, string Cmd, string Data, RemoteCommand.CommandStatus Status, RemoteCommand.CommandType Type)
        {
            bool Notify = true;
            bool Log = false;
            bool doRetrieve = false;
            bool doSet  = false;
            bool doSetNAK = false;

            if (Type == RemoteCommand.CommandType.GET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED)
                {
                    doRetrieve = true;
                }
                else return;
            }
            else if (Type == RemoteCommand.CommandType.SET)
            {
                if (Status == RemoteCommand.CommandStatus.ACKED || Status == RemoteCommand.CommandStatus.RECEIVED)
                {
                    doSet = true;
                }
                else if (Status == RemoteCommand.CommandStatus.NACKED || Status == RemoteCommand.CommandStatus.TIMEDOUT)
                {
                    doSetNAK = true;
                }
                else return;
            }
            else return;

            //Cmd received was a query or a set that was ACKED or Received--> Update parameter
            string varName = "m_" + Cmd;
            // Tokens with no matching private instance field end processing here.
            FieldInfo myField = typeof(BistChannel).GetField(varName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (myField == null) return;
            // The value is boxed as its runtime type, so the later != compares the stored and the
            // new values as that type, not by reference.
            dynamic value = myField.GetValue(this);
            if (doSetNAK)
            {
                // Data is replaced with the stored value as text, so the log line and the
                // SettingChanged event carry the old value.
                Data = value.ToString();  //retrieve current value
            }
            else if ((doRetrieve | doSet))
            {
                dynamic numericData = value;
                //Test to see if new data is boolean type
                if (myField.FieldType == typeof(bool))
                {
                    // Any text other than exactly "1", including "true" or an empty string,
                    // becomes false.
                    if (Data == "1")
                        numericData = true;
                    else
                        numericData = false;
                }
                else
                {
                    // Conversion follows the current culture. If Data cannot be converted,
                    // numericData keeps the old value, so the comparison below finds no change and
                    // nothing is logged or raised. For example, "-5" fails for a uint field.
                    try { numericData = Convert.ChangeType(Data, myField.FieldType); }   // convert value to field type.
                    catch { }
                }
                // An unchanged value clears Notify, so repeated identical replies do not produce
                // log lines or events.
                if (numericData != value)
                {//Value changed!
                    myField.SetValue(this, numericData);
                    // The token is passed as the property name.
                    NotifyPropertyChanged(Cmd);
                }
                else
                    Notify = false;
            }
            else return;
            #region Log

            // Log is false throughout this method, so logging happens only when Notify is still
            // true, that is, for a changed value or a NACKED or TIMEDOUT SET.
            if ((Notify | Log))
            {
                // The lock serialises writes from every channel sharing the controller's writer.
                // The null check sits inside the lock so the writer cannot be cleared between the
                // check and the write.
                lock (myRemoteSystemController.twSYSLogLock)
                {
                    if (myRemoteSystemController.twSYSLog != null)
                    {
                        try
                        {
                            if (Log)
                            {
                                //** Filter STATUS commands out of the information list when SYSLog is selected for Debug or Error
                                if (!parmLogFilterStats)
                                    myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + "," +
                                        "STATUS" + "," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                            }
                            else
                                myRemoteSystemController.twSYSLog.WriteLine(TimeStamp.Now.ToString("MM,dd,yyyy,HH,mm,ss,fff") + "," +
                                    "CONTROL" + "," + this.Designator + "," + ParmTranslate.Cmd(Cmd) + "," + Data);
                        }
                        catch
                        {
                            ((UniversalChannel)myRemoteSystemController.myChannels[0]).StopSYSLogging();
                        }
                    }
                }
            }
            #endregion
            //Notify the User Interface elements about the setting change.
            if (Notify)
            {
                // Data is the received text for an update, or the stored value for a NACKED or
                // TIMEDOUT SET.
                OnSettingChanged(new SettingChangedEventArgs(Cmd, Data));
                NotifyPropertyChanged(Cmd);
            }

        }
        /// <summary>
        /// Queues a SET for token with value, addressed by the channel type followed by the channel
        /// number. Nothing is stored locally until the reply comes back.
        /// </summary>
        private void setCmd(string token, string value)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, value, true)));
        }
        /// <summary>
        /// Queues a GET for token; its ACKED reply updates the matching field.
        /// </summary>
        public void getCmd(string token)
        {
            myRemoteSystemController.AddCmdToOutputQueue(new ChannelCommand(this, new RemoteCommand(myType + myChanNumber, token, true)));
        }
        #endregion
    }
}
