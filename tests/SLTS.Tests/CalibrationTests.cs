using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    // The Calibration form, opened as the setup window opens it (one AddChan per receiver), driven
    // through its own controls against a controller connected to the remote system stand-in.
    public class CalibrationTests : IDisposable
    {
        // Only the two receivers: the form deals with nothing else.
        readonly RemoteSystemStubFixture system = RemoteSystemStubFixture.Start("R1,R2");
        /// <summary>
        /// Built by the field initialiser, so the form exists before the constructor body adds
        /// channels to it.
        /// </summary>
        readonly Calibration cal = new Calibration();
        readonly ReceiverChannel r1, r2;

        /// <summary>
        /// Channels are added in the controller's order, and each selector lists them as
        /// ComboItemRx items. Show creates the window handle, which the form's BeginInvoke calls
        /// need before any reply comes in.
        /// </summary>
        public CalibrationTests()
        {
            foreach (ReceiverChannel rx in system.Controller.myChannels.OfType<ReceiverChannel>())
                cal.AddChan(rx);
            cal.Show();
            r1 = system.Channel<ReceiverChannel>("R1");
            r2 = system.Channel<ReceiverChannel>("R2");
        }

        public void Dispose()
        {
            system.Dispose();
            cal.HardClose();
            cal.Dispose();
        }

        /// <summary>
        /// Searches the whole control tree by name. Single throws if the name is missing or used
        /// twice, so renaming a control in the form fails every test that looks it up here.
        /// </summary>
        T Ctl<T>(string name) where T : Control
        {
            return (T)cal.Controls.Find(name, true).Single();
        }

        // Shows the page and chooses the channel in its selector.
        void Choose(string page, string selector, ReceiverChannel rx)
        {
            Ctl<TabControl>("tabControl1").SelectedTab = Ctl<TabPage>(page);
            var box = Ctl<ComboBox>(selector);
            // FindIndex gives -1 for a channel missing from the selector, and setting
            // SelectedIndex to -1 leaves nothing chosen. DoEvents then lets the selection handlers
            // run before the caller goes on.
            box.SelectedIndex = box.Items.Cast<Calibration.ComboItemRx>().ToList().FindIndex(i => i.value == rx);
            Application.DoEvents();
        }

        // Chooses the channel on a compensation page and waits until its stored values fill the boxes.
        void ChooseAndLoad(string page, string selector, ReceiverChannel rx)
        {
            Choose(page, selector, rx);
            // Read-only boxes are the ones filled from the device. The condition holds as soon as
            // none is empty. On a page with no read-only boxes it holds at once.
            Assert.True(Pump(() => All<TextBox>(Ctl<TabPage>(page)).Where(t => t.ReadOnly).All(t => t.Text != "")));
        }

        // Pumps the form's messages (replies reach it through BeginInvoke) until the condition holds.
        static bool Pump(Func<bool> condition, int timeoutMs = 20000)
        {
            // The condition is checked before each pass, so a condition that already holds returns
            // true without pumping. On timeout the method returns false, and callers wrap that
            // result in Assert.True.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        // Lets the form run for a while, for checks that something did not happen.
        static void Idle(int ms)
        {
            // The condition never holds, so this always pumps for the full ms and the false result
            // is ignored.
            Pump(() => false, ms);
        }

        bool Received(string frame)
        {
            // A snapshot taken at the moment of the call, with no waiting, so callers that expect
            // a frame still in flight go through Pump.
            return system.Stub.Received.Contains(frame);
        }

        // A slider released after a move, as the mouse or the keyboard raises it.
        static void Release(TrackBar slider, int value, bool byKey = false)
        {
            // Value is set before the up event, so handlers that read the slider on release see
            // the new value. OnKeyUp and OnMouseUp are protected members of Control, reached by
            // reflection, and they raise KeyUp and MouseUp on the slider.
            slider.Value = value;
            if (byKey)
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(slider, new object[] { new KeyEventArgs(Keys.Right) });
            else
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(slider, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        [Fact]
        public void ChoosingAChannel_AsksForItsStoredValues_AndFillsTheBoxes()
        {
            // 0xAB is 171 in decimal, which is the form the second write is expected to take on
            // the wire.
            r1.setCVAL(21, 0x1234);
            r1.setCVAL(141, 0xAB);
            Assert.True(Pump(() => Received("R1:CVAL:141,171")));

            Choose("tabRSSI_Comp", "cboRSSI_Comp_ChanSelect", r1);

            // The boxes show values in hex without a prefix, while the slider holds the number
            // itself (0x1234 is 4660).
            Assert.True(Pump(() => Ctl<TextBox>("txtRSSI_Comp_Upside0").Text == "1234" && Ctl<TextBox>("txtRSSI_Comp_Downside9").Text == "AB"));
            Assert.Equal(0x1234, Ctl<TrackBar>("sldrRSSI_Comp_Upside0").Value);
            Assert.True(Received("R1:MVAL:75") && Received("R1:MVAL:159"));
            // Only this selector's addresses are asked for: not the attenuator page's.
            Assert.DoesNotContain("R1:MVAL:19", system.Stub.Received);
        }

        [Fact]
        public void ReleasingACompensationSlider_SendsItsCheckedValueToTheChosenChannelOnly()
        {
            ChooseAndLoad("tabRSSI_Comp", "cboRSSI_Comp_ChanSelect", r2);

            // High byte 93 is moved off: 23872 goes out as 23807 (5CFF).
            Release(Ctl<TrackBar>("sldrRSSI_Comp_Downside1"), 23872);
            // 300 is released by key here and 23872 by mouse above, so both release paths are
            // covered.
            Release(Ctl<TrackBar>("sldrRSSI_Comp_Upside9"), 300, byKey: true);

            // 23872 is 0x5D40. It goes out as 23807, which is 0x5CFF, and the box then shows that
            // value.
            Assert.True(Pump(() => Received("R2:CVAL:159,23807") && Received("R2:CVAL:75,300")));
            Assert.Equal("5CFF", Ctl<TextBox>("txtRSSI_Comp_Downside1").Text);
            // Only R2 was chosen, so no compensation write may reach R1.
            Assert.DoesNotContain(system.Stub.Received, f => f.StartsWith("R1:CVAL"));
        }

        [Fact]
        public void CopyUpsideToDownside_WritesEveryShiftedValue()
        {
            ChooseAndLoad("tabAGC_Comp", "cboAGC_Comp_ChanSelect", r1);
            // Frames counted after this point exclude the ones sent while the page loaded.
            int before = system.Stub.Received.Length;
            // The test counts on a Value set without a release sending nothing, so only the copy's
            // writes are counted below.
            Ctl<TrackBar>("sldrAGC_Comp_Upside0").Value = 17;
            Ctl<TrackBar>("sldrAGC_Comp_Downside0").Value = 99;

            Ctl<Button>("btnAGC_Comp_UpToDn").PerformClick();

            // Downside0 is zeroed, Downside1 takes Upside0; ten writes in all.
            Assert.True(Pump(() => system.Stub.Received.Skip(before).Count(f => f.StartsWith("R1:CVAL:")) == 10));
            Assert.True(Received("R1:CVAL:89,0") && Received("R1:CVAL:95,17"));
        }

        [Fact]
        public void CapturesAt60And70dB_ThenSetReference_SendsCRSI()
        {
            Choose("tabRSSI_Reference", "cboRSSI_Ref_ChanSelect", r1);
            var setReference = Ctl<Button>("btnSetReference");

            // The stand-in's raw RSSI steps between 520 (-60 dBm) and 480 (-70 dBm) each second.
            Assert.True(Pump(() => r1.RRSSI == "520"));
            // Each capture is clicked only once the polled reading has reached the wanted step, so
            // btn60 takes 520 and btn70 takes 480.
            Ctl<Button>("btn60").PerformClick();
            Assert.True(Pump(() => r1.RRSSI == "480"));
            Ctl<Button>("btn70").PerformClick();
            setReference.PerformClick();

            Assert.True(Pump(() => Received("R1:CRSI:40,190")));
            // LawnGreen on the button marks an accepted reference.
            Assert.Equal(Color.LawnGreen, setReference.BackColor);
        }

        [Fact]
        public void SetReference_WithThe70dBReadingNotBelowThe60dB_TurnsRedAndSendsNothing()
        {
            Choose("tabRSSI_Reference", "cboRSSI_Ref_ChanSelect", r1);
            var setReference = Ctl<Button>("btnSetReference");

            // The same steps as the test above but in the opposite order: btn60 captures 480 and
            // btn70 captures 520.
            Assert.True(Pump(() => r1.RRSSI == "480"));
            Ctl<Button>("btn60").PerformClick();
            Assert.True(Pump(() => r1.RRSSI == "520"));
            Ctl<Button>("btn70").PerformClick();
            setReference.PerformClick();

            // Checked without pumping, so the red colour is set within the click itself.
            Assert.Equal(Color.Red, setReference.BackColor);
            // Gives a late send time to show up before checking that no CRSI frame was sent.
            Idle(300);
            Assert.DoesNotContain(system.Stub.Received, f => f.Contains(":CRSI:"));
        }

        [Fact]
        public void SetReference_AfterAnUnreadable60dBCapture_TurnsRedAndSendsNothing()
        {
            Choose("tabRSSI_Reference", "cboRSSI_Ref_ChanSelect", r1);
            var setReference = Ctl<Button>("btnSetReference");

            // A good pair first, so the stored captures alone would give a reference.
            Assert.True(Pump(() => r1.RRSSI == "520"));
            Ctl<Button>("btn60").PerformClick();
            Assert.True(Pump(() => r1.RRSSI == "480"));
            Ctl<Button>("btn70").PerformClick();

            Assert.True(Pump(() => r1.RRSSI == "520"));
            // The pushed text replaces the polled number, and the 60 dB capture then has to read
            // it.
            system.Stub.Push("R1", "RRSSI", "Unknown");
            Assert.True(Pump(() => r1.RRSSI == "Unknown"));
            Ctl<Button>("btn60").PerformClick();
            setReference.PerformClick();

            // The failed capture marks its own button red as well as the Set Reference button.
            Assert.Equal(Color.Red, Ctl<Button>("btn60").BackColor);
            Assert.Equal(Color.Red, setReference.BackColor);
            Idle(300);
            Assert.DoesNotContain(system.Stub.Received, f => f.Contains(":CRSI:"));
        }

        [Fact]
        public void AfcLoopStressButtons_SendLSCI_LSCL_AndAFCC()
        {
            Choose("tabAFC_Loop_Stress", "cboAFC_LoopStress_ChanSelect", r1);

            Ctl<Button>("btnSetAFC").PerformClick();
            Ctl<Button>("btnUpperLimit").PerformClick();
            Ctl<Button>("btnLowerLimit").PerformClick();
            Release(Ctl<TrackBar>("sldrAFCOffset"), 32800, byKey: true);

            Assert.True(Pump(() => Received("R1:LSCI:0") && Received("R1:LSCL:U0") && Received("R1:LSCL:L0") && Received("R1:AFCC:32800")));
            Assert.Equal("32-->", Ctl<Label>("lblAFCOffsetValue").Text);
            // The acknowledged limit comes back and marks its button.
            Assert.True(Pump(() => Ctl<Button>("btnLowerLimit").BackColor == Color.LawnGreen));
        }

        [Fact]
        public void IfGainCalibration_SendsTheSliderValue_AndRepeatsFromStartUntilStop()
        {
            Choose("tab_IFBW", "cboIFBW_Cal_ChanSelect", r2);

            Release(Ctl<TrackBar>("sldrIFBW_Cal"), 300, byKey: true);
            Ctl<Button>("btnStart").PerformClick();
            // The frame "R2:IFGC: " with its trailing space must repeat at least three times
            // before Stop is clicked.
            Assert.True(Pump(() => system.Stub.Received.Count(f => f == "R2:IFGC: ") >= 3));
            Ctl<Button>("btnStop").PerformClick();
            // The first idle lets frames already queued before Stop arrive. The count taken after
            // it must then stay the same through the second idle.
            Idle(300);
            int afterStop = system.Stub.Received.Count(f => f == "R2:IFGC: ");
            Idle(600);

            Assert.Equal(afterStop, system.Stub.Received.Count(f => f == "R2:IFGC: "));
            Assert.True(Received("R2:IFGCM:300"));
            // 300 is 0x12C, which is what the box shows.
            Assert.Equal("12C", Ctl<TextBox>("txtIFBW_Cal").Text);
        }

        [Fact]
        public void SecondLoFilterChoice_SendsCIF1ToThatChannel()
        {
            Ctl<TabControl>("tabControl1").SelectedTab = Ctl<TabPage>("tab2ndLOFilter");

            // The page opens with the receiver's CIF1 ("0", Low) set, so High sends first.
            Ctl<RadioButton>("rBtnHIGH_CH2").Checked = true;
            Assert.True(Pump(() => Received("R2:CIF1:1") && r2.CIF1 == "1"));
            Ctl<RadioButton>("rBtnLOW_CH2").Checked = true;

            Assert.True(Pump(() => Received("R2:CIF1:0") && r2.CIF1 == "0"));
            Assert.DoesNotContain(system.Stub.Received, f => f.StartsWith("R1:CIF1:"));
        }

        [Fact]
        public void WithNoChannelChosen_ButtonsAndSlidersSendNothing()
        {
            // No selector on these pages has a channel chosen, so every button on them is clicked
            // with none.
            foreach (string page in new[] { "tabRSSI_Reference", "tabAFC_Loop_Stress", "tab_IFBW", "tabRSSI_Comp" })
            {
                Ctl<TabControl>("tabControl1").SelectedTab = Ctl<TabPage>(page);
                Application.DoEvents();
                foreach (Button b in All<Button>(Ctl<TabPage>(page)))
                    b.PerformClick();
            }
            Release(Ctl<TrackBar>("sldrRSSI_Comp_Upside0"), 40);
            Release(Ctl<TrackBar>("sldrAFCOffset"), 100, byKey: true);
            Release(Ctl<TrackBar>("sldrIFBW_Cal"), 100, byKey: true);
            Idle(500);

            // ":IFGC" has no trailing colon, so it matches both IFGC and IFGCM frames.
            string[] sent = { ":CVAL:", ":MVAL:", ":CRSI:", ":LSCI:", ":LSCL:", ":AFCC:", ":IFGC", ":CIF1:" };
            Assert.DoesNotContain(system.Stub.Received, f => sent.Any(f.Contains));
        }

        /// <summary>
        /// Walks depth first and yields each control before the controls nested inside it.
        /// </summary>
        static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }
    }
}
