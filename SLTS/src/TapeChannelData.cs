/*
 * Holds a tape channel's frequency text and three gain values, each starting at a fixed default.
 * Every setter stores the value and then raises PropertyChanged with the property's own name, so
 * bound views refresh.
 */
using System.ComponentModel;

namespace SLTS
{
    public class TapeChannelData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public TapeChannelData()
        {
        }

        /// <summary>
        /// The frequency is kept as free text, so "1M" is stored and returned as written, with no
        /// parsing or range check.
        /// </summary>
        private string strFreq = "1M";
        public string xstrFreq
        {
            set
            {
                strFreq = value;
                // The event is raised on every set, even when the new value equals the old one.
                OnPropertyChanged("xstrFreq");
            }
            get
            {
                return strFreq;
            }
        }

        /// <summary>
        /// The gains are plain ints with a default of 64, and the setters accept any int without
        /// clamping.
        /// </summary>
        private int intChan1Gain = 64;
        public int xintChan1Gain
        {
            set
            {
                intChan1Gain = value;
                OnPropertyChanged("xintChan1Gain");
            }
            get
            {
                return intChan1Gain;
            }
        }


        private int intCmbrGain = 64;
        public int xintCmbrGain
        {
            set
            {
                intCmbrGain = value;
                OnPropertyChanged("xintCmbrGain");
            }
            get
            {
                return intCmbrGain;
            }
        }


        private int intChan2Gain = 64;
        public int xintChan2Gain
        {
            set
            {
                intChan2Gain = value;
                OnPropertyChanged("xintChan2Gain");
            }
            get
            {
                return intChan2Gain;
            }
        }


        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }   // end public class TapeChannelData : INotifyPropertyChanged

}
