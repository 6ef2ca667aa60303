namespace ColorExpertLED
{
    partial class DslrPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.SplitContainer splitContainer1 = new System.Windows.Forms.SplitContainer();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.videoAreaPannel = new System.Windows.Forms.Panel();
            this.liveViewer = new ColorExpertLED.Controls.LiveViewer();
            this.expandedPannel = new System.Windows.Forms.Panel();
            this.expanededAreaLabel = new System.Windows.Forms.Label();
            this.zoomPictureBox = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.brightnessDot = new System.Windows.Forms.PictureBox();
            this.brightnessLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.focusNear3Button = new ColorExpertLED.ImageButton();
            this.focusNear2Button = new ColorExpertLED.ImageButton();
            this.focusNear1Button = new ColorExpertLED.ImageButton();
            this.focusFar1Button = new ColorExpertLED.ImageButton();
            this.focusFar2Button = new ColorExpertLED.ImageButton();
            this.focusFar3Button = new ColorExpertLED.ImageButton();
            System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();
            this.previewCheckBox = new System.Windows.Forms.CheckBox();
            this.takePhotoButton = new ColorExpertLED.ImageTextButton();
            this.liveViewCheckbox = new System.Windows.Forms.CheckBox();
            this.scrollAblePanelControl1 = new ScrollAblePanel.ScrollAblePanelControl();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            this.ipLabel = new System.Windows.Forms.Label();
            this.controlBoxList = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.viewLayoutButton = new ColorExpertLED.Controls.CustomButton();
            this.importLayoutButton = new ColorExpertLED.Controls.CustomButton();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.avComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            this.tvComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            this.isoComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label19 = new System.Windows.Forms.Label();
            this.calibrationModeComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label22 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel17 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label23 = new System.Windows.Forms.Label();
            this.pixelIntervalRowTextbox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel20 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label26 = new System.Windows.Forms.Label();
            this.pixelIntervalColTextbox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel23 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label29 = new System.Windows.Forms.Label();
            this.pixelSizeComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            this.colorLevelTextbox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            this.PatternWindowWidthTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            this.PatternWindowHeightTextBox = new ColorExpertLED.CustomTextBox();
            this.checkPixelButton = new ColorExpertLED.Controls.CustomButton();
            this.checkCornerButton = new ColorExpertLED.Controls.CustomButton();
            this.refresButton = new ColorExpertLED.Controls.CustomButton();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.displayAgingImagebutton = new ColorExpertLED.Controls.CustomButton();
            this.closeDisplayButton = new ColorExpertLED.Controls.CustomButton();
            System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
            this.agingTimeTextBox = new ColorExpertLED.CustomTextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label20 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.browseButton = new ColorExpertLED.Controls.CustomButton();
            this.changePathButton = new ColorExpertLED.Controls.CustomButton();
            this.importLayoutDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel3 = new System.Windows.Forms.Panel();
            this.firstCalibrationButton = new ColorExpertLED.Controls.CustomButton();
            this.Correct2Button = new ColorExpertLED.Controls.CustomButton();
            this.Correct1Button = new ColorExpertLED.Controls.CustomButton();
            this.secondCalibrationButton = new ColorExpertLED.Controls.CustomButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.videoAreaPannel.SuspendLayout();
            this.expandedPannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomPictureBox)).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessDot)).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            panel2.SuspendLayout();
            this.scrollAblePanelControl1.EditablePanel.SuspendLayout();
            this.scrollAblePanelControl1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            flowLayoutPanel4.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            flowLayoutPanel8.SuspendLayout();
            flowLayoutPanel11.SuspendLayout();
            flowLayoutPanel14.SuspendLayout();
            flowLayoutPanel17.SuspendLayout();
            flowLayoutPanel20.SuspendLayout();
            flowLayoutPanel23.SuspendLayout();
            flowLayoutPanel6.SuspendLayout();
            flowLayoutPanel7.SuspendLayout();
            flowLayoutPanel9.SuspendLayout();
            flowLayoutPanel10.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            splitContainer1.Panel1.Controls.Add(tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            splitContainer1.Panel2.Controls.Add(this.scrollAblePanelControl1);
            splitContainer1.Size = new System.Drawing.Size(1270, 656);
            splitContainer1.SplitterDistance = 958;
            splitContainer1.SplitterWidth = 1;
            splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 622F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 249F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            tableLayoutPanel1.Controls.Add(this.videoAreaPannel, 1, 1);
            tableLayoutPanel1.Controls.Add(this.expandedPannel, 3, 1);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 3, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 1, 0);
            tableLayoutPanel1.Controls.Add(panel2, 1, 4);
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 204F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 268F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            tableLayoutPanel1.Size = new System.Drawing.Size(959, 656);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // videoAreaPannel
            // 
            this.videoAreaPannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(224)))), ((int)(((byte)(226)))));
            this.videoAreaPannel.Controls.Add(this.liveViewer);
            this.videoAreaPannel.Location = new System.Drawing.Point(40, 87);
            this.videoAreaPannel.Margin = new System.Windows.Forms.Padding(0);
            this.videoAreaPannel.Name = "videoAreaPannel";
            tableLayoutPanel1.SetRowSpan(this.videoAreaPannel, 3);
            this.videoAreaPannel.Size = new System.Drawing.Size(622, 481);
            this.videoAreaPannel.TabIndex = 0;
            // 
            // liveViewer
            // 
            this.liveViewer.Brightness = 0;
            this.liveViewer.Location = new System.Drawing.Point(0, 0);
            this.liveViewer.Name = "liveViewer";
            this.liveViewer.Size = new System.Drawing.Size(622, 481);
            this.liveViewer.TabIndex = 0;
            // 
            // expandedPannel
            // 
            this.expandedPannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(224)))), ((int)(((byte)(226)))));
            this.expandedPannel.Controls.Add(this.expanededAreaLabel);
            this.expandedPannel.Controls.Add(this.zoomPictureBox);
            this.expandedPannel.Location = new System.Drawing.Point(671, 87);
            this.expandedPannel.Margin = new System.Windows.Forms.Padding(0);
            this.expandedPannel.Name = "expandedPannel";
            this.expandedPannel.Size = new System.Drawing.Size(249, 204);
            this.expandedPannel.TabIndex = 1;
            // 
            // expanededAreaLabel
            // 
            this.expanededAreaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.expanededAreaLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.expanededAreaLabel.Location = new System.Drawing.Point(10, 86);
            this.expanededAreaLabel.Name = "expanededAreaLabel";
            this.expanededAreaLabel.Size = new System.Drawing.Size(229, 32);
            this.expanededAreaLabel.TabIndex = 0;
            this.expanededAreaLabel.Text = "Expanded image is displayed\r\nafter mouse drag on camera area\r\n";
            this.expanededAreaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zoomPictureBox
            // 
            this.zoomPictureBox.Location = new System.Drawing.Point(0, 0);
            this.zoomPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.zoomPictureBox.Name = "zoomPictureBox";
            this.zoomPictureBox.Size = new System.Drawing.Size(249, 204);
            this.zoomPictureBox.TabIndex = 1;
            this.zoomPictureBox.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(252)))));
            flowLayoutPanel1.Controls.Add(label2);
            flowLayoutPanel1.Controls.Add(tableLayoutPanel3);
            flowLayoutPanel1.Controls.Add(label3);
            flowLayoutPanel1.Controls.Add(label4);
            flowLayoutPanel1.Controls.Add(label5);
            flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel1.Location = new System.Drawing.Point(671, 300);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(249, 268);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label2.Location = new System.Drawing.Point(0, 19);
            label2.Margin = new System.Windows.Forms.Padding(0, 19, 0, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(249, 20);
            label2.TabIndex = 0;
            label2.Text = "Brightness";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 71);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 32, 0, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel3.Size = new System.Drawing.Size(249, 106);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.brightnessDot);
            this.panel1.Controls.Add(this.brightnessLabel);
            this.panel1.Location = new System.Drawing.Point(42, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(166, 106);
            this.panel1.TabIndex = 2;
            // 
            // brightnessDot
            // 
            this.brightnessDot.Image = global::ColorExpertLED.Properties.Resources.graph_point;
            this.brightnessDot.Location = new System.Drawing.Point(20, 80);
            this.brightnessDot.Margin = new System.Windows.Forms.Padding(0);
            this.brightnessDot.Name = "brightnessDot";
            this.brightnessDot.Size = new System.Drawing.Size(8, 8);
            this.brightnessDot.TabIndex = 1;
            this.brightnessDot.TabStop = false;
            // 
            // brightnessLabel
            // 
            this.brightnessLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 50F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.brightnessLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.brightnessLabel.Image = global::ColorExpertLED.Properties.Resources.graph_bg;
            this.brightnessLabel.Location = new System.Drawing.Point(0, 0);
            this.brightnessLabel.Margin = new System.Windows.Forms.Padding(0);
            this.brightnessLabel.Name = "brightnessLabel";
            this.brightnessLabel.Size = new System.Drawing.Size(166, 104);
            this.brightnessLabel.TabIndex = 0;
            this.brightnessLabel.Text = "0";
            this.brightnessLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label3.Location = new System.Drawing.Point(0, 208);
            label3.Margin = new System.Windows.Forms.Padding(0, 31, 0, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(249, 16);
            label3.TabIndex = 2;
            label3.Text = "80~90 is good for calibration";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label4.Location = new System.Drawing.Point(0, 224);
            label4.Margin = new System.Windows.Forms.Padding(0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(249, 16);
            label4.TabIndex = 3;
            label4.Text = "for configuration,";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label5.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            label5.Location = new System.Drawing.Point(0, 240);
            label5.Margin = new System.Windows.Forms.Padding(0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(249, 16);
            label5.TabIndex = 4;
            label5.Text = "please adjust the filming condition.";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 197F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 237F));
            tableLayoutPanel2.Controls.Add(flowLayoutPanel2, 1, 1);
            tableLayoutPanel2.Location = new System.Drawing.Point(40, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.Size = new System.Drawing.Size(622, 87);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(this.focusNear3Button);
            flowLayoutPanel2.Controls.Add(this.focusNear2Button);
            flowLayoutPanel2.Controls.Add(this.focusNear1Button);
            flowLayoutPanel2.Controls.Add(this.focusFar1Button);
            flowLayoutPanel2.Controls.Add(this.focusFar2Button);
            flowLayoutPanel2.Controls.Add(this.focusFar3Button);
            flowLayoutPanel2.Location = new System.Drawing.Point(197, 32);
            flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(228, 25);
            flowLayoutPanel2.TabIndex = 0;
            // 
            // focusNear3Button
            // 
            this.focusNear3Button.Location = new System.Drawing.Point(0, 0);
            this.focusNear3Button.Margin = new System.Windows.Forms.Padding(0);
            this.focusNear3Button.Name = "focusNear3Button";
            this.focusNear3Button.NormalImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_3_nor;
            this.focusNear3Button.OverImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_3_over;
            this.focusNear3Button.SelectImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_3_sel;
            this.focusNear3Button.Size = new System.Drawing.Size(34, 25);
            this.focusNear3Button.TabIndex = 8;
            this.focusNear3Button.Click += new System.EventHandler(this.focusNear3Button_Click);
            // 
            // focusNear2Button
            // 
            this.focusNear2Button.Location = new System.Drawing.Point(44, 0);
            this.focusNear2Button.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.focusNear2Button.Name = "focusNear2Button";
            this.focusNear2Button.NormalImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_2_nor;
            this.focusNear2Button.OverImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_2_over;
            this.focusNear2Button.SelectImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_2_sel;
            this.focusNear2Button.Size = new System.Drawing.Size(30, 25);
            this.focusNear2Button.TabIndex = 9;
            this.focusNear2Button.Click += new System.EventHandler(this.focusNear2Button_Click);
            // 
            // focusNear1Button
            // 
            this.focusNear1Button.Location = new System.Drawing.Point(84, 0);
            this.focusNear1Button.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.focusNear1Button.Name = "focusNear1Button";
            this.focusNear1Button.NormalImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_nor;
            this.focusNear1Button.OverImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_over;
            this.focusNear1Button.SelectImage = global::ColorExpertLED.Properties.Resources.ic_arrow_left_sel;
            this.focusNear1Button.Size = new System.Drawing.Size(25, 25);
            this.focusNear1Button.TabIndex = 10;
            this.focusNear1Button.Click += new System.EventHandler(this.focusNear1Button_Click);
            // 
            // focusFar1Button
            // 
            this.focusFar1Button.Location = new System.Drawing.Point(119, 0);
            this.focusFar1Button.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.focusFar1Button.Name = "focusFar1Button";
            this.focusFar1Button.NormalImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_nor;
            this.focusFar1Button.OverImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_over;
            this.focusFar1Button.SelectImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_sel;
            this.focusFar1Button.Size = new System.Drawing.Size(25, 25);
            this.focusFar1Button.TabIndex = 7;
            this.focusFar1Button.Click += new System.EventHandler(this.focusFar1Button_Click);
            // 
            // focusFar2Button
            // 
            this.focusFar2Button.Location = new System.Drawing.Point(154, 0);
            this.focusFar2Button.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.focusFar2Button.Name = "focusFar2Button";
            this.focusFar2Button.NormalImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_2_nor;
            this.focusFar2Button.OverImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_2_over;
            this.focusFar2Button.SelectImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_2_sel;
            this.focusFar2Button.Size = new System.Drawing.Size(30, 25);
            this.focusFar2Button.TabIndex = 6;
            this.focusFar2Button.Click += new System.EventHandler(this.focusFar2Button_Click);
            // 
            // focusFar3Button
            // 
            this.focusFar3Button.Location = new System.Drawing.Point(194, 0);
            this.focusFar3Button.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.focusFar3Button.Name = "focusFar3Button";
            this.focusFar3Button.NormalImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_3_nor;
            this.focusFar3Button.OverImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_3_over;
            this.focusFar3Button.SelectImage = global::ColorExpertLED.Properties.Resources.ic_arrow_right_3_sel;
            this.focusFar3Button.Size = new System.Drawing.Size(34, 25);
            this.focusFar3Button.TabIndex = 5;
            this.focusFar3Button.Click += new System.EventHandler(this.focusFar3Button_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(this.previewCheckBox);
            panel2.Controls.Add(this.takePhotoButton);
            panel2.Controls.Add(this.liveViewCheckbox);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(40, 568);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(622, 88);
            panel2.TabIndex = 4;
            // 
            // previewCheckBox
            // 
            this.previewCheckBox.AutoSize = true;
            this.previewCheckBox.Enabled = false;
            this.previewCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.previewCheckBox.Location = new System.Drawing.Point(126, 27);
            this.previewCheckBox.Name = "previewCheckBox";
            this.previewCheckBox.Size = new System.Drawing.Size(74, 20);
            this.previewCheckBox.TabIndex = 10;
            this.previewCheckBox.Text = "preview";
            this.previewCheckBox.UseVisualStyleBackColor = true;
            this.previewCheckBox.CheckedChanged += new System.EventHandler(this.previewCheckBox_CheckedChanged);
            // 
            // takePhotoButton
            // 
            this.takePhotoButton.ButtonText = "Take Photo";
            this.takePhotoButton.Enabled = false;
            this.takePhotoButton.Location = new System.Drawing.Point(502, 21);
            this.takePhotoButton.Margin = new System.Windows.Forms.Padding(0);
            this.takePhotoButton.Name = "takePhotoButton";
            this.takePhotoButton.Size = new System.Drawing.Size(120, 28);
            this.takePhotoButton.TabIndex = 7;
            this.takePhotoButton.Click += new System.EventHandler(this.takePhotoButton_Click);
            // 
            // liveViewCheckbox
            // 
            this.liveViewCheckbox.AutoSize = true;
            this.liveViewCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.liveViewCheckbox.Location = new System.Drawing.Point(0, 27);
            this.liveViewCheckbox.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.liveViewCheckbox.Name = "liveViewCheckbox";
            this.liveViewCheckbox.Size = new System.Drawing.Size(111, 20);
            this.liveViewCheckbox.TabIndex = 6;
            this.liveViewCheckbox.Text = "Start LiveView";
            this.liveViewCheckbox.UseVisualStyleBackColor = true;
            this.liveViewCheckbox.CheckedChanged += new System.EventHandler(this.liveViewCheckbox_CheckedChanged);
            // 
            // scrollAblePanelControl1
            // 
            this.scrollAblePanelControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            // 
            // scrollAblePanelControl1.EditablePanel
            // 
            this.scrollAblePanelControl1.EditablePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.scrollAblePanelControl1.EditablePanel.Controls.Add(this.flowLayoutPanel3);
            this.scrollAblePanelControl1.EditablePanel.Location = new System.Drawing.Point(-1, -1);
            this.scrollAblePanelControl1.EditablePanel.Name = "EditablePanel";
            this.scrollAblePanelControl1.EditablePanel.Size = new System.Drawing.Size(289, 657);
            this.scrollAblePanelControl1.EditablePanel.TabIndex = 2;
            this.scrollAblePanelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.scrollAblePanelControl1.Location = new System.Drawing.Point(0, 0);
            this.scrollAblePanelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.scrollAblePanelControl1.Name = "scrollAblePanelControl1";
            this.scrollAblePanelControl1.ScrollBarSize = 15;
            this.scrollAblePanelControl1.Size = new System.Drawing.Size(311, 656);
            this.scrollAblePanelControl1.TabIndex = 1;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.Controls.Add(label6);
            this.flowLayoutPanel3.Controls.Add(this.deviceNameLabel);
            this.flowLayoutPanel3.Controls.Add(this.flowLayoutPanel12);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel4);
            this.flowLayoutPanel3.Controls.Add(label7);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel5);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel8);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel11);
            this.flowLayoutPanel3.Controls.Add(label17);
            this.flowLayoutPanel3.Controls.Add(label18);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel14);
            this.flowLayoutPanel3.Controls.Add(label22);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel17);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel20);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel23);
            this.flowLayoutPanel3.Controls.Add(label9);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel6);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel7);
            this.flowLayoutPanel3.Controls.Add(this.checkPixelButton);
            this.flowLayoutPanel3.Controls.Add(this.checkCornerButton);
            this.flowLayoutPanel3.Controls.Add(this.refresButton);
            this.flowLayoutPanel3.Controls.Add(label1);
            this.flowLayoutPanel3.Controls.Add(this.displayAgingImagebutton);
            this.flowLayoutPanel3.Controls.Add(this.closeDisplayButton);
            this.flowLayoutPanel3.Controls.Add(label15);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel9);
            this.flowLayoutPanel3.Controls.Add(this.checkBox1);
            this.flowLayoutPanel3.Controls.Add(label20);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel10);
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Padding = new System.Windows.Forms.Padding(28, 36, 0, 36);
            this.flowLayoutPanel3.Size = new System.Drawing.Size(280, 1126);
            this.flowLayoutPanel3.TabIndex = 0;
            this.flowLayoutPanel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel3_MouseClick);
            this.flowLayoutPanel3.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel3_MouseWheel);
            // 
            // label6
            // 
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label6.Location = new System.Drawing.Point(28, 36);
            label6.Margin = new System.Windows.Forms.Padding(0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(100, 18);
            label6.TabIndex = 0;
            label6.Text = "Connection";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.deviceNameLabel.Location = new System.Drawing.Point(28, 60);
            this.deviceNameLabel.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameLabel.Size = new System.Drawing.Size(250, 18);
            this.deviceNameLabel.TabIndex = 24;
            this.deviceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.ipLabel);
            this.flowLayoutPanel12.Controls.Add(this.controlBoxList);
            this.flowLayoutPanel12.Location = new System.Drawing.Point(28, 106);
            this.flowLayoutPanel12.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(250, 28);
            this.flowLayoutPanel12.TabIndex = 30;
            // 
            // ipLabel
            // 
            this.ipLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ipLabel.Location = new System.Drawing.Point(0, 0);
            this.ipLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ipLabel.Name = "ipLabel";
            this.ipLabel.Size = new System.Drawing.Size(83, 18);
            this.ipLabel.TabIndex = 31;
            this.ipLabel.Text = "Control box : ";
            this.ipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // controlBoxList
            // 
            this.controlBoxList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controlBoxList.FormattingEnabled = true;
            this.controlBoxList.Location = new System.Drawing.Point(83, 0);
            this.controlBoxList.Margin = new System.Windows.Forms.Padding(0);
            this.controlBoxList.Name = "controlBoxList";
            this.controlBoxList.Size = new System.Drawing.Size(167, 20);
            this.controlBoxList.TabIndex = 32;
            this.controlBoxList.SelectedIndexChanged += new System.EventHandler(this.ControlBoxList_SelectedIndexChanged);
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.Controls.Add(this.viewLayoutButton);
            flowLayoutPanel4.Controls.Add(this.importLayoutButton);
            flowLayoutPanel4.Location = new System.Drawing.Point(28, 140);
            flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel4.TabIndex = 3;
            // 
            // viewLayoutButton
            // 
            this.viewLayoutButton.ButtonText = "View Layout";
            this.viewLayoutButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.viewLayoutButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.viewLayoutButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.viewLayoutButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.viewLayoutButton.Location = new System.Drawing.Point(0, 0);
            this.viewLayoutButton.Margin = new System.Windows.Forms.Padding(0);
            this.viewLayoutButton.Name = "viewLayoutButton";
            this.viewLayoutButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.viewLayoutButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.viewLayoutButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.viewLayoutButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.viewLayoutButton.Size = new System.Drawing.Size(119, 28);
            this.viewLayoutButton.TabIndex = 0;
            this.viewLayoutButton.TextSize = 12F;
            this.viewLayoutButton.Click += new System.EventHandler(this.viewLayoutButton_Click);
            // 
            // importLayoutButton
            // 
            this.importLayoutButton.ButtonText = "Import Layout";
            this.importLayoutButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.importLayoutButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.importLayoutButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.importLayoutButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.importLayoutButton.Location = new System.Drawing.Point(131, 0);
            this.importLayoutButton.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.importLayoutButton.Name = "importLayoutButton";
            this.importLayoutButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.importLayoutButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.importLayoutButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.importLayoutButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.importLayoutButton.Size = new System.Drawing.Size(119, 28);
            this.importLayoutButton.TabIndex = 1;
            this.importLayoutButton.TextSize = 12F;
            this.importLayoutButton.Click += new System.EventHandler(this.importLayoutButton_Click);
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label7.Location = new System.Drawing.Point(28, 196);
            label7.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(250, 18);
            label7.TabIndex = 4;
            label7.Text = "Set filming condition";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel5
            // 
            flowLayoutPanel5.Controls.Add(label8);
            flowLayoutPanel5.Controls.Add(this.avComboBox);
            flowLayoutPanel5.Location = new System.Drawing.Point(28, 220);
            flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel5.TabIndex = 5;
            // 
            // label8
            // 
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label8.Location = new System.Drawing.Point(10, 0);
            label8.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(109, 28);
            label8.TabIndex = 0;
            label8.Text = "Av";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avComboBox
            // 
            this.avComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.avComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avComboBox.FormattingEnabled = true;
            this.avComboBox.Location = new System.Drawing.Point(131, 0);
            this.avComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.avComboBox.Name = "avComboBox";
            this.avComboBox.Size = new System.Drawing.Size(119, 23);
            this.avComboBox.TabIndex = 1;
            this.avComboBox.SelectedIndexChanged += new System.EventHandler(this.avComboBox_SelectedIndexChanged);
            // 
            // flowLayoutPanel8
            // 
            flowLayoutPanel8.Controls.Add(label11);
            flowLayoutPanel8.Controls.Add(this.tvComboBox);
            flowLayoutPanel8.Location = new System.Drawing.Point(28, 254);
            flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel8.Name = "flowLayoutPanel8";
            flowLayoutPanel8.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel8.TabIndex = 6;
            // 
            // label11
            // 
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label11.Location = new System.Drawing.Point(10, 0);
            label11.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(109, 28);
            label11.TabIndex = 0;
            label11.Text = "Tv";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvComboBox
            // 
            this.tvComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tvComboBox.FormattingEnabled = true;
            this.tvComboBox.Location = new System.Drawing.Point(131, 0);
            this.tvComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tvComboBox.Name = "tvComboBox";
            this.tvComboBox.Size = new System.Drawing.Size(119, 23);
            this.tvComboBox.TabIndex = 1;
            this.tvComboBox.SelectedIndexChanged += new System.EventHandler(this.tvComboBox_SelectedIndexChanged);
            // 
            // flowLayoutPanel11
            // 
            flowLayoutPanel11.Controls.Add(label14);
            flowLayoutPanel11.Controls.Add(this.isoComboBox);
            flowLayoutPanel11.Location = new System.Drawing.Point(28, 288);
            flowLayoutPanel11.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel11.Name = "flowLayoutPanel11";
            flowLayoutPanel11.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel11.TabIndex = 7;
            // 
            // label14
            // 
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label14.Location = new System.Drawing.Point(10, 0);
            label14.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(109, 28);
            label14.TabIndex = 0;
            label14.Text = "ISO";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // isoComboBox
            // 
            this.isoComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.isoComboBox.FormattingEnabled = true;
            this.isoComboBox.Location = new System.Drawing.Point(131, 0);
            this.isoComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.isoComboBox.Name = "isoComboBox";
            this.isoComboBox.Size = new System.Drawing.Size(119, 23);
            this.isoComboBox.TabIndex = 1;
            this.isoComboBox.SelectedIndexChanged += new System.EventHandler(this.isoComboBox_SelectedIndexChanged);
            // 
            // label17
            // 
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label17.Location = new System.Drawing.Point(28, 342);
            label17.Margin = new System.Windows.Forms.Padding(0, 26, 0, 0);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(250, 18);
            label17.TabIndex = 8;
            label17.Text = "Set Patterned Video";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label18.Location = new System.Drawing.Point(28, 374);
            label18.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            label18.Name = "label18";
            label18.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label18.Size = new System.Drawing.Size(250, 18);
            label18.TabIndex = 9;
            label18.Text = "Compensation Color Setting";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel14
            // 
            flowLayoutPanel14.Controls.Add(label19);
            flowLayoutPanel14.Controls.Add(this.calibrationModeComboBox);
            flowLayoutPanel14.Location = new System.Drawing.Point(28, 402);
            flowLayoutPanel14.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            flowLayoutPanel14.Name = "flowLayoutPanel14";
            flowLayoutPanel14.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel14.TabIndex = 10;
            // 
            // label19
            // 
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label19.Location = new System.Drawing.Point(10, 0);
            label19.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(109, 28);
            label19.TabIndex = 0;
            label19.Text = "Mode";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // calibrationModeComboBox
            // 
            this.calibrationModeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.calibrationModeComboBox.FormattingEnabled = true;
            this.calibrationModeComboBox.Location = new System.Drawing.Point(131, 0);
            this.calibrationModeComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.calibrationModeComboBox.Name = "calibrationModeComboBox";
            this.calibrationModeComboBox.Size = new System.Drawing.Size(119, 23);
            this.calibrationModeComboBox.TabIndex = 1;
            // 
            // label22
            // 
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label22.Location = new System.Drawing.Point(28, 447);
            label22.Margin = new System.Windows.Forms.Padding(0, 17, 0, 0);
            label22.Name = "label22";
            label22.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label22.Size = new System.Drawing.Size(250, 18);
            label22.TabIndex = 11;
            label22.Text = "Pixel Interval Setting";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel17
            // 
            flowLayoutPanel17.Controls.Add(label23);
            flowLayoutPanel17.Controls.Add(this.pixelIntervalRowTextbox);
            flowLayoutPanel17.Location = new System.Drawing.Point(28, 475);
            flowLayoutPanel17.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            flowLayoutPanel17.Name = "flowLayoutPanel17";
            flowLayoutPanel17.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel17.TabIndex = 12;
            // 
            // label23
            // 
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label23.Location = new System.Drawing.Point(10, 0);
            label23.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(109, 28);
            label23.TabIndex = 0;
            label23.Text = "Row";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pixelIntervalRowTextbox
            // 
            this.pixelIntervalRowTextbox.AvailableValue = false;
            this.pixelIntervalRowTextbox.BackColor = System.Drawing.Color.White;
            this.pixelIntervalRowTextbox.Location = new System.Drawing.Point(131, 0);
            this.pixelIntervalRowTextbox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.pixelIntervalRowTextbox.Name = "pixelIntervalRowTextbox";
            this.pixelIntervalRowTextbox.OnlyDigit = true;
            this.pixelIntervalRowTextbox.Padding = new System.Windows.Forms.Padding(1);
            this.pixelIntervalRowTextbox.Size = new System.Drawing.Size(119, 28);
            this.pixelIntervalRowTextbox.TabIndex = 1;
            this.pixelIntervalRowTextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // flowLayoutPanel20
            // 
            flowLayoutPanel20.Controls.Add(label26);
            flowLayoutPanel20.Controls.Add(this.pixelIntervalColTextbox);
            flowLayoutPanel20.Location = new System.Drawing.Point(28, 509);
            flowLayoutPanel20.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel20.Name = "flowLayoutPanel20";
            flowLayoutPanel20.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel20.TabIndex = 13;
            // 
            // label26
            // 
            label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label26.Location = new System.Drawing.Point(10, 0);
            label26.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(109, 28);
            label26.TabIndex = 0;
            label26.Text = "Col";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pixelIntervalColTextbox
            // 
            this.pixelIntervalColTextbox.AvailableValue = false;
            this.pixelIntervalColTextbox.BackColor = System.Drawing.Color.White;
            this.pixelIntervalColTextbox.Location = new System.Drawing.Point(131, 0);
            this.pixelIntervalColTextbox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.pixelIntervalColTextbox.Name = "pixelIntervalColTextbox";
            this.pixelIntervalColTextbox.OnlyDigit = true;
            this.pixelIntervalColTextbox.Padding = new System.Windows.Forms.Padding(1);
            this.pixelIntervalColTextbox.Size = new System.Drawing.Size(119, 28);
            this.pixelIntervalColTextbox.TabIndex = 2;
            this.pixelIntervalColTextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // flowLayoutPanel23
            // 
            flowLayoutPanel23.Controls.Add(label29);
            flowLayoutPanel23.Controls.Add(this.pixelSizeComboBox);
            flowLayoutPanel23.Location = new System.Drawing.Point(28, 543);
            flowLayoutPanel23.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel23.Name = "flowLayoutPanel23";
            flowLayoutPanel23.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel23.TabIndex = 14;
            // 
            // label29
            // 
            label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label29.Location = new System.Drawing.Point(10, 0);
            label29.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(109, 28);
            label29.TabIndex = 0;
            label29.Text = "Pixel Size";
            label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pixelSizeComboBox
            // 
            this.pixelSizeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pixelSizeComboBox.FormattingEnabled = true;
            this.pixelSizeComboBox.Location = new System.Drawing.Point(131, 0);
            this.pixelSizeComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.pixelSizeComboBox.Name = "pixelSizeComboBox";
            this.pixelSizeComboBox.Size = new System.Drawing.Size(119, 23);
            this.pixelSizeComboBox.TabIndex = 1;
            // 
            // label9
            // 
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label9.Location = new System.Drawing.Point(28, 598);
            label9.Margin = new System.Windows.Forms.Padding(0, 27, 0, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(250, 18);
            label9.TabIndex = 15;
            label9.Text = "Set LED information";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel6
            // 
            flowLayoutPanel6.Controls.Add(label10);
            flowLayoutPanel6.Controls.Add(this.colorLevelTextbox);
            flowLayoutPanel6.Location = new System.Drawing.Point(28, 622);
            flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel6.Name = "flowLayoutPanel6";
            flowLayoutPanel6.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel6.TabIndex = 16;
            // 
            // label10
            // 
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label10.Location = new System.Drawing.Point(10, 0);
            label10.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(109, 28);
            label10.TabIndex = 0;
            label10.Text = "Color Level";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorLevelTextbox
            // 
            this.colorLevelTextbox.AvailableValue = false;
            this.colorLevelTextbox.BackColor = System.Drawing.Color.White;
            this.colorLevelTextbox.Location = new System.Drawing.Point(131, 0);
            this.colorLevelTextbox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.colorLevelTextbox.Name = "colorLevelTextbox";
            this.colorLevelTextbox.OnlyDigit = false;
            this.colorLevelTextbox.Padding = new System.Windows.Forms.Padding(1);
            this.colorLevelTextbox.Size = new System.Drawing.Size(119, 28);
            this.colorLevelTextbox.TabIndex = 2;
            this.colorLevelTextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // flowLayoutPanel7
            // 
            flowLayoutPanel7.Controls.Add(label12);
            flowLayoutPanel7.Controls.Add(this.PatternWindowWidthTextBox);
            flowLayoutPanel7.Controls.Add(label13);
            flowLayoutPanel7.Controls.Add(this.PatternWindowHeightTextBox);
            flowLayoutPanel7.Location = new System.Drawing.Point(28, 656);
            flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel7.Name = "flowLayoutPanel7";
            flowLayoutPanel7.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel7.TabIndex = 17;
            // 
            // label12
            // 
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label12.Location = new System.Drawing.Point(10, 0);
            label12.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(109, 28);
            label12.TabIndex = 0;
            label12.Text = "Ratio";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PatternWindowWidthTextBox
            // 
            this.PatternWindowWidthTextBox.AvailableValue = false;
            this.PatternWindowWidthTextBox.BackColor = System.Drawing.Color.White;
            this.PatternWindowWidthTextBox.Location = new System.Drawing.Point(131, 0);
            this.PatternWindowWidthTextBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.PatternWindowWidthTextBox.Name = "PatternWindowWidthTextBox";
            this.PatternWindowWidthTextBox.OnlyDigit = true;
            this.PatternWindowWidthTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.PatternWindowWidthTextBox.Size = new System.Drawing.Size(50, 28);
            this.PatternWindowWidthTextBox.TabIndex = 12;
            this.PatternWindowWidthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label13.Location = new System.Drawing.Point(187, 0);
            label13.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(8, 28);
            label13.TabIndex = 10;
            label13.Text = "X";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PatternWindowHeightTextBox
            // 
            this.PatternWindowHeightTextBox.AvailableValue = false;
            this.PatternWindowHeightTextBox.BackColor = System.Drawing.Color.White;
            this.PatternWindowHeightTextBox.Location = new System.Drawing.Point(201, 0);
            this.PatternWindowHeightTextBox.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.PatternWindowHeightTextBox.Name = "PatternWindowHeightTextBox";
            this.PatternWindowHeightTextBox.OnlyDigit = true;
            this.PatternWindowHeightTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.PatternWindowHeightTextBox.Size = new System.Drawing.Size(49, 28);
            this.PatternWindowHeightTextBox.TabIndex = 13;
            this.PatternWindowHeightTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkPixelButton
            // 
            this.checkPixelButton.ButtonText = "Check Pixel position";
            this.checkPixelButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.checkPixelButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.checkPixelButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkPixelButton.Location = new System.Drawing.Point(28, 690);
            this.checkPixelButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.checkPixelButton.Name = "checkPixelButton";
            this.checkPixelButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.checkPixelButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.checkPixelButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.checkPixelButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.checkPixelButton.Size = new System.Drawing.Size(250, 28);
            this.checkPixelButton.TabIndex = 25;
            this.checkPixelButton.TextSize = 12F;
            this.checkPixelButton.Click += new System.EventHandler(this.checkPixelButton_Click);
            // 
            // checkCornerButton
            // 
            this.checkCornerButton.ButtonText = "Check corner position";
            this.checkCornerButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.checkCornerButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.checkCornerButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkCornerButton.Location = new System.Drawing.Point(28, 724);
            this.checkCornerButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.checkCornerButton.Name = "checkCornerButton";
            this.checkCornerButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.checkCornerButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.checkCornerButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.checkCornerButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.checkCornerButton.Size = new System.Drawing.Size(250, 28);
            this.checkCornerButton.TabIndex = 18;
            this.checkCornerButton.TextSize = 12F;
            this.checkCornerButton.Click += new System.EventHandler(this.checkCornerButton_Click);
            // 
            // refresButton
            // 
            this.refresButton.ButtonText = "Refresh";
            this.refresButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.refresButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.refresButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.refresButton.Location = new System.Drawing.Point(28, 758);
            this.refresButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.refresButton.Name = "refresButton";
            this.refresButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.refresButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.refresButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.refresButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.refresButton.Size = new System.Drawing.Size(250, 28);
            this.refresButton.TabIndex = 26;
            this.refresButton.TextSize = 12F;
            this.refresButton.Click += new System.EventHandler(this.refresButton_Click);
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label1.Location = new System.Drawing.Point(28, 813);
            label1.Margin = new System.Windows.Forms.Padding(0, 27, 0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(250, 18);
            label1.TabIndex = 27;
            label1.Text = "Display Management";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // displayAgingImagebutton
            // 
            this.displayAgingImagebutton.ButtonText = "Display(Aging image)";
            this.displayAgingImagebutton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.displayAgingImagebutton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.displayAgingImagebutton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.displayAgingImagebutton.Location = new System.Drawing.Point(28, 837);
            this.displayAgingImagebutton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.displayAgingImagebutton.Name = "displayAgingImagebutton";
            this.displayAgingImagebutton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.displayAgingImagebutton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.displayAgingImagebutton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.displayAgingImagebutton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.displayAgingImagebutton.Size = new System.Drawing.Size(250, 28);
            this.displayAgingImagebutton.TabIndex = 28;
            this.displayAgingImagebutton.TextSize = 12F;
            this.displayAgingImagebutton.Click += new System.EventHandler(this.displayAgingImagebutton_Click);
            // 
            // closeDisplayButton
            // 
            this.closeDisplayButton.ButtonText = "Close Display";
            this.closeDisplayButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.closeDisplayButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.closeDisplayButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.closeDisplayButton.Location = new System.Drawing.Point(28, 871);
            this.closeDisplayButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.closeDisplayButton.Name = "closeDisplayButton";
            this.closeDisplayButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.closeDisplayButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.closeDisplayButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.closeDisplayButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.closeDisplayButton.Size = new System.Drawing.Size(250, 28);
            this.closeDisplayButton.TabIndex = 29;
            this.closeDisplayButton.TextSize = 12F;
            this.closeDisplayButton.Click += new System.EventHandler(this.closeDisplayButton_Click);
            // 
            // label15
            // 
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label15.Location = new System.Drawing.Point(28, 926);
            label15.Margin = new System.Windows.Forms.Padding(0, 27, 0, 0);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(250, 18);
            label15.TabIndex = 19;
            label15.Text = "Set Aging time";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel9
            // 
            flowLayoutPanel9.Controls.Add(label16);
            flowLayoutPanel9.Controls.Add(this.agingTimeTextBox);
            flowLayoutPanel9.Location = new System.Drawing.Point(28, 950);
            flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel9.Name = "flowLayoutPanel9";
            flowLayoutPanel9.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel9.TabIndex = 20;
            // 
            // label16
            // 
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label16.Location = new System.Drawing.Point(10, 0);
            label16.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(109, 28);
            label16.TabIndex = 0;
            label16.Text = "Time (Min)";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // agingTimeTextBox
            // 
            this.agingTimeTextBox.AvailableValue = false;
            this.agingTimeTextBox.BackColor = System.Drawing.Color.White;
            this.agingTimeTextBox.Location = new System.Drawing.Point(131, 0);
            this.agingTimeTextBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.agingTimeTextBox.Name = "agingTimeTextBox";
            this.agingTimeTextBox.OnlyDigit = true;
            this.agingTimeTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.agingTimeTextBox.Size = new System.Drawing.Size(119, 28);
            this.agingTimeTextBox.TabIndex = 3;
            this.agingTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkBox1.Location = new System.Drawing.Point(38, 991);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(10, 13, 0, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(102, 20);
            this.checkBox1.TabIndex = 21;
            this.checkBox1.Text = "Black Image";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label20.Location = new System.Drawing.Point(28, 1038);
            label20.Margin = new System.Windows.Forms.Padding(0, 27, 0, 0);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(250, 18);
            label20.TabIndex = 22;
            label20.Text = "Save Path";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel10
            // 
            flowLayoutPanel10.Controls.Add(this.browseButton);
            flowLayoutPanel10.Controls.Add(this.changePathButton);
            flowLayoutPanel10.Location = new System.Drawing.Point(28, 1062);
            flowLayoutPanel10.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel10.Name = "flowLayoutPanel10";
            flowLayoutPanel10.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel10.TabIndex = 23;
            // 
            // browseButton
            // 
            this.browseButton.ButtonText = "Browse";
            this.browseButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.browseButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.browseButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.browseButton.Location = new System.Drawing.Point(0, 0);
            this.browseButton.Margin = new System.Windows.Forms.Padding(0);
            this.browseButton.Name = "browseButton";
            this.browseButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.browseButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.browseButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.browseButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.browseButton.Size = new System.Drawing.Size(119, 28);
            this.browseButton.TabIndex = 0;
            this.browseButton.TextSize = 12F;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // changePathButton
            // 
            this.changePathButton.ButtonText = "Change Path";
            this.changePathButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.changePathButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.changePathButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.changePathButton.Location = new System.Drawing.Point(131, 0);
            this.changePathButton.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.changePathButton.Name = "changePathButton";
            this.changePathButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.changePathButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.changePathButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.changePathButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.changePathButton.Size = new System.Drawing.Size(119, 28);
            this.changePathButton.TabIndex = 1;
            this.changePathButton.TextSize = 12F;
            this.changePathButton.Click += new System.EventHandler(this.changePathButton_Click);
            // 
            // importLayoutDialog
            // 
            this.importLayoutDialog.FileName = "openFileDialog1";
            this.importLayoutDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(219)))), ((int)(((byte)(223)))));
            this.panel3.Controls.Add(this.firstCalibrationButton);
            this.panel3.Controls.Add(this.Correct2Button);
            this.panel3.Controls.Add(this.Correct1Button);
            this.panel3.Controls.Add(this.secondCalibrationButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 656);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1270, 78);
            this.panel3.TabIndex = 1;
            // 
            // firstCalibrationButton
            // 
            this.firstCalibrationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.firstCalibrationButton.ButtonText = "1st Calibration";
            this.firstCalibrationButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(217)))));
            this.firstCalibrationButton.DimTextColor = System.Drawing.Color.White;
            this.firstCalibrationButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.firstCalibrationButton.ForeColor = System.Drawing.Color.White;
            this.firstCalibrationButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(182)))), ((int)(((byte)(255)))));
            this.firstCalibrationButton.Location = new System.Drawing.Point(802, 18);
            this.firstCalibrationButton.Margin = new System.Windows.Forms.Padding(0);
            this.firstCalibrationButton.Name = "firstCalibrationButton";
            this.firstCalibrationButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.firstCalibrationButton.NormalTextColor = System.Drawing.Color.White;
            this.firstCalibrationButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.firstCalibrationButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(128)))), ((int)(((byte)(220)))));
            this.firstCalibrationButton.Size = new System.Drawing.Size(208, 44);
            this.firstCalibrationButton.TabIndex = 3;
            this.firstCalibrationButton.TextSize = 13F;
            this.firstCalibrationButton.Click += new System.EventHandler(this.firstCalibrationButton_Click);
            // 
            // Correct2Button
            // 
            this.Correct2Button.ButtonText = "2nd Correction";
            this.Correct2Button.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.Correct2Button.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.Correct2Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Correct2Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.Correct2Button.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Correct2Button.Location = new System.Drawing.Point(213, 17);
            this.Correct2Button.Margin = new System.Windows.Forms.Padding(0);
            this.Correct2Button.Name = "Correct2Button";
            this.Correct2Button.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.Correct2Button.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.Correct2Button.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.Correct2Button.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.Correct2Button.Size = new System.Drawing.Size(160, 44);
            this.Correct2Button.TabIndex = 2;
            this.Correct2Button.TextSize = 13F;
            this.Correct2Button.Click += new System.EventHandler(this.Correct2Button_Click);
            // 
            // Correct1Button
            // 
            this.Correct1Button.ButtonText = "1st Correction";
            this.Correct1Button.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.Correct1Button.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.Correct1Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Correct1Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.Correct1Button.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Correct1Button.Location = new System.Drawing.Point(32, 17);
            this.Correct1Button.Margin = new System.Windows.Forms.Padding(0);
            this.Correct1Button.Name = "Correct1Button";
            this.Correct1Button.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.Correct1Button.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.Correct1Button.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.Correct1Button.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.Correct1Button.Size = new System.Drawing.Size(160, 44);
            this.Correct1Button.TabIndex = 1;
            this.Correct1Button.TextSize = 13F;
            this.Correct1Button.Click += new System.EventHandler(this.Correct1Button_Click);
            // 
            // secondCalibrationButton
            // 
            this.secondCalibrationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.secondCalibrationButton.ButtonText = "2nd Calibration";
            this.secondCalibrationButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(217)))));
            this.secondCalibrationButton.DimTextColor = System.Drawing.Color.White;
            this.secondCalibrationButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.secondCalibrationButton.ForeColor = System.Drawing.Color.White;
            this.secondCalibrationButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(182)))), ((int)(((byte)(255)))));
            this.secondCalibrationButton.Location = new System.Drawing.Point(1030, 17);
            this.secondCalibrationButton.Margin = new System.Windows.Forms.Padding(0);
            this.secondCalibrationButton.Name = "secondCalibrationButton";
            this.secondCalibrationButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.secondCalibrationButton.NormalTextColor = System.Drawing.Color.White;
            this.secondCalibrationButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.secondCalibrationButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(128)))), ((int)(((byte)(220)))));
            this.secondCalibrationButton.Size = new System.Drawing.Size(208, 44);
            this.secondCalibrationButton.TabIndex = 0;
            this.secondCalibrationButton.TextSize = 13F;
            this.secondCalibrationButton.Click += new System.EventHandler(this.secondCalibrationButton_Click);
            // 
            // DslrPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DslrPage";
            this.Size = new System.Drawing.Size(1270, 734);
            this.VisibleChanged += new System.EventHandler(this.DslrPage_VisibleChanged);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            this.videoAreaPannel.ResumeLayout(false);
            this.expandedPannel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zoomPictureBox)).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.brightnessDot)).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            this.scrollAblePanelControl1.EditablePanel.ResumeLayout(false);
            this.scrollAblePanelControl1.EditablePanel.PerformLayout();
            this.scrollAblePanelControl1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel12.ResumeLayout(false);
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel8.ResumeLayout(false);
            flowLayoutPanel11.ResumeLayout(false);
            flowLayoutPanel14.ResumeLayout(false);
            flowLayoutPanel17.ResumeLayout(false);
            flowLayoutPanel20.ResumeLayout(false);
            flowLayoutPanel23.ResumeLayout(false);
            flowLayoutPanel6.ResumeLayout(false);
            flowLayoutPanel7.ResumeLayout(false);
            flowLayoutPanel9.ResumeLayout(false);
            flowLayoutPanel10.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel videoAreaPannel;
        private System.Windows.Forms.Panel expandedPannel;
        private System.Windows.Forms.Label expanededAreaLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private ColorExpertLED.Controls.CustomButton viewLayoutButton;
        private ColorExpertLED.Controls.CustomButton importLayoutButton;
        private System.Windows.Forms.ComboBox avComboBox;
        private System.Windows.Forms.ComboBox tvComboBox;
        private System.Windows.Forms.ComboBox isoComboBox;
        private System.Windows.Forms.ComboBox calibrationModeComboBox;
        private ColorExpertLED.Controls.CustomButton checkCornerButton;
        private System.Windows.Forms.CheckBox checkBox1;
        private ColorExpertLED.Controls.CustomButton browseButton;
        private ColorExpertLED.Controls.CustomButton changePathButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox brightnessDot;
        private System.Windows.Forms.Label brightnessLabel;
        private ColorExpertLED.ImageButton focusFar3Button;
        private ColorExpertLED.ImageButton focusNear3Button;
        private ColorExpertLED.ImageButton focusNear2Button;
        private ColorExpertLED.ImageButton focusNear1Button;
        private ColorExpertLED.ImageButton focusFar1Button;
        private ColorExpertLED.ImageButton focusFar2Button;
        private System.Windows.Forms.CheckBox liveViewCheckbox;
        private ColorExpertLED.ImageTextButton takePhotoButton;
        private System.Windows.Forms.OpenFileDialog importLayoutDialog;
        private System.Windows.Forms.Panel panel3;
        private ColorExpertLED.Controls.CustomButton Correct1Button;
        private ColorExpertLED.Controls.CustomButton secondCalibrationButton;
        private ColorExpertLED.CustomTextBox pixelIntervalRowTextbox;
        private ColorExpertLED.CustomTextBox pixelIntervalColTextbox;
        private ColorExpertLED.CustomTextBox colorLevelTextbox;
        private ColorExpertLED.CustomTextBox PatternWindowWidthTextBox;
        private ColorExpertLED.CustomTextBox PatternWindowHeightTextBox;
        private ColorExpertLED.CustomTextBox agingTimeTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label deviceNameLabel;
        private ColorExpertLED.Controls.LiveViewer liveViewer;
        private System.Windows.Forms.PictureBox zoomPictureBox;
        private System.Windows.Forms.ComboBox pixelSizeComboBox;
        private System.Windows.Forms.CheckBox previewCheckBox;
        private ColorExpertLED.Controls.CustomButton checkPixelButton;
        private ColorExpertLED.Controls.CustomButton refresButton;
        private ColorExpertLED.Controls.CustomButton displayAgingImagebutton;
        private ColorExpertLED.Controls.CustomButton closeDisplayButton;
        private ColorExpertLED.Controls.CustomButton Correct2Button;
        private ColorExpertLED.Controls.CustomButton firstCalibrationButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.ComboBox controlBoxList;
        private ScrollAblePanel.ScrollAblePanelControl scrollAblePanelControl1;
    }
}
