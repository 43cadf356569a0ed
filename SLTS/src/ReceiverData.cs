/*
 * Keeps one receiver's status and option values as bindable properties and raises PropertyChanged
 * by name so bound controls refresh. Most setters do more than store. The signal-strength and two
 * AGC setters feed 30-sample rolling averages and running maxima, which become meter bar widths
 * and "Max:"/"Avg:" text scaled to the current meter range. The frequency-list setter parses,
 * sorts and filters band pairs and decides C-band availability; with the commanded frequency and
 * the CIF flags, that decides whether the converted-input frequency is shown. Many flags are
 * derived from others, so the order of arrival matters: a frequency list without 610 must come
 * before xbHasCIF to hold CIF off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Abt.Controls.SciChart.Wpf.UI.Bindings;

namespace SLTS
{
    /// <summary>
    /// Bindings find values by name, so every string passed to OnPropertyChanged must match a
    /// public property exactly. A computed getter refreshes in the interface only when some setter
    /// raises its name.
    /// </summary>
    public class ReceiverData: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Chooses how many decimals the xdRSSI tag text shows: TENTHS gives one and ONES gives
        /// none.
        /// </summary>
        public enum SignalStrengthResolution
        {
            TENTHS = 0,
            ONES = 1
        }

        public string xstrChannel { get; set; } = "R1";

        private int intCard = 0;
        public int xintCard   // used for GUI only.
        {
            get { return intCard; }
            set { intCard = value; }
        }

        private string strRXName = "RX";
        public string xstrRXName
        {
            get { return strRXName; }
            set { strRXName = value; OnPropertyChanged("xstrRXName"); }
        }

        private string strVers;
        public string xstrVers { get { return strVers; } set { strVers = value; } } // serial number

        private bool bIsPCT602 = false;
        public bool xbIsPCT602 { get { return bIsPCT602; } set { bIsPCT602 = value; OnPropertyChanged("xbIsPCT602"); } }

        private bool bIsTRK1000 = false;
        /// <summary>
        /// Setting true also clears xbHasAfcRef, which notifies. Setting false leaves xbHasAfcRef
        /// as it was. This property raises no change of its own.
        /// </summary>
        public bool xbIsTRK1000 { get { return bIsTRK1000; } set { bIsTRK1000 = value; if (bIsTRK1000) { xbHasAfcRef = false; } } }

        private bool bHasAFC = true;
        /// <summary>
        /// Turns the three AFC control flags on or off together. xintAFC later sets xbAFCManual and
        /// xbAFCStressVisible per mode, so setting this after xintAFC overwrites that mode's
        /// choice.
        /// </summary>
        public bool xbHasAFC 
        { 
            get { return bHasAFC; } 
            set 
            {
                bHasAFC = value;
                if (bHasAFC)
                {
                    xbAFCStressVisible = true;
                    xbAFCManual = true;
                    xbAFCVisible = true;
                }
                else
                {
                    xbAFCStressVisible = false;
                    xbAFCManual = false;
                    xbAFCVisible = false;
                }
            } 
        }

        private bool bHasDemod = false;
        public bool xbHasDemod { get { return bHasDemod; } set { bHasDemod = value; OnPropertyChanged("xbHasDemod"); } }

        private bool bhasAGCZB = false;
        public bool xbhasAGCZB { get { return bhasAGCZB; } set { bhasAGCZB = value; OnPropertyChanged("xbhasAGCZB"); } }

        private bool bIsPCT603R9 = false;
        public bool xbIsPCT603R9 { get { return bIsPCT603R9; } set { bIsPCT603R9 = value; OnPropertyChanged("xbIsPCT603R9"); } }

        private string strHWRev = "";
        public string xstrHWRev { get { return strHWRev; } set { strHWRev = value; OnPropertyChanged("xstrHWRev"); } }

        private bool bHasAGCImpd = false;
        /// <summary>
        /// Also recomputes xbHasAGCBImpedance as impedance support AND AGC B controls. For example,
        /// true here with AGC B controls false gives false, so the B impedance control is hidden.
        /// </summary>
        public bool xbHasAGCImpd { get { return bHasAGCImpd; } set { bHasAGCImpd = value; OnPropertyChanged("xbHasAGCImpd"); xbHasAGCBImpedance = xbHasAGCImpd && xbHasAGCBControls;  OnPropertyChanged("xbHasAGCBImpedance"); } }

        private bool bHasAGCManualGain = false;
        public bool xbHasAGCManualGain { get { return bHasAGCManualGain; } set { bHasAGCManualGain = value; OnPropertyChanged("xbHasAGCManualGain"); } }

        private bool bHasAMFilter = false;
        public bool xbHasAMFilter { get { return bHasAMFilter; } set { bHasAMFilter = value; OnPropertyChanged("xbHasAMFilter"); } }

        private bool bHasAMImpedance = false;
        public bool xbHasAMImpedance { get { return bHasAMImpedance; } set { bHasAMImpedance = value; OnPropertyChanged("xbHasAMImpedance"); } }

        private bool bHasManualGain = false;
        public bool xbHasManualGain { get { return bHasManualGain; } set { bHasManualGain = value; OnPropertyChanged("xbHasManualGain"); } }

        /// <summary>
        /// A plain field, so assigning it raises no change notification.
        /// </summary>
        public bool xbHasExpandedAMFilter;

        private bool bHasAGCBImpedance = true;
        public bool xbHasAGCBImpedance { get { return bHasAGCBImpedance; } set { bHasAGCBImpedance = value; OnPropertyChanged("xbHasAGCBImpedance"); } }

        private bool bHasAGCBControls = true;
        public bool xbHasAGCBControls
        {
            get { return bHasAGCBControls; }
            // A change here flips xstrAGCALabel between "AGC" and "AGC A" and recomputes
            // xbHasAGCBImpedance. It assigns xbHasAGCBControlsAndInISPLYB only to raise that
            // flag's notification.
            set { bHasAGCBControls = value; OnPropertyChanged("xbHasAGCBControls"); OnPropertyChanged("xstrAGCALabel"); xbHasAGCBImpedance = xbHasAGCImpd && xbHasAGCBControls; OnPropertyChanged("xbHasAGCBImpedance"); xbHasAGCBControlsAndInISPLYB = true; }
        }

        public string xstrAGCALabel { get { if (!bHasAGCBControls) { return ("AGC"); } else { return ("AGC A"); } } }

        private bool bInvIsCMM8 = true;
        /// <summary>
        /// Raises xbHasAGCBImpedance and the composite flag without recomputing either, so bound
        /// controls just re-read their current values.
        /// </summary>
        public bool xbInvIsCMM8 { get { return bInvIsCMM8; } set { bInvIsCMM8 = value; OnPropertyChanged("xbInvIsCMM8"); OnPropertyChanged("xbHasAGCBImpedance"); xbHasAGCBControlsAndInISPLYB = true; } }

        /// <summary>
        /// The value is computed from bHasAGCBControls and xbPLYB: controls present and xbPLYB
        /// false gives true. The setter ignores its value and only raises the change, so any
        /// assignment refreshes bindings; the code assigns true.
        /// </summary>
        public bool xbHasAGCBControlsAndInISPLYB { get { return bHasAGCBControls & !xbPLYB; } set { OnPropertyChanged("xbHasAGCBControlsAndInISPLYB"); } }

        private bool bIsSCR6010 = false;
        public bool xbIsSCR6010 { get { return bIsSCR6010; } set { bIsSCR6010 = value; } } // means SCR6010's AFCA command behaves differently from other Manual Tuning Option Cards.

        private bool bIsSCR6010orNGR1000 = false;
        public bool xbIsSCR6010orNGR1000 { get { return bIsSCR6010orNGR1000; } set { bIsSCR6010orNGR1000 = value; } } // used to implement v1.0.4 SLTS-87, included with r1.3.1.4.4

        private bool hasAfcRef = true;
        public bool xbHasAfcRef
        {
            get { return hasAfcRef; }
            set { hasAfcRef = value; OnPropertyChanged("xbHasAfcRef"); }
        }

        private bool bSynthLock = false;
        public bool xbSynthLock { get { return bSynthLock; } set { bSynthLock = value; OnPropertyChanged("xbSynthLock"); } }

        private bool bCarrierLock = false;
        public bool xbCarrierLock { get { return bCarrierLock; } set { bCarrierLock = value; OnPropertyChanged("xbCarrierLock");} }

        /// <summary>
        /// A public field, so a change raises nothing. The new resolution shows only from the next
        /// xdRSSI assignment.
        /// </summary>
        public ReceiverData.SignalStrengthResolution SigStrRes = ReceiverData.SignalStrengthResolution.ONES;

        private double dRSSI = -130.0; // dB or dBm
        public double xdRSSI
        {
            get { return dRSSI; }
            set
            {
                dRSSI = value;
                OnPropertyChanged("xdRSSI");
                // Order of steps: the raw value is notified first, then the maximum and rolling
                // average are updated from a clamped copy, then the tag text is rebuilt.
                setRSSIMaxAvg(dRSSI);

                // Worked example: a value of -72.46 with xbAGCZro false gives "-72.5 dBm" under
                // TENTHS and "-72 dBm" under ONES. With xbAGCZro true the unit is "dB" instead.
                // Any other enum value leaves the tag unchanged.
                switch (SigStrRes)
                {
                    default: break;
                    case ReceiverData.SignalStrengthResolution.TENTHS:
                        {
                            if (xbAGCZro) { xstrRSSITag = dRSSI.ToString("F1") + " dB"; }
                            else { xstrRSSITag = dRSSI.ToString("F1") + " dBm"; }
                            break;
                        }
                    case ReceiverData.SignalStrengthResolution.ONES:
                        {
                            if(xbAGCZro) { xstrRSSITag = dRSSI.ToString("F0") + " dB"; }
                            else { xstrRSSITag = dRSSI.ToString("F0") + " dBm"; }
                            break;
                        }
                }
            }
        }

        private double dAGC1 = 0.0;
        public double xdAGCA
        {
            get { return dAGC1; }
            set
            {
                dAGC1 = value;
                // The tag keeps the reading as received. When intPOLA is 1 the stored value is
                // negated, so the getter, the maximum and the average all work in the flipped
                // sign. For example, 1.2 shows "1.2 V" but is stored as -1.2.
                xstrAGC1Tag = dAGC1.ToString("0.0") + " V";
                if (intPOLA == 1) { dAGC1 *= -1.0; }
                OnPropertyChanged("xdAGCA");
                // Passes the sign-adjusted value. setAGC1MaxAvg flips it back only for its Max and
                // Avg text.
                setAGC1MaxAvg(dAGC1);
            }
        }

        private double dAGC2 = 0.0;
        public double xdAGCB
        {
            get { return dAGC2; }
            set
            {
                dAGC2 = value;
                // Same handling as AGC A, with the sign flip driven by intPOLB.
                xstrAGC2Tag = dAGC2.ToString("0.0") + " V";
                if (intPOLB == 1) { dAGC2 *= -1.0; }
                OnPropertyChanged("xdAGCB");
                setAGC2MaxAvg(dAGC2);
            }
        }

        private bool b320LD = false;
        public bool xb320LD { get { return b320LD; } set { b320LD = value; OnPropertyChanged("xb320LD"); } }

        private string strRLST = "1.1";
        /// <summary>
        /// Adds " kHz" only when the stored text parses as a whole number. "2" reads as "2 kHz",
        /// while the default "1.1" is returned unchanged with no unit.
        /// </summary>
        public string xstrRLST { get
            {
                int num;
                if (int.TryParse(strRLST, out num))
                {
                    return strRLST + " kHz";
                }
                return strRLST;
            } set { strRLST = value; OnPropertyChanged("xstrRLST"); } }

        private bool bCARL = true;
        public bool xbCARL
        {
            get { return bCARL; }
            set
            {
                bCARL = value;
                OnPropertyChanged("xbCARL");
            }
        }

        private string strFreq = "2345.5";
        public string xstrFreq
        {
            get { return strFreq; }
            set
            {
                // Leading zeros are dropped, so "02250.5" becomes "2250.5". The trimmed text
                // drives both the CIF display and the CIF availability check.
                strFreq = value.TrimStart('0');
                OnPropertyChanged("xstrFreq");
                // The frequency passes through the CIF display setter, which converts it there.
                // xbShowCIFFreq is then re-raised because it reads strFreq.
                xstrCIFFreqDisplay = strFreq;
                OnPropertyChanged("xbShowCIFFreq");
            }
        }
                        
        private string strCIFFreqDisplay = "CIF Freq (MHz) = ";
        public string xstrCIFFreqDisplay
        {
            get { return strCIFFreqDisplay; }
            set
            {
                double num;
                // This setter takes a frequency string, not display text. Values above 4399.9 are
                // shown as 5550 minus the value, so 4500 gives "CIF Freq (MHz) = 1050.0" and 5200
                // gives "350.0"; lower values show as given. Unparseable input keeps the old text
                // but still raises the change.
                if (double.TryParse(value, out num))
                {
                    double freq = num > 4399.9 ? 5550 - num : num;
                    strCIFFreqDisplay = "CIF Freq (MHz) = " + freq.ToString("F1");
                }
                OnPropertyChanged("xstrCIFFreqDisplay");
            }
        }

        /// <summary>
        /// A computed value. It is re-raised by the setters of xstrFreq, xbCIFS, xbHasCIF and
        /// xbCBandAvail, which supply its inputs.
        /// </summary>
        public bool xbShowCIFFreq
        {
            get { return (bCIFS && CifAvailableForCommandedBand()); }
        }

        /// <summary>
        /// Checks the commanded frequency in strFreq against the CIF bands. The C-band ranges
        /// 4400-4940 and 5090-5250 need only xbHasCIF. The lower ranges 300-460 and 610-1150 also
        /// need xbCBandCIFOnly to be false. Every case further needs xbCBandAvail or
        /// xbCBandCIFOnly. For example, 4500 with CIF and C band available gives true, and 700 with
        /// xbCBandCIFOnly true gives false. An unparseable frequency gives false.
        /// </summary>
        private bool CifAvailableForCommandedBand()
        {
            double num;
            if (!double.TryParse(strFreq, out num)) return false;
            
            bool CBandOk = xbCBandAvail || xbCBandCIFOnly;

            bool cifOk = ((((4400 <= num) && (num <= 4940)) ||
                         ((5090 <= num) && (num <= 5250)) ||
                         ((((300  <= num) && (num <= 460)) ||
                         ((610  <= num) && (num <= 1150))) && (!xbCBandCIFOnly && xbHasCIF))) && xbHasCIF) && CBandOk;
            return cifOk;
        }

        public bool xstrAutoAFCLock { get; set; } = false;

        /// <summary>
        /// used to decide whether to display the CIF Frequency
        /// </summary>
        private bool bCBandCIFOnly = false;
        /// <summary>
        /// The setter raises no notification, so bindings see the effect only when something else
        /// re-raises xbShowCIFFreq or the frequency list.
        /// </summary>
        public bool xbCBandCIFOnly
        {
            get { return bCBandCIFOnly; }
            set
            {
                bCBandCIFOnly = value;
            }
        }

        /// <summary>
        /// Stays false until a frequency list has been accepted; until then addCBandFreqs does
        /// nothing.
        /// </summary>
        private bool strFreqListUpdated = false;
        private string strFreqList = "1415-1575\n1625-1850\n2185-2485";
        public string xstrFreqList
        {
            get { return strFreqList; }
            set
            {
                string text = value;
                char[] delimiterChars = { ',', ' ', '-', '\n' };

                // Splits on commas, spaces, dashes and newlines, so "1415-1575\n2185-2485" becomes
                // four tokens read as low/high pairs. Adjacent separators yield empty tokens. For
                // example, ", " in "1415-1575, 1625-1850" gives five tokens, an odd count, so the
                // whole list is rejected.
                string[] array = text.Split(delimiterChars);
                
                // A trailing "NOTE CBAND_ONLY" pair marks the receiver as C-band CIF only. The
                // flag is set before validation, so it stays set even if the rest of the list is
                // rejected.
                if (array.Length >= 2 && array[array.Length - 2] == "NOTE" && array[array.Length - 1] == "CBAND_ONLY")
                {
                    xbCBandCIFOnly = true;
                }
                // A list with no "610" anywhere in its text turns on forceNoCIF, which is only
                // ever set true here. Later xbHasCIF assignments then read false. This happens
                // whether or not the list is accepted.
                if (!value.Contains("610")) { forceNoCIF = true; }


                // An odd token count leaves the stored list and xbCBandAvail untouched and raises
                // nothing.
                if (array.Count() % 2 == 0)
                {
                    bool valid = true;
                    string validList = "";
                    for (int i = 0; i <= array.Length - 1; i += 2)
                    {
                        // Skips the marker pair. NOTE is recognised only at an even index, that
                        // is, as the first token of a pair.
                        if (array[i] != "NOTE")
                        {
                            double a, b;
                            if (double.TryParse(array[i], out a))
                            {
                                if (double.TryParse(array[i + 1], out b))
                                {
                                    if (a > b) // data came in high frequency first, do not display to user this way
                                    {
                                        var swap = array[i];
                                        array[i] = array[i+1];
                                        array[i+1] = swap;
                                    }

                                    if (xbCBandCIFOnly && (array[i].Contains("610") && array[i + 1].Contains("1150") || array[i].Contains("300") && array[i + 1].Contains("460")))
                                    { // don't add to the FreqList since this filtered RF range are going to be filtered out, and configured to take the CIF input rather.
                                        continue;
                                    }
                                    else
                                    {
                                        // Each pair is rewritten as "low-high". The index check is
                                        // true for every pair, so each entry gets a trailing
                                        // newline, and TrimEnd removes the last one afterwards.
                                        validList = validList + array[i] + "-" + array[i + 1];
                                        if (i < array.Length - 1)
                                        {
                                            validList = validList + "\n";
                                        }
                                    }


                                }
                                else { valid = false; break; }
                            }
                            else { valid = false; break; }
                        }
                    }
                    if (valid == true)
                    {
                        validList = validList.TrimEnd('\n');
                        // Sorting by lower bound turns "2185-2485\n1415-1575" into
                        // "1415-1575\n2185-2485".
                        validList = SortFreqList(validList);

                        // C band counts as available when any entry contains the text "4400". The
                        // xbCBandAvail setter re-raises xbShowCIFFreq.
                        xbCBandAvail = validList.Contains("4400");    // added in v1.2.2.3 for SLTS-329
                        strFreqList = validList;

                        strFreqListUpdated = true; // used to add freqs (if necessary) in 2 places instead of 3

                        // A C-band CIF-only receiver whose list lacks C band gets the two C-band
                        // ranges appended. xbHasCIF repeats this check, so either order of arrival
                        // ends with the ranges added.
                        if (!xbCBandAvail && xbHasCIF && xbCBandCIFOnly) 
                        { 
                            addCBandFreqs(); 
                        }
                        // Raised only for an accepted list, after any C-band additions, so
                        // bindings see the final text.
                        OnPropertyChanged("xstrFreqList");
                        OnPropertyChanged("xbCBandAvail");
                    }
                }
            }
        }
        private bool bCBandAvail = false;
        /// <summary>
        /// The setter raises xbShowCIFFreq but not its own name; the frequency-list setter raises
        /// xbCBandAvail separately.
        /// </summary>
        public bool xbCBandAvail
        {
            get { return bCBandAvail; }
            set
            {
                bCBandAvail = value;
                OnPropertyChanged("xbShowCIFFreq");
            }
        }

        private int intPLYB = 1;
        /// <summary>
        /// Mode 0 sets xbPLYB true; any other value sets it false, so the default 1 gives false.
        /// </summary>
        public int xintPLYB { get { return intPLYB; } set { intPLYB = value; OnPropertyChanged("xintPLYB"); xbPLYB = (intPLYB == 0); } }

        private bool bPLYB = false;
        public bool xbPLYB { get { return bPLYB; } set { bPLYB = value; OnPropertyChanged("xbPLYB"); xbHasAGCBControlsAndInISPLYB = true; } }

        bool bUseRawSignalStrength = false;
        public bool useRawSignalStrength 
        { 
            get { return bUseRawSignalStrength;} 
            set 
            { 
                bUseRawSignalStrength = value;
                // Reassigns xbACFE and xbAGCZro to their current values only to rerun their label
                // logic with the new raw flag. It raises nothing for itself.
                xbACFE = bACFE;
                xbAGCZro = bAGCZro;
            } 
        }

        private bool bACFE = false;
        public bool xbACFE
        {
            get { return bACFE; }
            set
            {
                bACFE = value;
                OnPropertyChanged("xbACFE");
                // Label precedence: ACFE gives "(Antenna)"; otherwise AGC zero without raw mode
                // gives "(Relative)"; otherwise "(Absolute)". The same rules are repeated in
                // xbAGCZro, so the two must change together.
                if (bACFE)
                {
                    xstrCFLabel = "(Antenna) Signal Strength";
                }
                else
                {
                    if (bAGCZro && !useRawSignalStrength)
                    {
                        xstrCFLabel = "(Relative) Signal Strength";
                    }
                    else
                    {
                        xstrCFLabel = "(Absolute) Signal Strength";
                    }
                }
            }
        }

        private bool bCIFS = false;
        public bool xbCIFS { get { return bCIFS; } set { bCIFS = value; OnPropertyChanged("xbCIFS"); OnPropertyChanged("xbShowCIFFreq"); } }

        private string strCFLabel = "(Absolute) Signal Strength";
        public string xstrCFLabel { get { return strCFLabel; } set { strCFLabel = value; OnPropertyChanged("xstrCFLabel"); } }

        private string strANCF = "0";
        public string xstrANCF { get { return strANCF; } set { strANCF = value; OnPropertyChanged("xstrANCF");} }

        private bool bATTN = true;
        /// <summary>
        /// Keeps xbinvATTN as the opposite of this flag. The inverse is set and notified before
        /// this property's own change.
        /// </summary>
        public bool xbATTN { get { return bATTN; } set { bATTN = value; xbinvATTN = !value; OnPropertyChanged("xbATTN"); } }
        private bool binvATTN = false;
        public bool xbinvATTN { get { return binvATTN; } set { binvATTN = value; OnPropertyChanged("xbinvATTN"); } }

        private bool forceNoCIF = false;
        private bool hasCIF = false;
        public bool xbHasCIF 
        { 
            get { return hasCIF; } 
            set 
            { 
                // The stored value is false whenever forceNoCIF is set. A true assignment after a
                // list without 610 still reads false.
                hasCIF = !forceNoCIF && value; 
                // The same C-band addition check as in the frequency-list setter, so arrival order
                // does not matter.
                if (!xbCBandAvail && xbHasCIF && xbCBandCIFOnly) 
                { 
                    addCBandFreqs(); 
                } 
                OnPropertyChanged("xbHasCIF"); 
                OnPropertyChanged("xbShowCIFFreq");
            } 
        }

        /// <summary>
        /// Orders "low-high" entries by the number before the first dash. An entry whose start does
        /// not parse counts as 0 and sorts first. Equal starts may come out in either order,
        /// because Array.Sort is not stable.
        /// </summary>
        private string SortFreqList(string freqList)
        {
            string[] text = freqList.Split('\n');
            Array.Sort(text, (a, b) =>
            {
                double aVal, bVal;
                double.TryParse(a.Split('-')[0], out aVal);
                double.TryParse(b.Split('-')[0], out bVal);
                return aVal.CompareTo(bVal);
            });
            return string.Join("\n", text);
        }

        private void addCBandFreqs()
        {
            // Appends 4400-4940 and 5090-5250 when no entry contains those start numbers, then
            // re-sorts. For example, "1415-1575" becomes "1415-1575\n4400-4940\n5090-5250". It
            // does nothing before a list has been accepted and raises no notification itself.
            if (strFreqListUpdated)
            {
                if (!xstrFreqList.Contains("4400"))
                {
                    strFreqList = strFreqList + ("\n4400-4940");
                }

                if (!xstrFreqList.Contains("5090"))
                {
                    strFreqList = strFreqList + ("\n5090-5250");
                }
                strFreqList = SortFreqList(strFreqList);
            }
        }

        /// <summary>
        /// The setter reparses the text as an integer, so "0300" is stored as "300". Text such as
        /// "300.5" throws FormatException after the raw text is already stored, and no notification
        /// is raised.
        /// </summary>
        private string strCAMF = "300";
        public string xstrCAMF { get { return strCAMF; } set {strCAMF = value;  strCAMF = Convert.ToInt32(strCAMF).ToString(); OnPropertyChanged("xstrCAMF"); } } // CAMF originally expressed in MHz  // setter changed to remove leading "0"s in v1.3.2.3 to fix SLT-890

        private bool bCAMP = true;
        public bool xbCAMP { get { return bCAMP; } set { bCAMP = value; OnPropertyChanged("xbCAMP");} }

        private bool bAMIP = true;
        public bool xbAMIP { get { return bAMIP; } set { bAMIP = value; OnPropertyChanged("xbAMIP"); } }

        private string strFreezeManual = "AGC Freeze";
        public string xstrFreezeManual { get { return strFreezeManual; } set {strFreezeManual = value;  OnPropertyChanged("xstrFreezeManual"); } }// SLTS-264 for fixed gain mode

        private bool bManual = false;
        public bool xbManual { get { return bManual; } set { bManual = value; OnPropertyChanged("xbManual"); } }// SLTS-264 for fixed gain mode

        private string strAGCMan = "2500";
        public string xstrAGCMan
        {
            get { return strAGCMan; }
            set
            {
                double dVal;
                // ReSharper disable once InvertIf
                if (double.TryParse(value, out dVal))
                {
                    xdAGCMan = dVal;
                    strAGCMan = dVal.ToString("0");
                    OnPropertyChanged("xstrAGCMan");
                }
            }
        }
        private double dAGCMan = 2500.0;
        public double xdAGCMan//Expressed in mV so resolution ranges from 0 - 14000
        {
            get { return dAGCMan; }
            set
            {
                dAGCMan = value;
                OnPropertyChanged("xdAGCMan");
            }
        }

        private int intSLPA = 0;
        /// <summary>
        /// A slope change selects the AGC A meter range through setAGCPB_A.
        /// </summary>
        public int xintSLPA { get { return intSLPA; } set { intSLPA = value; OnPropertyChanged("xintSLPA"); setAGCPB_A(); } }

        private double dAGC1MeterMax = 2.5;
        public double xdAGC1MeterMax
        {
            get { return dAGC1MeterMax; }
            set
            {
                dAGC1MeterMax = value;
                OnPropertyChanged("xdAGC1MeterMax");
            }
        }

        private double dAGC1MeterMin = -0.5;
        public double xdAGC1MeterMin
        {
            get { return dAGC1MeterMin; }
            set
            {
                dAGC1MeterMin = value;
                OnPropertyChanged("xdAGC1MeterMin");
            }
        }

        private int intSLPB = 1;
        public int xintSLPB { get { return intSLPB; } set { intSLPB = value; OnPropertyChanged("xintSLPB"); setAGCPB_B(); } }

        private double dAGC2MeterMax = 2.5;
        public double xdAGC2MeterMax
        {
            get { return dAGC2MeterMax; }
            set
            {
                dAGC2MeterMax = value;
                OnPropertyChanged("xdAGC2MeterMax");
            }
        }

        private double dAGC2MeterMin = -0.5;
        public double xdAGC2MeterMin
        {
            get { return dAGC2MeterMin; }
            set
            {
                dAGC2MeterMin = value;
                OnPropertyChanged("xdAGC2MeterMin");
            }
        }

        private int intAGCT = 1;
        public int xintAGCT { get { return intAGCT; } set { intAGCT = value; OnPropertyChanged("xintAGCT"); } }

        private int intIMPA = 0;
        public int xintIMPA { get { return intIMPA; } set { intIMPA = value; OnPropertyChanged("xintIMPA"); } }

        private int intIMPB = 0;
        public int xintIMPB { get { return intIMPB; } set { intIMPB = value; OnPropertyChanged("xintIMPB"); } }

        private int intPOLA = 0;
        /// <summary>
        /// Polarity 1 negates later AGC A readings. A change here also reapplies the meter range
        /// from intSLPA. Samples already in the maximum and the average keep their old sign.
        /// </summary>
        public int xintPOLA { get { return intPOLA; } set { intPOLA = value; OnPropertyChanged("xintPOLA"); setAGCPB_A(); } }

        private int intPOLB = 0;
        public int xintPOLB { get { return intPOLB; } set { intPOLB = value; OnPropertyChanged("xintPOLB"); setAGCPB_B(); } }

        /// <summary>
        /// Maps intSLPA to the AGC A meter range: 0 gives -0.5 to 2.5, 1 gives -1 to 6, and 2 gives
        /// -1 to 11. Any other value keeps the current range. Bar widths are recomputed only on the
        /// next sample.
        /// </summary>
        private void setAGCPB_A()
        {
            switch (intSLPA)
            {
                default: break;
                case 0:
                    {
                        xdAGC1MeterMax = 2.5; xdAGC1MeterMin = -0.5; break;
                    }
                case 1:
                    {
                        xdAGC1MeterMax = 6.0; xdAGC1MeterMin = -1.0; break;
                    }
                case 2: { xdAGC1MeterMax = 11.0; xdAGC1MeterMin = -1; break; }
            }
        }
        /// <summary>
        /// Same mapping for AGC B, driven by intSLPB.
        /// </summary>
        private void setAGCPB_B()
        {
            switch (intSLPB)
            {
                default: break;
                case 0:
                    {
                        xdAGC2MeterMax = 2.5; xdAGC2MeterMin = -0.5; break;
                    }
                case 1:
                    {
                        xdAGC2MeterMax = 6.0; xdAGC2MeterMin = -1.0; break;
                    }
                case 2: { xdAGC2MeterMax = 11.0; xdAGC2MeterMin = -1; break; }
            }
        }

        private bool bAGCFrz = false;
        public bool xbAGCFrz { get { return bAGCFrz; } set { bAGCFrz = value; OnPropertyChanged("xbAGCFrz"); } }

        private int intAGCF = 0;
        public int xintAGCF { get { return intAGCF; } set { intAGCF = value; OnPropertyChanged("xintAGCF"); OnPropertyChanged("xbIsManualGainMode"); } }// SLTS-264 for fixed gain mode
        /// <summary>
        /// Manual gain mode means intAGCF is 2. The xintAGCF setter raises this derived flag.
        /// </summary>
        public bool xbIsManualGainMode { get { return intAGCF == 2; } }// SLTS-264 for fixed gain mode

        private bool bAGCZro = false;
        public bool xbAGCZro
        {
            // only true when =1
            get { return bAGCZro; }
            set
            {
                bAGCZro = value;
                OnPropertyChanged("xbAGCZro");

                // Mirrors the label rules in xbACFE, using the same precedence.
                if (bACFE)
                {
                    xstrCFLabel = "(Antenna) Signal Strength";
                }
                else
                {
                    if (bAGCZro && !useRawSignalStrength)
                    {
                        xstrCFLabel = "(Relative) Signal Strength";
                    }
                    else
                    {
                        xstrCFLabel = "(Absolute) Signal Strength";
                    }
                }
            }
        }
        private bool bAGCZroB = false;
        public bool xbAGCZroB
        {
            // only true when =1
            // Here for models of Receiver that support the ",B" suffix for FreqPlanner
            get { return bAGCZroB; }
            set
            {
                bAGCZroB = value;
                OnPropertyChanged("xbAGCZroB");
            }
        }

        private bool bAFCStressVisible = true;
        public bool xbAFCStressVisible { get { return bAFCStressVisible; } set { bAFCStressVisible = value; OnPropertyChanged("xbAFCStressVisible"); } }

        private int intAFC = 0;
        public int xintAFC
        {
            get { return intAFC; }
            set
            {
                intAFC = value;
                OnPropertyChanged("xintAFC");
                // Mode 4 shows manual tuning and hides the stress and lock indicators. Mode 5
                // hides manual and stress but shows lock. Every other mode shows lock and, unless
                // the receiver is a TRK1000, the stress control.
                if (intAFC == 4)
                {
                    xbAFCManual = true;
                    xbAFCStressVisible = false;
                    xbAFCLockVis = false;
                }
                else if (intAFC == 5)
                {
                    xbAFCManual = false;
                    xbAFCStressVisible = false;
                    xbAFCLockVis = true;
                }
                else
                {
                    if (!bIsTRK1000)
                    {
                        xbAFCStressVisible = true;
                    }
                    xbAFCManual = false;
                    xbAFCLockVis = true;
                }
            }
        }

        private bool bAFCMAnual = false;
        public bool xbAFCManual { get { return bAFCMAnual; } set { bAFCMAnual = value; OnPropertyChanged("xbAFCManual"); } }

        private bool bAFCVisible = true;
        public bool xbAFCVisible { get { return bAFCVisible; } set { bAFCVisible = value; OnPropertyChanged("xbAFCVisible"); } }

        private bool bAFCLockVis = false;
        public bool xbAFCLockVis { get { return bAFCLockVis; } set { bAFCLockVis = value; OnPropertyChanged("xbAFCLockVis"); } }

        private string strAFCM = "";
        public string xstrAFCM
        {
            get { return strAFCM; }
            set
            {
                strAFCM = value;
                OnPropertyChanged("xstrAFCM");
                // Converts the text to xintAFCM. Non-integer text throws FormatException after
                // strAFCM is already stored and notified.
                xintAFCM = Convert.ToInt32(strAFCM);
            }
        }

        private int intAFCM = 0;
        public int xintAFCM { get { return intAFCM; } set { intAFCM = value; OnPropertyChanged("xintAFCM"); } }

        private bool bDisableAutoIf = false;
        public bool disableAutoIF { get { return bDisableAutoIf; } set { bDisableAutoIf = value; OnPropertyChanged("disableAutoIF"); } }

        private string strAutoIF = "IF BW";
        public string xstrAutoIF
        {
            get { return strAutoIF; }
            set
            {
                strAutoIF = value;
                OnPropertyChanged("xstrAutoIF");
            }
        }

        private List<string> strIFLS = new List<string> { "40MHz", "30MHz", "15MHz", "10MHz", "8MHz", "1.5MHz", "300kHz" };
        public List<string> xstrIFLS
        {
            get { return strIFLS; }
            set
            {
                // Each incoming entry is normalised by ifBwWithHz, then xstrIFBW is reselected
                // with the current intIFBW. The new list must therefore have more than intIFBW
                // entries, or the indexing throws.
                strIFLS = value.Select(ifBwWithHz).ToList();
                OnPropertyChanged("xstrIFLS");
                xstrIFBW = strIFLS[intIFBW];
            }
        }

        /// <summary>
        /// Adds the unit to short tokens: "40M" becomes "40MHz", and "300k" or "300K" becomes
        /// "300kHz". Text already ending in "Hz", or with any other ending, is only trimmed. Null
        /// or empty input is returned as is.
        /// </summary>
        private static string ifBwWithHz(string token)
        {
            if (string.IsNullOrEmpty(token)) return token;
            string t = token.Trim();
            if (t.EndsWith("Hz")) return t;
            if (t.EndsWith("M")) return t.Substring(0, t.Length - 1) + "MHz";
            if (t.EndsWith("K") || t.EndsWith("k")) return t.Substring(0, t.Length - 1) + "kHz";
            return t; 
        }

        private int intIFBW = 5;
        public int xintIFBW
        {
            get { return intIFBW; }
            set
            {
                intIFBW = value;
                OnPropertyChanged("xintIFBW");
                // The index picks the label from strIFLS and must lie inside that list; with the
                // default list, 5 gives "1.5MHz".
                xstrIFBW = strIFLS[intIFBW];
            }
        }

        private string strIFBW = "1.5MHz";
        public string xstrIFBW
        {
            get { return strIFBW; }
            set
            {
                strIFBW = value;
                OnPropertyChanged("xstrIFBW");
            }
        }

        private string strRSSITag = "-100 dBm";
        public string xstrRSSITag
        {
            get { return strRSSITag; }
            set
            {
                strRSSITag = value;
                OnPropertyChanged("xstrRSSITag");
            }
        }
        private string strRSSIMax = "";
        private double dRSSIMax = -130.0;
        public string xstrRSSIMax { get { return strRSSIMax; } set { strRSSIMax = value; OnPropertyChanged("xstrRSSIMax"); } }
        public double xdRSSIMax
        {
            get { return dRSSIMax; }
            set
            {
                dRSSIMax = value;
                // Maps the maximum onto bar widths over the RSSI meter range. With -100 to 10, a
                // maximum of -45 gives 280*55/110+20 = 160 and a status width of 220*55/110+12 =
                // 122. This setter raises nothing under its own name; the width and text setters
                // raise theirs.
                xdblRSSIMaxWidth = (0.28 * 1000.0) * (dRSSIMax - dRSSIMeterMin) / (dRSSIMeterMax - dRSSIMeterMin) + 20;
                xdstatRSSIMax_Width = (0.22 * 1000.0) * (dRSSIMax - dRSSIMeterMin) / (dRSSIMeterMax - dRSSIMeterMin) + 12;
                xstrRSSIMax = "Max: " + dRSSIMax.ToString("0");
            }
        }

        private string strRSSIAvg = "Avg: -100";
        public string xstrRSSIAvg { get { return strRSSIAvg; } set { strRSSIAvg = value; OnPropertyChanged("xstrRSSIAvg"); } }

        private double dRSSIMeterMax = 10.0;
        public double xdRSSIMeterMax { get { return dRSSIMeterMax; } set { dRSSIMeterMax = value; OnPropertyChanged("xdRSSIMeterMax"); } }

        private double dRSSIMeterMin = -100.0;
        public double xdRSSIMeterMin { get { return dRSSIMeterMin; } set { dRSSIMeterMin = value; OnPropertyChanged("xdRSSIMeterMin"); } }

        private double dRSSIAvg_Width = 27.0;
        public double xdRSSIAvgWidth { get { return dRSSIAvg_Width; } set { dRSSIAvg_Width = value; OnPropertyChanged("xdRSSIAvgWidth"); } }

        private double dRSSIMax_Width = 20.0;
        public double xdblRSSIMaxWidth { get { return dRSSIMax_Width; } set { dRSSIMax_Width = value; OnPropertyChanged("xdblRSSIMaxWidth"); } }

        /// <summary>
        /// Holds at most the last 30 clamped RSSI readings for the rolling average.
        /// </summary>
        Queue<double> avgQueue = new Queue<double>();

        private void setRSSIMaxAvg(double dd)
        {
            // Readings below the meter minimum are clamped first, so the maximum and the average
            // both use the clamped value. The maximum only ever rises, from -130 initially, so the
            // first reading sets it.
            if (dd < dRSSIMeterMin) { dd = dRSSIMeterMin; }
            if (dd >= dRSSIMax) { xdRSSIMax = dd; }
            avgQueue.Enqueue(dd);
            if (avgQueue.Count > 30) { avgQueue.Dequeue(); }
            double sum = 0;
            int count = 0;
            foreach (double value in avgQueue)
            {
                sum += value;
                count++;
            }
            // The queue always holds at least the reading just added, so count is never zero. For
            // example, readings of -60 and -70 give "Avg: -65" and, on the -100 to 10 meter, a
            // width of 280*35/110+20 ≈ 109.1.
            double avg = sum / count;
            if (avg < dRSSIMeterMin)
            {
                xdRSSIAvgWidth = 0.0; xdstatRSSIAvg_Width = 0.0;
            }
            else
            {
                xdRSSIAvgWidth = (0.28 * 1000.0) * (avg - dRSSIMeterMin) / (dRSSIMeterMax - dRSSIMeterMin) + 20;
                xdstatRSSIAvg_Width = (0.22 * 1000.0) * (avg - dRSSIMeterMin) / (dRSSIMeterMax - dRSSIMeterMin) + 12;
            }
            xstrRSSIAvg = "Avg: " + avg.ToString("0");
        }

        private string strAGC1 = "0.0 V";
        public string xstrAGC1Tag { get { return strAGC1; } set { strAGC1 = value; OnPropertyChanged("xstrAGC1Tag"); } }

        private string strAGC1Max = "Max: -100";
        public string xstrAGC1Max { get { return strAGC1Max; } set { strAGC1Max = value; OnPropertyChanged("xstrAGC1Max"); } }

        private double dAGC1Max = -100.0;
        public double xdAGC1Max { get { return dAGC1Max; } set { dAGC1Max = value; OnPropertyChanged("xdAGC1Max"); } }

        private double dAGC1Avg = -100.0;
        private string strAGC1Avg = "Avg: -100";
        public string xstrAGC1Avg { get { return strAGC1Avg; } set { strAGC1Avg = value; OnPropertyChanged("xstrAGC1Avg"); } }

        /// <summary>
        /// Holds the last 30 sign-adjusted AGC A samples, which are not clamped.
        /// </summary>
        Queue<double> avgAGC1Queue = new Queue<double>();
        
        private void setAGC1MaxAvg(double dd)
        {         
            // The maximum starts at -100, so the first sample sets it, and afterwards it only
            // rises. The field is written directly, so xdAGC1Max raises no change here.
            if (dd > dAGC1Max)
            {
                dAGC1Max = dd;
                double barSpan = 135 - 1;
                // Below the meter top, the bar scales from 1 to 135 across the meter range: on
                // -0.5 to 2.5, a sample of 1.0 gives 134*1.5/3+1 = 68. At or above the top it is
                // fixed at 135, and Math.Max keeps it from going negative.
                if (dd < dAGC1MeterMax)
                {
                    xdAGC1MaxWidth = Math.Max(0, (barSpan) * (dd - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin) + 1);
                }
                else
                {
                    xdAGC1MaxWidth = barSpan + 1;
                }
                double maxShown = dAGC1Max;
                // The Max text shows the value back in the received sign when polarity 1 negated
                // it.
                if (intPOLA == 1) { maxShown *= -1.0; }
                xstrAGC1Max = "Max: " + maxShown.ToString("0.0");
                // The status width uses its own scale: a sample of 1.0 on -0.5 to 2.5 gives
                // 220*1.5/3+13 = 123.
                xdstatAGC1MaxWidth = (0.22 * 1000.0) * (dd - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin) + 13; // 0.22 
            }

            avgAGC1Queue.Enqueue(dd);
            if (avgAGC1Queue.Count > 30)
            {
                avgAGC1Queue.Dequeue();
            }
            double sum = 0;
            int count = 0;
            foreach (double value in avgAGC1Queue)
            {
                sum += value;
                count++;
            }
            dAGC1Avg = sum / count;


            // An average below the meter minimum zeroes both widths. Otherwise the bar runs from
            // 1, so an average of 0.4 on -0.5 to 2.5 gives 134*0.9/3+1 = 41.2.
            if (dAGC1Avg < dAGC1MeterMin)
            {
                xdAGC1AvgWidth = 0.0; xdstatAGC1AvgWidth = 0.0;
            }
            else
            {
                double barSpan = 134;
                xdAGC1AvgWidth = Math.Max(0.0, barSpan * (dAGC1Avg - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin) + 1);
                xdstatAGC1AvgWidth = (0.22 * 1000.0) * (dAGC1Avg - dAGC1MeterMin) / (dAGC1MeterMax - dAGC1MeterMin) + 12; // 0.22 
            }
            // dAGC1Avg is flipped after the widths are set, so the widths use the stored sign and
            // the text uses the received sign.
            if (intPOLA == 1) { dAGC1Avg *= -1.0; }
            xstrAGC1Avg = "Avg: " + dAGC1Avg.ToString("0.0");
        }

        private double dAGC1Max_Width = 20.0;
        public double xdAGC1MaxWidth { get { return dAGC1Max_Width; } set { dAGC1Max_Width = value; OnPropertyChanged("xdAGC1MaxWidth"); } }

        private double dAGC1Avg_Width = 27.0;
        public double xdAGC1AvgWidth { get { return dAGC1Avg_Width; } set { dAGC1Avg_Width = value; OnPropertyChanged("xdAGC1AvgWidth"); } }

        private string strAGC2 = "0.0 V";
        public string xstrAGC2Tag { get { return strAGC2; } set { strAGC2 = value; OnPropertyChanged("xstrAGC2Tag"); } }

        private double dAGC2Max = -100.0;
        public double xdAGC2Max { get { return dAGC2Max; } set { dAGC2Max = value; OnPropertyChanged("xdAGC2Max"); } }

        private string strAGC2Max = "Max: -100";
        public string xstrAGC2Max { get { return strAGC2Max; } set { strAGC2Max = value; OnPropertyChanged("xstrAGC2Max"); } }

        private string strAGC2Avg = "Avg: -100";
        public string xstrAGC2Avg { get { return strAGC2Avg; } set { strAGC2Avg = value; OnPropertyChanged("xstrAGC2Avg"); } }

        private double dAGC2Avg = -100.0;
        Queue<double> avgAGC2Queue = new Queue<double>();
        /// <summary>
        /// Same rolling maximum and average as AGC A, using intPOLB and the AGC B meter range, but
        /// with no status widths. Here the max bar follows the formula at any level: on -0.5 to
        /// 2.5, a sample of 3.0 gives 134*3.5/3+1 ≈ 157.3.
        /// </summary>
        private void setAGC2MaxAvg(double dd)
        {
            if (dd > dAGC2Max)
            {
                dAGC2Max = dd;
                xdAGC2MaxWidth = Math.Max(0, 134 * (dd - dAGC2MeterMin) / (dAGC2MeterMax - dAGC2MeterMin) + 1);
                double maxShown = dAGC2Max;
                if (intPOLB == 1) { maxShown *= -1.0; }
                xstrAGC2Max = "Max: " + maxShown.ToString("0.0");
            }
            avgAGC2Queue.Enqueue(dd);
            if (avgAGC2Queue.Count > 30)
            {
                avgAGC2Queue.Dequeue();
            }
            double sum = 0;
            int count = 0;
            foreach (double value in avgAGC2Queue)
            {
                sum += value;
                count++;
            }
            dAGC2Avg = sum / count;
            if (dAGC2Avg < dAGC2MeterMin) 
            { 
                xdAGC2AvgWidth = 0.0; 
            }
            else
            {
                xdAGC2AvgWidth = 134 * (dAGC2Avg - dAGC2MeterMin) / (dAGC2MeterMax - dAGC2MeterMin) + 1;
            }
            if (intPOLB == 1) { dAGC2Avg *= -1.0; }
            xstrAGC2Avg = "Avg: " + dAGC2Avg.ToString("0.0");
        }

        private double dAGC2Max_Width = 20.0;
        public double xdAGC2MaxWidth { get { return dAGC2Max_Width; } set { dAGC2Max_Width = value; OnPropertyChanged("xdAGC2MaxWidth"); } }

        private double dAGC2Avg_Width = 27.0;
        public double xdAGC2AvgWidth { get { return dAGC2Avg_Width; } set { dAGC2Avg_Width = value; OnPropertyChanged("xdAGC2AvgWidth"); } }

        private double dstatRSSIAvg_Width = 0.0;
        public double xdstatRSSIAvg_Width
        {
            get { return dstatRSSIAvg_Width; }
            set
            {
                // A negative width is stored as its absolute value, so -48 is kept as 48.
                value = Math.Abs(value);
                dstatRSSIAvg_Width = value;
                OnPropertyChanged("xdstatRSSIAvg_Width");
            }
        }

        private double dstatRSSIMax_Width = 0.0;
        public double xdstatRSSIMax_Width
        {
            get { return dstatRSSIMax_Width; }
            set
            {
                value = Math.Abs(value);
                dstatRSSIMax_Width = value;
                OnPropertyChanged("xdstatRSSIMax_Width");
            }
        }

        private double dstatAGC1MaxWidth = 0.0;
        public double xdstatAGC1MaxWidth
        {
            get { return dstatAGC1MaxWidth; }
            set
            {
                dstatAGC1MaxWidth = value;
                OnPropertyChanged("xdstatAGC1MaxWidth");
            }
        }

        private double dstatAGC1AvgWidth = 0.0;
        public double xdstatAGC1AvgWidth
        {
            get { return dstatAGC1AvgWidth; }
            set
            {
                dstatAGC1AvgWidth = value;
                OnPropertyChanged("xdstatAGC1AvgWidth");
            }
        }

        private int intCINP = 2;
        public int xintCINP { get { return intCINP; } set { intCINP = value; OnPropertyChanged("xintCINP"); } }

        private bool bAttenuator = false;
        public bool xbAttenuator { get { return bAttenuator; } set { bAttenuator = value; OnPropertyChanged("xbAttenuator"); } }
        private bool bisRC300 = false;
        public bool xbisRC300 { get { return bisRC300; } set { bisRC300 = value; OnPropertyChanged("xbisRC300"); } }
        private bool bisRC100 = false;
        public bool xbisRC100 { get { return bisRC100; } set { bisRC100 = value; OnPropertyChanged("xbisRC100"); } }

        // Create the OnPropertyChanged method to raise the event
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local makes the null check and the call use the same
            // subscriber list, even if a handler unsubscribes in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
