using ColorExpertLED.Quavilor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ColorExpertLED.Tests
{
    /// <summary>
    /// The LED wall stand-in (LedWall.exe, copied beside the tests) run under mono on its own
    /// loopback addresses and probe port; its output lines are the frames as the wall decoded them.
    /// </summary>
    public sealed class LedWallProcess : IDisposable
    {
        public const string SBoxIp = "127.0.0.21", CabinetIp = "127.0.0.22", Probe = "127.0.0.21:5421";
        static readonly Regex FrameLine = new Regex(
            @"^(?<ip>[\d.]+): cmd 0x[0-9A-F]{2} id \d+ len \d+(?: \(2-byte\))?: (?<meaning>.*); checksum 0x[0-9A-F]{2} (?<ok>OK|BAD) \[(?<hex>[0-9A-F ]+)\]$");

        readonly Process process;
        readonly List<string> lines = new List<string>();

        public LedWallProcess()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LedWall.exe");
            process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", $"\"{exe}\" --probe {Probe} {SBoxIp} {CabinetIp}")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true }
            };
            // Every line wakes all threads waiting on the list, which is what lets Wait return as
            // soon as its condition holds.
            DataReceivedEventHandler add = (s, e) => { if (e.Data != null) lock (lines) { lines.Add(e.Data); Monitor.PulseAll(lines); } };
            process.OutputDataReceived += add;
            process.ErrorDataReceived += add;
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Assert.True(Wait(() => lines.Any(l => l.StartsWith("LedWall ready")), 15000),
                "the wall did not start: " + string.Join("\n", lines));
        }

        /// <summary>
        /// Number of lines so far, used as the starting point for the next Frames call.
        /// </summary>
        public int Mark { get { lock (lines) return lines.Count; } }

        /// <summary>The next count frames the wall printed for that address after mark.</summary>
        public List<WallFrame> Frames(int mark, string address, int count)
        {
            List<WallFrame> found = null;
            // Reparses all lines after the mark on each wake-up and keeps frames for the one
            // address, ignoring other addresses and non-frame lines.
            bool done = Wait(() => (found = lines.Skip(mark).Select(WallFrame.Parse)
                .Where(f => f != null && f.Address == address).ToList()).Count >= count, 10000);
            Assert.True(done, $"expected {count} frames at {address}, wall printed:\n" + string.Join("\n", lines.Skip(mark)));
            // Only the first count frames are returned, even if more have arrived.
            return found.Take(count).ToList();
        }

        bool Wait(Func<bool> condition, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            // The condition runs under the same lock the output handler takes, so it reads the
            // list safely; Monitor.Wait releases the lock while sleeping.
            lock (lines)
            {
                while (!condition())
                {
                    // Remaining time is recomputed after each wake-up, so the total wait never
                    // exceeds timeoutMs.
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) return false;
                    Monitor.Wait(lines, left);
                }
                return true;
            }
        }

        /// <summary>The XYZ the wall emits now, read straight from its probe port.</summary>
        public double[] Measure()
        {
            string[] hp = Probe.Split(':');
            using (var client = new TcpClient(hp[0], int.Parse(hp[1])))
            {
                var stream = client.GetStream();
                var writer = new StreamWriter(stream) { NewLine = "\n", AutoFlush = true };
                writer.WriteLine("MEASURE");
                // The reply is one line of space-separated numbers parsed with the invariant
                // culture.
                return new StreamReader(stream).ReadLine().Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            }
        }

        public void Dispose()
        {
            // The process is killed only if still running, then given up to 5 s to exit before
            // being disposed.
            if (!process.HasExited) process.Kill();
            process.WaitForExit(5000);
            process.Dispose();
        }

        public class WallFrame
        {
            public string Address, Meaning;
            public bool ChecksumOk;
            public byte[] Bytes;

            public static WallFrame Parse(string line)
            {
                Match m = FrameLine.Match(line);
                if (!m.Success) return null;
                return new WallFrame
                {
                    Address = m.Groups["ip"].Value,
                    Meaning = m.Groups["meaning"].Value,
                    ChecksumOk = m.Groups["ok"].Value == "OK",
                    Bytes = m.Groups["hex"].Value.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray(),
                };
            }
        }
    }

    public class DeviceProtocolTests : IClassFixture<LedWallProcess>
    {
        const string SBoxIp = LedWallProcess.SBoxIp, CabinetIp = LedWallProcess.CabinetIp;
        static readonly string[] ColourName = { "red", "green", "blue" };
        readonly LedWallProcess wall;

        public DeviceProtocolTests(LedWallProcess wall)
        {
            this.wall = wall;
        }

        /// <summary>0xAA, cmd, id, one length byte (sub-command + data), sub, data, checksum.</summary>
        static void AssertFrame(LedWallProcess.WallFrame f, byte cmd, byte id, byte sub, params byte[] data)
        {
            // The length byte counts the sub-command plus data, so a one-byte test-screen frame
            // has length 2 and a CC frame length 8.
            var expected = new List<byte> { 0xAA, cmd, id, (byte)(data.Length + 1), sub };
            expected.AddRange(data);
            // The checksum is the sum of every byte after 0xAA, kept to its low 8 bits.
            expected.Add((byte)(expected.Skip(1).Sum(b => b) & 0xFF));
            Assert.Equal(expected.ToArray(), f.Bytes);
            Assert.True(f.ChecksumOk, "the wall found a bad checksum: " + f.Meaning);
        }

        static void AssertCCFrame(LedWallProcess.WallFrame f, int cabinet, int module, int colour, int[] row)
        {
            // Module in the high nibble, colour index in bits 2–3 and 3 in the low bits; module 1,
            // colour 2 (blue) gives 0x10 | 0x08 | 3 = 0x1B.
            byte cfg = (byte)((module << 4) | (colour << 2) | 3);
            // Each of the three values goes high byte first, then low byte.
            byte[] data = { cfg, (byte)(row[0] >> 8), (byte)row[0], (byte)(row[1] >> 8), (byte)row[1], (byte)(row[2] >> 8), (byte)row[2] };
            AssertFrame(f, 208, (byte)cabinet, 146, data);
            Assert.Equal($"cabinet {cabinet} module {module} CC row {ColourName[colour]} = {row[0]} {row[1]} {row[2]} (config 0x{cfg:X2})", f.Meaning);
        }

        [Fact]
        public void SBoxTestScreensReachTheWallDecoded()
        {
            var screens = new (Action<SBoxDevice> set, byte code, string name)[]
            {
                (s => s.SetWhiteScreen(), 0x0A, "white"), (s => s.SetRedScreen(), 0x1A, "red"),
                (s => s.SetGreenScreen(), 0x2A, "green"), (s => s.SetBlueScreen(), 0x3A, "blue"),
                (s => s.SetBypassScreen(), 0xFF, "bypass"),
            };
            using (var sbox = new SBoxDevice(SBoxIp))
            {
                Assert.True(sbox.connectSbox());
                Assert.True(sbox.Connected);
                foreach (var screen in screens)
                {
                    int mark = wall.Mark;
                    screen.set(sbox);
                    // Exactly one frame must reach the S-Box address for each screen command.
                    var f = wall.Frames(mark, SBoxIp, 1)[0];
                    AssertFrame(f, 0xFE, 0x01, 0x51, screen.code);
                    Assert.Equal("test screen " + screen.name, f.Meaning);
                    if (screen.code == 0x0A) Assert.Equal(0x5C, f.Bytes[6]);   // 0xFE+0x01+0x02+0x51+0x0A = 0x15C
                }
            }
        }

        // Spot data with coefficients above 1 and below 0, which the frames carry clamped to 0-16383.
        static CSpotData Spot() => new CSpotData
        {
            PrimaryColorCCMatrix = new double[,] { { 0.9, 1.2, 0.25 }, { -0.1, 0.5, 0.0 }, { 0.02, 0.3, 1.5 } },
            WBCCMatrix = new double[,] { { 0.8, 0.1, -0.2 }, { 0.05, 0.95, 0 }, { 0, 1.01, 0.7 } },
            CCMatrix = new double[,] { { 1.0, 0.0, 0.1 }, { 0.2, 1.3, -0.3 }, { 0.0, 0.4, 0.6 } },
        };

        // Rows sent for red, green, blue frames: a primary colour sends its column of
        // PrimaryColorCCMatrix, white the whole WBCCMatrix, any other colour the whole CCMatrix.
        static readonly Dictionary<COLOR, int[][]> ExpectedRows = new Dictionary<COLOR, int[][]>
        {
            [COLOR.RED] = new[] { new[] { 14745, 0, 0 }, new[] { 0, 0, 0 }, new[] { 328, 0, 0 } },
            [COLOR.GREEN] = new[] { new[] { 0, 16383, 0 }, new[] { 0, 8192, 0 }, new[] { 0, 4915, 0 } },
            [COLOR.BLUE] = new[] { new[] { 0, 0, 4096 }, new[] { 0, 0, 0 }, new[] { 0, 0, 16383 } },
            [COLOR.WHITE] = new[] { new[] { 13106, 1638, 0 }, new[] { 819, 15564, 0 }, new[] { 0, 16383, 11468 } },
            [COLOR.NONE] = new[] { new[] { 16383, 0, 1638 }, new[] { 3277, 16383, 0 }, new[] { 0, 6553, 9830 } },
        };

        static MasterCabinet OpenCabinet()
        {
            // Two cabinets side by side, each two modules wide and one high.
            var cabinet = new MasterCabinet(1, CabinetIp);
            var layout = cabinet.cabinetLayout;
            layout.Row = 1; layout.Col = 2;
            layout.genCabinetSpace();
            // Cabinet ids 1 and 2 sit in columns 0 and 1.
            for (int id = 1; id <= 2; id++)
                layout.setCabinet(0, id - 1, new Cabinet(id) { cWidth = 2, mWidth = 1, cHeight = 1, mHeight = 1 });
            // The connect must succeed; callers dispose the cabinet through using.
            Assert.True(cabinet.connect());
            return cabinet;
        }

        [Theory]
        [InlineData(COLOR.RED)]
        [InlineData(COLOR.GREEN)]
        [InlineData(COLOR.BLUE)]
        [InlineData(COLOR.WHITE)]
        [InlineData(COLOR.NONE)]
        public void SendModuleCCSendsClampedRowsForEachColour(COLOR color)
        {
            using (var cabinet = OpenCabinet())
            {
                int mark = wall.Mark;
                cabinet.SendModuleCC(2, 1, Spot(), color);
                var frames = wall.Frames(mark, CabinetIp, 3);
                for (int r = 0; r < 3; r++)
                    AssertCCFrame(frames[r], 2, 1, r, ExpectedRows[color][r]);
            }
        }

        [Fact]
        public void CabinetZeroModuleZeroSendsEveryModuleButTheReference()
        {
            using (var cabinet = OpenCabinet())
            {
                // Cabinet 1 module 2 is made the reference, so the all-cabinets call must skip it.
                cabinet.ReferenceCabinetID = 1;
                cabinet.ReferenceModuleNo = 2;
                int mark = wall.Mark;
                cabinet.SendModuleCC(0, 0, Spot(), COLOR.WHITE);
                var frames = wall.Frames(mark, CabinetIp, 9);
                // The expected order is cabinet 1 module 1, then cabinet 2 modules 1 and 2, three
                // frames each; frame i belongs to module i / 3 and row i % 3.
                var modules = new[] { (1, 1), (2, 1), (2, 2) };
                for (int i = 0; i < 9; i++)
                    AssertCCFrame(frames[i], modules[i / 3].Item1, modules[i / 3].Item2, i % 3, ExpectedRows[COLOR.WHITE][i % 3]);

                // Named explicitly, the reference module is sent.
                mark = wall.Mark;
                cabinet.SendModuleCC(1, 2, Spot(), COLOR.BLUE);
                frames = wall.Frames(mark, CabinetIp, 3);
                for (int r = 0; r < 3; r++)
                    AssertCCFrame(frames[r], 1, 2, r, ExpectedRows[COLOR.BLUE][r]);
            }
        }

        [Fact]
        public void SBoxReaderEndsWhenTheDeviceClosesTheConnection()
        {
            // An S-Box of its own that accepts the connection and closes it at once.
            var listener = new TcpListener(IPAddress.Parse("127.0.0.24"), 1515);
            listener.Start();
            try
            {
                using (var sbox = new SBoxDevice("127.0.0.24"))
                {
                    Assert.True(sbox.connectSbox());
                    // The accepted socket is closed at once, which the device's reader thread must
                    // see as the end of the connection.
                    listener.AcceptSocket().Close();
                    // The reader thread is read from a non-public field; it must end within 5 s.
                    var reader = (Thread)typeof(SBoxDevice).GetField("sboxSocketThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sbox);
                    Assert.True(reader.Join(5000), "the reader still runs after the S-Box closed the connection");
                }
            }
            finally { listener.Stop(); }
        }

        static T WithProbe<T>(string address, Func<T> action)
        {
            // The previous value is put back in finally, so a failing action does not leave the
            // probe address changed.
            string old = Environment.GetEnvironmentVariable("CA410_PROBE");
            Environment.SetEnvironmentVariable("CA410_PROBE", address);
            try { return action(); }
            finally { Environment.SetEnvironmentVariable("CA410_PROBE", old); }
        }

        static void AssertMeasured(double[] xyz, MeasureResult r, double[] data)
        {
            double sum = xyz.Sum();
            // Expected values are X, Y, Z, luminance equal to Y, and x and y as X or Y over the
            // sum.
            var expected = new[] { xyz[0], xyz[1], xyz[2], xyz[1], xyz[0] / sum, xyz[1] / sum };
            var actual = new[] { r.X, r.Y, r.Z, r.lv, r.x, r.y };
            for (int i = 0; i < expected.Length; i++)
                Assert.True(Math.Abs(actual[i] - expected[i]) <= 1e-5 * Math.Abs(expected[i]) + 1e-6, $"value {i}: {actual[i]} vs {expected[i]}");
            // The array passed to DoMeasurement must receive exactly X, Y, Z, cct and duv.
            Assert.Equal(new[] { r.X, r.Y, r.Z, r.cct, r.duv }, data);
        }

        [Fact]
        public void CA410MeasuresWhatTheWallEmitsForScreenAndCC()
        {
            using (var sbox = new SBoxDevice(SBoxIp))
            using (var cabinet = OpenCabinet())
            {
                Assert.True(sbox.connectSbox());
                var ca = new CA410();
                // The connect runs on the UI thread, with the probe variable set only for that
                // call.
                Assert.True(WithProbe(LedWallProcess.Probe, () => Ui.Run(() => ca.connect())));
                Assert.True(ca.Connected);
                try
                {
                    int mark = wall.Mark;
                    // The module's matrix is reset and white shown, and both frames are awaited
                    // before measuring, so the reading reflects them.
                    cabinet.ResetModuleCC(1, 1, 16383);
                    sbox.SetWhiteScreen();
                    wall.Frames(mark, CabinetIp, 3);
                    wall.Frames(mark, SBoxIp, 1);
                    var data = new double[5];
                    MeasureResult white = ca.DoMeasurement(data);
                    AssertMeasured(wall.Measure(), white, data);
                    // T and duv from xy: McCamy's estimate of T agrees within 2 %; the panel's
                    // native white lies above the locus.
                    double n = (white.x - 0.3320) / (0.1858 - white.y);
                    // For the 0.3127, 0.3290 white point, n = 0.1348 and the cubic gives about
                    // 6505 K.
                    double mcCamy = 449 * n * n * n + 3525 * n * n + 6823.3 * n + 5520.33;
                    Assert.InRange(white.cct, mcCamy * 0.98, mcCamy * 1.02);
                    Assert.InRange(white.duv, 0.001, 0.05);

                    mark = wall.Mark;
                    sbox.SetRedScreen();
                    wall.Frames(mark, SBoxIp, 1);
                    MeasureResult red = ca.DoMeasurement(data);
                    AssertMeasured(wall.Measure(), red, data);
                    Assert.True(red.Y < white.Y && red.x > 0.6, $"red: x {red.x} Y {red.Y}");

                    // Red row of the CC at 8192/16383: the red screen gives half the light.
                    mark = wall.Mark;
                    // This overload takes one matrix value for the red row; the measured X must
                    // scale by 8192/16383 while x stays the same.
                    cabinet.SendModuleCC(1, 1, 8192, COLOR.RED);
                    wall.Frames(mark, CabinetIp, 3);
                    var half = new MeasureResult();
                    Assert.True(ca.measure(half));
                    Assert.Equal(8192.0 / 16383, half.X / red.X, 4);
                    Assert.Equal(red.x, half.x, 4);
                    // No measure failure may have been reported during the whole sequence.
                    Assert.Empty(Ui.TakeMessages().Where(m => m.StartsWith("Measure failed")));
                }
                finally
                {
                    cabinet.ResetModuleCC(1, 1, 16383);
                    sbox.SetBypassScreen();
                    ca.disconnect();
                }
                Assert.False(ca.Connected);
            }
        }

        [Fact]
        public void CA410ConnectFailsWithNoWall()
        {
            // Clears earlier messages so the failure message found below belongs to this connect.
            Ui.TakeMessages();
            var ca = new CA410();
            // Nothing listens there.
            Assert.False(WithProbe("127.0.0.23:5423", () => Ui.Run(() => ca.connect())));
            Assert.False(ca.Connected);
            Assert.Contains("CA-410 Connection is failed.", Ui.TakeMessages());
        }
    }
}
