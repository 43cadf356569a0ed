/*
 * Calibration form that links channel selectors, sliders and hex text boxes to receiver
 * calibration addresses, and writes and reads values for the selected channel. CVAL_List is the
 * shared table that every slider, text box and reply handler searches. A slider move goes through
 * cvalChkByte before it reaches the channel in the slider's own selector. Changing a selector
 * clears that group's text boxes and asks the channel for its stored values. Channel setting
 * changes come back through Channel_SettingChanged, which moves to the UI thread and refreshes controls
 * only when the sending channel is the one currently selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System_Level_Telemetry_Library;

namespace SLTS
{
    public partial class Calibration : Form
    {
        #region constructor

        public Calibration()
        {
            // InitializeComponent must run before anything else here, because every control named
            // below is created inside it.
            InitializeComponent();
            // Removing the pages only takes them out of the tab strip; their controls still exist,
            // and AddChan still fills cboCMMCardCal_ChanSelect.
            tabControl1.TabPages.Remove(tab_Combiner);
            tabControl1.TabPages.Remove(tabCMM);

            #region Fill CVAL_List
            // Each entry ties one calibration address to its slider, its hex text box and the
            // selector that chooses the target channel. Lookups elsewhere take the first match by
            // address or by slider, so each address and each slider should appear only once.
            // Several entries share one selector; for example, all nine AGC slope and offset
            // entries follow cboAGC_ChanSelect, and Manual_Atten follows the attenuation selector.
            CVAL_List = new List<CVAL_Ctrls>
            {
                new CVAL_Ctrls(AGC_A_10, sldrAGC_Slope0, txtAGC_Slope0, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_A_20, sldrAGC_Slope1, txtAGC_Slope1, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_A_50, sldrAGC_Slope2, txtAGC_Slope2, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_A_14_5, sldrAGC_Slope6, txtAGC_Slope6, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_B_10, sldrAGC_Slope3, txtAGC_Slope3, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_B_20, sldrAGC_Slope4, txtAGC_Slope4, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_B_50, sldrAGC_Slope5, txtAGC_Slope5, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_B_14_5, sldrAGC_Slope7, txtAGC_Slope7, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_Offset, sldrAGC_Offset0, txtAGC_Offset0, cboAGC_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n55, sldrAGC_Comp_Upside0, txtAGC_Comp_Upside0, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n50, sldrAGC_Comp_Upside1, txtAGC_Comp_Upside1, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n45, sldrAGC_Comp_Upside2, txtAGC_Comp_Upside2, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n40, sldrAGC_Comp_Upside3, txtAGC_Comp_Upside3, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n35, sldrAGC_Comp_Upside4, txtAGC_Comp_Upside4, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n30, sldrAGC_Comp_Upside5, txtAGC_Comp_Upside5, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n25, sldrAGC_Comp_Upside6, txtAGC_Comp_Upside6, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n20, sldrAGC_Comp_Upside7, txtAGC_Comp_Upside7, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n15, sldrAGC_Comp_Upside8, txtAGC_Comp_Upside8, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_UP_n10, sldrAGC_Comp_Upside9, txtAGC_Comp_Upside9, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n70, sldrAGC_Comp_Downside0, txtAGC_Comp_Downside0, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n65, sldrAGC_Comp_Downside1, txtAGC_Comp_Downside1, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n60, sldrAGC_Comp_Downside2, txtAGC_Comp_Downside2, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n55, sldrAGC_Comp_Downside3, txtAGC_Comp_Downside3, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n50, sldrAGC_Comp_Downside4, txtAGC_Comp_Downside4, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n45, sldrAGC_Comp_Downside5, txtAGC_Comp_Downside5, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n40, sldrAGC_Comp_Downside6, txtAGC_Comp_Downside6, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n35, sldrAGC_Comp_Downside7, txtAGC_Comp_Downside7, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n25, sldrAGC_Comp_Downside8, txtAGC_Comp_Downside8, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_DOWN_n20, sldrAGC_Comp_Downside9, txtAGC_Comp_Downside9, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(AGC_COMP_No_Atten, sldrAGC_Comp_NoAtten, txtAGC_Comp_NoAtten, cboAGC_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n55, sldrAtten_Comp_Upside0, txtAtten_Comp_Upside0, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n50, sldrAtten_Comp_Upside1, txtAtten_Comp_Upside1, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n45, sldrAtten_Comp_Upside2, txtAtten_Comp_Upside2, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n40, sldrAtten_Comp_Upside3, txtAtten_Comp_Upside3, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n35, sldrAtten_Comp_Upside4, txtAtten_Comp_Upside4, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n30, sldrAtten_Comp_Upside5, txtAtten_Comp_Upside5, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n25, sldrAtten_Comp_Upside6, txtAtten_Comp_Upside6, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n20, sldrAtten_Comp_Upside7, txtAtten_Comp_Upside7, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n15, sldrAtten_Comp_Upside8, txtAtten_Comp_Upside8, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_UP_n10, sldrAtten_Comp_Upside9, txtAtten_Comp_Upside9, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n70, sldrAtten_Comp_Downside0, txtAtten_Comp_Downside0, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n65, sldrAtten_Comp_Downside1, txtAtten_Comp_Downside1, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n60, sldrAtten_Comp_Downside2, txtAtten_Comp_Downside2, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n55, sldrAtten_Comp_Downside3, txtAtten_Comp_Downside3, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n50, sldrAtten_Comp_Downside4, txtAtten_Comp_Downside4, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n45, sldrAtten_Comp_Downside5, txtAtten_Comp_Downside5, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n40, sldrAtten_Comp_Downside6, txtAtten_Comp_Downside6, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n35, sldrAtten_Comp_Downside7, txtAtten_Comp_Downside7, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n25, sldrAtten_Comp_Downside8, txtAtten_Comp_Downside8, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(ATTEN_COMP_DOWN_n20, sldrAtten_Comp_Downside9, txtAtten_Comp_Downside9, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(Manual_Atten, sldrAtten_Manual, txtAtten_Manual, cboAtten_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n55, sldrRSSI_Comp_Upside0, txtRSSI_Comp_Upside0, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n50, sldrRSSI_Comp_Upside1, txtRSSI_Comp_Upside1, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n45, sldrRSSI_Comp_Upside2, txtRSSI_Comp_Upside2, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n40, sldrRSSI_Comp_Upside3, txtRSSI_Comp_Upside3, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n35, sldrRSSI_Comp_Upside4, txtRSSI_Comp_Upside4, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n30, sldrRSSI_Comp_Upside5, txtRSSI_Comp_Upside5, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n25, sldrRSSI_Comp_Upside6, txtRSSI_Comp_Upside6, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n20, sldrRSSI_Comp_Upside7, txtRSSI_Comp_Upside7, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_Up_n15, sldrRSSI_Comp_Upside8, txtRSSI_Comp_Upside8, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_UP_n10, sldrRSSI_Comp_Upside9, txtRSSI_Comp_Upside9, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n70, sldrRSSI_Comp_Downside0, txtRSSI_Comp_Downside0, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n65, sldrRSSI_Comp_Downside1, txtRSSI_Comp_Downside1, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n60, sldrRSSI_Comp_Downside2, txtRSSI_Comp_Downside2, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n55, sldrRSSI_Comp_Downside3, txtRSSI_Comp_Downside3, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n50, sldrRSSI_Comp_Downside4, txtRSSI_Comp_Downside4, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n45, sldrRSSI_Comp_Downside5, txtRSSI_Comp_Downside5, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n40, sldrRSSI_Comp_Downside6, txtRSSI_Comp_Downside6, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n35, sldrRSSI_Comp_Downside7, txtRSSI_Comp_Downside7, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n25, sldrRSSI_Comp_Downside8, txtRSSI_Comp_Downside8, cboRSSI_Comp_ChanSelect),
                new CVAL_Ctrls(RSSI_COMP_DOWN_n20, sldrRSSI_Comp_Downside9, txtRSSI_Comp_Downside9, cboRSSI_Comp_ChanSelect),
            };
            #endregion
        }

        #endregion

        #region form

        protected override void Dispose(bool disposing)
        {
            // This is the designer's standard disposal; components holds the non-control
            // components the designer created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// overload for the form closing to hide it instead so that
        /// the form doesn't have to be instantiated more than once
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Resets the three reference buttons to the neutral colour, as a channel change on
            // cboRSSI_Ref_ChanSelect also does, so a reopened window shows no stale green state.
            btn60.BackColor = System.Drawing.SystemColors.Control;
            btn70.BackColor = System.Drawing.SystemColors.Control;
            btnSetReference.BackColor = System.Drawing.SystemColors.Control;
            // cancel the close event and just hide it
            e.Cancel = true;
            // The base call still raises the Closing event, and its handlers see Cancel already
            // set to true.
            this.Hide();
            base.OnClosing(e);
        }

        /// <summary>
        /// method to close this form without hiding it
        /// copied from Main from instructions found here:
        /// https://msdn.microsoft.com/en-us/library/system.windows.forms.form.fromhandle(v=vs.110).aspx
        /// </summary>
        public void HardClose()
        {
            // Unlike Close, this does not go through OnClosing, so the cancel there cannot keep
            // the window alive.
            this.DestroyHandle();
        }

        /// <summary>
        /// overload called when visibility of the form changes to
        /// show the child windows when the form is visible since
        /// child windows inheriting the visibilty property from the
        /// Calibration window didn't seem to work
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Children are shown again only when the form becomes visible; hiding the form does
            // nothing explicit to them here.
            if (this.Visible == true)
                foreach (var child in MdiChildren)
                    child.Show();
            base.OnVisibleChanged(e);
        }
        #endregion

        #region combo boxes and channel events
        /// <summary>
        /// method to add channel to the cboChanSelect combo boxes
        /// </summary>
        /// <param name="chan"></param>
        public void AddChan(ReceiverChannel chan)
        {
            // add channel to combo boxes
            // it's possible to enter this routine with rx = null
            // and therefore not add a channel to cboChanSelect, etc.
            // so I create the ComboItemRx with a ReceiverChannel object (rx)
            // to manage the item in the ComboBox, but there's always at least
            // one item added to the combo boxes so it's fine for now
            var x = new ComboItemRx(chan);
            // One ComboItemRx instance is shared by all eight selectors, so each selector picks
            // its channel on its own but points to the same object; the reply handler depends on
            // this when it compares the selected item with the sender by reference.
            this.cboAGC_ChanSelect.Items.AddRange(new object[] { x });
            this.cboAGC_Comp_ChanSelect.Items.AddRange(new object[] { x });
            this.cboAtten_Comp_ChanSelect.Items.AddRange(new object[] { x });
            this.cboRSSI_Comp_ChanSelect.Items.AddRange(new object[] { x });
            this.cboRSSI_Ref_ChanSelect.Items.AddRange(new object[] { x });
            this.cboAFC_LoopStress_ChanSelect.Items.AddRange(new object[] { x });
            this.cboIFBW_Cal_ChanSelect.Items.AddRange(new object[] { x });
            this.cboCMMCardCal_ChanSelect.Items.AddRange(new object[] { x });

            // update inital switch states
            Channel_SettingChanged(chan, new SettingChangedEventArgs("CIF1", chan.CIF1));
            chan.SettingChanged += new Channel.SettingChangedEventHandler(Channel_SettingChanged);
        }

        /// <summary>
        /// Setting this raises cboDelta's SelectedIndexChanged event, and an index outside the item
        /// list makes ComboBox throw.
        /// </summary>
        public int cboDelta_SelectedIndex
        {
            get { return cboDelta.SelectedIndex; }
            set { cboDelta.SelectedIndex = value; }
        }

        /// <summary>
        ///     handler for when the signals change in a channel
        /// </summary>
        void Channel_SettingChanged(object sender, SettingChangedEventArgs e)
        {
            // if this command came from another thread, use the
            // form to invoke the delegate so that Channel_SettingChanged
            // gets executed in the threat that created the form,
            // which is required to modify the controls in this form
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call with the same arguments on the UI thread and
                // returns at once, so the rerun happens after this call has finished.
                this.BeginInvoke(
                    new Channel.SettingChangedEventHandler(Channel_SettingChanged),
                    new object[] { sender, e });

                // no reason to keep going because this execution will
                // fail since we're in the wrong thread
                return;
            }

            // helper function
            ReceiverChannel rx = null;
            // Besides returning the result, the helper leaves the selected channel in the captured
            // rx, which the RLST case reads afterwards. It returns true only when the box has a
            // selection and that selection is the very object that raised the event.
            Func<ComboBox, bool> getRxIf = (box) =>
            {
                rx = ComboItemRx.itemAs<ReceiverChannel>(
                    box.SelectedItem);
                if (rx == sender && rx != null)
                    return true;
                else
                    return false;
            };

            // check for which command was received
            try
            {
                // Any exception in a case, such as a short setting string or an out-of-range
                // slider value, ends in the empty catch below, and that update is silently
                // dropped.
                switch (e.Cmd)
                {
                    #region command roll-call
                    // The setting is "address,data" in decimal. For example, "40,4660" finds the
                    // entry for address 40 and, if that entry's selector shows the sender, sets
                    // its slider to 4660 and its text box to "1234". Fields after the second are
                    // ignored.
                    case "MVAL":
                        {
                            // split the items in the setting string using
                            // the ',' character, and confirm that 2 strings
                            // are returned, and the first is a valid int address
                            var s = e.CurrentSetting.Split(',');
                            // need to make sure that sender is in
                            // the combobox for the corresponding CVAL_Ctrls obj
                            int addrCtrls;
                            int data;
                            if (s.Count() > 1 &&
                                int.TryParse(s[0], out addrCtrls) &&
                                int.TryParse(s[1], out data) &&
                                CVAL_List.Any(p => p.address == addrCtrls))
                            {
                                var part = CVAL_List.First(p => p.address == addrCtrls);
                                // With nothing selected, the cast gives null, and reading value
                                // throws; the catch then skips the update.
                                if (ReferenceEquals(sender, ((ComboItemRx)part.combobox.SelectedItem).value))
                                {
                                    // fill the slider and text field with the results
                                    part.slider.Value = data;
                                    // The text box gets the raw stored value in uppercase hex
                                    // without padding (255 gives "FF"). It is not passed through
                                    // cvalChkByte, unlike the value shown after a slider move.
                                    part.textbox.Text = data.ToString("X");
                                }
                            }
                            break;
                        }
                    // Shows the channel's RLST property, read from the selected channel, rather
                    // than the text carried in the event.
                    case "RLST":
                        {
                            // check to see if the event came from the correct channel
                            if (!getRxIf(cboAFC_LoopStress_ChanSelect))
                                return;

                            // update the textbox for raw loop stress value
                            txtRawAFC.Text = rx.RLST;
                            break;
                        }
                    // Only the first character matters: "U" marks the upper-limit button and "L"
                    // the lower. Other text changes nothing, and an empty setting throws into the
                    // catch.
                    case "LSCL":
                        {
                            // check to see if the event came from the correct channel
                            if (!getRxIf(cboAFC_LoopStress_ChanSelect))
                                return;

                            // upper or lower limit set
                            if (e.CurrentSetting.Substring(0, 1) == "U")
                                btnUpperLimit.BackColor = Color.LawnGreen;
                            else if (e.CurrentSetting.Substring(0, 1) == "L")
                                btnLowerLimit.BackColor = Color.LawnGreen;
                            break;
                        }
                    // This case does not check which channel sent the event. It advances the
                    // offset selector and wraps to the first entry: with three offsets and index 2
                    // selected, the next index is 0. With nothing selected (-1), the increment
                    // selects index 0.
                    case "LSCI":
                        {
                            btnSetAFC.BackColor = Color.LawnGreen;
                            // step to the next frequency offset
                            if (cboFreqOffset.SelectedIndex == cboFreqOffset.Items.Count - 1)
                            {
                                cboFreqOffset.SelectedIndex = 0;
                                // we're back to the start
                            }
                            else
                            {
                                cboFreqOffset.SelectedIndex++;
                            }
                            break;
                        }
                    // Only channels whose Chan is "1" or "2" have band-switch buttons; events from
                    // any other channel fall through without effect.
                    case "CIF1":
                        {
                            if (!(sender is ReceiverChannel))
                                return;

                            switch (((ReceiverChannel)sender).Chan)
                            {
                                case "1":
                                    {
                                        // The low button's handler is detached while the buttons
                                        // are set from the device, so this update does not run
                                        // rBtnLOW_CH1_CheckedChanged as a user click would. It is
                                        // reattached afterwards even when the setting is empty or
                                        // starts with neither "0" nor "1".
                                        rBtnLOW_CH1.CheckedChanged -= new System.EventHandler(rBtnLOW_CH1_CheckedChanged);
                                        // which radio button to select?
                                        if (e.CurrentSetting.StartsWith("0"))
                                        {
                                            rBtnLOW_CH1.Checked = true;
                                            rBtnHIGH_CH1.Checked = false;
                                        }
                                        else if (e.CurrentSetting.StartsWith("1"))
                                        {
                                            rBtnLOW_CH1.Checked = false;
                                            rBtnHIGH_CH1.Checked = true;
                                        }
                                        rBtnLOW_CH1.CheckedChanged += new System.EventHandler(rBtnLOW_CH1_CheckedChanged);
                                        break;
                                    }
                                case "2":
                                    {
                                        // This mirrors the channel-1 case for channel 2's pair of
                                        // buttons and handler: "0" selects low and "1" selects
                                        // high.
                                        rBtnLOW_CH2.CheckedChanged -= new System.EventHandler(rBtnLOW_CH2_CheckedChanged);
                                        // which radio button to select?
                                        if (e.CurrentSetting.StartsWith("0"))
                                        {
                                            rBtnLOW_CH2.Checked = true;
                                            rBtnHIGH_CH2.Checked = false;
                                        }
                                        else if (e.CurrentSetting.StartsWith("1"))
                                        {
                                            rBtnLOW_CH2.Checked = false;
                                            rBtnHIGH_CH2.Checked = true;
                                        }
                                        rBtnLOW_CH2.CheckedChanged += new System.EventHandler(rBtnLOW_CH2_CheckedChanged);

                                        break;
                                    }
                            }
                            break;
                        }
                    #endregion
                }
            }
            catch
            {
                // ignore in case any issues arise from something in here
            }
        }
        #endregion

        #region command buttons

        /// <summary>
        /// Checks a CVAL byte to determine if the value would look like a command
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        int cvalChkByte(int value)
        {
            // value is an int from 0-65535
            // value / 256 = integer part of the byte
            // value - (value / 256 * 256) = remainder byte
            int bIndex1 = 0;
            int bIndex0 = 0;
            // The value is split into a high byte and a low byte. For example, 23872 gives high
            // byte 93 and low byte 64.
            bIndex1 = value / 256;
            bIndex0 = value - (bIndex1 * 256);

            // check the index 1 value - to avoid 100% PPCs, prevent the DLLs from 
            // sending values of 93 or 91, which would enable the tralis shield or shield
            if (bIndex1 == 93 || bIndex1 == 91)
            {
                // A high byte of 91 or 93 is moved one step up or down, toward the nearer
                // neighbour. With 23872 (high 93, low 64), the low byte is below 128, so the
                // result is 92*256+255 = 23807. With 23936 (high 93, low 128), the result is
                // 94*256+0 = 24064. The new high byte is 90, 92 or 94, so it never needs a second
                // check.
                if (bIndex0 >= 128)
                {
                    bIndex0 = 0;
                    bIndex1 += 1;
                }
                else
                {
                    bIndex0 = 0xFF;
                    bIndex1--;
                }
            }

            // check if the index 0 value is 91 or 93
            if (bIndex0 == 93 || bIndex0 == 91)
                bIndex0--;

            // return a checked value
            return (bIndex1 * 256 + bIndex0);

        }

        /// <summary>
        /// Since comboboxes change what the attached events do,
        /// each sender needs to be compared against the selected
        /// item and have an action performed on it
        /// sldrCval()
        /// Each slider is linked to this event handler
        /// </summary>
        /// <param name="sender"></param>
        private void sldrCval(object sender, EventArgs e)
        {
            // The write goes to the channel selected in the entry's own selector; with no selector
            // or no selected channel, nothing is sent.
            Action<ComboBox, int, int> doSetCVAL = (box, value, addr) =>
            {
                if (box == null)
                    return;
                var rx = ComboItemRx.itemAs<ReceiverChannel>(box.SelectedItem);
                if (rx != null)
                    rx.setCVAL(addr, value);
            };
            // A sender that is not a slider in CVAL_List is ignored.
            if (CVAL_List.Any(p => p.slider == sender))
            {
                var part = CVAL_List.First(p => p.slider == sender);
                // The channel receives the checked value, not the raw slider position, so it
                // matches what sldrText shows in the text box.
                doSetCVAL(part.combobox, cvalChkByte(part.slider.Value), part.address);
            }
        }

        /// <summary>
        /// Finds the corresponding textbox and updates its value (hex)
        /// based on the slider value
        /// sldrText()
        /// This move allows a generic method to update the textbox, as
        /// the textbox value is a hex value calculated from the slider's value
        /// </summary>
        /// <param name="sender"></param>
        private void sldrText(object sender, EventArgs e)
        {
            if (CVAL_List.Any(p => p.slider == sender))
            {
                var part = CVAL_List.First(p => p.slider == sender);
                // Shows the same checked value that sldrCval sends, in hex. For example, a slider
                // at 23872 displays "5CFF".
                part.textbox.Text = cvalChkByte(part.slider.Value).ToString("X");
            }
        }

        // There's a bug where the compensation numbers have to be at the no atten box
        // first because of the way the slider was designed to follow the textbox
        // change.  This event would result in sldrAGC_Comp_NoAtten.Value being called
        // two times : once when the a textbox was changed (OnValueChanged) and once
        // when the slider itself got focus.
        private void txtAGC_Comp_NoAtten_Enter(object sender, EventArgs e)
        {
            // Focus is passed on to the slider as soon as the text box is entered, so the text box
            // never keeps focus.
            sldrAGC_Comp_NoAtten.Focus();
        }

        /// <summary>
        /// sends commands for when a channel is changed
        /// cvalCboSelectIndexChanged()
        /// This method is attached to all the CVAL combo boxes and clears
        /// the text fields that represent raw slider values (hex)
        /// This prevents writing the wrong value to a channel when the user
        /// changes the selected index
        /// </summary>
        /// <param name="sender"></param>
        private void cvalCboSelectIndexChanged(object sender, EventArgs e)
        {
            // local var
            var combo = sender as ComboBox;
            // Senders that are not combo boxes are ignored.
            if (combo != null)
            {
                // instead of removing this event handler during
                // loading the boxes, this has the same effect - no events fired
                // from this on the wrong boxes during form creation
                if (combo.SelectedItem == null)
                    return;

                // Only entries whose selector is this box are refreshed, so the AGC slope group
                // and the AGC compensation group reload separately.
                var rx = ComboItemRx.itemAs<ReceiverChannel>(combo.SelectedItem);

                // make sure the object is valid
                if (rx == null)
                    return;

                // send calls to GetValCall with all CVAL addresses from sender
                foreach (var part in CVAL_List.Where(p => p.combobox == sender).ToList())
                {
                    // clear the corresponding text box so that the
                    // calls to rx.setMVAL don't trigger the slider's
                    // onValueChanged event
                    part.textbox.Text = "";
                    // Fresh values for these controls come back through the MVAL case in
                    // Channel_SettingChanged. That case fills a slider and text box only while this box
                    // still selects the channel that answered.
                    rx.setMVAL(part.address);
                }
            }
        }

        private void cboRSSI_Ref_ChanSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // reset all buttons to SystemColors.Control state
            btn60.BackColor = SystemColors.Control;
            btn70.BackColor = SystemColors.Control;
            btnSetReference.BackColor = SystemColors.Control;
            // If no channel is selected, the raw RSSI text box keeps its previous text.
            var rx = ComboItemRx.itemAs<ReceiverChannel>(cboRSSI_Ref_ChanSelect.SelectedItem);
            if (rx != null)
                txtRawRSSI.Text = rx.RRSSI;
        }

        /// <summary>
        /// Copies the upside values one position down into the downside sliders: Downside0 becomes
        /// 0, Downside(n+1) takes Upside(n), and Upside9 is not used. For example, Upside0 at 0x120
        /// makes Downside1 0x120.
        /// </summary>
        private void btnAGC_Comp_UpToDn_Click(object sender, System.EventArgs e)
        {
            // eliminate calls to sldrCval if no channel is selected
            if (cboAGC_Comp_ChanSelect.SelectedItem == null) return;

            // sldrCval never reads its event arguments, so this object exists only to match the
            // handler's signature.
            MouseEventArgs mEvent = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);

            // set downside tracking 0 equal to 0
            sldrAGC_Comp_Downside0.Value = 0;
            // The explicit call writes each value to the channel right away, through cvalChkByte,
            // whether or not the slider's own event fires on a programmatic change.
            sldrCval(sldrAGC_Comp_Downside0, mEvent);		// force to calibrator

            // set each downside tracking value to equal the analogous upslide tracking values
            sldrAGC_Comp_Downside1.Value = sldrAGC_Comp_Upside0.Value;
            sldrCval(sldrAGC_Comp_Downside1, mEvent);

            sldrAGC_Comp_Downside2.Value = sldrAGC_Comp_Upside1.Value;
            sldrCval(sldrAGC_Comp_Downside2, mEvent);

            sldrAGC_Comp_Downside3.Value = sldrAGC_Comp_Upside2.Value;
            sldrCval(sldrAGC_Comp_Downside3, mEvent);

            sldrAGC_Comp_Downside4.Value = sldrAGC_Comp_Upside3.Value;
            sldrCval(sldrAGC_Comp_Downside4, mEvent);

            sldrAGC_Comp_Downside5.Value = sldrAGC_Comp_Upside4.Value;
            sldrCval(sldrAGC_Comp_Downside5, mEvent);

            sldrAGC_Comp_Downside6.Value = sldrAGC_Comp_Upside5.Value;
            sldrCval(sldrAGC_Comp_Downside6, mEvent);

            sldrAGC_Comp_Downside7.Value = sldrAGC_Comp_Upside6.Value;
            sldrCval(sldrAGC_Comp_Downside7, mEvent);

            sldrAGC_Comp_Downside8.Value = sldrAGC_Comp_Upside7.Value;
            sldrCval(sldrAGC_Comp_Downside8, mEvent);

            sldrAGC_Comp_Downside9.Value = sldrAGC_Comp_Upside8.Value;
            sldrCval(sldrAGC_Comp_Downside9, mEvent);
        }

        /// <summary>
        /// Does the reverse of the up-to-down copy: Upside(n) takes Downside(n+1) for n from 0 to
        /// 8. Upside9 and Downside0 are left as they are, and each new value is written to the
        /// selected channel at once.
        /// </summary>
        private void btnAGC_Comp_DnToUp_Click(object sender, System.EventArgs e)
        {
            // eliminate calls to sldrCval if no channel is selected
            if (cboAGC_Comp_ChanSelect.SelectedItem == null) return;

            MouseEventArgs mEvent = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);

            // set each upside tracking value to equal the analogous downside tracking values
            sldrAGC_Comp_Upside0.Value = sldrAGC_Comp_Downside1.Value;
            sldrCval(sldrAGC_Comp_Upside0, mEvent);

            sldrAGC_Comp_Upside1.Value = sldrAGC_Comp_Downside2.Value;
            sldrCval(sldrAGC_Comp_Upside1, mEvent);

            sldrAGC_Comp_Upside2.Value = sldrAGC_Comp_Downside3.Value;
            sldrCval(sldrAGC_Comp_Upside2, mEvent);

            sldrAGC_Comp_Upside3.Value = sldrAGC_Comp_Downside4.Value;
            sldrCval(sldrAGC_Comp_Upside3, mEvent);

            sldrAGC_Comp_Upside4.Value = sldrAGC_Comp_Downside5.Value;
            sldrCval(sldrAGC_Comp_Upside4, mEvent);

            sldrAGC_Comp_Upside5.Value = sldrAGC_Comp_Downside6.Value;
            sldrCval(sldrAGC_Comp_Upside5, mEvent);

            sldrAGC_Comp_Upside6.Value = sldrAGC_Comp_Downside7.Value;
            sldrCval(sldrAGC_Comp_Upside6, mEvent);

            sldrAGC_Comp_Upside7.Value = sldrAGC_Comp_Downside8.Value;
            sldrCval(sldrAGC_Comp_Upside7, mEvent);

            sldrAGC_Comp_Upside8.Value = sldrAGC_Comp_Downside9.Value;
            sldrCval(sldrAGC_Comp_Upside8, mEvent);

        }

        /// <summary>
        /// Performs the same one-position shift as the AGC up-to-down copy, but on the attenuation
        /// sliders, writing to the channel chosen in cboAtten_Comp_ChanSelect. Downside0 is forced
        /// to 0, and Upside9 is not copied.
        /// </summary>
        private void btnAtten_Comp_UpToDn_Click(object sender, System.EventArgs e)
        {
            // eliminate calls to sldrCval if no channel is selected
            if (cboAtten_Comp_ChanSelect.SelectedItem == null) return;

            MouseEventArgs mEvent = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);

            // set downside tracking 0 equal to 0
            sldrAtten_Comp_Downside0.Value = 0;
            sldrCval(sldrAtten_Comp_Downside0, mEvent);		// force to calibrator

            // set each downside tracking value to equal the analogous upslide tracking values
            sldrAtten_Comp_Downside1.Value = sldrAtten_Comp_Upside0.Value;
            sldrCval(sldrAtten_Comp_Downside1, mEvent);

            sldrAtten_Comp_Downside2.Value = sldrAtten_Comp_Upside1.Value;
            sldrCval(sldrAtten_Comp_Downside2, mEvent);

            sldrAtten_Comp_Downside3.Value = sldrAtten_Comp_Upside2.Value;
            sldrCval(sldrAtten_Comp_Downside3, mEvent);

            sldrAtten_Comp_Downside4.Value = sldrAtten_Comp_Upside3.Value;
            sldrCval(sldrAtten_Comp_Downside4, mEvent);

            sldrAtten_Comp_Downside5.Value = sldrAtten_Comp_Upside4.Value;
            sldrCval(sldrAtten_Comp_Downside5, mEvent);

            sldrAtten_Comp_Downside6.Value = sldrAtten_Comp_Upside5.Value;
            sldrCval(sldrAtten_Comp_Downside6, mEvent);

            sldrAtten_Comp_Downside7.Value = sldrAtten_Comp_Upside6.Value;
            sldrCval(sldrAtten_Comp_Downside7, mEvent);

            sldrAtten_Comp_Downside8.Value = sldrAtten_Comp_Upside7.Value;
            sldrCval(sldrAtten_Comp_Downside8, mEvent);

            sldrAtten_Comp_Downside9.Value = sldrAtten_Comp_Upside8.Value;
            sldrCval(sldrAtten_Comp_Downside9, mEvent);

        }

        #endregion

    }
}
