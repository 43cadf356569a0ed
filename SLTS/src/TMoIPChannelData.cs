/*
 * Keeps one telemetry-over-IP channel's settings, status and counters as bindable properties for a
 * WPF screen. The constructor copies the stored channel record into private fields. It parses
 * numeric text and skips values equal to a sentinel string, so a field keeps its initializer when
 * the source has nothing usable. After construction, TMoIPChannel_Changed can be attached to a
 * settings-changed event. It switches on the command name and writes the new value through the
 * matching property, whose setter raises PropertyChanged so bound controls refresh. Every parse
 * failure is swallowed, which leaves the previous value in place.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Globalization;

namespace SLTS
{
    /// <summary>
    /// Bindings listen on PropertyChanged, and every notifying setter passes its property name as a
    /// string literal. Renaming a property therefore also means changing that literal, or the bound
    /// control stops refreshing.
    /// </summary>
    public class TMoIPChannelData : INotifyPropertyChanged
    {
        // Create TMoIP properties to bind with the window
        //local field
        private System_Level_Telemetry_Library.TMoIPChannel myTmoipChannel;

        //local field
        private int intCardParent;

        /// <summary>
        /// The numeric values are the command values and also the combo box positions. That is why
        /// GetDataHeaderComboBoxValueFromCommandValue maps 0 to 3 onto themselves.
        /// </summary>
        public enum DataHeaderOptions: Int32 { CH10 = 0, RCC_218_10 = 1, RCC_218_20 = 2, CUSTOM = 3 }

        // Create local strings to store TMoIP Channels properties
        private bool bFLOW;
        /// <summary>
        /// This text is shown until the constructor copies a non-sentinel STAT value or a STAT
        /// command arrives.
        /// </summary>
        private string strSTAT = "Idle";

        /// <summary>
        /// Counters and rates are held as display text, not numbers. Whatever text the source or a
        /// device update supplies is shown unchanged, and "0" is shown until then.
        /// </summary>
        private string strIEBS = "0";
        /// <summary>
        /// This is preformatted text with group separators. Nothing in this class parses it, so a
        /// replacement value is shown exactly as supplied.
        /// </summary>
        private string strPCMRate = "1,000,000";
        private string strTxRate = "0";
        private string strTXBT = "0";
        private string strRXBT = "0";
        private string strRETX = "0";
        private string strDROP = "0";
        public string strOOPS = "0";

        /// <summary>
        /// This is exposed through xbHasDemodSwitch. The constructor and the change handler never
        /// write it.
        /// </summary>
        private bool bHasDemodSwitch = true;

        /// <summary>
        /// This value is kept when the stored PROT text does not convert to an integer.
        /// </summary>
        private int intProtocol = 1;
        /// <summary>
        /// The constructor overwrites this with the stored RMIP text without any sentinel check.
        /// </summary>
        private string strRemoteIP = "1.1.1.1"; //RMIP

        /// <summary>
        /// The constructor overwrites this with the stored PORT text without any sentinel check.
        /// </summary>
        private string strPort = "65000";

        /// <summary>
        /// This is the combo box position that mirrors intHEAD. Only xintHEAD's setter keeps the
        /// two in step, so while only the constructor has run it stays 0.
        /// </summary>
        private int intCmbHEAD ;
        /// <summary>
        /// This value remains when the stored HEAD text does not convert to an integer.
        /// </summary>
        private int intHEAD = 2;
        /// <summary>
        /// The constructor overwrites MTUS and RBUF unconditionally, so these initializers only
        /// hold until construction finishes.
        /// </summary>
        private string strMTUS = "1500";
        private string strRBUF = "8";
        /// <summary>
        /// Stays 0 when the stored BUFF text does not convert.
        /// </summary>
        private int intBUFF;
        private int intINPZ;
        /// <summary>
        /// Cleared by the constructor when both ID10 and ENDN are empty strings.
        /// </summary>
        private bool bCH10Visibility = true;
        /// <summary>
        /// Cleared by the constructor when SPRT is an empty string.
        /// </summary>
        private bool bSrcPortVisibility = true;
        private int intID10;
        private int intENDN;
        private int intSPRT;
        private int intDSIN;
        /// <summary>
        /// The FSPT and FSMK values are unsigned. A negative number fails to parse and leaves 0
        /// rather than wrapping.
        /// </summary>
        private uint uintFSPT;
        private int intFSLN;
        private uint uintFSMK;
        private int intFSAL;
        private int intFSBW;
        private int intFSMO;
        private int intFSWF;
        private int intFSFL;
        /// <summary>
        /// Holds the translated status text produced by xstrFSST's setter, never the raw numeric
        /// code.
        /// </summary>
        private string strFSST = "";
        private string strBPPK = "0";
        private bool bFsVisibility = true;
        /// <summary>
        /// Because the field is readonly, only the constructor can clear it. It stays fixed for the
        /// object's life even if xbFsVisibility changes later.
        /// </summary>
        public readonly bool isFsAvail = true;
        /// <summary>
        /// Nothing in this class writes this flag except its own property setter, so it stays true
        /// unless a caller changes it.
        /// </summary>
        private bool bytesPerPacketVisibility = true;

        /// <summary>
        /// During construction nothing is subscribed yet, so setter calls made there raise nothing
        /// visible.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        //constructor
        public TMoIPChannelData(System_Level_Telemetry_Library.TMoIPChannel tmoipch)
        {
            // The channel is stored first so getTmoipChannel returns it. A null argument fails on
            // the first property read below with a NullReferenceException before any field is set.
            myTmoipChannel = tmoipch;

            
            // These fields will all be updated by TMoIPChannel_Changed method which is assigned as event to upstream parser.
            // However, certain TMoIP Channel GUI elements should be populated at startup, so do those here
            // before the TMoIPChannel_Changed event is assigned.
            if (tmoipch.STAT != "Uknown")  // The TSM does not report this value to Dig Pipe 5017, nor is it a Configuration field. So the GUI value comes from the XML file at startup.
            { 
                // This guard is an exact, case-sensitive comparison. When it matches, strSTAT
                // keeps "Idle"; any other text, including an empty string, replaces it.
                strSTAT = tmoipch.STAT; // Start with the XML value
            }

            if (tmoipch.IEBS != "Uknown")  // TMTC Record Size is not reported to Dig Pipe 5017. It is a Configuration field so it comes from the ixml fille at startup.
            {
                strIEBS = tmoipch.IEBS;
            }

            if (tmoipch.RATE != "Uknown")  // The TSM does not report this value to Dig Pipe 5017, nor is it a Configuration field. So the GUI value comes from the XML file at startup.
            {
                strPCMRate = tmoipch.RATE;
            }

            if (tmoipch.TXRT != "Uknown")
            { 
                strTxRate = tmoipch.TXRT;
            }

            if (tmoipch.TXBT != "Uknown")
            {
                strTXBT = tmoipch.TXBT;
            }

            if (tmoipch.RXBT != "Uknown")
            {
                strRXBT = tmoipch.RXBT;
            }

            if (tmoipch.RETX != "Uknown")
            {
                strRETX = tmoipch.RETX;
            }

            if (tmoipch.DROP != "Uknown")
            {
                strDROP = tmoipch.DROP;
            }

            if (tmoipch.OOPS != "Uknown")
            {
                strOOPS = tmoipch.OOPS;
            }

            try // The TSM does not report this value, nor is it a Configuration field.  A valid value is supplied at compile time.
            {
                // The text is converted to an integer and then to a bool, so "1" gives true, "0"
                // gives false and "2" also gives true. Text such as "true" throws a
                // FormatException here, and bFLOW stays false.
                bFLOW = Convert.ToBoolean(Convert.ToInt32(tmoipch.FLOW));
            }
            catch { }

            try // A valid value is supplied at compile time.
            {
                // "2" becomes 2. Text that is not an integer leaves the initializer value 1 in
                // place.
                intProtocol = Convert.ToInt32(tmoipch.PROT);
            }
            catch { }
             // Remote ip_addr from config.  There is not 5017 equivalent.
            strRemoteIP = tmoipch.RMIP;

            strPort = tmoipch.PORT;  // Remote port; This could have come from the DataRecvThread IP, but regardless, it will have already been assigned so no harm

            try // HEAD overridden by 5017
            {
                // This writes the field directly rather than through xintHEAD. As a result
                // intCmbHEAD is not updated here and stays 0 until a HEAD command arrives.
                intHEAD = Convert.ToInt32(tmoipch.HEAD);
            }
            catch { }

          
            try // BUFF overridden by 5017
            {
                // "8" becomes 8. Text such as "8 KB" throws, and intBUFF stays 0.
                intBUFF = Convert.ToInt32(tmoipch.BUFF);
            }
            catch { }

            strMTUS = tmoipch.MTUS; //IMTU is Configuration field. strRBUF is Config field. Neither is reported by the TSM.

            // This is stored as raw text with no parsing, so any value the source holds appears as
            // is.
            strRBUF = tmoipch.RBUF;

            try  // This TMoIP Channel field has no Configuration field or equivalent 5017 field.  INPZ, if present, is a transient value reported by TSM.  assigned value is hardcoded in XML.  
                // Let this throw an exception, let it still show up as "uknown", may be supplied later by parser.
            {
                // Convert.ToInt32 returns 0 for a null string and throws for "" or other
                // non-numeric text. Either way intINPZ ends at 0 when there is no usable number.
                intINPZ = Convert.ToInt32(tmoipch.INPZ);
            }
            catch { }

            // Both ID10 and ENDN must be empty to hide the CH10 controls. One non-empty value
            // keeps them visible.
            if (tmoipch.ID10 == "" && tmoipch.ENDN == "")
            {
                bCH10Visibility = false;
            }

            // Only an empty string hides the source port controls. A null SPRT compares unequal to
            // "" and leaves them visible.
            bSrcPortVisibility = tmoipch.SPRT == "" ? false : true;  //SRCPORT is not a Configurabe. It may be supplied by a 5017 update.  If not, it is left in the non-pc104 xml.  Either way, don't puke if convert fails.

            // An empty FSPT turns off both the visible flag and the readonly availability flag. It
            // also skips the ID10, ENDN and SPRT parsing in the else branch.
            if (tmoipch.FSPT == "")
            {
                bFsVisibility = false;
                isFsAvail = false;
            }
            else
            {
                // ID10, ENDN and SPRT are parsed only in this branch. With an empty FSPT they stay
                // at 0 whatever the source holds.
                try // The TSM does not report this value, nor is it a Configuration field.  CH10 ID is supplied at compile time.
                {
                    intID10 = Convert.ToInt32(tmoipch.ID10);
                }
                catch { }
                try //  The TSM does not report this value, nor is it a Configuration field.  CH10 Endianness is supplied at compile time.
                {
                    intENDN = Convert.ToInt32(tmoipch.ENDN);
                }
                catch { }

                try //  May be supplied by 50017.  If not, don't puke in catch block.
                {
                    // Commas are removed first because Convert.ToInt32 rejects group separators.
                    // For example, "65,001" becomes "65001" and then 65001. A null SPRT throws on
                    // Replace and leaves 0.
                    intSPRT = Convert.ToInt32(tmoipch.SPRT.Replace(",", ""));
                }
                catch { }
            }

            try  // The TSM does not report this value, nor is it a Configuration TMoIP Field.  DSIN is supplied at compile time.
            {
                // Non-numeric text leaves intDSIN at 0.
                intDSIN = Convert.ToInt32(tmoipch.DSIN);
            }
            catch { }

            try  // FSPT is a valid TSM Configuration field.
            {
                // The prefix is removed before parsing. A null or empty FSPT makes this throw, and
                // uintFSPT stays 0.
                uintFSPT = uint.Parse(tmoipch.FSPT.Replace("0x",""),System.Globalization.NumberStyles.AllowThousands);  //convert it to unsigned int (hex value)
            }
            catch { }

            try // FSLN is a valid TSM Configuration field.
            {
                // The invariant culture makes the comma the group separator on any machine, so
                // "1,500" becomes 1500. A decimal point, a sign or spaces are not allowed by this
                // style and leave 0.
                intFSLN = Int32.Parse(tmoipch.FSLN, NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
            }
            catch { }

            try
            {
                // This follows the FSPT handling: the prefix is stripped, the value is parsed with
                // commas allowed, and any failure, including a null FSMK, leaves 0.
                uintFSMK = UInt32.Parse(tmoipch.FSMK.Replace("0x",""),NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
            }
            catch { }

            try   // FSAL is a valid TSM Configuration field.
            {
                // AllowThousands alone permits only digits and commas. A leading sign or
                // surrounding spaces therefore throw, so "-5" leaves intFSAL at 0.
                intFSAL = Int32.Parse(tmoipch.FSAL, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch { }

            try   // FSBW is a valid TSM Configuration field.
            {
                // Same rules as FSLN: for example, "2,000" becomes 2000, and a failure leaves 0.
                intFSBW = Int32.Parse(tmoipch.FSBW, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);  
            }
            catch { }

            try    // FSMO is a valid TSM Configuration field.
            {
                // Same parsing rules as FSLN; on failure intFSMO stays 0.
                intFSMO = Int32.Parse(tmoipch.FSMO,NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
            }
            catch { }

            try     // FSWF is a valid TSM Configuration field.
            {
                // Same parsing rules as FSLN; on failure intFSWF stays 0.
                intFSWF = Int32.Parse(tmoipch.FSWF, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch { }

            try     // FSFL is a valid TSM Configuration field.
            {
                // Same parsing rules as FSLN; on failure intFSFL stays 0.
                intFSFL = Int32.Parse(tmoipch.FSFL, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch { }

            try    // FSST is a valid TSM Configuration field.
            {
                // This goes through the translating setter rather than the field. For example, "1"
                // becomes " Search", while non-numeric text leaves strFSST as "".
                xstrFSST = tmoipch.FSST;
            }
            catch { }

            try
            {
                // This uses the setter, which stores the text unchanged. Its notification reaches
                // no one because nothing has subscribed yet.
                xstrBPPK = tmoipch.BPPK;
            }
            catch { }

        }//end constructor

        /// <summary>
        /// Returns the channel object that was passed to the constructor.
        /// </summary>
        public System_Level_Telemetry_Library.TMoIPChannel getTmoipChannel 
        {
            get { return myTmoipChannel; }
        }

        public string xstrSTAT     // Not populated by the TSM, so there is never an update 5017 for this element.  The XML intializes the control and that's it.
        {
            get { return strSTAT; }
            set { strSTAT = value; OnPropertyChanged("xstrSTAT"); }
        }

        public string xstrIEBS          //  Not Reported by the TSM. The hardcoded value from the ixml is used.
        {
            get { return strIEBS; }
            set { strIEBS = value; OnPropertyChanged("xstrIEBS"); }
        }

        public string xstrPCMRate      //  Not Reported by the TSM. The hardcoded value from the ixml is used.
        {
            get { return strPCMRate; }
            set { strPCMRate = value; OnPropertyChanged("xstrPCMRate"); }
        }

        public string xstrTxRate    // Not populated by the TSM, so there is never an update 5017 for this element.  The XML intializes the control and that's it.
        {
            get { return strTxRate; }
            set { strTxRate = value; OnPropertyChanged("xstrTxRate"); }
        }

        public string xstrTXBT                              // Not populated by the TSM, so there is never an update 5017 for this element.  The XML intializes the control and that's it.
        {
            get { return strTXBT; }
            set { strTXBT = value; OnPropertyChanged("xstrTXBT"); }
        }

        public string xstrRXBT                               // Not populated by the TSM, so there is never an update 5017 for this element.  The XML intializes the control and that's it.
        {
            get { return strRXBT; }
            set { strRXBT = value; OnPropertyChanged("xstrRXBT"); }
        }

        public string xstrRETX                          //  Not populated by the TSM, so there is never an update 5017 for this element.  The XML intializes the control and that's it.
        {
            get { return strRETX; }
            set { strRETX = value; OnPropertyChanged("xstrRETX"); }
        }

        /// <summary>
        /// Like the other notifying setters here, it stores the value and raises PropertyChanged
        /// every time, even when the value has not changed.
        /// </summary>
        public string xstrDROP
        {
            get { return strDROP; }
            set { strDROP = value; OnPropertyChanged("xstrDROP"); }
        }

        public string xstrOOPS
        {
            get { return strOOPS; }
            set { strOOPS = value; OnPropertyChanged("xstrOOPS"); }
        }

        /// <summary>
        /// This setter raises no PropertyChanged. A bound control picks up a new value only when
        /// its binding is evaluated again.
        /// </summary>
        public bool xbHasDemodSwitch
        {
            get { return bHasDemodSwitch; }
            set { bHasDemodSwitch = value; }
        }

        /// <summary>
        /// The constructor does not set this, so it is 0 until a caller assigns it. Its setter
        /// raises no notification.
        /// </summary>
        public int xintCardParent
        {
            get { return intCardParent; }
            set { intCardParent = value; }
        }

        /// <summary>
        /// Bound controls see the bool produced by the integer-to-bool conversions in the
        /// constructor and the FLOW command.
        /// </summary>
        public bool xbFLOW
        {
            get { return bFLOW; }
            set { bFLOW = value;  OnPropertyChanged("xbFLOW"); }
        }

        /// <summary>
        /// This holds the numeric PROT value. Assignments come only from integer conversions, never
        /// from raw text.
        /// </summary>
        public int xintProtocol
        {
            get { return intProtocol; }
            set { intProtocol = value; OnPropertyChanged("xintProtocol"); }
        }

        public string xstrRemoteIP
        {
            get { return strRemoteIP; }
            set { strRemoteIP = value; OnPropertyChanged("xstrRemoteIP"); }
        }

        public string xstrPort
        {
            get { return strPort; }
            set { strPort = value; OnPropertyChanged("xstrPort"); }
        }

        /// <summary>
        /// Matches the combo box text exactly and case-sensitively. For example, "RCC 218-20" gives
        /// RCC_218_20, and the fourth recognized text gives CUSTOM.
        /// </summary>
        public DataHeaderOptions GetDataHeaderOptionFromComboBoxSelection(string text)
        {
            if (text == "CH10")
            {
                return DataHeaderOptions.CH10;
            }
            else if (text == "RCC 218-10")
            {
                return DataHeaderOptions.RCC_218_10;
            }
            else if (text == "RCC 218-20")
            {
                return DataHeaderOptions.RCC_218_20;
            }
            else if (text == "Cortex TMoIP")
            {
                return DataHeaderOptions.CUSTOM;
            }

            // Any unrecognized text, including null or a different letter case, falls back to
            // CH10.
            return DataHeaderOptions.CH10;
        }
        /// <summary>
        /// Values 0 to 3 pass through unchanged because the enum numbers equal the combo box
        /// positions.
        /// </summary>
        public int GetDataHeaderComboBoxValueFromCommandValue(int value)
        {
            switch (value)
            {
                case 0: return 0;
                case 1: return 1;
                case 2: return 2;
                case 3: return 3;
                // Anything outside 0 to 3 becomes position 0. For example, 7 or -1 both select the
                // first entry.
                default: return 0;
            }
        }
        /// <summary>
        /// This is written both directly by callers and by xintHEAD's setter. Either way it raises
        /// its own notification.
        /// </summary>
        public int xintCmbHEAD
        {
            get { return intCmbHEAD; }
            set { intCmbHEAD = value; OnPropertyChanged("xintCmbHEAD"); }
        }

        
        /// <summary>
        /// Setting this also moves the combo box position. Assigning 3 gives intCmbHEAD 3, while
        /// assigning 9 stores 9 but selects position 0.
        /// </summary>
        public int xintHEAD
        {
            get { return intHEAD; }
            // The combo box value is updated and announced before xintHEAD's own notification.
            // Listeners to xintHEAD therefore already see the matching xintCmbHEAD.
            set { intHEAD = value; xintCmbHEAD = GetDataHeaderComboBoxValueFromCommandValue(value); OnPropertyChanged("xintHEAD"); }
        }

     

         /// <summary>
         /// Holds the parsed BUFF number; only integer conversions write it.
         /// </summary>
         public int xintBUFF
        {
            get { return intBUFF; }
            set { intBUFF = value; OnPropertyChanged("xintBUFF"); }
        }

        public string xstrMTUS
        {
            get { return strMTUS; }
            set { strMTUS = value; OnPropertyChanged("xstrMTUS"); }
        }

        /// <summary>
        /// Holds the RBUF text exactly as supplied.
        /// </summary>
        public string xstrRBUF
        {
            get { return strRBUF; }
            set { strRBUF = value; OnPropertyChanged("xstrRBUF"); }
        }

        public int xintINPZ
        {
            get { return intINPZ; }
            set { intINPZ = value; OnPropertyChanged("xintINPZ"); }
        }

        /// <summary>
        /// This can be changed later through the setter, although the constructor only ever sets it
        /// from the ID10 and ENDN emptiness check.
        /// </summary>
        public bool xbCH10Visibility
        {
            get { return bCH10Visibility; }
            set { bCH10Visibility = value; OnPropertyChanged("xbCH10Visibility");  }
        }

        public bool xbSrcPortVisiblity
        {
            get { return bSrcPortVisibility; }
            set { bSrcPortVisibility = value; OnPropertyChanged("xbSrcPortVisiblity"); }
        }

        public int xintID10
        {
            get { return intID10; }
            set { intID10 = value; OnPropertyChanged("xintID10"); }
        }

        public int xintENDN
        {
            get { return intENDN; }
            set { intENDN = value; OnPropertyChanged("xintENDN"); }
        }

        /// <summary>
        /// Holds the SPRT number with commas removed before conversion.
        /// </summary>
        public int xintSPRT
        {
            get { return intSPRT; }
            set { intSPRT = value; OnPropertyChanged("xintSPRT"); }
        }

        public int xintDSIN
        {
            get { return intDSIN; }
            set { intDSIN = value; OnPropertyChanged("xintDSIN"); }
        }

        /// <summary>
        /// Holds the unsigned FSPT value, which is 0 when parsing failed.
        /// </summary>
        public uint xuintFSPT
        {
            get { return uintFSPT; }
            set { uintFSPT = value; OnPropertyChanged("xuintFSPT"); }
        }

        public int xintFSLN
        {
            get { return intFSLN; }
            set { intFSLN = value; OnPropertyChanged("xintFSLN"); }
        }

        public uint xuintFSMK
        {
            get { return uintFSMK; }
            set { uintFSMK = value; OnPropertyChanged("xuintFSMK"); }
        }

        public int xintFSAL
        {
            get { return intFSAL; }
            set { intFSAL = value; OnPropertyChanged("xintFSAL"); }
        }

        public int xintFSBW
        {
            get { return intFSBW; }
            set { intFSBW = value; OnPropertyChanged("xintFSBW"); }
        }

        public int xintFSMO
        {
            get { return intFSMO; }
            set { intFSMO = value; OnPropertyChanged("xintFSMO"); }
        }

        public int xintFSWF
        {
            get { return intFSWF; }
            set { intFSWF = value; OnPropertyChanged("xintFSWF"); }
        }

        public int xintFSFL
        {
            get { return intFSFL; }
            set { intFSFL = value; OnPropertyChanged("xintFSFL"); }
        }

       

        /// <summary>
        /// The getter returns translated text, and the setter expects a numeric status code as a
        /// string.
        /// </summary>
        public string xstrFSST
        {
            get { return strFSST; }
            set
            {
                // Int32.TryParse allows surrounding spaces and a sign. " 2 " is accepted as 2,
                // while null or "abc" leaves the text unchanged and raises nothing.
                if (Int32.TryParse(value, out int newVal))  // Only interpret the value if valid value is passed in
                {
                    switch (newVal)
                    {
                        // Codes 0 to 3 map to four fixed texts. Codes 1 and 2 keep the leading
                        // space as written, so 2 shows " Lock".
                        case 0: strFSST = "Idle"; break;
                        case 1: strFSST = " Search"; break;
                        case 2: strFSST = " Lock"; break;
                        case 3: strFSST = "Lock w/Error"; break;
                        // A parsed code outside 0 to 3, such as 4 or -1, blanks the status text.
                        default: strFSST = ""; break;
                    }

                    // The notification is raised only inside the parse branch, so a rejected value
                    // produces no change and no event.
                    OnPropertyChanged("xstrFSST");
                }
            }
        }

        /// <summary>
        /// Stores the text as given, with no parsing or translation.
        /// </summary>
        public string xstrBPPK
        {
            get { return strBPPK; }
            set { strBPPK = value; OnPropertyChanged("xstrBPPK"); }
        }

        /// <summary>
        /// The constructor may clear this; afterwards only the setter changes it, and isFsAvail is
        /// not affected.
        /// </summary>
        public bool xbFsVisibility
        {
            get { return bFsVisibility; }
            set { bFsVisibility = value; OnPropertyChanged("xbFsVisibility"); }
        }

        /// <summary>
        /// This flag starts true, and nothing in this class changes it except this setter.
        /// </summary>
        public bool xbBytesPerPacketVisibility
        {
            get { return bytesPerPacketVisibility; }
            set { bytesPerPacketVisibility = value; OnPropertyChanged("xbBytesPerPacketVisibility"); }
        }
        
        /// <summary>
        /// Every notifying setter funnels through here with its own property name.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the check and the call cannot leave a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            // With no subscribers, for example during the constructor, nothing is raised.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private void readTMoIPChannel()
        {
            try
            {
                if (myTmoipChannel.FLOW != "Unknown")
                    xbFLOW = Convert.ToBoolean(Convert.ToInt16(myTmoipChannel.FLOW));
            }
            catch
            {
                //do nothing
                // This throws because the value returned is "0" saved in the private string strFLOW, but not 0 or 1, which is what gets cast to the private bool bFLOW
                // Just supress the exception.
            }

            try
            {
                if (myTmoipChannel.PROT != "Unknown")
                    xintProtocol = Convert.ToInt32(myTmoipChannel.PROT);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.RMIP != "Unknown")
                    xstrRemoteIP = myTmoipChannel.RMIP;
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.PORT != "Unknown")
                    xstrPort = myTmoipChannel.PORT;
            }
            catch
            {
                //do nothing
            }

           
            try
            {
                if (myTmoipChannel.HEAD != "Unknown")
                    xstrRemoteIP = myTmoipChannel.HEAD;
            }
            catch
            {
                //do nothing
            }
           

            try
            {
                if (myTmoipChannel.BUFF != "Unknown")
                    xintBUFF = Convert.ToInt32 (myTmoipChannel.BUFF);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.MTUS != "Unknown")
                    xstrMTUS = myTmoipChannel.MTUS;
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.RBUF != "Unknown")
                    xstrRBUF = myTmoipChannel.RBUF;
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.INPZ != "Unknown")
                    xintINPZ = Convert.ToInt32(myTmoipChannel.INPZ);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.ID10 != "Unknown")
                    xintID10 = Convert.ToInt32(myTmoipChannel.ID10);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.ENDN != "Unknown")
                    xintENDN = Convert.ToInt32(myTmoipChannel.ENDN);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.SPRT != "Unknown")
                    xintSPRT = Convert.ToInt32(myTmoipChannel.SPRT.Replace(",",""));
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.DSIN != "Unknown")
                    xintDSIN = Convert.ToInt32(myTmoipChannel.DSIN);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSPT != "Unknown")
                    xuintFSPT = uint.Parse(myTmoipChannel.FSPT,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);  //convert it to unsigned int (hex value)
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSLN != "Unknown")
                    xintFSLN = Int32.Parse(myTmoipChannel.FSLN,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSMK != "Unknown")
                    xuintFSMK = uint.Parse(myTmoipChannel.FSMK,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSAL != "Unknown")
                    xintFSAL = Int32.Parse(myTmoipChannel.FSAL,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);  
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSBW != "Unknown")
                    xintFSBW = Int32.Parse(myTmoipChannel.FSBW, System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSMO != "Unknown")
                    xintFSMO = Int32.Parse(myTmoipChannel.FSMO,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSWF != "Unknown")
                    xintFSWF = Int32.Parse(myTmoipChannel.FSWF,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSFL != "Unknown")
                    xintFSFL = Int32.Parse(myTmoipChannel.FSFL, System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.FSST != "Unknown")
                    xstrFSST = myTmoipChannel.FSST;
            }
            catch
            {
                //do nothing
            }

            try
            {
                if (myTmoipChannel.BPPK != "Unknown")
                    xstrBPPK = myTmoipChannel.BPPK;
            }
            catch
            {
                //do nothing
            }

            
        }
        /// <summary>
        /// Handles one changed setting at a time. Each case writes through a property setter, so
        /// the matching PropertyChanged event fires only when the new value is accepted.
        /// </summary>
        public void TMoIPChannel_Changed(object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e)
        {
            // The command name selects the field; the new value arrives as text in
            // e.CurrentSetting.
            // The match is exact and case-sensitive, so "flow" matches no case. Any command
            // without a case changes nothing.
            switch (e.Cmd)
            {
                case "FLOW":
                    {
                        try
                        {
                            // Only integer text converts: "1" gives true and "0" gives false. Text
                            // such as "true" throws a FormatException here, the catch swallows it,
                            // and xbFLOW keeps its previous value.
                            xbFLOW = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                            //do nothing
                            // exception thrown because the hardcoded value from myTmoipChannel (a string) is read in when gui is opened initially. That is a '1' or '0'.
                            // that string is then converted to a bool. string doesn't translate well to bool.
                            // At runtime the events coming via UDP update this range with the "true" or "false" string, which DOES translate to bool.
                            // Saved in the TMoIP file via XML - maybe this could be an int to prevent this exception.
                            // For now, catch exception.
                        }
                        break;
                    }
                case "PROT":
                    {
                        try
                        {
                            // "2" becomes 2. Non-integer text leaves the previous protocol value
                            // and raises no event.
                            xintProtocol = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                            // This throws because the value returned is "0" saved in the private string strPROT, but not 1, which is what gets cast to the private bool bPROT
                            // Just supress the exception.
                        }

                        break;
                    }
                case "RMIP":
                    {
                        try
                        {
                            // The address text is stored as received, with no format check.
                            xstrRemoteIP = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "PORT":
                    {
                        try
                        {
                            // The port is kept as text, so a value such as "65,000" is shown
                            // unchanged.
                            xstrPort = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }

                        break;
                    }

                case "HEAD":
                    {
                        try
                        {
                            // Going through xintHEAD keeps the combo box position in step. For
                            // example, "2" selects position 2.
                            xintHEAD = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                            //do nothing
                        }

                        break;
                    }

                case "BUFF":
                    {
                        try
                        {
                            // "16" becomes 16. Non-integer text keeps the previous buffer value.
                            xintBUFF = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                            //do nothing
                        }

                        break;
                    }

                case "MTUS":
                    {
                        try
                        {
                            xstrMTUS = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }

                        break;
                    }
                case "RBUF":
                    {
                        try
                        {
                            // Stored as text without parsing.
                            xstrRBUF = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }
                case "INPZ":
                    {
                        try
                        {
                            // Non-integer text, including "", leaves the previous INPZ value.
                            xintINPZ = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }
                case "STAT":
                    {
                        try
                        {
                            // STAT, RATE and the counter commands below all store the received
                            // text unchanged.
                            xstrSTAT = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }
                case "RATE":
                    {
                        try
                        {
                            xstrPCMRate = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "TXRT":
                    {
                        try
                        {
                            xstrTxRate = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "TXBT":
                    {
                        try
                        {
                            xstrTXBT = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "RETX":
                    {
                        try
                        {
                            xstrRETX = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "DROP":
                    {
                        try
                        {
                            // Counters stay as text, so a value like "1,234" is shown exactly as
                            // sent.
                            xstrDROP = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "OOPS":
                    {
                        try
                        {
                            xstrOOPS = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }
                case "ID10":
                    {
                        try
                        {
                            xintID10 = Convert.ToInt32(myTmoipChannel.ID10);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }
                case "ENDN":
                    {
                        try
                        {
                            // Non-integer text keeps the previous ENDN value.
                            xintENDN = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "SPRT":
                    {
                        try
                        {
                            // Commas are stripped before conversion, so "65,001" becomes 65001. A
                            // null setting throws on Replace and is swallowed.
                            xintSPRT = Convert.ToInt32(e.CurrentSetting.Replace(",", ""));
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "DSIN":
                    {
                        try
                        {
                            // Non-integer text keeps the previous DSIN value.
                            xintDSIN = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSPT":
                    {
                        try
                        {
                            // The invariant culture and thousands style turn "4,096" into 4096. A
                            // sign, spaces or non-digit characters throw and leave the previous
                            // value.
                            xuintFSPT = uint.Parse(e.CurrentSetting, System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture); //convert it to unsigned int (hex value)
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSLN":
                    {
                        try
                        {
                            // "1,500" becomes 1500. Any rejected text keeps the previous value,
                            // and no event is raised.
                            xintFSLN = Int32.Parse(e.CurrentSetting,System.Globalization.NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSMK":
                    {
                        try
                        {
                            // Unsigned parsing with commas allowed: "255" becomes 255, and "-1"
                            // throws and keeps the old mask.
                            xuintFSMK = uint.Parse(e.CurrentSetting,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSAL":
                    {
                        try
                        {
                            // Same parsing as FSLN; failures keep the previous value.
                            xintFSAL = Int32.Parse(e.CurrentSetting,System.Globalization.NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSBW":
                    {
                        try
                        {
                            // Same parsing as FSLN; failures keep the previous value.
                            xintFSBW = Int32.Parse(e.CurrentSetting,System.Globalization.NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSMO":
                    {
                        try
                        {
                            // Same parsing as FSLN; failures keep the previous value.
                            xintFSMO = Int32.Parse(e.CurrentSetting,System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSWF":
                    {
                        try
                        {
                            // Same parsing as FSLN; failures keep the previous value.
                            xintFSWF = Int32.Parse(e.CurrentSetting,System.Globalization.NumberStyles.AllowThousands,CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSFL":
                    {
                        try
                        {
                            // Same parsing as FSLN; failures keep the previous value.
                            xintFSFL = Int32.Parse(e.CurrentSetting, System.Globalization.NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "FSST":
                    {
                        try
                        {
                            // The raw code passes through the translating setter. For example, "3"
                            // shows "Lock w/Error", while non-numeric text is ignored without any
                            // event.
                            xstrFSST = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }

                case "BPPK":
                    {
                        try
                        {
                            // Stored as received text; the setter always raises its notification.
                            xstrBPPK = e.CurrentSetting;
                        }
                        catch
                        {
                            //do nothing
                        }
                        break;
                    }
            }

        }
    }
}
