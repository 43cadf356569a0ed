/*
 * Holds one tric (frequency converter) channel's settings for display: for each of its five
 * paths (channel 1 out, channel 2 out, combined out, channel 1 in, channel 2 in) whether the path
 * is 70 MHz wideband and its frequency. SystemLine.readTric fills it and TricChannel_Changed keeps
 * it current. Every setter raises PropertyChanged with the property's own name.
 */
using System.ComponentModel;

namespace SLTS
{
    /// <summary>
    /// Keeps ten values, a wideband flag and a frequency for each of the five paths, each in a
    /// private field behind a public property. A setter stores the value first and only then calls
    /// OnPropertyChanged, so a bound view that reads the property while handling the event sees the
    /// new value. The event fires on every set, even when the value is the same as before.
    /// </summary>
    public class TricData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// No setup is done here: until a setter runs, every flag reads false and every frequency
        /// reads 0.
        /// </summary>
        public TricData()
        {
        }

        private bool bChan1Out_70MHzWideband;
        public bool xintChan1Out_70MHzWideband
        {
            get { return bChan1Out_70MHzWideband; }
            set
            {
                bChan1Out_70MHzWideband = value;
                // The literal has to match the property's name exactly, because a binding ignores
                // notifications for any other name. Renaming a property without changing its
                // string leaves the view stale, and the same holds in each setter below.
                OnPropertyChanged("xintChan1Out_70MHzWideband");
            }
        }

        private int intChan1OutputFreq;
        public int xintChan1OutputFreq
        {
            get { return intChan1OutputFreq; }
            set
            {
                // Any int is stored as given, including zero or a negative value. The class
                // neither checks nor converts the frequency, so its unit and range are whatever
                // the caller supplies.
                intChan1OutputFreq = value;
                OnPropertyChanged("xintChan1OutputFreq");
            }
        }

        private bool bChan2Out_70MHzWideband;
        public bool xintChan2Out_70MHzWideband
        {
            get { return bChan2Out_70MHzWideband; }
            set
            {
                bChan2Out_70MHzWideband = value;
                OnPropertyChanged("xintChan2Out_70MHzWideband");
            }
        }

        private int intChan2OutputFreq;
        public int xintChan2OutputFreq
        {
            get { return intChan2OutputFreq; }
            set
            {
                intChan2OutputFreq = value;
                OnPropertyChanged("xintChan2OutputFreq");
            }
        }

        private bool bCmbOut_70MHzWideband;
        public bool xintCmbOut_70MHzWideband
        {
            get { return bCmbOut_70MHzWideband; }
            set
            {
                bCmbOut_70MHzWideband = value;
                OnPropertyChanged("xintCmbOut_70MHzWideband");
            }
        }

        private int intCmbOutputFreq;
        public int xintCmbOutputFreq
        {
            get { return intCmbOutputFreq; }
            set
            {
                intCmbOutputFreq = value;
                OnPropertyChanged("xintCmbOutputFreq");
            }
        }

        private bool bChan1In_70MHzWideband;
        public bool xintChan1In_70MHzWideband
        {
            get { return bChan1In_70MHzWideband; }
            set
            {
                bChan1In_70MHzWideband = value;
                OnPropertyChanged("xintChan1In_70MHzWideband");
            }
        }

        private int intChan1InputFreq;
        public int xintChan1InputFreq
        {
            get { return intChan1InputFreq; }
            set
            {
                intChan1InputFreq = value;
                OnPropertyChanged("xintChan1InputFreq");
            }
        }

        private bool bChan2In_70MHzWideband;
        public bool xintChan2In_70MHzWideband
        {
            get { return bChan2In_70MHzWideband; }
            set
            {
                bChan2In_70MHzWideband = value;
                OnPropertyChanged("xintChan2In_70MHzWideband");
            }
        }

        private int intChan2InputFreq;
        public int xintChan2InputFreq
        {
            get { return intChan2InputFreq; }
            set
            {
                intChan2InputFreq = value;
                OnPropertyChanged("xintChan2InputFreq");
            }
        }

        /// <summary>
        /// Copying the delegate to a local before the null check means a handler removed between
        /// the check and the call cannot leave a null to invoke. With no subscribers the call does
        /// nothing.
        /// </summary>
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
