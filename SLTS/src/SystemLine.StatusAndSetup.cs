/*
 * Shows one remote system's live status in a row of the main window. `_timer_Elapsed` copies the
 * latest receiver, combiner and demod channel readings into the `RD`, `CD` and `DD` display lists,
 * which share their index positions with the channel lists. It then works out the system-wide
 * high-temperature and debounced danger-temperature flags. When the overheat banner exists, it
 * also latches per-demod overheat state and refreshes the banner on the UI thread. `loadCardData`
 * walks the card inventory once to link each receiver, demod and combiner to its card index and to
 * fill the firmware rows, while `goToSetup` keeps at most one setup window open for the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for SystemLine.xaml
    /// </summary>
    public partial class SystemLine : UserControl
    {
        /// <summary>
        /// Runs on a thread-pool thread, which is why the banner update further down goes through
        /// `Dispatcher.Invoke`.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps a slow pass from overlapping the next tick; the timer starts
            // again only after the whole pass completes.
            _timer.Stop();
            #region Receivers
            // Each field has its own try, so a value that fails to parse or index skips only that
            // field. A field reading "Unknown" leaves the previous displayed value in place.
            for (int i = 0; i <= intRcvrCount - 1; i++)
            {
                try
                {
                    // Flags go through an integer so that "0" gives false and any nonzero value
                    // such as "1" gives true; a non-numeric string throws and is skipped.
                    if (rxChannel[i].SYNL != "Unknown") RD[i].xbSynthLock = Convert.ToBoolean(Convert.ToInt16(rxChannel[i].SYNL));
                }
                catch
                {

                }
                try
                {

                    if (rxChannel[i].CALK != "Unknown") RD[i].xbCarrierLock = Convert.ToBoolean(Convert.ToInt16(rxChannel[i].CALK));


                }
                catch { }
                try
                {
                    // AGC values arrive scaled by 1000, so "-45000" is stored as -45.0.
                    if (rxChannel[i].AGCA != "Unknown") RD[i].xdAGCA = Convert.ToDouble(rxChannel[i].AGCA) / 1000;
                }
                catch { }
                try
                {
                    if (rxChannel[i].AGCB != "Unknown") RD[i].xdAGCB = Convert.ToDouble(rxChannel[i].AGCB) / 1000;
                }
                catch { }
                try
                {
                    if (rxChannel[i].SSLV != "Unknown") RD[i].xdRSSI = Convert.ToDouble(rxChannel[i].SSLV);
                }
                catch { }
                try
                {
                    if (rxChannel[i].MAFL != "Unknown") RD[i].xb320LD = Convert.ToBoolean(Convert.ToInt16(rxChannel[i].MAFL));
                }
                catch { }
                try
                {
                    if (rxChannel[i].RLST != "Unknown") RD[i].xstrRLST = rxChannel[i].RLST;
                }
                catch { }
                try
                {
                    if (rxChannel[i].CARL != "Unknown") RD[i].xbCARL = Convert.ToBoolean(Convert.ToInt16(rxChannel[i].CARL));
                }
                catch { }
            }
            #endregion
            #region Combiners
            for (int i = 0; i <= intCmbrCount - 1; i++)
            {
                try
                {
                    if (cmbChannel[i].CLCK != "Unknown") CD[i].xbCmbLock = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].CLCK));
                }
                catch { }

                try
                {
                    if (cmbChannel[i].CLCS != "Unknown") CD[i].xstrOutputMode = cmbChannel[i].CLCS;
                }
                catch { }

                try
                {
                    if (cmbChannel[i].AGCA != "Unknown") CD[i].xdAGCA = Convert.ToDouble(cmbChannel[i].AGCA) / 1000;
                }
                catch { }

                try
                {
                    if (cmbChannel[i].AGCB != "Unknown") CD[i].xdAGCB = Convert.ToDouble(cmbChannel[i].AGCB) / 1000;
                }
                catch { }

                try
                {
                    // Unlike the other flags, this is a plain string comparison: only "1" gives
                    // true, and "0" or any other text gives false without throwing.
                    if (cmbChannel[i].GCZV != "Unknown") CD[i].xbDisplayAGCzero = cmbChannel[i].GCZV == "1";
                }
                catch { }
                try
                {
                    if (cmbChannel[i].CH1IN != "Unknown") CD[i].xstrCH1IN = cmbChannel[i].CH1IN;
                }
                catch { }
                try
                {
                    if (cmbChannel[i].CH1OUT != "Unknown") CD[i].xstrCH1OUT = cmbChannel[i].CH1OUT;
                }
                catch { }
                try
                {
                    if (cmbChannel[i].CH2IN != "Unknown") CD[i].xstrCH2IN = cmbChannel[i].CH2IN;
                }
                catch { }
                try
                {
                    if (cmbChannel[i].CH2OUT != "Unknown") CD[i].xstrCH2OUT = cmbChannel[i].CH2OUT;
                }
                catch { }
                try
                {
                    if (cmbChannel[i].TP2 != "Unknown") CD[i].xstrTP2 = cmbChannel[i].TP2;
                }
                catch { }
                try
                {
                    if (cmbChannel[i].TP4 != "Unknown") CD[i].xstrTP4 = cmbChannel[i].TP4;
                }
                catch { }
            }
            #endregion

            #region Demodulators
            for (int i = 0; i <= intDemodCount - 1; i++)
            {
                try
                {
                    if (demodChannel[i].DLCK != "Unknown") DD[i].xbLock = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].DLCK));
                }
                catch { }

                try
                {
                    if (demodChannel[i].BLCK != "Unknown") DD[i].xbBSLock = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].BLCK));
                }
                catch { }

                try
                {
                    if (demodChannel[i].FLCK != "Unknown")
                    {
                        int flckVal = Convert.ToInt32(demodChannel[i].FLCK);
                        // Indicator visibility and lock state come from one value: 0 gives a
                        // visible indicator without lock, 1 gives a visible indicator with lock,
                        // and 2 hides the indicator.
                        DD[i].xbFECLockInd = flckVal != 2;    // show unless DSMD: LSNC (value 2)
                        DD[i].xbFECLock = flckVal == 1;
                    }
                }
                catch { }

                try
                {
                    if (demodChannel[i].FOFF != "Unknown") DD[i].xstrFOFF = demodChannel[i].FOFF;
                }
                catch { }

                try
                {
                    if (demodChannel[i].PDEV != "Unknown") DD[i].xstrPDEV = demodChannel[i].PDEV;
                }
                catch { }

                try
                {
                    // Scaled the same way as AGC, so "1500" becomes 1.5.
                    if (demodChannel[i].VLV1 != "Unknown") DD[i].xdVLV1 = Convert.ToDouble(demodChannel[i].VLV1) / 1000;
                }
                catch { }

                try
                {
                    if (demodChannel[i].FTMP != "Unknown") DD[i].xdFpgaTemp = Convert.ToDouble(demodChannel[i].FTMP);
                }
                catch { }

                try
                {
                    // Warning state drives both flags below: 1 or more counts as high temperature,
                    // and exactly 2 feeds the danger debounce.
                    if (demodChannel[i].FTWS != "Unknown") DD[i].FpgaTempWarnState = Convert.ToInt32(demodChannel[i].FTWS);
                }
                catch { }

                try
                {
                    if (demodChannel[i].FSLK != "Unknown") DD[i].FSLK = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].FSLK));
                }
                catch { }

                try
                {
                    if (demodChannel[i].BS0L != "Unknown") DD[i].BS0L = Convert.ToBoolean(Convert.ToInt16(demodChannel[i].BS0L));
                }
                catch { }

                try
                {
                    // The same field carries either a preformatted text value containing "dB",
                    // stored as text, or a plain number, stored in `MSE0`.
                    string eb = demodChannel[i].MSE0;
                    if (!string.IsNullOrEmpty(eb) && eb != "Unknown")
                    {
                        if (eb.Contains("dB"))
                        {
                            DD[i].strEBNO = eb;
                        }
                        else
                        {
                            DD[i].MSE0 = Convert.ToDouble(eb);
                        }
                    }
                }
                catch { }

                try
                {
                    // Outer catch covers demods whose channel has no raw payload, so `xdSDI` keeps
                    // its prior value.
                    byte[] eyeConstSdiRawData = demodChannel[i].GetEyeConstSdiRawDataArray();
                    int length_eyeConstSdiRawData = eyeConstSdiRawData.Count();
                    if (DD[i].xstrDSDM == "3")
                    {
                        try
                        {
                            // Averages bytes 1 to 4, skipping byte 0, and subtracts the average
                            // from 255. For example, bytes 100, 110, 90 and 100 average 100,
                            // giving 155. This happens only when `xstrDSDM` is "3" and at least 5
                            // bytes are present.
                            if (length_eyeConstSdiRawData >= 5) DD[i].xdSDI = 255 - ((Convert.ToDouble(eyeConstSdiRawData[1]) + Convert.ToDouble(eyeConstSdiRawData[2]) + Convert.ToDouble(eyeConstSdiRawData[3]) + Convert.ToDouble(eyeConstSdiRawData[4])) / 4);
                        }
                        catch { }
                    }
                }
                catch (Exception)
                {
                    // Optional raw data payload is not present for this firmware/card.
                }

                try
                {
                    if (demodChannel[i].PNBR != "Unknown") DD[i].PNBR = Convert.ToInt32(demodChannel[i].PNBR);
                }
                catch { }
            }

            #endregion

            // Unlike the danger flag below, this flag has no debounce: a single pass with any
            // demod at state 1 or higher sets it.
            AnyDemodHighTemp = DD.Any(d => d.FpgaTempWarnState >= 1);

            // Track consecutive danger-temp updates per demod.
            // Only emit AnyDemodDangerTemp=true when at least one demod has been
            // at State 2 for DangerTempConsecutiveThreshold consecutive update cycles.
            // This prevents a momentary telemetry glitch (e.g. 255.9 °C) from firing the
            // system-wide SHUTDOWN RECOMMENDED banner on all instances.
            if (_demodDangerTempConsecutive == null || _demodDangerTempConsecutive.Length != DD.Count)
                _demodDangerTempConsecutive = new int[DD.Count];

            // With a threshold of 10, a demod at state 2 for nine passes that then drops to state
            // 1 resets to 0, and the flag stays false.
            bool newAnyDangerTemp = false;
            for (int i = 0; i < DD.Count; i++)
            {
                if (DD[i].FpgaTempWarnState == 2)
                {
                    _demodDangerTempConsecutive[i]++;
                    if (_demodDangerTempConsecutive[i] >= DangerTempConsecutiveThreshold)
                        newAnyDangerTemp = true;
                }
                else
                {
                    // Any pass below state 2 restarts the count, so only an unbroken run reaches
                    // the threshold.
                    _demodDangerTempConsecutive[i] = 0;
                }
            }

            AnyDemodDangerTemp = newAnyDangerTemp;
            _prevAnyDemodDangerTemp = newAnyDangerTemp;

            // System-line preset FPGA overheat — update banner text live
            if (_sysLineTempBanner != null)
            {
                // Deactivate any demod that is in STC; latch on any other demod at/above critical
                bool bannerActiveChanged = false;
                // Only the first three demods take part in the banner, matching the three slots in
                // `_sysLineTempBannerActive`.
                for (int di = 0; di < Math.Min(intDemodCount, 3); di++)
                {
                    bool wasActive = _sysLineTempBannerActive[di];
                    if (DD[di].IsInSTC)
                    {
                        _sysLineTempBannerActive[di] = false;
                    }
                    else
                    {
                        // Once latched, the flag stays true after the temperature falls, so the
                        // banner persists until STC or `DismissTempBanner` clears it.
                        double curTemp = DD[di].xdFpgaTemp;
                        // Only latch on at/above critical — never clear immediately on dip below
                        if (!wasActive && curTemp >= DemodData.CriticalTempThreshold)
                            _sysLineTempBannerActive[di] = true;
                    }
                    // Only a flag that actually flips counts, so an already latched demod that
                    // stays hot triggers no redraw by itself.
                    if (_sysLineTempBannerActive[di] != wasActive)
                        bannerActiveChanged = true;
                }

                // Check whether any should be shown (all instances use the same shared LET → consistent)
                bool showAny = Enumerable.Range(0, Math.Min(intDemodCount, 3))
                    .Any(i => !DD[i].IsInSTC && DD[i].xdFpgaTemp >= DemodData.CriticalTempThreshold);

                // Tracks the live condition separately from the latches, so the OK button can
                // appear once temperatures drop while the banner is still latched.
                bool showAnyChanged = showAny != _prevAnyAboveCritical;
                _prevAnyAboveCritical = showAny;

                // Redraws when a latch flips, or when the live condition changes while a latch is
                // set. Invoke is needed because the banner's WPF elements belong to the UI thread,
                // and it blocks this pass until the redraw is done.
                bool anyActiveNow = _sysLineTempBannerActive.Any(a => a);
                if (bannerActiveChanged || (anyActiveNow && showAnyChanged))
                    Dispatcher.Invoke(UpdateSysLineTempBanner);
            }

            // Restarted only at the end, so the next tick is counted from when this pass finishes,
            // not from when it began.
            _timer.Start();
        }

        /// <summary>
        /// Must run on the UI thread; it is called through `Dispatcher.Invoke` from the timer pass
        /// and directly from `DismissTempBanner`.
        /// </summary>
        private void UpdateSysLineTempBanner()
        {
            // Only names of demods that have latched the banner on
            var aboveCriticalDemods = Enumerable.Range(0, Math.Min(intDemodCount, 3))
                .Where(i => _sysLineTempBannerActive[i])
                .Select(i => (i + 1).ToString());

            // Numbers are shown 1-based, so latches at indexes 0 and 2 produce "DMD 1,3".
            string demodList = string.Join(",", aboveCriticalDemods);
            _sysLineTempBannerText.Text = $"DMD {demodList} critical temp. Shutdown recommended. Forcing PCM/FM mode and low data rate to reduce FPGA load.";
            // An empty list collapses the banner, which is how dismissal hides it.
            _sysLineTempBanner.Visibility = demodList.Length > 0 ? Visibility.Visible : Visibility.Collapsed;

            if (_sysLineTempBannerOkButton != null)
            {
                // Uses the same live test as `_timer_Elapsed`, so OK is offered only once no demod
                // outside STC is still at or above the critical temperature.
                bool keepShowing = Enumerable.Range(0, Math.Min(intDemodCount, 3))
                    .Any(i => !DD[i].IsInSTC && DD[i].xdFpgaTemp >= DemodData.CriticalTempThreshold);
                _sysLineTempBannerOkButton.Visibility = demodList.Length > 0 && !keepShowing ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clears every latch and redraws at once. A demod still hot re-latches on the next timer
        /// pass, because its flag is now false and its temperature still passes the critical check.
        /// </summary>
        private void DismissTempBanner()
        {
            // Dismiss button: hide banner for all demods that have latched it on
            for (int i = 0; i < 3; i++)
                _sysLineTempBannerActive[i] = false;
            UpdateSysLineTempBanner();
        }

        /// <summary>
        /// Applies `out[i] = alpha*in[i] + (1-alpha)*out[i-1]` over exactly indexes 0 to 7, so both
        /// arrays need at least 8 entries. With `alpha` at 1.0, each output equals its input, for
        /// example in[3]=4.2 gives out[3]=4.2. A null output array returns the input array itself.
        /// </summary>
        private double[] smoothData(double[] dinput, double[] doutput)
        {
            double alpha = 1.0;
            if (doutput != null)
            {
                doutput[0] = alpha * dinput[0];
                for (int i = 1; i <= 7; i++)
                {
                    double val = alpha * dinput[i];
                    double val2 = 1.0 - alpha;
                    doutput[i] = val + val2 * doutput[i - 1];
                }
                return doutput;
            }
            else
            {
                return dinput;
            }
        }


        /// <summary>
        /// Opens setup on the tab chosen by this row's `intRow`.
        /// </summary>
        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            goToSetup(intRow);
        }

        /// <summary>
        /// Passes 0, which `goToSetup` raises to 1, so the first setup tab is selected.
        /// </summary>
        public void MainGoToSetup(object sender, RoutedEventArgs e)
        {
            goToSetup(0);
        }

        /// <summary>
        /// The row's "Status Only" menu item: checked collapses the rows to the status strip,
        /// unchecked restores them.
        /// </summary>
        private void mnuStatusOnly_Click(object sender, RoutedEventArgs e)
        {
            showStatusOnly(((MenuItem)sender).IsChecked);
        }

        /// <summary>
        /// Setup is refused while `IsPresetLoading` is set, so the window cannot change settings
        /// during a preset apply.
        /// </summary>
        private void goToSetup(int i)
        {
            if (IsPresetLoading)
            {
                MessageBox.Show(
                    "A preset is currently being applied to this system.\n" +
                    "Please wait until loading is complete.",
                    "Preset Loading", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // An existing window that is still valid is reused, so at most one setup window exists
            // per row.
            if (setupWindow != null && setupWindow.IsValid)
            {
                setupWindow.Show();
            }
            else if(setupWindow != null && !setupWindow.IsValid)
            {
                // An invalid window is replaced; the Closed subscription lets `SetupWindow_Closed`
                // clear the field when the new window closes.
                setupWindow.Closed -= SetupWindow_Closed;
                setupWindow.Close();
                setupWindow = new SetupWindow(this);
                setupWindow.Show();
                setupWindow.Closed += SetupWindow_Closed;
            }
            else
            {
                setupWindow = new SetupWindow(this);
                setupWindow.Show();
                setupWindow.Closed += SetupWindow_Closed;
            }

            // Maps the 1-based `i` to a 0-based tab, so 3 selects tab index 2 and anything at or
            // below 0 selects tab 0. There is no upper bound check against the tab count.
            if(i <= 0)
            {
                i = 1;
            }
            setupWindow.tabControl.SelectedIndex = i - 1;
            // Restores a minimized window and brings it forward, whether it was just created or
            // reused.
            setupWindow.WindowState = WindowState.Normal;
            setupWindow.Activate();

        }

        private void SetupWindow_Closed(object sender, EventArgs e)
        {
            // Unsubscribing and nulling together mean the next `goToSetup` takes the create path
            // instead of touching a closed window.
            setupWindow.Closed -= SetupWindow_Closed;
            setupWindow = null;
        }

        /// <summary>
        /// A true argument collapses rows 2 through `iRowCount` to zero height, shows the `cStatus`
        /// column and hides `cStatus2`. A false argument restores the rows to 20 and swaps the
        /// columns back. `SystemGrid` must have at least `iRowCount + 1` row definitions.
        /// </summary>
        public void showStatusOnly(bool statusOnly)
        {
            // run through all rows and collapse or restore their height
            if (statusOnly)
            {
                // The main window shrinks by 40 on collapse and grows by 40 on restore, so calls
                // must alternate or the height drifts.
                MainCreator.Height -= 40;

                #region Hide All Rows
                for (int i = 2; i <= iRowCount; i++)
                {
                    SystemGrid.RowDefinitions[i].Height = new GridLength(0);
                }
                cStatus.Width = GridLength.Auto;
                cStatus2.Width = new GridLength(0);
                #endregion
            }
            else
            {
                #region Resize/Show Rows Back
                for (int i = 2; i <= iRowCount; i++)
                {

                    SystemGrid.RowDefinitions[i].Height = new GridLength(20);
                }
                cStatus.Width = new GridLength(0);
                cStatus2.Width = GridLength.Auto;
                MainCreator.Height += 40;
                #endregion
            }
            MainCreator.resize();
        }

        /// <summary>
        /// Counters `ii`, `iD` and `iC` hand out the next receiver, demod or combiner row in card
        /// order. The first matching card links to RD[0], the next to RD[1], and so on.
        /// </summary>
        private void loadCardData()
        {

            int ii = 0;
            int iD = 0;
            int iC = 0;
            string strTemp = "";

            // Runs once per inventory load; calling it again appends past the existing `CRD`
            // entries while indexing from 0, so `CRD` must start empty.
            for (int i = 0; i <= intCardCount - 1; i++)
            {
                CRD.Add(new CardData());
                #region Card Part Number
                try
                {
                    CRD[i].xstrPN = RSC.myCards[i].PartNumber;
                    strTemp = RSC.myCards[i].PartNumber;

                    // Receiver cards matching these part-number patterns claim one receiver row,
                    // except those containing "PCT602ECIF".
                    if ((strTemp.Contains("PCT") || strTemp.Contains("TRK1000")) && !strTemp.Contains("PCT602ECIF"))
                    {
                        RD[ii].xintCard = i;
                        if (strTemp.Contains("TRK1000"))
                        {
                            RD[ii].xbhasAGCZB = true;
                        }
                        ii++;
                    }
                    else if (strTemp.Contains("SCR") || strTemp.Contains("NGR"))
                    {
                        RD[ii].xintCard = i;
                        // Both patterns count as receivers; only an "SCR" part number sets
                        // `xbIsSCR6010`.
                        RD[ii].xbIsSCR6010 = strTemp.Contains("SCR");
                        RD[ii].xbIsSCR6010orNGR1000 = true;
                        ii++;
                    }
                    else if (strTemp.Contains("PCR"))
                    {
                        if (DD.Count > iD)
                        {
                            DD[iD].xintCard = i;
                            iD++;
                        }
                        // Part numbers containing "2S" claim a second demod row for the same card.
                        if (strTemp.Contains("2S"))
                        {
                            if (DD.Count > iD)
                            {
                                DD[iD].xintCard = i;
                                iD++;
                            }
                        }
                    }
                    else if (strTemp.Contains("PCDC") || strTemp == "D6010-205")
                    {
                        if (CD.Count > iC)
                        {
                            CD[iC].xintCard = i;
                            iC++;
                        }
                    }
                }
                catch
                {
                    // Any failure in this region, including a receiver index beyond `RD`, replaces
                    // the part number already written with "N/A".
                    CRD[i].xstrPN = "N/A";
                }
                #endregion

                #region Card Rev Number
                try
                {
                    CRD[i].xstrRev = RSC.myCards[i].RevisionNumber;
                }
                catch
                {
                    CRD[i].xstrRev = "N/A";
                }
                #endregion
                #region Card Serial Number
                try
                {
                    CRD[i].xstrSN = RSC.myCards[i].SerialNumber;
                }
                catch
                {
                    CRD[i].xstrSN = "N/A";
                }
                #endregion
                #region Micro Firmware Info
                try
                {
                    string castleRockCardPn = RSC.myCards[i].PartNumber;
                    // Cards matching these patterns keep the DEMOD1 to DEMOD3 micros apart,
                    // grouped by address, instead of filling the card's own firmware columns.
                    bool isCastleRockCard =
                        castleRockCardPn.Contains("R6070") ||
                        castleRockCardPn.Contains("R6080") ||
                        castleRockCardPn.StartsWith("DMD");
                    int microCount = RSC.myCards[i].Micros.Count;

                    if (isCastleRockCard)
                    {
                        int visibleMicroIndex = 0;
                        Dictionary<string, List<Tuple<string, string>>> castleRockMicroVersions =
                            new Dictionary<string, List<Tuple<string, string>>>();

                        for (int microIndex = 0; microIndex < microCount; microIndex++)
                        {
                            System_Level_Telemetry_Library.Micro micro = RSC.myCards[i].Micros[microIndex];
                            // Only the first address is used to choose the group; all of a visible
                            // micro's addresses are still joined below.
                            string microAddress = micro.Addresses[0];

                            // The MPU micro is excluded even at a demod address, so it lands in
                            // the card's visible columns.
                            if ((microAddress == "DEMOD1" || microAddress == "DEMOD2" || microAddress == "DEMOD3") &&
                                micro.FirmwareName != "MPU")
                            {
                                if (!castleRockMicroVersions.ContainsKey(microAddress))
                                {
                                    castleRockMicroVersions[microAddress] = new List<Tuple<string, string>>();
                                }

                                castleRockMicroVersions[microAddress].Add(
                                    Tuple.Create(micro.FirmwareName, micro.FirmwareVersion));
                            }
                            else if (visibleMicroIndex < CardData.MicroSlots)
                            {
                                CRD[i].xstrFWName[visibleMicroIndex] = micro.FirmwareName;
                                CRD[i].xstrFWVer[visibleMicroIndex] = micro.FirmwareVersion;

                                strTemp = "";
                                foreach (string Address in micro.Addresses)
                                {
                                    strTemp += Address + ":";
                                }
                                // Addresses are joined with ':', so ["A","B"] becomes "A:B".
                                CRD[i].xstrAddress[visibleMicroIndex] = strTemp.TrimEnd(':');

                                visibleMicroIndex++;
                            }
                        }

                        // Populated demod addresses are assigned, in DEMOD1 to DEMOD3 order, to
                        // consecutive demod rows starting at `iD`.
                        int localDemodNum = 0;
                        foreach (string demodAddress in new[] { "DEMOD1", "DEMOD2", "DEMOD3" })
                        {
                            if (!castleRockMicroVersions.ContainsKey(demodAddress) ||
                                castleRockMicroVersions[demodAddress].Count == 0)
                            {
                                continue;
                            }

                            if (DD.Count > iD + localDemodNum)
                            {
                                List<string> fpgaVersions = new List<string>();
                                foreach (Tuple<string, string> version in castleRockMicroVersions[demodAddress])
                                {
                                    fpgaVersions.Add(version.Item1 + " " + version.Item2);
                                }
                                DD[iD + localDemodNum].SetFpgaBuildVersions(fpgaVersions);
                            }

                            // The counter advances even when `DD` has no row for it, so `iD` stays
                            // in step with the addresses found on the card.
                            localDemodNum++;
                        }
                        iD += localDemodNum;

                        // Each populated demod address is stored as a sub-row for display.
                        List<CardData> dualRows = new List<CardData>();
                        foreach (string demodAddress in new[] { "DEMOD1", "DEMOD2", "DEMOD3" })
                        {
                            if (!castleRockMicroVersions.ContainsKey(demodAddress) ||
                                castleRockMicroVersions[demodAddress].Count == 0)
                            {
                                continue;
                            }

                            List<Tuple<string, string>> siblingVersions =
                                castleRockMicroVersions[demodAddress];
                            CardData subRow = new CardData();
                            // The two leading spaces indent the sub-row label under its card.
                            subRow.xstrPN = "  " + demodAddress;
                            // Versions are packed in pairs across three columns. Item 0 goes in
                            // name column 0, item 1 in version column 0, and item 2 in name column
                            // 1, up to six items. With three versions, column 1's version stays
                            // empty.
                            for (int ix = 0; ix < siblingVersions.Count && ix / 2 < 3; ix++)
                            {
                                int col = ix / 2;
                                string verString = siblingVersions[ix].Item1 + " " + siblingVersions[ix].Item2;
                                if (ix % 2 == 0)
                                    subRow.xstrFWName[col] = verString;
                                else
                                    subRow.xstrFWVer[col] = verString;
                            }
                            dualRows.Add(subRow);
                        }
                        if (dualRows.Count > 0)
                        {
                            // Keyed by card index, and stored only when at least one demod address
                            // was populated.
                            DemodSubRows[i] = dualRows;
                        }
                    }
                    else
                    {
                        // Every micro fills slot `ii2` directly, so the card's firmware arrays
                        // must be at least `microCount` long. Otherwise the outer catch drops the
                        // remaining micros of that card.
                        for (int ii2 = 0; ii2 < microCount; ii2++)
                        {
                            strTemp = "";
                            CRD[i].xstrFWName[ii2] = RSC.myCards[i].Micros[ii2].FirmwareName;
                            if (CRD[i].xstrFWName[ii2].Contains("BackPanel") == true)
                            {
                                bBackPanel = true;
                                // A BackPanel micro on any card marks every demod row as having an
                                // IF switch, not just those on this card.
                                for (int iDemodIndex = 0; iDemodIndex < intDemodCount; iDemodIndex++)
                                {
                                    DD[iDemodIndex].xbHasIFSwitch = true;
                                    // NGR1000 (Castle Rock) cards: force legacy "3" display
                                    // config automatically when IF Switch backplane is found
                                    if (DD[iDemodIndex].NGR_HW_Avail && DD[iDemodIndex].Chan == "3")
                                    {
                                        // Writes into the library channel objects, and for demod
                                        // indexes 2 and 5 also into `univChannel`'s `SDM3` or
                                        // `SDM6`. This happens only when the `univChannel` field
                                        // was set before loading.
                                        if (demodChannel.Count > iDemodIndex && demodChannel[iDemodIndex] != null)
                                            demodChannel[iDemodIndex].DSRC = "3";

                                        if (univChannel != null)
                                        {
                                            if (iDemodIndex == 2)
                                                univChannel.SDM3 = "3";
                                            else if (iDemodIndex == 5)
                                                univChannel.SDM6 = "3";
                                        }
                                    }
                                }
                            }
                            // The version and address slots use the same index as the name,
                            // keeping each micro's three strings in one column.
                            CRD[i].xstrFWVer[ii2] = RSC.myCards[i].Micros[ii2].FirmwareVersion;
                            foreach (string Address in RSC.myCards[i].Micros[ii2].Addresses)
                            {
                                strTemp += Address + ":";
                            }
                            CRD[i].xstrAddress[ii2] = strTemp.TrimEnd(':');
                        }
                    }
                }
                catch
                {

                }
                #endregion
            }
        }
    }
}
