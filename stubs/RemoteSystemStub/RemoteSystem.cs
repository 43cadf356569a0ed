/*
 * Stand-in for the remote telemetry receiver hardware: the device itself. It listens on 127.0.0.1
 * on three TCP ports (command, eye, spectrum) and speaks the library's framing: STX, text, CR.
 * A GET "DES:CMD?" is answered "DES:CMD:value" + ACK from the state table (CommandTable.Defaults
 * until a SET changes it); a SET "DES:CMD:data" is stored and echoed + ACK; anything it does not
 * know, or a SET it was told to refuse, is NAKed. CVAL "address,value" keeps a value per
 * calibration address, which MVAL "address" sends back as "address,value" after its echo.
 * Unasked, it pushes each channel's status values (CommandTable.Status) and, while U0 LOGC is 1,
 * LAGC lines on the command socket; EYEP frames on the eye socket; and RFFT frames on the spectrum
 * socket while that channel's DATA is 1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RemoteSystemStub
{
    public sealed class RemoteSystem : IDisposable
    {
        public const int DefaultCommandPort = 8080;
        public const int DefaultEyePort = 8081;
        public const int DefaultSpectrumPort = 8082;
        public const string DefaultChannels = "R1,R2,C1,D1,D2,T1,T2,T3,TM1,S1,SP1,TR1,B1";

        private const byte STX = 0x02, CR = 0x0D, ACK = 0x06, NAK = 0x15;
        private const string Command = "command", Eye = "eye", Spectrum = "spectrum";
        // One byte per character, as the library frames its text.
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        // Designator -> command -> value; a designator that is not here is not in the system.
        private readonly Dictionary<string, Dictionary<string, string>> state = new Dictionary<string, Dictionary<string, string>>();
        // Designator -> register address -> value, written by CDRG and read by RDRG.
        private readonly Dictionary<string, Dictionary<int, ushort>> registers = new Dictionary<string, Dictionary<int, ushort>>();
        private readonly HashSet<string> refusedSets = new HashSet<string>();
        private readonly List<string> received = new List<string>();
        private readonly List<Connection> connections = new List<Connection>();
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private Thread pushThread;
        private volatile bool running;

        /// <summary>
        /// A system with the channels of the comma-separated CHANS list (a TMoIP card "TM1" brings
        /// its card designators TM1 and TM1-0 and its channels TM1-1..TM1-3). Port 0 takes a free
        /// port, which the port properties give after Start.
        /// </summary>
        public RemoteSystem(int commandPort = DefaultCommandPort, int eyePort = DefaultEyePort, int spectrumPort = DefaultSpectrumPort, string channels = DefaultChannels)
        {
            CommandPort = commandPort;
            EyePort = eyePort;
            SpectrumPort = spectrumPort;
            Channels = channels;

            var designators = new List<string> { "U0" };
            foreach (string channel in channels.Split(','))
            {
                designators.Add(channel);
                if (CommandTable.KindOf(channel) == CommandTable.TMoIPCard)
                    for (int i = 0; i <= 3; i++)
                        designators.Add(channel + "-" + i);
            }
            foreach (string designator in designators)
            {
                string kind = CommandTable.KindOf(designator);
                if (kind == null || state.ContainsKey(designator)) continue;
                string number = designator.Substring(CommandTable.TypeOf(designator).Length);
                state[designator] = CommandTable.Defaults[kind].ToDictionary(d => d.Key, d => d.Value.Replace("{n}", number));
                registers[designator] = new Dictionary<int, ushort>();
            }
            state["U0"]["CHANS"] = channels;
        }

        public int CommandPort { get; private set; }
        public int EyePort { get; private set; }
        public int SpectrumPort { get; private set; }

        /// <summary>The CHANS list the system answers.</summary>
        public string Channels { get; private set; }

        /// <summary>Milliseconds between pushes of status, LAGC, eye and spectrum frames.</summary>
        public int PushInterval { get; set; } = 500;

        /// <summary>Receives a line for each connection opened or closed, when set.</summary>
        public Action<string> Log { get; set; }

        /// <summary>Listens on the three ports; after Stop, listens again on the same ports.</summary>
        public void Start()
        {
            CommandPort = Listen(CommandPort, Command);
            EyePort = Listen(EyePort, Eye);
            SpectrumPort = Listen(SpectrumPort, Spectrum);
            running = true;
            pushThread = new Thread(PushLoop) { IsBackground = true, Name = "RemoteSystemStub push" };
            pushThread.Start();
        }

        /// <summary>Stops listening and closes every connection, as a device that goes away.</summary>
        public void Stop()
        {
            running = false;
            lock (listeners)
            {
                foreach (TcpListener listener in listeners) listener.Stop();
                listeners.Clear();
            }
            Connection[] open;
            lock (connections) open = connections.ToArray();
            foreach (Connection connection in open) connection.Close();
            if (pushThread != null) pushThread.Join(2000);
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>The value a GET of this command reads, or null if the system does not answer it.</summary>
        public string Get(string designator, string command)
        {
            lock (state)
            {
                Dictionary<string, string> values;
                string value;
                return state.TryGetValue(designator, out values) && values.TryGetValue(command, out value) ? value : null;
            }
        }

        /// <summary>Sets a value as a SET from the controller would (adding the command if new).</summary>
        public void Set(string designator, string command, string value)
        {
            lock (state) state[designator][command] = value;
        }

        /// <summary>
        /// Pushes "DES:CMD:value" unasked (no ACK) on the command socket, as the device does with
        /// status, and keeps the value as the command's state.
        /// </summary>
        public void Push(string designator, string command, string value)
        {
            Set(designator, command, value);
            SendAll(Command, Encode(designator + ":" + command + ":" + value));
        }

        /// <summary>Makes the system NAK (or, with false, accept again) SETs of this command.</summary>
        public void RefuseSet(string designator, string command, bool refuse = true)
        {
            lock (refusedSets)
            {
                if (refuse) refusedSets.Add(designator + ":" + command);
                else refusedSets.Remove(designator + ":" + command);
            }
        }

        /// <summary>Every frame received so far, on any socket, as text without STX and CR.</summary>
        public string[] Received
        {
            get { lock (received) return received.ToArray(); }
        }

        /// <summary>Open connections on a port: "command", "eye" or "spectrum".</summary>
        public int ConnectionCount(string port)
        {
            lock (connections) return connections.Count(c => c.Port == port);
        }

        private int Listen(int port, string name)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            lock (listeners) listeners.Add(listener);
            new Thread(() => AcceptLoop(listener, name)) { IsBackground = true, Name = "RemoteSystemStub accept " + name }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void AcceptLoop(TcpListener listener, string port)
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                var connection = new Connection(this, socket, port);
                lock (connections) connections.Add(connection);
                Log?.Invoke(port + " connection from " + socket.RemoteEndPoint);
                new Thread(connection.ReadLoop) { IsBackground = true, Name = "RemoteSystemStub read " + port }.Start();
            }
        }

        private void Closed(Connection connection)
        {
            lock (connections) connections.Remove(connection);
            Log?.Invoke(connection.Port + " connection closed");
        }

        // One frame from the controller: "DES:CMD?", "DES:CMD?arg" (a GET) or "DES:CMD:data" (a SET).
        private void Handle(Connection connection, string frame)
        {
            lock (received)
            {
                received.Add(frame);
                if (received.Count > 20000) received.RemoveRange(0, 10000);
            }
            int colon = frame.IndexOf(':');
            if (colon < 0) return;
            string designator = frame.Substring(0, colon);
            string rest = frame.Substring(colon + 1);
            int question = rest.IndexOf('?');
            int dataColon = rest.IndexOf(':');

            if (question >= 0 && (dataColon < 0 || question < dataColon))
            {
                string command = rest.Substring(0, question);
                string argument = rest.Substring(question + 1);
                string value = command == "RDRG" ? ReadRegister(designator, argument) : Get(designator, command);
                if (value == null)
                    connection.Send(designator + ":" + command + "?", NAK);
                else
                    connection.Send(designator + ":" + command + ":" + value, ACK);
            }
            else if (dataColon >= 0)
            {
                string command = rest.Substring(0, dataColon);
                string data = rest.Substring(dataColon + 1);
                // A response of the controller's own (U0:REMOTE:ON + ACK) is not a SET.
                if (data.EndsWith("\u0006")) return;
                bool refused;
                lock (refusedSets) refused = refusedSets.Contains(designator + ":" + command);
                bool known = command == "CDRG" ? WriteRegister(designator, data) : Get(designator, command) != null;
                if (known && !refused && command != "CDRG")
                    Set(designator, command, data);
                // CVAL:address,value keeps a value per calibration address.
                if (known && !refused && command == "CVAL" && data.Contains(","))
                    Set(designator, "CVAL " + data.Split(',')[0], data.Split(',')[1]);
                connection.Send(designator + ":" + command + ":" + data, known && !refused ? ACK : NAK);
                // MVAL:address is echoed like any SET, then the value follows as "address,value".
                if (known && !refused && command == "MVAL")
                    connection.Send(Encode(designator + ":MVAL:" + data + "," + (Get(designator, "CVAL " + data) ?? "0")));
            }
        }

        // RDRG?address reads "address,value"; a register never written reads 0.
        private string ReadRegister(string designator, string address)
        {
            int register;
            ushort value;
            lock (registers)
            {
                if (CommandTable.KindOf(designator) != CommandTable.Demod || !registers.ContainsKey(designator) || !int.TryParse(address, out register))
                    return null;
                registers[designator].TryGetValue(register, out value);
                return register + "," + value;
            }
        }

        // CDRG:address,value writes a register.
        private bool WriteRegister(string designator, string data)
        {
            string[] parts = data.Split(',');
            int register;
            ushort value;
            lock (registers)
            {
                if (CommandTable.KindOf(designator) != CommandTable.Demod || !registers.ContainsKey(designator) || parts.Length != 2
                    || !int.TryParse(parts[0], out register) || !ushort.TryParse(parts[1], out value))
                    return false;
                registers[designator][register] = value;
            }
            return true;
        }

        private void PushLoop()
        {
            while (running)
            {
                Thread.Sleep(PushInterval);
                if (!running) return;
                double t = clock.Elapsed.TotalSeconds;
                string[] designators;
                lock (state) designators = state.Keys.ToArray();

                foreach (string designator in designators)
                {
                    Dictionary<string, Func<double, int, string>> status;
                    if (!CommandTable.Status.TryGetValue(CommandTable.KindOf(designator), out status)) continue;
                    foreach (KeyValuePair<string, Func<double, int, string>> item in status)
                    {
                        Push(designator, item.Key, item.Value(t, CommandTable.NumberOf(designator)));
                    }
                }
                if (Get("U0", "LOGC") == "1")
                    Push("U0", "LAGC", AgcLine());

                foreach (string designator in designators)
                {
                    // The library's eye framing reads one digit after "D".
                    if (CommandTable.KindOf(designator) == CommandTable.Demod && designator.Length == 2)
                        SendAll(Eye, Frame(Latin1.GetBytes(designator + ":EYEP:"), EyePayload(t, CommandTable.NumberOf(designator)), new[] { CR }));
                    if (CommandTable.KindOf(designator) == CommandTable.Spectral && Get(designator, "DATA") == "1")
                    {
                        byte[] bins = SpectrumPayload(t);
                        // N bytes, then CR and one padding byte, as the library's spectrum framing reads them.
                        SendAll(Spectrum, Frame(Latin1.GetBytes(designator + ":RFFT:" + bins.Length.ToString("00000") + ":"), bins, new[] { CR, (byte)0 }));
                    }
                }
            }
        }

        // "M D YYYY h m s ms" then the AGC of each receiver and combiner, in the order of CHANS.
        private string AgcLine()
        {
            DateTime now = DateTime.Now;
            var line = new StringBuilder(string.Format("{0} {1} {2} {3} {4} {5} {6}", now.Month, now.Day, now.Year, now.Hour, now.Minute, now.Second, now.Millisecond));
            foreach (string channel in Channels.Split(','))
            {
                string kind = CommandTable.KindOf(channel);
                if (kind == CommandTable.Receiver || kind == CommandTable.Combiner)
                    line.Append(' ').Append(Get(channel, "AGCA"));
            }
            return line.ToString();
        }

        // 256 points of a QPSK constellation with noise: I then Q, each a big-endian int16.
        private static byte[] EyePayload(double t, int n)
        {
            var random = new Random((int)(t * 1000) + n);
            var payload = new byte[1024];
            for (int k = 0; k < 256; k++)
            {
                short i = (short)((random.Next(2) == 0 ? -8000 : 8000) + random.Next(-800, 800));
                short q = (short)((random.Next(2) == 0 ? -8000 : 8000) + random.Next(-800, 800));
                payload[4 * k] = (byte)(i >> 8);
                payload[4 * k + 1] = (byte)i;
                payload[4 * k + 2] = (byte)(q >> 8);
                payload[4 * k + 3] = (byte)q;
            }
            // The library's eye framing restarts a frame at STX and reads a payload that ends in
            // ACK or NAK as one of those, so the payload carries neither there.
            for (int k = 0; k < payload.Length; k++)
                if (payload[k] == STX) payload[k]++;
            if (payload[1023] == ACK || payload[1023] == NAK) payload[1023]++;
            return payload;
        }

        // 2048 little-endian uint16 bins: a noise floor and a carrier that drifts over time.
        private static byte[] SpectrumPayload(double t)
        {
            var random = new Random((int)(t * 1000));
            var payload = new byte[4096];
            double carrier = 1024 + 300 * Math.Sin(t / 4);
            for (int bin = 0; bin < 2048; bin++)
            {
                double offset = (bin - carrier) / 8;
                ushort value = (ushort)(1000 + random.Next(200) + 30000 * Math.Exp(-offset * offset));
                payload[2 * bin] = (byte)value;
                payload[2 * bin + 1] = (byte)(value >> 8);
            }
            return payload;
        }

        private static byte[] Encode(string text)
        {
            return Frame(Latin1.GetBytes(text), new byte[0], new[] { CR });
        }

        private static byte[] Frame(byte[] head, byte[] body, byte[] tail)
        {
            var frame = new byte[1 + head.Length + body.Length + tail.Length];
            frame[0] = STX;
            Buffer.BlockCopy(head, 0, frame, 1, head.Length);
            Buffer.BlockCopy(body, 0, frame, 1 + head.Length, body.Length);
            Buffer.BlockCopy(tail, 0, frame, 1 + head.Length + body.Length, tail.Length);
            return frame;
        }

        private void SendAll(string port, byte[] frame)
        {
            Connection[] open;
            lock (connections) open = connections.Where(c => c.Port == port).ToArray();
            foreach (Connection connection in open) connection.Send(frame);
        }

        private sealed class Connection
        {
            private readonly RemoteSystem system;
            private readonly Socket socket;
            private readonly object sendLock = new object();
            private bool closed;

            public Connection(RemoteSystem system, Socket socket, string port)
            {
                this.system = system;
                this.socket = socket;
                Port = port;
            }

            public string Port { get; private set; }

            public void ReadLoop()
            {
                var buffer = new byte[8192];
                var frame = new List<byte>();
                bool inFrame = false;
                try
                {
                    int count;
                    while ((count = socket.Receive(buffer)) > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (buffer[i] == STX)
                            {
                                frame.Clear();
                                inFrame = true;
                            }
                            else if (buffer[i] == CR && inFrame)
                            {
                                inFrame = false;
                                system.Handle(this, Latin1.GetString(frame.ToArray()));
                            }
                            else if (inFrame)
                            {
                                frame.Add(buffer[i]);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                Close();
            }

            // A reply: the text, then ACK or NAK.
            public void Send(string text, byte status)
            {
                Send(Frame(Latin1.GetBytes(text), new[] { status }, new[] { CR }));
            }

            public void Send(byte[] frame)
            {
                try
                {
                    lock (sendLock) socket.Send(frame);
                }
                catch (Exception)
                {
                    Close();
                }
            }

            public void Close()
            {
                lock (sendLock)
                {
                    if (closed) return;
                    closed = true;
                    try
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception)
                    {
                    }
                    socket.Close();
                }
                system.Closed(this);
            }
        }
    }
}
