/*
 * Runs a camera-driven LED calibration page. It connects a Canon camera through the EOSDigital API
 * and shows live view with a brightness gauge and a zoomed view. It sends exposure and focus
 * commands and shows test patterns on a reused LedPatternForm. Text boxes and combo boxes are read
 * through properties such as PatternWindowSize and PatternInterval, packed into a
 * CalibrationOption, and handed with this page to DSLRCalibrationProgressPopup through
 * mainForm.ShowPopup; a "COMPLETE" result triggers the follow-up display. mainForm is only set in
 * OnLoad and dslrDevice only through Camera, so the control-box and camera handlers depend on
 * those running first.
 */
using ColorExpertLED.Controls;
using ColorExpertLED.Popup;
using ColorExpertLED.Properties;
using EOSDigital.API;
using EOSDigital.SDK;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ColorExpertLED
{
    public partial class DslrPage : UserControl, INeedImportLayout
    {
        /// <summary>
        /// Backing field for Camera; stays null until a device is assigned, which is all
        /// IsThereCamera tests.
        /// </summary>
        private DslrDevice dslrDevice;
        /// <summary>
        /// Created in layoutLoadComplete when no connected camera is present, and disposed in
        /// OnHandleDestroyed outside design mode.
        /// </summary>
        public CanonAPI canonAPI;
        /// <summary>
        /// One pattern window is created in the constructor and reused by every display call; the
        /// buttons hide it rather than close it.
        /// </summary>
        public LedPatternForm patternForm;
        public MainForm mainForm;
        private object liveViewLock = new object();
        /// <summary>
        /// Control box chosen by FillControlBox or by the drop-down; viewLayoutButton_Click does
        /// nothing while it is null.
        /// </summary>
        public SBoxDevice SelectedSBox;
        /// <summary>
        /// Keys must equal the calibrationModeComboBox item strings exactly, because lookups index
        /// by the combo's Text.
        /// </summary>
        Dictionary<string, COLOR> colorDictionary = new Dictionary<string, COLOR>();
        /// <summary>
        /// Maps the pixel-size item text to its multiplier, e.g. "3x3pixel" gives 3.
        /// </summary>
        Dictionary<string, int> pixelSizeDictionary = new Dictionary<string, int>();
        /// <summary>
        /// Last calibration popup shown; DslrDevice_Disconnected raises its cameraDisconnect flag
        /// so a running calibration can react.
        /// </summary>
        DSLRCalibrationProgressPopup progress;
        /// <summary>
        /// Fills default values and pairs each combo item with a dictionary entry before selecting
        /// index 0, so both combos start with a Text that the dictionaries contain ("White",
        /// "1x1pixel").
        /// </summary>
        public DslrPage()
        {
            InitializeComponent();

            // Defaults: interval 1 for column and row, colour level 255, pattern window 320 x 360,
            // aging time 4 (the label reads minutes).
            pixelIntervalColTextbox.Text = "1";
            pixelIntervalRowTextbox.Text = "1";
            colorLevelTextbox.Text = "255";
            PatternWindowWidthTextBox.Text = "320";
            PatternWindowHeightTextBox.Text = "360";
            agingTimeTextBox.Text = "4";

            calibrationModeComboBox.Items.Add("White");
            colorDictionary.Add("White", COLOR.WHITE);
            calibrationModeComboBox.Items.Add("Red");
            colorDictionary.Add("Red", COLOR.RED);
            calibrationModeComboBox.Items.Add("Green");
            colorDictionary.Add("Green", COLOR.GREEN);
            calibrationModeComboBox.Items.Add("Blue");
            colorDictionary.Add("Blue", COLOR.BLUE);
            calibrationModeComboBox.SelectedIndex = 0;

            pixelSizeComboBox.Items.Add("1x1pixel");
            pixelSizeDictionary.Add("1x1pixel", 1);
            pixelSizeComboBox.Items.Add("3x3pixel");
            pixelSizeDictionary.Add("3x3pixel", 3);
            pixelSizeComboBox.SelectedIndex = 0;
            patternForm = new LedPatternForm();
            // Runs after InitializeComponent because it reads the sizes the designer assigned.
            settingCustomScroll();
        }
        /// <summary>
        /// Makes the editable panel match the flow panel and sizes the scroll bar by the visible
        /// fraction. With the designer sizes, ratio = 656 / 1126 ≈ 0.5826 and ScrollBarSize =
        /// round(656 × 0.5826) = 382.
        /// </summary>
        private void settingCustomScroll()
        {
            scrollAblePanelControl1.EditablePanel.Width = flowLayoutPanel3.Width;
            scrollAblePanelControl1.EditablePanel.Height = flowLayoutPanel3.Height;

            double ratio = (double)scrollAblePanelControl1.Height / flowLayoutPanel3.Height;
            scrollAblePanelControl1.ScrollBarSize = (int)Math.Round((scrollAblePanelControl1.Size.Height) * ratio);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skips MainForm access in the designer, where FindForm is not a MainForm.
            if (this.DesignMode) return;
            mainForm = this.FindForm() as MainForm;
            // With no imported control boxes, NoImportedLayoutForm receives this page as its
            // INeedImportLayout; otherwise setup continues at once.
            if (mainForm.SBoxs.Count == 0)
            {
                new NoImportedLayoutForm(this);
            }
            else
                layoutLoadComplete();
        }


        /// <summary>
        /// Public so it can be run again after a layout is imported. It hooks the SDK error events,
        /// and outside UI test mode creates a CanonAPI and shows NoConnectedCameraForm whenever no
        /// connected camera is assigned.
        /// </summary>
        public void layoutLoadComplete()
        {
            ErrorHandler.SevereErrorHappened += ErrorHandler_SevereErrorHappened;
            ErrorHandler.NonSevereErrorHappened += ErrorHandler_NonSevereErrorHappened;
            if (!DebugTestData.isUIMode)
            {
                if (dslrDevice == null || !dslrDevice.Connected)
                {
                    canonAPI = new CanonAPI();
                    new NoConnectedCameraForm(this);
                }
            }
            FillControlBox();
        }

        /// <summary>
        /// Rebuilds the control-box selector from mainForm.SBoxs. It returns early while mainForm
        /// is still null.
        /// </summary>
        private void FillControlBox()
        {
            if (mainForm == null)
                return;
            List<SBoxDevice> list = new List<SBoxDevice>();
            // Copies dictionary values to a list so indexes in the list match the order the items
            // are added to the combo below.
            foreach (KeyValuePair<string, SBoxDevice> e in mainForm.SBoxs)
            {
                list.Add(e.Value);
            }
            if (list.Count > 0)
            {
                int currentSelectedSboxIndex = 0;
                // Picks the box whose IP equals mainForm.currentSboxIP; if several match, the last
                // one wins, and its index becomes the combo selection.
                for (int i = 0; i < list.Count; i++)
                {
                    SBoxDevice sbdevice = list[i];
                    if (sbdevice.IP == mainForm.currentSboxIP)
                    {
                        SelectedSBox = sbdevice;
                        currentSelectedSboxIndex = i;
                    }
                }
                controlBoxList.Text = "Control box : " + SelectedSBox.IP;
                // With one box the combo is hidden and the label is widened to the full 250 px row
                // to show the IP itself.
                if (list.Count == 1)
                {
                    controlBoxList.Visible = false;
                    ipLabel.Width = 250;
                    ipLabel.Text = "Control box : " + SelectedSBox.IP;
                }
                else
                {
                    ipLabel.Width = 83;
                    controlBoxList.Visible = true;
                    // Clears old entries so repeated calls (on every visibility change) do not
                    // duplicate IPs.
                    if (controlBoxList.Items.Count > 0)
                    {
                        controlBoxList.Items.Clear();
                    }
                    for (int i = 0; i < list.Count; i++)
                    {
                        SBoxDevice sbdevice = list[i];
                        controlBoxList.Items.Add(sbdevice.IP);
                    }
                    // Setting SelectedIndex raises ControlBoxList_SelectedIndexChanged, which
                    // reassigns SelectedSBox and currentSboxIP from the chosen IP.
                    controlBoxList.SelectedIndex = currentSelectedSboxIndex;
                }
                viewLayoutButton.Enabled = true;
            }
            else
            {
                // No boxes means no layout to view.
                viewLayoutButton.Enabled = false;
            }
        }

        public COLOR SelectedCalibrationMode
        {
            // Throws KeyNotFoundException if the combo text is anything but the four names added
            // in the constructor.
            get { return colorDictionary[calibrationModeComboBox.Text]; }
        }
        public float MinRGB
        {
            // Always returns 1.0f.
            get { return Convert.ToSingle("1"); }
        }
        public bool IsThereCamera
        {
            // True once a device has been assigned, whether or not it is still connected.
            get
            {
                if (dslrDevice == null)
                    return false;
                else return true;
            }
        }
        public Size PatternWindowSize
        {
            get
            {
                // int.Parse throws FormatException on empty or non-numeric text; with the defaults
                // this gives 320 x 360.
                return new Size(
                    int.Parse(PatternWindowWidthTextBox.Text),
                    int.Parse(PatternWindowHeightTextBox.Text));
            }
        }

        public Point PatternInterval
        {
            get
            {
                // X comes from the column box and Y from the row box.
                return new Point(
                    int.Parse(pixelIntervalColTextbox.Text),
                    int.Parse(pixelIntervalRowTextbox.Text));
            }
        }

        public int AgingTime
        {
            get { return int.Parse(agingTimeTextBox.Text); }
        }


        private void ErrorHandler_NonSevereErrorHappened(object sender, ErrorCode ex)
        {
            // Shows the SDK error code reported by ErrorHandler.
            MessageBox.ShowMessageBox("SDK Error code : " + ex);
        }

        private void ErrorHandler_SevereErrorHappened(object sender, Exception ex)
        {
            MessageBox.ShowMessageBox(ex.Message);
        }

        /// <summary>
        /// Fills the exposure combos from the device's value lists, then selects its current values
        /// by string. IndexOf gives -1 for a value not in the list, leaving that combo empty, which
        /// triggers the manual-mode prompt.
        /// </summary>
        public void setDslrDevice(DslrDevice device)
        {

            deviceNameLabel.Text = device.DeviceName;

            if (device.Connected)
            {
                foreach (var av in device.Avs)
                    avComboBox.Items.Add(av.StringValue);
                foreach (var tv in device.TVs)
                    tvComboBox.Items.Add(tv.StringValue);
                foreach (var iso in device.ISOs)
                    isoComboBox.Items.Add(iso.StringValue);

                // Each SelectedIndex assignment raises the matching handler, which writes that
                // value back to the camera.
                avComboBox.SelectedIndex = avComboBox.Items.IndexOf(device.SelectedAv.StringValue);
                tvComboBox.SelectedIndex = tvComboBox.Items.IndexOf(device.SelectedTv.StringValue);
                isoComboBox.SelectedIndex = isoComboBox.Items.IndexOf(device.SelectedISO.StringValue);

                if (tvComboBox.Text == "" || avComboBox.Text == "")
                {
                    MessageBox.ShowMessageBox("Change to Manual Mode");
                }
                // Photos are only enabled for a connected device.
                takePhotoButton.Enabled = true;

            }

        }
        private delegate void SafeCallDelegate(int n);
        /// <summary>
        /// The brightness event can arrive off the UI thread; Invoke marshals it to the thread that
        /// owns brightnessLabel.
        /// </summary>
        private void LiveViewer_LiveImageBrightnessUpdated(Controls.LiveViewer sender, int e)
        {
            if (brightnessLabel.InvokeRequired)
            {
                SafeCallDelegate d = new SafeCallDelegate(setBrightness);
                Invoke(d, new object[] { e });
                return;
            }
            setBrightness(e);
        }
        private void setBrightness(int brightness)
        {
            // The label holds the last shown value; since both are integers, this skips redraws
            // when the value is unchanged.
            if (Math.Abs(int.Parse(brightnessLabel.Text) - brightness) < 1)
                return;
            brightnessLabel.Text = brightness.ToString();
            // 80 to 90 inclusive turns green, the range the page's hint text recommends.
            if (brightness >= 80 && brightness <= 90)
                brightnessLabel.ForeColor = Color.FromArgb(36, 204, 135);
            else
                brightnessLabel.ForeColor = Color.FromArgb(151, 151, 151);

            // Places the dot on an arc in 10-wide bands centred on multiples of 10; e.g. 87 falls
            // in 85–95 and moves the dot to (136, 61), and anything below 5 puts it back at the
            // start (20, 80).
            if (brightness < 5)
                brightnessDot.Location = new Point(20, 80);
            else if (brightness >= 5 && brightness < 15)
                brightnessDot.Location = new Point(22, 61);
            else if (brightness >= 15 && brightness < 25)
                brightnessDot.Location = new Point(30, 44);
            else if (brightness >= 25 && brightness < 35)
                brightnessDot.Location = new Point(43, 30);
            else if (brightness >= 35 && brightness < 45)
                brightnessDot.Location = new Point(59, 21);
            else if (brightness >= 45 && brightness < 55)
                brightnessDot.Location = new Point(78, 18);
            else if (brightness >= 55 && brightness < 65)
                brightnessDot.Location = new Point(97, 21);
            else if (brightness >= 65 && brightness < 75)
                brightnessDot.Location = new Point(114, 30);
            else if (brightness >= 75 && brightness < 85)
                brightnessDot.Location = new Point(127, 44);
            else if (brightness >= 85 && brightness < 95)
                brightnessDot.Location = new Point(136, 61);
            else if (brightness >= 95)
                brightnessDot.Location = new Point(138, 80);
            // Forces an immediate repaint rather than waiting for the message loop.
            brightnessLabel.Update();
            brightnessDot.Update();
        }

        public DslrDevice Camera
        {
            get
            {
                return dslrDevice;
            }
            set
            {
                dslrDevice = value;
                // Each assignment subscribes to the new device's Disconnected event.
                dslrDevice.Disconnected += DslrDevice_Disconnected;
            }
        }

        /// <summary>
        /// Flags the running calibration popup, then, on the UI thread, unchecks live view and
        /// shows NoConnectedCameraForm for reconnection.
        /// </summary>
        private void DslrDevice_Disconnected(object sender, EventArgs e)
        {
            if (progress != null)
                progress.cameraDisconnect = true;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    // Unchecking runs liveViewCheckbox_CheckedChanged, which stops live view and
                    // turns preview off.
                    liveViewCheckbox.Checked = false;
                    new NoConnectedCameraForm(this);
                }));
                return;
            }
            liveViewCheckbox.Checked = false;
            new NoConnectedCameraForm(this);
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        { }

        private void button8_Click(object sender, EventArgs e)
        {
            importLayoutDialog.ShowDialog();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // Opens the dialog at the saved path; the choice is not written to settings, unlike
            // changePathButton_Click.
            folderBrowserDialog.SelectedPath = Properties.Settings.Default.DSLR_PATH;
            folderBrowserDialog.ShowDialog();
        }

        private void changePathButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = Properties.Settings.Default.DSLR_PATH;
            // Only an OK result updates and persists DSLR_PATH.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.DSLR_PATH = folderBrowserDialog.SelectedPath;
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Shows a wait cursor around a synchronous capture and then unchecks preview, whose
        /// handler turns preview mode off.
        /// </summary>
        private void takePhotoButton_Click(object sender, EventArgs e)
        {
            var OldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            Camera.TakePhotoFlag = true;
            Camera.TakePhotoSync(true);
            previewCheckBox.Checked = false;
            this.Cursor = OldCursor;
        }

        private void startLiveView()
        {
            // The LiveMode guard keeps handlers from being subscribed twice.
            if (liveViewer.LiveMode)
                return;
            // Handlers are attached before live mode starts so the first frames already reach
            // them.
            liveViewer.LiveImageBrightnessUpdated += LiveViewer_LiveImageBrightnessUpdated;
            liveViewer.ZoomImageUpdated += LiveViewer_ZoomImageUpdated;
            liveViewer.setLiveMode(Camera);
            previewCheckBox.Enabled = true;
        }
        private void stopLiveView()
        {
            if (!liveViewer.LiveMode)
                return;
            liveViewer.unsetLiveMode();
            liveViewer.LiveImageBrightnessUpdated -= LiveViewer_LiveImageBrightnessUpdated;
            liveViewer.ZoomImageUpdated -= LiveViewer_ZoomImageUpdated;
            // Resets the gauge: the label reads 0 and the dot returns to (20, 80).
            setBrightness(0);
            // Wipes the last zoom frame and brings the hint label back over the picture box.
            Graphics g = zoomPictureBox.CreateGraphics();
            g.Clear(zoomPictureBox.BackColor);
            g.Dispose();
            expanededAreaLabel.BringToFront();
        }

        private void LiveViewer_ZoomImageUpdated(LiveViewer sender, Bitmap zoomImg)
        {
            // Raises the picture box above the hint label, then draws the zoom frame stretched to
            // the box size.
            zoomPictureBox.BringToFront();
            Graphics g = zoomPictureBox.CreateGraphics();
            g.DrawImage(zoomImg, 0, 0, zoomPictureBox.Width, zoomPictureBox.Height);
            g.Dispose();
        }

        private void focusNear3Button_Click(object sender, EventArgs e)
        {
            // The three near buttons pass 1, 2 and 3 and the far buttons pass 0x00008001 to
            // 0x00008003 to the same DriveLensEvf command; only the value differs.
            Camera.SendCommand(CameraCommand.DriveLensEvf, 3);
        }

        private void focusNear2Button_Click(object sender, EventArgs e)
        {
            Camera.SendCommand(CameraCommand.DriveLensEvf, 2);
        }

        private void focusNear1Button_Click(object sender, EventArgs e)
        {
            Camera.SendCommand(CameraCommand.DriveLensEvf, 1);
        }

        private void focusFar1Button_Click(object sender, EventArgs e)
        {
            Camera.SendCommand(CameraCommand.DriveLensEvf, 0x00008001);
        }

        private void focusFar2Button_Click(object sender, EventArgs e)
        {
            Camera.SendCommand(CameraCommand.DriveLensEvf, 0x00008002);
        }

        private void focusFar3Button_Click(object sender, EventArgs e)
        {
            Camera.SendCommand(CameraCommand.DriveLensEvf, 0x00008003);
        }

        private void avComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index check skips the -1 raised when nothing matches; the display string is
            // mapped back to the SDK value through AvValues.
            if (avComboBox.SelectedIndex >= 0)
            {
                Camera.SetSetting(PropertyID.Av, AvValues.GetValue((string)avComboBox.SelectedItem).IntValue);
            }
        }

        private void tvComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tvComboBox.SelectedIndex >= 0)
            {
                // Same pattern as Av, through TvValues.
                Camera.SetSetting(PropertyID.Tv, TvValues.GetValue((string)tvComboBox.SelectedItem).IntValue);
            }
        }

        private void isoComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isoComboBox.SelectedIndex >= 0)
            {
                // Same pattern as Av, through ISOValues.
                Camera.SetSetting(PropertyID.ISOSpeed, ISOValues.GetValue((string)isoComboBox.SelectedItem).IntValue);
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // The camera is disposed before the API that created it; the API is left alone in
            // design mode.
            if (Camera != null)
                Camera.Dispose();
            if (!DesignMode)
                if (canonAPI != null)
                    canonAPI.Dispose();
        }
        public void ShowPatternDisplayForm(int startRow = 0, int startCol = 0)
        {
            // Width, height, intervals, pixel-size multiplier and colour all come from the
            // side-panel controls; the row interval is passed before the column interval.
            patternForm.Size = this.PatternWindowSize;

            int patternSizeMultiplier = pixelSizeDictionary[pixelSizeComboBox.Text];
            COLOR color = colorDictionary[calibrationModeComboBox.Text];
            patternForm.displayPattern(
                int.Parse(pixelIntervalRowTextbox.Text), 
                int.Parse(pixelIntervalColTextbox.Text), 
                patternSizeMultiplier, 
                color, 
                startRow, 
                startCol
                );
        }
        public void ShowCornerDisplayForm()
        {
            // Uses the same window size as the pixel pattern.
            patternForm.Size = this.PatternWindowSize;
            patternForm.displayCorner();
        }

        private void checkPixelButton_Click(object sender, EventArgs e)
        {
            ShowPatternDisplayForm();
        }

        private void checkCornerButton_Click(object sender, EventArgs e)
        {
            this.ShowCornerDisplayForm();
        }

        private void refresButton_Click(object sender, EventArgs e)
        {
            // Only hides the pattern window, exactly as closeDisplayButton_Click does.
            patternForm.Visible = false;
        }
        private void closeDisplayButton_Click(object sender, EventArgs e)
        {
            patternForm.Visible = false;
        }

        private void displayAgingImagebutton_Click(object sender, EventArgs e)
        {
            // Shows compensation_img.bmp from DSLR_PATH\before_aging, the same image shown after a
            // completed first calibration.
            patternForm.Size = this.PatternWindowSize;
            patternForm.displayBitmap(Path.Combine(
                Settings.Default.DSLR_PATH,
                "before_aging", "compensation_img.bmp"));
        }

        private void liveViewCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (liveViewCheckbox.Checked)
            {
                startLiveView();
                // startLiveView already enables preview when it starts; this line also covers the
                // case where it returns early because live mode is on.
                previewCheckBox.Enabled = true;
            }

            else
            {
                stopLiveView();
                // Unchecking first runs previewCheckBox_CheckedChanged, switching preview off
                // before the box is disabled.
                previewCheckBox.Checked = false;
                previewCheckBox.Enabled = false;
            }

        }

        private void previewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards the checkbox state to the camera's preview mode.
            if (previewCheckBox.Checked)
            {
                Camera.SetPreviewMode(true);
            }
            else
            {
                Camera.SetPreviewMode(false);
            }
        }

        #region 2017.11.07 ViewLayoutForm
        private void importLayoutButton_Click(object sender, EventArgs e)
        {

            // On a successful import, enables viewing and rebuilds the control-box selector.
            if (CabinetLayoutFileManager.importLayoutFile(this.mainForm))
            {
                viewLayoutButton.Enabled = true;
                FillControlBox();
            }
        }
        #endregion
        #region 2017.11.07
        private void viewLayoutButton_Click(object sender, EventArgs e)
        {
            if (SelectedSBox == null)
            {
                return;
            }

            ViewLayoutForm viewLayoutForm = new ViewLayoutForm(SelectedSBox);
            viewLayoutForm.Show();
        }
        #endregion

        private void Correct1Button_Click(object sender, EventArgs e)
        {
            // The folder chosen here is the base directory for this correction, not DSLR_PATH;
            // cancelling aborts before live view is touched.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (liveViewer.LiveMode)
                {
                    // Unchecking stops live view through the checkbox handler before the popup
                    // takes over the camera.
                    liveViewCheckbox.Checked = false;
                }

                // colorLevel and pixcelSize are left at 0 in this option.
                CalibrationOption option = new CalibrationOption();
                option.ledSize = this.PatternWindowSize;
                option.baseDir = folderBrowserDialog.SelectedPath;
                option.pixelInterval = this.PatternInterval;
                option.calibrationMode = this.SelectedCalibrationMode;
                option.minRGB = MinRGB;
                option.agingTime = AgingTime;
                option.calibrationType = CalibrationType.FIRST_CORRECTION;
                progress = new DSLRCalibrationProgressPopup(this, option);
                // ShowPopup returns a result string; only "COMPLETE" counts as success.
                if (mainForm.ShowPopup(progress) == "COMPLETE")
                {
                    MessageBox.ShowMessageBox("1st Correction is completed.");
                }
            }
        }

        private void Correct2Button_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                if (liveViewer.LiveMode)
                {
                    liveViewCheckbox.Checked = false;
                }

                // Like the first correction, but agingTime is also left at 0.
                CalibrationOption option = new CalibrationOption();
                option.ledSize = this.PatternWindowSize;
                option.baseDir = folderBrowserDialog.SelectedPath;
                option.pixelInterval = this.PatternInterval;
                option.calibrationMode = this.SelectedCalibrationMode;
                option.minRGB = MinRGB;
                option.calibrationType = CalibrationType.SECOND_CONRRECTION;
                progress = new DSLRCalibrationProgressPopup(this, option);
                if (mainForm.ShowPopup(progress) == "COMPLETE")
                {
                    string imgPath = folderBrowserDialog.SelectedPath;
                    // Opens the result viewer on the same folder the correction used.
                    DSLRCalibrationCompletePopup viewer = new DSLRCalibrationCompletePopup(imgPath, this.PatternWindowSize);
                    mainForm.ShowPopup(viewer);
                }
            }
        }

        public Form getForm()
        {
            // Returns mainForm, which stays null until OnLoad has run.
            return this.mainForm;
        }

        public UserControl getControl()
        {
            return this;
        }

        private void flowLayoutPanel3_MouseClick(object sender, MouseEventArgs e)
        {
            (sender as Control).Focus();
        }

        private void flowLayoutPanel3_MouseWheel(object sender, MouseEventArgs e)
        {
            // Passes the wheel to the custom scroll panel, which moves the content.
            this.scrollAblePanelControl1.fakeMouseEvent(sender, e);
        }

        /// <summary>
        /// Settings passed to DSLRCalibrationProgressPopup. Being a struct, any field a caller does
        /// not set stays 0 or null.
        /// </summary>
        public struct CalibrationOption
        {
            public Size ledSize;
            public Point pixelInterval;
            public int pixcelSize;
            public float minRGB;
            public COLOR calibrationMode;
            public int colorLevel;
            public string baseDir;
            public int agingTime;
            public CalibrationType calibrationType;
        }

        #region First only Calibration Function
        private void firstCalibrationButton_Click(object sender, EventArgs e)
        {
            // Creates before_aging and after_aging under DSLR_PATH if they are missing.
            string calibrationBeforePath = Path.Combine(Properties.Settings.Default.DSLR_PATH, "before_aging");
            string calibrationAfterPath = Path.Combine(Properties.Settings.Default.DSLR_PATH, "after_aging");
            if (!Directory.Exists(calibrationBeforePath))
            {
                Directory.CreateDirectory(calibrationBeforePath);
            }
            if (!Directory.Exists(calibrationAfterPath))
            {
                Directory.CreateDirectory(calibrationAfterPath);
            }

            // Unchecking stops live view through the checkbox handler before calibration starts.
            liveViewCheckbox.Checked = false;
            CalibrationOption option = new CalibrationOption();
            option.calibrationMode = this.SelectedCalibrationMode;
            option.colorLevel = int.Parse(colorLevelTextbox.Text);

            option.ledSize = this.PatternWindowSize;
            option.minRGB = MinRGB;
            // Unlike the correction handlers, this fills every option field, including colour
            // level and pixel size.
            option.pixcelSize = pixelSizeDictionary[pixelSizeComboBox.Text];
            option.pixelInterval = this.PatternInterval;
            option.baseDir = Properties.Settings.Default.DSLR_PATH;
            option.agingTime = int.Parse(agingTimeTextBox.Text);
            option.calibrationType = CalibrationType.FIRST_CALIBRATION;
            // The pattern window is hidden before the progress popup runs.
            patternForm.Hide();
            progress = new DSLRCalibrationProgressPopup(this, option);
            string popupResult = mainForm.ShowPopup(progress);
            if (popupResult == "COMPLETE")
            {
                // On success, the compensation image saved under before_aging is put on the
                // pattern window.
                patternForm.displayBitmap(Path.Combine(
                Settings.Default.DSLR_PATH,
                "before_aging", "compensation_img.bmp"));
                MessageBox.ShowMessageBox("1st calibration is completed.");
            }
        }
        #endregion

        #region Second only Calibration Function
        /// <summary>
        /// Same preparation as the first calibration with SECOND_CALIBRATION; on success it opens
        /// the result viewer on DSLR_PATH instead of showing the bitmap.
        /// </summary>
        private void secondCalibrationButton_Click(object sender, EventArgs e)
        {
            string calibrationBeforePath = Path.Combine(Properties.Settings.Default.DSLR_PATH, "before_aging");
            string calibrationAfterPath = Path.Combine(Properties.Settings.Default.DSLR_PATH, "after_aging");
            if (!Directory.Exists(calibrationBeforePath))
            {
                Directory.CreateDirectory(calibrationBeforePath);
            }
            if (!Directory.Exists(calibrationAfterPath))
            {
                Directory.CreateDirectory(calibrationAfterPath);
            }
            liveViewCheckbox.Checked = false;
            CalibrationOption option = new CalibrationOption();
            option.calibrationMode = this.SelectedCalibrationMode;
            option.colorLevel = int.Parse(colorLevelTextbox.Text);

            option.ledSize = this.PatternWindowSize;
            option.minRGB = MinRGB;
            option.pixcelSize = pixelSizeDictionary[pixelSizeComboBox.Text];
            option.pixelInterval = this.PatternInterval;
            option.baseDir = Properties.Settings.Default.DSLR_PATH;
            option.agingTime = int.Parse(agingTimeTextBox.Text);
            option.calibrationType = CalibrationType.SECOND_CALIBRATION;
            patternForm.Hide();
            progress = new DSLRCalibrationProgressPopup(this, option);
            string popupResult = mainForm.ShowPopup(progress);

            if (popupResult == "COMPLETE")
            {
                DSLRCalibrationCompletePopup viewer = new DSLRCalibrationCompletePopup(Properties.Settings.Default.DSLR_PATH, this.PatternWindowSize);
                popupResult = mainForm.ShowPopup(viewer);
            }
        }
        #endregion

        private void DslrPage_VisibleChanged(object sender, EventArgs e)
        {
            // Re-reads the control boxes each time the page is shown or hidden, picking up changes
            // made elsewhere.
            FillControlBox();
        }

        private void ControlBoxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are IPs, so this lookup only succeeds when SBoxs is keyed by the same IP
            // strings; the choice is also written back as the current IP.
            SelectedSBox = mainForm.SBoxs[controlBoxList.SelectedItem.ToString()];
            mainForm.currentSboxIP = controlBoxList.SelectedItem.ToString();
        }

    }
}
