/*
 * Lets the user pick a control box, group, cabinet and module, connect a CA410 colorimeter, enter
 * colour targets and thresholds, and start a calibration run whose results it then shows. OnLoad
 * or a visibility change fills the control box list, and each selection cascades through
 * SelectedIndexChanged handlers to the group, cabinet and module lists. startButton_Click parses
 * the text boxes into a fresh InputParameters, stores it in parameters and hands it by ref to
 * ColorCalibrationProgressPopup. On a "COMPLETE" reply, ShowResult reads the measurements and the
 * matrix back from that same object. mainForm.currentSboxIP is read and written here so the chosen
 * box survives refills.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ColorExpertLED
{
    public partial class ColorimeterPage : UserControl, INeedImportLayout
    {
        public MainForm mainForm;
        public SBoxDevice SelectedSBox;
        private ColorimeterDevice colorimeter;
        private InputParameters parameters;
        /// <summary>
        /// Maps the mode combo box texts to modes. startButton_Click looks up modeComboBox.Text
        /// here, so every item added to the combo box needs an identical key.
        /// </summary>
        Dictionary<string, CalibrationMode> modeDictionary = new Dictionary<string, CalibrationMode>();

        public enum CalibrationMode { PRIMARY_COLOR, WHITE_BALANCE, GAMUT_MAPPING }

        /// <summary>
        /// What ColorCalibrationProgressPopup and LEDCalibration read and write for one run.
        /// Targets are {x, y, Lv}; a zero group, cabinet or module means all of them. The four
        /// results and CCMatrixResult (nine 14-bit values, row by row) are written by the run.
        /// </summary>
        public class InputParameters
        {
            public int MDC_GroupID;
            public int MDC_CainetID;
            public int ModuleNo;
            public CalibrationMode calibrationMode;
            public int MaxIteration;
            public bool EnableGamutMapping;

            public double WHT_x, WHT_y, WHT_Lv;
            public double RED_x, RED_y, RED_Lv;
            public double GRN_x, GRN_y, GRN_Lv;
            public double BLU_x, BLU_y, BLU_Lv;

            public double White_DeltaE_TH, White_Deltauv_TH, White_LvRatio_TH, White_Lv_TH;
            public double RGB_DeltaE_TH, RGB_Deltauv_TH, RGB_LvRatio_TH;

            public MeasureResult whiteResult, redResult, greenResult, blueResult;
            public int[] CCMatrixResult;
        }

        public ColorimeterPage()
        {
            InitializeComponent();

            // Targets: D65 white and the Rec.709 primaries; the primaries' Lv split the white's
            // 380 cd/m² by the Rec.709 luminance weights.
            whtXTextBox.Text = "0.3127"; whtYTextBox.Text = "0.3290"; whtLvTextBox.Text = "380";
            // Check: 0.2126·380 ≈ 80.8, 0.7152·380 ≈ 271.8 and 0.0722·380 ≈ 27.4, which sum back
            // to 380.
            redXTextBox.Text = "0.640"; redYTextBox.Text = "0.330"; redLvTextBox.Text = "80.8";
            grnXTextBox.Text = "0.300"; grnYTextBox.Text = "0.600"; grnLvTextBox.Text = "271.8";
            bluXTextBox.Text = "0.150"; bluYTextBox.Text = "0.060"; bluLvTextBox.Text = "27.4";

            whiteDeltaETextBox.Text = "1.0";
            whiteDeltauvTextBox.Text = "0.002";
            whiteLvRatioTextBox.Text = "0.02";
            whiteLvTextBox.Text = "5";
            rgbDeltaETextBox.Text = "2.0";
            rgbDeltauvTextBox.Text = "0.003";
            rgbLvRatioTextBox.Text = "0.02";
            maxIterationTextBox.Text = "3";

            modeComboBox.Items.Add("RGB Luminance");
            modeDictionary.Add("RGB Luminance", CalibrationMode.PRIMARY_COLOR);
            modeComboBox.Items.Add("White Balance");
            modeDictionary.Add("White Balance", CalibrationMode.WHITE_BALANCE);
            modeComboBox.Items.Add("Gamut Mapping");
            modeDictionary.Add("Gamut Mapping", CalibrationMode.GAMUT_MAPPING);
            // Index 1 is White Balance, the mode selected at start.
            modeComboBox.SelectedIndex = 1;

            // Each row has a name column and three value columns reset to "-", and the rows are in
            // the order ShowResult fills them by index.
            foreach (string name in new string[] { "White", "Red", "Green", "Blue" })
                measureListView.Items.Add(new ListViewItem(new string[] { name, "-", "-", "-" }));
            foreach (string name in new string[] { "Red", "Green", "Blue" })
                ccMatrixListView.Items.Add(new ListViewItem(new string[] { name, "-", "-", "-" }));
        }

        private void settingCustomScroll()
        {
            scrollAblePanelControl1.EditablePanel.Width = flowLayoutPanel3.Width;
            scrollAblePanelControl1.EditablePanel.Height = flowLayoutPanel3.Height;
            // Ratio of visible height to content height. A 600-pixel control over a 1200-pixel
            // column gives 0.5 and a 300-pixel bar, while a column shorter than the control is
            // capped at 1.0, a bar the full height.
            double ratio = (double)scrollAblePanelControl1.Height / (double)flowLayoutPanel3.Height;
            scrollAblePanelControl1.ScrollBarSize = (int)Math.Round(scrollAblePanelControl1.Height * Math.Min(1.0, ratio));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The scroll bar is sized once the docked column has its height.
            settingCustomScroll();
            // Returns before FindForm so the designer, which has no MainForm, never reaches the
            // SBoxs lookups.
            if (this.DesignMode) return;
            mainForm = this.FindForm() as MainForm;
            // With no control box yet, a NoImportedLayoutForm is created with this page as its
            // INeedImportLayout; otherwise the lists are filled at once.
            if (mainForm.SBoxs.Count == 0)
            {
                new NoImportedLayoutForm(this);
            }
            else
                layoutLoadComplete();
        }

        /// <summary>
        /// Fills the lists once control boxes exist; OnLoad calls it directly when they already do.
        /// </summary>
        public void layoutLoadComplete()
        {
            FillControlBox();
        }

        public Form getForm()
        {
            return this.mainForm;
        }

        public UserControl getControl()
        {
            return this;
        }

        private void FillControlBox()
        {
            if (mainForm == null || mainForm.SBoxs.Count == 0)
                return;
            List<SBoxDevice> list = mainForm.SBoxs.Values.ToList();
            // Stays 0, the first box, when no IP matches mainForm.currentSboxIP; with repeated IPs
            // the last match wins.
            int currentSelectedSboxIndex = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IP == mainForm.currentSboxIP)
                    currentSelectedSboxIndex = i;
            }
            SelectedSBox = list[currentSelectedSboxIndex];
            // A lone box needs no choice: the list is hidden, the label is widened to hold the IP,
            // and the group list is filled here because no selection event runs.
            if (list.Count == 1)
            {
                controlBoxList.Visible = false;
                ipLabel.Width = 250;
                ipLabel.Text = "Control box : " + SelectedSBox.IP;
                FillGroupList();
            }
            else
            {
                ipLabel.Width = 83;
                ipLabel.Text = "Control box : ";
                controlBoxList.Visible = true;
                controlBoxList.Items.Clear();
                foreach (SBoxDevice sbdevice in list)
                    controlBoxList.Items.Add(sbdevice.IP);
                // Setting the index raises ControlBoxList_SelectedIndexChanged, which fills the
                // group list for the box.
                controlBoxList.SelectedIndex = -1;
                // Setting -1 first makes this assignment a change, so the event fires even when
                // the index equals the previous one; the handler ignores the -1 step because
                // SelectedItem is then null.
                controlBoxList.SelectedIndex = currentSelectedSboxIndex;
            }
        }

        private void ControlBoxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (controlBoxList.SelectedItem == null)
                return;
            // SBoxs is looked up by the item text, the IP added in FillControlBox, so its keys are
            // the boxes' IPs. The IP is saved back so the next refill reselects this box.
            SelectedSBox = mainForm.SBoxs[controlBoxList.SelectedItem.ToString()];
            mainForm.currentSboxIP = SelectedSBox.IP;
            FillGroupList();
        }

        private void ColorimeterPage_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every visibility change, hiding included, so a changed set of boxes is
            // picked up when the page is shown again.
            FillControlBox();
        }

        /// <summary>
        /// Group, cabinet and module lists start with 0 (all). A 0 leaves only 0 in the lists
        /// below it, because cabinet IDs belong to one group and module numbers to one cabinet.
        /// A refill keeps the chosen number while the list still holds it.
        /// </summary>
        private static void FillList(ComboBox comboBox, IEnumerable<int> ids, int defaultIndex)
        {
            object selected = comboBox.SelectedItem;
            comboBox.Items.Clear();
            comboBox.Items.Add(0);
            foreach (int id in ids)
                comboBox.Items.Add(id);
            // Items are boxed ints and IndexOf compares with Equals, so a boxed 3 finds a new
            // boxed 3. For example, a previous 3 with new ids 1, 2, 5 gives items 0, 1, 2, 5; 3 is
            // gone, so defaultIndex applies.
            int index = selected == null ? -1 : comboBox.Items.IndexOf(selected);
            // defaultIndex is capped at the last item, so empty ids leave 0 selected. The group
            // and cabinet lists' SelectedIndexChanged handlers then refill the list below from the
            // new choice.
            comboBox.SelectedIndex = index >= 0 ? index : Math.Min(defaultIndex, comboBox.Items.Count - 1);
        }

        private void FillGroupList()
        {
            // Default 1 picks the lowest group rather than 0 (all); with no groups, the cap falls
            // back to 0.
            FillList(groupComboBox, SelectedSBox.MasterCabinets.Keys.OrderBy(id => id), 1);
        }

        private void groupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (groupComboBox.SelectedItem == null)
                return;
            int groupID = (int)groupComboBox.SelectedItem;
            // Group 0 gives no IDs, so the cabinet list holds only 0.
            IEnumerable<int> cabinetIDs = new int[0];
            if (groupID != 0)
                cabinetIDs = SelectedSBox.MasterCabinets[groupID].cabinetLayout.CabinetList.Select(c => c.id).OrderBy(id => id);
            FillList(cabinetComboBox, cabinetIDs, 0);
        }

        private void cabinetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cabinetComboBox.SelectedItem == null)
                return;
            int cabinetID = (int)cabinetComboBox.SelectedItem;
            IEnumerable<int> moduleNos = new int[0];
            // Modules are numbered 1 to ModuleCount. A nonzero cabinet is only listed under a
            // nonzero group, so the group lookup here uses a real key.
            if (cabinetID != 0)
                moduleNos = Enumerable.Range(1, SelectedSBox.MasterCabinets[(int)groupComboBox.SelectedItem].cabinetLayout.getCabinetByID(cabinetID).ModuleCount);
            FillList(moduleComboBox, moduleNos, 0);
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // The previous device is disconnected before a new CA410 replaces it.
            if (colorimeter != null)
                colorimeter.disconnect();
            colorimeter = new CA410();
            // CA410.connect shows its own message when the device cannot be reached.
            deviceNameLabel.Text = colorimeter.connect() ? colorimeter.DeviceName : "Not connected";
        }

        private static double Number(CustomTextBox textBox)
        {
            // Invariant culture makes "0.3127" parse the same under any regional setting. Float
            // accepts surrounding spaces, a sign, a decimal point and an exponent but no thousands
            // separators, and empty text throws FormatException.
            return double.Parse(textBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            if (colorimeter == null || !colorimeter.Connected)
            {
                MessageBox.ShowMessageBox("Connect the colorimeter first.");
                return;
            }
            // A layout is needed for the group, cabinet and module choices read below.
            if (SelectedSBox == null || SelectedSBox.MasterCabinets.Count == 0 || groupComboBox.SelectedItem == null)
            {
                MessageBox.ShowMessageBox("Import a layout first.");
                return;
            }

            InputParameters p = new InputParameters();
            try
            {
                p.WHT_x = Number(whtXTextBox); p.WHT_y = Number(whtYTextBox); p.WHT_Lv = Number(whtLvTextBox);
                p.RED_x = Number(redXTextBox); p.RED_y = Number(redYTextBox); p.RED_Lv = Number(redLvTextBox);
                p.GRN_x = Number(grnXTextBox); p.GRN_y = Number(grnYTextBox); p.GRN_Lv = Number(grnLvTextBox);
                p.BLU_x = Number(bluXTextBox); p.BLU_y = Number(bluYTextBox); p.BLU_Lv = Number(bluLvTextBox);
                p.White_DeltaE_TH = Number(whiteDeltaETextBox);
                p.White_Deltauv_TH = Number(whiteDeltauvTextBox);
                p.White_LvRatio_TH = Number(whiteLvRatioTextBox);
                p.White_Lv_TH = Number(whiteLvTextBox);
                p.RGB_DeltaE_TH = Number(rgbDeltaETextBox);
                p.RGB_Deltauv_TH = Number(rgbDeltauvTextBox);
                p.RGB_LvRatio_TH = Number(rgbLvRatioTextBox);
                // MaxIteration takes only a whole number, so "3.0" fails and lands in the catch
                // below.
                p.MaxIteration = int.Parse(maxIterationTextBox.Text, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // Only parse failures are caught, and the message names every field because the
                // failing one is not tracked.
                MessageBox.ShowMessageBox("Enter a number in every target, threshold and iteration field.");
                return;
            }

            p.MDC_GroupID = (int)groupComboBox.SelectedItem;
            p.MDC_CainetID = (int)cabinetComboBox.SelectedItem;
            p.ModuleNo = (int)moduleComboBox.SelectedItem;
            p.calibrationMode = modeDictionary[modeComboBox.Text];
            p.EnableGamutMapping = p.calibrationMode == CalibrationMode.GAMUT_MAPPING;
            // Fresh results start at zero, which ShowResult reads as not measured.
            p.whiteResult = new MeasureResult();
            p.redResult = new MeasureResult();
            p.greenResult = new MeasureResult();
            p.blueResult = new MeasureResult();
            // A run whose white already meets the thresholds keeps this matrix, the reset state.
            p.CCMatrixResult = new int[] { 16383, 0, 0, 0, 16383, 0, 0, 0, 16383 };
            parameters = p;

            // parameters is passed by ref, and the popup's results are read from it after
            // ShowPopup returns; any reply other than "COMPLETE" leaves the tables as they were.
            ColorCalibrationProgressPopup progress = new ColorCalibrationProgressPopup(SelectedSBox, colorimeter, ref parameters);
            if (mainForm.ShowPopup(progress) == "COMPLETE")
            {
                // One result file per group: the chosen group, or every group in ascending order
                // when group 0 (all) was run. Groups 1 and 2, for example, give two full paths
                // ending Group1_ModuleCorrectionCC.txt and Group2_ModuleCorrectionCC.txt, joined
                // by a newline.
                IEnumerable<int> groups = parameters.MDC_GroupID != 0 ? new int[] { parameters.MDC_GroupID } : SelectedSBox.MasterCabinets.Keys.OrderBy(id => id);
                // GetFullPath resolves a relative COLORI_PATH against the current directory.
                string files = string.Join("\n", groups.Select(id => Path.GetFullPath(Path.Combine(Properties.Settings.Default.COLORI_PATH, string.Format("Group{0}_ModuleCorrectionCC.txt", id)))));
                ShowResult(files);
                MessageBox.ShowMessageBox("Colorimeter calibration is completed.\nResult file : " + files);
            }
        }

        private void ShowResult(string files)
        {
            MeasureResult[] results = { parameters.whiteResult, parameters.redResult, parameters.greenResult, parameters.blueResult };
            // Index i pairs each result with row i of measureListView, in the constructor's order:
            // white, red, green, blue.
            for (int i = 0; i < results.Length; i++)
            {
                // A mode measures only some patterns; the others keep "-".
                bool measured = results[i].X != 0 || results[i].Y != 0 || results[i].Z != 0;
                // x and y get four decimals and lv two, in invariant culture so the decimal point
                // is always '.'.
                string[] texts = { results[i].x.ToString("F4", CultureInfo.InvariantCulture),
                                   results[i].y.ToString("F4", CultureInfo.InvariantCulture),
                                   results[i].lv.ToString("F2", CultureInfo.InvariantCulture) };
                for (int k = 0; k < 3; k++)
                    measureListView.Items[i].SubItems[k + 1].Text = measured ? texts[k] : "-";
            }
            // Row-major: row 1, column 2 reads entry 1·3+2 = 5. A reset matrix shows 16383 on the
            // diagonal and 0 elsewhere.
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                    ccMatrixListView.Items[row].SubItems[col + 1].Text = parameters.CCMatrixResult[row * 3 + col].ToString();
            }
            // The newline-joined paths are shown on one line, separated by commas.
            resultFileLabel.Text = "Result file : " + files.Replace("\n", ", ");
        }

        private void flowLayoutPanel3_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel turns over the column are passed on so they move the scrolling panel.
            this.scrollAblePanelControl1.fakeMouseEvent(sender, e);
        }
    }
}
