/*
 * Runs DSLR calibration passes on the main window over a 16x8 wall of two 8x8 cabinets, and checks
 * the upload files that CalDataArrage writes. Bench builds the window, points DSLR_PATH at a fresh
 * temporary folder, connects the first camera in the page's list and types in the pattern
 * settings. Each test then creates a Bench, calls Start to click a pass button, and calls Finish
 * to wait for the progress popup's result. Disposing the Bench closes the windows, restores
 * DSLR_PATH and deletes the folder. The OpenCvFact tests are skipped when the process is not x64.
 */
using EOSDigital.API;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace ColorExpertLED.Tests
{
    /// <summary>
    /// DSLR passes on a 16x8 LED wall (two 8x8 cabinets of 2x2 modules in group 1) photographed by
    /// the camera stand-in, and the upload files of CalDataArrage.
    /// </summary>
    public class DslrCalibrationTests
    {
        /// <summary>The pass measures photos with OpenCvSharp, whose native library is linux-x64 only.</summary>
        public sealed class OpenCvFactAttribute : FactAttribute
        {
            public OpenCvFactAttribute()
            {
                // Only the process architecture is checked, and xUnit reports the test as skipped
                // whenever Skip is set.
                if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
                    Skip = "OpenCvSharp's native runtime is served for linux-x64 only";
            }
        }

        /// <summary>
        /// Two cabinets, each 8 pixels wide, side by side give 16 columns, and one cabinet height
        /// gives 8 rows.
        /// </summary>
        const int W = 16, H = 8;

        static SBoxDevice TinyLayout()
        {
            // The main window looks this S-Box up by the same address under which Bench stores it.
            SBoxDevice sbox = new SBoxDevice("127.0.0.1");
            sbox.addMasterCabinet(1, "127.0.0.2");
            CabinetLayout layout = sbox.MasterCabinets[1].cabinetLayout;
            layout.Row = 1;
            layout.Col = 2;
            // Row and Col are set before genCabinetSpace is called, and setCabinet then fills the
            // cells (0,0) and (0,1).
            layout.genCabinetSpace();
            for (int i = 0; i < 2; i++)
                layout.setCabinet(0, i, new Cabinet(i + 1) { cx = i * 8, cy = 0, cWidth = 8, cHeight = 8, mWidth = 4, mHeight = 4 });
            return sbox;
        }

        static string NewDir()
        {
            // A GUID in "N" format is 32 hex digits without hyphens, so each call gets its own
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "dslr_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The main window with the tiny layout imported and the stand-in camera connected through
        /// the page's prompt, the pattern settings typed in, and DSLR_PATH in a fresh folder.
        /// </summary>
        sealed class Bench : IDisposable
        {
            public MainForm form;
            public DslrPage page;
            public Camera camera;
            public string dslrPath = NewDir();
            public List<string> messages = new List<string>();
            readonly string oldPath = Properties.Settings.Default.DSLR_PATH;

            public Bench(int interval, int agingTime = 0)
            {
                Properties.Settings.Default.DSLR_PATH = dslrPath;
                Ui.Run(() =>
                {
                    // Each main window opens the trace log; one left open by an earlier test is closed.
                    Logger.close();
                    form = new MainForm();
                    form.SBoxs.Add("127.0.0.1", TinyLayout());
                    form.currentSboxIP = "127.0.0.1";
                    form.Show();
                    Application.DoEvents();
                    page = form.dslrPage;
                    Ui.Click(Ui.Find<Control>(page, "connectButton"));
                    // The camera the connect click found is kept so a test can switch it off in
                    // the middle of a pass.
                    camera = page.canonAPI.GetCameraList()[0];
                    string[] fields = { "pixelIntervalColTextbox", "pixelIntervalRowTextbox", "PatternWindowWidthTextBox",
                        "PatternWindowHeightTextBox", "colorLevelTextbox", "agingTimeTextBox" };
                    // The values line up with the field names by index: the interval goes to both
                    // the column and row interval, W and H to the pattern window, 200 to the
                    // colour level, and agingTime last.
                    int[] values = { interval, interval, W, H, 200, agingTime };
                    for (int i = 0; i < fields.Length; i++)
                        Ui.Find<Control>(page, fields[i]).Text = values[i].ToString();
                    // Red mode is why the gain test reads only the red channel and expects green
                    // plus blue to be zero.
                    Ui.Find<ComboBox>(page, "calibrationModeComboBox").SelectedItem = "Red";
                });
                Assert.NotNull(page.Camera);
                // Messages from setup are dropped, so later checks see only what the pass reports.
                Ui.TakeMessages();
            }

            /// <summary>Clicks the page's button and returns the progress popup it opens.</summary>
            public DSLRCalibrationProgressPopup Start(string button = "firstCalibrationButton")
            {
                Ui.Begin(() => Ui.Click(Ui.Find<Control>(page, button)));
                // The popup is found by polling Application.OpenForms for the first visible
                // DSLRCalibrationProgressPopup.
                Func<DSLRCalibrationProgressPopup> shown = () => Application.OpenForms.OfType<DSLRCalibrationProgressPopup>().FirstOrDefault(p => p.Visible);
                Assert.True(Ui.WaitFor(() => shown() != null));
                return Ui.Run(shown);
            }

            public string Finish(DSLRCalibrationProgressPopup popup)
            {
                // Both conditions are needed: a result must be set and the popup must be hidden.
                // The wait is allowed 60000 ms because a full pass takes photos and measures them.
                Assert.True(Ui.WaitFor(() => popup.PopupResult != null && !popup.Visible, 60000));
                return popup.PopupResult;
            }

            /// <summary>Waits for a message box with the text, keeping every message seen.</summary>
            public bool WaitMessage(Func<string, bool> match)
            {
                // Ui.TakeMessages drains the queue on each poll, so messages are collected into
                // the list. A match from an earlier poll still counts, and the full list can be
                // compared afterwards.
                return Ui.WaitFor(() => { messages.AddRange(Ui.TakeMessages()); return messages.Any(match); });
            }

            public void Dispose()
            {
                Ui.Run(() =>
                {
                    // The pattern window is disposed on its own before the main window is closed.
                    page.patternForm.Dispose();
                    form.Close();
                });
                Properties.Settings.Default.DSLR_PATH = oldPath;
                Directory.Delete(dslrPath, true);
            }
        }

        /// <summary>The grey level of the panel's gain image at an LED pixel.</summary>
        static int Level(int x, int y)
        {
            // (x*7 + y*3) % 16 lies in 0..15, so the level runs from 153 (255*0.6) up to 255. For
            // example, at (1,0): 0.6 + 0.4*7/15 = 0.7867, times 255 is 200.6, which rounds to 201.
            return (int)Math.Round(255 * (0.6 + 0.4 * ((x * 7 + y * 3) % 16) / 15));
        }

        [OpenCvFact]
        public void PassesCompensateTheGainOfEachBlockAndShowTheResults()
        {
            using (Bench bench = new Bench(2))
            {
                string gainPath = Path.Combine(bench.dslrPath, "gain.bmp");
                using (Bitmap gain = new Bitmap(W, H))
                {
                    for (int y = 0; y < H; y++)
                        for (int x = 0; x < W; x++)
                            gain.SetPixel(x, y, Color.FromArgb(Level(x, y), Level(x, y), Level(x, y)));
                    gain.Save(gainPath, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                // The gain image path goes through the environment and is cleared in finally so it
                // does not reach later tests.
                Environment.SetEnvironmentVariable("EOS_GAIN_IMAGE", gainPath);
                try
                {
                    Assert.Equal("COMPLETE", bench.Finish(bench.Start()));
                    Assert.True(bench.WaitMessage(m => m == "1st calibration is completed."));
                    Assert.Equal(new[] { "1st calibration is completed." }, bench.messages);

                    string pass = Path.Combine(bench.dslrPath, "before_aging");
                    // An interval of 2 gives two start rows times two start columns, so four
                    // photos.
                    foreach (string photo in new[] { "R0_C0.bmp", "R0_C1.bmp", "R1_C0.bmp", "R1_C1.bmp" })
                        Assert.True(File.Exists(Path.Combine(pass, photo)), photo);
                    // Only the gain image stays at the top of DSLR_PATH; the pass writes
                    // everything under before_aging.
                    Assert.Equal(new[] { "gain.bmp" }, Directory.GetFiles(bench.dslrPath).Select(Path.GetFileName));

                    // The dimmest pixel is 153, at (0,0), where (x*7 + y*3) % 16 is 0.
                    float lowest = Enumerable.Range(0, W * H).Min(i => Level(i % W, i / W));
                    string[] lines = File.ReadAllLines(Path.Combine(pass, "compensation.txt"));
                    Assert.Equal("compensation 16 8", lines[0]);
                    // A header line plus one line per pixel: 16 * 8 + 1 = 129.
                    Assert.Equal(W * H + 1, lines.Length);
                    Bitmap shown = Ui.Run(() => new Bitmap(bench.page.patternForm.BackgroundImage));
                    using (Bitmap img = new Bitmap(Path.Combine(pass, "compensation_img.bmp")))
                    {
                        Assert.Equal(new Size(W, H), img.Size);
                        for (int y = 0; y < H; y++)
                            for (int x = 0; x < W; x++)
                            {
                                // Each pixel is scaled down to the dimmest one. At (1,0) the
                                // expected value is 153/201 ≈ 0.761, so the image red is about 200
                                // * 0.761 ≈ 152, give or take 2.
                                float expected = lowest / Level(x, y);
                                string[] rgb = lines[1 + y * W + x].Split(' ');
                                Assert.InRange(float.Parse(rgb[0]), expected - 0.01f, expected + 0.01f);
                                Assert.Equal("1 1", rgb[1] + " " + rgb[2]);
                                Color c = img.GetPixel(x, y);
                                Assert.InRange(c.R, 200 * expected - 2, 200 * expected + 2);
                                Assert.Equal(0, c.G + c.B);
                                // The pattern window shows the compensation image after the pass.
                                Assert.Equal(c.ToArgb(), shown.GetPixel(x, y).ToArgb());
                            }
                    }
                    shown.Dispose();

                    foreach (int id in new[] { 1, 2 })
                    {
                        string dir = Path.Combine(pass, "CH1", "C" + id);
                        // Both cabinets' files carry the same suffix after their cabinet id, and
                        // info.txt holds only that name followed by a newline.
                        string name = "CAL_CH1_C" + id + "_M0000000F";
                        Assert.Equal(name + Environment.NewLine, File.ReadAllText(Path.Combine(dir, "info.txt")));
                        Assert.True(File.Exists(Path.Combine(dir, name + ".txt")));
                    }

                    // The 2nd pass fills after_aging, then the results show both images.
                    Assert.Equal("COMPLETE", bench.Finish(bench.Start("secondCalibrationButton")));
                    Assert.True(File.Exists(Path.Combine(bench.dslrPath, "after_aging", "CH1", "C2", "info.txt")));
                    Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<DSLRCalibrationCompletePopup>().Any(p => p.Visible)));
                    Ui.Run(() =>
                    {
                        DSLRCalibrationCompletePopup results = Application.OpenForms.OfType<DSLRCalibrationCompletePopup>().First();
                        foreach (string name in new[] { "before", "after" })
                        {
                            PictureBox box = Ui.Find<PictureBox>(results, name + "PictureBox");
                            // The box is 320x160, but only the top-left 16x8 pixels of its image
                            // are compared with the saved compensation image.
                            Assert.Equal(new Size(320, 160), box.Size);
                            using (Bitmap image = new Bitmap(box.Image))
                            using (Bitmap file = new Bitmap(Path.Combine(bench.dslrPath, name + "_aging", "compensation_img.bmp")))
                                for (int i = 0; i < W * H; i++)
                                    Assert.Equal(file.GetPixel(i % W, i / W).ToArgb(), image.GetPixel(i % W, i / W).ToArgb());
                        }
                        Ui.Click(Ui.Find<Control>(results, "closeButton"));
                    });
                    // Clicking closeButton must hide the results popup, so the test waits for no
                    // visible one to remain.
                    Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<DSLRCalibrationCompletePopup>().Any(p => p.Visible)));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("EOS_GAIN_IMAGE", null);
                }
            }
        }

        [OpenCvFact]
        public void MergedSpotsStopThePassWithAMessage()
        {
            using (Bench bench = new Bench(1))
            {
                // With an interval of 1 every LED is lit at once, so the 128 spots merge into one.
                // The pass stops before writing any compensation.
                Assert.Equal("STOP", bench.Finish(bench.Start()));
                Assert.True(bench.WaitMessage(m => m.StartsWith("1 spots found in R0_C0.bmp, 128 expected") && m.Contains("cannot be told apart")));
                Assert.False(File.Exists(Path.Combine(bench.dslrPath, "before_aging", "compensation.txt")));
            }
        }

        [OpenCvFact]
        public void FirstCorrectionWorksInTheChosenFolder()
        {
            using (Bench bench = new Bench(2))
            {
                // The option as 1st Correction builds it: no colour level, no pixel size.
                DslrPage.CalibrationOption option = Ui.Run(() => new DslrPage.CalibrationOption
                {
                    ledSize = bench.page.PatternWindowSize, baseDir = Path.Combine(bench.dslrPath, "chosen"),
                    pixelInterval = bench.page.PatternInterval, calibrationMode = bench.page.SelectedCalibrationMode,
                    minRGB = bench.page.MinRGB, agingTime = 0, calibrationType = CalibrationType.FIRST_CORRECTION,
                });
                string result = null;
                // ShowPopup returns the popup's result, and the test polls result for up to 60000
                // ms.
                Ui.Begin(() => result = bench.form.ShowPopup(new DSLRCalibrationProgressPopup(bench.page, option)));
                Assert.True(Ui.WaitFor(() => result != null, 60000));
                Assert.Equal("COMPLETE", result);
                // baseDir replaces DSLR_PATH, so before_aging is created under the chosen folder.
                string pass = Path.Combine(bench.dslrPath, "chosen", "before_aging");
                // A uniform wall needs no compensation: full level red everywhere.
                using (Bitmap img = new Bitmap(Path.Combine(pass, "compensation_img.bmp")))
                    for (int i = 0; i < W * H; i++)
                        Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), img.GetPixel(i % W, i / W).ToArgb());
                Assert.True(File.Exists(Path.Combine(pass, "CH1", "C2", "info.txt")));
            }
        }

        [Fact]
        public void StopDuringAgingGivesStop()
        {
            // An aging time of 1 makes the pass wait before it takes any photo, which gives the
            // stop button a window.
            using (Bench bench = new Bench(2, agingTime: 1))
            {
                DSLRCalibrationProgressPopup popup = bench.Start();
                ProgressBar bar = Ui.Find<ProgressBar>(popup, "progressBar");
                Assert.True(Ui.WaitFor(() => bar.Value >= 1, 5000));
                // For aging time 1 and interval 2, the bar's maximum is fixed at 69.
                Assert.Equal(60 + 4 * 2 + 1, Ui.Run(() => bar.Maximum));
                Ui.Run(() => Ui.Click(Ui.Find<Control>(popup, "stopButton")));
                Assert.Equal("STOP", bench.Finish(popup));
                // Stopping during aging leaves no photo anywhere under DSLR_PATH.
                Assert.Empty(Directory.GetFiles(bench.dslrPath, "*.bmp", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void CameraSwitchedOffGivesStop()
        {
            using (Bench bench = new Bench(2))
            {
                DSLRCalibrationProgressPopup popup = bench.Start();
                // Switching off only after the first photo exists puts the failure in the middle
                // of the pass. The last photo, R1_C1, must then never appear.
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(bench.dslrPath, "before_aging", "R0_C0.bmp"))));
                bench.camera.SwitchOff();
                Assert.Equal("STOP", bench.Finish(popup));
                Assert.True(popup.cameraDisconnect);
                Assert.False(File.Exists(Path.Combine(bench.dslrPath, "before_aging", "R1_C1.bmp")));
            }
        }

        [Fact]
        public void UploadFilesHoldEachModuleInOrder()
        {
            string dir = NewDir();
            try
            {
                // r = (x+1)/16 and g = (y+1)/8 scale to 14 bits exactly, so each line names its pixel.
                string comp = Path.Combine(dir, "compensation.txt");
                List<string> text = new List<string> { "compensation 16 8" };
                for (int y = 0; y < H; y++)
                    for (int x = 0; x < W; x++)
                        text.Add(string.Format("{0} {1} 0.5", (x + 1) / 16f, (y + 1) / 8f));
                File.WriteAllLines(comp, text);
                // Upload files go under dir/CH1/C<id>, one folder per cabinet.
                Assert.True(CalDataArrage.GenUploadFile(comp, TinyLayout(), dir));

                foreach (int id in new[] { 1, 2 })
                {
                    List<string> expected = new List<string>();
                    // Modules are listed row by row inside the cabinet, and each module's pixels
                    // row by row. Cabinet 2 starts 8 columns to the right.
                    for (int my = 0; my < 2; my++)
                        for (int mx = 0; mx < 2; mx++)
                            for (int y = my * 4; y < my * 4 + 4; y++)
                                for (int x = (id - 1) * 8 + mx * 4; x < (id - 1) * 8 + mx * 4 + 4; x++)
                                    expected.Add(string.Format("{0,5},     0,     0,     0,{1,6},     0,     0,     0,{2,6}",
                                        16383 * (x + 1) / 16, 16383 * (y + 1) / 8, 8191));
                    string name = "CAL_CH1_C" + id + "_M0000000F";
                    Assert.Equal(string.Join(Environment.NewLine, expected), File.ReadAllText(Path.Combine(dir, "CH1", "C" + id, name + ".txt")));
                    Assert.Equal(name + Environment.NewLine, File.ReadAllText(Path.Combine(dir, "CH1", "C" + id, "info.txt")));
                }

                // 1921 pixels wide needs the group on the right half (3), which the layout lacks.
                File.WriteAllLines(comp, new[] { "compensation 1921 1" }.Concat(Enumerable.Repeat("1 1 1", 1921)));
                // The same cabinet folders are reused, and this time the call must report failure.
                Assert.False(CalDataArrage.GenUploadFile(comp, TinyLayout(), dir));
            }
            finally
            {
                // The folder is removed even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
