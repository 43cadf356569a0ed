/*
 * Mirrors a streaming card's network address, timing source and link status for the user
 * interface. The constructor keeps the card and at once copies its current settings into local
 * fields through the public setters, and later setting-change events from the card arrive through
 * TMoIPCard_Changed, which routes each one by command name to the matching setter. Setters raise
 * PropertyChanged so bound views update, and the IRIG and PHYS setters turn numeric status codes
 * into readable text. A read or conversion that fails is caught and skipped, so that field keeps
 * its default or its previous value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.ComponentModel;

namespace SLTS
{
    public class TMoIPCardData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is the card read at construction, and it is exposed read-only through getTmoipCard.
        /// </summary>
        private System_Level_Telemetry_Library.TMoIPCard myTmoipCard;

        /// <summary>
        /// Nothing in this class adds to this list.
        /// </summary>
        public List<TMoIPChannelData> xlstTMChannel = new List<TMoIPChannelData>();

        /// <summary>
        /// The two channel-count fields start out different (3 and "0") and only come into step
        /// when xstrNoChannels is set.
        /// </summary>
        private int intNoChannels = 3;
        private string strNoChannels = "0";
        /// <summary>
        /// These defaults show until the card reports a value. strPHYS and strTIME are never read
        /// at construction, so they change only through PHYS and TIME events.
        /// </summary>
        private string strADDR = "192.168.0.5";
        private string strMASK = "255.255.255.0";
        private string strGWAY = "192.168.0.1";
        private string strPort = "65000";
        private int intTSRC = 0;
        private string strNTP = "192.168.0.1";
        private string strTIME = "001 00:00:00";
        private string strIRIGStat = "IRIG B";
        private string strPHYS = "1000FD";

        public TMoIPCardData(System_Level_Telemetry_Library.TMoIPCard tmoipCard)
        {
            myTmoipCard = tmoipCard;
            // No handler can be attached yet during construction, so the setters called from here
            // raise no visible notifications.
            readTMoIPCard();
        }


        public  System_Level_Telemetry_Library.TMoIPCard getTmoipCard
        {
            get
            {
                return myTmoipCard;
            }
        }
        
        /// <summary>
        /// Setting this raises no notification and leaves strNoChannels unchanged.
        /// </summary>
        public int xintNoChannels
        {
            set
            {
                intNoChannels = value;
            }
            get
            {
                return intNoChannels;
            }
        }

        public string xstrNoChannels
        {
            set
            {
                strNoChannels = value;
                // When parsing fails, TryParse sets intNoChannels to 0, so "abc" gives 0 and "4"
                // gives 4. This setter raises no notification.
                Int32.TryParse(value, out intNoChannels);
            }
            get
            {
                return strNoChannels;
            }
        }

        public string xstrADDR
        {
            set
            {
                strADDR = value;
                OnPropertyChanged("xstrADDR");
            }
            get
            {
                return strADDR;
            }
        }

        public string xstrMASK
        {
            set
            {
                strMASK = value;
                OnPropertyChanged("xstrMASK");
            }
            get
            {
                return strMASK;
            }
        }

        public string xstrGWAY
        {
            set
            {
                strGWAY = value;
                OnPropertyChanged("xstrGWAY");
            }
            get
            {
                return strGWAY;
            }
        }

        public string xstrPort
        {
            set
            {
                strPort = value;
                OnPropertyChanged("xstrPort");
            }
            get
            {
                return strPort;
            }
        }

        /// <summary>
        /// Holds the timing-source code as an int, which is filled by Convert.ToInt32 from the
        /// card's text.
        /// </summary>
        public int xintTSRC
        {
            set
            {
                intTSRC = value;
                OnPropertyChanged("xintTSRC");
            }
            get
            {
                return intTSRC;
            }
        }

        public string xstrNTP
        {
            set
            {
                strNTP = value;
                OnPropertyChanged("xstrNTP");
            }
            get
            {
                return strNTP;
            }
        }

        public string xstrTIME
        {
            set
            {
                strTIME = value;
                OnPropertyChanged("xstrTIME");
            }
            get
            {
                return strTIME;
            }
        }

        public string xstrIRIGStat
        {
            set
            {
                // Integer codes 0 to 9 map to fixed labels, so "4" becomes "IRIG B". Any other
                // integer such as "12", and any non-numeric text such as "Unknown", is stored
                // exactly as given.
                Int32 intIRIGEncodingFormat;
                if (Int32.TryParse(value, out intIRIGEncodingFormat))
                {
                    switch (intIRIGEncodingFormat)
                    {
                        case 0:
                            strIRIGStat = "No Signal Detected";
                            break;
                        case 1:
                            strIRIGStat = "IRIG Error";
                            break;
                        case 2:
                            strIRIGStat = "IRIG Warning";
                            break;
                        case 3:
                            strIRIGStat = "IRIG A";
                            break;
                        case 4:
                            strIRIGStat = "IRIG B";
                            break;
                        case 5:
                            strIRIGStat = "IRIG G";
                            break;
                        case 6:
                            strIRIGStat = "NTP Lock";
                            break;
                        case 7:
                            strIRIGStat = "NTP Warnig";
                            break;
                        case 8:
                            strIRIGStat = "NTP";
                            break;
                        case 9:
                            strIRIGStat = "ErrorNTP";
                            break;
                        default:
                            strIRIGStat = value;
                            break;
                    }
                }
                else
                {
                    strIRIGStat = value;
                }
                // The notification is raised on every path, whichever branch set the text.
                OnPropertyChanged("xstrIRIGStat");
            }
            get
            {
                return strIRIGStat;
            }
        }

        public string xstrPHYS
        {
            set
            {
                // Codes 0 to 6 map to link speed and duplex labels, so "2" becomes "100FD" and "6"
                // becomes "NoLink". Other integers such as "7", and any non-numeric text, are
                // stored unchanged.
                Int32 intPHYS;
                if (Int32.TryParse(value, out intPHYS))
                {
                    switch (intPHYS)
                    {
                        case 0:
                            strPHYS = "1000FD";
                            break;
                        case 1:
                            strPHYS = "1000HD";
                            break;
                        case 2:
                            strPHYS = "100FD";
                            break;
                        case 3:
                            strPHYS = "100HD";
                            break;
                        case 4:
                            strPHYS = "10FD";
                            break;
                        case 5:
                            strPHYS = "10HD";
                            break;
                        case 6:
                            strPHYS = "NoLink";
                            break;
                        default:
                            strPHYS = value;
                            break;
                    }
                }
                else
                {
                    strPHYS = value;
                }
                OnPropertyChanged("xstrPHYS");
            }
            get
            {
                return strPHYS;
            }
        }





        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so that a subscriber removed mid-call cannot cause
            // a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Each card property is read in its own try, so one failing read or conversion leaves only
        /// that field at its default and the rest still load. A value of "Unknown" is skipped so
        /// the default stays. Going through the setters means the IRIG code translation applies
        /// here as well.
        /// </summary>
        void readTMoIPCard()
        {
            try
            {
                if(myTmoipCard.ADDR != "Unknown")
                    xstrADDR = myTmoipCard.ADDR;
            }
            catch { }
            try
            {
                if (myTmoipCard.MASK != "Unknown")
                    xstrMASK = myTmoipCard.MASK;
            }
            catch { }
            try
            {
                if (myTmoipCard.GWAY != "Unknown")
                    xstrGWAY = myTmoipCard.GWAY;
            }
            catch { }
            try
            {
                if (myTmoipCard.PORT != "Unknown")
                    xstrPort = myTmoipCard.PORT;
            }
            catch { }
            try
            {
                if (myTmoipCard.TSRC != "Unknown")
                    xintTSRC = Convert.ToInt32(myTmoipCard.TSRC);
            }
            catch { }
            try
            {
                // The card's value passes through the IRIG setter, so a numeric code is stored as
                // its label.
                if (myTmoipCard.IRIG != "Unknown")
                    xstrIRIGStat = myTmoipCard.IRIG;
            }
            catch { }
            try
            {
                if (myTmoipCard.NTP != "Unknown")
                    xstrNTP = myTmoipCard.NTP;
            }
            catch { }
        }

        /// <summary>
        /// Event Handler for TMoIP Card Events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TMoIPCard_Changed(System.Object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e)
        {
            // Commands are matched by exact, case-sensitive text, and any command not listed is
            // ignored. The NTP server arrives as "NTPS", not "NTP". Unlike readTMoIPCard, this
            // method does not filter "Unknown", so a string setting of "Unknown" is stored and
            // shown as is.
            switch (e.Cmd)
            {
                case "ADDR":
                    try
                    {
                        xstrADDR = e.CurrentSetting;
                    }
                    catch { }
                    break;


                case "MASK":
                    try
                    {
                        xstrMASK = e.CurrentSetting;
                    }
                    catch { }
                    break;


                case "GWAY":
                    try
                    {
                        xstrGWAY = e.CurrentSetting;
                    }
                    catch { }
                    break;


                case "PORT":
                    try
                    {
                        xstrPort = e.CurrentSetting;
                    }
                    catch { }
                    break;


                case "TSRC":
                    try
                    {
                        // If the setting is not numeric, the exception is caught and xintTSRC
                        // keeps its previous value, with no notification.
                        xintTSRC = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;

                case "IRIG":
                    try
                    {
                        xstrIRIGStat = e.CurrentSetting;
                    }
                    catch { }
                    break;

                case "NTPS":
                    try
                    {
                        xstrNTP = e.CurrentSetting;
                    }
                    catch { }
                    break;

                case "PHYS":
                    try
                    {
                        // The PHYS setter turns a numeric code into its link label, for example
                        // "0" into "1000FD".
                        xstrPHYS = e.CurrentSetting;
                    }
                    catch { }
                    break;

                case "TIME":
                    try
                    {
                        // The time text is stored exactly as it arrives, with no parsing or format
                        // check.
                        xstrTIME = e.CurrentSetting;
                    }
                    catch { }
                    break;
            }
        }   // end public void TMoIPCard_Changed(System.Object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e)

    }   // end   public class TMoIPCardData

}
