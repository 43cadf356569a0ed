using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using RemoteSystemStub;
using SLTS;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    // The program's start (GeneralInfo.txt -> controllers -> the values a SystemLine reads) and the
    // data rules the system line's rows and status panels bind to. SystemLine and MainWindow are WPF
    // and cannot load under Mono; these run the code they call.
    public class ProgramStartTests : IClassFixture<RemoteSystemStubFixture>
    {
        const string LibraryNamespace = "System_Level_Telemetry_Library.";

        readonly RemoteSystemStubFixture fx;

        public ProgramStartTests(RemoteSystemStubFixture fixture)
        {
            fx = fixture;
            // The data classes format with the current culture; the expected texts are invariant.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        // MainWindow: GeneralInfo.txt -> client name -> a controller per entry, connected through
        // SystemLevelTelemetry -> InitialSystemConnection; then what SystemLine's constructor and
        // timer take from it: the channel kinds loadData switches on (universal channel first) and
        // the values it converts into the row data.
        [Fact]
        public void ShippedGeneralInfo_ReachesTheStandIn_WithTheChannelsAndValuesSystemLineReads()
        {
            GeneralInfoFile shipped = GeneralInfoFile.Read(GeneralInfoFile.DefaultPath);
            Assert.NotEqual("", shipped.ClientName);
            string[] entry = Assert.Single(shipped.ServerAddresses).Split(':');
            Assert.Equal(new[] { "127.0.0.1", RemoteSystem.DefaultCommandPort.ToString(), RemoteSystem.DefaultEyePort.ToString(),
                RemoteSystem.DefaultSpectrumPort.ToString() }, entry.Skip(1));

            // The same entry on the ports a fresh stand-in took (its default ports may be in use).
            using (RemoteSystem stub = new RemoteSystem(0, 0, 0) { PushInterval = 100 })
            {
                stub.Start();
                string path = Path.Combine(fx.TempFolder, FileNames.GeneralInfo);
                File.WriteAllLines(path, new[] { GeneralInfoFileFields.ClientName + "=" + shipped.ClientName,
                    GeneralInfoFileFields.ServerAddressesStart,
                    string.Join(":", entry[0], entry[1], stub.CommandPort, stub.EyePort, stub.SpectrumPort),
                    GeneralInfoFileFields.ServerAddressesEnd });

                GeneralInfoFile info = GeneralInfoFile.Read(path);
                SystemLevelTelemetry.myClientName = info.ClientName;
                RemoteSystemController rsc;
                lock (SystemLevelTelemetry.mySystemControllers)
                    rsc = SystemLevelTelemetry.CreateRemoteSystemController(info.ServerAddresses[0]);
                try
                {
                    ManualResetEventSlim connected = new ManualResetEventSlim();
                    rsc.InitialSystemConnection += (sender, e) => connected.Set();
                    rsc.ConnectToSystem();
                    Assert.True(connected.Wait(RemoteSystemStubFixture.ConnectTimeout));

                    Assert.Equal(SystemStatus.CONNECTED, rsc.SystemStatus);
                    string[] kinds = rsc.myChannels.Select(c => c.ToString()).ToArray();
                    Assert.Equal(LibraryNamespace + "UniversalChannel", kinds[0]);
                    foreach (string kind in new[] { "ReceiverChannel", "CombinerChannel", "DemodChannel", "TapeChannel",
                        "TricChannel", "TMoIPCard", "BitSyncChannel", "BistChannel", "SpectralChannel" })
                        Assert.Contains(LibraryNamespace + kind, kinds);
                    Assert.Equal("Stub System", ((UniversalChannel)rsc.myChannels[0]).NAME);

                    ReceiverChannel rx = rsc.myChannels.OfType<ReceiverChannel>().First();
                    Assert.True(RemoteSystemStubFixture.WaitFor(() => rx.SYNL != "Unknown" && rx.SSLV != "Unknown" && rx.AGCA != "Unknown"));
                    ReceiverData rd = new ReceiverData();
                    rd.xstrFreq = rx.FREQ;
                    rd.xbSynthLock = Convert.ToBoolean(Convert.ToInt16(rx.SYNL));
                    rd.xdRSSI = Convert.ToDouble(rx.SSLV);
                    rd.xdAGCA = Convert.ToDouble(rx.AGCA) / 1000;
                    Assert.Equal("2250.5", rd.xstrFreq);
                    Assert.True(rd.xbSynthLock);
                    Assert.InRange(rd.xdRSSI, -70.0, -50.0);

                    DemodChannel demod = rsc.myChannels.OfType<DemodChannel>().First();
                    DemodData dd = new DemodData(demod.Chan);
                    dd.xintDemodMode = Convert.ToInt32(demod.DMOD);
                    dd.xdRateA = Convert.ToDouble(demod.RATEA);
                    Assert.Equal("PCM-FM", dd.xstrDemodMode);
                    Assert.Equal("1.0 Mbps", dd.xstrRateA);
                }
                finally
                {
                    rsc.Shutdown();
                    lock (SystemLevelTelemetry.mySystemControllers)
                        SystemLevelTelemetry.mySystemControllers.Remove(rsc);
                }
            }
        }

        // SystemLine's DemodChannel_Changed: a setting the demodulator takes is reported with its
        // command and value, which the handler converts into the row's DemodData.
        [Fact]
        public void DemodSettingChange_IsReportedWithCommandAndValue_ForDemodChannelChanged()
        {
            DemodChannel demod = fx.Channel<DemodChannel>("D2");
            List<SettingChangedEventArgs> changed = new List<SettingChangedEventArgs>();
            demod.SettingChanged += (sender, e) => { lock (changed) changed.Add(e); };

            demod.DMOD = "6";
            Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (changed) return changed.Any(e => e.Cmd == "DMOD" && e.CurrentSetting == "6"); }));

            DemodData dd = new DemodData(demod.Chan);
            dd.xintDemodMode = Convert.ToInt32(changed.First(e => e.Cmd == "DMOD").CurrentSetting);
            Assert.Equal("AQPSK", dd.xstrDemodMode);
            Assert.Equal("6", fx.Stub.Get("D2", "DMOD"));
        }

        [Fact]
        public void GeneralInfoFile_ClientNameAndOnlyTheEntriesBetweenTheMarkers()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, new[]
                {
                    "1:10.0.0.1:1:2:3",
                    "  ClientName= Ops Room ",
                    "",
                    "ServerAddressesStart",
                    " 1:127.0.0.1:5000:5001:5002 ",
                    "",
                    "2:127.0.0.1:6000:6001:6002",
                    "ServerAddressesEnd",
                    "3:127.0.0.1:7000:7001:7002",
                });

                GeneralInfoFile info = GeneralInfoFile.Read(path);

                Assert.Equal("Ops Room", info.ClientName);
                Assert.Equal(new[] { "1:127.0.0.1:5000:5001:5002", "2:127.0.0.1:6000:6001:6002" }, info.ServerAddresses);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // MainWindow skips an entry that CreateRemoteSystemController gives no controller for.
        [Fact]
        public void ServerAddressThatIsNoAddress_GivesNoController()
        {
            lock (SystemLevelTelemetry.mySystemControllers)
            {
                int count = SystemLevelTelemetry.mySystemControllers.Count;
                Assert.Null(SystemLevelTelemetry.CreateRemoteSystemController("9:not-an-address:5000:5001:5002"));
                Assert.Equal(count, SystemLevelTelemetry.mySystemControllers.Count);
            }
        }

        // RxStatus1 and RxLine: the signal bar's max and average marks, the tag text, and the
        // "Reset Max" menu (RSSI_Click sets xdRSSIMax to -100).
        [Fact]
        public void ReceiverData_SignalStrength_MaxHoldAverageOfLast30AndTag()
        {
            ReceiverData rd = new ReceiverData();      // meter -100 to 10 dBm, whole-dB tag

            rd.xdRSSI = -60;
            Assert.Equal("-60 dBm", rd.xstrRSSITag);
            Assert.Equal("Max: -60", rd.xstrRSSIMax);
            Assert.Equal(92.0, rd.xdstatRSSIMax_Width, 6);     // 220 * 40 / 110 + 12

            rd.xdRSSI = -70;                                   // the max only rises
            Assert.Equal("Max: -60", rd.xstrRSSIMax);
            Assert.Equal("Avg: -65", rd.xstrRSSIAvg);
            Assert.Equal(82.0, rd.xdstatRSSIAvg_Width, 6);

            rd.xdRSSI = -130;                                  // below the meter: tag raw, average clamped to -100
            Assert.Equal("-130 dBm", rd.xstrRSSITag);
            Assert.Equal("Avg: -77", rd.xstrRSSIAvg);

            rd.xdRSSIMax = -100;                               // Reset Max
            Assert.Equal(12.0, rd.xdstatRSSIMax_Width, 6);
            rd.xdRSSI = -80;
            Assert.Equal("Max: -80", rd.xstrRSSIMax);

            for (int i = 0; i < 30; i++)
                rd.xdRSSI = -50;
            Assert.Equal("Avg: -50", rd.xstrRSSIAvg);          // older readings have left the 30

            rd.SigStrRes = ReceiverData.SignalStrengthResolution.TENTHS;
            rd.xbAGCZro = true;                                // relative to the zeroed AGC: dB
            rd.xdRSSI = -72.46;
            Assert.Equal("-72.5 dB", rd.xstrRSSITag);
        }

        // RxStatus1's AGC bar: polarity 1 negates the stored reading, the texts keep the received sign.
        [Fact]
        public void ReceiverData_AgcPolarity_NegatesStoredValueNotTheTexts()
        {
            ReceiverData rd = new ReceiverData();
            rd.xintPOLA = 1;

            rd.xdAGCA = 1.2;

            Assert.Equal(-1.2, rd.xdAGCA, 6);
            Assert.Equal("1.2 V", rd.xstrAGC1Tag);
            Assert.Equal("Max: 1.2", rd.xstrAGC1Max);
        }

        // DemodStatus and CmbrStatusDemod switch the rate B row on the mode text (only AQPSK and
        // AUQPSK show it); DemodLine shows the same text.
        [Fact]
        public void DemodData_ModeNumber_GivesTheModeTextTheStatusPanelsSwitchOn()
        {
            DemodData dd = new DemodData("1");

            dd.xintDemodMode = 6;
            Assert.Equal("AQPSK", dd.xstrDemodMode);
            dd.xintDemodMode = 7;
            Assert.Equal("AUQPSK", dd.xstrDemodMode);
            dd.xintDemodMode = 14;
            Assert.Equal("SOQPSK/LDPC", dd.xstrDemodMode);
            Assert.True(dd.xbISLDPC);

            Assert.Throws<KeyNotFoundException>(() => dd.xintDemodMode = 99);
            Assert.Equal("SOQPSK/LDPC", dd.xstrDemodMode);
        }

        // The texts of the demodulator row and status panel, the SDI "Reset" button (SDI_Click sets
        // xdSDIMax to 0), and the IQ order that AdvancedDemodSettings binds by its own name.
        [Fact]
        public void DemodData_RateTemperatureOffsetSdiAndIqOrderTexts()
        {
            DemodData dd = new DemodData("1");

            dd.xdRateA = 250000;
            Assert.Equal("0.25 Mbps", dd.xstrRateA);
            dd.xdRateA = 50000;
            Assert.Equal("50.0 kbps", dd.xstrRateA);
            dd.xdRateB = 1234567;
            Assert.Equal("1.235 Mbps", dd.xstrRateB);
            dd.xdFpgaTemp = 71.26;
            Assert.Equal("71.3 C", dd.xstrFpgaTemp);
            dd.xstrFOFF = "1500";
            Assert.Equal("1.5 M", dd.xstrFOFF);
            dd.xstrFOFF = "-2.4";
            Assert.Equal("-2 k", dd.xstrFOFF);

            dd.xdSDI = 51;
            Assert.Equal("51", dd.xstrSDITag);
            Assert.Equal("Max: 51", dd.xstrSDIMax);
            Assert.Equal(25.0, dd.xdblSDIMaxWidth, 6);
            dd.xdSDIMax = 0;
            Assert.Equal("Max: 0", dd.xstrSDIMax);
            Assert.Equal(5.0, dd.xdblSDIMaxWidth, 6);
            dd.xdSDI = 20;
            Assert.Equal("Max: 20", dd.xstrSDIMax);

            var raised = new List<string>();
            dd.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            dd.xintIQSW = 1;
            Assert.Contains("xintIQSW", raised);
        }
    }
}
