/*
 * The setup window's signal map: one receiver map per receiver, the combiner map and the
 * demodulator map, stacked top to bottom in signal order. The panels reach the parts by name:
 * Receiver flashes rcvrMap[0] for an even receiver index and rcvrMap[1] for an odd one,
 * ucAMFilter flashes rcvrMap[its receiver number], Combiner and ucAMcomb flash cmbMap and
 * Demodulation flashes demodMap.
 */
using System.Windows;
using System.Windows.Controls;
using SLTS.User_Controls;

namespace SLTS
{
    public partial class ucRxMap : UserControl
    {
        /// <summary>One map per receiver, indexed by receiver number.</summary>
        public ucReceiverMap[] rcvrMap;
        public ucCombinerMap cmbMap;
        public ucDemodMap demodMap;

        public ucRxMap(int numRcvrs, int numCmbrs, int numDemods)
        {
            InitializeComponent();

            rcvrMap = new ucReceiverMap[numRcvrs];
            for (int i = 0; i < rcvrMap.Length; i++)
            {
                rcvrMap[i] = new ucReceiverMap();
                rcvrMap[i].strTitle = "Receiver " + (i + 1);
                stkMap.Children.Add(rcvrMap[i]);
            }

            cmbMap = new ucCombinerMap();
            cmbMap.Visibility = numCmbrs > 0 ? Visibility.Visible : Visibility.Collapsed;
            stkMap.Children.Add(cmbMap);

            // ucDemodMap collapses the channels beyond numDemods itself and shows at most four.
            demodMap = new ucDemodMap(numDemods);
            demodMap.Visibility = numDemods > 0 ? Visibility.Visible : Visibility.Collapsed;
            stkMap.Children.Add(demodMap);
        }
    }
}
