/*
 * Lays out a grid of status rows from the configured receiver, combiner and demodulator counts.
 * loadLines first places one receiver row per receiver, inserting a combiner row after every
 * second receiver when there is one combiner per receiver pair, and adds blank rows where several
 * demodulators will share a receiver or combiner. It then places demodulator rows according to
 * whichever count pattern or input mapping applies, each with lock LEDs bound one-way to live
 * data. AddRow grows the grid and keeps iRowCount, rowDef, stkLED and bFilledwDemod in step, so
 * every row number comes from it. reLoadLines tears all of this down on the dispatcher and
 * rebuilds it while _timer is paused.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Threading;
using System.Timers;
using SLTS;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for SystemLine.xaml
    /// </summary>
    public partial class SystemLine : UserControl
    {
        /// <summary>
        /// Adds the bit-sync lock LED, labelled B plus the display number, only when
        /// DD[i].xbIsPCR616F is set; otherwise nothing is added. Two copies are made: j = 0 puts
        /// one in pnlLED and j = 1 puts one in the gray LED strip of grid row iRow, so one lock
        /// state shows in both places.
        /// </summary>
        private void loadDMDBSLED(int i, int iRow, int dispNum)
        {
            for (int j = 0; j <= 1; j++)
            {
                if (DD[i].xbIsPCR616F)
                {
                    ToggleButton ledBrd = new ToggleButton();
                    ledBrd.Width = 20;
                    // FindResource throws if the style key is missing; the exception reaches
                    // placeDemod's catch, which logs it to the console.
                    ledBrd.Style = Application.Current.FindResource("ONOFFToggleButton") as Style;
                    ledBrd.FontSize = 9;
                    ledBrd.Content = "B" + dispNum.ToString();
                    ToolTip tt = new ToolTip();
                    tt.Content = "Demod Bit-Sync" + dispNum.ToString() + " Lock";
                    ledBrd.ToolTip = tt;
                    if (j == 0)
                    {
                        pnlLED.Children.Add(ledBrd);
                        // The list is padded with bindings up to index i and the binding at index
                        // i is then set, so the list must hold no more than i entries beforehand.
                        // Demodulators therefore have to reach this method in index order 0, 1, 2
                        // and so on.
                        while (this.dmdBsLEDBinding.Count <= i) this.dmdBsLEDBinding.Add(new Binding());
                        this.dmdBsLEDBinding[i].Source = systemData.demoddat[i];
                        this.dmdBsLEDBinding[i].Path = new PropertyPath("xbBSLock");
                        this.dmdBsLEDBinding[i].Mode = BindingMode.OneWay;
                        this.dmdBsLEDBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                        // The binding is OneWay, so the LED's checked state follows xbBSLock on
                        // systemData.demoddat[i] and changes flow only from the source to the LED.
                        BindingOperations.SetBinding(ledBrd, ToggleButton.IsCheckedProperty, dmdBsLEDBinding[i]);
                    }
                    else
                    {
                        // A left margin of 2 separates this LED from the one before it in the row
                        // strip.
                        Thickness tk = ledBrd.Margin;
                        tk.Left = 2;
                        ledBrd.Margin = tk;
                        // stkLED[k] sits in grid row k + 1, so stkLED[iRow - 1] is the LED strip
                        // of grid row iRow.
                        stkLED[iRow - 1].Children.Add(ledBrd);
                        while (this.dmdBsLED2Binding.Count <= i) this.dmdBsLED2Binding.Add(new Binding());
                        this.dmdBsLED2Binding[i].Source = systemData.demoddat[i];
                        this.dmdBsLED2Binding[i].Path = new PropertyPath("xbBSLock");
                        this.dmdBsLED2Binding[i].Mode = BindingMode.OneWay;
                        this.dmdBsLED2Binding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                        BindingOperations.SetBinding(ledBrd, ToggleButton.IsCheckedProperty, dmdBsLED2Binding[i]);
                    }
                }
            }

        }
        /// <summary>
        /// Works the same way as the bit-sync loader, but adds a frame-sync lock LED labelled F
        /// with its own style and binds it to FSLK. It runs after the bit-sync loader, so in each
        /// strip the F LED sits to the right of the B LED.
        /// </summary>
        private void loadFsDMDLED(int i, int iRow, int dispNum)
        {
            for (int j = 0; j <= 1; j++)
            {
                if (DD[i].xbIsPCR616F)
                {
                    ToggleButton ledBrd = new ToggleButton();
                    ledBrd.Width = 20;
                    ledBrd.Style = Application.Current.FindResource("ToggleButtonOFFONStyle") as Style;
                    ledBrd.FontSize = 9;
                    ledBrd.Content = "F" + dispNum.ToString();
                    ToolTip tt = new ToolTip();
                    tt.Content = "Frame Sync " + dispNum.ToString() + " Lock";
                    ledBrd.ToolTip = tt;
                    if (j == 0)
                    {
                        pnlLED.Children.Add(ledBrd);
                        // This uses the same indexing rule as the bit-sync list: the list must
                        // hold no more than i entries before it is padded up to index i.
                        while (this.dmdFsLEDBinding.Count <= i) this.dmdFsLEDBinding.Add(new Binding());
                        this.dmdFsLEDBinding[i].Source = systemData.demoddat[i];
                        this.dmdFsLEDBinding[i].Path = new PropertyPath("FSLK");
                        this.dmdFsLEDBinding[i].Mode = BindingMode.OneWay;
                        this.dmdFsLEDBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                        BindingOperations.SetBinding(ledBrd, ToggleButton.IsCheckedProperty, dmdFsLEDBinding[i]);
                    }
                    else
                    {
                        Thickness tk = ledBrd.Margin;
                        tk.Left = 2;
                        ledBrd.Margin = tk;
                        stkLED[iRow - 1].Children.Add(ledBrd);
                        while (this.dmdFsLED2Binding.Count <= i) this.dmdFsLED2Binding.Add(new Binding());
                        this.dmdFsLED2Binding[i].Source = systemData.demoddat[i];
                        this.dmdFsLED2Binding[i].Path = new PropertyPath("FSLK");
                        this.dmdFsLED2Binding[i].Mode = BindingMode.OneWay;
                        this.dmdFsLED2Binding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                        BindingOperations.SetBinding(ledBrd, ToggleButton.IsCheckedProperty, dmdFsLED2Binding[i]);
                    }
                }
            }

        }
        /// <summary>
        /// Builds the layout in three phases: receiver and combiner rows with any blank rows, then
        /// demodulator rows, then the hidden recording LEDs and the alert banner. Any exception
        /// stops the build where it is and is written to the console, and updateDemodHeaderVisibility still
        /// runs afterwards.
        /// </summary>
        private void loadLines()
        {
            try
            {
                // Counts the combiners placed so far, so no more than intCmbrCount are ever
                // placed.
                int iCombCount = 0;

                // stkLED[0] is the LED strip for row 1, which exists before any AddRow call.
                // Placing it in grid row 1 sets the rule that strip k sits in grid row k + 1.
                stkLED.Add(new StackPanel());
                stkLED[0].Orientation = Orientation.Horizontal;
                stkLED[0].Background = Brushes.Gray;

                Grid.SetRow(stkLED[0], 1);
                Grid.SetColumn(stkLED[0], 4);
                SystemGrid.Children.Add(stkLED[0]);

                // cmbCount counts the demodulators mapped to each receiver, and rxCount counts how
                // many of them have been placed so far. demodCount and cmbrDmdCount do the same
                // for each combiner.
                List<int> cmbCount = new List<int>();
                cmbCount.Clear();
                List<int> rxCount = new List<int>();
                rxCount.Clear();
                List<int> demodCount = new List<int>();
                demodCount.Clear();
                List<int> cmbrDmdCount = new List<int>();
                cmbrDmdCount.Clear();

                for (int i = 0; i < intRcvrCount; i++)
                {
                    int dispNum = i + 1;
                    cmbCount.Add(0);
                    rxCount.Add(0);

                    // reLoadLines resets iRowCount to 1, so the first receiver reuses row 1 and
                    // only later receivers need AddRow. Row 1 still needs its own bFilledwDemod
                    // slot.
                    if (i > 0)
                    {
                        AddRow();
                    }
                    else
                    {
                        bFilledwDemod.Add(false);
                        bFilledwDemod[iRowCount - 1] = false;
                    }
                    placeReceiver(i, iRowCount);

                    // With an IF switch, each receiver gets one blank row for every mapped
                    // demodulator after the first, so those demodulators can stack under it. For
                    // example, three demodulators mapped to channel 2 give cmbCount[1] = 3 and add
                    // two blank rows after receiver 2.
                    if (DD.Count > 0 && DD[0].xbHasIFSwitch)
                    {
                        for (int ii = 0; ii < intDemodCount; ii++)
                        {
                            if (DD[ii].MapInputIDToReceiverChannel == dispNum)
                            {
                                cmbCount[i]++;
                                if (cmbCount[i] > 1)
                                {
                                    AddRow();
                                    placeBlank(iRowCount);
                                }
                            }
                        }
                    }

                    // The flag for the current row is cleared first and set again only if a
                    // combiner row is added below.
                    bCombInRow[iRowCount] = false;
                    // A combiner row follows every odd-indexed receiver, which is the second of
                    // each pair, when the combiner count equals the receiver count divided by two
                    // (integer division). For example, 4 receivers and 2 combiners give Rx1, Rx2,
                    // C1, Rx3, Rx4, C2 before any blank rows; 5 receivers with 2 combiners also
                    // qualify.
                    if (IsOdd(i) && intCmbrCount == intRcvrCount / 2 && iCombCount < intCmbrCount)
                    {
                        // One slot is added per combiner, so slot i / 2 belongs to the combiner
                        // that follows receiver i; for i = 3 that is slot 1.
                        demodCount.Add(0);
                        cmbrDmdCount.Add(0);
                        AddRow();
                        placeCombiner(iCombCount, iRowCount);
                        bCombInRow[iRowCount] = true;
                        iCombCount++;
                        if (DD.Count > 0 && DD[0].xbHasIFSwitch)
                        {

                            // For combiners not flagged as NGR or R6080 digital, this counts every
                            // demodulator in the list whose xintInput is 2 and adds one blank row
                            // for each after the first. The flagged digital combiners count as one
                            // demodulator and get no blank rows.
                            if ((!CD[0].xbIsNGRDigitalCombiner) && (!CD[0].xbIsR6080DigitalCombiner))
                            {
                                for (int jj = 0; jj < intDemodCount; jj++)    // need to find out how many demods assigned to combiner
                                {
                                    if (DD[jj].xintInput == 2)
                                    {
                                        demodCount[i / 2]++;
                                    }
                                }
                                for (int kk = 1; kk < demodCount[i / 2]; kk++) //use this to add as many as appropricate
                                {
                                    AddRow();
                                    placeBlank(iRowCount);
                                }
                            }
                            else
                                demodCount[i / 2]++;
                        }
                    }
                }

                // Without an IF switch, demodulator placement depends on how the demodulator count
                // compares with the receiver and combiner counts. The first branch that matches is
                // the one used.
                if (DD.Count > 0)
                {
                    if (!DD[0].xbHasIFSwitch)
                    {
                        // One demodulator per receiver: every receiver puts the next demodulator
                        // on the row recorded for that receiver in iWhichRow.
                        // It also tags receiver ii's line and status with ii.
                        if (intDemodCount == intRcvrCount)
                        {
                            int iCount = 0;

                            while (iCount < intDemodCount)
                            {
                                for (int ii = 0; ii < intDemodCount; ii++)
                                {
                                    if (!bCombInRow[iWhichRow[ii]])
                                    {
                                        // The display number comes from DD_indexToDmdNum when the
                                        // map has an entry for this index; otherwise it is index +
                                        // 1. For example, with an empty map, demodulator 0 shows
                                        // as 1.
                                        placeDemod(iCount, iWhichRow[ii], DD_indexToDmdNum.Count > iCount ? DD_indexToDmdNum[iCount] : iCount + 1);
                                        iCount++;
                                        rxLine[ii].xiDemodTag = ii;
                                        rxStatus[ii].xiDemodTag = ii;
                                    }
                                }

                            }
                        }
                        else if (intDemodCount == intCmbrCount)
                        {
                            // One demodulator per combiner: every row flagged as a combiner row
                            // gets the next demodulator. Its CmbrStatusDemod is built after the
                            // increment, so it receives a count that starts at 1.
                            int iCount = 0;
                            for (int jj = 0; jj <= iRowCount; jj++)
                            {
                                if (bCombInRow[jj])
                                {
                                    placeDemod(iCount, jj, DD_indexToDmdNum.Count > iCount ? DD_indexToDmdNum[iCount] : iCount + 1);
                                    iCount++;
                                    cmbrStatusDemod.Add(new CmbrStatusDemod(this, iCount));
                                }
                            }
                        }
                        else if (intDemodCount == intRcvrCount + intCmbrCount)
                        {
                            // One demodulator per receiver plus one per combiner: each pass places
                            // two demodulators on consecutive receiver rows and a third on the row
                            // below, which is the combiner row in the receiver, receiver, combiner
                            // layout. For 2 receivers, 1 combiner and 3 demodulators,
                            // one pass runs: ii ends at 2, steps to 3,
                            // and the loop stops.
                            int jCount = 1;
                            int iCount = 0;
                            int kCount = 0;
                            for (int ii = 0; ii < intDemodCount; ii = ii + 1)
                            {
                                placeDemod(iCount, jCount, DD_indexToDmdNum.Count > iCount ? DD_indexToDmdNum[iCount] : iCount + 1);
                                iCount++;
                                jCount++;
                                

                                rxLine[ii - kCount].xiDemodTag = ii;
                                rxStatus[ii - kCount].xiDemodTag = ii;
                                ii++;
                                placeDemod(iCount, jCount, DD_indexToDmdNum.Count > iCount ? DD_indexToDmdNum[iCount] : iCount + 1);
                                rxLine[ii - kCount].xiDemodTag = ii;
                                rxStatus[ii - kCount].xiDemodTag = ii;
                                iCount++;
                                jCount++;
                                ii++;
                                placeDemod(iCount, jCount, DD_indexToDmdNum.Count > iCount ? DD_indexToDmdNum[iCount] : iCount + 1);
                                iCount++;

                                // The combiner line, its status panel and its CmbrStatusDemod are
                                // tagged with ii, the index of the demodulator just placed on the
                                // combiner row, which is 2 in the first pass.
                                cmbLine[kCount].xiDemodTag = ii;
                                cmbStatus[kCount].xiDemodTag = ii;
                                cmbrStatusDemod.Add(new CmbrStatusDemod(this, ii));
                                kCount++;

                                jCount++;
                            }
                        }
                        else if (intRcvrCount > 0)
                        {
                            // Any other mix that includes receivers pairs demodulator ii with
                            // receiver ii on row ii + 1, for as many as both counts allow. For
                            // example, 4 receivers and 2 demodulators place demodulators on rows 1
                            // and 2 only.
                            int iCount = 0;
                            int lastInt = (intDemodCount > intRcvrCount) ? intRcvrCount : intDemodCount;
                            for (int ii = 0; ii < lastInt; ii++)
                            {
                                rxLine[ii].xiDemodTag = ii;
                                rxStatus[ii].xiDemodTag = ii;
                                placeDemod(iCount, ii + 1, DD_indexToDmdNum.Count > iCount ? DD_indexToDmdNum[iCount] : iCount + 1);
                                iCount++;
                            }
                        }
                        else
                        {
                            // With no receivers, the grid holds only demodulator rows, one per
                            // demodulator; row 1 is reused for the first and a new row is added
                            // for each one after it.
                            for (int ii = 0; ii < intDemodCount; ii++)
                            {
                                if (ii > 0)
                                {
                                    AddRow();
                                }
                                else
                                {
                                    bFilledwDemod.Add(false);
                                    bFilledwDemod[iRowCount - 1] = false;
                                }
                                placeDemod(ii, ii + 1, DD_indexToDmdNum.Count > ii ? DD_indexToDmdNum[ii] : ii + 1);
                            }

                        }
                    }
                    else
                    {
                        // With an IF switch, placement follows each demodulator's own mapping in
                        // two passes. The first pass gives every demodulator that has no receiver
                        // channel (-1) and an input above 2 its own auxiliary row at the bottom.
                        // The second pass places every demodulator under its receiver, its
                        // combiner or its auxiliary row.
                        int nextAux = 0;
                        for (int i = 0; i < intDemodCount; i++)
                        {
                            int input = DD[i].xintInput;
                            int chnNo = DD[i].MapInputIDToReceiverChannel;
                            string auxName = "";
                            // Inputs 3 to 5 are labelled IF IN 1 to 3 for the first three
                            // demodulators and IF IN 4 to 6 for the rest. Any other input is
                            // labelled AUX IF followed by input - 2; for example, input 6 gives
                            // AUX IF 4.
                            if (i < 3)
                            {
                                auxName = input == 3 ? "IF IN 1" : input == 4 ? "IF IN 2" : input == 5 ? "IF IN 3" : "AUX IF " + (input - 2);
                            }
                            else
                            {
                                auxName = input == 3 ? "IF IN 4" : input == 4 ? "IF IN 5" : input == 5 ? "IF IN 6" : "AUX IF " + (input - 2);
                            }
                            if (chnNo == -1 && DD[i].xintInput > 2)
                            {
                                AddRow();
                                // placeAux receives input - 3 as its number, so input 3 becomes
                                // aux 0.
                                placeAux(input - 3, iRowCount, auxName);
                                intAuxCount++;
                            }
                        }


                        for (int i = 0; i < intDemodCount; i++)
                        {
                            int input = DD[i].xintInput;
                            int chnNo = DD[i].MapInputIDToReceiverChannel;
                            // Demodulators mapped to a receiver stack downward from that
                            // receiver's row: the target row is the receiver's recorded row plus
                            // the number of demodulators already placed under it. For example,
                            // receiver 2 on row 2 with one demodulator already placed sends the
                            // next to row 3, which is the blank row reserved earlier.
                            if ((chnNo != -1) && ((chnNo - 1) < intRcvrCount))
                            {
                                int rxRow = iWhichRow[chnNo - 1];
                                int rxDem = rxCount[chnNo - 1];
                                int whichRow = rxRow + rxDem;
                                placeDemod(i, whichRow, DD_indexToDmdNum.Count > i ? DD_indexToDmdNum[i] : i + 1);
                                rxCount[chnNo - 1]++;
                            }
                            else if ((chnNo == -1) && (input == 2))
                            {
                                // Combiner-fed demodulators (input 2) are grouped three per
                                // combiner by index, so demodulators 0 to 2 use combiner 0 and 3
                                // to 5 use combiner 1. They stack below the combiner's row in the
                                // same way.
                                int cmbrRow = iWhichRowCmbr[i / 3];
                                int cmbDem = cmbrDmdCount[i / 3];
                                int whichRow = cmbrRow + cmbDem;
                                placeDemod(i, whichRow, DD_indexToDmdNum.Count > i ? DD_indexToDmdNum[i] : i + 1);
                                cmbrDmdCount[i / 3]++;
                            }
                            else if ((chnNo == -1) && (input > 2))
                            {
                                // Auxiliary demodulators take the auxiliary rows in the order
                                // those rows were created in the first pass. They always show
                                // display number 1, and their row is marked as filled.
                                placeDemod(i, auxLine[nextAux].xiRow, 1);
                                bFilledwDemod[auxLine[nextAux].xiRow - 1] = true;
                                nextAux++;
                            }
                        }
                    }
                }

                // The two recording LEDs are added only when intTag is 0 and there are more than
                // two receivers and combiners combined. Both start collapsed and are registered by
                // name in SystemGrid's name scope, so FindName on the grid can locate them.
                foreach (string ledName in new[] { "AGCRecordingStatus", "SysRecordingStatus" })
                {
                    UIElement oldLED = SystemGrid.FindName(ledName) as UIElement;
                    if (oldLED != null)
                    {
                        SystemGrid.Children.Remove(oldLED);
                        SystemGrid.UnregisterName(ledName);
                    }
                }
                if ((intRcvrCount + intCmbrCount > 2) && (intTag == 0))
                {
                    ToggleButton agcLED = new ToggleButton();
                    agcLED.Name = "AGCRecordingStatus";
                    agcLED.Width = 15;
                    Style style1 = Application.Current.FindResource("ONONToggleButton") as Style;
                    agcLED.Style = style1;
                    // The negative left margin pulls each LED 40 units to the left of its cell in
                    // column 0.
                    agcLED.Margin = new Thickness(-40, 0, 0, 0);
                    agcLED.Visibility = Visibility.Collapsed;
                    ToolTip agctt = new ToolTip();
                    agctt.Content = "AGC Recording In Progress";
                    agcLED.ToolTip = agctt;
                    Grid.SetRow(agcLED, 2);
                    Grid.SetColumn(agcLED, 0);
                    SystemGrid.RegisterName(agcLED.Name, agcLED);
                    SystemGrid.Children.Add(agcLED);

                    ToggleButton sysLED = new ToggleButton();
                    sysLED.Name = "SysRecordingStatus";
                    sysLED.Width = 15;
                    sysLED.Style = style1;
                    sysLED.Margin = new Thickness(-40, 0, 0, 0);
                    sysLED.Visibility = Visibility.Collapsed;
                    ToolTip systt = new ToolTip();
                    systt.Content = "System Recording In Progress";
                    sysLED.ToolTip = systt;
                    Grid.SetRow(sysLED, 3);
                    Grid.SetColumn(sysLED, 0);
                    SystemGrid.RegisterName(sysLED.Name, sysLED);
                    SystemGrid.Children.Add(sysLED);

                }


                // The banner is built only when there is more than one row and at least one
                // demodulator. It starts collapsed, its OK button also starts collapsed, and a
                // click on the button calls DismissTempBanner.
                if (iRowCount > 1 && intDemodCount > 0)
                {
                    _sysLineTempBannerText = new TextBlock
                    {
                        FontWeight = FontWeights.Bold,
                        Foreground = System.Windows.Media.Brushes.White,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        TextWrapping = TextWrapping.Wrap,
                    };
                    _sysLineTempBannerOkButton = new Button
                    {
                        Content = "OK",
                        Padding = new Thickness(10, 2, 10, 2),
                        Margin = new Thickness(6, 0, 0, 0),
                        VerticalAlignment = VerticalAlignment.Center,
                        Visibility = Visibility.Collapsed,
                    };
                    _sysLineTempBannerOkButton.Click += (s, e) => DismissTempBanner();

                    System.Windows.Controls.DockPanel bannerContent = new System.Windows.Controls.DockPanel
                    {
                        VerticalAlignment = VerticalAlignment.Center,
                    };
                    // Docking the button to the right before adding the text lets the text, as the
                    // last child, fill the rest of the DockPanel.
                    System.Windows.Controls.DockPanel.SetDock(_sysLineTempBannerOkButton, System.Windows.Controls.Dock.Right);
                    bannerContent.Children.Add(_sysLineTempBannerOkButton);
                    bannerContent.Children.Add(_sysLineTempBannerText);

                    _sysLineTempBanner = new Border
                    {
                        Background = Brushes.Red,
                        Visibility = Visibility.Collapsed,
                        Padding = new Thickness(4),
                        Child = bannerContent,
                    };

                    // The banner spans columns 0 to 3 and starts at grid row 2 with a span of
                    // iRowCount - 1, so it covers every row except the first; with iRowCount 4 it
                    // covers grid rows 2 to 4.
                    Grid.SetRow(_sysLineTempBanner, 2);
                    Grid.SetColumn(_sysLineTempBanner, 0);
                    Grid.SetColumnSpan(_sysLineTempBanner, 4);
                    Grid.SetRowSpan(_sysLineTempBanner, iRowCount - 1);
                    SystemGrid.Children.Add(_sysLineTempBanner);
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(string.Format("Error building system line layout, {0}", error.Message));
            }

            // This runs even after a failed build, because the catch above lets execution
            // continue.
            MainCreator.updateDemodHeaderVisibility();
        }
        /// <summary>
        /// Stops the timer and empties every binding, status and row-tracking list. It then removes
        /// all created elements and row definitions from SystemGrid on the UI thread, rebuilds
        /// through loadLines and restarts the timer. The binding lists must start empty, because
        /// the LED loaders index them by demodulator number.
        /// </summary>
        public void reLoadLines()
        {
            if (_timer != null)
            {
                _timer.Stop();
            }
            intAuxCount = 0;
            iRowCount = 1;        // always starts at 1
            rxLEDBinding.Clear();
            rxLED2Binding.Clear();
            cmbLEDBinding.Clear();
            cmbLED2Binding.Clear();
            dmdLEDBinding.Clear();
            dmdLED2Binding.Clear();
            dmdBsLEDBinding.Clear();
            dmdBsLED2Binding.Clear();
            dmdFsLEDBinding.Clear();
            dmdFsLED2Binding.Clear();
            rxStatus.Clear();
            cmbStatus.Clear();
            demodStatus.Clear();
            cmbrStatusDemod.Clear();
            bFilledwDemod.Clear();
            iWhichRow.Clear();
            iWhichRowCmbr.Clear();

            // The banner is removed and its fields are nulled, so loadLines builds a new one
            // sized to the new row count.
            if (_sysLineTempBanner != null)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(_sysLineTempBanner));
                _sysLineTempBanner = null;
                _sysLineTempBannerText = null;
                _sysLineTempBannerOkButton = null;
            }

            // Dispatcher.Invoke is synchronous, so each removal finishes before i moves on, and it
            // works whether the caller is on the UI thread or another thread.
            for (int i = 0; i < rxLine.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(rxLine[i]));
            }
            rxLine.Clear();
            for (int i = 0; i < cmbLine.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(cmbLine[i]));
            }
            cmbLine.Clear();
            for (int i = 0; i < demodLine.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(demodLine[i]));
            }
            demodLine.Clear();
            for (int i = 0; i < auxLine.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(auxLine[i]));
            }
            auxLine.Clear();
            for (int i = 0; i < blankLine.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(blankLine[i]));
            }
            blankLine.Clear();
            for (int i = 0; i < stkLED.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.Children.Remove(stkLED[i]));
            }
            stkLED.Clear();
            // Only the RowDefinitions that AddRow recorded in rowDef are removed; any other rows
            // in the grid stay.
            for (int i = 0; i < rowDef.Count; i++)
            {
                this.Dispatcher.Invoke(() => SystemGrid.RowDefinitions.Remove(rowDef[i]));
            }
            rowDef.Clear();
           
            // The rebuild runs on the UI thread because it creates and attaches WPF elements.
            this.Dispatcher.Invoke(() => loadLines());
            if (_timer != null)
            {
                _timer.Start();
            }

        }

        /// <summary>
        /// Used to find the second receiver of each pair. For a negative odd value, % returns -1,
        /// which still counts as odd.
        /// </summary>
        private static bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        /// <summary>
        /// Creates the receiver row in columns 5 to 8 of grid row iRow, adds its LEDs and records
        /// iRow in iWhichRow, which the IF-switch pass later reads to stack demodulators under the
        /// receiver. Errors are written to the console and the build goes on.
        /// </summary>
        private void placeReceiver(int intRx, int iRow)
        {
            try
            {
                this.rxLine.Add(new RxLine(this, intRx));
                // iRow here is taken from iRowCount rather than the iRow argument; every call in
                // loadLines passes iRowCount, so the two are equal.
                rxLine[rxLine.Count - 1].iRow = iRowCount;   //sets which row this line is in
                Grid.SetRow(rxLine[rxLine.Count - 1], iRow);
                Grid.SetColumn(rxLine[rxLine.Count - 1], 5);
                Grid.SetColumnSpan(rxLine[rxLine.Count - 1], 4);
                this.SystemGrid.Children.Add(rxLine[rxLine.Count - 1]);

                loadRXLED(intRx, iRow);
                iWhichRow.Add(0);
                iWhichRow[iWhichRow.Count - 1] = iRow;

            }
            catch (Exception error)
            {
                Console.WriteLine(string.Format("Error adding RxLine {0} to system line, {1}", intRx,error.Message));
            }

        }

        /// <summary>
        /// Creates the demodulator row, pads the row's LED strip with offsetLEDS empty slots, and
        /// adds the link, bit-sync and frame-sync LEDs in that order. It then places the row in
        /// columns 8 to 13 and marks grid row iRow as holding a demodulator.
        /// </summary>
        private void placeDemod(int intDmd, int iRow, int dispNum, int offsetLEDS = 0)
        {
            try
            {
                this.demodLine.Add(new DemodLine(this, intDmd));
                demodLine[demodLine.Count - 1].xiTag = iRow;   //sets which row this line is in

                for (int i = 0; i < offsetLEDS; i++) //inserts empty led slots for rx with auxes
                {
                    insertEmptyLEDSlot(iRow);
                }

                loadDMDLED(intDmd, iRow, dispNum);
                loadDMDBSLED(intDmd, iRow, dispNum);
                loadFsDMDLED(intDmd, iRow, dispNum);

                Grid.SetRow(demodLine[demodLine.Count - 1], iRow);
                Grid.SetColumn(demodLine[demodLine.Count - 1], 8);
                Grid.SetColumnSpan(demodLine[demodLine.Count - 1], 6);
                this.SystemGrid.Children.Add(demodLine[demodLine.Count - 1]);
                // bFilledwDemod is indexed from 0 while rows start at 1, hence iRow - 1. A row
                // that AddRow never added makes the indexer throw, and the catch below logs it.
                bFilledwDemod[iRow - 1] = true;
            }
            catch (Exception error)
            {
                Console.WriteLine(string.Format("Error adding DemodLine {0} to system line, {1}", intDmd, error.Message));
            }
        }
        /// <summary>
        /// Places the combiner row in columns 5 to 7 and adds its LEDs. It records the row in
        /// iWhichRowCmbr, which the IF-switch pass reads to stack combiner-fed demodulators below
        /// it.
        /// </summary>
        private void placeCombiner(int iCount, int iRow)
        {
            try
            {
                this.cmbLine.Add(new CmbLine(this, iCount));
                cmbLine[cmbLine.Count - 1].iRow = iRowCount;   //sets which row this line is in
                Grid.SetRow(cmbLine[cmbLine.Count - 1], iRow);
                Grid.SetColumn(cmbLine[cmbLine.Count - 1], 5);
                Grid.SetColumnSpan(cmbLine[cmbLine.Count - 1], 3);
                this.SystemGrid.Children.Add(cmbLine[cmbLine.Count - 1]);

                loadCMBLED(iCount, iRow);
                iWhichRowCmbr.Add(0);
                iWhichRowCmbr[iWhichRowCmbr.Count - 1] = iRow;

            }
            catch (Exception error)
            {
                Console.WriteLine(string.Format("Error adding CmbLine {0} to system line, {1}", iCount, error.Message));
            }

        }

        private void placeAux(int iauxNo, int iRow, string name = "")
        {
            try
            {

                // The named AuxLine constructor is used only when a label is given; an empty name
                // falls back to the other constructor.
                this.auxLine.Add((name != "") ? new AuxLine(this, iauxNo, name) : new AuxLine(this, iauxNo));
                // xiRow is what the IF-switch pass later reads to put a demodulator on this
                // auxiliary row.
                auxLine[auxLine.Count - 1].xiRow = iRowCount;   //sets which row this line is in
                Grid.SetRow(auxLine[auxLine.Count - 1], iRow); ;
                Grid.SetColumn(auxLine[auxLine.Count - 1], 5);
                Grid.SetColumnSpan(auxLine[auxLine.Count - 1], 3);
                this.SystemGrid.Children.Add(auxLine[auxLine.Count - 1]);

            }
            catch (Exception error)
            {
                Console.WriteLine(string.Format("Error adding AuxLine {0} to system line, {1}", iauxNo, error.Message));
            }

        }

        /// <summary>
        /// Fills columns 5 to 7 of a reserved row with a BlankLine; demodulators mapped later stack
        /// onto these rows.
        /// </summary>
        private void placeBlank(int iRow)
        {
            try
            {

                this.blankLine.Add(new BlankLine(this, iRow));
                Grid.SetRow(blankLine[blankLine.Count - 1], iRow);
                Grid.SetColumn(blankLine[blankLine.Count - 1], 5);
                Grid.SetColumnSpan(blankLine[blankLine.Count - 1], 3);
                this.SystemGrid.Children.Add(blankLine[blankLine.Count - 1]);

            }
            catch (Exception error)
            {
                Console.WriteLine(string.Format("Error adding BlankLine {0} to system line, {1}", iRow, error.Message));
            }

        }

        /// <summary>
        /// Appends a grid row and its LED strip, then advances iRowCount, so afterwards iRowCount
        /// is the new row's number and callers use it as the row to fill. This requires rowDef to
        /// hold iRowCount - 1 entries and stkLED to hold iRowCount entries on entry. For example,
        /// with iRowCount 1, rowDef[0] is added, stkLED[1] goes to grid row 2, and iRowCount
        /// becomes 2.
        /// </summary>
        private void AddRow()
        {
            rowDef.Add(new RowDefinition());
            SystemGrid.RowDefinitions.Add(rowDef[iRowCount - 1]);

            stkLED.Add(new StackPanel());
            stkLED[iRowCount].Orientation = Orientation.Horizontal;
            stkLED[iRowCount].Background = Brushes.Gray;
            Grid.SetRow(stkLED[iRowCount], iRowCount + 1);
            Grid.SetColumn(stkLED[iRowCount], 4);
            SystemGrid.Children.Add(stkLED[iRowCount]);
            iRowCount++;
            // The new row's slot in bFilledwDemod starts false and stays false until placeDemod
            // fills the row.
            bFilledwDemod.Add(false);
            bFilledwDemod[iRowCount - 1] = false;
        }
    }

}
