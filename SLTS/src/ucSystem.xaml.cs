/*
 * Holds a system panel's receiver, combiner and demodulator counts, its setup window reference and
 * fixed-size arrays of receiver and combiner lines.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace SLTS
{
    public partial class ucSystem : UserControl
    {
        public int intRcvrCount = 2;
        public int intCmbrCount = 1;
        public int intDemodCount = 3;

        public SetupWindow setupWindow;

        public ucSystem()
        {
            InitializeComponent();
            loadUC();
        }

        /// <summary>
        /// Six receiver slots and two combiner slots, all null until assigned.
        /// </summary>
        public RxLine[] rx = new RxLine[6];
        public CmbLine[] cmb = new CmbLine[2];


        private void loadUC()
        {
        }
    }
}
