using ColorExpertLED.Controls;
using ColorExpertLED.Properties;
using EOSDigital.API;
using EOSDigital.SDK;
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ColorExpertLED.Tests
{
    /// <summary>
    /// The DSLR page with the camera stand-in, as a user drives it: connect from the cover, pick
    /// exposure, focus, Take Photo, live view, and the camera being switched off mid-pass.
    /// </summary>
    public class CameraTests : IDisposable
    {
        readonly string oldPath;
        readonly string photoDir;
        MainForm form;
        DslrPage page;

        public CameraTests()
        {
            Ui.TakeMessages();
            oldPath = Settings.Default.DSLR_PATH;
            photoDir = Path.Combine(Path.GetTempPath(), "camera_tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(photoDir);
            Settings.Default.DSLR_PATH = photoDir;
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                if (page != null)
                {
                    page.patternForm.Dispose();
                }
                form?.Dispose();
            });
            Settings.Default.DSLR_PATH = oldPath;
            Directory.Delete(photoDir, true);
        }

        /// <summary>
        /// The main form with the DSLR page after a layout import: the page finds no connected
        /// camera and covers itself with NoConnectedCameraForm. Returns the camera CanonAPI sees.
        /// </summary>
        Camera OpenPage()
        {
            form = Ui.Run(() => { MainForm f = new MainForm(); f.Show(); Application.DoEvents(); return f; });
            page = form.dslrPage;
            Ui.Run(() => page.layoutLoadComplete());
            Assert.NotNull(Ui.Run(() => Cover()));
            return page.canonAPI.GetCameraList().Single();
        }

        NoConnectedCameraForm Cover()
        {
            return page.Controls.OfType<NoConnectedCameraForm>().LastOrDefault();
        }

        Camera OpenAndConnect()
        {
            Camera camera = OpenPage();
            Ui.Run(() => Ui.Click(Ui.Find<Control>(Cover(), "connectButton")));
            Assert.True(Ui.Run(() => page.Camera != null && page.Camera.Connected));
            return camera;
        }

        T Find<T>(string name) where T : Control
        {
            return Ui.Find<T>(page, name);
        }

        [Fact]
        public void ConnectFindsTheCameraAndFillsAvTvIso()
        {
            Camera camera = OpenPage();

            // The cover hides the whole page, its calibration buttons too, and only Connect takes it away.
            Ui.Run(() =>
            {
                Assert.True(Cover().Bounds.Contains(Find<Control>("firstCalibrationButton").Parent.Bounds));
                Assert.Equal(new[] { "connectButton" }, Cover().Controls.Find("centerPanel", false)[0].Controls.OfType<ImageTextButton>().Select(c => c.Name));
            });

            // Switched off, the camera is not found: the cover says so and stays.
            camera.SwitchOff();
            Ui.Run(() => Ui.Click(Ui.Find<Control>(Cover(), "connectButton")));
            Assert.Contains(Ui.TakeMessages(), m => m.StartsWith("No camera is found"));
            Assert.NotNull(Ui.Run(() => Cover()));
            Assert.Null(page.Camera);

            camera.SwitchOn();
            Ui.Run(() => Ui.Click(Ui.Find<Control>(Cover(), "connectButton")));
            Ui.Run(() =>
            {
                Assert.Null(Cover());
                Assert.True(page.Camera.Connected);
                Assert.Equal(camera.DeviceName, Find<Label>("deviceNameLabel").Text);
                Assert.True(Find<Control>("takePhotoButton").Enabled);
                ComboBox av = Find<ComboBox>("avComboBox"), tv = Find<ComboBox>("tvComboBox"), iso = Find<ComboBox>("isoComboBox");
                Assert.Equal(page.Camera.Avs.Select(v => v.StringValue), av.Items.Cast<string>());
                Assert.Equal(page.Camera.TVs.Select(v => v.StringValue), tv.Items.Cast<string>());
                Assert.Equal(page.Camera.ISOs.Select(v => v.StringValue), iso.Items.Cast<string>());
                Assert.True(av.Items.Count > 1 && tv.Items.Count > 1 && iso.Items.Count > 1);
                // Each combo shows the camera's present value.
                Assert.Equal(AvValues.GetValue(camera.GetInt32Setting(PropertyID.Av)).StringValue, av.Text);
                Assert.Equal(TvValues.GetValue(camera.GetInt32Setting(PropertyID.Tv)).StringValue, tv.Text);
                Assert.Equal(ISOValues.GetValue(camera.GetInt32Setting(PropertyID.ISO)).StringValue, iso.Text);
            });
            // A camera in manual mode gives no "Change to Manual Mode".
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void ExposureAndFocusChoicesReachTheCamera()
        {
            Camera camera = OpenAndConnect();
            int focus = camera.FocusPosition;
            Ui.Run(() =>
            {
                Find<ComboBox>("tvComboBox").SelectedItem = "1/250";
                Find<ComboBox>("avComboBox").SelectedItem = "5.6";
                Find<ComboBox>("isoComboBox").SelectedItem = "400";
                Ui.Click(Find<Control>("focusFar2Button"));
                Ui.Click(Find<Control>("focusNear1Button"));
            });
            Assert.Equal(TvValues.GetValue("1/250").IntValue, camera.GetInt32Setting(PropertyID.Tv));
            Assert.Equal("1/250", page.Camera.SelectedTv.StringValue);
            Assert.Equal("5.6", page.Camera.SelectedAv.StringValue);
            // The page sets ISO under ISOSpeed; the device reads it back under ISO.
            Assert.Equal("400", page.Camera.SelectedISO.StringValue);
            // Far 2 is ten steps out, near 1 one step in.
            Assert.Equal(focus + 9, camera.FocusPosition);
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void TakePhotoDownloadsThePatternIntoDslrPath()
        {
            OpenAndConnect();
            Ui.Run(() =>
            {
                Find<Control>("PatternWindowWidthTextBox").Text = "40";
                Find<Control>("PatternWindowHeightTextBox").Text = "30";
                Find<Control>("pixelIntervalColTextbox").Text = "4";
                Find<Control>("pixelIntervalRowTextbox").Text = "4";
                Ui.Click(Find<Control>("checkPixelButton"));
                Application.DoEvents();
                // Take Photo waits on this thread until the photo is downloaded.
                Ui.Click(Find<Control>("takePhotoButton"));
            });
            Assert.Empty(Ui.TakeMessages());
            string photo = Assert.Single(Directory.GetFiles(photoDir));

            // Every fourth LED pixel of the 40x30 wall is lit white: 10 x 8 separate spots.
            using (Mat img = Cv2.ImRead(photo, ImreadModes.Grayscale))
            using (Mat bin = new Mat())
            using (Mat labels = new Mat())
            using (Mat stats = new Mat())
            using (Mat centroids = new Mat())
            {
                Assert.False(img.Empty());
                Assert.True(img.Width > 40 && img.Height > 30);
                Cv2.Threshold(img, bin, 0, 255, ThresholdTypes.Binary | ThresholdTypes.Otsu);
                int count = Cv2.ConnectedComponentsWithStats(bin, labels, stats, centroids);
                Assert.Equal(10 * 8, count - 1);
                Cv2.MinMaxLoc(img, out double min, out double max);
                Assert.Equal(0, min);
                Assert.Equal(255, max);
            }

            // A second shot gets a fresh name beside the first.
            Ui.Run(() => Ui.Click(Find<Control>("takePhotoButton")));
            Assert.Equal(2, Directory.GetFiles(photoDir).Length);
        }

        [Fact]
        public void LiveViewOfALitCentreReportsItsBrightness()
        {
            Camera camera = OpenAndConnect();
            // The wall shows a 40x30 image, black with an 8x8 centre at level 217.
            string image = Path.Combine(photoDir, "centre.bmp");
            using (Bitmap bmp = new Bitmap(40, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                using (Brush b = new SolidBrush(Color.FromArgb(217, 217, 217)))
                    g.FillRectangle(b, 16, 11, 8, 8);
                bmp.Save(image, System.Drawing.Imaging.ImageFormat.Bmp);
            }

            LiveViewer viewer = Find<LiveViewer>("liveViewer");
            List<int> brightness = new List<int>();
            List<Bitmap> zooms = new List<Bitmap>();
            Ui.Run(() =>
            {
                page.patternForm.Size = new System.Drawing.Size(40, 30);
                page.patternForm.displayBitmap(image);
                viewer.LiveImageBrightnessUpdated += (s, e) => brightness.Add(e);
                viewer.ZoomImageUpdated += (s, e) => zooms.Add(e);
                Find<CheckBox>("liveViewCheckbox").Checked = true;
            });
            Assert.True(camera.IsLiveViewOn);

            // 217 of 255 is 85 on the 0-100 gauge.
            Assert.True(Ui.WaitFor(() => brightness.Contains(85)), "brightness " + string.Join(",", brightness));
            Assert.True(Ui.WaitFor(() => Find<Label>("brightnessLabel").Text == "85"));

            // A drag over the frame gives the zoom image.
            Ui.Run(() =>
            {
                Control overlay = Find<Control>("transparentPictureBox");
                Mouse(overlay, "OnMouseDown", 200, 150);
                Mouse(overlay, "OnMouseMove", 300, 250);
                overlay.Refresh();
                Mouse(overlay, "OnMouseUp", 300, 250);
            });
            Assert.True(Ui.WaitFor(() => zooms.Count > 0 && viewer.ZoomImage != null));

            // Preview is offered while live.
            Ui.Run(() => Find<CheckBox>("previewCheckBox").Checked = true);
            Assert.Equal(1, camera.GetInt32Setting(PropertyID.Evf_DepthOfFieldPreview));

            Ui.Run(() => Find<CheckBox>("liveViewCheckbox").Checked = false);
            Assert.False(camera.IsLiveViewOn);
            Assert.Equal(0, camera.GetInt32Setting(PropertyID.Evf_DepthOfFieldPreview));
            Assert.Equal("0", Ui.Run(() => Find<Label>("brightnessLabel").Text));
            Assert.Empty(Ui.TakeMessages());
        }

        /// <summary>
        /// TakePhotoSync, as the calibration pass calls it off the UI thread: each shot waits for
        /// its own photo, even after a photo that came too late or a camera switched off.
        /// </summary>
        [Fact]
        public void TakePhotoSyncWaitsForItsOwnPhotoAfterALateOneOrACameraSwitchedOff()
        {
            Camera camera = OpenPage();
            // Photos 1 and 3 are held in the camera until released; photo 1 past the wait's ~22 s.
            ManualResetEvent release = new ManualResetEvent(false);
            int raised = 0, handled = 0;
            camera.DownloadReady += (s, i) => { if (Interlocked.Increment(ref raised) != 2) release.WaitOne(); };
            Ui.Run(() => Ui.Click(Ui.Find<Control>(Cover(), "connectButton")));
            camera.DownloadReady += (s, i) => Interlocked.Increment(ref handled);
            DslrDevice device = page.Camera;

            Assert.False(device.TakePhotoSync(false));
            release.Set();
            Assert.True(Ui.WaitFor(() => handled == 1));
            Assert.Single(Directory.GetFiles(photoDir));
            // The late photo does not count for the next shot, which returns once its own is in.
            Assert.True(device.TakePhotoSync(false));
            Assert.Equal(2, Directory.GetFiles(photoDir).Length);
            Assert.False(device.IsDownLoading);

            // Switched off while a shot waits, and shooting while off: both fail and leave no
            // download pending.
            release.Reset();
            Task<bool> shot = Task.Run(() => device.TakePhotoSync(false));
            Assert.True(Ui.WaitFor(() => raised == 3));
            camera.SwitchOff();
            Assert.False(shot.Result);
            Assert.False(device.IsDownLoading);
            Assert.False(device.TakePhotoSync(false));
            Assert.False(device.IsDownLoading);
            release.Set();
            Assert.True(Ui.WaitFor(() => handled == 3));
        }

        static void Mouse(Control control, string method, int x, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void CameraSwitchedOffStopsTheRunningPass()
        {
            Camera camera = OpenAndConnect();
            int disconnected = 0;
            Ui.Run(() =>
            {
                page.Camera.Disconnected += (s, e) => disconnected++;
                // One minute of aging keeps the pass waiting when the camera goes.
                Find<Control>("agingTimeTextBox").Text = "1";
                Find<Control>("PatternWindowWidthTextBox").Text = "40";
                Find<Control>("PatternWindowHeightTextBox").Text = "30";
                Find<CheckBox>("liveViewCheckbox").Checked = true;
            });
            Ui.Begin(() => Ui.Click(Find<Control>("firstCalibrationButton")));
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<DSLRCalibrationProgressPopup>().Any(p => p.Visible)));
            DSLRCalibrationProgressPopup popup = Ui.Run(() => Application.OpenForms.OfType<DSLRCalibrationProgressPopup>().First());
            Assert.False(popup.cameraDisconnect);

            camera.SwitchOff();

            Assert.Equal(1, disconnected);
            Assert.True(popup.cameraDisconnect);
            Assert.True(Ui.WaitFor(() => popup.PopupResult == "STOP"));
            Ui.Run(() =>
            {
                Assert.False(page.Camera.Connected);
                Assert.False(Find<CheckBox>("liveViewCheckbox").Checked);
                // The page asks for a camera again.
                Assert.NotNull(Cover());
            });
            Assert.False(camera.IsLiveViewOn);
            Assert.Empty(page.canonAPI.GetCameraList());
        }
    }
}
