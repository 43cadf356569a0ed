/*
 * A placeholder row control that keeps the line that created it and a tag, and exposes a demod tag
 * and a row index that callers set after construction.
 */
using System.Windows;
using System.Windows.Controls;


namespace SLTS
{
    public partial class BlankLine : UserControl
    {
        int iTag = 0;
        /// <summary>
        /// This and iRow stay -1 until assigned through their properties, whose setters accept any
        /// value.
        /// </summary>
        int iDemodTag = -1;
        SystemLine SystemCreator;
        int iRow = -1;


        public BlankLine(SystemLine myCreator, int intTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            iTag = intTag;
        }

        public int xiDemodTag
        {
            get
            {
                return iDemodTag;
            }
            set
            {
                iDemodTag = value;
            }
        }
        public int xiRow
        {
            get
            {
                return iRow;
            }
            set
            {
                iRow = value;
            }
        }
    }
}
