/*
 * Holds one channel's demodulator state as change-notifying properties that a WPF view binds to,
 * and turns raw receiver values into display strings and show/hide flags. Most setters store a
 * value, raise PropertyChanged, then push derived values through other setters, so one assignment
 * can cascade: setting the demod mode picks its name, sets a dozen visibility flags and rebuilds
 * the FIR bandwidth list from the DDC frequency. Firmware version strings, the selected mode and
 * the hardware capability word feed computed availability flags, and the setters of those inputs
 * re-announce them. Eb/No and bit error probability are derived on demand from the MSE reading,
 * and a background worker clears the waiting flag after a timeout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace SLTS
{
    public class DemodData : INotifyPropertyChanged
    {
        /// <summary>
        /// Minimum SOQPSK/LDPC FPGA build at which framer_Avail reports the framer; compared
        /// against currentFpgaBuildVersion only while that mode is selected.
        /// </summary>
        private const int LDPC_FRAMER_AVAIL_VER = 820;
        /// <summary>
        /// Same kind of gate for external bit sync in SOQPSK/LDPC mode, checked by extBitSync_Avail
        /// against the build chosen for the current LDPC rate.
        /// </summary>
        private const int LDPC_EXT_BIT_SYNC_AVAIL_VER = 99999;
        /// <summary>
        /// Timeout worker created by xbWaiting; a new one replaces it each time waiting starts.
        /// </summary>
        BackgroundWorker bw = null;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Numeric values match the keys of DemodDict and the integers stored in xintDemodMode.
        /// Values 0 to 15 run in order, 16 is skipped because NTSC_Video is pinned to 17, and the
        /// rest follow up to RC_OQPSK at 22.
        /// </summary>
        public enum DEMOD_MODES
        {
            PCM_FM, TRELLIS_FM, PM, BPSK, QPSK, UQPSK, AQPSK, AUQPSK, SOQPSK, MULTI_H_CPM, OQPSK, SOQPSK_STC, 
            AM, FM, SOQPSK_LDPC, STC_LDPC, NTSC_Video = 17, PM_PSK, FM_FM, Trellis_SOQPSK,WBPCM_FM,RC_OQPSK
        }

        /// <summary>
        /// Display names keyed by the mode number as a string. xintDemodMode looks up
        /// intDemodMode.ToString() here, so every mode value it receives must have a key from "0"
        /// to "22", or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> DemodDict = new Dictionary<string,string>()
            {{"0","PCM-FM"},{"1","TRELLIS FM"},{"2","PM"},{"3","BPSK"},{"4","QPSK"},{"5","UQPSK"},{"6","AQPSK"},
            {"7","AUQPSK"},{"8","SOQPSK"},{"9","MULTI-H CPM"},{"10","OQPSK"},{"11","SOQPSK-STC"},{"12","AM"},
            {"13","FM"},{"14","SOQPSK/LDPC"},{"15","STC/LDPC"},{"16",""},{"17","NTSC-Video"},{"18","PM/PSK"},
            {"19","FM/FM"},{"20","Trellis SOQPSK"},{"21","WBPCM FM"},{"22","RC-OQPSK"}};
      
        #region Temperature thresholds
        /// <summary>
        /// Static, so these limits are shared by every channel instance; changing one changes it
        /// for all channels at once.
        /// </summary>
        static public double HighTempThreshold { get; set; } = 75;
        static public double CriticalTempThreshold { get; set; } = 85;
        #endregion

        #region Private backing variables
        /// <summary>
        /// Fills each of the 32 rows of the two eye buffers with an 8-element array, so display
        /// code can index xEyeDataI[row][col] straight after construction.
        /// </summary>
        public DemodData(string chan = "")
        {
            this.Chan = chan;
            for (int i = 0; i < 32; i++)
            {
                this.EyeDataI[i] = new double[8];
                this.EyeDataQ[i] = new double[8];
            }
        }
        public string Chan { get; set; }

        /// <summary>
        /// Read by the NTSC_Video case of xintDemodMode. When set, that mode hides the scope and
        /// rate A outright and resets the video FIR choice.
        /// </summary>
        public bool isRC300 = false;

        int intCard = 0;
        public int xintCard
        {
            get { return intCard; }
            set
            {
                intCard = value;
            }
        }

        bool bBAVL = false;
        public bool xbBAVL
        {
            get { return bBAVL; }
            set
            {
                bBAVL = value;
                OnPropertyChanged("bBAVL");
            }
        }

        bool bIsFP9310 = false;
        public bool xbIsFP9310
        {
            get { return bIsFP9310; }
            set
            {
                bIsFP9310 = value;
                OnPropertyChanged("xbIsFP9310");
            }
        }

        bool bIsPCR616F = false;
        bool bInvPCR616F = true;
        /// <summary>
        /// Setting this flag also drives three other display flags: the demod lock indicator takes
        /// the new value, while the inverse flag and the rate A flag take its negation.
        /// </summary>
        public bool xbIsPCR616F
        {
            get { return !bIsPCR616F; }
            set
            {
                bIsPCR616F = value;
                xbDemodLockInd = value;
                xbInvPCR616F = !value;
                xbRateA = !value;
                OnPropertyChanged("xbIsPCR616F");
            }
        }

        public bool xbInvPCR616F
        {
            get { return !bInvPCR616F; }
            set
            {
                bInvPCR616F = value;
                OnPropertyChanged("xbInvPCR616F");
            }
        }

        bool ColumnA = false;
        public bool xbColumnA
        {
            get { return ColumnA; }
            set
            {
                ColumnA = value;
                OnPropertyChanged("xbColumnA");
            }
        }

        bool bRateA = false;
        public bool xbRateA
        {
            get { return bRateA; }
            set
            {
                bRateA = value;
                OnPropertyChanged("xbRateA");
            }
        }

        bool bDemodLockInd = true;
        public bool xbDemodLockInd
        {
            get { return bDemodLockInd; }
            set
            {
                bDemodLockInd = value;
                OnPropertyChanged("xbDemodLockInd");
            }
        }

        bool bIsR6070 = false;
        /// <summary>
        /// The setter stores the flag first because the gain helpers and update_IF_FIR it then
        /// calls all read bIsR6070 to pick their behaviour.
        /// </summary>
        public bool xbIsR6070
        {
            get { return bIsR6070; }
            set
            {
                bIsR6070 = value;
                OnPropertyChanged("xbIsR6070");
                // When true, the expanded 15-entry FIR list is forced on; setting false leaves
                // xbIsExpandedFIR as it was.
                if (bIsR6070) {
                    xbIsExpandedFIR = true;
                }

                // This is required for correct Analog B Gain calculation.
                setAnalogBGain(intVGN2);
                setAnalogAGain(intVGN1);
                // Rebuilds the FIR bandwidth list, because update_IF_FIR picks the 15-entry table
                // whenever this flag is set.
                update_IF_FIR();
            }
        }

        bool bIsExpandedFIR = false;
        /// <summary>
        /// Selects the 15-entry table in update_IF_FIR. When false, the computed Auto value in
        /// xlstFIRArray is halved, and xstrVFBW shows the analog bandwidth text instead of the
        /// video FIR text on cards that are neither R6070 nor PCR616F.
        /// </summary>
        public bool xbIsExpandedFIR
        {
            get { return bIsExpandedFIR; }
            set
            {
                bIsExpandedFIR = value;
                OnPropertyChanged("xbIsExpandedFIR");
            }
        }

        bool bScopeAvailable = true;
        public bool xbScopeAvailable
        {
            get { return bScopeAvailable; }
            set
            {
                bScopeAvailable = value;
                OnPropertyChanged("xbScopeAvailable");
            }
        }

        bool bScope = true;
        public bool xbScope
        {
            get { return bScope; }
            set
            {
                bScope = value;
                OnPropertyChanged("xbScope");
            }
        }
        bool bSpecAn = true;
        public bool xbSpecAn
        {
            get { return bSpecAn; }
            set { bSpecAn = value; }
        }

        int intVFBW = 0;
        /// <summary>
        /// Stores the video FIR index and copies the matching entry of lstVFLS into the displayed
        /// text. The index must lie within lstVFLS, or the list indexer throws.
        /// </summary>
        public int xintVFBW
        {
            get { return intVFBW; }
            set
            {
                intVFBW = value;
                xstrVFBW = this.lstVFLS[intVFBW];
                OnPropertyChanged("xintVFBW");
            }
        }

        string strVFBW;
        /// <summary>
        /// Display text for the video bandwidth, chosen by card type. An R6070 always shows the
        /// video FIR value, and a PCR616F shows what xintVFBW or xlstVFLS stored. Other cards show
        /// the video FIR value only with the expanded FIR list, and otherwise the analog bandwidth
        /// text from xdVBWA.
        /// </summary>
        public string xstrVFBW
        {
            get
            {
                if (bIsR6070)
                    return strVFIRValue;
                else
                    if (bIsPCR616F)
                    return strVFBW;
                else
                    return (bIsExpandedFIR) ? strVFIRValue : strAnalogBWA;
            }
            set
            {
                strVFBW = value;
                OnPropertyChanged("xstrVFBW");
            }
        }

        bool bHasIFSwitch = false;
        public bool xbHasIFSwitch
        {
            get { return bHasIFSwitch; }
            set
            {
                bHasIFSwitch = value;
                OnPropertyChanged("xbHasIFSwitch");
            }
        }

        bool bNextGen = false;
        public bool xbNextGen
        {
            get { return bNextGen; }
            set { bNextGen = value; }
        }
        bool bLock = false;
        public bool xbLock
        {
            get
            {
                return bLock;
            }
            set
            {
                bLock = value;
                OnPropertyChanged("xbLock");
            }
        }

        bool bISLDPC = false;
        public bool xbISLDPC
        {
            get
            {
                return bISLDPC;
            }
            set
            {
                bISLDPC = value;
                OnPropertyChanged("xbISLDPC");
            }
        }

        bool bBSLock = true;
        public bool xbBSLock
        {
            get
            {
                return bBSLock;
            }
            set
            {
                bBSLock = value;
                OnPropertyChanged("xbBSLock");
            }
        }

        bool bFECLock = false;
        public bool xbFECLock
        {
            get
            {
                return bFECLock;
            }
            set
            {
                bFECLock = value;
                OnPropertyChanged("xbFECLock");
            }
        }

        bool bFECLockInd = false;
        public bool xbFECLockInd
        {
            get
            {
                return bFECLockInd;
            }
            set
            {
                bFECLockInd = value;
                OnPropertyChanged("xbFECLockInd");
            }
        }
        string strFOFF = "0.0 KHz";
        /// <summary>
        /// Takes a frequency offset in kHz, scales it to Hz and reformats it with a unit. "1500"
        /// becomes 1,500,000 Hz and shows "1.5 M", "-2.4" becomes -2400 Hz and shows "-2 k", and
        /// "0.25" shows "250 Hz". Text that does not parse is shown unchanged.
        /// </summary>
        public string xstrFOFF
        {
            get { return strFOFF; }
            set
            {
                double dd;
                bool re = double.TryParse(value, out dd);
                // When parsing fails dd is 0, so scaling before the check has no effect; the
                // scaled value is used only on the success branch.
                dd *= 1000;
                if (re)
                {
                    if (Math.Abs(dd) >= 1000000)
                    {
                        dd /= 1000000;
                        strFOFF = dd.ToString("0.0#") + " M";
                    }
                    else if (Math.Abs(dd) >= 1000)
                    {
                        dd /= 1000;
                        strFOFF = dd.ToString("0") + " k";
                    }
                    else
                        strFOFF = dd.ToString("0") + " Hz";
                }
                else
                    strFOFF = value;
                OnPropertyChanged("xstrFOFF");
            }
        }
        string strVLV1 = "0.00 V";
        double dVLV1 = 0;

        /// <summary>
        /// Write-only entry point. The value is kept and shown as text with two decimals and a volt
        /// suffix, so 3.3 gives "3.30 V".
        /// </summary>
        public double xdVLV1
        {
            set
            {
                this.dVLV1 = value;
                OnPropertyChanged("xdVLV1");
                xstrVLV1 = dVLV1.ToString("0.00") + " V";
            }
        }

        public string xstrVLV1
        {
            get { return strVLV1; }
            set
            {
                strVLV1 = value;
                OnPropertyChanged("xstrVLV1");
            }
        }

        double dFpgaTemp = 0;
        /// <summary>
        /// Raw FPGA temperature. Every write refreshes the one-decimal Celsius text, so 71.26 gives
        /// "71.3 C".
        /// </summary>
        public double xdFpgaTemp
        {
            get { return dFpgaTemp; }
            set
            {
                dFpgaTemp = value;
                OnPropertyChanged("xdFpgaTemp");
                xstrFpgaTemp = dFpgaTemp.ToString("0.0") + " C";
            }
        }

        string strFpgaTemp = "0.0 C";
        public string xstrFpgaTemp
        {
            get { return strFpgaTemp; }
            set
            {
                strFpgaTemp = value;
                OnPropertyChanged("xstrFpgaTemp");
            }
        }

        int fpgaTempWarnState = 0;
        /// <summary>
        /// Warning level supplied by the caller; it is only stored and announced here.
        /// </summary>
        public int FpgaTempWarnState
        {
            get { return fpgaTempWarnState; }
            set
            {
                fpgaTempWarnState = value;
                OnPropertyChanged("FpgaTempWarnState");
            }
        }

        string strPDEV = "0.0 Hz";
        /// <summary>
        /// Peak deviation text in Hz. Values from 1,000,000 become MHz with two decimals ("2500000"
        /// gives "2.50 MHz"), and values from 100,000 become whole kHz ("150000" gives "150 kHz").
        /// Smaller numbers keep the caller's original text plus " Hz", so "50000" shows "50000 Hz".
        /// Unparseable text is shown as given.
        /// </summary>
        public string xstrPDEV
        {
            get { return strPDEV; }
            set
            {
                double dd;
                if (double.TryParse(value, out dd))
                {
                    if (dd >= 1000000)
                    {
                        dd /= 1000000;
                        strPDEV = dd.ToString("0.00") + " MHz";
                    }
                    else if (dd >= 100000)
                    {
                        dd /= 1000;
                        strPDEV = dd.ToString("0") + " kHz";
                    }
                    else
                        strPDEV = value + " Hz";
                }
                else
                    strPDEV = value;
                OnPropertyChanged("xstrPDEV");
            }
        }

        double[][] SDIDataI = new double[32][];
        public double[][] xSDIDataI
        {
            get { return this.SDIDataI; }
            set
            {
                this.SDIDataI = value;
                OnPropertyChanged("xSDIDataI");
            }
        }

        double[] SDIDataQ;
        public double[] xSDIDataQ
        {
            get { return this.SDIDataQ; }
            set
            {
                this.SDIDataQ = value;
                OnPropertyChanged("xSDIDataQ");
            }
        }

        double[][] EyeDataI = new double[32][];
        /// <summary>
        /// These setters raise no change notification, so replacing an eye buffer does not by
        /// itself refresh bound views.
        /// </summary>
        public double[][] xEyeDataI
        {
            get { return this.EyeDataI; }
            set { this.EyeDataI = value; }
        }

        double[][] EyeDataQ = new double[32][];
        public double[][] xEyeDataQ
        {
            get { return this.EyeDataQ; }
            set { this.EyeDataQ = value; }
        }

        string strDemodMode = "SOQPSK";
        /// <summary>
        /// Number and name both start at SOQPSK, so they agree before any mode is received.
        /// </summary>
        int intDemodMode = (int)DEMOD_MODES.SOQPSK;

        /// <summary>
        /// True for the two space-time-coded modes. xintDemodMode raises a change for this name
        /// because the value depends only on the mode.
        /// </summary>
        public bool IsInSTC
        {
            get { return (this.intDemodMode == (int)DEMOD_MODES.SOQPSK_STC || this.intDemodMode == (int)DEMOD_MODES.STC_LDPC); }
        }
        /// <summary>
        /// Mode numbers 4 to 11, which in enum order are QPSK through SOQPSK_STC and include
        /// MULTI_H_CPM at 9.
        /// </summary>
        public bool isQPSK
        {
            get
            {
                return (this.xintDemodMode == 4 || this.xintDemodMode == 5 || this.xintDemodMode == 6 || this.xintDemodMode == 7 || this.xintDemodMode == 8 || this.xintDemodMode == 9 || this.xintDemodMode == 10 || this.xintDemodMode == 11);
            }
        }
        /// <summary>
        /// Setting the name also derives the LDPC flag. Only the exact text "SOQPSK/LDPC" sets
        /// xbISLDPC, so "STC/LDPC" leaves it false.
        /// </summary>
        public string xstrDemodMode
        {
            get { return strDemodMode; }
            set
            {
                this.strDemodMode = value;
                OnPropertyChanged("xstrDemodMode");
                if (this.strDemodMode == "SOQPSK/LDPC")
                {
                    xbISLDPC = true;
                }
                else
                {
                    xbISLDPC = false;
                }

            }
        }

        /// <summary>
        /// Central mode switch. After storing the number it announces the mode-dependent computed
        /// properties, sets the display name from DemodDict, sets the visibility flags for the
        /// chosen mode and rebuilds the FIR list. AM, STC_LDPC and 16 have no case, so for them
        /// every visibility flag keeps what the previous mode left.
        /// </summary>
        public int xintDemodMode
        {
            get { return this.intDemodMode; }
            set
            {
                intDemodMode = value;
                OnPropertyChanged("xintDemodMode");
                OnPropertyChanged("IsInSTC");
                OnPropertyChanged("EBNO_AVAIL");

                // Throws before any flag changes if the number has no DemodDict entry.
                xstrDemodMode = DemodDict[intDemodMode.ToString()];

                switch (intDemodMode)
                {
                    case (int)DEMOD_MODES.PCM_FM:
                        // PCM-FM resets the video FIR selection to the first entry; through
                        // xintVFIRCoefficient this also refreshes the video FIR text.
                        xintVFIRCoefficient = 0;
                        xbSDIvis = true;
                        xbDemodLockInd = false;
                        xbLoopBWVis = true;
                        // With FM auto-sweep on, the manual sweep controls stay hidden.
                        // xbFMautoSweep applies the same rule when the sweep flag itself changes.
                        if (bFMautoSweep)
                            xbFMswpVisible = false;
                        else
                            xbFMswpVisible = true;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = false;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        // The scope is switched on only when the hardware reports it available;
                        // otherwise xbScope keeps its previous value.
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.TRELLIS_FM:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = false;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.PM:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.BPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbFMswpVisible = false;
                        xbLoopBWVis = true;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.QPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = true;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.UQPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = true;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.AQPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.AUQPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.SOQPSK:
                    case (int)DEMOD_MODES.Trellis_SOQPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    // Multi-h CPM hides the SDI bar and all loop bandwidth controls. xstrDSDM also
                    // refuses the SDI display in this mode.
                    case (int)DEMOD_MODES.MULTI_H_CPM:
                        xbSDIvis = false;
                        xbDemodLockInd = true;
                        xbLoopBWVis = false;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbCLoopBWVis = false;
                        xbCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.OQPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = true;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.SOQPSK_STC:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = false;
                        xbFMswpVisible = false;
                        // SOQPSK-STC is the one case that shows the LDPC controls; SOQPSK_LDPC
                        // itself hides them.
                        xbLDPCVis = true;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = false;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;

                        xbIQOrderVis = false;
                        break;
                    // FM shows the manual sweep controls without consulting bFMautoSweep. It sets
                    // neither subcarrier loop flag, so those two keep what the previous mode left.
                    case (int)DEMOD_MODES.FM:
                        xbSDIvis = true;
                        xbDemodLockInd = false;
                        xbLoopBWVis = false;
                        xbFMswpVisible = true;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.SOQPSK_LDPC:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.NTSC_Video:
                        // NTSC video has two layouts. On an RC300 it hides the loop bandwidth,
                        // rate A and the scope, and resets the video FIR choice. On other cards it
                        // keeps the loop bandwidth and rate A and turns the scope on only if it is
                        // available.
                        if (isRC300)
                        {
                            xbSDIvis = true;
                            xbDemodLockInd = false;
                            xbLoopBWVis = false;
                            if (bFMautoSweep)
                                xbFMswpVisible = false;
                            else
                                xbFMswpVisible = true;
                            xbLDPCVis = false;
                            xbDeEmphVis = true;
                            xbIQIntVis = false;
                            xbCLoopBWVis = false;
                            xbScBsLoopBWVis = false;
                            xbScCLoopBWVis = false;
                            xbColumnA = true;
                            xbRateA = false;
                            xbScope = false;
                            xintVFIRCoefficient = 0;
                            xbIQOrderVis = false;
                        }
                        else
                        {
                            xbSDIvis = true;
                            xbDemodLockInd = false;
                            xbLoopBWVis = true;
                            if (bFMautoSweep)
                                xbFMswpVisible = false;
                            else
                                xbFMswpVisible = true;
                            xbLDPCVis = false;
                            xbDeEmphVis = true;
                            xbIQIntVis = false;
                            xbCLoopBWVis = false;
                            xbScBsLoopBWVis = false;
                            xbScCLoopBWVis = false;
                            xbColumnA = true;
                            xbRateA = true;
                            if (xbScopeAvailable)
                                xbScope = true;
                            xbIQOrderVis = false;

                        }
                        break;
                    // PM/PSK shows both subcarrier loop bandwidth controls and forces the scope on
                    // without consulting xbScopeAvailable.
                    case (int)DEMOD_MODES.PM_PSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = true;
                        xbScCLoopBWVis = true;
                        xbColumnA = true;
                        xbRateA = true;
                        xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    // FM/FM shows only the subcarrier bit-sync loop bandwidth, resets the video
                    // FIR choice and forces the scope on.
                    case (int)DEMOD_MODES.FM_FM:
                        xintVFIRCoefficient = 0;
                        xbSDIvis = true;
                        xbDemodLockInd = false;
                        xbLoopBWVis = true;
                        if (bFMautoSweep)
                            xbFMswpVisible = false;
                        else
                            xbFMswpVisible = true;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = false;
                        xbScBsLoopBWVis = true;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    case (int)DEMOD_MODES.WBPCM_FM:
                        xintVFIRCoefficient = 0;
                        xbSDIvis = true;
                        xbDemodLockInd = false;
                        xbLoopBWVis = true;
                        // Wideband PCM-FM has its own sweep flag pair, so its visibility follows
                        // xbWBFMautoSweep rather than the FM flag.
                        if (bWBFMautoSweep)
                            xbWBFMswpVisible = false;
                        else
                            xbWBFMswpVisible = true;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = false;
                        xbCLoopBWVis = false;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = false;
                        break;
                    // RC-OQPSK is the only mode that shows the I/Q order control.
                    case (int)DEMOD_MODES.RC_OQPSK:
                        xbSDIvis = true;
                        xbDemodLockInd = true;
                        xbLoopBWVis = true;
                        xbFMswpVisible = false;
                        xbLDPCVis = false;
                        xbDeEmphVis = true;
                        xbIQIntVis = true;
                        xbCLoopBWVis = true;
                        xbScBsLoopBWVis = false;
                        xbScCLoopBWVis = false;
                        xbColumnA = true;
                        xbRateA = true;
                        if (xbScopeAvailable)
                            xbScope = true;
                        xbIQOrderVis = true;
                        break;
                }

                // The FIR list is rebuilt only after the new mode is stored, because the
                // xlstFIRArray setter reads intDemodMode to decide how to pick the displayed
                // value.
                if (intDemodMode != (int)DEMOD_MODES.PM_PSK || intDemodMode != (int)DEMOD_MODES.FM_FM)
                {
                    update_IF_FIR();
                }
            }
        }

        bool bLoopBWVis = false;
        public bool xbLoopBWVis
        {
            get { return bLoopBWVis; }
            set
            {
                bLoopBWVis = value;
                OnPropertyChanged("xbLoopBWVis");
            }
        }

        bool bCLoopBWVis = false;
        public bool xbCLoopBWVis
        {
            get { return bCLoopBWVis; }
            set
            {
                bCLoopBWVis = value;
                OnPropertyChanged("xbCLoopBWVis");
            }
        }


        int intInput = 0;
        public int xintInput
        {
            get { return intInput; }
            set { intInput = value; OnPropertyChanged("xintInput"); }
        }

        /// <summary>
        /// Maps this channel's selected input to a receiver channel number. Channels "1" and "2"
        /// map input 0 or 1 to 1 or 2, and channels "4" and "5" map them to 3 or 4. Any other
        /// channel, or an input index of 2 and up, returns -1.
        /// </summary>
        public int MapInputIDToReceiverChannel
        {
            get
            { 
                if (this.Chan == "1" || this.Chan == "2")
                {
                    if (this.xintInput < 2)
                    {
                        return this.xintInput + 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (this.Chan == "4" || this.Chan == "5")
                {
                    if (this.xintInput < 2)
                    {
                        return this.xintInput + 3;
                     }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
        }

        string strInput = "0";

        /// <summary>
        /// Write-only. Takes the input label as reported and converts it to an index through
        /// setInput.
        /// </summary>
        public string xstrInput
        {
            set
            {
                strInput = value;
                setInput(strInput);
            }
        }

        /// <summary>
        /// Labels "1", "2" and "3" become 0 to 2, and "A", "B" and "C" become 3 to 5. Any other
        /// label leaves xintInput unchanged and raises nothing.
        /// </summary>
        private void setInput(string str)
        {

            switch (str)
            {
                case "1":
                    xintInput = 0;
                    break;
                case "2":
                    xintInput = 1;
                    break;
                case "3":
                    xintInput = 2;
                    break;
                case "A":
                    xintInput = 3;
                    break;
                case "B":
                    xintInput = 4;
                    break;
                case "C":
                    xintInput = 5;
                    break;
            }
          
        }

        int intOutputMode = 0;
        /// <summary>
        /// Output mode 3 is the only one that enables the custom settings flag, and every write
        /// recomputes that flag.
        /// </summary>
        public int xintOutputMode
        {
            get { return intOutputMode; }
            set
            {
                intOutputMode = value;
                OnPropertyChanged("xintOutputMode");

                if (intOutputMode == 3)
                    xbCustom = true;
                else
                    xbCustom = false;
            }
        }

        bool bCustom = false;
        public bool xbCustom
        {
            get { return bCustom; }
            set
            {
                bCustom = value;
                OnPropertyChanged("xbCustom");
            }
        }

        bool bBSDR = false;
        public bool xbBSDR
        {
            get { return bBSDR; }
            set
            {
                bBSDR = value;
                OnPropertyChanged("xbBSDR");
            }
        }

        bool bALBW = false;
        /// <summary>
        /// Each write also stores the negation in xbinvALBW. xbASRG and xbASRT keep their inverse
        /// flags in step the same way.
        /// </summary>
        public bool xbALBW
        {
            get { return bALBW; }
            set
            {
                bALBW = value;
                xbinvALBW = !value;
                OnPropertyChanged("xbALBW");
            }
        }

        bool binvALBW = false;
        public bool xbinvALBW
        {
            get { return binvALBW; }
            set
            {
                binvALBW = value;
                OnPropertyChanged("xbinvALBW");
            }
        }

        bool bASRG = false;
        public bool xbASRG
        {
            get { return bASRG; }
            set
            {
                bASRG = value;
                xbinvASRG = !value;
                OnPropertyChanged("xbASRG");
            }
        }

        bool binvASRG = false;
        public bool xbinvASRG
        {
            get { return binvASRG; }
            set
            {
                binvASRG = value;
                OnPropertyChanged("xbinvASRG");
            }
        }

        bool bASRT = false;
        public bool xbASRT
        {
            get { return bASRT; }
            set
            {
                bASRT = value;
                OnPropertyChanged("xbASRT");
                xbinvASRT = !value;
            }
        }

        bool binvASRT = false;
        public bool xbinvASRT
        {
            get { return binvASRT; }
            set
            {
                binvASRT = value;
                OnPropertyChanged("xbinvASRT");
            }
        }

        string strTMID = "0.32";
        /// <summary>
        /// Modulation index text. Exactly "0", "0.0" or "0.00" marks it as zero, which sets xbTMID
        /// and hides the index field. Any other text, including "0.000", clears xbTMID and shows
        /// the field.
        /// </summary>
        public string xstrTMID
        {
            get { return strTMID; }
            set
            {
                strTMID = value;
                if (strTMID == "0" || strTMID == "0.0" || strTMID == "0.00")
                { xbTMID = true; xbTMIDVis = false; }
                else
                { xbTMID = false; xbTMIDVis = true; }
                OnPropertyChanged("xstrTMID");
            }
        }

        bool bLDPCVis = false;
        public bool xbLDPCVis
        {
            get { return bLDPCVis; }
            set
            {
                bLDPCVis = value;
                OnPropertyChanged("xbLDPCVis");
            }
        }

        bool bDeEmphVis = false;
        public bool xbDeEmphVis
        {
            get { return bDeEmphVis; }
            set
            {
                bDeEmphVis = value;
                OnPropertyChanged("xbDeEmphVis");
            }
        }

        bool bIQIntVis = false;
        public bool xbIQIntVis
        {
            get { return bIQIntVis; }
            set
            {
                bIQIntVis = value;
                OnPropertyChanged("xbIQIntVis");
            }
        }

        int intIQSW = 0;
        public int xintIQSW
        {
            get { return intIQSW; }
            set
            {
                intIQSW = value;
                OnPropertyChanged("xintIQSW");
            }
        }

        bool bIQOrderVis = false;
        public bool xbIQOrderVis
        {
            get { return bIQOrderVis; }
            set
            {
                bIQOrderVis = value;
                OnPropertyChanged("xbIQOrderVis");
            }
        }

        bool bTMID = false;
        public bool xbTMID
        {
            get { return bTMID; }
            set
            {
                bTMID = value;
                OnPropertyChanged("xbTMID");
            }
        }

        bool bTMIDVis = false;
        public bool xbTMIDVis
        {
            get { return bTMIDVis; }
            set
            {
                bTMIDVis = value;
                OnPropertyChanged("xbTMIDVis");
            }
        }

        bool bFMautoSweep = false;
        /// <summary>
        /// Turning auto-sweep on hides the manual sweep controls, and turning it off shows them
        /// again.
        /// </summary>
        public bool xbFMautoSweep
        {
            get { return bFMautoSweep; }
            set
            {
                bFMautoSweep = value;
                xbFMswpVisible = !value;
                OnPropertyChanged("xbFMautoSweep");
            }
        }

        bool bWBFMautoSweep = false;
        public bool xbWBFMautoSweep
        {
            get { return bWBFMautoSweep; }
            set
            {
                bWBFMautoSweep = value;
                xbWBFMswpVisible = !value;
                OnPropertyChanged("xbWBFMautoSweep");
            }
        }


        int intVGN1 = 0;
        /// <summary>
        /// Stores the raw gain and updates the displayed analog A gain. Unlike xintVGN2, it raises
        /// no notification for itself.
        /// </summary>
        public int xintVGN1
        {
            get { return intVGN1; }
            set
            {
                intVGN1 = value;
                setAnalogAGain(intVGN1);
            }
        }

        /// <summary>
        /// Visible by default. Hidden when FM auto-sweep is on, or when the mode switch selects a
        /// mode without manual sweep.
        /// </summary>
        bool bFMswpVisible = true;
        public bool xbFMswpVisible
        {
            get { return bFMswpVisible; }
            set
            {
                bFMswpVisible = value;
                OnPropertyChanged("xbFMswpVisible");
            }
        }

        bool bWBFMswpVisible = true;
        public bool xbWBFMswpVisible
        {
            get { return bWBFMswpVisible; }
            set
            {
                bWBFMswpVisible = value;
                OnPropertyChanged("xbWBFMswpVisible");
            }
        }

        int intAnalogAGain = 0;
        public int xintAnalogAGain
        {
            get { return intAnalogAGain; }
            set
            {
                intAnalogAGain = value;
                OnPropertyChanged("xintAnalogAGain");
            }
        }

        /// <summary>
        /// On an R6070 the gain passes through unchanged. On other cards it is divided by 2.55, so
        /// 255 gives 100 and 128 gives 50 after Convert.ToInt32 rounds 50.2.
        /// </summary>
        void setAnalogAGain(int val)
        {
            xintAnalogAGain = (this.xbIsR6070) ? val : Convert.ToInt32(val / 2.55);
        }

        int intVGN2 = 0;
        public int xintVGN2
        {
            get { return intVGN2; }
            set
            {
                intVGN2 = value;
                OnPropertyChanged("xintVGN2");
                setAnalogBGain(intVGN2);
            }
        }

        int intAnalogBGain = 50;
        public int xintAnalogBGain
        {
            get { return intAnalogBGain; }
            set
            {
                intAnalogBGain = value;
                OnPropertyChanged("xintAnalogBGain");
            }
        }
        void setAnalogBGain(int val)
        {
            xintAnalogBGain = (this.xbIsR6070) ? val : Convert.ToInt32(val / 2.55);
        }

        double dRateA = 1000000;
        /// <summary>
        /// Every write refreshes xstrRateA through formatRateA.
        /// </summary>
        public double xdRateA
        {
            get { return dRateA; }
            set
            {
                dRateA = value;
                OnPropertyChanged("xdRateA");
                formatRateA(dRateA);
            }
        }

        string strRateA = "1.0 Mbps";

        /// <summary>
        /// Compact scaling with a trailing unit prefix: 1,500,000 gives "1.5 M", 2,500 gives "2.5
        /// K" and 999 gives "999 ". The thresholds are inclusive, so exactly 1000 gives "1.0 K".
        /// </summary>
        private string formatMK(double dbl)
        {
            string outVal;
            if (dbl >= 1000000)
            {
                dbl /= 1000000;

                outVal = dbl.ToString("0.0##") + " M";
            }
            else
                if (dbl >= 1000)
            {
                dbl /= 1000;

                outVal = dbl.ToString("0.0##") + " K";
            }
            else
            {
                outVal = dbl.ToString("0") + " ";
            }
            return outVal;
        }

        /// <summary>
        /// Same scaling as formatMK with bit-rate units: 1,200,000 gives "1.2 Mbps", 9,600 gives
        /// "9.6 kbps" and 300 gives "300 bps".
        /// </summary>
        private string formatBps(double dbl)
        {
            string outVal;
            if (dbl >= 1000000)
            {
                dbl /= 1000000;

                outVal = dbl.ToString("0.0##") + " Mbps";
            }
            else
                if (dbl >= 1000)
            {
                dbl /= 1000;

                outVal = dbl.ToString("0.0##") + " kbps";
            }
            else
            {
                outVal = dbl.ToString("0") + " bps";
            }
            return outVal;
        }
      

        /// <summary>
        /// Switches to Mbps from 100,000 upward, so 250,000 shows "0.25 Mbps" while 50,000 shows
        /// "50.0 kbps". The Mbps format keeps up to six decimals, so 1,234,567 shows "1.234567
        /// Mbps".
        /// </summary>
        void formatRateA(double dbl)
        {
            if (dbl >= 100000)
            {
                dbl /= 1000000;
                this.xstrRateA = dbl.ToString("0.0#####") + " Mbps";
            }
            else
                if (dbl >= 1000)
            {
                dbl /= 1000;
                this.xstrRateA = dbl.ToString("0.0##") + " kbps";
            }
            else
            {
                this.xstrRateA = dbl.ToString("0") + " bps";
            }
        }

        public string xstrRateA
        {
            get { return strRateA; }
            set
            {
                strRateA = value;
                OnPropertyChanged("xstrRateA");
            }
        }

        double dRateB = 1100000;
        public double xdRateB
        {
            get { return dRateB; }
            set
            {
                dRateB = value;
                OnPropertyChanged("xdRateB");
                formatRateB(dRateB);
            }
        }

        /// <summary>
        /// Same thresholds as formatRateA but with only three Mbps decimals, so 1,234,567 shows
        /// "1.235 Mbps".
        /// </summary>
        void formatRateB(double dbl)
        {
            if (dbl >= 100000)
            {
                dbl /= 1000000;
                this.xstrRateB = dbl.ToString("0.0##") + " Mbps";
            }
            else
                if (dbl >= 1000)
            {
                dbl /= 1000;
                this.xstrRateB = dbl.ToString("0.0##") + " kbps";
            }
            else
            {
                this.xstrRateB = dbl.ToString("0") + " bps";
            }
        }

        string strRateB = "1.1 Mbps";

        public string xstrRateB
        {
            get { return strRateB; }
            set
            {
                strRateB = value;
                OnPropertyChanged("xstrRateB");
            }
        }

        int intCPT0 = 0;
        /// <summary>
        /// Each of the eight CPT values passes through cptCodeToIndex before it is stored, so the stored
        /// values lie in 0 to 5.
        /// </summary>
        public int xintCPT0
        {
            get { return intCPT0; }
            set
            {
                intCPT0 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT0");
            }
        }

        int intCPT1 = 0;
        public int xintCPT1
        {
            get { return intCPT1; }
            set
            {
                intCPT1 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT1");
            }
        }

        int intCPT2 = 0;
        public int xintCPT2
        {
            get { return intCPT2; }
            set
            {
                intCPT2 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT2");
            }
        }

        int intCPT3 = 0;
        public int xintCPT3
        {
            get { return intCPT3; }
            set
            {
                intCPT3 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT3");
            }
        }

        int intCPT4 = 0;
        public int xintCPT4
        {
            get { return intCPT4; }
            set
            {
                intCPT4 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT4");
            }
        }

        int intCPT5 = 0;
        public int xintCPT5
        {
            get { return intCPT5; }
            set
            {
                intCPT5 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT5");
            }
        }

        int intCPT6 = 0;
        public int xintCPT6
        {
            get { return intCPT6; }
            set
            {
                intCPT6 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT6");
            }
        }

        int intCPT7 = 0;
        public int xintCPT7
        {
            get { return intCPT7; }
            set
            {
                intCPT7 = cptCodeToIndex(value);
                OnPropertyChanged("xintCPT7");
            }
        }

        /// <summary>
        /// Maps the codes 0 to 3 onto themselves and 6 and 7 onto 4 and 5, closing the gap. The
        /// codes 4 and 5 and anything else collapse to 0.
        /// </summary>
        private int cptCodeToIndex(int i)
        {
            int outVal;

            switch (i)
            {
                case 0:
                    outVal = 0; break;
                case 1:
                    outVal = 1; break;
                case 2:
                    outVal = 2; break;
                case 3:
                    outVal = 3; break;
                case 6:
                    outVal = 4; break;
                case 7:
                    outVal = 5; break;
                default:
                    outVal = 0; break;
            }

            return outVal;
        }

        double dVBWA = 10;
        /// <summary>
        /// Bandwidth arrives in Hz and is shown in MHz with one to four decimals, so 1,500,000
        /// gives "1.5 MHz".
        /// </summary>
        public double xdVBWA
        {
            get { return dVBWA; }
            set
            {
                dVBWA = value;
                xstrAnalogBWA = (dVBWA / 1000000).ToString("0.0###") + " MHz";
                OnPropertyChanged("xdVBWA");
            }
        }

        string strAnalogBWA = "1.5 MHz";

        /// <summary>
        /// Also raises xstrVFBW, because that getter returns this text on cards without the
        /// expanded FIR list.
        /// </summary>
        public string xstrAnalogBWA
        {
            get { return strAnalogBWA; }
            set
            {
                strAnalogBWA = value;
                OnPropertyChanged("xstrVFBW");
                OnPropertyChanged("xstrAnalogBWA");
            }
        }

        bool bVITE = false;
        public bool xbVITE
        {
            get { return bVITE; }
            set
            {
                bVITE = value;
                OnPropertyChanged("xbVITE");
            }
        }

        bool bSDDE = true;
        public bool xbSDDE
        {
            get { return bSDDE; }
            set
            {
                bSDDE = value;
                OnPropertyChanged("xbSDDE");
            }
        }

        bool bVITM = false;
        public bool xbVITM
        {
            get { return bVITM; }
            set
            {
                bVITM = value;
                OnPropertyChanged("xbVITM");
            }
        }

        bool bVIDP = false;
        public bool xbVIDP
        {
            get { return bVIDP; }
            set
            {
                bVIDP = value;
                OnPropertyChanged("xbVIDP");
            }
        }

        bool bDFAQ = false;
        public bool xbDFAQ
        {
            get { return bDFAQ; }
            set
            {
                bDFAQ = value;
                OnPropertyChanged("xbDFAQ");
            }
        }

        bool bDAFC = false;
        public bool xbDAFC
        {
            get { return bDAFC; }
            set
            {
                bDAFC = value;
                OnPropertyChanged("xbDAFC");
            }
        }

        string strLBWC;
        public string xstrLBWC
        {
            get { return strLBWC; }
            set
            {
                try
                {
                    double dd = Convert.ToDouble(value);
                    strLBWC = dd.ToString("#.##");
                    OnPropertyChanged("xstrLBWC");
                }
                catch { }
            }
        }

        int intLBWC = 0;
        public int xintLBWC
        {
            get { return intLBWC; }
            set
            {
                intLBWC = value;
                OnPropertyChanged("xintLBWC");
            }
        }

        string strSWRG = "250";

        /// <summary>
        /// Keeps only integer text. On a parse failure the old value stays, but the change
        /// notification is still raised.
        /// </summary>
        public string xstrSWRG
        {
            get { return strSWRG; }
            set
            {
                try
                {
                    int dd = Convert.ToInt32(value);
                    strSWRG = dd.ToString();
                }
                catch { }
                OnPropertyChanged("xstrSWRG");
            }
        }
        string strSWRT;

        /// <summary>
        /// Same integer normalisation, but here a failed parse raises nothing.
        /// </summary>
        public string xstrSWRT
        {
            get { return strSWRT; }
            set
            {
                try
                {
                    int dd = Convert.ToInt32(value);
                    strSWRT = dd.ToString();
                    OnPropertyChanged("xstrSWRT");
                }
                catch { }
            }
        }

        int intTRKD = 0;

        public int xintTRKD
        {
            get { return intTRKD; }
            set
            {
                intTRKD = value;
                OnPropertyChanged("xintTRKD");
            }
        }

        bool bVDE1 = false;
        public bool xbVDE1
        {
            get { return bVDE1; }
            set
            {
                bVDE1 = value;
                OnPropertyChanged("xbVDE1");
            }
        }

        bool bLPF = false;
        public bool xbLPF
        {
            get { return bLPF; }
            set
            {
                bLPF = value;
                OnPropertyChanged("xbLPF");
            }
        }

        /// <summary>
        /// Default mode list shown before the receiver supplies its own through xstrDMLS. Its order
        /// differs from DEMOD_MODES, so a position in this list is not a mode number.
        /// </summary>
        List<string> strDMLS = new List<string>() {"PCM-FM", "TRELLIS FM", "PM", "BPSK", "QPSK", "UQPSK", "AUQPSK", 
            "AQPSK", "SOQPSK", "MULTI-H CPM", "SOQPSK-STC","AM", "FM", 
            "SOQPSK/LDPC","STC/LDPC","NTSC-Video",
            "PM/PSK","FM/FM","Trellis SOQPSK","WBPCM FM"};

        /// <summary>
        /// Filled by UpdateInputCodeComboBoxIndexToEnumValueMap: one map runs from combo box
        /// position to input code, the other runs back.
        /// </summary>
        public Dictionary<int, InputCodeSettings> inputCodeComboBoxIndexToEnumValueMap = new Dictionary<int, InputCodeSettings>();
        public Dictionary<InputCodeSettings, int> inputCodeEnumToComboBoxIndexValueMap = new Dictionary<InputCodeSettings, int>();
        /// <summary>
        /// Incoming entries may carry a numeric prefix. When the first space sits at index 1 or 2,
        /// everything up to it is cut, so "3 BPSK" becomes "BPSK" and "12 AM" becomes "AM".
        /// "TRELLIS FM" has its space at index 7 and stays whole.
        /// </summary>
        public List<string> xstrDMLS
        {
            get { return strDMLS; }
            set
            {
                List<string> tmp = new List<string>();

                foreach (string str in value)
                {
                    if (str.IndexOf(" ") == 1 || str.IndexOf(" ") == 2)
                    {
                        tmp.Add(str.Substring(str.IndexOf(" ") + 1));
                    }
                    else
                    {
                        tmp.Add(str);
                    }
                }
                strDMLS = tmp;
                OnPropertyChanged("xstrDMLS");
            }
        }

        string strDREG;

        public string xstrDREG
        {
            get { return strDREG; }
            set
            {
                strDREG = value;
            }
        }

        bool bDDQM = false;
        public bool xbDDQM
        {
            get { return bDDQM; }
            set
            {
                bDDQM = value;
                OnPropertyChanged("xbDDQM");
            }
        }

        string strDFSZ = "128";

        /// <summary>
        /// The try block wraps only a store and a notification, so any text is accepted as it is.
        /// </summary>
        public string xstrDFSZ
        {
            get { return strDFSZ; }
            set
            {
                try
                {
                    strDFSZ = value;
                    OnPropertyChanged("xstrDFSZ");
                }
                catch { }
            }
        }

        string strDFWD = "20000";

        public string xstrDFWD
        {
            get { return strDFWD; }
            set
            {
                try
                {
                    strDFWD = value;
                    OnPropertyChanged("xstrDFWD");
                }
                catch { }
            }
        }

        string strMEAN = "0.0";

        /// <summary>
        /// Divides the raw reading by 65535 and shows one decimal, so "131070" shows "2.0". Text
        /// that fails to convert is ignored.
        /// </summary>
        public string xstrMEAN
        {
            get { return strMEAN; }
            set
            {
                try
                {
                    double dd = Convert.ToDouble(value) / 65535;
                    strMEAN = dd.ToString("0.0");
                    OnPropertyChanged("xstrMEAN");
                }
                catch { }
            }
        }
        string strBEPO = "0";

        /// <summary>
        /// The reading arrives as an unsigned 16-bit number and is shown signed. With bit 15 set,
        /// the two's complement magnitude is taken and prefixed with "-", so "65535" shows "-1" and
        /// "32768" shows "-32768". Values above 65535 and non-numeric text throw inside the try and
        /// are ignored.
        /// </summary>
        public string xstrBEPO
        {
            get
            {
                try
                {
                    return strBEPO;
                }
                catch
                {
                    return strBEPO;
                }
            }
            set
            {
                try
                {
                    UInt16 ii = Convert.ToUInt16(value);
                    if ((ii & 0x8000) == 0x8000)
                    {
                        strBEPO = "-" + ((UInt16)(~ii + 1)).ToString();
                    }
                    else
                        strBEPO = value;
                    OnPropertyChanged("xstrBEPO");
                }
                catch { }
            }
        }

        string strFPGA1 = "v100";

        /// <summary>
        /// The getter adds a "v" prefix, which the availability checks strip again with Remove(0,
        /// 1) before parsing. The setter re-announces every property derived from this version so
        /// bound availability flags re-evaluate.
        /// </summary>
        public string xstrFPGA1
        {
            get { return "v" + strFPGA1; }
            set
            {
                strFPGA1 = value;
                OnPropertyChanged("xstrFPGA1");
                OnPropertyChanged("bertAvailable");
                OnPropertyChanged("extBitSync_Framer_Avail");
                OnPropertyChanged("framer_Avail");
                OnPropertyChanged("EBNO_AVAIL");
            }
        }

        string strFPGA2 = "v000";

        public string xstrFPGA2
        {
            get { return "v" + strFPGA2; }
            set
            {
                strFPGA2 = value;
                OnPropertyChanged("xstrFPGA2");
            }
        }

        // All reported FPGA build versions (e.g. "CPM 100", "LDPC 2/3 738").
        List<string> _fpgaBuildVersions = new List<string>();
        /// <summary>
        /// Copies the sequence, so later changes to the caller's collection do not affect lookups.
        /// </summary>
        public void SetFpgaBuildVersions(IEnumerable<string> versions)
        {
            _fpgaBuildVersions = new List<string>(versions);
        }

        // Build version of the FPGA image for the currently selected demod mode,
        // looked up by build name. Falls back to the Legacy build, then -1.
        public int currentFpgaBuildVersion
        {
            // For example, with the list {"CPM 100", "Legacy 650"}, multi-h CPM mode returns 100.
            // SOQPSK/LDPC finds no LDPC entry and falls back to 650.
            get
            {
                string buildName = FpgaBuildNameForCurrentMode();
                int version = FindFpgaBuildVersion(buildName);
                if (version < 0 && buildName != "Legacy")
                    version = FindFpgaBuildVersion("Legacy");
                return version;
            }
        }

        /// <summary>
        /// Maps the mode onto a build name. SOQPSK/LDPC picks its name from the LDPC rate index: 2
        /// and 3 name their own builds, and every other value falls to "LDPC 1/2".
        /// </summary>
        string FpgaBuildNameForCurrentMode()
        {
            switch (intDemodMode)
            {
                case (int)DEMOD_MODES.MULTI_H_CPM:
                    return "CPM";
                case (int)DEMOD_MODES.SOQPSK_STC:
                case (int)DEMOD_MODES.STC_LDPC:
                    return "STC";
                case (int)DEMOD_MODES.SOQPSK_LDPC:
                    switch (intLDPCR)
                    {
                        case 2: return "LDPC 2/3";
                        case 3: return "LDPC 4/5";
                        default: return "LDPC 1/2";
                    }
                default:
                    return "Legacy";
            }
        }

        /// <summary>
        /// Takes the first entry that contains the name, ignoring case, and returns its last token
        /// that parses as an integer. "LDPC 2/3 738" gives 738 because "2/3" is not an integer. An
        /// entry that matches but has no integer token is passed over, and with no usable match the
        /// result is -1.
        /// </summary>
        int FindFpgaBuildVersion(string buildName)
        {
            foreach (string entry in _fpgaBuildVersions)
            {
                if (entry != null && entry.IndexOf(buildName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string[] tokens = entry.Trim().Split(' ');
                    for (int i = tokens.Length - 1; i >= 0; i--)
                    {
                        if (int.TryParse(tokens[i], out int v))
                            return v;
                    }
                }
            }
            return -1;
        }

        string strMPUV = "v000";

        /// <summary>
        /// An MPU version of 174 or higher switches on the expanded FIR list and rebuilds it. Lower
        /// versions never turn it off, and non-numeric text is ignored by the catch.
        /// </summary>
        public string xstrMPUV
        {
            get { return "v" + strMPUV; }
            set
            {
                strMPUV = value;
                OnPropertyChanged("xstrMPUV");
                OnPropertyChanged("bertAvailable");
                try
                {
                    if (Convert.ToInt32(strMPUV) >= 174)
                    {
                        xbIsExpandedFIR = true;
                        update_IF_FIR();
                    }
                }
                catch { }
            }
        }

       

        /// <summary>
        /// Needs an MPU version above 0 and an FPGA1 version above 604. A failed parse leaves 0, so
        /// any version that is not a plain number after its "v" reads as unavailable.
        /// </summary>
        public bool bertAvailable
        {
            get
            {
                int F1, F2;

                int.TryParse(xstrMPUV.Remove(0, 1), out F1);
                int.TryParse(xstrFPGA1.Remove(0, 1), out F2);
                if (F1 <= 0 || F2 <= 604)
                {
                    return false;
                } else
                {
                    return true;
                }
                     
            }
        }

        int intHAVL = -1;

        /// <summary>
        /// Hardware capability word. It stays -1 until reported, and the properties below test its
        /// individual bits.
        /// </summary>
        public int xintHAVL
        {
            get { return intHAVL; }
            set
            {
                intHAVL = value;
            }
        }

        // Hardware (FPGA build) Reed-Solomon capability bit.
        public bool hasReedSolomon
        {
            get { return (intHAVL & 1024) == 1024; }
        }

        /// <summary>
        /// Needs a reported capability word, bit 64 set, an MPU version above 49 and an FPGA1
        /// version above 644. In SOQPSK/LDPC mode the current build must also reach
        /// LDPC_EXT_BIT_SYNC_AVAIL_VER.
        /// </summary>
        public bool extBitSync_Avail
        {
            get
            {
                if (intHAVL != -1)
                {
                    int F1, F2;
                    int.TryParse(xstrMPUV.Remove(0, 1), out F1);
                    int.TryParse(xstrFPGA1.Remove(0, 1), out F2);
                  

                    //This prevents the old SOQPSK/LDPC builds from getting the feature enabled.
                    bool extBitSync_HW_Avail = ((intHAVL & 64) != 0 && (this.xintDemodMode != (int)DEMOD_MODES.SOQPSK_LDPC || !(this.currentFpgaBuildVersion < LDPC_EXT_BIT_SYNC_AVAIL_VER)));
                    return F1 > 49 && F2 > 644 && extBitSync_HW_Avail;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Needs an MPU version above 49 and a build for the current mode above 644. The STC modes
        /// never get the framer, and SOQPSK/LDPC also needs LDPC_FRAMER_AVAIL_VER. Because that
        /// build depends on the LDPC rate, xintLDPCR raises a change for this property.
        /// </summary>
        public bool framer_Avail
        {
            get
            {
                int F1;

                int.TryParse(xstrMPUV.Remove(0, 1), out F1);
                
                if (F1 <= 49)
                    return false;

                if (this.currentFpgaBuildVersion <= 644)
                    return false;
                
                // Writes the build to the console every time this getter runs, which includes
                // every binding refresh.
                System.Console.WriteLine("current FPGA: " + this.currentFpgaBuildVersion);
               
                switch (this.xintDemodMode)
                {

                    case (int)DEMOD_MODES.STC_LDPC:
                    case (int)DEMOD_MODES.SOQPSK_STC:
                        return false;
                    case (int)DEMOD_MODES.SOQPSK_LDPC:
                        return this.currentFpgaBuildVersion >= LDPC_FRAMER_AVAIL_VER;

                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Each of these three tests one bit of the capability word: 2048, 4096 and 8192 in turn.
        /// </summary>
        public bool viterbMode_Avail
        {
            get { return (intHAVL & 2048) != 0; }
        }
        public bool NGR_HW_Avail
        {
            get { return (intHAVL & 4096) != 0; }
        }
        public bool R6080_DCMB_HW_Avail
        {
            get { return (intHAVL & 8192) != 0; }
        }
        bool bADEQ = false;
        /// <summary>
        /// Also raises EBNO_AVAIL, since for MPU versions up to 88 that flag depends on this
        /// setting.
        /// </summary>
        public bool xbADEQ
        {
            get { return bADEQ; }
            set
            {
                bADEQ = value;
                OnPropertyChanged("xbADEQ");
                OnPropertyChanged("EBNO_AVAIL");
            }
        }

        bool bBSDP = false;
        public bool xbBSDP
        {
            get { return bBSDP; }
            set
            {
                bBSDP = !value;
                OnPropertyChanged("xbBSDP");
            }
        }

        bool bBSCP = false;
        public bool xbBSCP
        {
            get { return bBSCP; }
            set
            {
                bBSCP = !value;
                OnPropertyChanged("xbBSCP");
            }
        }

        int intBSCL = 0;

        /// <summary>
        /// Only 0 to 3 are stored. Other values are ignored, but a notification is still raised, so
        /// the view re-reads the kept value.
        /// </summary>
        public int xintBSCL
        {
            get { return intBSCL; }
            set
            {
                if (value >= 0 && value <= 3)
                    intBSCL = value;
                OnPropertyChanged("xintBSCL");
            }
        }

        bool bBSIL = false;
        public bool xbBSIL
        {
            get { return bBSIL; }
            set
            {
                bBSIL = value;
                OnPropertyChanged("xbBSIL");
            }
        }

        int intBSIC = 0;

        /// <summary>
        /// Holds an InputCodeSettings value as an integer. The extra notification lets the combo
        /// box move to the matching position.
        /// </summary>
        public int xintBSIC
        {
            get { return intBSIC; }
            set
            {
                intBSIC = value;
                OnPropertyChanged("xintBSIC");
                OnPropertyChanged("xintBSICcmbIndex");
            }
        }

        /// <summary>
        /// Looks up the combo position for the stored code. It gives 0 when that code is not among
        /// the options last passed to UpdateInputCodeComboBoxIndexToEnumValueMap.
        /// </summary>
        public int xintBSICcmbIndex
        {
            get
            {
                if (!this.inputCodeEnumToComboBoxIndexValueMap.ContainsKey((InputCodeSettings)this.intBSIC))
                {
                    return 0;
                }

                return this.inputCodeEnumToComboBoxIndexValueMap[(InputCodeSettings)this.intBSIC];
            }

        }
        /// <summary>
        /// Rebuilds both maps from the option texts, trimmed and lower-cased, by family and then by
        /// final letter. "NRZ-L" maps to NRZ_L, "BiP-M" to BiP_M, "DM-S" to DM_S and "MDM-M" to
        /// MDM_M. A text matching no rule leaves its position unmapped. If two texts map to the
        /// same code, the reverse map keeps the later position. A null list just clears both maps.
        /// </summary>
        public void UpdateInputCodeComboBoxIndexToEnumValueMap(List<String> optionList)
        {
            this.inputCodeComboBoxIndexToEnumValueMap.Clear();
            this.inputCodeEnumToComboBoxIndexValueMap.Clear();
            if (optionList != null)
            {
                for (int i = 0; i < optionList.Count; i++)
                {
                    string option = optionList[i].Trim().ToLower();
                    // The family checks run in this order. "nrz" and "bip" may appear anywhere in
                    // the text, while "dm" and "mdm" must start it, so "mdm-s" skips the DM branch
                    // and reaches the last one.
                    if (option.Contains("nrz"))
                    {
                        if (option.EndsWith("l"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.NRZ_L;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.NRZ_L] = i;
                        }
                        else if (option.EndsWith("i"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.NRZ_I;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.NRZ_I] = i;
                        }
                        else if (option.EndsWith("m"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.NRZ_M;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.NRZ_M] = i;
                        }
                        else if (option.EndsWith("s"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.NRZ_S;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.NRZ_S] = i;
                        }
                    }
                    else if (option.Contains("bip"))
                    {
                        if (option.EndsWith("l"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.BiP_L;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.BiP_L] = i;
                        }
                        else if (option.EndsWith("i"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.BiP_I;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.BiP_I] = i;
                        }
                        else if (option.EndsWith("m"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.BiP_M;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.BiP_M] = i;
                        }
                        else if (option.EndsWith("s"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.BiP_S;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.BiP_S] = i;
                        }
                    }
                    else if (option.StartsWith("dm"))
                    {
                        if (option.EndsWith("m"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.DM_M;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.DM_M] = i;
                        }
                        else if (option.EndsWith("s"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.DM_S;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.DM_S] = i;
                        }
                    }
                    else if (option.StartsWith("mdm"))
                    {
                        if (option.EndsWith("s"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.MDM_S;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.MDM_S] = i;
                        }
                        else if (option.EndsWith("m"))
                        {
                            this.inputCodeComboBoxIndexToEnumValueMap[i] = InputCodeSettings.MDM_M;
                            this.inputCodeEnumToComboBoxIndexValueMap[InputCodeSettings.MDM_M] = i;
                        }
                    }

                }
            }

            // Raised even when nothing changed, so the combo box re-reads its index against the
            // new mapping.
            OnPropertyChanged("xintBSICcmbIndex");

        }

        string strLBWB;

        public string xstrLBWB
        {
            get { return strLBWB; }
            set
            {
                try
                {
                    double dd = Convert.ToDouble(value);
                    strLBWB = dd.ToString("#.##");
                    OnPropertyChanged("xstrLBWB");
                }
                catch { }
            }
        }

        int intLBWB = 0;
        public int xintLBWB
        {
            get { return intLBWB; }
            set
            {
                intLBWB = value;
                OnPropertyChanged("xintLBWB");
            }
        }

        string strViterbi = "50";
        public string xstrViterbi
        {
            get { return strViterbi; }
            set
            {
                strViterbi = value;
                OnPropertyChanged("xstrViterbi");
            }
        }

        int intLDPCR = 0;
        /// <summary>
        /// LDPC rate index. It selects which LDPC build version gates the framer, which is why the
        /// setter also raises framer_Avail.
        /// </summary>
        public int xintLDPCR
        {
            get { return intLDPCR; }
            set
            {
                intLDPCR = value;
                OnPropertyChanged("xintLDPCR");
                OnPropertyChanged("framer_Avail");
            }
        }

        int intLDPCB = 0;
        public int xintLDPCB
        {
            get { return intLDPCB; }
            set
            {
                intLDPCB = value;
                OnPropertyChanged("xintLDPCB");
            }
        }

        int intLDPCD = 0;
        public int xintLDPCD
        {
            get { return intLDPCD; }
            set
            {
                intLDPCD = value;
                OnPropertyChanged("xintLDPCD");
            }
        }

        int intVCP1 = 0;
        public int xintVCP1
        {
            get { return intVCP1; }
            set
            {
                intVCP1 = value;
                OnPropertyChanged("xintVCP1");
            }
        }

        decimal uDDCFreq = 2500000;

        /// <summary>
        /// DDC frequency in Hz. Each write rebuilds the FIR bandwidth list, which is derived from
        /// it.
        /// </summary>
        public decimal xuDDCFreq
        {
            get { return uDDCFreq; }
            set
            {
                uDDCFreq = value;
                update_IF_FIR();
            }
        }

        // Format a bandwidth value with at least 2 decimal places, adding more
        // decimals for values below 1.
        private static string FormatBwValue(decimal value)
        {
            // Worked values: 2.0 has a log10 floor of 0, so it keeps two decimals and shows
            // "2.00". 0.048 has a floor of -2, so it gets 2 - (-2) = 4 decimals and shows
            // "0.0480". 150 keeps two decimals and shows "150.00". Zero and negative values skip
            // the log and use two decimals.
            int decimals = 2;

            if (value > 0)
            {
                int decimalsCalc = 2 - (int)Math.Floor(Math.Log10((double)value));
                if (decimalsCalc > decimals)
                    decimals = decimalsCalc;
            }

            decimal adjusted = Math.Round(value, decimals);

            return adjusted.ToString("F" + decimals);
        }

        // Values of 1 MHz and above are shown in MHz, smaller ones in KHz.
        private static string FormatBwMHz(decimal mhz)
        {
            // For example, 0.5 MHz is shown as "500.00 KHz", and 1.5 MHz as "1.50 MHz".
            if (mhz >= 1)
                return FormatBwValue(mhz) + " MHz";
            return FormatBwValue(mhz * 1000) + " KHz";
        }

        /// <summary>
        /// Builds the FIR choice list: an "Auto" placeholder, then the DDC frequency times fixed
        /// factors, converted to MHz. With the expanded FIR list or an R6070 there are 15 factors,
        /// otherwise only the first 4. At the default 2,500,000 Hz, factor 0.8 gives "2.00 MHz" and
        /// 0.2 gives "500.00 KHz". The list goes through the xlstFIRArray setter, which replaces
        /// the placeholder and picks the displayed value.
        /// </summary>
        private void update_IF_FIR()
        {
            List<string> tmp = new List<string>();
            decimal[] bws;

            if (xbIsExpandedFIR || bIsR6070)
                bws = new decimal[] { uDDCFreq * (decimal)0.8 / 1000000,
                    uDDCFreq * (decimal)0.6 / 1000000, 
                     uDDCFreq * (decimal)0.4 / 1000000,
                      uDDCFreq * (decimal)0.2 / 1000000,
                       uDDCFreq * (decimal)0.7714282 / 1000000,
                        uDDCFreq * (decimal)0.6428582 / 1000000,
                         uDDCFreq * (decimal)0.5142862 / 1000000,
                          uDDCFreq * (decimal)0.4714282 / 1000000,
                           uDDCFreq * (decimal)0.452 / 1000000,
                            uDDCFreq * (decimal)0.4285722 / 1000000,
                             uDDCFreq * (decimal)0.3857142 / 1000000,
                              uDDCFreq * (decimal)0.3214292 / 1000000,
                               uDDCFreq * (decimal)0.32 / 1000000,
                                uDDCFreq * (decimal)0.2571432 / 1000000,
                                 uDDCFreq * (decimal)0.2142862 / 1000000 };
            else
                bws = new decimal[] { uDDCFreq * (decimal)0.8 / 1000000,
                    uDDCFreq * (decimal)0.6 / 1000000, 
                     uDDCFreq * (decimal)0.4 / 1000000,
                      uDDCFreq * (decimal)0.2 / 1000000 };



            // Position 0 holds the Auto entry, so FIR coefficient n sits at list position n + 1.
            tmp.Add("Auto");
            for (int i = 0; i < bws.Count(); i++)
            {
                tmp.Add(FormatBwMHz(bws[i]));
            }
            this.xlstFIRArray = tmp;
        }

        /// <summary>
        /// Shown until update_IF_FIR first runs.
        /// </summary>
        List<string> lstFIRArray = new List<string>() { "2.0741M", "1.5556M", "1.0370M", "0.5185M" };

        /// <summary>
        /// The setter replaces an entry 0 that contains "auto" with 0.96 times the DDC frequency,
        /// "2.40 MHz" at 2,500,000 Hz. The replacement no longer contains "auto", so reassigning
        /// the same list, as xintFIRCoefficient and xbAutoFIR do, keeps it and only re-runs the
        /// selection below.
        /// </summary>
        public List<string> xlstFIRArray
        {
            get { return lstFIRArray; }
            set
            {
                lstFIRArray = value;

                if (lstFIRArray.Count > 0)
                {
                    if (lstFIRArray[0].ToLower().Contains("auto"))
                    {
                        string autoFirValue = FormatBwMHz((decimal)0.96 * uDDCFreq / 1000000);
                        lstFIRArray[0] = autoFirValue;
                        
                    }
                }
                

               
              
                OnPropertyChanged("xlstFIRArray");

                
                // && binds tighter than ||, so this reads as "coefficient in range" or "mode is
                // PM/PSK or FM/FM". In range, coefficient n shows list entry n + 1. A coefficient
                // of -1, or one whose n + 1 reaches the list length, takes the else branch unless
                // one of those two modes is selected.
                if (this.intFIRCoefficient + 1 < this.lstFIRArray.Count && this.intFIRCoefficient > -1 || (this.intDemodMode == (int)DEMOD_MODES.PM_PSK || this.intDemodMode == (int)DEMOD_MODES.FM_FM))
                {
                    xstrFIRValue = this.lstFIRArray.ElementAt(this.intFIRCoefficient + 1);
                }
                else
                {
                    // The displayed text is computed instead: 0.96 times the DDC frequency, halved
                    // without the expanded FIR list. So 2,500,000 Hz gives "Auto 1.20 MHz" on a
                    // standard card and "Auto 2.40 MHz" with the expanded list.
                    decimal multiplier = (decimal)1.0;
                    if (!this.xbIsExpandedFIR)
                        multiplier = (decimal).5;
                    xstrFIRValue = "Auto " + FormatBwMHz((decimal)0.96 * multiplier * uDDCFreq / 1000000);
                }


                // In auto FIR mode an explicitly chosen entry is still prefixed with "Auto ", so
                // "1.50 MHz" shows as "Auto 1.50 MHz".
                if (!this.xstrFIRValue.Contains("Auto") && this.xbAutoFIR == true)
                {
                    string firValue = xstrFIRValue;
                    this.xstrFIRValue = "Auto " + firValue;
                }

            }


        }

        /// <summary>
        /// The default coefficient 1 selects the second bandwidth, which is list position 2.
        /// </summary>
        int intFIRCoefficient = 1;


        /// <summary>
        /// Also sets the combo index one higher to skip the Auto entry, then reassigns the list so
        /// the displayed FIR value is chosen again for the new coefficient.
        /// </summary>
        public int xintFIRCoefficient
        {
            get { return intFIRCoefficient; }
            set
            {
                this.intFIRCoefficient = value;
                OnPropertyChanged("xintFIRCoefficient");
                this.xintFIRCoefficientCmbIndex = value + 1;
                xlstFIRArray = lstFIRArray;

            }
        }

        /// <summary>
        /// Starts one above intFIRCoefficient because position 0 holds the Auto entry.
        /// </summary>
        int intFIRCoefficientCmbIndex = 2;
        public int xintFIRCoefficientCmbIndex
        {
            get { return intFIRCoefficientCmbIndex; }
            set
            {
                this.intFIRCoefficientCmbIndex = value;
                OnPropertyChanged("xintFIRCoefficientCmbIndex");
            }
        }

        string strAutoFIR = "Demod FIR BW";
        public string xstrAutoFIR
        {
            get
            {

                return strAutoFIR;
            }
            set
            {
                this.strAutoFIR = value;
                OnPropertyChanged("xstrAutoFIR");
                return;
            }
        }
        public bool xbAutoFirAvail = false;
        public bool bAutoFIR = false;
        /// <summary>
        /// Switches the label between "Demod FIR BW" and "Demod FIR BW (A)". It then reassigns the
        /// FIR list, so the shown value is chosen again and gains or drops the "Auto " prefix.
        /// </summary>
        public bool xbAutoFIR
        {
            get { return this.bAutoFIR; }
            set
            {
                this.bAutoFIR = value;
                OnPropertyChanged("bAutoFIR");
                if (this.bAutoFIR)
                {
                    this.xstrAutoFIR = "Demod FIR BW (A)";
                }
                else
                {
                    this.xstrAutoFIR = "Demod FIR BW";
                }
                xlstFIRArray = lstFIRArray;
                return;
            }
        }

        public string strAutoVideoFIR1 = "Video BW";
        public string xstrAutoVideoFIR1
        {
            get
            {
                return this.strAutoVideoFIR1;
            }
            set
            {
                this.strAutoVideoFIR1 = value;
                OnPropertyChanged("xstrAutoVideoFIR1");
            }
        }

        public bool bAutoVideoFIR1 = false;
        /// <summary>
        /// Toggles the label between "Video BW" and "Video BW (A)". xbAutoVideoFIR2 and
        /// xbAutoVideoFIR3 do the same for their own filters.
        /// </summary>
        public bool xbAutoVideoFIR1
        {
            get { return this.bAutoVideoFIR1; }
            set
            {
                this.bAutoVideoFIR1 = value;
                OnPropertyChanged("bAutoVideoFIR1");
                if (this.bAutoVideoFIR1)
                {

                    this.xstrAutoVideoFIR1 = "Video BW (A)";
                }
                else
                {
                    this.xstrAutoVideoFIR1 = "Video BW";
                }
            }
        }

        public string strAutoVideoFIR2 = "Video BW";
        public string xstrAutoVideoFIR2
        {
            get
            {
                return this.strAutoVideoFIR2;
            }
            set
            {
                this.strAutoVideoFIR2 = value;
                OnPropertyChanged("xstrAutoVideoFIR2");
            }
        }

        public bool bAutoVideoFIR2 = false;
        public bool xbAutoVideoFIR2
        {
            get { return this.bAutoVideoFIR2; }
            set
            {
                this.bAutoVideoFIR2 = value;
                OnPropertyChanged("bAutoVideoFIR2");
                if (this.bAutoVideoFIR2)
                {
                    this.xstrAutoVideoFIR2 = "Video BW (A)";
                }
                else
                {
                    this.xstrAutoVideoFIR2 = "Video BW";
                }
            }
        }

        public bool xbAutoVideoFIR3
        {
            get { return this.bAutoVideoFIR3; }
            set
            {
                this.strAutoVideoFIR3 = value ? "Video BW (A)" : "Video BW";
                this.bAutoVideoFIR3 = value;
                OnPropertyChanged("strAutoVideoFIR3");
                OnPropertyChanged("bAutoVideoFIR3");
            }

        }

        public bool bAutoVideoFIR3 = false;
        public string strAutoVideoFIR3 = "Video BW";
        /// <summary>
        /// These capability flags raise no change notification, so later writes do not refresh
        /// bound views.
        /// </summary>
        public bool xbHasVidCouple { get; set; } = true;
        public bool xbHasVidLP { get; set; } = true;
        public bool xbHasAE { get; set; } = true;
        public bool xbHasDQM { get; set; } = true;
        public bool xbHasViterbi { get; set; } = true;

        /// <summary>
        /// Matches the second default entry of lstFIRArray, which is position intFIRCoefficient + 1
        /// for the default coefficient 1.
        /// </summary>
        string strFIRValue = "1.5556M";

        public string xstrFIRValue
        {
            get { return strFIRValue; }
            set
            {
                strFIRValue = value;
                OnPropertyChanged("xstrFIRValue");
            }
        }

        /// <summary>
        /// Builds a video bandwidth list from the DDC frequency times fixed factors, each rounded
        /// to four decimals. It hands the list to xlstVFLS, whose setter refreshes the displayed
        /// text for the stored index.
        /// </summary>
        private void updateVBWA()
        {
            List<string> tmp = new List<string>();
            decimal[] bws = { 0.8M, 0.6M, 0.4M, 0.2M, 0.771428M, 0.642858M, 0.514286M, 0.471428M, 0.45M, 0.428572M, 0.385714M, 0.321429M, 0.3M, 0.257143M, 0.21486M };
            for (int i = 0; i < bws.Length; i++)
            {
                tmp.Add((Math.Round(uDDCFreq * bws[i], 4)).ToString() + " MHz");
            }
            xlstVFLS = tmp;

        }

        List<string> lstVFLS = new List<string>() { "2.0741M", "1.5556M", "1.0370M", "0.5185M", "2.000M", "1.6667M", "1.3333M", "1.2222M", "1.1667M", "1.1111M", "1.0000M", "0.8333M", "0.7778M", "0.6667M", "0.5570M" };

        /// <summary>
        /// The stored index intVFBW must be valid for the new list, or the indexer throws.
        /// </summary>
        public List<string> xlstVFLS
        {
            get { return lstVFLS; }
            set
            {
                lstVFLS = value;
                OnPropertyChanged("xlstVFLS");
                this.xstrVFBW = lstVFLS[this.intVFBW];
            }
        }


        int intVAFL = 0;
        public int xintVAFL
        {
            get { return this.intVAFL; }
            set
            {
                this.intVAFL = value;
                OnPropertyChanged("xintVAFL");
            }
        }

        int intVAF2 = 0;
        public int xintVAF2
        {
            get { return this.intVAF2; }
            set
            {
                this.intVAF2 = value;
                OnPropertyChanged("xintVAF2");
            }
        }

        List<string> lstVFFL = new List<string>() { "2.0741M", "1.5556M", "1.0370M", "0.5185M" };

        /// <summary>
        /// Assigning a list picks the video FIR text again at xintVFIRCoefficient. ElementAt throws
        /// if the coefficient lies outside the list.
        /// </summary>
        public List<string> xlstVFFL
        {
            get { return lstVFFL; }
            set
            {
                lstVFFL = value;
                OnPropertyChanged("xlstVFFL");
                this.xstrVFIRValue = lstVFFL.ElementAt(xintVFIRCoefficient);
            }
        }

        List<string> lstVFFL2 = new List<string>() { "2.0741M", "1.5556M", "1.0370M", "0.5185M" };

        /// <summary>
        /// Lists with fewer than four entries are replaced by the first video FIR list, so the
        /// second filter falls back to the first filter's choices.
        /// </summary>
        public List<string> xlstVFFL2
        {
            get { return lstVFFL2; }
            set
            {
                if (value.Count < 4)
                {
                    lstVFFL2 = this.lstVFFL;
                }
                else
                {
                    lstVFFL2 = value;
                }

                OnPropertyChanged("xlstVFFL2");
                this.xstrVFIR2Value = lstVFFL2.ElementAt(xintVFIR2Coefficient);
            }
        }

        int intVFIRCoefficient = 1;
        /// <summary>
        /// Reassigning the list re-runs its setter, which updates xstrVFIRValue for the new
        /// coefficient.
        /// </summary>
        public int xintVFIRCoefficient
        {
            get { return intVFIRCoefficient; }
            set
            {
                this.intVFIRCoefficient = value;
                OnPropertyChanged("xintVFIRCoefficient");
                xlstVFFL = lstVFFL;
            }
        }

        int intVFIR2Coefficient = 1;
        public int xintVFIR2Coefficient
        {
            get { return intVFIR2Coefficient; }
            set
            {
                this.intVFIR2Coefficient = value;
                OnPropertyChanged("xintVFIR2Coefficient");
                xlstVFFL2 = lstVFFL2;
            }
        }

        string strVFIRValue = "  M";
        /// <summary>
        /// Also raises xstrVFBW, whose getter may return this text.
        /// </summary>
        public string xstrVFIRValue
        {
            get { return strVFIRValue; }
            set
            {
                strVFIRValue = value;
                OnPropertyChanged("xstrVFIRValue");
                OnPropertyChanged("xstrVFBW");
            }
        }

        /// <summary>
        /// Builds the B list the same way as updateVBWA, but its setter does not refresh any
        /// selected text.
        /// </summary>
        private void updateVBWB()
        {
            List<string> tmp = new List<string>();
            decimal[] bws = { 0.8M, 0.6M, 0.4M, 0.2M, 0.771428M, 0.642858M, 0.514286M, 0.471428M, 0.45M, 0.428572M, 0.385714M, 0.321429M, 0.3M, 0.257143M, 0.21486M };
            for (int i = 0; i < bws.Length; i++)
            {
                tmp.Add((Math.Round(uDDCFreq * bws[i], 4)).ToString() + " MHz");
            }
            xlstVBWArrayB = tmp;
        }

        List<string> lstVBWArrayB = new List<string>() { "2.0741M", "1.5556M", "1.0370M", "0.5185M", "2.000M", "1.6667M", "1.3333M", "1.2222M", "1.1667M", "1.1111M", "1.0000M", "0.8333M", "0.7778M", "0.6667M", "0.5570M" };
        public List<string> xlstVBWArrayB
        {
            get { return lstVBWArrayB; }
            set
            {
                lstVBWArrayB = value;
                OnPropertyChanged("xlstVBWArrayB");
            }
        }

        string strVFIR2Value = "  M";
        public string xstrVFIR2Value
        {
            get { return strVFIR2Value; }
            set
            {
                strVFIR2Value = value;
                OnPropertyChanged("xstrVFIR2Value");
            }
        }

        string strDSDM;
        /// <summary>
        /// Display-mode code: "0" is off, "1" constellation, "2" eye and "3" the SDI bar. In
        /// multi-h CPM, "3" falls back to off. Other codes are stored without changing the flags.
        /// xbOFF, xbEye and xbConst are plain auto-properties that raise no notification.
        /// </summary>
        public string xstrDSDM
        {
            get { return strDSDM; }
            set
            {
                strDSDM = value;
                switch (value)
                {
                    case "0":
                        xbOFF = true;
                        xbEye = false;
                        xbConst = false;
                        xbSDIvis = false;
                        break;
                    case "1":
                        xbEye = false;
                        xbOFF = false;
                        xbConst = true;
                        xbSDIvis = false;
                        break;
                    case "2":
                        xbConst = false;
                        xbEye = true;
                        xbOFF = false;
                        xbSDIvis = false;
                        break;
                    case "3":
                        if (intDemodMode != (int)DEMOD_MODES.MULTI_H_CPM)
                        {
                            xbOFF = false;
                            xbEye = false;
                            xbConst = false;
                            xbSDIvis = true;
                        }
                        else
                        {
                            xbOFF = true;
                            xbEye = false;
                            xbConst = false;
                            xbSDIvis = false;
                        }
                        break;
                }
            }
        }

        bool bSDIvis = true;
        public bool xbSDIvis
        {
            get { return bSDIvis; }
            set
            {
                bSDIvis = value;
                OnPropertyChanged("xbSDIvis");
            }
        }

        double dSDI = 12;
        /// <summary>
        /// Each new SDI sample updates the numeric tag and feeds the peak hold and the running
        /// average.
        /// </summary>
        public double xdSDI
        {
            get { return dSDI; }
            set
            {
                dSDI = value;
                OnPropertyChanged("xdSDI");
                xstrSDITag = dSDI.ToString("0");
                setSDIMaxAvg(dSDI);
            }
        }

        string strSDITag = "12";
        public string xstrSDITag
        {
            get { return strSDITag; }
            set
            {
                strSDITag = value;
                OnPropertyChanged("xstrSDITag");
            }
        }

        double dSDIAvg_Width;
        public double xdSDIAvgWidth
        {
            get { return dSDIAvg_Width; }
            set
            {
                dSDIAvg_Width = value;
                OnPropertyChanged("xdSDIAvgWidth");
            }
        }

        double dSDIMax_Width;
        public double xdblSDIMaxWidth
        {
            get { return dSDIMax_Width; }
            set
            {
                dSDIMax_Width = value;
                OnPropertyChanged("xdblSDIMaxWidth");
            }
        }

        double dSDIMax = 12;
        /// <summary>
        /// The bar width maps 0 to 255 onto 5 to 105 as 100 * value / 255 + 5, so 51 gives 25 and
        /// 255 gives 105.
        /// </summary>
        public double xdSDIMax
        {
            get { return dSDIMax; }
            set
            {
                double min = 0;
                double max = 255;
                dSDIMax = value;
                OnPropertyChanged("xdSDIMax");
                xstrSDIMax = "Max: " + dSDIMax.ToString("0");
                xdblSDIMaxWidth = 100 * (dSDIMax - min) / (max - min) + 5;
            }
        }

        string strSDIMax = "Max: 12";
        public string xstrSDIMax
        {
            get { return strSDIMax; }
            set
            {
                strSDIMax = value;
                OnPropertyChanged("xstrSDIMax");
            }
        }

        string strSDIAvg = "Avg: 12";
        public string xstrSDIAvg
        {
            get { return strSDIAvg; }
            set
            {
                strSDIAvg = value;
                OnPropertyChanged("xstrSDIAvg");
            }
        }

        /// <summary>
        /// Holds the most recent 30 SDI samples for the running average.
        /// </summary>
        Queue<double> avgQueue = new Queue<double>();

        /// <summary>
        /// The maximum is a peak hold: it only rises here and falls only when xdSDIMax is set
        /// directly. The average covers the newest 30 samples, and since each sample is enqueued
        /// first, count is never zero. For example, samples 10, 20 and 30 give "Avg: 20" and a
        /// width of 100 * 20 / 255 + 5, about 12.8.
        /// </summary>
        private void setSDIMaxAvg(double dd)
        {
            double min = 0;
            double max = 255;
            if (dd > dSDIMax)
                xdSDIMax = dd;

            avgQueue.Enqueue(dd);
            if (avgQueue.Count > 30)
                avgQueue.Dequeue();

            double sum = 0;
            int count = 0;
            foreach (double val in avgQueue)
            {
                sum += val;
                count++;
            }
            double avg = sum / count;
            xdSDIAvgWidth = 100 * (avg - min) / (max - min) + 5;
            xstrSDIAvg = "Avg: " + avg.ToString("0");
        }

        public bool xbOFF { get; set; }
        public bool xbEye { get; set; }
        public bool xbConst { get; set; }

        int intCDS1 = 0;
        public int xintCDS1
        {
            get { return this.intCDS1; }
            set
            {
                this.intCDS1 = value;
                OnPropertyChanged("xintCDS1");
            }
        }

        int intCDS2 = -1;
        public int xintCDS2
        {
            get { return this.intCDS2; }
            set
            {
                this.intCDS2 = value;
                OnPropertyChanged("xintCDS2");
            }
        }

        bool bHASPALZ = false;
        public bool xbHASPALZ
        {
            get { return bHASPALZ; }
            set
            {
                bHASPALZ = value;
            }
        }

        int intCVDZ = 0;
        public int xintCVDZ
        {
            get { return this.intCVDZ; }
            set
            {
                this.intCVDZ = value;
                OnPropertyChanged("xintCVDZ");

            }
        }

        int intCPAL_A = 0;
        public int xintCPAL_A
        {
            get { return this.intCPAL_A; }
            set
            {
                this.intCPAL_A = value;
                OnPropertyChanged("xintCPAL_A");

            }
        }

        int intCPAL_B = 0;
        public int xintCPAL_B
        {
            get { return this.intCPAL_B; }
            set
            {
                this.intCPAL_B = value;
                OnPropertyChanged("xintCPAL_B");

            }
        }

        int intCSFQ = 0;
        /// <summary>
        /// The numeric setting drives the compact text through formatMK, so 1,500,000 gives "1.5
        /// M". xstrCSFQ has a private setter and changes only this way.
        /// </summary>
        public int xintCSFQ
        {
            get { return this.intCSFQ; }
            set
            {
                this.intCSFQ = value;
                OnPropertyChanged("xintCSFQ");
                this.xstrCSFQ = this.formatMK(value);
                OnPropertyChanged("xstrCSFQ");
            }
        }

        public string xstrCSFQ
        {
            get; private set;
        }



        int intCSDR = 0;
        /// <summary>
        /// Same pattern with formatBps, so 9,600 gives "9.6 kbps".
        /// </summary>
        public int xintCSDR
        {
            get { return this.intCSDR; }
            set
            {
                this.intCSDR = value;
                OnPropertyChanged("xintCSDR");
                this.xstrCSDR = this.formatBps(value);
                OnPropertyChanged("xstrCSDR");
            }
        }
        public string xstrCSDR
        {
            get; private set;
        }

        double dCSLC = 0.00;
        public double xdCSLC
        {
            get { return this.dCSLC; }
            set
            {
                this.dCSLC = value;

                OnPropertyChanged("xdCSLC");


            }
        }

        double dCSLB = 0.00;
        public double xdCSLB
        {
            get { return this.dCSLB; }
            set
            {
                this.dCSLB = value;

                OnPropertyChanged("xdCSLB");
            }
        }

        string strCSLC = "";
        public string xstrCSLC
        {
            get { return this.strCSLC; }
            set
            {
                double dd = Convert.ToDouble(value);

                this.strCSLC = dd.ToString("#.##");
                OnPropertyChanged("xstrCSLC");
            }
        }

        string strCSLB = "";
        public string xstrCSLB
        {
            get { return this.strCSLB; }
            set
            {
                double dd = Convert.ToDouble(value);

                this.strCSLB = dd.ToString("#.##");
                OnPropertyChanged("xstrCSLB");
            }
        }

        public bool bScBsLoopBWVis = false;
        /// <summary>
        /// The property setter is private and is called only from the mode switch in xintDemodMode.
        /// </summary>
        public bool xbScBsLoopBWVis
        {
            get { return this.bScBsLoopBWVis; }
            private set
            {
                this.bScBsLoopBWVis = value;
                OnPropertyChanged("xbScBsLoopBWVis");
            }
        }

        public bool bScCLoopBWVis = false;
        public bool xbScCLoopBWVis
        {
            get { return this.bScCLoopBWVis; }
            private set
            {
                this.bScCLoopBWVis = value;
                OnPropertyChanged("xbScCLoopBWVis");
            }
        }

        /// <summary>
        /// From here the bit error test and frame sync properties store values without conversion
        /// and raise a notification under their own names.
        /// </summary>
        bool boolBTEN = false;
        public bool BTEN
        {
            get { return boolBTEN; }
            set
            {
                boolBTEN = value;
                OnPropertyChanged("BTEN");
            }
        }

        uint uintBTTL = 0;
        public uint BTTL
        {
            get { return uintBTTL; }
            set
            {
                uintBTTL = value;
                OnPropertyChanged("BTTL");
            }
        }

        int intREST = 0;
        public int REST
        {
            get { return intREST; }
            set
            {
                intREST = value;
                OnPropertyChanged("REST");
            }
        }

        int intBTMO = 0;
        public int BTMO
        {
            get { return intBTMO; }
            set
            {
                intBTMO = value;
                OnPropertyChanged("BTMO");
            }
        }

        ulong ulnBTER = 0;
        public ulong BTER
        {
            get { return ulnBTER; }
            set
            {
                ulnBTER = value;
                OnPropertyChanged("BTER");
            }
        }

        double intBERG = 0;
        public double BERG
        {
            get { return intBERG; }
            set
            {
                intBERG = value;
                OnPropertyChanged("BERG");
            }
        }

        ulong ulnBTCB = 0;
        public ulong BTCB
        {
            get { return ulnBTCB; }
            set
            {
                ulnBTCB = value;
                OnPropertyChanged("BTCB");
            }
        }

        ulong ulnBTCE = 0;
        public ulong BTCE
        {
            get { return ulnBTCE; }
            set
            {
                ulnBTCE = value;
                OnPropertyChanged("BTCE");
            }
        }

        double dBERC = 0.00;
        public double BERC
        {
            get { return dBERC; }
            set
            {
                dBERC = value;
                OnPropertyChanged("BERC");
            }
        }

        bool boolBTLK = false;
        public bool BTLK
        {
            get { return boolBTLK; }
            set
            {
                boolBTLK = value;
                OnPropertyChanged("BTLK");
            }
        }

        bool boolBTLS = false;
        public bool BTLS
        {
            get { return boolBTLS; }
            set
            {
                boolBTLS = value;
                OnPropertyChanged("BTLS");
            }
        }

        int intBETI = 0;
        public int BETI
        {
            get { return intBETI; }
            set
            {
                intBETI = value;
                OnPropertyChanged("BETI");
            }
        }

        int intBMUX = 0;
        public int BMUX
        {
            get { return intBMUX; }
            set
            {
                intBMUX = value;
                OnPropertyChanged("BMUX");
            }
        }

        int intFBPW = 0;
        public int FBPW
        {
            get { return intFBPW; }
            set
            {
                intFBPW = value;
                OnPropertyChanged("FBPW");
            }
        }

        int intWPFM = 0;
        public int WPFM
        {
            get { return intWPFM; }
            set
            {
                intWPFM = value;
                OnPropertyChanged("WPFM");
            }
        }

        uint uintFSPT = 0;
        public uint FSPT
        {
            get { return uintFSPT; }
            set
            {
                uintFSPT = value;
                OnPropertyChanged("FSPT");
            }
        }

        int intFSLN = 0;
        public int FSLN
        {
            get { return intFSLN; }
            set
            {
                intFSLN = value;
                OnPropertyChanged("FSLN");
            }
        }

        int intTHRS = 0;
        public int THRS
        {
            get { return intTHRS; }
            set
            {
                intTHRS = value;
                OnPropertyChanged("THRS");
            }
        }

        bool bFSLK = false;
        public bool FSLK
        {
            get { return bFSLK; }
            set
            {
                bFSLK = value;
                OnPropertyChanged("FSLK");
            }
        }

        /// <summary>
        /// Fixed at true; the property has no setter.
        /// </summary>
        public bool FSEN
        {
            get { return true; }
        }

        bool bSCBE = false;
        public bool SCBE
        {
            get { return bSCBE; }
            set
            {
                bSCBE = value;
                OnPropertyChanged("SCBE");
            }
        }

        int intSRT0 = 0;
        public int SRT0
        {
            get { return intSRT0; }
            set
            {
                intSRT0 = value;
                OnPropertyChanged("SRT0");
            }
        }

        double dB0LB = 0;
        public double B0LB
        {
            get { return dB0LB; }
            set
            {
                dB0LB = value;
                OnPropertyChanged("B0LB");
            }
        }

        int intFCS0 = 0;
        public int FCS0
        {
            get { return intFCS0; }
            set
            {
                intFCS0 = value;
                OnPropertyChanged("FCS0");
            }
        }

        int intMFS0 = 0;
        public int MFS0
        {
            get { return intMFS0; }
            set
            {
                intMFS0 = value;
                OnPropertyChanged("MFS0");
            }
        }

        bool bDC0E = false;
        public bool DC0E
        {
            get { return bDC0E; }
            set
            {
                bDC0E = value;
                OnPropertyChanged("DC0E");
            }
        }

        bool bAG0E = false;
        public bool AG0E
        {
            get { return bAG0E; }
            set
            {
                bAG0E = value;
                OnPropertyChanged("AG0E");
            }
        }

        bool bCF0E = false;
        public bool CF0E
        {
            get { return bCF0E; }
            set
            {
                bCF0E = value;
                OnPropertyChanged("CF0E");
            }
        }

        bool bMF0E = false;
        public bool MF0E
        {
            get { return bMF0E; }
            set
            {
                bMF0E = value;
                OnPropertyChanged("MF0E");
            }
        }

        bool bSEI0 = false;
        public bool SEI0
        {
            get { return bSEI0; }
            set
            {
                bSEI0 = value;
                OnPropertyChanged("SEI0");
            }
        }

        bool bHI0Z = false;
        public bool HI0Z
        {
            get { return bHI0Z; }
            set
            {
                bHI0Z = value;
                OnPropertyChanged("HI0Z");
            }
        }

        bool bBS0L = false;
        public bool BS0L
        {
            get { return bBS0L; }
            set
            {
                bBS0L = value;
                OnPropertyChanged("BS0L");
            }
        }

        bool bPNEN = false;
        /// <summary>
        /// The PN properties notify only when the value actually changes, so polling with the same
        /// value does not refresh the view.
        /// </summary>
        public bool PNEN
        {
            get { return bPNEN; }
            set
            {
                if (value != this.bPNEN)
                {
                    this.bPNEN = value;
                    OnPropertyChanged("PNEN");
                }
            }
        }

        int intPNBR = 0;
        public int PNBR
        {
            get { return intPNBR; }
            set
            {
                if (value != this.intPNBR)
                {
                    this.intPNBR = value;
                    OnPropertyChanged("PNBR");
                }
            }
        }

        int intPNMO = 0;
        public int PNMO
        {
            get { return intPNMO; }
            set
            {
                if (value != this.intPNMO)
                {
                    this.intPNMO = value;
                    OnPropertyChanged("PNMO");
                }
            }
        }

        int intPENC = 0;
        public int PENC
        {
            get { return intPENC; }
            set
            {
                if (value != this.intPENC)
                {
                    this.intPENC = value;
                    OnPropertyChanged("PENC");
                }
            }
        }

        int intPINV = 0;
        public int PINV
        {
            get { return intPINV; }
            set
            {
                if (value != this.intPINV)
                {
                    this.intPINV = value;
                    OnPropertyChanged("PINV");
                }
            }
        }

        int intPERR = 0;
        public int PERR
        {
            get { return intPERR; }
            set
            {
                if (value != this.intPERR)
                {
                    this.intPERR = value;
                    OnPropertyChanged("PERR");
                }
            }
        }

        int intPSER = 0;
        public int PSER
        {
            get { return intPSER; }
            set
            {
                if (value != this.intPSER)
                {
                    this.intPSER = value;
                    OnPropertyChanged("PSER");
                }
            }
        }

        double dMSE0 = -999999.9;
        /// <summary>
        /// Setting raises strEBNO before strBEP. strBEP shows bitErrorProbability as stored by the
        /// last strEBNO evaluation, so strEBNO has to be read first for strBEP to be current.
        /// </summary>
        public double MSE0
        {
            get { return dMSE0; }
            set
            {
                this.dMSE0 = value;
                OnPropertyChanged("MSE0");
                OnPropertyChanged("strEBNO");
                OnPropertyChanged("strBEP");
            }
        }

        /// <summary>
        /// Written only as a side effect of the strEBNO getter, on an R6070 with an MPU version
        /// above 88.
        /// </summary>
        double bitErrorProbability = 0;

        string xstrEBNO = "";
        /// <summary>
        /// A text set from outside takes precedence as long as it contains "dB". Otherwise Eb/No is
        /// derived from MSE0 times -0.078125, so an MSE0 of -128 gives 10.0 dB before any
        /// correction.
        /// </summary>
        public string strEBNO
        {
            get
            {
                if (!String.IsNullOrEmpty(xstrEBNO) && xstrEBNO.Contains("dB"))
                {
                    return xstrEBNO;
                }


                double eb;

                eb = dMSE0 * -0.078125;

                int mpu;
                // strMPUV is parsed raw here, without stripping a "v", and a failed parse leaves
                // 0.
                int.TryParse(strMPUV, out mpu);
                if (bIsR6070)
                {                   

                    // Below MPU version 88, SOQPSK, multi-h CPM, OQPSK and Trellis SOQPSK lose 3
                    // dB. At exactly 88 nothing is adjusted.
                    if (mpu < 88)
                    {
                        if (intDemodMode == 9 || intDemodMode == 8 || intDemodMode == 10 || intDemodMode == (int)DEMOD_MODES.Trellis_SOQPSK)
                        {
                            eb -= 3;
                        }
                    }
                    else if (mpu > 88)
                    {
                        switch (intDemodMode)
                        {
                            case (int)DEMOD_MODES.PCM_FM:
                            case (int)DEMOD_MODES.FM:
                            case (int)DEMOD_MODES.WBPCM_FM:

                                // Each branch bends eb with a mode-specific curve chosen by
                                // xbADEQ, then derives the error probability from the corrected
                                // value. For PCM-FM with xbADEQ off, eb 15 gives 15 - 1.5 - 0 =
                                // 13.5 dB, and a probability of 0.5 * exp(-0.7 * 10^1.35), about
                                // 7.8E-8.
                                if (bADEQ)
                                    eb = eb + 1.9 - Math.Pow((eb - 11.0) / 4.5, 2.0);
                                else
                                    eb = eb - 1.5 - Math.Pow((15.0 - eb) / 5.25, 2.0);

                                bitErrorProbability = (0.5 * Math.Exp(-0.7 * Math.Pow(10.0, eb / 10.0)));
                                break;
                            case (int)DEMOD_MODES.TRELLIS_FM:

                                if (bADEQ)
                                    eb = eb + 2.1 - Math.Pow((15.0 - eb) / 7.5, 2.0);
                                else
                                    eb = eb - 1.3 - Math.Pow((15.0 - eb) / 7.0, 2.0);

                                bitErrorProbability = Math.Exp(-1.15 * Math.Pow(6.0, (eb + 3.25) / 10.0));
                                break;
                            case (int)DEMOD_MODES.MULTI_H_CPM:

                                // Multi-h CPM leaves eb as is. At eb 7 the squared term is 0, so
                                // the probability is 2.75^-2, about 0.13.
                                bitErrorProbability = Math.Pow(2.75, (-Math.Pow(eb - 4.0 - 3.0, 2.0) - 20.0) / 10.0);
                                break;
                            default:

                                // With xbADEQ on, eb 11 becomes 11 + 4 - 0 = 15 dB before the
                                // probability is computed.
                                if (bADEQ)
                                    eb = eb + 4.0 - ((11.0 - eb) / 3.5);
                                else
                                    eb = eb - 2.0 + Math.Pow((eb - 4.0) / 5.5, 2.0);

                                bitErrorProbability = (0.7 * BIST.erfc(Math.Pow(Math.Pow(10.0, (eb - 1.7) / 10.0), 0.48)));
                                break;
                        }
                    }
                }

                // One decimal with a dB suffix. Cards other than the R6070 show the uncorrected
                // value.
                return String.Format("{0:0.0} dB", eb);
            }
            set
            {
                xstrEBNO = value;
                OnPropertyChanged("strEBNO");
                OnPropertyChanged("strBEP");
            }
        }

        /// <summary>
        /// Only an R6070 qualifies, and the listed modes never do. Other modes need an MPU version
        /// of at least 34, an FPGA1 version above 500, and either an MPU version above 88 or xbADEQ
        /// set.
        /// </summary>
        public bool EBNO_AVAIL
        {
            get
            {
                if (!bIsR6070)
                    return false;

                switch (this.xintDemodMode)
                {
                    case (int)DEMOD_MODES.AQPSK:
                    case (int)DEMOD_MODES.OQPSK:
                    case (int)DEMOD_MODES.PM:
                    case (int)DEMOD_MODES.BPSK:
                    case (int)DEMOD_MODES.QPSK:
                    case (int)DEMOD_MODES.UQPSK:
                    case (int)DEMOD_MODES.FM:
                    case (int)DEMOD_MODES.NTSC_Video:
                    case (int)DEMOD_MODES.PM_PSK:
                    case (int)DEMOD_MODES.FM_FM:
                    case (int)DEMOD_MODES.WBPCM_FM:
                    case (int)DEMOD_MODES.RC_OQPSK:
                        return false;
                    default:
                        int mv, f1v;

                        int.TryParse(xstrMPUV.Remove(0, 1), out mv);

                        int.TryParse(xstrFPGA1.Remove(0, 1), out f1v);

                        if (mv < 34 || f1v <= 500 || (mv <= 88 && this.xbADEQ == false))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }


                }
            }
        }

        bool bRSEN = false;
        public bool xbRSEN
        {
            get { return bRSEN; ; }
            set
            {
                bRSEN = value;
                OnPropertyChanged("xbRSEN");
            }
        }

        int intRSKC = 0;
        public int xintRSKC
        {
            get { return this.intRSKC; }
            set
            {
                if (this.intRSKC != value)
                {
                    this.intRSKC = value;
                    OnPropertyChanged("xintRSKC");
                }
            }
        }

        /// <summary>
        /// Parses the text as a decimal unsigned integer and stores it as upper-case hex, so "255"
        /// becomes "FF". It notifies only on change, and non-numeric text throws from uint.Parse.
        /// </summary>
        string strRSSW = "";
        public string xstrRSSW
        {
            get
            {
                return strRSSW;
            }
            set
            {
                string tmp = (uint.Parse(value)).ToString("X");
                if (strRSSW != tmp)
                {
                    strRSSW = tmp;
                    OnPropertyChanged("xstrRSSW");
                }
            }
        }
        /// <summary>
        /// Two-decimal scientific notation of the value last computed by strEBNO, so 0.000000078
        /// shows as "7.80E-8".
        /// </summary>
        public string strBEP
        {
            get
            {
                return String.Format("{0:0.00E0}", bitErrorProbability);
            }
        }

        /// <summary>
        /// Convert.ToInt32 is applied to strMPUV directly, so it must hold a plain integer or this
        /// getter throws.
        /// </summary>
        public bool BEP_AVAIL
        {
            get { return (Convert.ToInt32(strMPUV) > 88) && bIsR6070; }
        }

        /// <summary>
        /// Returns 0 when strMPUV does not parse.
        /// </summary>
        public int MPU_Version
        {
            get
            {
                int mpuVersion;
                int.TryParse(strMPUV, out mpuVersion);
                return mpuVersion;
            }
        }

        /// <summary>
        /// The declaration order sets the integer values stored in xintBSIC.
        /// </summary>
        public enum InputCodeSettings
        {
            NRZ_L, NRZ_I, NRZ_M, NRZ_S,
            BiP_L, BiP_I, BiP_M, BiP_S,
            DM_M, DM_S, MDM_S, MDM_M
        }
        #endregion

        /// <summary>
        /// Copies the delegate first, so a handler removed between the check and the call cannot
        /// cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Setting true requests cancellation of any running worker and starts a 20-second timeout
        /// on a new BackgroundWorker. Setting true while already waiting returns early, so the
        /// timeout is not restarted. Setting false requests cancellation of the current worker.
        /// </summary>
        public bool xbWaiting
        {
            get { return bWaiting; }
            set
            {
                if (value && bWaiting)
                    return;
                bWaiting = value;
                OnPropertyChanged("xbWaiting");

                if (value)
                {

                    if (bw != null && bw.CancellationPending == false)
                    {
                        bw.CancelAsync();
                    }


                    bw = new BackgroundWorker();
                    bw.WorkerSupportsCancellation = true;

                    // what to do in the background thread
                    bw.DoWork += new DoWorkEventHandler(bw_DoWork);

                    bw.RunWorkerAsync();

                }
                else if (bw != null)
                {
                    bw.CancelAsync();
                } 
            }
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker sleeps the full 20 seconds, then clears xbWaiting if it is still set,
            // which raises the change on the worker thread.
            System.Threading.Thread.Sleep(20000);
            if (xbWaiting == true)
            {
                xbWaiting = false;
                System.Console.WriteLine("UPDT BW Sleep Time-Out ==================================================");
            }
        }

        bool bWaiting = false;            
    }
}
