/*
 * Reads the receiver channel chosen in each tab's combo box and sends it calibration settings
 * through ReceiverChannel methods such as setCRSI, setLSCI, setLSCL, setAFCC, setCVAL, setIFGCM
 * and setIFGC. Each handler looks the channel up again from its combo's SelectedItem when it runs,
 * so changing a selection retargets every later command. Most handlers return without sending
 * anything when nothing is selected or the lookup gives null. Form fields carry state between
 * clicks: the two raw RSSI captures, the reference and base derived from them, and a timer that
 * repeats IF gain calibration. Button back colors act as status: each step resets them to the
 * system control color, and its outcome may then set them green or red.
 */
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Model.ModelProperty;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using SLTS.Properties;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System_Level_Telemetry_Library;

namespace SLTS
{
    public partial class Calibration : Form
    {
        /// <summary>
        /// Shifts the attenuation compensation curve one point from the downside row into the
        /// upside row. Upside slider i takes the value of downside slider i+1 for i from 0 to 8, so
        /// Downside0 is never read and Upside9 is never written. After each copy, the changed
        /// slider goes to the MouseEventArgs overload of sldrCval, one slider at a time in index
        /// order. The handler checks only the combo selection and never looks up a channel.
        /// </summary>
        private void btnAtten_Comp_DnToUp_Click(object sender, EventArgs e)
        {
            if (cboAtten_Comp_ChanSelect.SelectedItem == null)
            {
                return;
            }
            // A single synthesized left-button, one-click argument is built once and reused for
            // every call below. Its MouseEventArgs type chooses the mouse overload of sldrCval
            // over the KeyEventArgs one.
            MouseEventArgs mouseEventArg = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);
            sldrAtten_Comp_Upside0.Value = sldrAtten_Comp_Downside1.Value;
            sldrCval(sldrAtten_Comp_Upside0, mouseEventArg);
            sldrAtten_Comp_Upside1.Value = sldrAtten_Comp_Downside2.Value;
            sldrCval(sldrAtten_Comp_Upside1, mouseEventArg);
            sldrAtten_Comp_Upside2.Value = sldrAtten_Comp_Downside3.Value;
            sldrCval(sldrAtten_Comp_Upside2, mouseEventArg);
            sldrAtten_Comp_Upside3.Value = sldrAtten_Comp_Downside4.Value;
            sldrCval(sldrAtten_Comp_Upside3, mouseEventArg);
            sldrAtten_Comp_Upside4.Value = sldrAtten_Comp_Downside5.Value;
            sldrCval(sldrAtten_Comp_Upside4, mouseEventArg);
            sldrAtten_Comp_Upside5.Value = sldrAtten_Comp_Downside6.Value;
            sldrCval(sldrAtten_Comp_Upside5, mouseEventArg);
            sldrAtten_Comp_Upside6.Value = sldrAtten_Comp_Downside7.Value;
            sldrCval(sldrAtten_Comp_Upside6, mouseEventArg);
            sldrAtten_Comp_Upside7.Value = sldrAtten_Comp_Downside8.Value;
            sldrCval(sldrAtten_Comp_Upside7, mouseEventArg);
            sldrAtten_Comp_Upside8.Value = sldrAtten_Comp_Downside9.Value;
            sldrCval(sldrAtten_Comp_Upside8, mouseEventArg);
        }
        /// <summary>
        /// Shifts the RSSI compensation upside values down one slot into the downside row.
        /// Downside0 is forced to 0, and downside i takes upside i-1 for i from 1 to 9, so Upside9
        /// is never read. For example, Upside0 = 12 and Upside1 = 15 give Downside1 = 12 and
        /// Downside2 = 15.
        /// </summary>
        private void btnRSSI_Comp_UpToDn_Click(object sender, EventArgs e)
        {
            if (cboRSSI_Comp_ChanSelect.SelectedItem == null)
            {
                return;
            }
            MouseEventArgs mouseEventArg = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);
            sldrRSSI_Comp_Downside0.Value = 0;
            sldrCval(sldrRSSI_Comp_Downside0, mouseEventArg);
            sldrRSSI_Comp_Downside1.Value = sldrRSSI_Comp_Upside0.Value;
            sldrCval(sldrRSSI_Comp_Downside1, mouseEventArg);
            sldrRSSI_Comp_Downside2.Value = sldrRSSI_Comp_Upside1.Value;
            sldrCval(sldrRSSI_Comp_Downside2, mouseEventArg);
            sldrRSSI_Comp_Downside3.Value = sldrRSSI_Comp_Upside2.Value;
            sldrCval(sldrRSSI_Comp_Downside3, mouseEventArg);
            sldrRSSI_Comp_Downside4.Value = sldrRSSI_Comp_Upside3.Value;
            sldrCval(sldrRSSI_Comp_Downside4, mouseEventArg);
            sldrRSSI_Comp_Downside5.Value = sldrRSSI_Comp_Upside4.Value;
            sldrCval(sldrRSSI_Comp_Downside5, mouseEventArg);
            sldrRSSI_Comp_Downside6.Value = sldrRSSI_Comp_Upside5.Value;
            sldrCval(sldrRSSI_Comp_Downside6, mouseEventArg);
            sldrRSSI_Comp_Downside7.Value = sldrRSSI_Comp_Upside6.Value;
            sldrCval(sldrRSSI_Comp_Downside7, mouseEventArg);
            sldrRSSI_Comp_Downside8.Value = sldrRSSI_Comp_Upside7.Value;
            sldrCval(sldrRSSI_Comp_Downside8, mouseEventArg);
            sldrRSSI_Comp_Downside9.Value = sldrRSSI_Comp_Upside8.Value;
            sldrCval(sldrRSSI_Comp_Downside9, mouseEventArg);
        }
        /// <summary>
        /// Does the same down-to-up copy as the attenuation handler, but for the RSSI curve: upside
        /// i takes downside i+1 for i from 0 to 8. When the sliders share one range, running
        /// up-to-down and then down-to-up leaves Upside0 to Upside8 unchanged, because Downside1 to
        /// Downside9 hold exactly those values after the first step.
        /// </summary>
        private void btnRSSI_Comp_DnToUp_Click(object sender, EventArgs e)
        {
            if (cboRSSI_Comp_ChanSelect.SelectedItem == null)
            {
                return;
            }
            MouseEventArgs mouseEventArg = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0);
            sldrRSSI_Comp_Upside0.Value = sldrRSSI_Comp_Downside1.Value;
            sldrCval(sldrRSSI_Comp_Upside0, mouseEventArg);
            sldrRSSI_Comp_Upside1.Value = sldrRSSI_Comp_Downside2.Value;
            sldrCval(sldrRSSI_Comp_Upside1, mouseEventArg);
            sldrRSSI_Comp_Upside2.Value = sldrRSSI_Comp_Downside3.Value;
            sldrCval(sldrRSSI_Comp_Upside2, mouseEventArg);
            sldrRSSI_Comp_Upside3.Value = sldrRSSI_Comp_Downside4.Value;
            sldrCval(sldrRSSI_Comp_Upside3, mouseEventArg);
            sldrRSSI_Comp_Upside4.Value = sldrRSSI_Comp_Downside5.Value;
            sldrCval(sldrRSSI_Comp_Upside4, mouseEventArg);
            sldrRSSI_Comp_Upside5.Value = sldrRSSI_Comp_Downside6.Value;
            sldrCval(sldrRSSI_Comp_Upside5, mouseEventArg);
            sldrRSSI_Comp_Upside6.Value = sldrRSSI_Comp_Downside7.Value;
            sldrCval(sldrRSSI_Comp_Upside6, mouseEventArg);
            sldrRSSI_Comp_Upside7.Value = sldrRSSI_Comp_Downside8.Value;
            sldrCval(sldrRSSI_Comp_Upside7, mouseEventArg);
            sldrRSSI_Comp_Upside8.Value = sldrRSSI_Comp_Downside9.Value;
            sldrCval(sldrRSSI_Comp_Upside8, mouseEventArg);
        }
        /// <summary>
        /// Captures the channel's current RRSSI reading as the raw 60 dB point in intRaw60dB. Set
        /// Reference later combines it with the 70 dB point.
        /// </summary>
        private void btn60_Click(object sender, EventArgs e)
        {
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboRSSI_Ref_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            // Clearing all three status colors marks the earlier 70 dB capture and reference as
            // stale. The sequence is therefore 60 dB, then 70 dB, then Set Reference, although
            // intRaw70dB still keeps its old number.
            btn60.BackColor = SystemColors.Control;
            btn70.BackColor = SystemColors.Control;
            btnSetReference.BackColor = SystemColors.Control;
            try
            {
                // If the conversion throws, the catch turns btn60 red and leaves intRaw60dB at its
                // previous value. Green therefore means this click stored a
                // fresh reading.
                intRaw60dB = Convert.ToInt32(receiverChannel.RRSSI);
                btn60.BackColor = Color.LawnGreen;
            }
            catch (Exception exception)
            {
                btn60.BackColor = Color.Red;
            }
        }
        /// <summary>
        /// Captures RRSSI as the raw 70 dB point. It clears only its own color and the reference
        /// color, so a green btn60 stays green and the 60 dB capture does not have to be repeated.
        /// </summary>
        private void btn70_Click(object sender, EventArgs e)
        {
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboRSSI_Ref_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            btn70.BackColor = SystemColors.Control;
            btnSetReference.BackColor = SystemColors.Control;
            try
            {
                intRaw70dB = Convert.ToInt32(receiverChannel.RRSSI);
                btn70.BackColor = Color.LawnGreen;
            }
            catch (Exception exception)
            {
                btn70.BackColor = Color.Red;
            }
        }
        /// <summary>
        /// Derives the two RSSI reference numbers from the stored captures and sends them to the
        /// channel. The captures may come from whichever channel was selected when each button was
        /// pressed, but the result goes to the channel selected now.
        /// </summary>
        private void btnSetReference_Click(object sender, EventArgs e)
        {
            if (cboRSSI_Ref_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboRSSI_Ref_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            if (btn60.BackColor == Color.Red || btn70.BackColor == Color.Red)
            {
                btnSetReference.BackColor = Color.Red;
                return;
            }
            // The reference is the raw drop across the 10 dB step between the two captures. It
            // must be positive, meaning the 60 dB reading is the larger raw value; zero or
            // negative turns the button red and sends nothing.
            intReference = intRaw60dB - intRaw70dB;
            if (intReference > 0)
            {
                // The base is the level where the straight line through the two points reaches a
                // raw value of zero: 60 + raw60 × 10 / reference. Math.Round with zero digits uses
                // round-half-to-even. Example: raw60 = 500 and raw70 = 400 give reference 100 and
                // base 500 × 10 / 100 + 60 = 110. Example: raw60 = 520 and raw70 = 480 give
                // reference 40 and base 190.
                intBase = Convert.ToInt16(Math.Round(Convert.ToDouble(intRaw60dB) * 10 / Convert.ToDouble(intReference) + 60, 0));
                // A base of 1000 or more is rejected. For example, raw60 = 2000 and raw70 = 1980
                // give reference 20 and base 1060, so the button turns red and setCRSI is never
                // called.
                if (intBase >= 1000)
                {
                    btnSetReference.BackColor = Color.Red;
                    return;
                }
                btnSetReference.BackColor = Color.LawnGreen;
            }
            else
            {
                btnSetReference.BackColor = Color.Red;
                return;
            }
            // Reached only on the green path, so setCRSI always receives a positive reference and
            // a base below 1000. Both values also stay in the intReference and intBase fields.
            receiverChannel.setCRSI(intReference, intBase);
        }
        /// <summary>
        /// Steps through frequency offsets one click at a time. The handler sends twice the
        /// selected index with setLSCI, then moves the selection so the next click sends the next
        /// step, returning to index 0 after the last entry. With five entries, index 3 sends 6 and
        /// moves to 4; index 4 sends 8 and moves to 0.
        /// </summary>
        private void btnSetAFC_Click(object sender, EventArgs e)
        {
            btnSetAFC.BackColor = SystemColors.Control;
            if (cboAFC_LoopStress_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboAFC_LoopStress_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            // With no offset chosen, the first entry is selected, so the first click sends 0 and
            // the following one sends 2.
            if (cboFreqOffset.SelectedItem == null)
            {
                cboFreqOffset.SelectedIndex = 0;
            }
            receiverChannel.setLSCI(cboFreqOffset.SelectedIndex * 2);
            if (cboFreqOffset.SelectedIndex == cboFreqOffset.Items.Count - 1)
            {
                cboFreqOffset.SelectedIndex = 0;
                return;
            }
            cboFreqOffset.SelectedIndex = cboFreqOffset.SelectedIndex + 1;
        }
        /// <summary>
        /// Starts repeated IF gain calibration through tmrIFBW_Cal. Green on Start and neutral on
        /// Stop show it is running. Start does nothing unless a channel is selected.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (cboIFBW_Cal_ChanSelect.SelectedItem == null)
            {
                return;
            }
            btnStart.BackColor = Color.LawnGreen;
            btnStop.BackColor = SystemColors.Control;
            tmrIFBW_Cal.Start();
        }
        /// <summary>
        /// Stops the repeating calibration; red on Stop and neutral on Start show it has halted.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (cboIFBW_Cal_ChanSelect.SelectedItem == null)
            {
                return;
            }
            btnStop.BackColor = Color.Red;
            btnStart.BackColor = SystemColors.Control;
            tmrIFBW_Cal.Stop();
        }
        /// <summary>
        /// Shows the slider value as uppercase hexadecimal with no padding, so 10 shows as "A" and
        /// 300 as "12C". The channel receives the integer value itself, not this text.
        /// </summary>
        private void sldrIFBW_Cal_ValueChanged(object sender, EventArgs e)
        {
            txtIFBW_Cal.Text = sldrIFBW_Cal.Value.ToString("X");
        }
        /// <summary>
        /// Sends the IF slider's integer value with setIFGCM to the channel in the IF calibration
        /// combo. The lookup happens at send time, so the value always goes to the current
        /// selection.
        /// </summary>
        private void sldrIFBW(object sender, EventArgs e)
        {
            if (cboIFBW_Cal_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboIFBW_Cal_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            receiverChannel.setIFGCM(sldrIFBW_Cal.Value);
        }
        /// <summary>
        /// Each tick reads the channel from the combo again and calls setIFGC, repeating the
        /// command at the timer interval until Stop. A tick with no selection or a null lookup
        /// sends nothing, but the timer itself keeps running.
        /// </summary>
        private void tmrIFBW_Cal_Tick(object sender, EventArgs e)
        {
            if (cboIFBW_Cal_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboIFBW_Cal_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            receiverChannel.setIFGC();
        }
        private void sldrOffset_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void sldrOffset_ValueChanged(object sender, EventArgs e)
        {
        }
        private void sldrOffset_KeyUp(object sender, KeyEventArgs e)
        {
        }
        private void cboCmbr_Cal_ChanSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void btnSetSlope_Click(object sender, EventArgs e)
        {
        }
        private void btnVoltageAdjust_Click(object sender, EventArgs e)
        {
            if (cboCmbr_Cal_ChanSelect.SelectedItem == null)
            {
                return;
            }
            string str = cboCmbr_Cal_ChanSelect.SelectedItem.ToString();
            if (!(str == "Combiner 1"))
            {
                _ = str == "Combiner 2";
            }
        }
        private void btnAGCBalance_Click(object sender, EventArgs e)
        {
        }
        private void tab_Combiner_Leave(object sender, EventArgs e)
        {
        }
        private void btnResetVoltageAdjust_Click(object sender, EventArgs e)
        {
            if (cboCmbr_Cal_ChanSelect.SelectedItem == null)
            {
                return;
            }
            string str = cboCmbr_Cal_ChanSelect.SelectedItem.ToString();
            if (!(str == "Combiner 1"))
            {
                _ = str == "Combiner 2";
            }
        }
        private void tabControl1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Entering the text box moves focus straight to its slider. The AGC, attenuation, RSSI and
        /// IF boxes in this group are therefore display-only, and arrow keys or typing act on the
        /// matching slider.
        /// </summary>
        private void txtAGC_Slope0_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope0.Focus();
        }
        private void txtAGC_Slope1_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope1.Focus();
        }
        private void txtAGC_Slope2_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope2.Focus();
        }
        private void txtAGC_Slope3_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope3.Focus();
        }
        private void txtAGC_Slope4_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope4.Focus();
        }
        private void txtAGC_Slope5_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope5.Focus();
        }
        private void txtAGC_Slope6_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope6.Focus();
        }
        private void txtAGC_Slope7_Enter(object sender, EventArgs e)
        {
            sldrAGC_Slope7.Focus();
        }
        private void txtAGC_Offset0_Enter(object sender, EventArgs e)
        {
            sldrAGC_Offset0.Focus();
        }
        private void txtAGC_Comp_Upside0_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside0.Focus();
        }
        private void txtAGC_Comp_Upside1_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside1.Focus();
        }
        private void txtAGC_Comp_Upside2_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside2.Focus();
        }
        private void txtAGC_Comp_Upside3_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside3.Focus();
        }
        private void txtAGC_Comp_Upside4_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside4.Focus();
        }
        private void txtAGC_Comp_Upside5_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside5.Focus();
        }
        private void txtAGC_Comp_Upside6_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside6.Focus();
        }
        private void txtAGC_Comp_Upside7_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside7.Focus();
        }
        private void txtAGC_Comp_Upside8_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside8.Focus();
        }
        private void txtAGC_Comp_Upside9_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Upside9.Focus();
        }
        private void txtAGC_Comp_Downside0_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside0.Focus();
        }
        private void txtAGC_Comp_Downside1_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside1.Focus();
        }
        private void txtAGC_Comp_Downside2_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside2.Focus();
        }
        private void txtAGC_Comp_Downside3_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside3.Focus();
        }
        private void txtAGC_Comp_Downside4_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside4.Focus();
        }
        private void txtAGC_Comp_Downside5_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside5.Focus();
        }
        private void txtAGC_Comp_Downside6_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside6.Focus();
        }
        private void txtAGC_Comp_Downside7_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside7.Focus();
        }
        private void txtAGC_Comp_Downside8_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside8.Focus();
        }
        private void txtAGC_Comp_Downside9_Enter(object sender, EventArgs e)
        {
            sldrAGC_Comp_Downside9.Focus();
        }
        private void txtIFBW_Cal_Enter(object sender, EventArgs e)
        {
            sldrIFBW_Cal.Focus();
        }
        private void txtAtten_Comp_Upside0_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside0.Focus();
        }
        private void txtAtten_Comp_Upside1_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside1.Focus();
        }
        private void txtAtten_Comp_Upside2_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside2.Focus();
        }
        private void txtAtten_Comp_Upside3_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside3.Focus();
        }
        private void txtAtten_Comp_Upside4_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside4.Focus();
        }
        private void txtAtten_Comp_Upside5_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside5.Focus();
        }
        private void txtAtten_Comp_Upside6_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside6.Focus();
        }
        private void txtAtten_Comp_Upside7_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside7.Focus();
        }
        private void txtAtten_Comp_Upside8_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside8.Focus();
        }
        private void txtAtten_Comp_Upside9_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Upside9.Focus();
        }
        private void txtAtten_Comp_Downside0_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside0.Focus();
        }
        private void txtAtten_Comp_Downside1_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside1.Focus();
        }
        private void txtAtten_Comp_Downside2_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside2.Focus();
        }
        private void txtAtten_Comp_Downside3_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside3.Focus();
        }
        private void txtAtten_Comp_Downside4_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside4.Focus();
        }
        private void txtAtten_Comp_Downside5_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside5.Focus();
        }
        private void txtAtten_Comp_Downside6_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside6.Focus();
        }
        private void txtAtten_Comp_Downside7_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside7.Focus();
        }
        private void txtAtten_Comp_Downside8_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside8.Focus();
        }
        private void txtAtten_Comp_Downside9_Enter(object sender, EventArgs e)
        {
            sldrAtten_Comp_Downside9.Focus();
        }
        private void txtRSSI_Comp_Upside0_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside0.Focus();
        }
        private void txtRSSI_Comp_Upside1_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside1.Focus();
        }
        private void txtRSSI_Comp_Upside2_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside2.Focus();
        }
        private void txtRSSI_Comp_Upside3_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside3.Focus();
        }
        private void txtRSSI_Comp_Upside4_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside4.Focus();
        }
        private void txtRSSI_Comp_Upside5_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside5.Focus();
        }
        private void txtRSSI_Comp_Upside6_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside6.Focus();
        }
        private void txtRSSI_Comp_Upside7_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside7.Focus();
        }
        private void txtRSSI_Comp_Upside8_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside8.Focus();
        }
        private void txtRSSI_Comp_Upside9_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Upside9.Focus();
        }
        private void txtRSSI_Comp_Downside0_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside0.Focus();
        }
        private void txtRSSI_Comp_Downside1_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside1.Focus();
        }
        private void txtRSSI_Comp_Downside2_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside2.Focus();
        }
        private void txtRSSI_Comp_Downside3_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside3.Focus();
        }
        private void txtRSSI_Comp_Downside4_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside4.Focus();
        }
        private void txtRSSI_Comp_Downside5_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside5.Focus();
        }
        private void txtRSSI_Comp_Downside6_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside6.Focus();
        }
        private void txtRSSI_Comp_Downside7_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside7.Focus();
        }
        private void txtRSSI_Comp_Downside8_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside8.Focus();
        }
        private void txtRSSI_Comp_Downside9_Enter(object sender, EventArgs e)
        {
            sldrRSSI_Comp_Downside9.Focus();
        }
        private void cboDelta_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void btnSetFMDev_Click(object sender, EventArgs e)
        {
        }
        private void btnSetFMVid_Click(object sender, EventArgs e)
        {
        }
        private void btnSetFO_Click(object sender, EventArgs e)
        {
        }
        private void btnZeroAdjust_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sends the "U0" limit string to the loop stress channel with setLSCL. The color reset
        /// runs before the selection checks, so it clears even when nothing is sent.
        /// </summary>
        private void btnUpperLimit_Click(object sender, EventArgs e)
        {
            btnUpperLimit.BackColor = SystemColors.Control;
            if (cboAFC_LoopStress_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboAFC_LoopStress_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            receiverChannel.setLSCL("U0");
        }
        /// <summary>
        /// Sends the "L0" limit string with setLSCL, mirroring the upper limit handler. Only the
        /// command string differs.
        /// </summary>
        private void btnLowerLimit_Click(object sender, EventArgs e)
        {
            btnLowerLimit.BackColor = SystemColors.Control;
            if (cboAFC_LoopStress_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboAFC_LoopStress_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            receiverChannel.setLSCL("L0");
        }
        /// <summary>
        /// Sends the AFC offset slider's value with setAFCC, with 32768 as the centre. It runs on
        /// key release and, through the mouse-up forwarder, on mouse release. A drag therefore
        /// sends one command when it ends rather than one for each intermediate value.
        /// </summary>
        private void sldrAFCOffset_KeyUp(object sender, EventArgs e)
        {
            if (cboAFC_LoopStress_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboAFC_LoopStress_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            receiverChannel.setAFCC(sldrAFCOffset.Value);
        }
        /// <summary>
        /// Labels the slider's distance from the centre value 32768 with an arrow showing
        /// direction. For example, 32700 shows "&lt;--68", 32800 shows "32--&gt;", and exactly
        /// 32768 shows "Centered".
        /// </summary>
        private void sldrAFCOffset_ValueChanged(object sender, EventArgs e)
        {
            if (sldrAFCOffset.Value < 32768)
            {
                lblAFCOffsetValue.Text = "<--" + (32768 - sldrAFCOffset.Value).ToString();
                return;
            }
            if (sldrAFCOffset.Value > 32768)
            {
                lblAFCOffsetValue.Text = (sldrAFCOffset.Value - 32768).ToString() + "-->";
                return;
            }
            lblAFCOffsetValue.Text = "Centered";
        }
        /// <summary>
        /// Forwards the mouse release to the key-up sender, so both input paths use one lookup and
        /// one setAFCC call. MouseEventArgs is accepted where EventArgs is expected.
        /// </summary>
        private void sldrAFCOffset_MouseUp(object sender, MouseEventArgs e)
        {
            sldrAFCOffset_KeyUp(sender, e);
        }
        /// <summary>
        /// Focus goes to the manual attenuation slider. Its key-up and mouse-up handlers send the
        /// value, so the box only reflects it.
        /// </summary>
        private void txtAtten_Manual_Enter(object sender, EventArgs e)
        {
            sldrAtten_Manual.Focus();
        }
        /// <summary>
        /// Sends a manual attenuation value through the channel selected in the attenuation
        /// compensation combo. Both key release and, through the mouse-up forwarder, mouse release
        /// trigger it.
        /// </summary>
        private void sldrAtten_Manual_KeyUp(object sender, EventArgs e)
        {
            if (cboAtten_Comp_ChanSelect.SelectedItem == null)
            {
                return;
            }
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboAtten_Comp_ChanSelect.SelectedItem);
            if (receiverChannel == null)
            {
                return;
            }
            double num;
            // The channel's IFBW text is parsed as a double using the current culture. If it does
            // not parse, nothing is sent.
            if (double.TryParse(receiverChannel.IFBW, out num))
            {
                // The first argument adds Manual_Atten to twice the IFBW value, truncated toward
                // zero by the int cast. For example, "1.5" adds 3, and "1.25" adds 2 because 2.5
                // truncates to 2. The second argument is cvalChkByte of the slider value, the same
                // value shown in txtAtten_Manual.
                receiverChannel.setCVAL(Manual_Atten + (int)(num * 2), cvalChkByte(sldrAtten_Manual.Value));
            }
        }
        private void sldrAtten_Manual_MouseUp(object sender, MouseEventArgs e)
        {
            sldrAtten_Manual_KeyUp(sender, e);
        }
        private void sldrAtten_Manual_ValueChanged(object sender, EventArgs e)
        {
            // Displays cvalChkByte of the slider value in hexadecimal, so the text matches the
            // second argument that setCVAL receives.
            txtAtten_Manual.Text = cvalChkByte(sldrAtten_Manual.Value).ToString("X");
        }
        /// <summary>
        /// Sets CIF1 on the channel whose Chan is "1" among the AGC combo's items: "0" when the CH1
        /// low button is checked, "1" otherwise. CheckedChanged fires on both checking and
        /// unchecking, so unchecking also runs this handler and writes "1". Only the first matching
        /// item is changed, and nothing changes if no item matches. Any exception from the loop is
        /// caught and discarded.
        /// </summary>
        private void rBtnLOW_CH1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (object obj in cboAGC_ChanSelect.Items)
                {
                    ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(obj);
                    if (receiverChannel != null && ((Channel)receiverChannel).Chan == "1")
                    {
                        if (rBtnLOW_CH1.Checked)
                        {
                            receiverChannel.CIF1 = "0";
                            break;
                        }
                        receiverChannel.CIF1 = "1";
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }
        /// <summary>
        /// Applies the same CIF1 rule to the channel whose Chan is "2", driven by rBtnLOW_CH2.
        /// </summary>
        private void rBtnLOW_CH2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (object obj in cboAGC_ChanSelect.Items)
                {
                    ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(obj);
                    if (receiverChannel != null && ((Channel)receiverChannel).Chan == "2")
                    {
                        if (rBtnLOW_CH2.Checked)
                        {
                            receiverChannel.CIF1 = "0";
                            break;
                        }
                        receiverChannel.CIF1 = "1";
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }
        /// <summary>
        /// Applies the same CIF1 rule to the channel whose Chan is "3", driven by rBtnLOW_CH3.
        /// </summary>
        private void rBtnLOW_CH3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (object obj in cboAGC_ChanSelect.Items)
                {
                    ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(obj);
                    if (receiverChannel != null && ((Channel)receiverChannel).Chan == "3")
                    {
                        if (rBtnLOW_CH3.Checked)
                        {
                            receiverChannel.CIF1 = "0";
                            break;
                        }
                        receiverChannel.CIF1 = "1";
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }
        /// <summary>
        /// Applies the same CIF1 rule to the channel whose Chan is "4", driven by rBtnLOW_CH4.
        /// </summary>
        private void rBtnLOW_CH4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (object obj in cboAGC_ChanSelect.Items)
                {
                    ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(obj);
                    if (receiverChannel != null && ((Channel)receiverChannel).Chan == "4")
                    {
                        if (rBtnLOW_CH4.Checked)
                        {
                            receiverChannel.CIF1 = "0";
                            break;
                        }
                        receiverChannel.CIF1 = "1";
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }
        /// <summary>
        /// When the loop stress channel changes, shows the new channel's RLST text in txtRawAFC and
        /// clears the three loop stress status colors. A null lookup leaves the text as it was, but
        /// the colors are cleared either way, so no status carries over from the previous channel.
        /// </summary>
        private void cboAFC_LoopStress_ChanSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReceiverChannel receiverChannel = SLTS.Calibration.ComboItemRx.itemAs<ReceiverChannel>(cboAFC_LoopStress_ChanSelect.SelectedItem);
            if (receiverChannel != null)
            {
                txtRawAFC.Text = receiverChannel.RLST;
            }
            btnSetAFC.BackColor = SystemColors.Control;
            btnUpperLimit.BackColor = SystemColors.Control;
            btnLowerLimit.BackColor = SystemColors.Control;
        }
        private void sldrCval(object sender, KeyEventArgs e)
        {
            sldrCval(sender, (EventArgs)e);
        }
        private void sldrCval(object sender, MouseEventArgs e)
        {
            sldrCval(sender, (EventArgs)e);
        }
        private void sldrIFBW(object sender, KeyEventArgs e)
        {
            sldrIFBW(sender, (EventArgs)e);
        }
    }
}
