using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    // The library's wire frames and channel bookkeeping, driven through its own code with no socket.
    public class LibraryProtocolTests : IDisposable
    {
        const string STX = "\u0002", ACK = "\u0006", CR = "\r";

        readonly RemoteSystemController rsc;
        readonly List<SettingChangedEventArgs> changes = new List<SettingChangedEventArgs>();

        public LibraryProtocolTests()
        {
            // Never connected; its output thread is stopped so queued commands stay in the queue.
            rsc = new RemoteSystemController("T", "127.0.0.1", "30001", "30002", "30003");
            rsc.StopCommandOutput();
            Assert.True(rsc.CommandOutputThread.Join(2000));
            rsc.myTransmitCmdQueue.ReStart();
        }

        public void Dispose()
        {
            rsc.Shutdown();
        }

        string[] QueuedFrames()
        {
            return rsc.myTransmitCmdQueue.Snapshot()
                .Select(cc => new string(cc.Command.GetFormattedCommand().Select(b => (char)b).ToArray()))
                .ToArray();
        }

        static RemoteCommand Reply(string des, string cmd, string data)
        {
            return new RemoteCommand(des, cmd, true) { CmdStatus = RemoteCommand.CommandStatus.ACKED, RcvdData = data };
        }

        static RemoteCommand Pushed(string des, string cmd, string data)
        {
            return new RemoteCommand(des, cmd, "", RemoteCommand.CommandType.SET, false)
            { CmdStatus = RemoteCommand.CommandStatus.RECEIVED, Data = data, RcvdData = data };
        }

        static RemoteCommand SetAnswered(string des, string cmd, string data, RemoteCommand.CommandStatus status)
        {
            return new RemoteCommand(des, cmd, data, true) { CmdStatus = status, RcvdData = status == RemoteCommand.CommandStatus.ACKED ? data : "" };
        }

        [Fact]
        public void GetSetAndRemoteResponse_FrameBytes()
        {
            var rx = new ReceiverChannel(rsc, "1");
            rx.getCMD("FREQ");
            rx.FREQ = "2300.0";

            Assert.Equal(new[] { STX + "R1:FREQ?" + CR, STX + "R1:FREQ:2300.0" + CR }, QueuedFrames());
            byte[] remote = new UniversalChannel(rsc).REMOTE_Cmd("ON").GetFormattedCommand();
            Assert.Equal(new byte[] { 2, (byte)'U', (byte)'0', (byte)':', (byte)'R', (byte)'E', (byte)'M', (byte)'O', (byte)'T', (byte)'E',
                (byte)':', (byte)'O', (byte)'N', 6, 13 }, remote);
            // An INTERNAL command is framed like a SET by either typed constructor.
            byte[] internalFrame = new RemoteCommand("U0", "UPDTD", "", RemoteCommand.CommandType.INTERNAL, true).GetFormattedCommand();
            Assert.Equal(STX + "U0:UPDTD:" + CR, new string(internalFrame.Select(b => (char)b).ToArray()));
        }

        [Fact]
        public void DemodChannel_SettersAndRegisterAccess_QueueTheirCommands()
        {
            var d = new DemodChannel(rsc, "2");
            d.DMOD = "3";
            d.PNEN = true;
            d.PNMO = 2;
            d.SendRDRG(5);
            d.SendCDRG(5, 0x1234);
            // BIST writes these by reflection, as setObjField does.
            foreach (string[] set in new[] { new[] { "AFIR", "0" }, new[] { "LBWB", "0.5" }, new[] { "LBWC", "1" }, new[] { "DFIR", "4" } })
                typeof(DemodChannel).GetProperty(set[0]).SetValue(d, set[1]);

            Assert.Equal(new[] { STX + "D2:DMOD:3" + CR, STX + "D2:PNEN:1" + CR, STX + "D2:PNMO:2" + CR,
                STX + "D2:RDRG?5" + CR, STX + "D2:CDRG:5,4660" + CR, STX + "D2:AFIR:0" + CR, STX + "D2:LBWB:0.5" + CR,
                STX + "D2:LBWC:1" + CR, STX + "D2:DFIR:4" + CR }, QueuedFrames());

            // Once the device has confirmed a value, setting it again sends nothing; REST always sends.
            d.ProcessCommand(SetAnswered("D2", "DMOD", "3", RemoteCommand.CommandStatus.ACKED));
            d.DMOD = "3";
            d.REST = "1";
            d.REST = "1";
            Assert.Equal(new[] { STX + "D2:REST:1" + CR, STX + "D2:REST:1" + CR }, QueuedFrames().Skip(9));
        }

        [Fact]
        public void ReceiverChannel_ReplyAndPush_UpdateValuesAndRaiseSettingChanged()
        {
            var rx = new ReceiverChannel(rsc, "1");
            rx.SettingChanged += (s, e) => changes.Add(e);

            rx.ProcessCommand(Reply("R1", "FREQ", "2250.5"));
            rx.ProcessCommand(Pushed("R1", "SYNL", "1"));
            rx.ProcessCommand(Pushed("R1", "SYNL", "1"));   // unchanged: no event

            Assert.Equal("2250.5", rx.FREQ);
            Assert.Equal("1", rx.SYNL);
            Assert.Equal(new[] { "FREQ=2250.5", "SYNL=1" }, changes.Select(e => e.Cmd + "=" + e.CurrentSetting));

            // A NAKed set keeps the value and re-announces it.
            rx.ProcessCommand(SetAnswered("R1", "FREQ", "9999.0", RemoteCommand.CommandStatus.NACKED));
            Assert.Equal("2250.5", rx.FREQ);
            Assert.Equal("FREQ=2250.5", changes.Last().Cmd + "=" + changes.Last().CurrentSetting);
        }

        [Fact]
        public void DemodChannel_ReplyPushAndNak_UpdateValuesAndRaiseSettingChanged()
        {
            var d = new DemodChannel(rsc, "1");
            d.SettingChanged += (s, e) => changes.Add(e);
            Assert.Equal("Unknown", d.DMOD);

            d.ProcessCommand(Reply("D1", "DMOD", "3"));
            d.ProcessCommand(Pushed("D1", "DLCK", "1"));
            d.ProcessCommand(Reply("D1", "PNMO", "4"));
            d.ProcessCommand(SetAnswered("D1", "DMOD", "7", RemoteCommand.CommandStatus.TIMEDOUT));

            Assert.Equal("3", d.DMOD);
            Assert.Equal("1", d.DLCK);
            Assert.Equal(4, d.PNMO);
            Assert.Equal(new[] { "DMOD=3", "DLCK=1", "PNMO=4", "DMOD=3" }, changes.Select(e => e.Cmd + "=" + e.CurrentSetting));
            Assert.Contains("01,02,2024,CURRENT,D1,DMOD [Demod-Mode],3\r\n", d.GetMyCurrentParameters("01,02,2024"));
        }

        [Fact]
        public void DemodChannel_EyeFrameAndRegisterReply_AreDelivered()
        {
            var d = new DemodChannel(rsc, "1");
            d.SettingChanged += (s, e) => changes.Add(e);
            var reads = new List<DemodChannel.RegReadEventArgs>();
            d.RegRead += (s, e) => reads.Add(e);
            Assert.Empty(d.GetEyeConstSdiRawDataArray());

            // The eye socket hands over the payload as one char per byte.
            byte[] payload = Enumerable.Range(0, 1024).Select(i => (byte)(i * 7)).ToArray();
            d.ProcessCommand(Pushed("D1", "EYEP", new string(payload.Select(b => (char)b).ToArray())));
            d.ProcessCommand(Reply("D1", "RDRG", "5,4660"));
            d.ProcessCommand(Pushed("D1", "RDRG", "6,65535"));

            Assert.Equal(payload, d.GetEyeConstSdiRawDataArray());
            Assert.Equal(new[] { "5:1234", "6:FFFF" }, reads.Select(e => e.address + ":" + e.data.ToString("X4")));
            Assert.Empty(changes);
        }

        [Fact]
        public void BitSyncChannel_TypedValues_FromRepliesPushesAndNak()
        {
            var b = new BitSyncChannel(rsc, "1");
            b.SettingChanged += (s, e) => changes.Add(e);

            b.ProcessCommand(Pushed("B1", "BTEN", "1"));
            b.ProcessCommand(Reply("B1", "BERC", "1.5E-06"));
            b.ProcessCommand(Reply("B1", "SRT0", "1000000"));
            b.ProcessCommand(Pushed("B1", "BELT", "3725"));
            b.ProcessCommand(SetAnswered("B1", "SRT0", "5", RemoteCommand.CommandStatus.NACKED));
            b.ProcessCommand(Pushed("B1", "BTEN", "1"));   // unchanged: no event

            Assert.True(b.BTEN);
            Assert.Equal(0.0000015M, b.BERC);
            Assert.Equal(1000000, b.SRT0);
            Assert.Equal(new TimeSpan(1, 2, 5), b.BELT);
            Assert.Equal(new[] { "BTEN=1", "BERC=1.5E-06", "SRT0=1000000", "BELT=3725", "SRT0=1000000" },
                changes.Select(e => e.Cmd + "=" + e.CurrentSetting));

            b.SRT0 = 1000000;   // same as confirmed: nothing sent
            b.BTEN = false;
            Assert.Equal(new[] { STX + "B1:BTEN:0" + CR }, QueuedFrames());
        }

        [Fact]
        public void ParmTranslate_KnownAndUnknownMnemonics()
        {
            Assert.Equal("FREQ [Frequency]", ParmTranslate.Cmd("FREQ"));
            Assert.Equal("XYZ", ParmTranslate.Cmd("XYZ"));
        }

        [Fact]
        public async Task BlockingQueue_OrderBlockingAndStop()
        {
            var q = new BlockingQueue<string>();
            q.Enqueue("a");
            q.Enqueue("b");
            Assert.Equal("a", q.Dequeue());
            Assert.Equal("b", q.Dequeue());

            // A waiting Dequeue gets the next item, and Stop releases a waiter with default.
            var waiter = Task.Run(() => q.Dequeue());
            Thread.Sleep(100);
            Assert.False(waiter.IsCompleted);
            q.Enqueue("c");
            Assert.Same(waiter, await Task.WhenAny(waiter, Task.Delay(2000)));
            Assert.Equal("c", await waiter);

            waiter = Task.Run(() => q.Dequeue());
            Thread.Sleep(100);
            q.Stop();
            Assert.Same(waiter, await Task.WhenAny(waiter, Task.Delay(2000)));
            Assert.Null(await waiter);
            Assert.False(q.Enqueue("d"));
            Assert.Equal(-1, q.Count());

            q.ReStart();
            Assert.True(q.Enqueue("e"));
            Assert.Equal(1, q.Count());
        }
    }
}
