/*
 * Copies combiner settings, which the channels report as text, into the matching CombinerData
 * entry and into the shared name list in UniversalChannelData for display. readCombiner does the
 * first load for one index. CmbChannel_Changed applies later change reports from a channel.
 * CmbChannel_Failed writes the reported current value back after a refused command and then calls
 * Failed_Animation. All three methods rely on cmbChannel[i], CD[i] and UCD.xstrCMBNames[i]
 * describing the same combiner, and the two handlers work out i from the channel's designator.
 * Each setting is converted inside its own try block, so one bad value does not stop the other
 * settings from loading.
 */
using System_Level_Telemetry_Library;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for SystemLine.xaml
    /// </summary>
    public partial class SystemLine : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Loads every setting of combiner i from cmbChannel[i] into CD[i], and needs both lists to
        /// have an entry at i. The name is appended, not set at i. Calling this for i = 0, 1, 2 in
        /// that order is what keeps UCD.xstrCMBNames[i] pointing at combiner i.
        /// </summary>
        private void readCombiner(int i)
        {
            try
            {
                // An empty name is replaced by a one-based default. For i = 2, both the list and
                // CD[2] get "Combiner 3".
                if (cmbChannel[i].NAME != "")
                {
                    UCD.xstrCMBNames.Add(cmbChannel[i].NAME);
                    CD[i].xstrCMBName = cmbChannel[i].NAME;
                }
                else
                {
                    UCD.xstrCMBNames.Add("Combiner " + (i + 1).ToString());
                    CD[i].xstrCMBName = "Combiner " + (i + 1).ToString();
                }
            }
            catch { }

            try
            {
                // Every setting from here on follows the same rule. The text "Unknown" is skipped.
                // Text that fails to convert throws into an empty catch, so CD[i] keeps whatever
                // value it held before.
                if (cmbChannel[i].CAMF != "Unknown")
                {
                    CD[i].xstrCAMF = cmbChannel[i].CAMF;
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CAMP != "Unknown")
                {
                   // The text is parsed as a 16-bit integer. A value such as "40000" is out of
                   // range, throws, and is ignored like any other failed conversion.
                   CD[i].xbCAMP = Convert.ToInt16(cmbChannel[i].CAMP); 
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].GCZV != "Unknown")
                {
                    // Flags arrive as numeric text. "0" gives false, and any other integer that
                    // fits in 16 bits gives true, so "1" and "2" both give true. Text such as
                    // "true" fails the Int16 conversion and is ignored.
                    CD[i].xbDisplayAGCzero = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].GCZV));
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CHZC != "Unknown")
                {
                    CD[i].xbAGCzero = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].CHZC));
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CVMD != "Unknown")
                {
                    CD[i].xbBSS = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].CVMD));
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].ABAL != "Unknown")
                {
                    CD[i].xbBAL = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].ABAL));
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CHZ1 != "Unknown")
                {
                    CD[i].xbRx1zero = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].CHZ1));
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CHZ2 != "Unknown")
                {
                    CD[i].xbRx2zero = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].CHZ2));
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CMOD != "Unknown")
                {
                    // The output mode is kept as a raw integer, and the numeric range is not
                    // checked here.
                    CD[i].xintOutputMode = Convert.ToInt32(cmbChannel[i].CMOD);
                    
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].POLA != "Unknown")
                {
                    CD[i].xintPOLA = Convert.ToInt32(cmbChannel[i].POLA);
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].POLB != "Unknown")
                {
                    CD[i].xintPOLB = Convert.ToInt32(cmbChannel[i].POLB);
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].SLPA != "Unknown")
                {
                    CD[i].xintSlopeA = Convert.ToInt32(cmbChannel[i].SLPA);
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].SLPB != "Unknown")
                {
                    CD[i].xintSlopeB = Convert.ToInt32(cmbChannel[i].SLPB);
                }
            }
            catch { }

            try
            {
                // The IFLS text is split on commas unless it is "Unknown". "a,b" gives a two-item
                // list, and any other text without a comma gives a one-item list. Only a null text
                // throws, which leaves the old list in place.
                if (cmbChannel[i].IFLS != "Unknown")
                {
                    CD[i].xstrIFLS = (cmbChannel[i].IFLS.Split(',')).ToList();
                }
            }
            catch { }

            // A bandwidth text that fails to convert resets xintIFBW to 0 instead of keeping the
            // old value as the other settings do.
            try
            {
                if (cmbChannel[i].IFBW != "Unknown")
                {
                    CD[i].xintIFBW = Convert.ToInt32(cmbChannel[i].IFBW);
                }
            }
            catch { CD[i].xintIFBW = 0;
            }

            try
            {
                if (cmbChannel[i].IMPA != "Unknown")
                {
                    CD[i].xintIMPA = Convert.ToInt32(cmbChannel[i].IMPA);
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].IMPB != "Unknown")
                {
                    CD[i].xintIMPB = Convert.ToInt32(cmbChannel[i].IMPB);
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].CWSR != "Unknown")
                {
                    CD[i].xintCWSR = Convert.ToInt32(cmbChannel[i].CWSR);
                }
            }
            catch { }

            try
            {
                if (cmbChannel[i].AMIP != "Unknown")
                {
                    CD[i].xbAMIP = Convert.ToBoolean(Convert.ToInt16(cmbChannel[i].AMIP));
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles a report that one setting of a channel has changed. The work is queued on the
        /// control's Dispatcher with BeginInvoke, so the handler returns at once and CD and UCD are
        /// written on the dispatcher's thread, in the order the reports are queued.
        /// </summary>
        private void CmbChannel_Changed(object sender, SettingChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(
                new System.Action(() =>
                {
                    CombinerChannel changedChannel = (CombinerChannel)sender;
                    int i = 0;
                    string designator = changedChannel.Designator;
                    // The first character of the designator is dropped and the rest is read as a
                    // one-based number. If the text after the first character is "3", then i is 2.
                    // That remaining text must be a plain integer.
                    i = Convert.ToInt32(designator.Substring(1)) - 1;

                    // e.Cmd selects which CD field is updated from e.CurrentSetting, and commands
                    // that are not listed are ignored. In most cases a value that fails to convert
                    // leaves the field unchanged and calls Failed_Animation.
                    switch (e.Cmd)
                    {
                        case "ABAL":
                            try
                            {
                                // Conversion works as in readCombiner: "0" gives false and any
                                // other integer gives true.
                                CD[i].xbBAL = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CAMF":
                            try
                            {
                                CD[i].xstrCAMF = e.CurrentSetting;
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CAMP":
                            try
                            {
                                CD[i].xbCAMP = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "AMIP":
                            try
                            {
                                // In the AMIP case a failed conversion is ignored and
                                // Failed_Animation is not called.
                                CD[i].xbAMIP = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch { }
                            break;
                        case "GCZV":
                            try
                            {
                                CD[i].xbDisplayAGCzero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch { Failed_Animation(); }
                            break;
                        case "CHZC":
                            try
                            {
                                CD[i].xbAGCzero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CVMD":
                            try
                            {
                                CD[i].xbBSS = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CHZ1":
                            try
                            {
                                // xbWaiting is set only when the text is exactly "1", and it is
                                // set before the zero flag is assigned. "01" still sets xbRx1zero
                                // to true but leaves xbWaiting unchanged. Nothing in this handler
                                // sets xbWaiting back to false.
                                if (e.CurrentSetting == "1") { CD[i].xbWaiting = true; }
                                CD[i].xbRx1zero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CHZ2":
                            try
                            {
                                // Same rule as the CHZ1 case, applied to xbRx2zero.
                                if(e.CurrentSetting == "1") { CD[i].xbWaiting = true; }
                                CD[i].xbRx2zero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CMOD":
                            try
                            {
                                CD[i].xintOutputMode = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CLCS":
                            try
                            {
                                // The CLCS case ignores e.CurrentSetting and copies the value from
                                // cmbChannel[i]. This depends on list position i holding the
                                // channel that raised the event.
                                CD[i].xstrOutputMode = cmbChannel[i].CLCS;
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "POLA":
                            try
                            {
                                CD[i].xintPOLA = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "POLB":
                            try
                            {
                                CD[i].xintPOLB = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "SLPA":
                            try
                            {
                                CD[i].xintSlopeA = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "SLPB":
                            try
                            {
                                CD[i].xintSlopeB = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "IFLS":
                            try
                            {
                                // A reported text without commas still gives a one-item list. A
                                // null text throws and calls Failed_Animation.
                                CD[i].xstrIFLS = (e.CurrentSetting.Split(',')).ToList();
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "IFBW":
                            try
                            {
                                // The new bandwidth replaces the old one only when it converts. A
                                // failure here keeps the previous value, unlike the reset to 0 in
                                // readCombiner.
                                CD[i].xintIFBW = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "NAME":
                            try
                            {
                                // This code already runs on the Dispatcher's thread, so Invoke
                                // runs the lambda at once and any exception reaches the catch
                                // below. If the name list has fewer than i + 1 entries, the
                                // indexer throws and Failed_Animation is called.
                                this.Dispatcher.Invoke(() =>
                                {
                                    UCD.xstrCMBNames[i] = e.CurrentSetting;
                                    // The name is written to both places so that the shared list
                                    // and CD[i] stay equal.
                                    CD[i].xstrCMBName = e.CurrentSetting;
                                });
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "IMPA":
                            try
                            {
                                CD[i].xintIMPA = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "IMPB":
                            try
                            {
                                CD[i].xintIMPB = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                        case "CWSR":
                            try
                            {
                                CD[i].xintCWSR = Convert.ToInt32(e.CurrentSetting);
                            }
                            catch
                            {
                                Failed_Animation();
                            }
                            break;
                    }
                }));
        }

        /// <summary>
        /// Handles a refused setting command. For the listed commands it writes e.CurrentSetting
        /// back into CD, so the display shows the reported value again. It then calls
        /// Failed_Animation every time, including for commands such as NAME, CAMF, CMOD or CWSR
        /// that have no case here.
        /// </summary>
        private void CmbChannel_Failed(object sender, SettingFailedEventArgs e)
        {
            // This local variable hides the cmbChannel field. Index i is worked out from the
            // designator in the same way as in CmbChannel_Changed.
            CombinerChannel cmbChannel = (CombinerChannel)sender;
            int i = 0;
            string designator = cmbChannel.Designator;
            i = Convert.ToInt32(designator.Substring(1)) - 1;

            switch (e.FailedCmd)
            {
                case "ABAL":
                    try
                    {
                        // Flags are converted as in readCombiner: "0" gives false and any other
                        // integer gives true. Text that does not convert leaves the field as it
                        // was.
                        CD[i].xbBAL = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                    }
                    catch { }
                    break;
                case "GCZV":
                    try
                    {
                        CD[i].xbDisplayAGCzero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                    }
                    catch { }
                    break;
                case "CHZC":
                    try
                    {
                        CD[i].xbAGCzero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                    }
                    catch { }
                    break;
                case "CVMD":
                    try
                    {
                        CD[i].xbBSS = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                    }
                    catch { }
                    break;
                case "CHZ1":
                    try
                    {
                        // Unlike the CHZ1 case in CmbChannel_Changed, xbWaiting is not touched
                        // when the value is restored.
                        CD[i].xbRx1zero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                    }
                    catch { }
                    break;
                case "CHZ2":
                    try
                    {
                        CD[i].xbRx2zero = Convert.ToBoolean(Convert.ToInt16(e.CurrentSetting));
                    }
                    catch { }
                    break;
                case "CLCS":
                    try
                    {
                        // The CLCS text is stored unchanged, with no conversion, so it cannot
                        // fail.
                        CD[i].xstrOutputMode = e.CurrentSetting;
                    }
                    catch { }
                    break;
                case "POLA":
                    try
                    {
                        // Integer settings are restored with the same conversion as in the change
                        // handler. Text that does not convert keeps the value that was there
                        // before.
                        CD[i].xintPOLA = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
                case "POLB":
                    try
                    {
                        CD[i].xintPOLB = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
                case "SLPA":
                    try
                    {
                        CD[i].xintSlopeA = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
                case "SLPB":
                    try
                    {
                        CD[i].xintSlopeB = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
                case "IFLS":
                    try
                    {
                        // A null text throws in Split and the current list is kept.
                        CD[i].xstrIFLS = (e.CurrentSetting.Split(',')).ToList();
                    }
                    catch { }
                    break;
                case "IFBW":
                    try
                    {
                        CD[i].xintIFBW = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
                case "IMPA":
                    try
                    {
                        CD[i].xintIMPA = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
                case "IMPB":
                    try
                    {
                        CD[i].xintIMPB = Convert.ToInt32(e.CurrentSetting);
                    }
                    catch { }
                    break;
            }

            // This line is reached after every case, including unlisted commands and failed
            // conversions, so each failure report calls Failed_Animation exactly once.
            Failed_Animation();
        }
    }
}
