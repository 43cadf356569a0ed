/*
 * The setup window's signal map: the two receiver maps of a receiver pair, the combiner map and
 * the demodulator map, stacked top to bottom in signal order. The panels reach the parts by name:
 * Receiver and ucAMFilter flash rcvrMap[0] for an even receiver index and rcvrMap[1] for an odd
 * one, Combiner and ucAMcomb flash cmbMap and Demodulation flashes demodMap.
 */
using System.Windows;
using System.Windows.Controls;
using SLTS.User_Controls;

namespace SLTS
{
    public partial class ucRxMap : UserControl
    {
        /// <summary>
        /// Always two maps, so both parities have one; the second is collapsed when the system has
        /// a single receiver, and both when it has none.
        /// </summary>
        public ucReceiverMap[] rcvrMap = new ucReceiverMap[2];
        public ucCombinerMap cmbMap;
        public ucDemodMap demodMap;

        public ucRxMap(int numRcvrs, int numCmbrs, int numDemods)
        {
            InitializeComponent();

            for (int i = 0; i < rcvrMap.Length; i++)
            {
                rcvrMap[i] = new ucReceiverMap();
                rcvrMap[i].strTitle = "Receiver " + (i + 1);
                rcvrMap[i].Visibility = numRcvrs > i ? Visibility.Visible : Visibility.Collapsed;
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
