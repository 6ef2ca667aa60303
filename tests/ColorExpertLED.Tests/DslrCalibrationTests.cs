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
                if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
                    Skip = "OpenCvSharp's native runtime is served for linux-x64 only";
            }
        }

        const int W = 16, H = 8;

        static SBoxDevice TinyLayout()
        {
            SBoxDevice sbox = new SBoxDevice("127.0.0.1");
            sbox.addMasterCabinet(1, "127.0.0.2");
            CabinetLayout layout = sbox.MasterCabinets[1].cabinetLayout;
            layout.Row = 1;
            layout.Col = 2;
            layout.genCabinetSpace();
            for (int i = 0; i < 2; i++)
                layout.setCabinet(0, i, new Cabinet(i + 1) { cx = i * 8, cy = 0, cWidth = 8, cHeight = 8, mWidth = 4, mHeight = 4 });
            return sbox;
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dslr_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A page with the connected stand-in camera, the tiny layout and the pattern settings, the
        /// download folder in DSLR_PATH, and a pass option for it.
        /// </summary>
        sealed class Bench : IDisposable
        {
            public DslrPage page;
            public Camera camera;
            public DslrPage.CalibrationOption option;
            public string baseDir = NewDir();
            readonly string oldPath = Properties.Settings.Default.DSLR_PATH;

            public Bench(int interval, string color = "Red", int agingTime = 0)
            {
                Properties.Settings.Default.DSLR_PATH = Path.Combine(baseDir, "download");
                Directory.CreateDirectory(Properties.Settings.Default.DSLR_PATH);
                Ui.Run(() =>
                {
                    page = new DslrPage();
                    IntPtr handle = page.Handle;
                    Ui.Find<Control>(page, "pixelIntervalColTextbox").Text = interval.ToString();
                    Ui.Find<Control>(page, "pixelIntervalRowTextbox").Text = interval.ToString();
                    Ui.Find<Control>(page, "PatternWindowWidthTextBox").Text = W.ToString();
                    Ui.Find<Control>(page, "PatternWindowHeightTextBox").Text = H.ToString();
                    Ui.Find<Control>(page, "colorLevelTextbox").Text = "200";
                    Ui.Find<ComboBox>(page, "calibrationModeComboBox").SelectedItem = color;
                    camera = new CanonAPI().GetCameraList()[0];
                    DslrDevice device = new DslrDevice(camera);
                    Assert.True(device.connect());
                    page.Camera = device;
                    page.SelectedSBox = TinyLayout();
                });
                option = new DslrPage.CalibrationOption
                {
                    ledSize = new Size(W, H),
                    pixelInterval = new System.Drawing.Point(interval, interval),
                    pixcelSize = 1,
                    minRGB = 1,
                    calibrationMode = Ui.Run(() => page.SelectedCalibrationMode),
                    colorLevel = 200,
                    baseDir = baseDir,
                    agingTime = agingTime,
                    calibrationType = CalibrationType.FIRST_CALIBRATION,
                };
                Ui.TakeMessages();
            }

            /// <summary>Shows the popup as the page does, with the page's disconnect hook on it.</summary>
            public DSLRCalibrationProgressPopup Start()
            {
                DSLRCalibrationProgressPopup popup = Ui.Run(() => new DSLRCalibrationProgressPopup(page, option));
                typeof(DslrPage).GetField("progress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(page, popup);
                Ui.Begin(() => popup.ShowDialog());
                Assert.True(Ui.WaitFor(() => popup.Visible));
                return popup;
            }

            public string Finish(DSLRCalibrationProgressPopup popup)
            {
                Assert.True(Ui.WaitFor(() => popup.PopupResult != null && !popup.Visible, 60000));
                return popup.PopupResult;
            }

            public void Dispose()
            {
                Ui.Run(() =>
                {
                    page.patternForm.Dispose();
                    page.Dispose();
                });
                Properties.Settings.Default.DSLR_PATH = oldPath;
                Directory.Delete(baseDir, true);
            }
        }

        static float Gain(int x, int y)
        {
            return 0.6f + 0.4f * ((x * 7 + y * 3) % 16) / 15f;
        }

        [OpenCvFact]
        public void FirstPassCompensatesTheGainOfEachBlock()
        {
            using (Bench bench = new Bench(2))
            {
                string gainPath = Path.Combine(bench.baseDir, "gain.bmp");
                using (Bitmap gain = new Bitmap(W, H))
                {
                    for (int y = 0; y < H; y++)
                        for (int x = 0; x < W; x++)
                        {
                            int v = (int)Math.Round(255 * Gain(x, y));
                            gain.SetPixel(x, y, Color.FromArgb(v, v, v));
                        }
                    gain.Save(gainPath, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                Environment.SetEnvironmentVariable("EOS_GAIN_IMAGE", gainPath);
                try
                {
                    Assert.Equal("COMPLETE", bench.Finish(bench.Start()));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("EOS_GAIN_IMAGE", null);
                }
                Assert.Empty(Ui.TakeMessages());

                string pass = Path.Combine(bench.baseDir, "before_aging");
                foreach (string photo in new[] { "R0_C0.bmp", "R0_C1.bmp", "R1_C0.bmp", "R1_C1.bmp" })
                    Assert.True(File.Exists(Path.Combine(pass, photo)), photo);
                Assert.Empty(Directory.GetFiles(Properties.Settings.Default.DSLR_PATH));

                // The gain image is grey levels, so the lowest gain is the darkest pixel's level.
                float lowest = Enumerable.Range(0, W * H).Min(i => (float)Math.Round(255 * Gain(i % W, i / W)));
                string[] lines = File.ReadAllLines(Path.Combine(pass, "compensation.txt"));
                Assert.Equal("compensation 16 8", lines[0]);
                Assert.Equal(W * H + 1, lines.Length);
                using (Bitmap img = new Bitmap(Path.Combine(pass, "compensation_img.bmp")))
                {
                    Assert.Equal(new Size(W, H), img.Size);
                    for (int y = 0; y < H; y++)
                        for (int x = 0; x < W; x++)
                        {
                            float expected = lowest / (float)Math.Round(255 * Gain(x, y));
                            string[] rgb = lines[1 + y * W + x].Split(' ');
                            Assert.InRange(float.Parse(rgb[0]), expected - 0.01f, expected + 0.01f);
                            Assert.Equal("1 1", rgb[1] + " " + rgb[2]);
                            Color c = img.GetPixel(x, y);
                            Assert.InRange(c.R, 200 * expected - 2, 200 * expected + 2);
                            Assert.Equal(0, c.G + c.B);
                        }
                }

                foreach (int id in new[] { 1, 2 })
                {
                    string dir = Path.Combine(pass, "CH1", "C" + id);
                    string name = "CAL_CH1_C" + id + "_M0000000F";
                    Assert.Equal(name, File.ReadAllText(Path.Combine(dir, "info.txt")));
                    Assert.Equal(4 * 16, File.ReadAllText(Path.Combine(dir, name + ".txt")).Split('\n').Length);
                }
            }
        }

        [OpenCvFact]
        public void MergedSpotsStopThePassWithAMessage()
        {
            using (Bench bench = new Bench(1))
            {
                Assert.Equal("STOP", bench.Finish(bench.Start()));
                Assert.Contains(Ui.TakeMessages(), m => m.StartsWith("1 spots found in R0_C0.bmp, 128 expected") && m.Contains("cannot be told apart"));
                Assert.False(File.Exists(Path.Combine(bench.baseDir, "before_aging", "compensation.txt")));
            }
        }

        [Fact]
        public void StopDuringAgingGivesStop()
        {
            using (Bench bench = new Bench(2, agingTime: 1))
            {
                DSLRCalibrationProgressPopup popup = bench.Start();
                ProgressBar bar = Ui.Find<ProgressBar>(popup, "progressBar");
                Assert.True(Ui.WaitFor(() => bar.Value >= 1, 5000));
                Assert.Equal(60 + 4 * 2 + 1, Ui.Run(() => bar.Maximum));
                Ui.Run(() => Ui.Click(Ui.Find<Control>(popup, "stopButton")));
                Assert.Equal("STOP", bench.Finish(popup));
                Assert.Empty(Directory.GetFiles(bench.baseDir, "*.bmp", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void CameraSwitchedOffGivesStop()
        {
            using (Bench bench = new Bench(2))
            {
                DSLRCalibrationProgressPopup popup = bench.Start();
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(bench.baseDir, "before_aging", "R0_C0.bmp"))));
                bench.camera.SwitchOff();
                Assert.Equal("STOP", bench.Finish(popup));
                Assert.True(popup.cameraDisconnect);
                Assert.False(File.Exists(Path.Combine(bench.baseDir, "before_aging", "R1_C1.bmp")));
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
                Assert.True(CalDataArrage.GenUploadFile(comp, TinyLayout(), dir));

                foreach (int id in new[] { 1, 2 })
                {
                    List<string> expected = new List<string>();
                    for (int my = 0; my < 2; my++)
                        for (int mx = 0; mx < 2; mx++)
                            for (int y = my * 4; y < my * 4 + 4; y++)
                                for (int x = (id - 1) * 8 + mx * 4; x < (id - 1) * 8 + mx * 4 + 4; x++)
                                    expected.Add(string.Format("{0,5},     0,     0,     0,{1,6},     0,     0,     0,{2,6}",
                                        16383 * (x + 1) / 16, 16383 * (y + 1) / 8, 8191));
                    string name = "CAL_CH1_C" + id + "_M0000000F";
                    Assert.Equal(string.Join(Environment.NewLine, expected), File.ReadAllText(Path.Combine(dir, "CH1", "C" + id, name + ".txt")));
                    Assert.Equal(name, File.ReadAllText(Path.Combine(dir, "CH1", "C" + id, "info.txt")));
                }

                // 1921 pixels wide needs the group on the right half (3), which the layout lacks.
                File.WriteAllLines(comp, new[] { "compensation 1921 1" }.Concat(Enumerable.Repeat("1 1 1", 1921)));
                Assert.False(CalDataArrage.GenUploadFile(comp, TinyLayout(), dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CompletePopupShowsBothImagesAndCloses()
        {
            string dir = NewDir();
            try
            {
                foreach (string pass in new[] { "before_aging", "after_aging" })
                {
                    Directory.CreateDirectory(Path.Combine(dir, pass));
                    using (Bitmap bmp = new Bitmap(W, H))
                        bmp.Save(Path.Combine(dir, pass, "compensation_img.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
                }
                DSLRCalibrationCompletePopup popup = Ui.Run(() => new DSLRCalibrationCompletePopup(dir, new Size(W, H)));
                Ui.Begin(() => popup.ShowDialog());
                Assert.True(Ui.WaitFor(() => popup.Visible));
                Ui.Run(() =>
                {
                    foreach (string box in new[] { "beforePictureBox", "afterPictureBox" })
                    {
                        Assert.Equal(new Size(W, H), Ui.Find<PictureBox>(popup, box).Image.Size);
                        Assert.Equal(new Size(320, 160), Ui.Find<PictureBox>(popup, box).Size);
                    }
                    Ui.Click(Ui.Find<Control>(popup, "closeButton"));
                });
                Assert.True(Ui.WaitFor(() => !popup.Visible));
                Assert.Equal("CLOSE", popup.PopupResult);
                Ui.Run(() => popup.Dispose());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
