using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    // The rules the setup window's panels rest on: the receiver's band list and CIF band check,
    // the manual gain and meter ranges the panels step and scale from, and the values the combiner
    // and tape panels send, against the remote system stand-in.
    public class PanelRulesTests : IClassFixture<RemoteSystemStubFixture>
    {
        readonly RemoteSystemStubFixture system;

        public PanelRulesTests(RemoteSystemStubFixture system)
        {
            this.system = system;
        }

        // Events arrive on the controller's threads; the test reads them under the list's lock.
        static List<T> Collect<T>(Action<Action<T>> subscribe)
        {
            var list = new List<T>();
            subscribe(item => { lock (list) list.Add(item); });
            return list;
        }

        static bool Any<T>(List<T> list, Func<T, bool> match)
        {
            lock (list) return list.Any(match);
        }

        [Fact]
        public void CombinerPanelSettings_ReachTheSystem_AndARefusedOneBringsTheOldValueBack()
        {
            var c1 = system.Channel<CombinerChannel>("C1");
            var changes = Collect<SettingChangedEventArgs>(add => c1.SettingChanged += (sender, e) => add(e));

            // As the Combiner panel sends them: the mode's list position, CH1 zero on, Low impedance,
            // DQM weighting.
            c1.CMOD = "2";
            c1.CHZ1 = "1";
            c1.IMPA = "1";
            c1.CWSR = "1";

            Assert.True(RemoteSystemStubFixture.WaitFor(() => c1.CWSR == "1"));
            Assert.Equal(new[] { "2", "1", "1", "1" }, new[] { c1.CMOD, c1.CHZ1, c1.IMPA, c1.CWSR });
            Assert.Equal(new[] { "2", "1", "1", "1" },
                new[] { "CMOD", "CHZ1", "IMPA", "CWSR" }.Select(cmd => system.Stub.Get("C1", cmd)));
            Assert.True(Any(changes, e => e.Cmd == "CMOD" && e.CurrentSetting == "2"));

            // A refused BSS switch: the panel's bound value hears the old value again.
            system.Stub.RefuseSet("C1", "CVMD");
            try
            {
                c1.CVMD = "1";
                Assert.True(RemoteSystemStubFixture.WaitFor(() => Any(changes, e => e.Cmd == "CVMD")));
                Assert.Equal("0", changes.Last(e => e.Cmd == "CVMD").CurrentSetting);
                Assert.Equal("0", c1.CVMD);
                Assert.Equal("0", system.Stub.Get("C1", "CVMD"));
            }
            finally
            {
                system.Stub.RefuseSet("C1", "CVMD", false);
            }
        }

        [Fact]
        public void TapePanelSettings_AreWholeNumbers_AndRaiseThePropertyTheBindingsWatch()
        {
            var t1 = system.Channel<TapeChannel>("T1");
            var names = Collect<string>(add => t1.PropertyChanged += (sender, e) => add(e.PropertyName));

            // ucTape sends the frequency in Hz and a slider's value cut to an integer.
            t1.TFREQ = 250000;
            t1.TGAINCH1 = 55;

            Assert.True(RemoteSystemStubFixture.WaitFor(() => t1.TGAINCH1 == 55));
            Assert.Equal(250000, t1.TFREQ);
            Assert.Contains("T1:TFREQ:250000", system.Stub.Received);
            Assert.Equal("55", system.Stub.Get("T1", "TGAINCH1"));
            Assert.True(Any(names, n => n == "TFREQ") && Any(names, n => n == "TGAINCH1"));
        }

        [Fact]
        public void FrequencyList_PairsSwappedAndSorted_BadListsLeaveTheOldOne()
        {
            var rd = new ReceiverData();
            var raised = Collect<string>(add => rd.PropertyChanged += (sender, e) => add(e.PropertyName));

            rd.xstrFreqList = "2485-2185\n1415-1575,4400-4940";
            Assert.Equal("1415-1575\n2185-2485\n4400-4940", rd.xstrFreqList);
            Assert.True(rd.xbCBandAvail);
            Assert.Contains("xstrFreqList", raised);

            // ", " splits into an odd number of tokens, and a non-number is no band.
            rd.xstrFreqList = "2200-2300, 2360-2395";
            Assert.Equal("1415-1575\n2185-2485\n4400-4940", rd.xstrFreqList);
            rd.xstrFreqList = "2200-2300\nabc-2395";
            Assert.Equal("1415-1575\n2185-2485\n4400-4940", rd.xstrFreqList);
        }

        [Fact]
        public void CBandOnlyList_DropsTheFilteredBands_AndAddsCBandOnceTheReceiverHasCif()
        {
            var rd = new ReceiverData();
            rd.xstrFreqList = "610-1150\n1435-1535\nNOTE CBAND_ONLY";
            Assert.True(rd.xbCBandCIFOnly);
            Assert.Equal("1435-1535", rd.xstrFreqList);

            rd.xbHasCIF = true;
            Assert.Equal("1435-1535\n4400-4940\n5090-5250", rd.xstrFreqList);

            // A list without 610 rules CIF out for good.
            var noCif = new ReceiverData();
            noCif.xstrFreqList = "1435-1535\n2200-2395";
            noCif.xbHasCIF = true;
            Assert.False(noCif.xbHasCIF);
        }

        [Theory]
        [InlineData("4500", true)]
        [InlineData("700", true)]
        [InlineData("2250.5", false)]
        public void CifFrequency_ShownOnlyInsideACifBand(string freq, bool shown)
        {
            var rd = new ReceiverData();
            rd.xstrFreqList = "610-1150\n2200-2395\n4400-4940";
            rd.xbHasCIF = true;
            rd.xbCIFS = true;

            rd.xstrFreq = freq;

            Assert.Equal(shown, rd.xbShowCIFFreq);
        }

        [Fact]
        public void CifFrequency_NotShownWithCifOffOrOnACBandOnlyReceiversLowBand()
        {
            var rd = new ReceiverData();
            rd.xstrFreqList = "610-1150\n4400-4940";
            rd.xbHasCIF = true;
            rd.xstrFreq = "4500";
            Assert.False(rd.xbShowCIFFreq);

            rd.xbCIFS = true;
            rd.xbCBandCIFOnly = true;
            rd.xstrFreq = "700";
            Assert.False(rd.xbShowCIFFreq);
        }

        [Fact]
        public void ManualGain_StepsFromWholeMillivolts_AndIgnoresText()
        {
            // The manual AGC window and the receiver panel step from xdAGCMan, which MANG readbacks
            // set through xstrAGCMan.
            var rd = new ReceiverData();
            rd.xstrAGCMan = "1200.6";
            Assert.Equal("1201", rd.xstrAGCMan);
            Assert.Equal(1200.6, rd.xdAGCMan, 3);

            rd.xstrAGCMan = "Unknown";
            Assert.Equal("1201", rd.xstrAGCMan);
        }

        [Theory]
        [InlineData(0, -0.5, 2.5)]
        [InlineData(1, -1.0, 6.0)]
        [InlineData(2, -1.0, 11.0)]
        public void CombinerSlope_SetsTheAgcMeterRange(int slope, double min, double max)
        {
            var cd = new CombinerData();
            cd.xintSlopeA = slope;
            cd.xintSlopeB = slope;

            Assert.Equal(new[] { min, max, min, max },
                new[] { cd.xdAGC1MeterMin, cd.xdAGC1MeterMax, cd.xdAGC2MeterMin, cd.xdAGC2MeterMax });
        }
    }
}
