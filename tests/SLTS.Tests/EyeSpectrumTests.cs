using System;
using System.Collections.Generic;
using System.Linq;
using System_Level_Telemetry_Library;
using Xunit;

namespace SLTS.Tests
{
    /// <summary>
    /// The eye and spectrum frames the Oscilloscope and Spectrum windows chart, as the library delivers
    /// them from the remote system stand-in, decoded by the rules of ucConstellation, ucScope and
    /// ucSpectrum (those controls are WPF and do not load here). The stand-in sends a QPSK constellation
    /// (I and Q near +-8000) and a spectrum of 2048 bins (a floor of 1000-1200 and a carrier up to 31200).
    /// </summary>
    public class EyeSpectrumTests : IClassFixture<RemoteSystemStubFixture>
    {
        readonly RemoteSystemStubFixture system;

        public EyeSpectrumTests(RemoteSystemStubFixture system)
        {
            this.system = system;
        }

        [Fact]
        public void EyeFrame_FromEyeSocket_DecodesToBigEndianIQPoints()
        {
            var demod = system.Channel<DemodChannel>("D1");
            Assert.True(RemoteSystemStubFixture.WaitFor(() => demod.GetEyeConstSdiRawDataArray().Length == 1024));
            byte[] raw = demod.GetEyeConstSdiRawDataArray();

            var points = new List<Tuple<int, int>>();
            for (int ii = 0; ii < raw.Length - 1; ii += 4)
            {
                short i = (short)((raw[ii] << 8) | raw[ii + 1]);
                short q = (short)((raw[ii + 2] << 8) | raw[ii + 3]);
                // ucConstellation plots value / 5, ucScope value / 32768.
                points.Add(Tuple.Create(i / 5, q / 5));
                Assert.InRange(Math.Abs(i / 32768.0), 0.21, 0.27);
            }

            Assert.Equal(256, points.Count);
            Assert.All(points, p => { Assert.InRange(Math.Abs(p.Item1), 1440, 1760); Assert.InRange(Math.Abs(p.Item2), 1440, 1760); });
            Assert.Contains(points, p => p.Item1 > 0 && p.Item2 < 0);
            Assert.Contains(points, p => p.Item1 < 0 && p.Item2 > 0);
        }

        [Fact]
        public void SpectrumFrames_FlowOnlyWhileDataIsOn_AndDecodeToLittleEndianBins()
        {
            var spectral = system.Channel<SpectralChannel>("SP1");
            var frames = new List<byte[]>();
            SpectralChannel.DataReceivedEventHandler handler = data => { lock (frames) frames.Add(data); };
            spectral.SpectralDataReceived += handler;
            try
            {
                // Off: the stand-in sends nothing and the channel passes nothing on.
                Assert.False(RemoteSystemStubFixture.WaitFor(() => { lock (frames) return frames.Count > 0; }, 1000));

                // The Spectrum window's start checkbox is bound to formData.
                spectral.formData = true;
                Assert.True(RemoteSystemStubFixture.WaitFor(() => { lock (frames) return frames.Count > 0; }));
                byte[] frame;
                lock (frames) frame = frames[0];

                // ucSpectrum: the last 16-bit pair is not used; each bin is a little-endian uint16.
                int count = frame.Length / 2 - 1;
                Assert.Equal(2047, count);
                var bins = Enumerable.Range(0, count).Select(k => (int)(ushort)(frame[2 * k] | (frame[2 * k + 1] << 8))).ToArray();
                Assert.All(bins, b => Assert.InRange(b, 1000, 31200));
                Assert.True(bins.Max() > 20000);

                spectral.formData = false;
                Assert.True(RemoteSystemStubFixture.WaitFor(() => system.Stub.Get("SP1", "DATA") == "0"));
                lock (frames) frames.Clear();
                Assert.False(RemoteSystemStubFixture.WaitFor(() => { lock (frames) return frames.Count > 0; }, 1000));
            }
            finally
            {
                spectral.SpectralDataReceived -= handler;
            }
        }
    }
}
