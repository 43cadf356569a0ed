/*
 * Keeps one combiner's display state as bindable properties and raises PropertyChanged on nearly
 * every change so the bound panel refreshes. Two AGC readings come in through xdAGCA and xdAGCB.
 * Each formats a voltage tag, applies its polarity sign, then passes the value to setAGC1MaxAvg or
 * setAGC2MaxAvg, which latch a running maximum, keep a 30-sample mean and turn both into widths
 * scaled against the meter range. That range is set from the slope setting through setAGCPB_A and
 * setAGCPB_B, so widths only match the current range for samples taken after the slope is set. The
 * IF bandwidth index reads its text from a list normalised to Hz units, and xbWaiting runs a
 * three-second worker that clears the flag itself.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Media.Effects;

using System.Windows.Threading;
using System.ComponentModel;
using System.Threading;

namespace SLTS
{
    /// <summary>
    /// All state lives in instance fields. xstrChannel, xintCard and the two digital-combiner
    /// auto-properties change without notification, so bound controls do not refresh when they are
    /// set.
    /// </summary>
    public class CombinerData : INotifyPropertyChanged
    {
        /// <summary>
        /// Read by xstrOutputMode: "C1" maps output choices to Chan.1/Chan.2, and any other value
        /// maps them to Chan.3/Chan.4. Changing it does not rebuild the output-mode text already
        /// stored.
        /// </summary>
        String strChannel = "C1";
        public String xstrChannel
        {
            get { return strChannel; }
            set { strChannel = value; }
        }

        /// <summary>
        /// These visibility flags all start true except xbAGC2MeterVisibility, which starts false.
        /// Each setter notifies even when the value is unchanged.
        /// </summary>
        bool bBSSPanelVisibility = true;
        public bool xbBSSPanelVisibility
        {
            get { return bBSSPanelVisibility; }
            set { bBSSPanelVisibility = value; OnPropertyChanged("xbBSSPanelVisibility"); }
        }

        bool bBalancePanelVisibility = true;
        public bool xbBalancePanelVisibility
        {
            get { return bBalancePanelVisibility; }
            set { bBalancePanelVisibility = value; OnPropertyChanged("xbBalancePanelVisibility"); }
        }

        bool bAGCBVisibility = true;
        public bool xbAGCBVisibility
        {
            get { return bAGCBVisibility; }
            set { bAGCBVisibility = value; OnPropertyChanged("xbAGCBVisibility"); }
        }
        bool bAGC2MeterVisibility;
        public bool xbAGC2MeterVisibility
        {
            get { return bAGC2MeterVisibility; }
            set { bAGC2MeterVisibility = value; OnPropertyChanged("xbAGC2MeterVisibility"); }
        }
        bool bAGCAVisibility = true;
        public bool xbAGCAVisibility
        {
            get { return bAGCAVisibility; }
            set { bAGCAVisibility = value; OnPropertyChanged("xbAGCAVisibility"); }
        }

        bool bAGCZeroVisibility = true;
        public bool xbAGCZeroVisibility
        {
            get { return bAGCZeroVisibility; }
            set { bAGCZeroVisibility = value; OnPropertyChanged("xbAGCZeroVisibility"); }
        }
        bool bRx0ZeroVisibility = true;
        public bool xbRx0ZeroVisibility
        {
            get { return bRx0ZeroVisibility; }
            set { bRx0ZeroVisibility = value; OnPropertyChanged("xbRx0ZeroVisibility"); }
        }
        bool bRx1ZeroVisibility = true;
        public bool xbRx1ZeroVisibility
        {
            get { return bRx1ZeroVisibility; }
            set { bRx1ZeroVisibility = value; OnPropertyChanged("xbRx1ZeroVisibility"); }
        }

        bool bAGCPolarityLabelVisibility = true;
        public bool xbAGCPolarityLabelVisibility
        {
            get { return bAGCPolarityLabelVisibility; }
            set { bAGCPolarityLabelVisibility = value; OnPropertyChanged("xbAGCPolarityLabelVisibility"); }
        }
        bool bAGCAPolarityVisibility = true;
        public bool xbAGCAPolarityVisibility
        {
            get { return bAGCAPolarityVisibility; }
            set { bAGCAPolarityVisibility = value; OnPropertyChanged("xbAGCAPolarityVisibility"); }
        }
        bool bAGCBPolarityVisibility = true;
        public bool xbAGCBPolarityVisibility
        {
            get { return bAGCBPolarityVisibility; }
            set { bAGCBPolarityVisibility = value; OnPropertyChanged("xbAGCBPolarityVisibility"); }
        }

        bool bAGCSlopeLabelVisibility = true;
        public bool xbAGCSlopeLabelVisibility
        {
            get { return bAGCSlopeLabelVisibility; }
            set { bAGCSlopeLabelVisibility = value; OnPropertyChanged("xbAGCSlopeLabelVisibility"); }
        }
        bool bAGCASlopeVisibility = true;
        public bool xbAGCASlopeVisibility
        {
            get { return bAGCASlopeVisibility; }
            set { bAGCASlopeVisibility = value; OnPropertyChanged("xbAGCASlopeVisibility"); }
        }
        bool bAGCBSlopeVisibility = true;
        public bool xbAGCBSlopeVisibility
        {
            get { return bAGCBSlopeVisibility; }
            set { bAGCBSlopeVisibility = value; OnPropertyChanged("xbAGCBSlopeVisibility"); }
        }

        /// <summary>
        /// Feature flags start false and notify on every assignment. Nothing in this class reads
        /// them.
        /// </summary>
        bool bHasAMFilter = false;
        public bool xbHasAMFilter
        {
            get { return bHasAMFilter; }
            set { bHasAMFilter = value; OnPropertyChanged("xbHasAMFilter"); }
        }

        bool bHasAMImpedance = false;
        public bool xbHasAMImpedance
        {
            get { return bHasAMImpedance; }
            set { bHasAMImpedance = value; OnPropertyChanged("xbHasAMImpedance"); }
        }

        bool bHasAMPolarity = false;
        public bool xbHasAMPolarity
        {
            get { return bHasAMPolarity; }
            set { bHasAMPolarity = value; OnPropertyChanged("xbHasAMPolarity"); }
        }

        String strAGCALabelText = "AGC A";
        public String xstrAGCALabelText
        {
            get { return strAGCALabelText; }
            set
            {
                // An empty string restores the default text. Null is not equal to "", so a null
                // value is stored as is.
                if (value != "")
                    strAGCALabelText = value;
                else
                    strAGCALabelText = "AGC A";
                OnPropertyChanged("xstrAGCALabelText");
            }
        }

        /// <summary>
        /// Same empty-string fallback as the AGC A label, with "CMB" as the default.
        /// </summary>
        String strCMBName = "CMB";
        public String xstrCMBName
        {
            get { return strCMBName; }
            set
            {
                if (value != "")
                    strCMBName = value;
                else
                    strCMBName = "CMB";
                OnPropertyChanged("xstrCMBName");
            }
        }

        /// <summary>
        /// Stored without notification, so bindings do not see later changes.
        /// </summary>
        int intCard = 0;
        public int xintCard
        {
            get
            {
                return intCard;
            }
            set
            {
                intCard = value;
            }
        }

        /// <summary>
        /// Each model flag notifies on its own, and nothing here keeps them mutually exclusive.
        /// </summary>
        bool bIsPCDC601 = false;
        public bool xbIsPCDC601
        {
            get { return bIsPCDC601; }
            set
            {
                bIsPCDC601 = value;
                OnPropertyChanged("xbIsPCDC601");
            }
        }

        bool bIsPCDC602 = false;
        public bool xbIsPCDC602
        {
            get { return bIsPCDC602; }
            set
            {
                bIsPCDC602 = value;
                OnPropertyChanged("xbIsPCDC602");
            }
        }
        bool bIsPCDC606 = false;
        public bool xbIsPCDC606
        {
            get { return bIsPCDC606; }
            set
            {
                bIsPCDC606 = value;
                OnPropertyChanged("xbIsPCDC606");
            }
        }
        bool bIsPCDC608 = false;
        public bool xbIsPCDC608
        {
            get { return bIsPCDC608; }
            set
            {
                bIsPCDC608 = value;
                OnPropertyChanged("xbIsPCDC608");
            }
        }

        /// <summary>
        /// These are auto-properties, so setting them raises no PropertyChanged.
        /// </summary>
        public bool xbIsNGRDigitalCombiner { get; set; }
        public bool xbIsR6080DigitalCombiner { get; set; }

        bool visibleAMControls = true;
        public bool showAMControls
        {
            get { return visibleAMControls; }
            set { visibleAMControls = value; OnPropertyChanged("showAMControls"); }
        }

        bool bIsPCR616F = false;
        public bool xbIsPCR616F
        {
            // The getter returns the inverse of the stored field. Assigning true makes reads and
            // bindings see false, and the notification announces that inverted value.
            get { return (!bIsPCR616F); }
            set
            {
                bIsPCR616F = value;
                OnPropertyChanged("xbIsPCR616F");
            }
        }

        bool bCmbLock = false;
        public bool xbCmbLock
        {
            get { return bCmbLock; }
            set
            {
                bCmbLock = value;
                OnPropertyChanged("xbCmbLock");
            }
        }

        /// <summary>
        /// Replacing the whole list notifies. Adding to or removing from the existing list does
        /// not, because List&lt;String&gt; raises no change events.
        /// </summary>
        List<String> strCMLS = new List<String> { "Combined", "Chan. 1", "Chan. 2" };
        public List<String> xstrCMLS
        {
            get { return strCMLS; }
            set
            {
                strCMLS = value;
                OnPropertyChanged("xstrCMLS");
            }
        }

        /// <summary>
        /// Kept apart from xstrOutputMode. Setting one does not update the other.
        /// </summary>
        int intOutputMode = 0;
        public int xintOutputMode
        {
            get { return intOutputMode; }
            set
            {
                intOutputMode = value;
                OnPropertyChanged("xintOutputMode");
            }
        }

        String strOutputMode = "Combined";
        public String xstrOutputMode
        {
            get { return strOutputMode; }
            set
            {
                // "0" gives "Combined". "1" gives "Chan.1" when xstrChannel is "C1", otherwise
                // "Chan.3". "2" gives "Chan.2" or "Chan.4" the same way. Any other value keeps the
                // previous text but still notifies.
                if (String.Equals(value, "0"))
                    strOutputMode = "Combined";
                else if (String.Equals(value, "1"))
                    strOutputMode = (String.Equals(xstrChannel, "C1")) ? "Chan.1" : "Chan.3";
                else if (String.Equals(value, "2"))
                    strOutputMode = (String.Equals(xstrChannel, "C1")) ? "Chan.2" : "Chan.4";
                OnPropertyChanged("xstrOutputMode");
            }
        }


        bool bRx1zero = false;
        public bool xbRx1zero
        {
            get { return bRx1zero; }
            set
            {
                bRx1zero = value;
                OnPropertyChanged("xbRx1zero");
            }
        }
        bool bRx2zero = false;
        public bool xbRx2zero
        {
            get { return bRx2zero; }
            set
            {
                bRx2zero = value;
                OnPropertyChanged("xbRx2zero");
            }
        }
        bool bBSS = false;
        public bool xbBSS
        {
            get { return bBSS; }
            set
            {
                bBSS = value;
                OnPropertyChanged("xbBSS");
            }
        }

        bool bDisplayAGCzero = false;
        public bool xbDisplayAGCzero
        {
            get { return bDisplayAGCzero; }
            set
            {
                bDisplayAGCzero = value;
                OnPropertyChanged("xbDisplayAGCzero");
            }
        }

        bool bAGCzero = false;
        public bool xbAGCzero
        {
            get { return bAGCzero; }
            set
            {
                bAGCzero = value;
                OnPropertyChanged("xbAGCzero");
            }
        }

        bool bBAL = false;
        public bool xbBAL
        {
            get { return bBAL; }
            set
            {
                bBAL = value;
                OnPropertyChanged("xbBAL");
            }
        }

        /// <summary>
        /// A value of 1 inverts the sign of AGC A samples in xdAGCA and in the max/avg text. Any
        /// other value leaves the sign alone. setAGCPB_A reads only the slope, so this call just
        /// reapplies the current range.
        /// </summary>
        int intPOLA = 0;
        public int xintPOLA
        {
            get { return intPOLA; }
            set
            {
                intPOLA = value;
                OnPropertyChanged("xintPOLA");
                setAGCPB_A();
            }
        }

        /// <summary>
        /// Channel B counterpart of xintPOLA: a value of 1 inverts AGC B samples.
        /// </summary>
        int intPOLB = 0;
        public int xintPOLB
        {
            get { return intPOLB; }
            set
            {
                intPOLB = value;
                OnPropertyChanged("xintPOLB");
                setAGCPB_B();
            }
        }

        /// <summary>
        /// Changing the slope sets a new meter range at once. The max and average widths are only
        /// recomputed on the next sample, and the latched maximum is kept.
        /// </summary>
        int intSlopeA = 0;
        public int xintSlopeA
        {
            get { return intSlopeA; }
            set
            {
                intSlopeA = value;
                OnPropertyChanged("xintSlopeA");
                setAGCPB_A();
            }
        }
        int intSlopeB = 0;
        public int xintSlopeB
        {
            get { return intSlopeB; }
            set
            {
                intSlopeB = value;
                OnPropertyChanged("xintSlopeB");
                setAGCPB_B();
            }
        }

        /// <summary>
        /// Slope 0 gives -0.5..2.5, slope 1 gives -1..6 and slope 2 gives -1..11. Any other slope
        /// keeps the previous range. Writing through the public setters notifies the meter
        /// bindings. In every case min is below max, so the width divisor in setAGC1MaxAvg stays
        /// nonzero for these ranges.
        /// </summary>
        public void setAGCPB_A()
        {
            switch (intSlopeA)
            {
                case 0:
                    xdAGC1MeterMax = 2.5;
                    xdAGC1MeterMin = -0.5;
                    break;
                case 1:
                    xdAGC1MeterMax = 6;
                    xdAGC1MeterMin = -1;
                    break;
                case 2:
                    xdAGC1MeterMax = 11;
                    xdAGC1MeterMin = -1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same three ranges for channel B, chosen by intSlopeB and written to the AGC2 meter
        /// properties.
        /// </summary>
        public void setAGCPB_B()
        {
            switch (intSlopeB)
            {
                case 0:
                    xdAGC2MeterMax = 2.5;
                    xdAGC2MeterMin = -0.5;
                    break;
                case 1:
                    xdAGC2MeterMax = 6;
                    xdAGC2MeterMin = -1;
                    break;
                case 2:
                    xdAGC2MeterMax = 11;
                    xdAGC2MeterMin = -1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Holds the latched maximum in polarity-adjusted sign. It starts at 0, so only samples
        /// above zero can become the maximum. Setting it directly changes the latch but not the
        /// width or text; for example, setting 0 lets the next positive sample start a fresh
        /// maximum.
        /// </summary>
        double dAGC1Max = 0;
        public double xdAGC1Max
        {
            get { return dAGC1Max; }
            set
            {
                dAGC1Max = value;
                OnPropertyChanged("xdAGC1Max");
            }
        }


        /// <summary>
        /// After each set this holds the sample with polarity applied, so the getter can return the
        /// negative of what was assigned.
        /// </summary>
        double dAGC1;
        public double xdAGCA
        {
            get { return dAGC1; }
            set
            {
                dAGC1 = value;
                // The tag is formatted before the sign flip, so it always shows the raw reading.
                // Example: 1.26 with xintPOLA 1 gives the tag "1.3 V", stores -1.26 and passes
                // -1.26 to the max/avg update.
                xstrAGC1Tag = dAGC1.ToString("0.0") + " V";
                if (intPOLA == 1)
                    dAGC1 = -dAGC1;
                OnPropertyChanged("xdAGCA");
                // The notification is raised before setAGC1MaxAvg runs, so a handler reading the
                // max or average text sees the previous sample's values.
                setAGC1MaxAvg(dAGC1);
            }
        }

        /// <summary>
        /// Starts as "1.0 V", whereas the channel B tag is null until its first sample.
        /// </summary>
        string strAGC1 = "1.0 V";
        public string xstrAGC1Tag
        {
            get { return strAGC1; }
            set
            {
                strAGC1 = value;
                OnPropertyChanged("xstrAGC1Tag");
            }
        }
        /// <summary>
        /// The average starts at -100 with matching text until the first sample. After each sample
        /// the field holds the mean in display sign.
        /// </summary>
        double dAGC1Avg = -100;
        string strAGC1Avg = "Avg: -100";
        public string xstrAGC1Avg
        {
            get
            {
                return strAGC1Avg;
            }
            set
            {
                strAGC1Avg = value;
                OnPropertyChanged("xstrAGC1Avg");
            }
        }
        /// <summary>
        /// Null until the first sample that exceeds the latched maximum.
        /// </summary>
        String strAGC1Max;
        public String xstrAGC1Max
        {
            get { return strAGC1Max; }
            set
            {
                strAGC1Max = value;
                OnPropertyChanged("xstrAGC1Max");
            }
        }

        /// <summary>
        /// Max and average widths scale a value onto 154 units across the meter range. The Stat
        /// variants use 126 units plus an offset of 5.
        /// </summary>
        double dAGC1Max_Width;
        public double xdAGC1MaxWidth
        {
            get { return dAGC1Max_Width; }
            set
            {
                dAGC1Max_Width = value;
                OnPropertyChanged("xdAGC1MaxWidth");
            }
        }
        double dAGC1Avg_Width;
        public double xdAGC1AvgWidth
        {
            get { return dAGC1Avg_Width; }
            set
            {
                dAGC1Avg_Width = value;
                OnPropertyChanged("xdAGC1AvgWidth");
            }
        }

        /// <summary>
        /// The defaults match the slope 0 range set by setAGCPB_A.
        /// </summary>
        double dAGC1MeterMax = 2.5;
        public double xdAGC1MeterMax
        {
            get
            {
                return dAGC1MeterMax;
            }
            set
            {
                dAGC1MeterMax = value;
                OnPropertyChanged("xdAGC1MeterMax");
            }
        }

        double dAGC1MeterMin = -0.5;
        public double xdAGC1MeterMin
        {
            get { return dAGC1MeterMin; }
            set
            {
                dAGC1MeterMin = value;
                OnPropertyChanged("xdAGC1MeterMin");
            }
        }

        /// <summary>
        /// Only channel A computes these Stat widths; channel B has no counterparts.
        /// </summary>
        double dStatAGC1Max_Width;
        public double xdStatAGC1MaxWidth
        {
            get { return dStatAGC1Max_Width; }
            set
            {
                dStatAGC1Max_Width = value;
                OnPropertyChanged("xdStatAGC1MaxWidth");
            }
        }
        double dStatAGC1Avg_Width;
        public double xdStatAGC1AvgWidth
        {
            get { return dStatAGC1Avg_Width; }
            set
            {
                dStatAGC1Avg_Width = value;
                OnPropertyChanged("xdStatAGC1AvgWidth");
            }
        }

        /// <summary>
        /// Latched maximum for channel B. It starts at 0 and behaves like xdAGC1Max.
        /// </summary>
        double dAGC2Max = 0;
        public double xdAGC2Max
        {
            get { return dAGC2Max; }
            set
            {
                dAGC2Max = value;
                OnPropertyChanged("xdAGC2Max");
            }
        }

        /// <summary>
        /// Same order as xdAGCA: store, tag the raw value, apply the polarity sign, notify, then
        /// update max and average.
        /// </summary>
        double dAGC2;
        public double xdAGCB
        {
            get { return dAGC2; }
            set
            {
                dAGC2 = value;
                xstrAGC2Tag = dAGC2.ToString("0.0") + " V";
                if (intPOLB == 1)
                    dAGC2 = -dAGC2;
                OnPropertyChanged("xdAGCB");
                setAGC2MaxAvg(dAGC2);
            }
        }

        /// <summary>
        /// Null until the first channel B sample arrives.
        /// </summary>
        string strAGC2;
        public string xstrAGC2Tag
        {
            get { return strAGC2; }
            set
            {
                strAGC2 = value;
                OnPropertyChanged("xstrAGC2Tag");
            }
        }
        double dAGC2Avg = -100;
        string strAGC2Avg = "Avg: -100";
        public string xstrAGC2Avg
        {
            get
            {
                return strAGC2Avg;
            }
            set
            {
                strAGC2Avg = value;
                OnPropertyChanged("xstrAGC2Avg");
            }
        }
        String strAGC2Max;
        public String xstrAGC2Max
        {
            get { return strAGC2Max; }
            set
            {
                strAGC2Max = value;
                OnPropertyChanged("xstrAGC2Max");
            }
        }

        double dAGC2Max_Width;
        public double xdAGC2MaxWidth
        {
            get { return dAGC2Max_Width; }
            set { dAGC2Max_Width = value; OnPropertyChanged("xdAGC2MaxWidth"); }
        }

        double dAGC2Avg_Width;
        public double xdAGC2AvgWidth
        {
            get { return dAGC2Avg_Width; }
            set { dAGC2Avg_Width = value; OnPropertyChanged("xdAGC2AvgWidth"); }
        }

        double dAGC2MeterMax = 2.5;
        public double xdAGC2MeterMax
        {
            get { return dAGC2MeterMax; }
            set { dAGC2MeterMax = value; OnPropertyChanged("xdAGC2MeterMax"); }
        }

        double dAGC2MeterMin = -0.5;
        public double xdAGC2MeterMin
        {
            get { return dAGC2MeterMin; }
            set { dAGC2MeterMin = value; OnPropertyChanged("xdAGC2MeterMin"); }
        }

        /// <summary>
        /// Holds up to the 30 most recent polarity-adjusted samples. Neither this queue nor the
        /// latched maximum is cleared when the polarity or slope changes.
        /// </summary>
        Queue<double> avgAGC1Queue = new Queue<double>();
        /// <summary>
        /// Updates the latched maximum and the rolling mean from one polarity-adjusted sample. It
        /// writes widths through public setters and returns text in the raw sign.
        /// </summary>
        private void setAGC1MaxAvg(double dd)
        {
            // The comparison is strict, so a repeated equal peak does not recompute widths.
            // Because the latch starts at 0, negative samples never become the maximum.
            if (dd > dAGC1Max)
            {
                dAGC1Max = dd;
                // Example with slope 0 (-0.5..2.5) and dd = 1.0: width = 154 * 1.5 / 3 = 77, and
                // the Stat width = 126 * 1.5 / 3 + 5 = 68.
                xdAGC1MaxWidth = (154) * (dd - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin);
                xdStatAGC1MaxWidth = 126 * (dd - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin) + 5;
                double d = dAGC1Max;
                // The sign is flipped back so the text shows the raw reading. A latched 0.8 with
                // xintPOLA 1 reads "Max: -0.8".
                if (intPOLA == 1)
                    d = -d;
                xstrAGC1Max = "Max: " + d.ToString("0.0");
            }

            avgAGC1Queue.Enqueue(dd);
            // Drops the oldest sample once the count passes 30, so the mean covers at most the
            // last 30 samples.
            if (avgAGC1Queue.Count > 30)
                avgAGC1Queue.Dequeue();
            double s = 0;
            int c = 0;
            foreach (double d in avgAGC1Queue)
            {
                s = s + d;
                c++;
            }

            // c is at least 1 because a sample was enqueued first, so the division is always
            // defined. Example: samples 1.0, 2.0, 3.0 give a mean of 2.0 and, with slope 0, an
            // average width of 154 * 2.5 / 3 ≈ 128.3.
            dAGC1Avg = s / c;
            // Only the average width is clamped at zero. The max and Stat widths are not clamped,
            // so readings above the range give widths over their scale.
            xdAGC1AvgWidth = Math.Max(0, 154 * (dAGC1Avg - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin));
            xdStatAGC1AvgWidth = 126 * (dAGC1Avg - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin) + 5;
            // This negation comes after the widths are computed, so widths use the adjusted sign
            // while the text and the stored field use the display sign.
            if (intPOLA == 1)
                dAGC1Avg = -dAGC1Avg;
            xstrAGC1Avg = "Avg: " + dAGC1Avg.ToString("0.0");
        }

        Queue<double> avgAGC2Queue = new Queue<double>();
        /// <summary>
        /// Mirrors setAGC1MaxAvg for channel B with the same 30-sample window and 154-unit scaling,
        /// but sets no Stat widths.
        /// </summary>
        private void setAGC2MaxAvg(double dd)
        {
            if (dd > dAGC2Max)
            {
                dAGC2Max = dd;
                xdAGC2MaxWidth = (154) * (dd - dAGC2MeterMin) / (dAGC2MeterMax - dAGC2MeterMin);
                double d = dAGC2Max;
                if (intPOLB == 1)
                    d = -d;
                xstrAGC2Max = "Max: " + d.ToString("0.0");
            }

            avgAGC2Queue.Enqueue(dd);
            if (avgAGC2Queue.Count > 30)
                avgAGC2Queue.Dequeue();
            double s = 0;
            int c = 0;
            foreach (double d in avgAGC2Queue)
            {
                s = s + d;
                c++;
            }

            dAGC2Avg = s / c;
            xdAGC2AvgWidth = Math.Max(0, 154 * (dAGC2Avg - dAGC2MeterMin) / (dAGC2MeterMax - dAGC2MeterMin));
            if (intPOLB == 1)
                dAGC2Avg = -dAGC2Avg;
            xstrAGC2Avg = "Avg: " + dAGC2Avg.ToString("0.0");
        }

        int intIMPA = 0;
        public int xintIMPA
        {
            get { return intIMPA; }
            set
            {
                intIMPA = value;
                OnPropertyChanged("xintIMPA");
            }
        }

        int intIMPB = 0;
        public int xintIMPB
        {
            get { return intIMPB; }
            set
            {
                intIMPB = value;
                OnPropertyChanged("xintIMPB");
            }
        }

        String strCAMF = "300";
        public String xstrCAMF
        {
            get { return strCAMF; }
            set
            {
                strCAMF = value;
                OnPropertyChanged("xstrCAMF");
            }
        }

        int bCAMP = 0;
        public int xbCAMP
        {
            get { return bCAMP; }
            set
            {
                bCAMP = value;
                OnPropertyChanged("xbCAMP");
            }
        }

        bool bAMIP = false;
        public bool xbAMIP
        {
            get { return bAMIP; }
            set
            {
                bAMIP = value;
                OnPropertyChanged("xbAMIP");
            }
        }

        bool hasAgcImp = false;
        public bool xbHasAgcImp
        {
            get { return hasAgcImp; }
            set { hasAgcImp = value; OnPropertyChanged("xbHasAgcImp"); }
        }

        /// <summary>
        /// The defaults already carry Hz units. Index 5 is "1.5MHz", which matches the defaults of
        /// xintIFBW and xstrIFBW.
        /// </summary>
        List<String> strIFLS = new List<String> { "40MHz", "30MHz", "15MHz", "10MHz", "8MHz", "1.5MHz", "300kHz" };
        public List<String> xstrIFLS
        {
            get { return strIFLS; }
            set
            {
                // Each incoming token is normalised with ifBwWithHz. A null list makes Select
                // throw ArgumentNullException. xstrIFBW is not refreshed, so it keeps its old text
                // until xintIFBW is set again.
                strIFLS = new List<String>(value.Select(ifBwWithHz));
                OnPropertyChanged("xstrIFLS");
            }
        }

        /// <summary>
        /// Appends units to shorthand bandwidth tokens: "1.5M" becomes "1.5MHz", "300k" or "300K"
        /// becomes "300kHz", and " 40MHz " is trimmed to "40MHz". Null or empty tokens are returned
        /// unchanged, and untrimmed.
        /// </summary>
        static string ifBwWithHz(string token)
        {
            if (string.IsNullOrEmpty(token)) return token;
            string trimmed = token.Trim();
            // The "Hz" check runs first, so a token already ending in "MHz" is not given a second
            // suffix. The "M" check is case-sensitive, while the kilo check accepts both cases.
            if (trimmed.EndsWith("Hz")) return trimmed;
            if (trimmed.EndsWith("M")) return trimmed.Substring(0, trimmed.Length - 1) + "MHz";
            if (trimmed.EndsWith("K") || trimmed.EndsWith("k")) return trimmed.Substring(0, trimmed.Length - 1) + "kHz";
            return trimmed;
        }

        /// <summary>
        /// Index into strIFLS. The default 5 matches the default xstrIFBW text.
        /// </summary>
        int intIFBW = 5;
        public int xintIFBW
        {
            get { return intIFBW; }
            set
            {
                intIFBW = value;
                OnPropertyChanged("xintIFBW");
                // An index outside the list throws ArgumentOutOfRangeException here, after the new
                // index has already been stored and announced.
                xstrIFBW = strIFLS[intIFBW];
            }
        }

        String strIFBW = "1.5MHz";
        public String xstrIFBW
        {
            get { return strIFBW; }
            set
            {
                strIFBW = value;
                OnPropertyChanged("xstrIFBW");
            }
        }

        /// <summary>
        /// Levels are stored as the text given, with no parsing or range check.
        /// </summary>
        String strCH1IN = "0.00";
        public String xstrCH1IN
        {
            get { return strCH1IN; }
            set
            {
                strCH1IN = value;
                OnPropertyChanged("xstrCH1IN");
            }
        }

        String strCH2IN = "0.00";
        public String xstrCH2IN
        {
            get { return strCH2IN; }
            set
            {
                strCH2IN = value;
                OnPropertyChanged("xstrCH2IN");
            }
        }

        String strCH1OUT = "0.00";
        public String xstrCH1OUT
        {
            get { return strCH1OUT; }
            set
            {
                strCH1OUT = value;
                OnPropertyChanged("xstrCH1OUT");
            }
        }

        String strCH2OUT = "0.00";
        public String xstrCH2OUT
        {
            get { return strCH2OUT; }
            set
            {
                strCH2OUT = value;
                OnPropertyChanged("xstrCH2OUT");
            }
        }

        String strTP2 = "0.00";
        public String xstrTP2
        {
            get { return strTP2; }
            set
            {
                strTP2 = value;
                OnPropertyChanged("xstrTP2");
            }
        }

        String strTP4 = "0.00";
        public String xstrTP4
        {
            get { return strTP4; }
            set
            {
                strTP4 = value;
                OnPropertyChanged("xstrTP4");
            }
        }

        int intCWSR = 0;
        public int xintCWSR
        {
            get { return intCWSR; }
            set
            {
                intCWSR = value;
                OnPropertyChanged("xintCWSR");
            }
        }

        /// <summary>
        /// Setting true shows a busy state that the worker clears after about three seconds.
        /// </summary>
        bool bWaiting = false;
        public bool xbWaiting
        {
            get { return bWaiting; }
            set
            {
                bWaiting = value;
                OnPropertyChanged("xbWaiting");
                // Every true assignment cancels the earlier worker and starts a new one, so only
                // the latest worker clears the flag when its sleep ends.
                if (value)
                {
                    if (bw != null)
                        bw.CancelAsync();
                    bw = new BackgroundWorker();
                    bw.WorkerSupportsCancellation = true;
                    bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                    bw.RunWorkerAsync();
                }
                else
                {
                    // CancelAsync only sets CancellationPending. bw_DoWork checks it after the
                    // sleep, so a cancelled worker does not set false again.
                    if (bw != null)
                        bw.CancelAsync();
                }
            }
        }
        BackgroundWorker bw;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Runs on a thread-pool thread, so the xbWaiting change and its PropertyChanged fire on
        /// that thread, not the UI thread.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(3000);
            if (((BackgroundWorker)sender).CancellationPending)
                return;
            xbWaiting = false;
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from leaving a null handler.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
}
