// Stand-in for the LED wall: its S-Box and master cabinets (TCP port 1515) and the light a colorimeter probe reads from it.
//
// Usage: mono LedWall.exe [--probe HOST:PORT] ADDRESS [ADDRESS ...]
//   Listens on TCP port 1515 at every ADDRESS (use loopback addresses, e.g. 127.0.0.1 127.0.0.2) and
//   on the probe port (default 127.0.0.1:5410). Prints one line per frame received. Stop with Ctrl+C.
// Frames: 0xAA, cmd, id, length (1 byte; 2 bytes big-endian is accepted when only that reading's
//   checksum holds), [sub-cmd], data, checksum = low byte of the sum of every byte after 0xAA.
//   cmd 0xFE sub 0x51: test screen (0x0A white, 0x1A red, 0x2A green, 0x3A blue, 0xFF bypass).
//   cmd 208 sub 146: config byte (module bits 4-6, colour bits 2-3: 0 red 1 green 2 blue), then three
//   14-bit values high byte first = row <colour> of the wall's 3x3 colour-correction matrix.
// Probe (one line in, one line out): "MEASURE" -> "X Y Z" (cd/m², invariant culture), the light the
//   wall emits now: XYZ = M · (CC/16383 · rgb of the test screen); bypass shows white.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LedWall
{
    internal static class Program
    {
        const int FramePort = 1515;
        const string DefaultProbe = "127.0.0.1:5410";

        // Panel model: chromaticities of the native LED primaries and of the native white (visibly
        // greenish of D65), and the white's luminance. M is derived from them at start.
        static readonly double[,] PrimaryXy = { { 0.690, 0.305 }, { 0.170, 0.720 }, { 0.136, 0.055 } };
        static readonly double WhiteX = 0.300, WhiteY = 0.340, WhiteLv = 450.0;
        static readonly double[,] M = BuildPanelMatrix();

        static readonly object gate = new object();
        static readonly int[,] cc = { { 16383, 0, 0 }, { 0, 16383, 0 }, { 0, 0, 16383 } };
        static byte screen = 0xFF;
        static readonly List<TcpListener> listeners = new List<TcpListener>();
        static readonly ManualResetEvent stop = new ManualResetEvent(false);

        static int Main(string[] args)
        {
            string probe = DefaultProbe;
            var addresses = new List<IPAddress>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--probe" && i + 1 < args.Length) { probe = args[++i]; continue; }
                IPAddress a;
                if (!IPAddress.TryParse(args[i], out a))
                {
                    Console.Error.WriteLine("usage: LedWall [--probe HOST:PORT] ADDRESS [ADDRESS ...]  (bad argument '" + args[i] + "')");
                    return 2;
                }
                addresses.Add(a);
            }
            if (addresses.Count == 0)
            {
                Console.Error.WriteLine("usage: LedWall [--probe HOST:PORT] ADDRESS [ADDRESS ...]");
                return 2;
            }
            IPEndPoint probeEp;
            try { probeEp = ParseEndPoint(probe); }
            catch (Exception) { Console.Error.WriteLine("bad --probe '" + probe + "', expected HOST:PORT"); return 2; }

            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            try
            {
                foreach (var a in addresses)
                    Start(new IPEndPoint(a, FramePort), ServeFrames);
                Start(probeEp, ServeProbe);
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("cannot listen: " + ex.Message);
                StopAll();
                return 1;
            }
            Say(string.Format(CultureInfo.InvariantCulture,
                "LedWall ready: frames on {0} port {1}, probe on {2}; white x {3} y {4} Lv {5} cd/m²",
                string.Join(" ", addresses), FramePort, probeEp, WhiteX, WhiteY, WhiteLv));
            stop.WaitOne();
            StopAll();
            Say("LedWall stopped");
            return 0;
        }

        static IPEndPoint ParseEndPoint(string s)
        {
            int colon = s.LastIndexOf(':');
            return new IPEndPoint(IPAddress.Parse(s.Substring(0, colon)), int.Parse(s.Substring(colon + 1), CultureInfo.InvariantCulture));
        }

        static void Say(string line)
        {
            lock (gate) { Console.Out.WriteLine(line); Console.Out.Flush(); }
        }

        static void Start(IPEndPoint ep, Action<TcpClient, IPEndPoint> serve)
        {
            var l = new TcpListener(ep);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            lock (listeners) listeners.Add(l);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); }
                    catch (Exception) { return; }   // listener stopped
                    new Thread(() => { using (c) { try { serve(c, ep); } catch (Exception) { } } }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void StopAll()
        {
            lock (listeners) { foreach (var l in listeners) l.Stop(); listeners.Clear(); }
        }

        // ---- S-Box / master cabinet frames ----

        static void ServeFrames(TcpClient client, IPEndPoint ep)
        {
            string who = ep.Address.ToString();
            Say(who + ": connected from " + client.Client.RemoteEndPoint);
            var stream = client.GetStream();
            var buf = new List<byte>();
            var chunk = new byte[4096];
            int n;
            while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                while (TakeFrame(buf, who)) { }
            }
            if (buf.Count > 0) Say(who + ": " + buf.Count + " bytes of an incomplete frame dropped");
            Say(who + ": disconnected");
        }

        // Takes one frame from the front of buf; false when more bytes are needed.
        static bool TakeFrame(List<byte> buf, string who)
        {
            int skip = 0;
            while (skip < buf.Count && buf[skip] != 0xAA) skip++;
            if (skip > 0) { buf.RemoveRange(0, skip); Say(who + ": skipped " + skip + " bytes before 0xAA"); }
            if (buf.Count < 4) return false;
            int len1 = buf[3];
            int total1 = 4 + len1 + 1;
            if (buf.Count < total1) return false;
            int head = 4, len = len1, total = total1;
            bool ok = ChecksumOk(buf, total1);
            if (!ok && buf.Count >= 5)
            {
                int len2 = (buf[3] << 8) | buf[4];
                if (buf.Count >= 5 + len2 + 1 && ChecksumOk(buf, 5 + len2 + 1)) { head = 5; len = len2; total = 5 + len2 + 1; ok = true; }
            }
            byte[] f = buf.GetRange(0, total).ToArray();
            buf.RemoveRange(0, total);
            var body = new byte[len];
            Array.Copy(f, head, body, 0, len);
            string meaning = ok ? Decode(f[1], f[2], body) : "not applied";
            Say(string.Format("{0}: cmd 0x{1:X2} id {2} len {3}{4}: {5}; checksum 0x{6:X2} {7} [{8}]",
                who, f[1], f[2], len, head == 5 ? " (2-byte)" : "", meaning, f[total - 1], ok ? "OK" : "BAD",
                BitConverter.ToString(f).Replace('-', ' ')));
            return true;
        }

        static bool ChecksumOk(List<byte> buf, int total)
        {
            int sum = 0;
            for (int i = 1; i < total - 1; i++) sum += buf[i];
            return (sum & 0xFF) == buf[total - 1];
        }

        static readonly string[] ColourName = { "red", "green", "blue", "colour 3" };

        static string Decode(byte cmd, byte id, byte[] body)
        {
            if (cmd == 0xFE && body.Length == 2 && body[0] == 0x51)
            {
                string name;
                switch (body[1])
                {
                    case 0x0A: name = "white"; break;
                    case 0x1A: name = "red"; break;
                    case 0x2A: name = "green"; break;
                    case 0x3A: name = "blue"; break;
                    case 0xFF: name = "bypass"; break;
                    default: return string.Format("unknown test screen 0x{0:X2}", body[1]);
                }
                lock (gate) screen = body[1];
                return "test screen " + name;
            }
            if (cmd == 208 && body.Length == 8 && body[0] == 146)
            {
                int cfg = body[1], module = (cfg >> 4) & 7, colour = (cfg >> 2) & 3;
                var v = new int[3];
                for (int k = 0; k < 3; k++) v[k] = ((body[2 + 2 * k] & 0x3F) << 8) | body[3 + 2 * k];
                string s = string.Format("cabinet {0} module {1} CC row {2} = {3} {4} {5} (config 0x{6:X2})",
                    id, module, ColourName[colour], v[0], v[1], v[2], cfg);
                if (colour > 2) return s + " ignored";
                lock (gate) for (int k = 0; k < 3; k++) cc[colour, k] = v[k];
                return s;
            }
            return string.Format("unknown command (sub/data {0})", BitConverter.ToString(body));
        }

        // ---- probe ----

        static void ServeProbe(TcpClient client, IPEndPoint ep)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().ToUpperInvariant() == "MEASURE")
                {
                    double[] xyz = Emitted();
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:R} {1:R} {2:R}", xyz[0], xyz[1], xyz[2]));
                }
                else writer.WriteLine("ERR unknown request");
            }
        }

        static double[] Emitted()
        {
            double[] rgb;
            int[,] m = new int[3, 3];
            lock (gate)
            {
                switch (screen)
                {
                    case 0x1A: rgb = new double[] { 1, 0, 0 }; break;
                    case 0x2A: rgb = new double[] { 0, 1, 0 }; break;
                    case 0x3A: rgb = new double[] { 0, 0, 1 }; break;
                    default: rgb = new double[] { 1, 1, 1 }; break;   // white and bypass
                }
                Array.Copy(cc, m, 9);
            }
            var drive = new double[3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++) drive[r] += m[r, c] / 16383.0 * rgb[c];
            var xyz = new double[3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++) xyz[r] += M[r, c] * drive[c];
            return xyz;
        }

        // Columns of M are the XYZ of full red, green and blue; their luminances are chosen so that
        // full drive of all three gives the native white.
        static double[,] BuildPanelMatrix()
        {
            var chroma = new double[3, 3];
            for (int c = 0; c < 3; c++)
            {
                double x = PrimaryXy[c, 0], y = PrimaryXy[c, 1];
                chroma[0, c] = x / y; chroma[1, c] = 1; chroma[2, c] = (1 - x - y) / y;
            }
            double[] w = { WhiteX / WhiteY * WhiteLv, WhiteLv, (1 - WhiteX - WhiteY) / WhiteY * WhiteLv };
            double[] s = Solve3(chroma, w);
            var m = new double[3, 3];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++) m[r, c] = chroma[r, c] * s[c];
            return m;
        }

        static double[] Solve3(double[,] a, double[] b)   // Cramer's rule
        {
            double d = Det(a, -1, null);
            var x = new double[3];
            for (int k = 0; k < 3; k++) x[k] = Det(a, k, b) / d;
            return x;
        }

        static double Det(double[,] a, int replaceCol, double[] b)
        {
            Func<int, int, double> e = (r, c) => c == replaceCol ? b[r] : a[r, c];
            return e(0, 0) * (e(1, 1) * e(2, 2) - e(1, 2) * e(2, 1))
                 - e(0, 1) * (e(1, 0) * e(2, 2) - e(1, 2) * e(2, 0))
                 + e(0, 2) * (e(1, 0) * e(2, 1) - e(1, 1) * e(2, 0));
        }
    }
}
