// Stand-in for the CA-410 colorimeter SDK (CASDK2): it "measures" the LED wall stand-in (stubs/LedWall)
// by asking its probe port for the XYZ the wall emits now.
//
// The probe address is read from the environment variable CA410_PROBE (HOST:PORT), default
// 127.0.0.1:5410. Only the members ColorExpertLED's CA410 class calls are here; every method
// returns 0 for success. Measure throws when the wall cannot be reached.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace CASDK2
{
    public class CASDK2Ca200 : IDisposable
    {
        public const string ProbeVariable = "CA410_PROBE";
        public const string DefaultProbe = "127.0.0.1:5410";

        private CASDK2Ca ca;

        /// <summary>Connects to the wall's probe port; 0 on success, else non-zero.</summary>
        public int AutoConnect()
        {
            AutoDisconnect();
            // Unlike the SDK, which connects to an instrument attached to the computer, this stub
            // opens a TCP connection to the host and port in CA410_PROBE. Any exception, such as
            // an address without a colon or a host that is not an IP literal, returns 1, and a
            // connection not made within 3 seconds returns 2.
            string address = Environment.GetEnvironmentVariable(ProbeVariable);
            if (string.IsNullOrWhiteSpace(address)) address = DefaultProbe;
            try
            {
                int colon = address.LastIndexOf(':');
                var ep = new IPEndPoint(IPAddress.Parse(address.Substring(0, colon).Trim()),
                    int.Parse(address.Substring(colon + 1), CultureInfo.InvariantCulture));
                var client = new TcpClient(AddressFamily.InterNetwork);
                var pending = client.BeginConnect(ep.Address, ep.Port, null, null);
                if (!pending.AsyncWaitHandle.WaitOne(3000))
                {
                    client.Close();
                    return 2;
                }
                client.EndConnect(pending);
                client.ReceiveTimeout = 5000;
                client.SendTimeout = 5000;
                ca = new CASDK2Ca(client, address);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        public int AutoDisconnect()
        {
            if (ca != null)
            {
                ca.Close();
                ca = null;
            }
            return 0;
        }

        public int get_SingleCa(out CASDK2Ca value)
        {
            value = ca;
            return ca != null ? 0 : 1;
        }

        public void Dispose()
        {
            AutoDisconnect();
        }
    }

    public class CASDK2Ca
    {
        private readonly TcpClient client;
        private readonly string address;
        private readonly StreamReader reader;
        private readonly StreamWriter writer;
        private readonly CASDK2Probe probe = new CASDK2Probe();
        private readonly CASDK2Memory memory = new CASDK2Memory();

        internal CASDK2Ca(TcpClient client, string address)
        {
            this.client = client;
            this.address = address;
            var stream = client.GetStream();
            reader = new StreamReader(stream, Encoding.ASCII);
            writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
        }

        internal void Close()
        {
            client.Close();
        }

        public int get_Memory(out CASDK2Memory value) { value = memory; return 0; }
        public int get_SingleProbe(out CASDK2Probe value) { value = probe; return 0; }

        // The instrument settings do not change what the stand-in reads; they are accepted as given.
        public int CalZero() { return 0; }
        public int put_DisplayProbe(string probeName) { return 0; }
        public int put_SyncMode(int mode, double frequency) { return 0; }
        public int put_AveragingMode(int mode) { return 0; }
        public int put_BrightnessUnit(int unit) { return 0; }
        public int put_DisplayMode(int mode) { return 0; }

        /// <summary>Reads the wall's XYZ now and updates the probe's values.</summary>
        public int Measure()
        {
            string line;
            try
            {
                // Instead of reading an instrument, the stub sends one MEASURE line and expects a
                // single reply of three invariant-culture numbers, X Y Z. A missing or malformed
                // reply throws IOException.
                writer.WriteLine("MEASURE");
                line = reader.ReadLine();
            }
            catch (Exception ex)
            {
                throw new IOException("CA-410 probe: the LED wall at " + address + " did not answer (" + ex.Message + ")", ex);
            }
            if (line == null)
                throw new IOException("CA-410 probe: the LED wall at " + address + " closed the connection");
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double X, Y, Z;
            if (parts.Length != 3
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out X)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Y)
                || !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Z))
                throw new IOException("CA-410 probe: unexpected answer '" + line + "' from " + address);
            probe.Set(X, Y, Z);
            return 0;
        }
    }

    public class CASDK2Memory
    {
        public int put_ChannelNO(int channel) { return 0; }
    }

    public class CASDK2Probe
    {
        private double sx, sy, X, Y, Z, T, duv;

        public int get_sx(out double value) { value = sx; return 0; }
        public int get_sy(out double value) { value = sy; return 0; }
        public int get_Lv(out double value) { value = Y; return 0; }
        public int get_X(out double value) { value = X; return 0; }
        public int get_Y(out double value) { value = Y; return 0; }
        public int get_Z(out double value) { value = Z; return 0; }
        public int get_T(out double value) { value = T; return 0; }
        public int get_duv(out double value) { value = duv; return 0; }

        internal void Set(double X, double Y, double Z)
        {
            this.X = X; this.Y = Y; this.Z = Z;
            double sum = X + Y + Z;
            if (sum <= 0) { sx = sy = T = duv = 0; return; }
            sx = X / sum;
            sy = Y / sum;
            Chromaticity.CctDuv(sx, sy, out T, out duv);
        }
    }

    /// <summary>
    /// CCT and duv in CIE 1960 uv: the nearest point of the Planckian locus (Krystek's rational
    /// approximation, 1000-15000 K) found by a search in reciprocal temperature started from
    /// McCamy's formula; duv is that distance, positive above the locus.
    /// </summary>
    internal static class Chromaticity
    {
        internal static void CctDuv(double x, double y, out double cct, out double duv)
        {
            double d = -2 * x + 12 * y + 3;
            double u = 4 * x / d, v = 6 * y / d;

            double n = (x - 0.3320) / (0.1858 - y);
            double mcCamy = 449 * n * n * n + 3525 * n * n + 6823.3 * n + 5520.33;
            double lo = 1e6 / 15000, hi = 1e6 / 1000;     // mired range of the locus formula
            double best = Clamp(1e6 / Math.Max(mcCamy, 1), lo, hi), bestDist = Dist(u, v, best);
            for (double m = lo; m <= hi; m += 1)          // coarse scan, then golden-section refine
            {
                double dm = Dist(u, v, m);
                if (dm < bestDist) { bestDist = dm; best = m; }
            }
            double a = Math.Max(lo, best - 1), b = Math.Min(hi, best + 1), g = (Math.Sqrt(5) - 1) / 2;
            for (int i = 0; i < 60; i++)
            {
                double c1 = b - g * (b - a), c2 = a + g * (b - a);
                if (Dist(u, v, c1) < Dist(u, v, c2)) b = c2; else a = c1;
            }
            double mired = (a + b) / 2;
            double ul, vl;
            Locus(1e6 / mired, out ul, out vl);
            cct = 1e6 / mired;
            duv = Math.Sqrt((u - ul) * (u - ul) + (v - vl) * (v - vl)) * (v >= vl ? 1 : -1);
        }

        static double Clamp(double value, double lo, double hi) { return Math.Min(hi, Math.Max(lo, value)); }

        static double Dist(double u, double v, double mired)
        {
            double ul, vl;
            Locus(1e6 / mired, out ul, out vl);
            return (u - ul) * (u - ul) + (v - vl) * (v - vl);
        }

        static void Locus(double t, out double u, out double v)
        {
            u = (0.860117757 + 1.54118254e-4 * t + 1.28641212e-7 * t * t) / (1 + 8.42420235e-4 * t + 7.08145163e-7 * t * t);
            v = (0.317398726 + 4.22806245e-5 * t + 4.20481691e-8 * t * t) / (1 - 2.89741816e-5 * t + 1.61456053e-7 * t * t);
        }
    }
}
