/*
 * Holds a list of TMoIP channel data objects, which starts empty with each instance.
 */
using System.Collections.Generic;
using System.Windows.Threading;

namespace SLTS
{
    public class TMIPDataContext
    {
        public List<TMoIPChannelData> tmdat = new List<TMoIPChannelData>();

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public TMIPDataContext()
        {
        }

    }   // end public class TMIPDataContext

}
