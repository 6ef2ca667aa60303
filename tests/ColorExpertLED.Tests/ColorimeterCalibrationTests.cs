using ColorExpertLED.Controls;
using ColorExpertLED.Quavilor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ColorExpertLED.Tests
{
    /// <summary>
    /// The LED wall stand-in (own loopback addresses and probe port) and a main form whose
    /// colorimeter page holds two S-Boxes: one on the wall, one whose master cabinet nobody serves.
    /// Each has group 1 with cabinet 1 of two modules.
    /// </summary>
    public class ColorimeterWall : IDisposable
    {
        public const string SBoxIP = "127.0.0.31", CabinetIP = "127.0.0.32";
        public const string LostSBoxIP = "127.0.0.34", LostCabinetIP = "127.0.0.33";
        const string Probe = "127.0.0.1:54310";
        readonly Process wall;
        readonly List<string> lines = new List<string>();
        public readonly MainForm Form;

        public ColorimeterWall()
        {
            Environment.SetEnvironmentVariable("CA410_PROBE", Probe);
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ColorimeterWall).Assembly.CodeBase).LocalPath), "LedWall.exe");
            // Under Mono the exe is run through the mono launcher with its path quoted as the
            // first argument; otherwise it is started directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            string args = "--probe " + Probe + " " + SBoxIP + " " + CabinetIP;
            wall = new Process();
            wall.StartInfo = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            wall.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            wall.Start();
            wall.BeginOutputReadLine();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (LinesFrom(0).All(l => !l.StartsWith("LedWall ready")) && !wall.HasExited && DateTime.Now < end)
                Thread.Sleep(100);
            Assert.True(LinesFrom(0).Any(l => l.StartsWith("LedWall ready")), "the LED wall stand-in did not start");

            // The form is built, shown and wired on the UI thread through Ui.Run, which hands the
            // form back to the test thread.
            Form = Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                AddLayout(form, SBoxIP, CabinetIP);
                AddLayout(form, LostSBoxIP, LostCabinetIP);
                // The first S-Box is made current and the colorimeter page shown instead of the
                // DSLR page before any test touches its controls.
                form.currentSboxIP = SBoxIP;
                form.dslrPage.Visible = false;
                form.colorimeterPage.Visible = true;
                Application.DoEvents();
                return form;
            });
        }

        /// <summary>
        /// Registers an S-Box with master cabinet 1 whose layout is a 1×1 grid holding cabinet 1;
        /// 160 wide with 80-wide modules gives two modules side by side, which is why tests can
        /// choose module 1.
        /// </summary>
        static void AddLayout(MainForm form, string sboxIP, string cabinetIP)
        {
            form.addSBox(sboxIP);
            form.SBoxs[sboxIP].addMasterCabinet(1, cabinetIP);
            CabinetLayout layout = form.SBoxs[sboxIP].MasterCabinets[1].cabinetLayout;
            layout.Row = 1;
            layout.Col = 1;
            // The grid must be generated from Row and Col before setCabinet can place a cabinet at
            // (0, 0).
            layout.genCabinetSpace();
            layout.setCabinet(0, 0, new Cabinet(1) { cWidth = 160, cHeight = 90, mWidth = 80, mHeight = 90 });
        }

        /// <summary>
        /// Tests take this count before a run and pass it to LinesFrom or LastMatrixSent as a mark.
        /// </summary>
        public int LineCount { get { lock (lines) return lines.Count; } }

        public List<string> LinesFrom(int from)
        {
            // Returns a copy taken under the lock, so callers can enumerate it while the reader
            // thread keeps adding lines.
            lock (lines) return lines.Skip(from).ToList();
        }

        /// <summary>
        /// The last CC rows the master cabinet received since line from, as the nine values of
        /// the result file, once the run has closed its connection.
        /// </summary>
        public int[] LastMatrixSent(int from)
        {
            // Waits up to 10 s for the cabinet's disconnect line but reads the lines whether it
            // came or not.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!LinesFrom(from).Contains(CabinetIP + ": disconnected") && DateTime.Now < end)
                Thread.Sleep(100);
            // Matches only the master cabinet's CC row lines; colour picks the matrix row and the
            // three numbers fill it.
            Regex frame = new Regex("^" + Regex.Escape(CabinetIP) + @": .* CC row (red|green|blue) = (\d+) (\d+) (\d+)");
            // Every slot starts at -1, so a row never sent shows up as -1 values instead of zeros.
            int[] matrix = Enumerable.Repeat(-1, 9).ToArray();
            // Lines are taken in order and later rows overwrite earlier ones, so the result holds
            // the last row of each colour; for example a line ending "CC row green = 100 200 300"
            // fills slots 3, 4 and 5.
            foreach (Match m in LinesFrom(from).Select(l => frame.Match(l)).Where(m => m.Success))
            {
                int row = Array.IndexOf(new[] { "red", "green", "blue" }, m.Groups[1].Value);
                for (int k = 0; k < 3; k++)
                    matrix[row * 3 + k] = int.Parse(m.Groups[2 + k].Value);
            }
            return matrix;
        }

        /// <summary>
        /// The XYZ the wall shows on a test screen set through the S-Box, read through the probe
        /// as the CA-410 reads it.
        /// </summary>
        public double[] Shown(string screen, Action<SBoxDevice> set)
        {
            // Mark taken before the screen command, so the wait below only sees this command's
            // echo.
            int from = LineCount;
            SBoxDevice sbox = Form.SBoxs[SBoxIP];
            Assert.True(sbox.connectSbox());
            set(sbox);
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!LinesFrom(from).Any(l => l.Contains(": test screen " + screen)) && DateTime.Now < end)
                Thread.Sleep(100);
            sbox.disconnectSBox();
            string[] ep = Probe.Split(':');
            // One MEASURE request on a fresh connection; the reply is one line of space-separated
            // numbers parsed with the invariant culture.
            using (TcpClient probe = new TcpClient(ep[0], int.Parse(ep[1])))
            using (StreamReader reader = new StreamReader(probe.GetStream()))
            using (StreamWriter writer = new StreamWriter(probe.GetStream()) { AutoFlush = true })
            {
                writer.WriteLine("MEASURE");
                return reader.ReadLine().Split(' ').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            }
        }

        public void Dispose()
        {
            Ui.Run(() => Form.Close());
            if (!wall.HasExited)
                wall.Kill();
            wall.WaitForExit(5000);
        }
    }

    public class ColorimeterCalibrationTests : IClassFixture<ColorimeterWall>
    {
        readonly ColorimeterWall wall;
        /// <summary>
        /// Grows with every WaitForMessage call of one test, so a message taken by an earlier wait
        /// still matches a later one.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// Computed once from the setting as it stood when the class was first used, so later
        /// changes to COLORI_PATH do not move it.
        /// </summary>
        static readonly string ResultFile = Path.Combine(Properties.Settings.Default.COLORI_PATH, "Group1_ModuleCorrectionCC.txt");

        public ColorimeterCalibrationTests(ColorimeterWall wall)
        {
            this.wall = wall;
            // xUnit builds a new instance for each test, so every test starts with no result file
            // from the one before.
            File.Delete(ResultFile);
        }

        T Find<T>(string name) where T : Control
        {
            // Searches the page's whole control tree; Single throws unless exactly one control has
            // the name.
            return (T)wall.Form.colorimeterPage.Controls.Find(name, true).Single();
        }

        static void Click(Control button)
        {
            // Invokes the protected OnClick through reflection so the button's Click handlers run
            // as for a user click, without the mouse.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Connects the CA-410 and chooses S-Box, group 1, cabinet 1, the module and the mode, as
        /// a user does on the page.
        /// </summary>
        void Choose(string sboxIP, int module, string mode)
        {
            Ui.Run(() =>
            {
                // The connect button must succeed first, since the device label is asserted right
                // after it.
                Click(Find<CustomButton>("connectButton"));
                Assert.Equal("CA-410", Find<Label>("deviceNameLabel").Text);
                Find<ComboBox>("controlBoxList").SelectedItem = sboxIP;
                Find<ComboBox>("groupComboBox").SelectedItem = 1;
                Find<ComboBox>("cabinetComboBox").SelectedItem = 1;
                Find<ComboBox>("moduleComboBox").SelectedItem = module;
                Find<ComboBox>("modeComboBox").SelectedItem = mode;
                // A single iteration keeps each run short; the tests later check that this value
                // is still set after the run.
                Find<CustomTextBox>("maxIterationTextBox").Text = "1";
                Find<CustomTextBox>("whtXTextBox").Text = "0.3127";
            });
            // Discards the messages produced while choosing, so WaitForMessage later sees only the
            // run's own.
            Ui.TakeMessages();
        }

        void Start()
        {
            // Queued with Ui.Begin, not awaited; the tests then poll for the popup and messages
            // while the run goes on.
            Ui.Begin(() => Click(Find<CustomButton>("startButton")));
        }

        static ColorCalibrationProgressPopup WaitForPopup()
        {
            ColorCalibrationProgressPopup popup = null;
            // The lambda stores the popup it finds, and it counts only once it is visible;
            // Ui.WaitFor's result must be true or the test fails.
            Assert.True(Ui.WaitFor(() => (popup = Application.OpenForms.OfType<ColorCalibrationProgressPopup>().FirstOrDefault()) != null && popup.Visible));
            return popup;
        }

        T PageField<T>(string name)
        {
            // Reads a non-public instance field of the page by name through reflection.
            return (T)typeof(ColorimeterPage).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wall.Form.colorimeterPage);
        }

        string WaitForMessage(string part, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            // A do-while, so the messages are checked at least once even when the timeout has
            // already passed.
            do
            {
                messages.AddRange(Ui.TakeMessages());
                string found = messages.FirstOrDefault(m => m.Contains(part));
                if (found != null)
                    return found;
                Thread.Sleep(200);
            } while (DateTime.Now < end);
            return null;
        }

        [Theory]
        [InlineData("RGB Luminance", 1)]
        [InlineData("White Balance", 0)]
        [InlineData("Gamut Mapping", 1)]
        public void EachModeWritesTheMatrixItSentToTheWall(string mode, int module)
        {
            // White Balance is run with module 0 and the other modes with module 1, which changes
            // the result file's shape below.
            Choose(ColorimeterWall.SBoxIP, module, mode);
            // Mark taken after Choose and before start, so LastMatrixSent sees only the frames of
            // this run.
            int from = wall.LineCount;
            Start();
            ColorCalibrationProgressPopup popup = WaitForPopup();

            // Runs may take up to three minutes; the completion message must also name the full
            // path of the result file.
            string message = WaitForMessage("completed", 180000);
            Assert.NotNull(message);
            Assert.Contains(Path.GetFullPath(ResultFile), message);

            string row = string.Join(", ", wall.LastMatrixSent(from));
            // A run that sent the all-16383-diagonal matrix would pass the file check trivially,
            // so that matrix is rejected.
            Assert.NotEqual("16383, 0, 0, 0, 16383, 0, 0, 0, 16383", row);
            // For module 0 the file carries the row twice and no ModuleNo line; for a named module
            // it carries ModuleNo and the row once.
            string[] expected = module == 0
                ? new[] { "<ModuleRGB>", "CabinetId=1", row, row, "</ModuleRGB>" }
                : new[] { "<ModuleRGB>", "CabinetId=1", "ModuleNo=" + module, row, "</ModuleRGB>" };
            Assert.Equal(expected, File.ReadAllLines(ResultFile));
            Assert.Contains(wall.LinesFrom(from), l => l.Contains(": test screen white"));

            // The first subitem of each list row is skipped, so the remaining nine cells must read
            // exactly like the row sent to the wall.
            string[] shown = Ui.Run(() => Find<ListView>("ccMatrixListView").Items.Cast<ListViewItem>()
                .SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text)).ToArray());
            Assert.Equal(row, string.Join(", ", shown));
            if (mode != "RGB Luminance")
            {
                // White passes after its first correction: the run keeps the iteration count
                // entered, for gamut mapping and every later module, and the bar ends full.
                Assert.Equal(1, PageField<ColorimeterPage.InputParameters>("parameters").MaxIteration);
                ProgressBar bar = popup.Controls.OfType<ProgressBar>().Single();
                Assert.Equal(bar.Maximum, Ui.Run(() => bar.Value));
            }
            if (mode == "White Balance")
            {
                // The balanced wall now shows the D65 target white at 380 cd/m².
                double[] white = Ui.Run(() => Find<ListView>("measureListView").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>()
                    .Skip(1).Select(s => double.Parse(s.Text, System.Globalization.CultureInfo.InvariantCulture)).ToArray());
                // These ranges are ±0.0005 around the 0.3127, 0.3290 white target and ±1 around
                // 380.
                Assert.InRange(white[0], 0.3122, 0.3132);
                Assert.InRange(white[1], 0.3285, 0.3295);
                Assert.InRange(white[2], 379.0, 381.0);
            }
            if (mode == "Gamut Mapping")
            {
                // The wall now shows the target white (within the page's white thresholds) and
                // each target primary (the page's default targets).
                CalibrationAlgo judge = new CalibrationAlgo { White_DeltaE_TH = 1.0, White_Deltauv_TH = 0.002, White_LvRatio_TH = 0.02, White_Lv_TH = 5 };
                // The wall's white XYZ, read through the probe, goes into the judge's spot data
                // before CheckThreshold evaluates it.
                Array.Copy(wall.Shown("white", b => b.SetWhiteScreen()), judge.spotData.W_XYZ, 3);
                judge.CheckThreshold(ref judge.spotData, new[] { 0.3127, 0.3290, 380 }, 3);
                Assert.True(judge.spotData.Done_W_Correction, string.Join(", ", judge.spotData.W_XYZ));
                AssertChromaticity(0.640, 0.330, wall.Shown("red", b => b.SetRedScreen()));
                AssertChromaticity(0.300, 0.600, wall.Shown("green", b => b.SetGreenScreen()));
                AssertChromaticity(0.150, 0.060, wall.Shown("blue", b => b.SetBlueScreen()));
            }
        }

        static void AssertChromaticity(double x, double y, double[] xyz)
        {
            // Chromaticity is X or Y over X+Y+Z; for example XYZ (0.64, 0.33, 0.03) sums to 1 and
            // gives x 0.64, y 0.33, each allowed ±0.005.
            double sum = xyz[0] + xyz[1] + xyz[2];
            Assert.InRange(xyz[0] / sum, x - 0.005, x + 0.005);
            Assert.InRange(xyz[1] / sum, y - 0.005, y + 0.005);
        }

        [Fact]
        public void StopGivesStop()
        {
            Choose(ColorimeterWall.SBoxIP, 1, "White Balance");
            Start();
            ColorCalibrationProgressPopup popup = WaitForPopup();
            // The popup's only ImageTextButton is clicked on the UI thread.
            Ui.Run(() => Click(popup.Controls.OfType<ImageTextButton>().Single()));
            Assert.True(Ui.WaitFor(() => popup.PopupResult != null, 30000));
            Assert.Equal("STOP", popup.PopupResult);
            // After a stop, a completion message must not appear within one more second and no
            // result file may exist.
            Assert.Null(WaitForMessage("completed", 1000));
            Assert.False(File.Exists(ResultFile));
        }

        [Fact]
        public void ColorimeterLostDuringTheRunGivesStopWithoutResultFile()
        {
            Choose(ColorimeterWall.SBoxIP, 1, "White Balance");
            Start();
            ColorCalibrationProgressPopup popup = WaitForPopup();
            // The probe's link drops before the first pattern is measured.
            PageField<ColorimeterDevice>("colorimeter").disconnect();
            // Up to two minutes are allowed for the run to notice and end with STOP, and the
            // failure message must then be among the messages.
            Assert.True(Ui.WaitFor(() => popup.PopupResult != null, 120000));
            Assert.Equal("STOP", popup.PopupResult);
            Assert.NotNull(WaitForMessage("Measure failed", 1000));
            Assert.Null(WaitForMessage("completed", 1000));
            Assert.False(File.Exists(ResultFile));
        }

        [Fact]
        public void ResultFileThatCannotBeWrittenGivesStopNotComplete()
        {
            Choose(ColorimeterWall.SBoxIP, 1, "White Balance");
            string folder = Properties.Settings.Default.COLORI_PATH;
            // A file stands where the result folder is to be made.
            string blocker = Path.GetTempFileName();
            Properties.Settings.Default.COLORI_PATH = Path.Combine(blocker, "Colorimeter");
            try
            {
                Start();
                ColorCalibrationProgressPopup popup = WaitForPopup();
                // The whole run still happens, so it is given three minutes; it must end with STOP
                // and a message naming the blocking file.
                Assert.True(Ui.WaitFor(() => popup.PopupResult != null, 180000));
                Assert.Equal("STOP", popup.PopupResult);
                Assert.NotNull(WaitForMessage(blocker, 5000));
                Assert.Null(WaitForMessage("completed", 1000));
            }
            finally
            {
                // The setting is restored and the file removed even when an assertion fails, so
                // later tests write to the real folder.
                Properties.Settings.Default.COLORI_PATH = folder;
                File.Delete(blocker);
            }
        }

        [Fact]
        public void UnreachableMasterCabinetEndsWithoutResultFile()
        {
            // The lost S-Box's master cabinet has no listener, so the run should fail at its first
            // cabinet connect.
            Choose(ColorimeterWall.LostSBoxIP, 1, "RGB Luminance");
            Start();
            Assert.NotNull(WaitForMessage("Master Cabinet Connect failed", 20000));
            // The popup must be gone afterwards, not merely show a result.
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<ColorCalibrationProgressPopup>().Any()));
            Assert.Null(WaitForMessage("completed", 1000));
            Assert.False(File.Exists(ResultFile));
        }

        [Fact]
        public void StartNeedsNumbersInTheFields()
        {
            Choose(ColorimeterWall.SBoxIP, 1, "White Balance");
            // A letter in the white x field must stop the run before any popup opens.
            Ui.Run(() => Find<CustomTextBox>("whtXTextBox").Text = "x");
            Start();
            Assert.NotNull(WaitForMessage("Enter a number", 10000));
            Assert.False(Ui.Run(() => Application.OpenForms.OfType<ColorCalibrationProgressPopup>().Any()));
        }
    }
}
