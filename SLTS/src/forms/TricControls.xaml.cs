/*
 * Keeps three tape channels and the operator controls in step: the Channel 1, Channel 2 and
 * Combined rows are indices 0, 1 and 2 and drive tapeCh1, tapeCh2 and tapeCh3. Operator entries
 * reach validateFreq or validateGain through a Return key or focus-loss handler. Those methods
 * parse units, check or clamp the range, rewrite the box in canonical form ("250 k", "1.235 M",
 * "42%") and assign the value to the tape channel; slider drags are turned into text and take the
 * same path. Changes reported by the equipment arrive as SettingChanged events, are queued on the
 * UI thread and redrawn by the UpdateTextBoxWith helpers. The flags checkUpdatesFreq and
 * slideUpdatesGain are cleared while the code itself sets a checkbox or slider, so those writes
 * are not treated as operator input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using System.Reflection;
using System.Windows.Threading;

namespace SLTS.forms
{
    /// <summary>
    /// Interaction logic for TricControls.xaml
    /// </summary>
    public partial class TricControls : Window
    {
        /// <summary>
        /// The system model the dialog was opened from; the playback-gain methods use it to check
        /// intTapeCount against the requested channel index.
        /// </summary>
        private SystemLine m_systemCreator;

        /// <summary>
        /// Tric channel chosen by iTag. It is the DataContext, the source of savedPlybGains, and
        /// the object whose fields validateFreq reads by reflection to restore a rejected
        /// frequency; model writes are skipped while it is null.
        /// </summary>
        private System_Level_Telemetry_Library.TricChannel tric;
        /// <summary>
        /// Tape channels 0, 1 and 2 of the system, driven by the Channel 1, Channel 2 and Combined
        /// rows. They are only set when the system has exactly three tapes and stay null otherwise.
        /// </summary>
        private System_Level_Telemetry_Library.TapeChannel tapeCh1;
        private System_Level_Telemetry_Library.TapeChannel tapeCh2;
        private System_Level_Telemetry_Library.TapeChannel tapeCh3;
        /// <summary>
        /// Receiver channels 0 and 1. Their PLYB setting, where "1" means on, decides at start-up
        /// whether the two playback gain controls are enabled.
        /// </summary>
        private System_Level_Telemetry_Library.ReceiverChannel rcvrCh1;
        private System_Level_Telemetry_Library.ReceiverChannel rcvrCh2;

        /// <summary>
        /// Text shown for a channel whose frequency is 0, and the restore text for unchecking
        /// wideband before any other frequency was saved; it matches what formatFreqHelper writes
        /// for 75000.
        /// </summary>
        private const string DEFAULT_FREQ = "75 k";
        /// <summary>
        /// Also the lower bound of the accepted range, 75000 to 20e6 Hz inclusive, both in
        /// validateFreq and in the constructor's save test.
        /// </summary>
        private const double DEFAULT_FREQ_DBL = 75000.0; //Arbitrary but within range and logical
        /// <summary>
        /// Must equal formatFreqHelper's output for 70e6 (70000000 / 1e6 = 70, giving "70 M"),
        /// because formatFreqHelper disables a box by comparing its text with this string.
        /// </summary>
        private const string WIDEBAND_FREQ = "70 M";
        private const double WIDEBAND_FREQ_DBL = 70000000.0;

        private const bool USE_TAPE_CHAN = true;

        //Use these to store the 'global' values for the record and playback gains, and refer to them inside the dialog box events
        private int ch1recGain, ch2recGain, cmbrecGain;
        private int ch1playbackGain, ch2playbackGain;
        /// <summary>
        /// Maps a frequency row index (0, 1, 2) to its text box, to the name of the TricChannel
        /// field read back on a rejected entry, and to its wideband checkbox. It is filled by
        /// setupTextBoxTables, and the wideband handler also uses it to find a checkbox's row.
        /// </summary>
        private Dictionary<int, Tuple<TextBox, string, CheckBox>> _ifTextBoxMap = new Dictionary<int, Tuple<TextBox, string, CheckBox>>();
        /// <summary>
        /// Per row, this is the text put back into the frequency box when wideband is unchecked. It
        /// starts as "75 k" and is overwritten when wideband is checked, or by the constructor when
        /// the equipment reports an ordinary in-range frequency.
        /// </summary>
        private Dictionary<int, string> freqSaveValue = new Dictionary<int, string>(); //restores frequencies
        /// <summary>
        /// Holds the last seen IsChecked value of each wideband checkbox, so the shared
        /// Checked/Unchecked handler only acts on a real change.
        /// </summary>
        private Dictionary<CheckBox, Boolean> prevCbValue = new Dictionary<CheckBox, bool>(); //restores prev state

        /// <summary>
        /// Cleared by dispatchSafeCheckCheckbox while it sets a checkbox, so the event raised
        /// during that set does not rewrite or commit the frequency.
        /// </summary>
        private Boolean checkUpdatesFreq = true;
        /// <summary>
        /// Cleared by dispatchSafeUpdateSlider while it moves a slider; the DragCompleted handlers
        /// check it before turning the slider position into a gain.
        /// </summary>
        private Boolean slideUpdatesGain = true;

        /// <summary>
        /// Constructor to create the dialog that allows the user to define how the Tric will be controlled.
        /// </summary>
        public TricControls(SystemLine systemCreator, int iTag)
        {
            // Stored first because the playback-gain helpers read intTapeCount from it.
            m_systemCreator = systemCreator;
         
            InitializeComponent();
            // Needs the named controls created by InitializeComponent. It also fills freqSaveValue
            // and prevCbValue, which the wideband handler indexes without checking.
            setupTextBoxTables();
            tric = systemCreator.tricChannel[iTag];
            this.DataContext = tric;

            // Tape controls are only wired up for exactly three tape channels. With any other
            // count the tape fields stay null and the boxes keep the defaults written by
            // setupTextBoxTables.
            if (systemCreator.intTapeCount == 3)
            {
                
                //Get the tape channels
                tapeCh1 = systemCreator.tapeChannel[0];
                // Shows the reported frequency and ticks the wideband box if it is exactly 70 MHz.
                // The tick does not commit anything because dispatchSafeCheckCheckbox clears
                // checkUpdatesFreq around it.
                UpdateTextBoxWithTFREQValue(0); 
                // Only an ordinary frequency in the accepted range becomes the restore value, so a
                // channel that starts in wideband falls back to "75 k" when the operator unchecks
                // it.
                if (tapeCh1.TFREQ != WIDEBAND_FREQ_DBL && 
                    tapeCh1.TFREQ >= DEFAULT_FREQ_DBL && tapeCh1.TFREQ <= 20e6)
                {
                    freqSaveValue[0] = txtCh1OutFreq.Text;
                }
                // The stored record gain is the unclamped model value; only the display below is
                // clamped to 0..100.
                ch1recGain = tapeCh1.TGAINCH1;
                
                UpdateTextBoxWithTGAINCh1Value(0);
                // The playback gain is only stored here. Its box and slider are filled later by
                // SetupPlaybackGainBasedOnPlaybackStatus, which depends on the receivers' playback
                // state.
                ch1playbackGain = tapeCh1.TGAINCH2;

                //Dynamically update the frequencies
                tapeCh1.SettingChanged += new System_Level_Telemetry_Library.Channel.SettingChangedEventHandler(TapeChannel_Changed);
                
                //channel 2
                tapeCh2 = systemCreator.tapeChannel[1];
                UpdateTextBoxWithTFREQValue(1);
                if (tapeCh2.TFREQ != WIDEBAND_FREQ_DBL &&
                    tapeCh2.TFREQ >= DEFAULT_FREQ_DBL && tapeCh2.TFREQ <= 20e6)
                {
                    freqSaveValue[1] = txtCh2OutFreq.Text;
                }
                ch2recGain = tapeCh2.TGAINCH1;
                UpdateTextBoxWithTGAINCh1Value(1);
                ch2playbackGain = tapeCh2.TGAINCH2;
                
                //Dynamically update the frequencies
                tapeCh2.SettingChanged += new System_Level_Telemetry_Library.Channel.SettingChangedEventHandler(TapeChannel_Changed);

                //channel 3
                tapeCh3 = systemCreator.tapeChannel[2];
                UpdateTextBoxWithTFREQValue(2);
                if (tapeCh3.TFREQ != WIDEBAND_FREQ_DBL &&
                    tapeCh3.TFREQ >= DEFAULT_FREQ_DBL && tapeCh3.TFREQ <= 20e6)
                {
                    freqSaveValue[2] = txtCmbOutFreq.Text;
                }
                // The Combined row has no playback gain, so only the record gain is read from tape
                // channel 3.
                cmbrecGain = tapeCh3.TGAINCH1;
                UpdateTextBoxWithTGAINCh1Value(2);

                //Dynamically update the frequencies
                tapeCh3.SettingChanged += new System_Level_Telemetry_Library.Channel.SettingChangedEventHandler(TapeChannel_Changed);
            }


            // Playback gain controls are set up only when at least two receivers exist; receivers
            // 0 and 1 map to the Channel 1 and Channel 2 playback controls.
            if (systemCreator.intRcvrCount >=2)
            {
                rcvrCh1 = systemCreator.rxChannel[0];
                rcvrCh2 = systemCreator.rxChannel[1];
                // This runs after the tape block, so the validateGain call inside it overwrites
                // ch1playbackGain with the displayed value, which is 0 when playback is off.
                SetupPlaybackGainBasedOnPlaybackStatus(0, rcvrCh1.PLYB == "1");
                SetupPlaybackGainBasedOnPlaybackStatus(1, rcvrCh2.PLYB == "1");
            }

           
        }

        /// <summary>
        /// Helper function to update the TFreq of a corresponding channel. i = 0 is channel 1 txt boxes, 1 is channel 2, 2 is the combined.
        /// </summary>
        /// <param name="i"></param>
        private void UpdateTextBoxWithTFREQValue(int i)
        {
            // Refreshes one row from its tape channel without writing back to the model. A
            // reported 0 is shown as 75 kHz, and other values are rounded to the nearest kHz, e.g.
            // 1234567 Hz shows as "1.235 M". Exactly 70000000 ticks the wideband box and leaves
            // the text box disabled as "70 M".
            switch (i)
            {
                case 0:
                    dispatchSafeCheckCheckbox(cbCh1Out70Mwideband, tapeCh1.TFREQ == WIDEBAND_FREQ_DBL);
                    // The out argument receives the rounded value, but only the text box update is
                    // used here.
                    double freq = tapeCh1.TFREQ == 0 ? DEFAULT_FREQ_DBL : tapeCh1.TFREQ;
                    formatFreq(txtCh1OutFreq, freq, out freq);
                    dispatchSafeCheckCheckbox(cbCh1Out70Mwideband, tapeCh1.TFREQ == WIDEBAND_FREQ_DBL);
                    break;
                case 1:
                    dispatchSafeCheckCheckbox(cbCh2Out70Mwideband, tapeCh2.TFREQ == WIDEBAND_FREQ_DBL);
                    freq = tapeCh2.TFREQ == 0 ? DEFAULT_FREQ_DBL : tapeCh2.TFREQ;
                    formatFreq(txtCh2OutFreq, freq, out freq);
                    dispatchSafeCheckCheckbox(cbCh2Out70Mwideband, tapeCh2.TFREQ == WIDEBAND_FREQ_DBL);
                    break;
                case 2:
                    dispatchSafeCheckCheckbox(cbCmbOut70Mwideband, tapeCh3.TFREQ == WIDEBAND_FREQ_DBL);
                    freq = tapeCh3.TFREQ == 0 ? DEFAULT_FREQ_DBL : tapeCh3.TFREQ;
                    formatFreq(txtCmbOutFreq, freq, out freq);
                    dispatchSafeCheckCheckbox(cbCmbOut70Mwideband, tapeCh3.TFREQ == WIDEBAND_FREQ_DBL);
                    break;
            }
        }

        /// <summary>
        /// Helper function to update the record tape CH1 gain. i = 0 is channel 1 txt boxes, 1 is channel 2, 2 is combined.
        /// NOTE: It doesn't update the 'global' ch1x gain as a change in the tape record gains happens when we change it here inside the
        /// constructor.
        /// </summary>
        /// <param name="i"></param>
        private void UpdateTextBoxWithTGAINCh1Value(int i)
        {
            double Gain;
            // Clamps the model's record gain to 0..100, writes it as "N%" and moves the slider to
            // the rounded value; e.g. a reported 130 shows as "100%" with the slider at 100. The
            // ch*recGain fields are left unchanged.
            switch (i)
            {
                case 0:
                    formatGain(txtCh1RecordOutGain, tapeCh1.TGAINCH1 < 0 ? 0 : (tapeCh1.TGAINCH1 > 100 ? 100 : tapeCh1.TGAINCH1) , out Gain);
                    dispatchSafeUpdateSlider(sldrCh1RecOutGain, (int)Math.Round(Gain));
                    break;
                case 1:
                    formatGain(txtCh2RecordOutGain, tapeCh2.TGAINCH1 < 0 ? 0 : (tapeCh2.TGAINCH1 > 100 ? 100 : tapeCh2.TGAINCH1), out Gain);
                    dispatchSafeUpdateSlider(sldrCh2RecOutGain, (int)Math.Round(Gain));
                    break;
                case 2:
                    formatGain(txtCmbRecordOutGain, tapeCh3.TGAINCH1 < 0 ? 0 : (tapeCh3.TGAINCH1 > 100 ? 100 : tapeCh3.TGAINCH1), out Gain);
                    dispatchSafeUpdateSlider(sldrCmbRecOutGain, (int)Math.Round(Gain));
                    break;
            }
        }

        /// <summary>
        /// Helper function to update the playback CH2 tape gain. i = 0 is channel 1 txt boxes, 1 is channel 2, 2 is combined.
        /// NOTE: It doesn't update the 'global' ch1playbackGain gain as a change in the tape record gains happens when we change it here inside the
        /// constructor.
        /// </summary>
        /// <param name="i"></param>
        private void UpdateTextBoxWithTGAINCh2Value(int i)
        {
            double Gain;
            // Only indices 0 and 1 have playback controls. The text comes from the model's
            // TGAINCH2, clamped and shown as "N%". The slider is moved to the same clamped,
            // rounded value.
            switch (i)
            {
                case 0:
                    formatGain(txtCh1PlaybackOutGain, tapeCh1.TGAINCH2 < 0 ? 0 : (tapeCh1.TGAINCH2 > 100 ? 100 : tapeCh1.TGAINCH2), out Gain);
                    dispatchSafeUpdateSlider(sldrCh1PlaybackOutGain, (int)Math.Round(Gain));
                    break;
                case 1:
                    formatGain(txtCh2PlaybackOutGain, tapeCh2.TGAINCH2 < 0 ? 0 : (tapeCh2.TGAINCH2 > 100 ? 100 : tapeCh2.TGAINCH2), out Gain);
                    dispatchSafeUpdateSlider(sldrCh2PlaybackOutGain, (int)Math.Round(Gain));
                    break;
            }
        }



        /// <summary>
        /// Called when a tape channel has been changed.
        /// </summary>
        private void TapeChannel_Changed(object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e)
        {
            // SettingChanged may be raised off the UI thread, so the whole update is queued on the
            // dispatcher and runs later.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                System_Level_Telemetry_Library.TapeChannel ch = (System_Level_Telemetry_Library.TapeChannel)sender;
                int i = 0;

                // The row index comes from the designator: everything after its first character
                // must be an integer counted from 1. So a designator ending in "3" after one
                // leading character selects index 2, the Combined row; Convert.ToInt32 throws a
                // FormatException on any other text.
                i = Convert.ToInt32(ch.Designator.Substring(1)) - 1;


                // e.Cmd names the setting that changed; settings other than these three are
                // ignored.
                switch (e.Cmd)
                {
                    case "TFREQ":
                        UpdateTextBoxWithTFREQValue(i);
                        break;

                    case "TGAINCH1":
                        UpdateTextBoxWithTGAINCh1Value(i);
                        break;

                    case "TGAINCH2":
                        UpdateTextBoxWithTGAINCh2Value(i);
                        break;

                    default:
                        break;
                }
            }));
        }

        private void ReceiverChannel_Changed(object sender, System_Level_Telemetry_Library.SettingChangedEventArgs e)
        {
            // Uses the same dispatcher hand-off and designator-to-index rule as
            // TapeChannel_Changed. Only a PLYB change is acted on, with a current setting of "1"
            // meaning playback is on.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                System_Level_Telemetry_Library.ReceiverChannel ch = (System_Level_Telemetry_Library.ReceiverChannel)sender;
                int i = 0;

                i = Convert.ToInt32(ch.Designator.Substring(1)) - 1;

                if (e.Cmd == "PLYB")
                {
                    UpdatePlaybackGainBasedOnPlaybackStatus(i, e.CurrentSetting == "1");
                }
            }));
        }

        /// <summary>
        /// Called from the MainScreen after returning from a PB_START command with a 'Status-1 value, i.e. PB is running.
        /// Sets and commits the playback gain text and slider to the saved gain (or 0 when playback is off) and enables the playback gain controls
        /// only while playback is on.
        /// </summary>
        public void UpdatePlaybackGainBasedOnPlaybackStatus(int chIdx, bool plybOn)
        {
            SetupPlaybackGainBasedOnPlaybackStatus(chIdx, plybOn);
        }

        /// <summary>
        /// Used at start-up and on each playback change. Off the UI thread it re-posts itself and
        /// returns at once; it then fills and commits the text, moves the slider and enables or
        /// disables both controls.
        /// </summary>
        private void SetupPlaybackGainBasedOnPlaybackStatus(int chIdx, bool plybOn)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    SetupPlaybackGainBasedOnPlaybackStatus(chIdx, plybOn);
                }
                ));
                return;
            }

            if (chIdx > m_systemCreator.intTapeCount)
            {
                return;
            }

            TextBox tbox = chIdx == 0 ? txtCh1PlaybackOutGain : (chIdx == 1 ? txtCh2PlaybackOutGain : null);
            Slider sldr = chIdx == 0 ? sldrCh1PlaybackOutGain : (chIdx == 1 ? sldrCh2PlaybackOutGain : null);
            if (tbox != null && sldr != null)
            {

                // With playback on, the saved Tric gain is shown, e.g. 35 becomes "35%"; with
                // playback off the box shows "0%".
                tbox.Text = plybOn ? tric.savedPlybGains[chIdx] + "%" : "0%";
                // Committing the text makes validateGain store it in ch1playbackGain or
                // ch2playbackGain and assign it to the tape channel's TGAINCH2, so playback off
                // writes a gain of 0 to the model.
                validateGain(chIdx, true);
                dispatchSafeUpdateSlider(sldr, plybOn ? tric.savedPlybGains[chIdx] : 0);
                tbox.IsEnabled = sldr.IsEnabled = plybOn;
            }

        }

        // setup the text box index table
        private void setupTextBoxTables()
        {
            // Rebuilds the row table from scratch. The string in each entry is the TricChannel
            // field name validateFreq reads back when it rejects an entry for that row.
            _ifTextBoxMap.Clear();
            // chIdx , textbox, string, checkbox
            // String will be used to look up the the value in the tric channel class

            _ifTextBoxMap[0]= new Tuple<TextBox, string, CheckBox>(txtCh1OutFreq, "C1OF", cbCh1Out70Mwideband);
            _ifTextBoxMap[1]= new Tuple<TextBox, string, CheckBox>(txtCh2OutFreq, "C2OF", cbCh2Out70Mwideband);
            _ifTextBoxMap[2]= new Tuple<TextBox, string, CheckBox>(txtCmbOutFreq, "C3OF", cbCmbOut70Mwideband);

            // For each row the restore text starts at "75 k" and the checkbox state is recorded.
            // UpdateFreqTextBoxState then puts that text in the box and enables it, because the
            // checkboxes start unchecked.
            for (int i = 0; i < _ifTextBoxMap.Count; i++)
            {
                freqSaveValue[i] = DEFAULT_FREQ; // default value until you get a chance to update
                prevCbValue[_ifTextBoxMap[i].Item3] = _ifTextBoxMap[i].Item3.IsChecked.Value;
                UpdateFreqTextBoxState(i, _ifTextBoxMap[i].Item3.IsChecked.Value, _ifTextBoxMap[i].Item1);
            }
        }

        //Update the frequency if the user hits enter again
        private void txtCh1Out_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the entry without moving focus. Leaving the box commits it again,
            // which reparses the already formatted text to the same value.
            if (e.Key == Key.Return)
            {
                validateFreq(0);
            }
        }

        //Update the frequency if the user clicks out
        private void txtCh1Out_LostFocus(object sender, RoutedEventArgs e)
        {
            // Commits whatever is in the box when focus leaves, even if it is unchanged, so the
            // current frequency is assigned to the tape channel again.
            validateFreq(0);
        }

        private void txtCh2Out_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq(1);
            }
        }

        //Update the frequency if the user clicks out
        private void txtCh2Out_LostFocus(object sender, RoutedEventArgs e)
        {
            validateFreq(1);
        }

        private void txtCmbOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq(2);
            }
        }

        //Update the frequency if the user clicks out
        private void txtCmbOut_LostFocus(object sender, RoutedEventArgs e)
        {
            validateFreq(2);
        }


        private void txtCh1In_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq(3);
            }
        }

        //Update the frequency if the user clicks out
        private void txtCh1In_LostFocus(object sender, RoutedEventArgs e)
        {
            validateFreq(3);
        }

        private void txtCh2In_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq(4);
            }
        }

        //Update the frequency if the user clicks out
        private void txtCh2In_LostFocus(object sender, RoutedEventArgs e)
        {
            validateFreq(4);
        }

       
        /// <summary>
        /// Check that the frequency values are in the allowed range and can be stripped of units
        /// </summary>
        /// <param name="chIdx"></param>
        /// <param name="nfreq"></param>
        private void validateFreq(int chIdx, string nfreq = null)
        {
            // Indices that have no row in _ifTextBoxMap are ignored.
            if (!_ifTextBoxMap.ContainsKey(chIdx)) return;
            TextBox txtFreq = _ifTextBoxMap[chIdx].Item1;

            string varname = _ifTextBoxMap[chIdx].Item2;
            // Looks up a public or non-public instance field of TricChannel by the name stored in
            // the map. It is only read when an entry is rejected; if no such field exists, the
            // rejected text stays in the box.
            FieldInfo fi = typeof(System_Level_Telemetry_Library.TricChannel).GetField(varname,
                                                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            // replace units with multiplier
            string scurFreq;
            double dFreq;
            double mult = 1.0;

            string text2parse = txtFreq.Text;
            // A non-empty nfreq is parsed in place of the box's text; the formatted result is
            // still written into the row's box.
            if (!string.IsNullOrEmpty(nfreq)) text2parse = nfreq;
            
            int ilen = text2parse.Length;
            // An empty box is left as it is and nothing is sent to the model.
            if (ilen <= 0) return;
            try
            {
                string sUnits = text2parse.Substring(ilen - 1, 1);

                // A trailing k or M of either case is a multiplier and is removed; other text is
                // parsed as hertz. For example "250k" gives 250 × 1000 = 250000 and "1.5 M" gives
                // 1500000, while "75" is 75 Hz and is rejected; a space before the suffix parses
                // because Double.TryParse allows trailing white space.
                if (text2parse.EndsWith("K", StringComparison.InvariantCultureIgnoreCase))
                {
                    mult = 1000.0;
                    scurFreq = text2parse.Substring(0, ilen - 1);
                }
                else if (text2parse.EndsWith("M", StringComparison.InvariantCultureIgnoreCase))
                {
                    mult = 1000000.0;
                    scurFreq = text2parse.Substring(0, ilen - 1);
                }
                else
                {
                    scurFreq = text2parse.Substring(0, ilen);
                }


                //See if we can reconvert it into a double
                if (Double.TryParse(scurFreq, out dFreq))
                {
                    dFreq *= mult;
                    // The range test runs on the unrounded value: 75000 to 20000000 Hz inclusive,
                    // or 70 MHz within 0.0001 Hz. So 75400 passes and is rounded to 75000, while
                    // 74600 fails even though it would round into range.
                    if ((dFreq >= DEFAULT_FREQ_DBL && dFreq <= 20e6) || Math.Abs(dFreq - WIDEBAND_FREQ_DBL) <= 0.0001)
                    {
                        double finalfreq = dFreq;
                        // Rewrites the box in canonical form and yields the value rounded to the
                        // nearest kHz, which is what the model receives. Every accepted value, up
                        // to 70000000, fits in an int.
                        formatFreq(txtFreq, dFreq, out finalfreq);

                        // Rows 0, 1 and 2 go to tape channels 1, 2 and 3; nothing is written to
                        // the Tric channel itself.
                        if (tric != null)
                        {
                            switch (chIdx)
                            {
                                case 0:
                                    tapeCh1.TFREQ = (int)finalfreq;
                                    break;
                                case 1:
                                    tapeCh2.TFREQ = (int)finalfreq;
                                    break;
                                case 2:
                                    tapeCh3.TFREQ = (int)finalfreq;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // For a number outside the range, the box is refilled with the raw integer
                        // from the Tric field named in the map, with no unit suffix. The tape
                        // channel keeps its old frequency.
                        System.Windows.MessageBox.Show("Frequency must be between 75 kHz and 20 MHz", "Error",
                                                        MessageBoxButton.OK, MessageBoxImage.Error);

                        if (tric != null && fi != null)
                        {
                            txtFreq.Text = ((int) fi.GetValue(tric)).ToString();
                        }
                        
                    }
                }
                else
                {
                    // Text that is not a number once the suffix is removed gets the same message
                    // and the same restore.
                    System.Windows.MessageBox.Show("Frequency must be between 75 kHz and 20 MHz", "Error",
                                                    MessageBoxButton.OK, MessageBoxImage.Error);

                    if (tric != null && fi != null)
                    {
                        txtFreq.Text = ((int) fi.GetValue(tric)).ToString();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Given a raw frequency value will format it to the closest Khz or MHz and return that as well as update the value in the textbox
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="dFREQ"></param>
        /// <param name="dFREQout"></param>
        private void formatFreq(TextBox tb, double dFREQ, out double dFREQout)
        {
            // Rounds to the nearest 1000 Hz using Math.Round's default to-even rule at the
            // midpoint, so 75500 gives 76000 and 76500 also gives 76000.
            double nearestThou = Math.Round(dFREQ / 1000.0) * 1000.0;
            formatFreqHelper(tb, nearestThou);
            // The rounded value is returned even when formatFreqHelper had to defer the text
            // update to the UI thread.
            dFREQout = nearestThou;
        }

        /// <summary>
        /// Helper TB access for formatFreq above
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="nearestThou"></param>
        private void formatFreqHelper(TextBox tb, double nearestThou)
        {
            // Off the UI thread, the call is re-posted and returns, so the text changes later.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    formatFreqHelper(tb, nearestThou);
                })); 
                return;
            }
            
            // Values of 1 MHz and above are shown in MHz with up to three decimals, e.g. 1235000
            // gives "1.235 M" and 2000000 gives "2 M". Smaller values are shown in whole kHz, e.g.
            // 250000 gives "250 k".
            if (nearestThou >= 1.0E6)
                tb.Text = (nearestThou / 1.0E6).ToString("0.###") + " M";
            else
                tb.Text = (nearestThou / 1000.0).ToString("0") + " k";

            // A box showing exactly "70 M" is disabled, whichever path wrote it, and any other
            // text re-enables it; this is what locks the box while wideband is on.
            if (tb.Text == WIDEBAND_FREQ)
            {
                tb.IsEnabled = false;
            }
            else
            {
                tb.IsEnabled = true;
            }
        }

        // Accesses the dispatcher if we are not already on the UI thread
        // sets the checkbox
        private void dispatchSafeCheckCheckbox(CheckBox cb, bool val)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    dispatchSafeCheckCheckbox(cb, val);
                }));
                return;
            }
            // Setting IsChecked raises Checked or Unchecked synchronously, so the flag is false
            // while cb70MHzWideband_Checked runs for this change. That handler then only records
            // the new state in prevCbValue.
            checkUpdatesFreq = false;
            cb.IsChecked = val;
            checkUpdatesFreq = true;
        }
      

        /// <summary>
        /// Called when a wideband checkbox is checked or unchecked
        /// </summary>
        private void cb70MHzWideband_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox cb = null;
            System.Windows.Controls.TextBox tb = null;
            int updateIdx = -1;

            // This handler serves the Checked and Unchecked events of all three wideband boxes.
            // The row is found by matching the sender against each entry's checkbox, and setting i
            // to the count ends the loop at the first match.
            for (int i = 0; i < _ifTextBoxMap.Count; i++)
            {
                if (sender is System.Windows.Controls.CheckBox && _ifTextBoxMap[i].Item3 == sender)
                {
                    cb = (System.Windows.Controls.CheckBox) sender;
                    tb = _ifTextBoxMap[i].Item1;
                    updateIdx = i;
                    i = _ifTextBoxMap.Count;
                }
            }

            if (cb == null || tb == null || updateIdx == -1) return;
            // Acts only on an operator change: the state must differ from the recorded one and
            // checkUpdatesFreq must be set. Checking saves the text, writes "70000000" and commits
            // it, so the box ends as "70 M" and the tape gets 70000000; unchecking restores e.g.
            // "250 k" and commits 250000.
            if (cb.IsChecked.Value != prevCbValue[cb] && checkUpdatesFreq)
            {
                UpdateFreqTextBoxState(updateIdx, cb.IsChecked.Value, tb);
                validateFreq(updateIdx);
            }
            // Recorded in every case, including programmatic changes, so the next comparison is
            // against the box's real state.
            prevCbValue[cb] = cb.IsChecked.Value;
        }

        // Call when the check box changes status changed
        private void UpdateFreqTextBoxState(int index, Boolean cbChecked, TextBox tb)
        {
            // Checking saves the current text for later and puts the wideband value in as plain
            // hertz, which validateFreq accepts through its 70 MHz test. Unchecking re-enables the
            // box and restores the saved text; neither branch writes to the model.
            if (cbChecked)
            {
                // save the frequency so it can be restored when unchecked
                freqSaveValue[index] = tb.Text;
                tb.Text = "70000000";
                tb.IsEnabled = false;
            }
            else
            {
                tb.IsEnabled = true;
                tb.Text = freqSaveValue[index];
            }
        }
           

        /// <summary>
        /// Check that the gain values are in the allowed range and can be stripped of %
        /// </summary>
        /// <param name="chIdx"></param>
        /// <param name="playback"></param>
        private void validateGain(int chIdx, bool playback = false)
        {
            TextBox tGainOut = null;

            // Picks the record or playback box for the row. The Combined row has no playback box,
            // so a playback request for index 2 returns without doing anything.
            switch (chIdx)
            {
                case 0:
                    tGainOut = (playback) ? txtCh1PlaybackOutGain : txtCh1RecordOutGain;
                    break;
                case 1:
                    tGainOut = (playback) ? txtCh2PlaybackOutGain : txtCh2RecordOutGain;
                    break;
                case 2:
                    tGainOut = (playback) ? null : txtCmbRecordOutGain;
                    break;

            }
            if (tGainOut == null) return;
            //Get the previous Gain so we can restore it if there is an error
            int prevGain = -1;
            
            // The stored gain for the same box is what the text reverts to if it does not parse.
            // -1 marks the Combined row's missing playback gain and is shown as "0%".
            switch (chIdx)
            {
                case 0:
                    prevGain = (playback) ? ch1playbackGain: ch1recGain;
                    break;
                case 1:
                    prevGain = (playback) ? ch2playbackGain : ch2recGain;
                    break;
                case 2:
                    prevGain = (playback) ? -1 : cmbrecGain;
                    break;
            }
            string prevGainStr;
            if (prevGain >= 0)
            {
                prevGainStr = prevGain.ToString() + "%";
            }
            else
            {
                prevGainStr = "0%";
            }

            string scurGain;
            double dGain;

            // Trailing spaces are dropped, then an optional "%" and any spaces before it, so "42
            // %", "42%" and "42" all parse as 42.
            string text2parse = tGainOut.Text.TrimEnd();

            int ilen = text2parse.Length;
            if (ilen <= 0) return;
            try
            {
                if (text2parse.EndsWith("%", StringComparison.InvariantCultureIgnoreCase))
                {
                    scurGain = text2parse.Substring(0, ilen - 1).TrimEnd();
                }
                else
                {
                    scurGain = text2parse.Substring(0, ilen);
                }

                //See if we can reconvert it into a double
                if (Double.TryParse(scurGain, out dGain))
                {
                    double finalgain = dGain;
                    formatGain(tGainOut, dGain, out finalgain);

                    // The rounded gain goes both to the stored field, which the slider sync and
                    // the error restore use, and to the tape channel: TGAINCH1 for record,
                    // TGAINCH2 for playback.
                    if (tric != null)
                    {
                        switch (chIdx)
                        {
                            case 0:
                                if (playback)
                                {
                                    ch1playbackGain = (int) finalgain;
                                    tapeCh1.TGAINCH2 = (int) finalgain;
                                }
                                else
                                {
                                    ch1recGain = (int)finalgain;
                                    tapeCh1.TGAINCH1 = (int)finalgain;
                                }
                                break;
                            case 1:
                                if (playback)
                                {
                                    ch2playbackGain = (int) finalgain;
                                    tapeCh2.TGAINCH2 = (int) finalgain;
                                  
                                }
                                else
                                {
                                    ch2recGain = (int)finalgain;
                                    tapeCh2.TGAINCH1 = (int)finalgain;
                                }
                                break;
                            case 2:
                                if (!playback)
                                {
                                    cmbrecGain = (int)finalgain;
                                    tapeCh3.TGAINCH1 = (int)finalgain;
                                }
                                break;
                        }
                    } 
                }
                else
                {
                    // On text that does not parse, the box reverts to the stored gain, e.g. "37%",
                    // and neither the stored field nor the model changes.
                    System.Windows.MessageBox.Show("Gain must be a number between 0 and 100%", "Error", MessageBoxButton.OK,
                                                    MessageBoxImage.Error);
                    if (tric != null)
                    {
                        tGainOut.Text = prevGainStr;
                    }
                } 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Given a raw gain value will format it to the closest whole percent as well as update the value in the textbox
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="dGain"></param>
        /// <param name="dGainout"></param>
        private void formatGain(TextBox tb, double dGain, out double dGainout)
        {
            //Make sure to clip the dpGain value to the valid range
            dGain = dGain < 0 ? 0 : (dGain > 100 ? 100 : dGain);

            //Take the raw dGain and round it to the nearest whole gain increment
            double nearestOne = Math.Round(dGain);
            // The clamp and rounding act on the local copy, and the same rounded value goes into
            // the box and to the caller; e.g. 99.6 becomes 100 and 43.5 becomes 44.
            formatGainHelper(tb, nearestOne);
            dGainout = nearestOne;
        }

        /// <summary>
        /// Actually update the textbox from the formatted value
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="nearestOne"></param>
        private void formatGainHelper(TextBox tb, double nearestOne)
        {
            // Off the UI thread, the text update is re-posted and happens later.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    formatGainHelper(tb, nearestOne);
                })); return;
            }

            tb.Text =  nearestOne.ToString("0") + "%";
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Detaches the handlers the constructor attached, so the tape channels stop calling
            // into this closed window and no longer hold a reference to it. A new delegate
            // instance still removes the old one because delegates compare equal by target and
            // method; the null checks cover systems without three tape channels.
            if(tapeCh1 != null)
                tapeCh1.SettingChanged -= new System_Level_Telemetry_Library.Channel.SettingChangedEventHandler(TapeChannel_Changed);
            if (tapeCh2 != null)
                tapeCh2.SettingChanged -= new System_Level_Telemetry_Library.Channel.SettingChangedEventHandler(TapeChannel_Changed);
            if (tapeCh3 != null)
                tapeCh3.SettingChanged -= new System_Level_Telemetry_Library.Channel.SettingChangedEventHandler(TapeChannel_Changed);
        }

        private void txtCh1RecGainOut_LostFocus(object sender, RoutedEventArgs e)
        {
            // After the commit, the slider is moved to the stored gain. If the text did not parse,
            // the field is unchanged, so the slider stays where it was.
            validateGain(0);
            dispatchSafeUpdateSlider(sldrCh1RecOutGain, ch1recGain);
        }

        private void txtCh1RecGainOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateGain(0);
                dispatchSafeUpdateSlider(sldrCh1RecOutGain, ch1recGain);
            }
        }

        private void txtCh1PlaybackGainOut_LostFocus(object sender, RoutedEventArgs e)
        {
            // Playback version of the same pattern; it writes TGAINCH2 and syncs the playback
            // slider to ch1playbackGain.
            validateGain(0, true);
            dispatchSafeUpdateSlider(sldrCh1PlaybackOutGain, ch1playbackGain);
        }

        private void txtCh1PlaybackGainOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                
                validateGain(0, true);
                dispatchSafeUpdateSlider(sldrCh1PlaybackOutGain, ch1playbackGain);
            }
        }

        private void txtCh2RecGainOut_LostFocus(object sender, RoutedEventArgs e)
        {
            validateGain(1);
            dispatchSafeUpdateSlider(sldrCh2RecOutGain, ch2recGain);
        }

        private void txtCh2RecGainOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateGain(1);
                dispatchSafeUpdateSlider(sldrCh2RecOutGain, ch2recGain);
            }
        }

        private void txtCh2PlaybackGainOut_LostFocus(object sender, RoutedEventArgs e)
        {
            validateGain(1, true);
            dispatchSafeUpdateSlider(sldrCh2PlaybackOutGain, ch2playbackGain);
        }

        private void txtCh2PlaybackGainOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateGain(1, true);
                dispatchSafeUpdateSlider(sldrCh2PlaybackOutGain, ch2playbackGain);
            }
        }

        private void txtCmbRecGainOut_LostFocus(object sender, RoutedEventArgs e)
        {
            validateGain(2);
            // The Combined row only has a record gain, which goes to tape channel 3's TGAINCH1.
            dispatchSafeUpdateSlider(sldrCmbRecOutGain, cmbrecGain);
        }

        private void txtCmbRecGainOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                
                validateGain(2);
                dispatchSafeUpdateSlider(sldrCmbRecOutGain, cmbrecGain);
            }
        }

        private void sldrCh1RecOutGain_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // DragCompleted is raised when the thumb is released. The flag check skips it while
            // dispatchSafeUpdateSlider is writing the value.
            if (slideUpdatesGain)
            {
                HandleSldrCh1Rec();
            }
        }

        private void HandleSldrCh1Rec()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    HandleSldrCh1Rec();
                }));
                return;
            }
            
            // Rounds and clamps the slider position, writes it as a plain number and commits it
            // through validateGain, which adds the "%" and sends it to the model. For example, a
            // position of 63.7 becomes "64", then "64%" and a TGAINCH1 of 64.
            int val = (int)Math.Round(sldrCh1RecOutGain.Value);
            val = val > 100 ? 100 : val < 0 ? 0 : val;
            txtCh1RecordOutGain.Text = val.ToString();
            validateGain(0);
        }

        private void sldrCh1PlaybackOutGain_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (slideUpdatesGain)
            {
                HandleSldrCh1Playback();
            }
        }

        private void HandleSldrCh1Playback()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    HandleSldrCh1Playback();
                }));
                return;
            }
            // Same path as the record slider, but committed as a playback gain, so it updates
            // ch1playbackGain and TGAINCH2.
            int val = (int)Math.Round(sldrCh1PlaybackOutGain.Value);
            val = val > 100 ? 100 : val < 0 ? 0 : val;
            txtCh1PlaybackOutGain.Text = val.ToString();
            validateGain(0, true);
        }

        private void sldrCh2RecOutGain_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (slideUpdatesGain)
            {
                HandleSldrCh2Rec();
            }
        }

        private void HandleSldrCh2Rec()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    HandleSldrCh2Rec();
                }));
                return;
            }
            // Channel 2 record slider, committed to ch2recGain and tape channel 2's TGAINCH1.
            int val = (int)Math.Round(sldrCh2RecOutGain.Value);
            val = val > 100 ? 100 : val < 0 ? 0 : val;
            txtCh2RecordOutGain.Text = val.ToString();
            validateGain(1);
        }

        private void sldrCh2PlaybackOutGain_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (slideUpdatesGain)
            {
                HandleSldrCh2Playback();
            }
        }

        private void HandleSldrCh2Playback()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    HandleSldrCh2Playback();
                }));
                return;
            }
            // Channel 2 playback slider, committed to ch2playbackGain and tape channel 2's
            // TGAINCH2.
            int val = (int)Math.Round(sldrCh2PlaybackOutGain.Value);
            val = val > 100 ? 100 : val < 0 ? 0 : val;
            txtCh2PlaybackOutGain.Text = val.ToString();
            validateGain(1, true);
        }

        private void sldrCmbRecOutGain_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (slideUpdatesGain)
            {
                HandleSldrCmbRec();
            }
        }

        private void HandleSldrCmbRec()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    HandleSldrCmbRec();
                }));
                return;
            }
            // Combined record slider, committed to cmbrecGain and tape channel 3's TGAINCH1.
            int val = (int)Math.Round(sldrCmbRecOutGain.Value);
            val = val > 100 ? 100 : val < 0 ? 0 : val;
            txtCmbRecordOutGain.Text = val.ToString();
            validateGain(2);
        }
        // Accesses the dispatcher if we are not already on the UI thread
        // sets the slider
        private void dispatchSafeUpdateSlider(Slider sld, int value)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    dispatchSafeUpdateSlider(sld, value);
                }));
                return;
            }
            // The flag is false only while Value is being written, so DragCompleted handlers that
            // test it ignore this programmatic move.
            slideUpdatesGain = false;
            sld.Value = value;
            slideUpdatesGain = true;
        }

        
    } //Class TricControls
} //Namespace
