/*
 * Holds one fitted card's identity and firmware for display: part number, revision and serial
 * number, and for each of its micros the firmware name, firmware version and addresses, one slot
 * per micro. SystemLine.loadCardData fills one entry per card of the remote system (and sub-rows
 * for the demodulator addresses of some cards); the panels read the part number and firmware
 * names to decide which controls a card's channels get. Every setter raises PropertyChanged with
 * the property's own name, so a bound card row refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace SLTS
{
    public class CardData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Number of micro slots of a card. loadCardData writes slots by index, so every slot
        /// exists from the start, holding an empty string until a micro fills it.
        /// </summary>
        public const int MicroSlots = 8;

        public CardData()
        {
        }

        private string strPN = "";
        public string xstrPN
        {
            get { return strPN; }
            set
            {
                strPN = value;
                OnPropertyChanged("xstrPN");
            }
        }

        private string strRev = "";
        public string xstrRev
        {
            get { return strRev; }
            set
            {
                strRev = value;
                OnPropertyChanged("xstrRev");
            }
        }

        private string strSN = "";
        public string xstrSN
        {
            get { return strSN; }
            set
            {
                strSN = value;
                OnPropertyChanged("xstrSN");
            }
        }

        /// <summary>
        /// Firmware name of the micro in each slot.
        /// </summary>
        public CardStringCollection xstrFWName { get; } = new CardStringCollection(MicroSlots);

        /// <summary>
        /// Firmware version of the micro in each slot, at the same index as its name.
        /// </summary>
        public CardStringCollection xstrFWVer { get; } = new CardStringCollection(MicroSlots);

        /// <summary>
        /// Addresses of the micro in each slot, joined with ':'.
        /// </summary>
        public CardStringCollection xstrAddress { get; } = new CardStringCollection(MicroSlots);

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// The per-slot strings of a card. The panels read them as a StringCollection
    /// (Contains, foreach) and as strings to query (Where).
    /// </summary>
    public class CardStringCollection : StringCollection, IEnumerable<string>
    {
        public CardStringCollection(int slots)
        {
            for (int i = 0; i < slots; i++)
            {
                Add("");
            }
        }

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            foreach (string s in (IEnumerable)this)
            {
                yield return s;
            }
        }
    }
}
