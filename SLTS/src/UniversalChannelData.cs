/*
 * Holds the system-wide settings of one remote system for display: its name, identifier, slave
 * and reference settings, the AGC stream and signal-strength flags, and the names of its
 * receivers, combiners, tape and tric channels. SystemLine fills it from the universal channel
 * and the channel reads, and shares it through SystemDataContext.unidat. Every setter raises
 * PropertyChanged with the property's own name; the name lists raise their own change events, so
 * a bound name refreshes when SystemLine replaces an entry.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SLTS
{
    public class UniversalChannelData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public UniversalChannelData()
        {
        }

        /// <summary>
        /// System name reported by the remote system (NAME).
        /// </summary>
        private string strName = "";
        public string xstrName
        {
            get { return strName; }
            set
            {
                strName = value;
                OnPropertyChanged("xstrName");
            }
        }

        /// <summary>
        /// System identifier reported by the remote system (SYSID).
        /// </summary>
        private string strSYSID = "";
        public string xstrSYSID
        {
            get { return strSYSID; }
            set
            {
                strSYSID = value;
                OnPropertyChanged("xstrSYSID");
            }
        }

        /// <summary>
        /// Slave setting as reported (SLAVE), kept as text.
        /// </summary>
        private string strSlv = "";
        public string xstrSlv
        {
            get { return strSlv; }
            set
            {
                strSlv = value;
                OnPropertyChanged("xstrSlv");
            }
        }

        /// <summary>
        /// True when the 10 MHz reference is in use (TMRF nonzero); xbNot10MegRef is always its opposite.
        /// </summary>
        private bool b10MegRef;
        public bool xb10MegRef
        {
            get { return b10MegRef; }
            set
            {
                b10MegRef = value;
                OnPropertyChanged("xb10MegRef");
            }
        }

        private bool bNot10MegRef = true;
        public bool xbNot10MegRef
        {
            get { return bNot10MegRef; }
            set
            {
                bNot10MegRef = value;
                OnPropertyChanged("xbNot10MegRef");
            }
        }

        /// <summary>
        /// True while the remote system streams AGC levels (LOGC).
        /// </summary>
        private bool bLOGC;
        public bool xbLOGC
        {
            get { return bLOGC; }
            set
            {
                bLOGC = value;
                OnPropertyChanged("xbLOGC");
            }
        }

        /// <summary>
        /// True when signal strength is shown as raw values (ABSSI "true" or "1").
        /// </summary>
        private bool bABSSI;
        public bool xbABSSI
        {
            get { return bABSSI; }
            set
            {
                bABSSI = value;
                OnPropertyChanged("xbABSSI");
            }
        }

        /// <summary>
        /// Names of the first and second tape channels.
        /// </summary>
        private string strTapeAName = "";
        public string xstrTapeAName
        {
            get { return strTapeAName; }
            set
            {
                strTapeAName = value;
                OnPropertyChanged("xstrTapeAName");
            }
        }

        private string strTapeBName = "";
        public string xstrTapeBName
        {
            get { return strTapeBName; }
            set
            {
                strTapeBName = value;
                OnPropertyChanged("xstrTapeBName");
            }
        }

        /// <summary>
        /// Name of the tric (frequency converter) channel.
        /// </summary>
        private string strTricName = "";
        public string xstrTricName
        {
            get { return strTricName; }
            set
            {
                strTricName = value;
                OnPropertyChanged("xstrTricName");
            }
        }

        /// <summary>
        /// Receiver names in receiver order; readReceiver appends one per receiver and a NAME
        /// change replaces the entry at the receiver's index.
        /// </summary>
        public ObservableCollection<string> xstrRXNames { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Combiner names in combiner order, filled and replaced like xstrRXNames.
        /// </summary>
        public ObservableCollection<string> xstrCMBNames { get; } = new ObservableCollection<string>();

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
