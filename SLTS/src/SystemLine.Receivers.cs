/*
 * Builds the display model for one receiving system from its remote channel objects and then keeps
 * it current. olderCardSupport derives capability flags from the fitted cards (CRD), the remote
 * system type and version (univChannel.STYPE, VERS) and firmware strings, and writes them into the
 * combiner (CD), receiver (RD), demodulator (DD) and TMoIP (TMCD) data objects.
 * readUniversalChannel and readReceiver copy the current system and per-receiver settings into UCD
 * and RD, each field guarded on its own so one bad value does not stop the rest.
 * univChannel_Changed and RxChannel_Changed receive remote setting updates, move them onto the UI
 * dispatcher and update the same objects. The display list UCD.xstrRXNames is filled by
 * readReceiver and later indexed by receiver number in RxChannel_Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System_Level_Telemetry_Library;

namespace SLTS
{
    public partial class SystemLine : UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Applies per-card feature rules after the card, combiner, receiver and demodulator arrays
        /// are filled; it reads intDemodCount, intCmbrCount, intRcvrCount and intCardCount as the
        /// bounds for DD, CD, RD and CRD, and later steps can overwrite flags set by earlier ones,
        /// so the order of the blocks matters.
        /// </summary>
        private void olderCardSupport()
        {
            // Combiner k shows firstChannels[k] and secondChannels[k] as its inputs, so combiner 0
            // lists Chan. 1 and Chan. 2 and combiner 1 lists Chan. 3 and Chan. 4.
            string[] firstChannels = new string[]
            {
                "Chan. 1",
                "Chan. 3"
            };
            string[] secondChannels = new string[]
            {
                "Chan. 2",
                "Chan. 4"
            };
            // Both flags start false; the scan below breaks at the first demodulator with either
            // kind of hardware, so at most one of them ends up true, and NGR is checked first on
            // each demodulator.
            bool hasNgr = false;
            bool hasR6080 = false;
            for (int i = 0; i < this.intDemodCount; i++)
            {
                if (this.DD[i].NGR_HW_Avail)
                {
                    hasNgr = true;
                    break;
                }
                if (this.DD[i].R6080_DCMB_HW_Avail)
                {
                    hasR6080 = true;
                    break;
                }
            }
            // Sets the combiner display switches for the detected hardware; if neither flag is set
            // the combiners keep whatever visibility they already had.
            for (int j = 0; j < this.intCmbrCount; j++)
            {
                if (hasNgr)
                {
                    this.CD[j].xbIsNGRDigitalCombiner = true;
                    this.CD[j].xbAGCPolarityLabelVisibility = false;
                    this.CD[j].xbAGCAPolarityVisibility = false;
                    this.CD[j].xbAGCBPolarityVisibility = false;
                    this.CD[j].xbAGCSlopeLabelVisibility = false;
                    this.CD[j].xbAGCASlopeVisibility = false;
                    this.CD[j].xbAGCBSlopeVisibility = false;
                    this.CD[j].xbHasAMImpedance = true;
                    this.CD[j].xbHasAMPolarity = false;
                    this.CD[j].xbHasAgcImp = true;
                    this.CD[j].xbBSSPanelVisibility = false;
                    this.CD[j].showAMControls = true;
                    this.CD[j].xbHasAMFilter = false;
                    this.CD[j].xbAGCBVisibility = false;
                    this.CD[j].xbAGCZeroVisibility = false;
                }
                else if (hasR6080)
                {
                    // The R6080 branch hides polarity, slope, zero and BSS controls like the NGR
                    // branch, but also shows the second AGC meter and the balance panel and
                    // relabels the AGC A meter as plain "AGC".
                    this.CD[j].xbIsR6080DigitalCombiner = true;
                    this.CD[j].xbBSSPanelVisibility = false;
                    this.CD[j].xbAGCBVisibility = false;
                    this.CD[j].xbAGC2MeterVisibility = true;
                    this.CD[j].xbAGCZeroVisibility = false;
                    this.CD[j].xbBalancePanelVisibility = true;
                    this.CD[j].xbRx0ZeroVisibility = false;
                    this.CD[j].xbRx1ZeroVisibility = false;
                    this.CD[j].xbAGCPolarityLabelVisibility = false;
                    this.CD[j].xbAGCAPolarityVisibility = false;
                    this.CD[j].xbAGCBPolarityVisibility = false;
                    this.CD[j].xbAGCSlopeLabelVisibility = false;
                    this.CD[j].xbAGCASlopeVisibility = false;
                    this.CD[j].xbAGCBSlopeVisibility = false;
                    this.CD[j].xstrAGCALabelText = "AGC";
                    this.CD[j].showAMControls = true;
                    this.CD[j].xbHasAMFilter = false;
                    this.CD[j].xbHasAMPolarity = false;
                    this.CD[j].xbHasAMImpedance = true;
                    this.CD[j].xbHasAgcImp = true;
                }
            }
            // Second combiner pass: card part number, input list and firmware names refine the
            // flags set above, and the last step here can clear the NGR/R6080 markers again.
            for (int k = 0; k < this.intCmbrCount; k++)
            {
                if (this.CRD[this.CD[k].xintCard].xstrPN == "PCDC608")
                {
                    this.CD[k].xbIsPCDC608 = true;
                }
                else if (this.CRD[this.CD[k].xintCard].xstrPN == "PCDC606")
                {
                    this.CD[k].xbIsPCDC606 = true;
                }
                // The input list always starts with "Combined" and the two channels; a D6010-205
                // card adds "RSS", a digital combiner adds "Best Source Select", and any other
                // card gets only three entries.
                if (this.CRD[this.CD[k].xintCard].xstrPN == "D6010-205")
                {
                    this.CD[k].xstrCMLS = new List<string>
                    {
                        "Combined",
                        firstChannels[k],
                        secondChannels[k],
                        "RSS"
                    };
                }
                else if (this.CD[k].xbIsR6080DigitalCombiner || this.CD[k].xbIsNGRDigitalCombiner)
                {
                    this.CD[k].xstrCMLS = new List<string>
                    {
                        "Combined",
                        firstChannels[k],
                        secondChannels[k],
                        "Best Source Select"
                    };
                }
                else
                {
                    this.CD[k].xstrCMLS = new List<string>
                    {
                        "Combined",
                        firstChannels[k],
                        secondChannels[k]
                    };
                }
                // Scans the first eight firmware-name slots of the combiner's card; more than one
                // name can match, so a card can end up marked both DC601 and DC602 or gain the
                // full AM control set.
                for (int l = 0; l < CardData.MicroSlots; l++)
                {
                    if (this.CRD[this.CD[k].xintCard].xstrFWName[l] == "DC601")
                    {
                        this.CD[k].xbIsPCDC601 = true;
                    }
                    if (this.CRD[this.CD[k].xintCard].xstrFWName[l] == "DC602")
                    {
                        this.CD[k].xbIsPCDC602 = true;
                    }
                    if (this.CRD[this.CD[k].xintCard].xstrFWName[l] == "DvCmbPrPtD")
                    {
                        this.CD[k].showAMControls = true;
                        this.CD[k].xbHasAMFilter = true;
                        this.CD[k].xbHasAMPolarity = true;
                        this.CD[k].xbHasAgcImp = true;
                    }
                }
                // A recognised PC-series combiner takes precedence: its NGR and R6080
                // digital-combiner markers are cleared even if they were set in the first pass,
                // although the input list above was already chosen with them.
                if (this.CD[k].xbIsPCDC601 || this.CD[k].xbIsPCDC602 || this.CD[k].xbIsPCDC606 || this.CD[k].xbIsPCDC608)
                {
                    this.CD[k].xbIsNGRDigitalCombiner = false;
                    this.CD[k].xbIsR6080DigitalCombiner = false;
                }
            }
            // Receiver pass: copies the card revision, marks the remote system type and derives
            // AM, AGC and AFC capabilities from part number, revision and firmware.
            for (int m = 0; m < this.intRcvrCount; m++)
            {
                this.RD[m].xstrHWRev = this.CRD[this.RD[m].xintCard].xstrRev;
                // RC300 is tested before RC100, so a type string containing both marks only
                // xbisRC300.
                if (this.univChannel.STYPE.Contains("RC300"))
                {
                    this.RD[m].xbisRC300 = true;
                }
                else if (this.univChannel.STYPE.Contains("RC100"))
                {
                    this.RD[m].xbisRC100 = true;
                }
                // Any of the first eight firmware slots named T602M marks the receiver as PCT602.
                for (int n = 0; n < CardData.MicroSlots; n++)
                {
                    if (this.CRD[this.RD[m].xintCard].xstrFWName[n] == "T602M")
                    {
                        this.RD[m].xbIsPCT602 = true;
                    }
                }
                if (this.CRD[this.RD[m].xintCard].xstrPN == "PCT603")
                {
                    string rev = this.CRD[this.RD[m].xintCard].xstrRev;
                    // Strips every non-digit from the revision text, so "Rev 9" becomes "9" and
                    // gives revision 9.
                    Regex regex = new Regex("[^\\d]");
                    rev = regex.Replace(rev, "");
                    int revision;
                    int.TryParse(rev, out revision);
                    double fwVersion = 0.0;
                    // Only the two lowest firmware slots are examined, and only one whose address
                    // parses to 101 through 119 supplies a version; if both qualify the second
                    // wins, and if none does fwVersion stays 0.0.
                    for (int slot = 0; slot < 2; slot++)
                    {
                        int address = 0;
                        int.TryParse(this.CRD[this.RD[m].xintCard].xstrAddress[slot], out address);
                        if (address > 100 && address < 120)
                        {
                            string fwVer = this.CRD[this.RD[m].xintCard].xstrFWVer[slot];
                            // Removes letters and spaces, so "V 3.01" becomes "3.01" and parses to
                            // 3.01; a failed parse leaves fwVersion at 0.
                            Regex regex2 = new Regex("[A-Za-z ]");
                            fwVer = regex2.Replace(fwVer, "");
                            double.TryParse(fwVer, out fwVersion);
                        }
                    }
                    // Worked example: revision 9 with firmware 3.01 gets R9, manual gain, expanded
                    // AM filter, AGC impedance, AM filter and AFC reference; revision 8 loses R9
                    // and manual gain but keeps AGC impedance and AM filter; revision 1 loses the
                    // AFC reference as well.
                    if (revision > 8)
                    {
                        this.RD[m].xbIsPCT603R9 = true;
                        this.RD[m].xbHasAGCManualGain = true;
                        if (fwVersion >= 3.01)
                        {
                            this.RD[m].xbHasExpandedAMFilter = true;
                        }
                        else
                        {
                            this.RD[m].xbHasExpandedAMFilter = false;
                        }
                    }
                    else
                    {
                        this.RD[m].xbIsPCT603R9 = false;
                        this.RD[m].xbHasAGCManualGain = false;
                    }
                    if (revision > 7)
                    {
                        this.RD[m].xbHasAGCImpd = true;
                        this.RD[m].xbHasAMFilter = true;
                    }
                    else
                    {
                        this.RD[m].xbHasAGCImpd = false;
                        this.RD[m].xbHasAMFilter = false;
                    }
                    this.RD[m].xbHasAMImpedance = true;
                    // AFC reference is offered from revision 2 upward.
                    this.RD[m].xbHasAfcRef = revision > 1;
                }
                else if (this.CRD[this.RD[m].xintCard].xstrPN.Contains("SCR6010"))
                {
                    this.RD[m].xbHasAMFilter = true;
                    this.RD[m].xbHasAGCImpd = true;
                }
                else if (this.univChannel.STYPE.Contains("RC100"))
                {
                    this.RD[m].xbHasAMImpedance = true;
                    this.RD[m].xbHasAMFilter = true;
                }
                else
                {
                    this.RD[m].xbHasAMImpedance = false;
                }
                // DMD-10101 (with or without the hyphen), NGR2010 and NGR1000 receivers always get
                // AGC impedance and never AFC.
                if (this.CRD[this.RD[m].xintCard].xstrPN.Contains("DMD-10101") || this.CRD[this.RD[m].xintCard].xstrPN.Contains("DMD10101") || this.CRD[this.RD[m].xintCard].xstrPN == "NGR2010" || this.CRD[this.RD[m].xintCard].xstrPN == "NGR1000")
                {
                    this.RD[m].xbHasAGCBImpedance = false;
                    this.RD[m].xbHasAGCImpd = true;
                    this.RD[m].xbHasAFC = false;
                }
                // AGC B impedance is recomputed here from both flags, so after this line it is
                // true only when the receiver has AGC impedance and AGC B controls.
                this.RD[m].xbHasAGCBImpedance = (this.RD[m].xbHasAGCImpd && this.RD[m].xbHasAGCBControls);
                // Any NGR demodulator found in the first scan gives every receiver AM impedance,
                // overriding the "false" set for other card types above.
                if (hasNgr)
                {
                    this.RD[m].xbHasAMImpedance = true;
                }
                if (this.CRD[this.RD[m].xintCard].xstrPN.Contains("TRK1000"))
                {
                    this.RD[m].xbIsTRK1000 = true;
                }
                // Receivers whose index is at or beyond intDemodCount get xbHasDemod set; with 2
                // demodulators, receivers 2 and 3 are marked and receivers 0 and 1 are left
                // unchanged.
                if (this.intDemodCount < m + 1)
                {
                    this.RD[m].xbHasDemod = true;
                }
                if (this.RD[m].xbIsSCR6010orNGR1000)
                {
                    this.RD[m].xbHasCIF = true;
                }
            }
            // Demodulator pass: decides automatic FIR availability from the remote software
            // version, then scope, video, DQM, AE, Viterbi and demod-switch availability from
            // cards and firmware.
            for (int demod = 0; demod < this.intDemodCount; demod++)
            {
                if (this.univChannel.STYPE.Contains("RC300"))
                {
                    try
                    {
                        this.DD[demod].isRC300 = true;
                        Version remoteVersion = new Version(Regex.Replace(this.univChannel.VERS, "[^\\d.]", ""));
                        Version minVersion = new Version("2.0.10.12");
                        if (remoteVersion >= minVersion)
                        {
                            this.DD[demod].xbAutoFirAvail = true;
                        }
                        else
                        {
                            this.DD[demod].xbAutoFirAvail = false;
                        }
                        this.DD[demod].xintDemodMode = this.DD[demod].xintDemodMode;
                    }
                    catch (Exception)
                    {
                        // A parse failure is only written to the console; isRC300 has already been
                        // set by then.
                        Console.WriteLine("Unable to parse remote version number");
                    }
                }
                else if (this.univChannel.STYPE.Contains("LowLevelInterface"))
                {
                    try
                    {
                        // Same version test as the RC300 branch with a different minimum; failures
                        // are silently ignored.
                        Version remoteVersion2 = new Version(Regex.Replace(this.univChannel.VERS, "[^\\d.]", ""));
                        Version minVersion2 = new Version("1.4.2.3");
                        if (remoteVersion2 >= minVersion2)
                        {
                            this.DD[demod].xbAutoFirAvail = true;
                        }
                        else
                        {
                            this.DD[demod].xbAutoFirAvail = false;
                        }
                        this.DD[demod].xintDemodMode = this.DD[demod].xintDemodMode;
                    }
                    catch
                    {
                    }
                }
                if (this.univChannel.STYPE.Contains("RC100"))
                {
                    int versionNumber = 0;
                    // RC100 versions are compared as one integer after removing every non-digit,
                    // so "1.0.62" becomes 1062 and passes; this check can only turn automatic FIR
                    // on, never off.
                    int.TryParse(Regex.Replace(this.univChannel.VERS, "\\D", ""), out versionNumber);
                    if (versionNumber >= 1062)
                    {
                        this.DD[demod].xbAutoFirAvail = true;
                    }
                }
                // A card whose firmware list contains R616 marks the demodulator as PCR616F and
                // turns the scope off.
                if (this.CRD[this.DD[demod].xintCard].xstrFWName.Where((string p) => p == "R616").Count<string>() > 0)
                {
                    this.DD[demod].xbIsPCR616F = true;
                    this.DD[demod].xbScopeAvailable = false;
                    this.DD[demod].xbScope = false;
                }
                else if (this.CRD[this.DD[demod].xintCard].xstrPN == "PCR616N")
                {
                    // For PCR616N cards the revision digits are compared as a decimal; revision 3
                    // or lower, or text with no digits (TryParse leaves 0), removes video coupling
                    // and video low-pass.
                    Regex regex3 = new Regex("[^\\d]");
                    string xstrRev = this.CRD[this.DD[demod].xintCard].xstrRev;
                    decimal cardRevision;
                    decimal.TryParse(regex3.Replace(xstrRev, ""), out cardRevision);
                    if (cardRevision <= 3m)
                    {
                        this.DD[demod].xbHasVidCouple = false;
                        this.DD[demod].xbHasVidLP = false;
                    }
                }
                // The test is over all cards in the system, not just this demodulator's card: if
                // none is an R6070, R6080 or DMD-10101/10102 type, the FPGA1 version gates DQM and
                // AE.
                if (this.CRD.Where((CardData s) => s.xstrPN.Contains("R6070") || s.xstrPN.Contains("R6080") || s.xstrPN.Contains("DMD-10101") || s.xstrPN.Contains("DMD10101") || s.xstrPN.Contains("DMD-10102") || s.xstrPN.Contains("DMD10102")).Count<CardData>() < 1)
                {
                    decimal fpga1Version;
                    // "v181" becomes "V181", then "181", so 181; text that fails to parse gives 0
                    // and disables both features.
                    decimal.TryParse(this.DD[demod].xstrFPGA1.ToUpper().Replace("V", ""), out fpga1Version);
                    // FPGA1 below 182 loses DQM and below 195 loses AE, so 190 keeps DQM but not
                    // AE.
                    if (fpga1Version < 182m)
                    {
                        this.DD[demod].xbHasDQM = false;
                    }
                    if (fpga1Version < 195m)
                    {
                        this.DD[demod].xbHasAE = false;
                    }
                }
                else
                {
                    this.DD[demod].xbIsR6070 = true;
                    // On the R6070 family path, Viterbi is offered for RC100 systems or when bit
                    // value 64 is set in xintHAVL.
                    if (this.univChannel.STYPE.Contains("RC100") || (this.DD[demod].xintHAVL & 64) == 64)
                    {
                        this.DD[demod].xbHasViterbi = true;
                    }
                }
                // When an R6070 or DMD-10101-102 card is present, every TMoIP channel has its
                // demod switch turned off; this runs once per demodulator but gives the same
                // result each time.
                if (this.CRD.Where((CardData s) => s.xstrPN.Contains("R6070") || s.xstrPN.Contains("DMD-10101-102")).Count<CardData>() > 0)
                {
                    for (int card = 0; card < this.TMCD.Count<TMoIPCardData>(); card++)
                    {
                        for (int channel = 0; channel < this.TMCD[card].xlstTMChannel.Count<TMoIPChannelData>(); channel++)
                        {
                            this.TMCD[card].xlstTMChannel[channel].xbHasDemodSwitch = false;
                        }
                    }
                }
                // This exact FPGA1, FPGA2 and MPU version combination removes AE and DQM
                // regardless of the checks above.
                if (this.DD[demod].xstrFPGA1 == "v346" && this.DD[demod].xstrFPGA2 == "v329" && this.DD[demod].xstrMPUV == "v149")
                {
                    this.DD[demod].xbHasAE = false;
                    this.DD[demod].xbHasDQM = false;
                }
                // A CMM8 firmware name on any card turns the scope off for every demodulator.
                if (this.CRD.Where((CardData s) => s.xstrFWName.Contains("CMM8")).Count<CardData>() > 0)
                {
                    this.DD[demod].xbScopeAvailable = false;
                    this.DD[demod].xbScope = false;
                }
            }
            // Card pass: the first matching rule per card applies to all receivers or
            // demodulators, not only those on that card.
            for (int card = 0; card < this.intCardCount; card++)
            {
                if (this.CRD[card].xstrFWName.Contains("CMM8"))
                {
                    for (int rx = 0; rx < this.intRcvrCount; rx++)
                    {
                        this.RD[rx].xbInvIsCMM8 = false;
                    }
                }
                else if (this.CRD[card].xstrPN.Contains("FP9310-201"))
                {
                    for (int dm = 0; dm < this.intDemodCount; dm++)
                    {
                        this.DD[dm].xbIsFP9310 = true;
                    }
                }
                // CMM10101 firmware enables the IF switch on every demodulator and is checked
                // independently of the CMM8 and FP9310 tests.
                if (this.CRD[card].xstrFWName.Contains("CMM10101"))
                {
                    for (int dm = 0; dm < this.intDemodCount; dm++)
                    {
                        this.DD[dm].xbHasIFSwitch = true;
                    }
                }
            }
            // RC100 and RT100 systems get their own AGC meter layout and return early, so the
            // final loop below runs only for other system types.
            if (this.univChannel.STYPE.Contains("RC100") || this.univChannel.STYPE.Contains("RT100"))
            {
                for (int rx = 0; rx < this.intRcvrCount; rx++)
                {
                    this.RD[rx].xbInvIsCMM8 = false;
                }
                for (int cmbr = 0; cmbr < this.intCmbrCount; cmbr++)
                {
                    // With NGR hardware the A, B and second AGC meters are shown and the AGC zero
                    // control hidden; without it the reverse.
                    this.CD[cmbr].xbAGCBVisibility = hasNgr;
                    this.CD[cmbr].xbAGC2MeterVisibility = hasNgr;
                    this.CD[cmbr].xbAGCAVisibility = hasNgr;
                    this.CD[cmbr].xbAGCZeroVisibility = !hasNgr;
                }
                for (int dm = 0; dm < this.intDemodCount; dm++)
                {
                    this.DD[dm].xbBAVL = false;
                    // NGR systems get the IF switch on every demodulator whose Chan is not "3";
                    // the same rule is repeated below for non-RC100/RT100 systems.
                    if (hasNgr && this.DD[dm].Chan != "3")
                    {
                        this.DD[dm].xbHasIFSwitch = true;
                    }
                }
                return;
            }
            for (int dm = 0; dm < this.intDemodCount; dm++)
            {
                if (hasNgr && this.DD[dm].Chan != "3")
                {
                    this.DD[dm].xbHasIFSwitch = true;
                }
            }
        }

    	/// <summary>
    	/// Copies the system-level settings into UCD; each field has its own try so a value that
    	/// fails to convert leaves only that field unchanged.
    	/// </summary>
    	private void readUniversalChannel()
    	{
    		try
    		{
    			// TMRF is read as a number and any nonzero value means true, so "1" sets
    			// xb10MegRef and clears xbNot10MegRef; both flags are kept as exact opposites.
    			this.UCD.xb10MegRef = Convert.ToBoolean(Convert.ToInt16(this.univChannel.TMRF));
    			this.UCD.xbNot10MegRef = !Convert.ToBoolean(Convert.ToInt16(this.univChannel.TMRF));
    		}
    		catch
    		{
    		}
    		try
    		{
    			this.UCD.xstrSlv = this.univChannel.SLAVE;
    		}
    		catch
    		{
    		}
    		try
    		{
    			this.UCD.xstrSYSID = this.univChannel.SYSID;
    		}
    		catch
    		{
    		}
    		try
    		{
    			this.UCD.xstrName = this.univChannel.NAME;
    			// The display name is built as system identifier, IP and channel name joined by
    			// "/", and needs RSC to be a SystemController or the cast throws and is ignored.
    			this.strName = ((SystemController)this.RSC).mySystemIdentifier + "/" + this.strIP + "/" + this.univChannel.NAME;
    		}
    		catch
    		{
    		}
    		try
    		{
    			this.UCD.xbLOGC = Convert.ToBoolean(Convert.ToInt16(this.univChannel.LOGC));
    		}
    		catch
    		{
    		}
    		try
    		{
    			// ABSSI is true for the text "true" or "1"; any other value gives false.
    			this.UCD.xbABSSI = (this.univChannel.ABSSI == "true" || this.univChannel.ABSSI == "1");
    		}
    		catch
    		{
    		}
    	}

        /// <summary>
        /// Handles system-level setting changes raised by the remote channel, queuing the work onto
        /// this control's dispatcher so UCD is updated on the UI thread.
        /// </summary>
        private void univChannel_Changed(object sender, SettingChangedEventArgs e)
        {
            base.Dispatcher.BeginInvoke(new Action(delegate() {
                // "Unknown" means the remote did not report a value, so the update is dropped and
                // the current display is kept.
                if (e.CurrentSetting != "Unknown")
                {
                    string cmd;
                    // Every handled case returns from the delegate except RTST, which breaks out
                    // to the code after the switch; unlisted commands return without any change.
                    switch (cmd = e.Cmd)
                    {
                        case "TMRF":
                            try
                            {
                                UCD.xb10MegRef = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                                UCD.xbNot10MegRef = !Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                            }
                            return;
                        case "SLAVE":
                            UCD.xstrSlv = e.CurrentSetting;
                            return;
                        case "NAME":
                            UCD.xstrName = e.CurrentSetting;
                            strName = ((SystemController)RSC).mySystemIdentifier + "/" + strIP + "/" + e.CurrentSetting;
                            return;
                        case "LOGC":
                            try
                            {
                                UCD.xbLOGC = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                            }
                            return;
                        // TEST and CNCL are written back to the channel object only when the value
                        // differs, so repeating the same value does nothing.
                        case "TEST":
                            if (e.CurrentSetting == univChannel.TEST) return; 
                            univChannel.TEST = e.CurrentSetting;
                            return;
                        // CNCL is true only for "1"; any other text counts as false.
                        case "CNCL":
                            bool cancel = false;
                            cancel = e.CurrentSetting == "1";
                            if (cancel == univChannel.CNCL) return; 
                            univChannel.CNCL = cancel;
                            return;
                        case "RTST":
                            break;
                        default:
                            return;
                    }
                    // RTST "1" sets the channel flag, and the setup window is opened on page 1
                    // whenever none exists or the current one is no longer valid, whatever the
                    // RTST value.
                    univChannel.RTST = (e.CurrentSetting == "1");
                    if (setupWindow == null || !setupWindow.IsValid)
                    {
                        Application.Current.Dispatcher.Invoke(delegate {
                            goToSetup(1);
                        });
                    }
                }
            }));
        }

        /// <summary>
        /// Reads receiver i's settings into RD[i]; receivers must be read in index order starting
        /// at 0, because each call appends the receiver name to UCD.xstrRXNames and
        /// RxChannel_Changed later indexes that list by receiver number.
        /// </summary>
        private void readReceiver(int i)
        {
            // Receiver 0 gets channel label "R1", receiver 1 gets "R2", matching the designator
            // format that RxChannel_Changed parses back into an index.
            this.RD[i].xstrChannel = "R" + (i + 1).ToString();
            try
            {
                // An empty name is replaced with "Receiver N" using the one-based number, so
                // receiver 2 with no name shows "Receiver 3".
                if (this.rxChannel[i].NAME != "")
                {
                    this.UCD.xstrRXNames.Add(this.rxChannel[i].NAME);
                    this.RD[i].xstrRXName = this.rxChannel[i].NAME;
                }
                else
                {
                    this.UCD.xstrRXNames.Add("Receiver " + (i + 1).ToString());
                    this.RD[i].xstrRXName = "Receiver " + (i + 1).ToString();
                }
            }
            catch
            {
            }
            try
            {
                this.RD[i].xbACFE = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].ACFE));
            }
            catch
            {
            }
            try
            {
                this.RD[i].xbCIFS = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].CIFS));
            }
            catch
            {
            }
            try
            {
                // AGCF "1" means frozen, "2" means manual, and anything else (except "Unknown")
                // means neither, giving xintAGCF 1, 2 or 0; the two bool flags are never both
                // true.
                if (this.rxChannel[i].AGCF != "Unknown")
                {
                    if (this.rxChannel[i].AGCF == "1")
                    {
                        this.RD[i].xbAGCFrz = true;
                        this.RD[i].xbManual = false;
                        this.RD[i].xintAGCF = 1;
                    }
                    else if (this.rxChannel[i].AGCF == "2")
                    {
                        this.RD[i].xbAGCFrz = false;
                        this.RD[i].xbManual = true;
                        this.RD[i].xintAGCF = 2;
                    }
                    else
                    {
                        this.RD[i].xbAGCFrz = false;
                        this.RD[i].xbManual = false;
                        this.RD[i].xintAGCF = 0;
                    }
                }
            }
            catch
            {
            }
            try
            {
                this.RD[i].xbAGCZro = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].AGCZ));
            }
            catch
            {
            }
            try
            {
                this.RD[i].xbAGCZroB = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].AGCZB));
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].AMIP != "Unknown")
                {
                    this.RD[i].xbAMIP = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].AMIP));
                }
            }
            catch
            {
            }
            try
            {
                // Impedance values are accepted only as a single character, so "1" is read but
                // "10" or "" keeps the previous value.
                if (this.rxChannel[i].IMPA != "Unknown" && this.rxChannel[i].IMPA.Length == 1)
                {
                    this.RD[i].xintIMPA = Convert.ToInt32(this.rxChannel[i].IMPA);
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].IMPB != "Unknown" && this.rxChannel[i].IMPB.Length == 1)
                {
                    this.RD[i].xintIMPB = Convert.ToInt32(this.rxChannel[i].IMPB);
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].AFC != "Unknown")
                {
                    this.RD[i].xintAFC = Convert.ToInt32(this.rxChannel[i].AFC);
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].AGCT != "Unknown")
                {
                    this.RD[i].xintAGCT = Convert.ToInt32(this.rxChannel[i].AGCT);
                }
            }
            catch
            {
            }
            try
            {
                this.RD[i].xbCAMP = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].CAMP));
            }
            catch
            {
            }
            try
            {
                this.RD[i].xintIFBW = Convert.ToInt32(this.rxChannel[i].IFBW);
            }
            catch
            {
            }
            try
            {
                this.RD[i].xbPLYB = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].PLYB));
            }
            catch
            {
            }
            try
            {
                this.RD[i].xintPOLA = Convert.ToInt32(this.rxChannel[i].POLA);
            }
            catch
            {
            }
            try
            {
                this.RD[i].xintPOLB = Convert.ToInt32(this.rxChannel[i].POLB);
            }
            catch
            {
            }
            try
            {
                this.RD[i].xintSLPA = Convert.ToInt32(this.rxChannel[i].SLPA);
            }
            catch
            {
            }
            try
            {
                this.RD[i].xintSLPB = Convert.ToInt32(this.rxChannel[i].SLPB);
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].AFCM != "Unknown")
                {
                    this.RD[i].xstrAFCM = this.rxChannel[i].AFCM;
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].ANCF != "Unknown")
                {
                    this.RD[i].xstrANCF = this.rxChannel[i].ANCF;
                }
            }
            catch
            {
            }
            try
            {
                // CAMF is normalised through an integer, so "0300" becomes "300"; an "Unknown"
                // value shows "300", and a value that is not a number plays the failure animation
                // instead.
                if (this.rxChannel[i].CAMF != "Unknown")
                {
                    this.RD[i].xstrCAMF = Convert.ToInt32(this.rxChannel[i].CAMF).ToString();
                }
                else
                {
                    this.RD[i].xstrCAMF = "300";
                }
            }
            catch
            {
                // Only CAMF, FREQ, FLST and IFLS failures play the failure animation; every other
                // field fails silently.
                this.Failed_Animation();
            }
            try
            {
                if (this.rxChannel[i].FREQ != "Unknown")
                {
                    this.RD[i].xstrFreq = this.rxChannel[i].FREQ;
                }
            }
            catch
            {
                this.Failed_Animation();
            }
            try
            {
                this.RD[i].xstrFreqList = this.rxChannel[i].FLST;
            }
            catch
            {
                this.Failed_Animation();
            }
            try
            {
                // The IF list arrives as comma-separated text, so "a,b,c" gives three entries; an
                // empty string gives a list with one empty entry.
                this.RD[i].xstrIFLS = this.rxChannel[i].IFLS.Split(new char[]
                {
                    ','
                }).ToList<string>();
            }
            catch
            {
                this.Failed_Animation();
            }
            try
            {
                // The label shows "AUTO IF ON" only when AIFB is "1" and automatic IF is not
                // disabled for this receiver; otherwise it shows "IF BW".
                if (this.rxChannel[i].AIFB == "1" && !this.RD[i].disableAutoIF)
                {
                    this.RD[i].xstrAutoIF = "AUTO IF ON";
                }
                else
                {
                    this.RD[i].xstrAutoIF = "IF BW";
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].ATTN != "Unknown")
                {
                    this.RD[i].xbATTN = Convert.ToBoolean(Convert.ToInt16(this.rxChannel[i].ATTN));
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].CINP != "Unknown")
                {
                    this.RD[i].xintCINP = Convert.ToInt32(this.rxChannel[i].CINP);
                }
            }
            catch
            {
            }
            try
            {
                if (this.rxChannel[i].MANG != "Unknown")
                {
                    this.RD[i].xstrAGCMan = this.rxChannel[i].MANG;
                }
            }
            catch
            {
            }
            try
            {
                // CATN is parsed with TryParse, so text that is not a number leaves xbAttenuator
                // unchanged, and any nonzero number sets it true.
                short attenuation;
                if (short.TryParse(this.rxChannel[i].CATN, out attenuation))
                {
                    this.RD[i].xbAttenuator = Convert.ToBoolean(attenuation);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles per-receiver setting changes on the UI dispatcher and writes the new value into
        /// the matching RD entry; each conversion has its own try so a bad value changes nothing.
        /// </summary>
        private void RxChannel_Changed(object sender, SettingChangedEventArgs e)
        {
            base.Dispatcher.BeginInvoke(new System.Action(delegate ()
            {
                int index = 0;
                // The receiver index comes from the sender's designator, so "R3" gives index 2;
                // for any other sender the index stays 0.
                if (sender is ReceiverChannel)
                {
                    string designator = ((ReceiverChannel)sender).Designator;
                    index = Convert.ToInt32(designator.Substring(1)) - 1;
                }
                switch (e.Cmd)
                {
                    case "NAME":
                        if (!(sender is ReceiverChannel))
                        {
                            break;
                        }
                        // The name is written through a nested synchronous dispatcher call and
                        // updates both the shared name list and the receiver, which relies on
                        // readReceiver having filled xstrRXNames in index order.
                        base.Dispatcher.Invoke(delegate ()
                        {
                            this.UCD.xstrRXNames[index] = e.CurrentSetting;
                            this.RD[index].xstrRXName = e.CurrentSetting;
                        });
                        break;
                    case "ABSSI":
                        // ABSSI applies to every receiver: UCD accepts "true" or "1", while each
                        // receiver's raw-signal-strength flag is set only for "1".
                        this.UCD.xbABSSI = (e.CurrentSetting == "true" || e.CurrentSetting == "1");
                        foreach (ReceiverData receiverData in this.RD)
                        {
                            receiverData.useRawSignalStrength = (e.CurrentSetting == "1");
                        }
                        break;
                    case "ACFE":
                        try
                        {
                            this.RD[index].xbACFE = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "CIFS":
                        try
                        {
                            this.RD[index].xbCIFS = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "AFC":
                        try
                        {
                            this.RD[index].xintAFC = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "AFCM":
                        try
                        {
                            this.RD[index].xstrAFCM = e.CurrentSetting;
                        }
                        catch
                        {
                        }
                        break;
                    case "AGCF":
                        try
                        {
                            if (e.CurrentSetting == "1")
                            {
                                this.RD[index].xbAGCFrz = true;
                                this.RD[index].xbManual = false;
                                this.RD[index].xintAGCF = 1;
                            }
                            else if (e.CurrentSetting == "2")
                            {
                                this.RD[index].xbAGCFrz = false;
                                this.RD[index].xbManual = true;
                                this.RD[index].xintAGCF = 2;
                            }
                            else
                            {
                                this.RD[index].xbAGCFrz = false;
                                this.RD[index].xbManual = false;
                                this.RD[index].xintAGCF = 0;
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case "AGCT":
                        try
                        {
                            this.RD[index].xintAGCT = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "AGCZ":
                        try
                        {
                            this.RD[index].xbAGCZro = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "ANCF":
                        try
                        {
                            this.RD[index].xstrANCF = e.CurrentSetting;
                        }
                        catch
                        {
                        }
                        break;
                    case "CAMF":
                        try
                        {
                            this.RD[index].xstrCAMF = e.CurrentSetting;
                        }
                        catch
                        {
                        }
                        break;
                    case "AMIP":
                        try
                        {
                            this.RD[index].xbAMIP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "CAMP":
                        try
                        {
                            this.RD[index].xbCAMP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "FREQ":
                        try
                        {
                            this.RD[index].xstrFreq = e.CurrentSetting;
                        }
                        catch
                        {
                        }
                        break;
                    case "IFBW":
                        try
                        {
                            this.RD[index].xintIFBW = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "IMPA":
                        try
                        {
                            this.RD[index].xintIMPA = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "IMPB":
                        try
                        {
                            this.RD[index].xintIMPB = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "PLYB":
                        try
                        {
                            this.RD[index].xbPLYB = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "POLA":
                        try
                        {
                            this.RD[index].xintPOLA = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "POLB":
                        try
                        {
                            this.RD[index].xintPOLB = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "SLPA":
                        try
                        {
                            this.RD[index].xintSLPA = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "SLPB":
                        try
                        {
                            this.RD[index].xintSLPB = Convert.ToInt32(e.CurrentSetting);
                        }
                        catch
                        {
                        }
                        break;
                    case "AIFB":
                        try
                        {
                            // The label is recomputed from the channel's current AIFB value rather
                            // than the event value, with the same rule as readReceiver.
                            if (this.rxChannel[index].AIFB == "1" && !this.RD[index].disableAutoIF)
                            {
                                this.RD[index].xstrAutoIF = "AUTO IF ON";
                            }
                            else
                            {
                                this.RD[index].xstrAutoIF = "IF BW";
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case "ATTN":
                        try
                        {
                            // The stored ATTN value is checked for "Unknown", and only then is the
                            // event value converted and applied.
                            if (this.rxChannel[index].ATTN != "Unknown")
                            {
                                this.RD[index].xbATTN = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case "CINP":
                        try
                        {
                            // CINP goes through a 16-bit conversion first, so a value outside that
                            // range throws and leaves xintCINP unchanged.
                            this.RD[index].xintCINP = Convert.ToInt32(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                    case "MANG":
                        try
                        {
                            this.RD[index].xstrAGCMan = e.CurrentSetting;
                        }
                        catch
                        {
                        }
                        break;
                    case "CATN":
                        try
                        {
                            this.RD[index].xbAttenuator = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                        }
                        catch
                        {
                        }
                        break;
                }
            }));
        }

        /// <summary>
        /// Failed receiver setting updates are received here but change nothing on the display.
        /// </summary>
        private void RxChannel_Failed(object sender, SettingFailedEventArgs e)
        {
        }
    }
}
