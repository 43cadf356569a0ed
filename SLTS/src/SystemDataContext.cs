/*
 * Groups one universal channel data object with lists of receiver, combiner, demodulator and TMoIP
 * channel data objects, so they can be handed around as a single object. The four lists start
 * empty with each instance, and unidat stays null until something assigns it, because the
 * constructor does nothing.
 */
using System.Collections.Generic;
using System.Windows.Threading;



namespace SLTS
{
    public class SystemDataContext
    {
        public UniversalChannelData unidat { get; set; }        // Universal Channel Data object
        public List<ReceiverData> rxdat = new List<ReceiverData>();   // Receiver channel data objects
        public List<CombinerData> cmbdat = new List<CombinerData>();  // Combiner channel data objects
        public List<DemodData> demoddat = new List<DemodData>();      // Demodulator channel data objects
        public List<TMoIPChannelData> tmoipdat = new List<TMoIPChannelData>();   // TMoIP channel data objects

        public SystemDataContext()
        {
        }

    }   // end public class SystemDataContext

 }   // end namespace SLTS
