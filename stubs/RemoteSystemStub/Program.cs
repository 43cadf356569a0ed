/*
 * RemoteSystemStub: a plain stand-in for the remote telemetry receiver hardware that the
 * System Level Telemetry Library talks to over TCP, for running and testing the program without
 * the device. It is not the device's software: it answers the library's commands from its own
 * state table (CommandTable.cs) and pushes changing status, eye and spectrum data (RemoteSystem.cs).
 *
 *   mono RemoteSystemStub.exe [commandPort eyePort spectrumPort] [--channels R1,R2,C1,...]
 *
 * It listens on 127.0.0.1 only; the ports default to 8080, 8081 and 8082, and the channel list
 * to one channel of every kind the library creates, with two receivers and demodulators and the
 * three tape channels the converter window needs. Ctrl+C stops it.
 */
using System;
using System.Threading;

namespace RemoteSystemStub
{
    internal static partial class Program
    {
        private static int Main(string[] args)
        {
            int[] ports = { RemoteSystem.DefaultCommandPort, RemoteSystem.DefaultEyePort, RemoteSystem.DefaultSpectrumPort };
            string channels = RemoteSystem.DefaultChannels;
            int portCount = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--channels" && i + 1 < args.Length)
                    channels = args[++i];
                else if (portCount < 3 && int.TryParse(args[i], out ports[portCount]))
                    portCount++;
                else
                {
                    Console.Error.WriteLine("usage: RemoteSystemStub.exe [commandPort eyePort spectrumPort] [--channels R1,R2,C1,...]");
                    return 2;
                }
            }

            using (var system = new RemoteSystem(ports[0], ports[1], ports[2], channels))
            {
                system.Log = Console.WriteLine;
                system.Start();
                Console.WriteLine("Remote system stand-in on 127.0.0.1: command port {0}, eye port {1}, spectrum port {2}; channels {3}",
                    system.CommandPort, system.EyePort, system.SpectrumPort, channels);

                StartDiscoveryResponder(system);

                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }

        // The UDP discovery responder (answers 0x0F 0x01 / 0x0F 0xA7 requests) implements this in
        // DiscoveryResponder.cs; without that file the call does nothing.
        static partial void StartDiscoveryResponder(RemoteSystem system);
    }
}
