using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using RemoteSystemStub;
using System_Level_Telemetry_Library;

namespace SLTS.Tests
{
    /// <summary>
    /// A connected remote system for tests: starts the remote system stand-in in-process on free
    /// loopback ports, creates the RemoteSystemController through SystemLevelTelemetry as the program
    /// does, connects it and waits for InitialSystemConnection and for the eye and spectrum sockets (and the
    /// spectrum socket's threads).
    /// Use it as an xunit class fixture (IClassFixture&lt;RemoteSystemStubFixture&gt;) to share one
    /// system per test class, or create one in a test with using. Dispose shuts everything down.
    /// </summary>
    public sealed class RemoteSystemStubFixture : IDisposable
    {
        public const int ConnectTimeout = 30000;

        /// <summary>A system with one channel of every kind (RemoteSystem.DefaultChannels).</summary>
        public RemoteSystemStubFixture() : this(RemoteSystem.DefaultChannels, 200)
        {
        }

        /// <summary>A system of other channels or another push pace, for a test that needs one.</summary>
        /// <param name="channels">The stand-in's CHANS list, e.g. "R1,C1".</param>
        /// <param name="pushInterval">Milliseconds between the stand-in's status, eye and spectrum pushes.</param>
        public static RemoteSystemStubFixture Start(string channels, int pushInterval = 200)
        {
            return new RemoteSystemStubFixture(channels, pushInterval);
        }

        private RemoteSystemStubFixture(string channels, int pushInterval)
        {
            TempFolder = Path.Combine(Path.GetTempPath(), "SLTS.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TempFolder);

            Stub = new RemoteSystem(0, 0, 0, channels) { PushInterval = pushInterval };
            Stub.Start();

            // Test classes run in parallel, and the program's list of systems is a plain List.
            lock (SystemLevelTelemetry.mySystemControllers)
                Controller = SystemLevelTelemetry.CreateRemoteSystemController(
                    string.Format("STUB:127.0.0.1:{0}:{1}:{2}", Stub.CommandPort, Stub.EyePort, Stub.SpectrumPort));
            var connected = new ManualResetEventSlim();
            Controller.InitialSystemConnection += (sender, e) => connected.Set();
            Controller.ConnectToSystem();

            if (!connected.Wait(ConnectTimeout)
                || !WaitFor(() => Controller.mySystemStatusEye == SystemStatus.CONNECTED && Controller.mySystemStatusSpec == SystemStatus.CONNECTED
                    && Controller.CommandOutputThreadSpec != null && Controller.CommandInputThreadSpec != null))
            {
                string[] received = Stub.Received;
                string message = string.Format("The controller did not connect to the remote system stand-in: {0} channels, {1} frames received, the last: {2}",
                    Controller.myChannels.Count, received.Length, string.Join(" ", received.Skip(Math.Max(0, received.Length - 5))));
                Dispose();
                throw new TimeoutException(message);
            }
        }

        /// <summary>The stand-in: its state (Get, Set, RefuseSet), the frames it received, its ports.</summary>
        public RemoteSystem Stub { get; private set; }

        /// <summary>The connected controller.</summary>
        public RemoteSystemController Controller { get; private set; }

        /// <summary>A folder of this fixture's own for log files, deleted on Dispose.</summary>
        public string TempFolder { get; private set; }

        /// <summary>The system's U0 channel, myChannels[0].</summary>
        public UniversalChannel Universal
        {
            get { return (UniversalChannel)Controller.myChannels[0]; }
        }

        /// <summary>The channel with this designator: Channel&lt;ReceiverChannel&gt;("R1").</summary>
        public T Channel<T>(string designator) where T : Channel
        {
            return Controller.myChannels.OfType<T>().First(c => c.Designator == designator);
        }

        /// <summary>Polls the condition until it holds or the timeout ends; returns whether it held.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            if (Controller != null)
            {
                Controller.Shutdown();
                lock (SystemLevelTelemetry.mySystemControllers)
                    SystemLevelTelemetry.mySystemControllers.Remove(Controller);
            }
            Stub.Dispose();
            try
            {
                Directory.Delete(TempFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
