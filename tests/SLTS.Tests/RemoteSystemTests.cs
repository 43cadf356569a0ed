using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    // The library's jobs against the remote system stand-in, one connected system shared by the class.
    public class RemoteSystemTests : IClassFixture<RemoteSystemStubFixture>
    {
        /// <summary>
        /// One fixture serves every test in the class; xunit builds a new class instance per test
        /// and passes the same fixture to each one.
        /// </summary>
        readonly RemoteSystemStubFixture system;

        public RemoteSystemTests(RemoteSystemStubFixture system)
        {
            this.system = system;
        }

        /// <summary>
        /// Each call is wrapped in Assert.True, so a condition that never holds fails the test
        /// after the timeout instead of hanging it.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            return RemoteSystemStubFixture.WaitFor(condition, timeoutMs);
        }

        // Events arrive on the controller's threads; the test reads them under the list's lock.
        static List<T> Collect<T>(Action<Action<T>> subscribe)
        {
            // The list is also the lock object, so every read has to lock it, as Any does; a
            // caller passes a lambda that attaches its handlers to the adder.
            var list = new List<T>();
            // The adder locks before adding, because handlers can run on different controller
            // threads at the same time.
            subscribe(item => { lock (list) list.Add(item); });
            return list;
        }

        static bool Any<T>(List<T> list, Func<T, bool> match)
        {
            lock (list) return list.Any(match);
        }

        [Fact]
        public void Connect_DetectsAChannelOfEachKindWithItsStartUpValues()
        {
            RemoteSystemController controller = system.Controller;

            Assert.True(controller.boolInitiallyConnected);
            Assert.Equal(SystemStatus.CONNECTED, controller.SystemStatus);
            // The expected names are compared in order, so adding, removing or reordering a
            // channel in myChannels fails this test; U0 is expected first, which Universal relies
            // on.
            Assert.Equal(new[]
            {
                "UniversalChannel U0", "ReceiverChannel R1", "ReceiverChannel R2", "CombinerChannel C1", "DemodChannel D1",
                "DemodChannel D2", "TapeChannel T1", "TapeChannel T2", "TapeChannel T3", "TMoIPCard TM1-0", "TMoIPChannel TM1-1", "TMoIPChannel TM1-2",
                "TMoIPChannel TM1-3", "BistChannel S1", "SpectralChannel SP1", "TricChannel TR1", "BitSyncChannel B1",
            }, controller.myChannels.Select(c => c.GetType().Name + " " + c.Designator));

            Assert.Equal("STUB100", controller.mySystemType);
            Assert.Equal("24244-26725-35435", controller.mySystemIdentifier);
            Assert.Equal("Stub System", system.Universal.NAME);
            Assert.Equal("Receiver 2", system.Channel<ReceiverChannel>("R2").NAME);
            Assert.Equal("2200-2300,2360-2395", system.Channel<ReceiverChannel>("R2").FLST);
            // The Calibration form sets its 2nd LO filter buttons from CIF1 when it opens.
            Assert.Equal("0", system.Channel<ReceiverChannel>("R2").CIF1);
            // The setup window's Tape group header and the converter's name.
            Assert.Equal("Tape 3", system.Channel<TapeChannel>("T3").NAME);
            Assert.Equal("Converter 1", system.Channel<TricChannel>("TR1").NAME);
            // Four cards from CARDS, then the TMoIP card from TLST.
            Assert.Equal(new[] { "RCV-2000", "CMB-2000", "DMD-2000", "BIT-2000", "MST-100" }, controller.myCards.Select(c => c.PartNumber));
        }

        [Fact]
        public void SetReceiverValue_SettingChangedCarriesTheEchoAndThePropertyReadsItBack()
        {
            var r2 = system.Channel<ReceiverChannel>("R2");
            // The handler is attached before the sets, so an echo that arrives quickly is not
            // missed.
            var changes = Collect<SettingChangedEventArgs>(add => r2.SettingChanged += (sender, e) => add(e));

            r2.FREQ = "2301.5";
            r2.CINP = "1";

            // Both echoes have to arrive before the values are checked, because they may come back
            // in either order.
            Assert.True(WaitFor(() => Any(changes, e => e.Cmd == "FREQ") && Any(changes, e => e.Cmd == "CINP")));
            Assert.Equal("2301.5", changes.First(e => e.Cmd == "FREQ").CurrentSetting);
            Assert.Equal("2301.5", r2.FREQ);
            Assert.Equal("1", changes.First(e => e.Cmd == "CINP").CurrentSetting);
            Assert.Equal("1", r2.CINP);
            Assert.Contains("R2:FREQ:2301.5", system.Stub.Received);
        }

        [Fact]
        public void SetConverterSwitches_ReadBackOn()
        {
            var tr1 = system.Channel<TricChannel>("TR1");

            // The chained assignment runs the setters from C5WB back to C1WB, each with true, so
            // five frames go out.
            tr1.C1WB = tr1.C2WB = tr1.C3WB = tr1.C4WB = tr1.C5WB = true;

            Assert.True(WaitFor(() => tr1.C1WB && tr1.C2WB && tr1.C3WB && tr1.C4WB && tr1.C5WB));
            // A true switch is sent as 1.
            Assert.Contains("TR1:C5WB:1", system.Stub.Received);
        }

        [Fact]
        public void RefusedSet_BringsTheOldValueBackAndRaisesSettingFailed()
        {
            var r1 = system.Channel<ReceiverChannel>("R1");
            // The value is read before the refusal so the test can check that the property returns
            // to it.
            string before = r1.ATTN;
            var changes = Collect<SettingChangedEventArgs>(add => r1.SettingChanged += (sender, e) => add(e));
            var failures = Collect<SettingFailedEventArgs>(add => r1.SettingFailed += (sender, e) => add(e));
            system.Stub.RefuseSet("R1", "ATTN");
            try
            {
                r1.ATTN = "12";

                // SettingFailed reports both the rejected value and the value the device still
                // holds.
                Assert.True(WaitFor(() => Any(failures, e => e.FailedCmd == "ATTN")));
                SettingFailedEventArgs failed = failures.First(e => e.FailedCmd == "ATTN");
                Assert.Equal("12", failed.FailedSetting);
                Assert.Equal(before, failed.CurrentSetting);
                // A SettingChanged with the old value follows the failure, and it returns the
                // property to that value.
                Assert.True(WaitFor(() => Any(changes, e => e.Cmd == "ATTN")));
                Assert.Equal(before, changes.First(e => e.Cmd == "ATTN").CurrentSetting);
                Assert.Equal(before, r1.ATTN);
            }
            finally
            {
                system.Stub.RefuseSet("R1", "ATTN", false);
            }
        }

        [Fact]
        public void RefusedSets_OnCombinerDemodAndTape_RaiseSettingFailed()
        {
            var c1 = system.Channel<CombinerChannel>("C1");
            var d1 = system.Channel<DemodChannel>("D1");
            var t1 = system.Channel<TapeChannel>("T1");
            var failures = Collect<SettingFailedEventArgs>(add =>
            {
                c1.SettingFailed += (sender, e) => add(e);
                d1.SettingFailed += (sender, e) => add(e);
                t1.SettingFailed += (sender, e) => add(e);
            });
            system.Stub.RefuseSet("C1", "CMBV");
            system.Stub.RefuseSet("D1", "DMOD");
            system.Stub.RefuseSet("T1", "TFREQ");
            try
            {
                // Three refused sets, one on each channel kind, collected into a single list.
                c1.CMBV = "2.0";
                d1.DMOD = "3";
                t1.TFREQ = 71;

                Assert.True(WaitFor(() => Any(failures, e => e.FailedCmd == "CMBV") && Any(failures, e => e.FailedCmd == "DMOD") && Any(failures, e => e.FailedCmd == "TFREQ")));
                Assert.Equal("2.0", failures.First(e => e.FailedCmd == "CMBV").FailedSetting);
                Assert.Equal("3", failures.First(e => e.FailedCmd == "DMOD").FailedSetting);
                // TFREQ is set as an int, but the failure reports it as the string "71".
                Assert.Equal("71", failures.First(e => e.FailedCmd == "TFREQ").FailedSetting);
            }
            finally
            {
                system.Stub.RefuseSet("C1", "CMBV", false);
                system.Stub.RefuseSet("D1", "DMOD", false);
                system.Stub.RefuseSet("T1", "TFREQ", false);
            }
        }

        [Fact]
        public void PushedStatus_UpdatesTheChannels()
        {
            var r1 = system.Channel<ReceiverChannel>("R1");
            // Only SSLV values are kept, so this list grows only with that push.
            var levels = Collect<string>(add => r1.SettingChanged += (sender, e) => { if (e.Cmd == "SSLV") add(e.CurrentSetting); });
            // ucSTCMeter listens for these on its demodulator.
            var meter = Collect<string>(add => system.Channel<DemodChannel>("D1").SettingChanged += (sender, e) => add(e.Cmd));

            // The level the device pushes changes over time; each new value reaches the channel.
            Assert.True(WaitFor(() => { lock (levels) return levels.Distinct().Count() >= 2; }));
            // The property is read again on each poll because a newer push can change it between
            // the read and the check.
            Assert.True(WaitFor(() => { string level = r1.SSLV; lock (levels) return levels.Contains(level); }));
            Assert.Equal("1", r1.SYNL);
            Assert.Equal("1", system.Channel<CombinerChannel>("C1").CLCK);
            Assert.Equal("1", system.Channel<DemodChannel>("D1").DLCK);
            // The demodulator has to raise SettingChanged for each of SCM0, SCM1 and SCPS at least
            // once.
            Assert.True(WaitFor(() => Any(meter, c => c == "SCM0") && Any(meter, c => c == "SCM1") && Any(meter, c => c == "SCPS")));
        }

        [Fact]
        public void AgcLog_WritesThePushedLagcLinesAndStopClosesTheFile()
        {
            UniversalChannel u0 = system.Universal;
            string path = Path.Combine(system.TempFolder, "run.txt");

            // StartAGCLogging returns whether logging started.
            Assert.True(u0.StartAGCLogging(path));
            var seen = new List<string>();
            // Distinct LAGC values are gathered until three are seen, so at least three pushes
            // reach the channel while logging; "Unknown" is skipped.
            Assert.True(WaitFor(() => { if (u0.LAGC != "Unknown" && !seen.Contains(u0.LAGC)) seen.Add(u0.LAGC); return seen.Count >= 3; }));
            u0.StopAGCLogging();

            // Stopping clears the controller's writer.
            Assert.Null(system.Controller.twAGCLog);
            Assert.True(WaitFor(() => system.Stub.Get("U0", "LOGC") == "0"));
            // A new path is named after the system; the lines reach the file when it is closed.
            string[] log = File.ReadAllLines(Path.Combine(system.TempFolder, "run_24244-26725-35435_Stub System_AGClog.txt"));
            Assert.Contains("MM,DD,YEAR,HR,MN,SC,MSC,RCV1,RCV2,CMBR1", log);
            // Data lines begin with a digit, which sets them apart from the header line.
            string[] agc = log.Where(l => l.Length > 0 && char.IsDigit(l[0])).ToArray();
            Assert.True(agc.Length >= 2);
            // Each data line has the header's ten fields.
            Assert.All(agc, l => Assert.Equal(10, l.Split(',').Length));
            // The first LAGC value seen, with its spaces turned into commas, is written as a line
            // of its own.
            Assert.Contains(seen[0].Replace(' ', ','), agc);
        }

        [Fact]
        public void SystemParameterLog_WritesEveryChannelsCurrentParameters()
        {
            UniversalChannel u0 = system.Universal;
            string path = Path.Combine(system.TempFolder, "params.txt");

            // StartSYSLogging returns whether logging started.
            Assert.True(u0.StartSYSLogging(path, false, false));
            Assert.True(WaitFor(() => system.Stub.Get("U0", "SYSC") == "1"));
            var r1 = system.Channel<ReceiverChannel>("R1");
            // The handler is attached after logging starts, so any RRSSI push it records is pushed
            // while the file is open.
            var pushed = Collect<string>(add => r1.SettingChanged += (sender, e) => { if (e.Cmd == "RRSSI") add(e.CurrentSetting); });
            Assert.True(WaitFor(() => { lock (pushed) return pushed.Count >= 1; }));
            u0.StopSYSLogging();

            // The file name is built like the AGC log's: the given name, the system identifier,
            // the system NAME and a suffix.
            string[] log = File.ReadAllLines(Path.Combine(system.TempFolder, "params_24244-26725-35435_Stub System_SYSPARAMSlog.txt"));
            Assert.Contains("SYSTEM PARAMETERS LOG [Local Time]", log);
            // Every channel with current parameters gets at least one CURRENT line.
            foreach (Channel channel in system.Controller.myChannels.Where(c => c.GetMyCurrentParameters("").Length > 0))
                Assert.Contains(log, l => l.Contains(",CURRENT," + channel.Designator + ","));
            // Command names are written through ParmTranslate.Cmd, so the test builds the expected
            // text with it, not with the raw command.
            Assert.Contains(log, l => l.EndsWith(",CURRENT,R1," + ParmTranslate.Cmd("NAME") + ",Receiver 1"));
            Assert.Contains(log, l => l.EndsWith(",CURRENT,TM1-1," + ParmTranslate.Cmd("MTUS") + ",1500"));
            // While logging, the status the device pushes is written as STATUS.
            Assert.Contains(log, l => l.Contains(",STATUS,R1," + ParmTranslate.Cmd("RRSSI") + ","));
            // A pushed value is logged as STATUS only, not as CONTROL.
            Assert.DoesNotContain(log, l => l.Contains(",CONTROL,R1," + ParmTranslate.Cmd("RRSSI") + ","));
        }

        [Fact]
        public void EyeData_ReachesTheDemodChannel()
        {
            var d1 = system.Channel<DemodChannel>("D1");

            // The array stays shorter than 1024 bytes until a complete eye frame has arrived.
            Assert.True(WaitFor(() => d1.GetEyeConstSdiRawDataArray().Length == 1024));
            byte[] raw = d1.GetEyeConstSdiRawDataArray();
            // 256 points of the device's constellation, I and Q big-endian: each near +-8000.
            for (int k = 0; k < 256; k++)
            {
                Assert.InRange(Math.Abs((short)(raw[4 * k] << 8 | raw[4 * k + 1])), 7000, 9000);
                Assert.InRange(Math.Abs((short)(raw[4 * k + 2] << 8 | raw[4 * k + 3])), 7000, 9000);
            }
        }

        [Fact]
        public void SpectrumData_ReachesSpectralDataReceivedWhileDataIsOne()
        {
            var sp1 = system.Channel<SpectralChannel>("SP1");
            var frames = Collect<byte[]>(add => sp1.SpectralDataReceived += data => add(data));

            // Setting formData to true starts the spectrum frames; setting it back to false stops
            // them.
            sp1.formData = true;
            Assert.True(WaitFor(() => { lock (frames) return frames.Count >= 2; }, 10000));
            sp1.formData = false;

            byte[] last;
            lock (frames) last = frames.Last();
            // 2048 little-endian bins and the frame's CR: a carrier well above the noise floor.
            Assert.Equal(4097, last.Length);
            // Little-endian: the low byte comes first.
            ushort[] bins = Enumerable.Range(0, 2048).Select(i => (ushort)(last[2 * i] | last[2 * i + 1] << 8)).ToArray();
            Assert.InRange(bins.Max(), 20000, 32000);
            Assert.InRange(bins.Min(), 1000, 1200);

            Assert.True(WaitFor(() => system.Stub.Get("SP1", "DATA") == "0"));
            // The first pause lets frames that were already in flight arrive; the count must then
            // stay the same for 600 ms, three times the fixture's 200 ms push interval.
            Thread.Sleep(300);
            int count;
            lock (frames) count = frames.Count;
            Thread.Sleep(600);
            lock (frames) Assert.Equal(count, frames.Count);
        }

        [Fact]
        public void RegisterRead_RaisesRegReadWithTheRegistersValue()
        {
            var d1 = system.Channel<DemodChannel>("D1");
            var reads = Collect<DemodChannel.RegReadEventArgs>(add => d1.RegRead += (sender, e) => add(e));

            // The value is written to register 0x21 first, so the read that follows has a known
            // value to return.
            d1.SendCDRG(0x21, 0xBEEF);
            d1.SendRDRG(0x21);

            Assert.True(WaitFor(() => Any(reads, e => true)));
            Assert.Equal(0x21, reads[0].address);
            Assert.Equal(0xBEEF, reads[0].data);
        }

        [Fact]
        public void HoldOutputQueue_HoldsCommandsAndWriteOutputQueueLogListsThem()
        {
            RemoteSystemController controller = system.Controller;
            var r1 = system.Channel<ReceiverChannel>("R1");
            // The folder path is global, so it is saved here and put back in the finally block; in
            // between, the queue log goes into the fixture's own folder.
            string folder = FileLocations.SystemLevelTelemetrySoftware_FolderPath;
            FileLocations.SystemLevelTelemetrySoftware_FolderPath = system.TempFolder;

            // While the queue is held, sets wait in the output queue and are not sent.
            controller.HoldOutputQueue = true;
            try
            {
                r1.CAMF = "2.5";
                r1.AFCM = "1";
                // The pause gives the output thread time to send anything it would send, so the
                // two checks that follow mean something.
                Thread.Sleep(500);

                Assert.Equal(2, controller.OutputQueueCount);
                Assert.DoesNotContain(system.Stub.Received, f => f.StartsWith("R1:CAMF:") || f.StartsWith("R1:AFCM:"));
                string path = controller.WriteOutputQueueLog();
                Assert.Equal(system.TempFolder, Path.GetDirectoryName(path));
                string log = File.ReadAllText(path);
                Assert.Contains("Commands queued: 2", log);
                // The raw text shows each frame's STX and CR delimiters as tags.
                Assert.Contains("raw=<STX>R1:CAMF:2.5<CR>", log);
                Assert.Contains("raw=<STX>R1:AFCM:1<CR>", log);
            }
            finally
            {
                // Releasing the queue sends the held commands, and the check after the finally
                // block waits for their echoes.
                controller.HoldOutputQueue = false;
                FileLocations.SystemLevelTelemetrySoftware_FolderPath = folder;
            }
            Assert.True(WaitFor(() => r1.CAMF == "2.5" && r1.AFCM == "1"));
        }
    }

    // Jobs that end or break the connection, each on a system of its own.
    public class RemoteSystemConnectionTests
    {
        [Fact]
        public void DeviceClosingTheConnection_IsReportedAndTheControllerConnectsAgain()
        {
            using (var system = new RemoteSystemStubFixture())
            {
                RemoteSystemController controller = system.Controller;
                var updates = new List<SystemStatus>();
                controller.SystemConnectionUpdate += (sender, e) => { lock (updates) updates.Add(e.SC.SystemStatus); };

                system.Stub.Stop();
                Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (updates) return updates.Contains(SystemStatus.NOT_CONNECTED); }));
                Assert.False(controller.boolSystemConnected);

                system.Stub.Start();
                Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (updates) return updates.Last() == SystemStatus.CONNECTED; }, 30000));
                // After reconnecting, exactly one eye socket and one spectrum socket are open, not
                // duplicates.
                Assert.True(RemoteSystemStubFixture.WaitFor(() => system.Stub.ConnectionCount("eye") == 1 && system.Stub.ConnectionCount("spectrum") == 1));
            }
        }

        [Fact]
        public void Shutdown_EndsTheControllersThreads()
        {
            using (var system = new RemoteSystemStubFixture())
            {
                RemoteSystemController controller = system.Controller;
                // The command, AGC, eye and spectrum sockets' threads, seven in all, and each must
                // be running before the shutdown.
                Thread[] threads =
                {
                    controller.CommandOutputThread, controller.CommandInputThread, controller.CommandInputThreadAGC,
                    controller.CommandOutputThreadEye, controller.CommandInputThreadEye,
                    controller.CommandOutputThreadSpec, controller.CommandInputThreadSpec,
                };
                Assert.All(threads, t => Assert.True(t.IsAlive));

                // Shutdown is called here directly; the fixture's Dispose calls it again when the
                // using block ends.
                controller.Shutdown();

                // A thread waiting for a reply ends when the reply's timeout (3 s at most) signals it.
                Assert.True(RemoteSystemStubFixture.WaitFor(() => threads.All(t => !t.IsAlive), 10000),
                    "still running: " + string.Join(", ", threads.Where(t => t.IsAlive).Select(t => t.Name)));
                Assert.True(RemoteSystemStubFixture.WaitFor(() => system.Stub.ConnectionCount("command") + system.Stub.ConnectionCount("eye") + system.Stub.ConnectionCount("spectrum") == 0),
                    "still connected");
                // Nothing connects again after the reconnect delay.
                Thread.Sleep(1500);
                // The command socket alone is checked again after the pause.
                Assert.Equal(0, system.Stub.ConnectionCount("command"));
            }
        }
    }
}
