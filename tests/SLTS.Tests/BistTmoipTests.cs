using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    /// <summary>
    /// The self-test (BIST) and the TMoIP card, through the library as the BIST panel and the TMoIP
    /// card controls use it, against the remote system stand-in. BIST, ucTMoIPNet and ucTMoIPCh are
    /// WPF and do not load here; TMoIPCardData does.
    /// </summary>
    public class BistTmoipTests : IClassFixture<RemoteSystemStubFixture>
    {
        readonly RemoteSystemStubFixture system;

        public BistTmoipTests(RemoteSystemStubFixture system)
        {
            this.system = system;
        }

        bool Received(string frame)
        {
            return RemoteSystemStubFixture.WaitFor(() => system.Stub.Received.Contains(frame));
        }

        // A BIST step: set the source attenuator, as setObjField does, then average fresh SSLV
        // readings of the receiver, as GetAvgSetting does (CmdToWaitFor, WaitForReceive, parse).
        [Fact]
        public void BistStep_SetsSourceAndReadsReceiverLevelBack()
        {
            var bist = system.Channel<BistChannel>("S1");
            var receiver = system.Channel<ReceiverChannel>("R1");

            bist.CATT_1 = 120u;
            Assert.True(Received("S1:CATT_1:120"));
            Assert.True(RemoteSystemStubFixture.WaitFor(() => bist.CATT_1 == 120u));

            decimal sum = 0;
            for (int i = 0; i < 3; i++)
            {
                receiver.CmdToWaitFor = "SSLV";
                Assert.True(receiver.WaitForReceive.WaitOne(3200));
                receiver.CmdToWaitFor = "";
                sum += decimal.Parse(receiver.SSLV, CultureInfo.InvariantCulture);
            }
            Assert.InRange(sum / 3, -70m, -50m);
        }

        [Fact]
        public void BistChannel_BERI_StoredUnderItsWireName()
        {
            var bist = system.Channel<BistChannel>("S1");

            bist.BERI = 7;

            Assert.True(Received("S1:BSINT:7"));
            Assert.True(RemoteSystemStubFixture.WaitFor(() => bist.BERI == 7));
        }

        // The device requests a test (TEST mask, RTST 1) and later cancels it (CNCL 1); BIST listens
        // on UniversalChannel.PropertyChanged and reads TEST, RTST and CNCL. At the end of a run BIST
        // clears CNCL and RTST itself, which sends them.
        [Fact]
        public void DeviceRequestedTest_StartsAndCancels()
        {
            UniversalChannel universal = system.Universal;
            var heard = new List<string>();
            PropertyChangedEventHandler listen = (sender, e) => { lock (heard) heard.Add(e.PropertyName); };
            universal.PropertyChanged += listen;
            try
            {
                system.Stub.Push("U0", "TEST", "16448");
                system.Stub.Push("U0", "RTST", "1");
                Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (heard) return heard.Contains("RTST"); }));
                Assert.True(universal.RTST);
                Assert.Equal("16448", universal.TEST);

                system.Stub.Push("U0", "CNCL", "1");
                Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (heard) return heard.Contains("CNCL"); }));
                Assert.True(universal.CNCL);

                lock (heard) heard.Clear();
                universal.CNCL = false;
                universal.RTST = false;
                Assert.True(Received("U0:CNCL:0"));
                Assert.True(Received("U0:RTST:0"));
                Assert.False(universal.CNCL || universal.RTST);
                lock (heard) Assert.True(heard.Contains("CNCL") && heard.Contains("RTST"));
            }
            finally
            {
                universal.PropertyChanged -= listen;
            }
        }

        // ucTMoIPNet writes the address, mask, gateway, time source and NTP server to the card and
        // commits; TMoIPCardData, joined to the card as SystemLine joins it, shows what came back.
        [Fact]
        public void TMoIPCard_NetworkSettingsAndTimeSource_SentAndReadBack()
        {
            var card = system.Channel<TMoIPCard>("TM1-0");
            // Read at connection, so the card data starts from the device's values.
            Assert.True(RemoteSystemStubFixture.WaitFor(() => card.TSRC == "0" && card.NTP == "127.0.0.1"));
            var data = new TMoIPCardData(card);
            Assert.Equal("127.0.0.1", data.xstrNTP);
            card.SettingChanged += data.TMoIPCard_Changed;
            try
            {
                card.ADDR = "10.1.2.3";
                card.MASK = "255.255.0.0";
                card.GWAY = "10.1.0.1";
                card.TSRC = "1";
                card.NTP = "10.1.0.2";
                card.COMT_set();

                Assert.True(Received("TM1-0:COMT:1"));
                Assert.True(RemoteSystemStubFixture.WaitFor(() => data.xstrADDR == "10.1.2.3" && data.xstrMASK == "255.255.0.0"
                    && data.xstrGWAY == "10.1.0.1" && data.xintTSRC == 1 && data.xstrNTP == "10.1.0.2"));
                Assert.Equal("10.1.0.2", card.NTP);
                Assert.Equal("10.1.0.2", system.Stub.Get("TM1-0", "NTPS"));
                Assert.Equal("1", system.Stub.Get("TM1-0", "TSRC"));
            }
            finally
            {
                card.SettingChanged -= data.TMoIPCard_Changed;
            }
        }

        // ucTMoIPCrd starts the card's dynamic-settings timer; the card asks for PHYS, TIME and IRIG
        // under its own designator.
        [Fact]
        public void TMoIPCard_DynamicSettings_AskTimeIrigPhys()
        {
            var card = system.Channel<TMoIPCard>("TM1-0");
            system.Stub.Set("TM1-0", "TIME", "123 01:02:03");
            system.Stub.Set("TM1-0", "IRIG", "4");
            system.Stub.Set("TM1-0", "PHYS", "2");

            card.StartDynamicSettingUpdates(250);
            try
            {
                Assert.True(RemoteSystemStubFixture.WaitFor(() => card.TIME == "123 01:02:03" && card.IRIG == "4" && card.PHYS == "2"));
            }
            finally
            {
                card.StopDynamicSettingUpdates();
            }
        }

        // ucTMoIPCh binds txtMTUS to TMoIPChannelData.xstrMTUS: the data, joined to the channel as
        // SystemLine joins it, raises that name when the MTU comes back. Reset queues ICLR.
        [Fact]
        public void TMoIPChannel_MtuReadBackRaisesItsName_AndCounterResetQueuesICLR()
        {
            var channel = system.Channel<TMoIPCard>("TM1-0").TmoipChannelList[1];
            var data = new TMoIPChannelData(channel);
            var heard = new List<string>();
            data.PropertyChanged += (sender, e) => { lock (heard) heard.Add(e.PropertyName); };
            channel.SettingChanged += data.TMoIPChannel_Changed;
            try
            {
                channel.MTUS = "1400";
                Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (heard) return heard.Contains("xstrMTUS"); }));
                Assert.Equal("1400", data.xstrMTUS);
            }
            finally
            {
                channel.SettingChanged -= data.TMoIPChannel_Changed;
            }

            channel.ICLR_set();

            Assert.True(Received("TM1-2:ICLR?"));
        }
    }
}
