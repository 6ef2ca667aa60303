namespace ColorExpertLED
{
    partial class ColorimeterPage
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
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.measureListView = new System.Windows.Forms.ListView();
            System.Windows.Forms.ColumnHeader measureColumn1 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader measureColumn2 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader measureColumn3 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader measureColumn4 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.ccMatrixListView = new System.Windows.Forms.ListView();
            System.Windows.Forms.ColumnHeader ccMatrixColumn1 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader ccMatrixColumn2 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader ccMatrixColumn3 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader ccMatrixColumn4 = new System.Windows.Forms.ColumnHeader();
            this.resultFileLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.connectButton = new ColorExpertLED.Controls.CustomButton();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.ipLabel = new System.Windows.Forms.Label();
            this.controlBoxList = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.groupComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            this.cabinetComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            this.moduleComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label19 = new System.Windows.Forms.Label();
            this.modeComboBox = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
            this.maxIterationTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label30 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label31 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label32 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label33 = new System.Windows.Forms.Label();
            this.whtXTextBox = new ColorExpertLED.CustomTextBox();
            this.whtYTextBox = new ColorExpertLED.CustomTextBox();
            this.whtLvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label34 = new System.Windows.Forms.Label();
            this.redXTextBox = new ColorExpertLED.CustomTextBox();
            this.redYTextBox = new ColorExpertLED.CustomTextBox();
            this.redLvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label35 = new System.Windows.Forms.Label();
            this.grnXTextBox = new ColorExpertLED.CustomTextBox();
            this.grnYTextBox = new ColorExpertLED.CustomTextBox();
            this.grnLvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label36 = new System.Windows.Forms.Label();
            this.bluXTextBox = new ColorExpertLED.CustomTextBox();
            this.bluYTextBox = new ColorExpertLED.CustomTextBox();
            this.bluLvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.TableLayoutPanel targetTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label label22 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label40 = new System.Windows.Forms.Label();
            this.whiteDeltaETextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label41 = new System.Windows.Forms.Label();
            this.whiteDeltauvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label42 = new System.Windows.Forms.Label();
            this.whiteLvRatioTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label43 = new System.Windows.Forms.Label();
            this.whiteLvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label44 = new System.Windows.Forms.Label();
            this.rgbDeltaETextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label45 = new System.Windows.Forms.Label();
            this.rgbDeltauvTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.Label label46 = new System.Windows.Forms.Label();
            this.rgbLvRatioTextBox = new ColorExpertLED.CustomTextBox();
            System.Windows.Forms.TableLayoutPanel thresholdTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.scrollAblePanelControl1 = new ScrollAblePanel.ScrollAblePanelControl();
            this.startButton = new ColorExpertLED.Controls.CustomButton();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            this.scrollAblePanelControl1.EditablePanel.SuspendLayout();
            this.scrollAblePanelControl1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            flowLayoutPanel8.SuspendLayout();
            flowLayoutPanel11.SuspendLayout();
            flowLayoutPanel14.SuspendLayout();
            flowLayoutPanel9.SuspendLayout();
            targetTableLayoutPanel.SuspendLayout();
            thresholdTableLayoutPanel.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            splitContainer1.Panel1.Controls.Add(flowLayoutPanel1);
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
            // label1
            // 
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(622, 20);
            label1.TabIndex = 0;
            label1.Text = "Measured result";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // measureListView
            // 
            this.measureListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.measureListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { measureColumn1, measureColumn2, measureColumn3, measureColumn4 });
            this.measureListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.measureListView.FullRowSelect = true;
            this.measureListView.GridLines = true;
            this.measureListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.measureListView.Location = new System.Drawing.Point(40, 0);
            this.measureListView.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.measureListView.Name = "measureListView";
            this.measureListView.Size = new System.Drawing.Size(622, 106);
            this.measureListView.TabIndex = 1;
            this.measureListView.UseCompatibleStateImageBehavior = false;
            this.measureListView.View = System.Windows.Forms.View.Details;
            // 
            // measureColumn1
            // 
            measureColumn1.Text = "Pattern";
            measureColumn1.Width = 160;
            // 
            // measureColumn2
            // 
            measureColumn2.Text = "x";
            measureColumn2.Width = 150;
            // 
            // measureColumn3
            // 
            measureColumn3.Text = "y";
            measureColumn3.Width = 150;
            // 
            // measureColumn4
            // 
            measureColumn4.Text = "Lv (cd/m²)";
            measureColumn4.Width = 158;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label2.Location = new System.Drawing.Point(0, 0);
            label2.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(622, 20);
            label2.TabIndex = 0;
            label2.Text = "CC matrix";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ccMatrixListView
            // 
            this.ccMatrixListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ccMatrixListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ccMatrixColumn1, ccMatrixColumn2, ccMatrixColumn3, ccMatrixColumn4 });
            this.ccMatrixListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ccMatrixListView.FullRowSelect = true;
            this.ccMatrixListView.GridLines = true;
            this.ccMatrixListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ccMatrixListView.Location = new System.Drawing.Point(40, 0);
            this.ccMatrixListView.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.ccMatrixListView.Name = "ccMatrixListView";
            this.ccMatrixListView.Size = new System.Drawing.Size(622, 86);
            this.ccMatrixListView.TabIndex = 1;
            this.ccMatrixListView.UseCompatibleStateImageBehavior = false;
            this.ccMatrixListView.View = System.Windows.Forms.View.Details;
            // 
            // ccMatrixColumn1
            // 
            ccMatrixColumn1.Text = "Row";
            ccMatrixColumn1.Width = 160;
            // 
            // ccMatrixColumn2
            // 
            ccMatrixColumn2.Text = "R";
            ccMatrixColumn2.Width = 150;
            // 
            // ccMatrixColumn3
            // 
            ccMatrixColumn3.Text = "G";
            ccMatrixColumn3.Width = 150;
            // 
            // ccMatrixColumn4
            // 
            ccMatrixColumn4.Text = "B";
            ccMatrixColumn4.Width = 158;
            // 
            // resultFileLabel
            // 
            this.resultFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.resultFileLabel.Location = new System.Drawing.Point(0, 0);
            this.resultFileLabel.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            this.resultFileLabel.Name = "resultFileLabel";
            this.resultFileLabel.Size = new System.Drawing.Size(878, 40);
            this.resultFileLabel.TabIndex = 0;
            this.resultFileLabel.Text = "Result file : -";
            this.resultFileLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(this.measureListView);
            flowLayoutPanel1.Controls.Add(label2);
            flowLayoutPanel1.Controls.Add(this.ccMatrixListView);
            flowLayoutPanel1.Controls.Add(this.resultFileLabel);
            flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(40, 36, 0, 0);
            flowLayoutPanel1.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(958, 656);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // label6
            // 
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label6.Location = new System.Drawing.Point(0, 0);
            label6.Margin = new System.Windows.Forms.Padding(0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(250, 18);
            label6.TabIndex = 0;
            label6.Text = "Connection";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.deviceNameLabel.Location = new System.Drawing.Point(0, 0);
            this.deviceNameLabel.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameLabel.Size = new System.Drawing.Size(109, 28);
            this.deviceNameLabel.TabIndex = 0;
            this.deviceNameLabel.Text = "Not connected";
            this.deviceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // connectButton
            // 
            this.connectButton.ButtonText = "Connect";
            this.connectButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.connectButton.DimTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194)))));
            this.connectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.connectButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.connectButton.Location = new System.Drawing.Point(131, 0);
            this.connectButton.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.connectButton.Name = "connectButton";
            this.connectButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.connectButton.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.connectButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.connectButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(234)))));
            this.connectButton.Size = new System.Drawing.Size(119, 28);
            this.connectButton.TabIndex = 1;
            this.connectButton.TextSize = 12F;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.Controls.Add(this.deviceNameLabel);
            flowLayoutPanel4.Controls.Add(this.connectButton);
            flowLayoutPanel4.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel4.TabIndex = 1;
            // 
            // ipLabel
            // 
            this.ipLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ipLabel.Location = new System.Drawing.Point(0, 0);
            this.ipLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ipLabel.Name = "ipLabel";
            this.ipLabel.Size = new System.Drawing.Size(83, 18);
            this.ipLabel.TabIndex = 0;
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
            this.controlBoxList.TabIndex = 1;
            this.controlBoxList.SelectedIndexChanged += new System.EventHandler(this.ControlBoxList_SelectedIndexChanged);
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.ipLabel);
            this.flowLayoutPanel12.Controls.Add(this.controlBoxList);
            this.flowLayoutPanel12.Location = new System.Drawing.Point(28, 0);
            this.flowLayoutPanel12.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(250, 28);
            this.flowLayoutPanel12.TabIndex = 2;
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label7.Location = new System.Drawing.Point(0, 0);
            label7.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(250, 18);
            label7.TabIndex = 0;
            label7.Text = "Calibration area (0 = all)";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label8.Location = new System.Drawing.Point(0, 0);
            label8.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(109, 28);
            label8.TabIndex = 0;
            label8.Text = "Group";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupComboBox
            // 
            this.groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.groupComboBox.FormattingEnabled = true;
            this.groupComboBox.Location = new System.Drawing.Point(131, 0);
            this.groupComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.groupComboBox.Name = "groupComboBox";
            this.groupComboBox.Size = new System.Drawing.Size(119, 23);
            this.groupComboBox.TabIndex = 1;
            this.groupComboBox.SelectedIndexChanged += new System.EventHandler(this.groupComboBox_SelectedIndexChanged);
            // 
            // flowLayoutPanel5
            // 
            flowLayoutPanel5.Controls.Add(label8);
            flowLayoutPanel5.Controls.Add(this.groupComboBox);
            flowLayoutPanel5.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel5.TabIndex = 3;
            // 
            // label11
            // 
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label11.Location = new System.Drawing.Point(0, 0);
            label11.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(109, 28);
            label11.TabIndex = 0;
            label11.Text = "Cabinet";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cabinetComboBox
            // 
            this.cabinetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cabinetComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cabinetComboBox.FormattingEnabled = true;
            this.cabinetComboBox.Location = new System.Drawing.Point(131, 0);
            this.cabinetComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.cabinetComboBox.Name = "cabinetComboBox";
            this.cabinetComboBox.Size = new System.Drawing.Size(119, 23);
            this.cabinetComboBox.TabIndex = 1;
            this.cabinetComboBox.SelectedIndexChanged += new System.EventHandler(this.cabinetComboBox_SelectedIndexChanged);
            // 
            // flowLayoutPanel8
            // 
            flowLayoutPanel8.Controls.Add(label11);
            flowLayoutPanel8.Controls.Add(this.cabinetComboBox);
            flowLayoutPanel8.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel8.Name = "flowLayoutPanel8";
            flowLayoutPanel8.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel8.TabIndex = 4;
            // 
            // label14
            // 
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label14.Location = new System.Drawing.Point(0, 0);
            label14.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(109, 28);
            label14.TabIndex = 0;
            label14.Text = "Module";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // moduleComboBox
            // 
            this.moduleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moduleComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.moduleComboBox.FormattingEnabled = true;
            this.moduleComboBox.Location = new System.Drawing.Point(131, 0);
            this.moduleComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.moduleComboBox.Name = "moduleComboBox";
            this.moduleComboBox.Size = new System.Drawing.Size(119, 23);
            this.moduleComboBox.TabIndex = 1;
            // 
            // flowLayoutPanel11
            // 
            flowLayoutPanel11.Controls.Add(label14);
            flowLayoutPanel11.Controls.Add(this.moduleComboBox);
            flowLayoutPanel11.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel11.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel11.Name = "flowLayoutPanel11";
            flowLayoutPanel11.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel11.TabIndex = 5;
            // 
            // label17
            // 
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label17.Location = new System.Drawing.Point(0, 0);
            label17.Margin = new System.Windows.Forms.Padding(0, 26, 0, 0);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(250, 18);
            label17.TabIndex = 0;
            label17.Text = "Calibration";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label19.Location = new System.Drawing.Point(0, 0);
            label19.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(109, 28);
            label19.TabIndex = 0;
            label19.Text = "Mode";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // modeComboBox
            // 
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Location = new System.Drawing.Point(131, 0);
            this.modeComboBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new System.Drawing.Size(119, 23);
            this.modeComboBox.TabIndex = 1;
            // 
            // flowLayoutPanel14
            // 
            flowLayoutPanel14.Controls.Add(label19);
            flowLayoutPanel14.Controls.Add(this.modeComboBox);
            flowLayoutPanel14.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel14.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel14.Name = "flowLayoutPanel14";
            flowLayoutPanel14.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel14.TabIndex = 6;
            // 
            // label16
            // 
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label16.Location = new System.Drawing.Point(0, 0);
            label16.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(109, 28);
            label16.TabIndex = 0;
            label16.Text = "Max iteration";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maxIterationTextBox
            // 
            this.maxIterationTextBox.AvailableValue = false;
            this.maxIterationTextBox.BackColor = System.Drawing.Color.White;
            this.maxIterationTextBox.Location = new System.Drawing.Point(0, 0);
            this.maxIterationTextBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.maxIterationTextBox.Name = "maxIterationTextBox";
            this.maxIterationTextBox.OnlyDigit = true;
            this.maxIterationTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.maxIterationTextBox.Size = new System.Drawing.Size(119, 28);
            this.maxIterationTextBox.TabIndex = 7;
            this.maxIterationTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // flowLayoutPanel9
            // 
            flowLayoutPanel9.Controls.Add(label16);
            flowLayoutPanel9.Controls.Add(this.maxIterationTextBox);
            flowLayoutPanel9.Location = new System.Drawing.Point(28, 0);
            flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            flowLayoutPanel9.Name = "flowLayoutPanel9";
            flowLayoutPanel9.Size = new System.Drawing.Size(250, 28);
            flowLayoutPanel9.TabIndex = 8;
            // 
            // label18
            // 
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label18.Location = new System.Drawing.Point(0, 0);
            label18.Margin = new System.Windows.Forms.Padding(0, 26, 0, 0);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(250, 18);
            label18.TabIndex = 0;
            label18.Text = "Target";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label30
            // 
            label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label30.Location = new System.Drawing.Point(0, 0);
            label30.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(62, 20);
            label30.TabIndex = 0;
            label30.Text = "x";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label31
            // 
            label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label31.Location = new System.Drawing.Point(0, 0);
            label31.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(62, 20);
            label31.TabIndex = 0;
            label31.Text = "y";
            label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label32
            // 
            label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label32.Location = new System.Drawing.Point(0, 0);
            label32.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(62, 20);
            label32.TabIndex = 0;
            label32.Text = "Lv";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label33.Location = new System.Drawing.Point(0, 0);
            label33.Margin = new System.Windows.Forms.Padding(0);
            label33.Name = "label33";
            label33.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label33.Size = new System.Drawing.Size(52, 32);
            label33.TabIndex = 0;
            label33.Text = "White";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // whtXTextBox
            // 
            this.whtXTextBox.AvailableValue = false;
            this.whtXTextBox.BackColor = System.Drawing.Color.White;
            this.whtXTextBox.Location = new System.Drawing.Point(0, 0);
            this.whtXTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.whtXTextBox.Name = "whtXTextBox";
            this.whtXTextBox.OnlyDigit = false;
            this.whtXTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whtXTextBox.Size = new System.Drawing.Size(62, 28);
            this.whtXTextBox.TabIndex = 9;
            this.whtXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // whtYTextBox
            // 
            this.whtYTextBox.AvailableValue = false;
            this.whtYTextBox.BackColor = System.Drawing.Color.White;
            this.whtYTextBox.Location = new System.Drawing.Point(0, 0);
            this.whtYTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.whtYTextBox.Name = "whtYTextBox";
            this.whtYTextBox.OnlyDigit = false;
            this.whtYTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whtYTextBox.Size = new System.Drawing.Size(62, 28);
            this.whtYTextBox.TabIndex = 10;
            this.whtYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // whtLvTextBox
            // 
            this.whtLvTextBox.AvailableValue = false;
            this.whtLvTextBox.BackColor = System.Drawing.Color.White;
            this.whtLvTextBox.Location = new System.Drawing.Point(0, 0);
            this.whtLvTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.whtLvTextBox.Name = "whtLvTextBox";
            this.whtLvTextBox.OnlyDigit = false;
            this.whtLvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whtLvTextBox.Size = new System.Drawing.Size(62, 28);
            this.whtLvTextBox.TabIndex = 11;
            this.whtLvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label34
            // 
            label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label34.Location = new System.Drawing.Point(0, 0);
            label34.Margin = new System.Windows.Forms.Padding(0);
            label34.Name = "label34";
            label34.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label34.Size = new System.Drawing.Size(52, 32);
            label34.TabIndex = 0;
            label34.Text = "Red";
            label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // redXTextBox
            // 
            this.redXTextBox.AvailableValue = false;
            this.redXTextBox.BackColor = System.Drawing.Color.White;
            this.redXTextBox.Location = new System.Drawing.Point(0, 0);
            this.redXTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.redXTextBox.Name = "redXTextBox";
            this.redXTextBox.OnlyDigit = false;
            this.redXTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.redXTextBox.Size = new System.Drawing.Size(62, 28);
            this.redXTextBox.TabIndex = 12;
            this.redXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // redYTextBox
            // 
            this.redYTextBox.AvailableValue = false;
            this.redYTextBox.BackColor = System.Drawing.Color.White;
            this.redYTextBox.Location = new System.Drawing.Point(0, 0);
            this.redYTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.redYTextBox.Name = "redYTextBox";
            this.redYTextBox.OnlyDigit = false;
            this.redYTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.redYTextBox.Size = new System.Drawing.Size(62, 28);
            this.redYTextBox.TabIndex = 13;
            this.redYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // redLvTextBox
            // 
            this.redLvTextBox.AvailableValue = false;
            this.redLvTextBox.BackColor = System.Drawing.Color.White;
            this.redLvTextBox.Location = new System.Drawing.Point(0, 0);
            this.redLvTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.redLvTextBox.Name = "redLvTextBox";
            this.redLvTextBox.OnlyDigit = false;
            this.redLvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.redLvTextBox.Size = new System.Drawing.Size(62, 28);
            this.redLvTextBox.TabIndex = 14;
            this.redLvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label35
            // 
            label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label35.Location = new System.Drawing.Point(0, 0);
            label35.Margin = new System.Windows.Forms.Padding(0);
            label35.Name = "label35";
            label35.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label35.Size = new System.Drawing.Size(52, 32);
            label35.TabIndex = 0;
            label35.Text = "Green";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grnXTextBox
            // 
            this.grnXTextBox.AvailableValue = false;
            this.grnXTextBox.BackColor = System.Drawing.Color.White;
            this.grnXTextBox.Location = new System.Drawing.Point(0, 0);
            this.grnXTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.grnXTextBox.Name = "grnXTextBox";
            this.grnXTextBox.OnlyDigit = false;
            this.grnXTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.grnXTextBox.Size = new System.Drawing.Size(62, 28);
            this.grnXTextBox.TabIndex = 15;
            this.grnXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // grnYTextBox
            // 
            this.grnYTextBox.AvailableValue = false;
            this.grnYTextBox.BackColor = System.Drawing.Color.White;
            this.grnYTextBox.Location = new System.Drawing.Point(0, 0);
            this.grnYTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.grnYTextBox.Name = "grnYTextBox";
            this.grnYTextBox.OnlyDigit = false;
            this.grnYTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.grnYTextBox.Size = new System.Drawing.Size(62, 28);
            this.grnYTextBox.TabIndex = 16;
            this.grnYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // grnLvTextBox
            // 
            this.grnLvTextBox.AvailableValue = false;
            this.grnLvTextBox.BackColor = System.Drawing.Color.White;
            this.grnLvTextBox.Location = new System.Drawing.Point(0, 0);
            this.grnLvTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.grnLvTextBox.Name = "grnLvTextBox";
            this.grnLvTextBox.OnlyDigit = false;
            this.grnLvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.grnLvTextBox.Size = new System.Drawing.Size(62, 28);
            this.grnLvTextBox.TabIndex = 17;
            this.grnLvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label36
            // 
            label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label36.Location = new System.Drawing.Point(0, 0);
            label36.Margin = new System.Windows.Forms.Padding(0);
            label36.Name = "label36";
            label36.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label36.Size = new System.Drawing.Size(52, 32);
            label36.TabIndex = 0;
            label36.Text = "Blue";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bluXTextBox
            // 
            this.bluXTextBox.AvailableValue = false;
            this.bluXTextBox.BackColor = System.Drawing.Color.White;
            this.bluXTextBox.Location = new System.Drawing.Point(0, 0);
            this.bluXTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.bluXTextBox.Name = "bluXTextBox";
            this.bluXTextBox.OnlyDigit = false;
            this.bluXTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.bluXTextBox.Size = new System.Drawing.Size(62, 28);
            this.bluXTextBox.TabIndex = 18;
            this.bluXTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // bluYTextBox
            // 
            this.bluYTextBox.AvailableValue = false;
            this.bluYTextBox.BackColor = System.Drawing.Color.White;
            this.bluYTextBox.Location = new System.Drawing.Point(0, 0);
            this.bluYTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.bluYTextBox.Name = "bluYTextBox";
            this.bluYTextBox.OnlyDigit = false;
            this.bluYTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.bluYTextBox.Size = new System.Drawing.Size(62, 28);
            this.bluYTextBox.TabIndex = 19;
            this.bluYTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // bluLvTextBox
            // 
            this.bluLvTextBox.AvailableValue = false;
            this.bluLvTextBox.BackColor = System.Drawing.Color.White;
            this.bluLvTextBox.Location = new System.Drawing.Point(0, 0);
            this.bluLvTextBox.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.bluLvTextBox.Name = "bluLvTextBox";
            this.bluLvTextBox.OnlyDigit = false;
            this.bluLvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.bluLvTextBox.Size = new System.Drawing.Size(62, 28);
            this.bluLvTextBox.TabIndex = 20;
            this.bluLvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // targetTableLayoutPanel
            // 
            targetTableLayoutPanel.ColumnCount = 4;
            targetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            targetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            targetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            targetTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            targetTableLayoutPanel.Controls.Add(label30, 1, 0);
            targetTableLayoutPanel.Controls.Add(label31, 2, 0);
            targetTableLayoutPanel.Controls.Add(label32, 3, 0);
            targetTableLayoutPanel.Controls.Add(label33, 0, 1);
            targetTableLayoutPanel.Controls.Add(this.whtXTextBox, 1, 1);
            targetTableLayoutPanel.Controls.Add(this.whtYTextBox, 2, 1);
            targetTableLayoutPanel.Controls.Add(this.whtLvTextBox, 3, 1);
            targetTableLayoutPanel.Controls.Add(label34, 0, 2);
            targetTableLayoutPanel.Controls.Add(this.redXTextBox, 1, 2);
            targetTableLayoutPanel.Controls.Add(this.redYTextBox, 2, 2);
            targetTableLayoutPanel.Controls.Add(this.redLvTextBox, 3, 2);
            targetTableLayoutPanel.Controls.Add(label35, 0, 3);
            targetTableLayoutPanel.Controls.Add(this.grnXTextBox, 1, 3);
            targetTableLayoutPanel.Controls.Add(this.grnYTextBox, 2, 3);
            targetTableLayoutPanel.Controls.Add(this.grnLvTextBox, 3, 3);
            targetTableLayoutPanel.Controls.Add(label36, 0, 4);
            targetTableLayoutPanel.Controls.Add(this.bluXTextBox, 1, 4);
            targetTableLayoutPanel.Controls.Add(this.bluYTextBox, 2, 4);
            targetTableLayoutPanel.Controls.Add(this.bluLvTextBox, 3, 4);
            targetTableLayoutPanel.Location = new System.Drawing.Point(28, 0);
            targetTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            targetTableLayoutPanel.Name = "targetTableLayoutPanel";
            targetTableLayoutPanel.RowCount = 5;
            targetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            targetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            targetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            targetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            targetTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            targetTableLayoutPanel.Size = new System.Drawing.Size(250, 148);
            targetTableLayoutPanel.TabIndex = 21;
            // 
            // label22
            // 
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label22.Location = new System.Drawing.Point(0, 0);
            label22.Margin = new System.Windows.Forms.Padding(0, 26, 0, 0);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(250, 18);
            label22.TabIndex = 0;
            label22.Text = "Threshold";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label40
            // 
            label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label40.Location = new System.Drawing.Point(0, 0);
            label40.Margin = new System.Windows.Forms.Padding(0);
            label40.Name = "label40";
            label40.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label40.Size = new System.Drawing.Size(131, 32);
            label40.TabIndex = 0;
            label40.Text = "White ΔE";
            label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // whiteDeltaETextBox
            // 
            this.whiteDeltaETextBox.AvailableValue = false;
            this.whiteDeltaETextBox.BackColor = System.Drawing.Color.White;
            this.whiteDeltaETextBox.Location = new System.Drawing.Point(0, 0);
            this.whiteDeltaETextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.whiteDeltaETextBox.Name = "whiteDeltaETextBox";
            this.whiteDeltaETextBox.OnlyDigit = false;
            this.whiteDeltaETextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whiteDeltaETextBox.Size = new System.Drawing.Size(119, 28);
            this.whiteDeltaETextBox.TabIndex = 22;
            this.whiteDeltaETextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label41
            // 
            label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label41.Location = new System.Drawing.Point(0, 0);
            label41.Margin = new System.Windows.Forms.Padding(0);
            label41.Name = "label41";
            label41.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label41.Size = new System.Drawing.Size(131, 32);
            label41.TabIndex = 0;
            label41.Text = "White Δuv";
            label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // whiteDeltauvTextBox
            // 
            this.whiteDeltauvTextBox.AvailableValue = false;
            this.whiteDeltauvTextBox.BackColor = System.Drawing.Color.White;
            this.whiteDeltauvTextBox.Location = new System.Drawing.Point(0, 0);
            this.whiteDeltauvTextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.whiteDeltauvTextBox.Name = "whiteDeltauvTextBox";
            this.whiteDeltauvTextBox.OnlyDigit = false;
            this.whiteDeltauvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whiteDeltauvTextBox.Size = new System.Drawing.Size(119, 28);
            this.whiteDeltauvTextBox.TabIndex = 23;
            this.whiteDeltauvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label42
            // 
            label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label42.Location = new System.Drawing.Point(0, 0);
            label42.Margin = new System.Windows.Forms.Padding(0);
            label42.Name = "label42";
            label42.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label42.Size = new System.Drawing.Size(131, 32);
            label42.TabIndex = 0;
            label42.Text = "White Lv ratio";
            label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // whiteLvRatioTextBox
            // 
            this.whiteLvRatioTextBox.AvailableValue = false;
            this.whiteLvRatioTextBox.BackColor = System.Drawing.Color.White;
            this.whiteLvRatioTextBox.Location = new System.Drawing.Point(0, 0);
            this.whiteLvRatioTextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.whiteLvRatioTextBox.Name = "whiteLvRatioTextBox";
            this.whiteLvRatioTextBox.OnlyDigit = false;
            this.whiteLvRatioTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whiteLvRatioTextBox.Size = new System.Drawing.Size(119, 28);
            this.whiteLvRatioTextBox.TabIndex = 24;
            this.whiteLvRatioTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label43
            // 
            label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label43.Location = new System.Drawing.Point(0, 0);
            label43.Margin = new System.Windows.Forms.Padding(0);
            label43.Name = "label43";
            label43.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label43.Size = new System.Drawing.Size(131, 32);
            label43.TabIndex = 0;
            label43.Text = "White Lv (cd/m²)";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // whiteLvTextBox
            // 
            this.whiteLvTextBox.AvailableValue = false;
            this.whiteLvTextBox.BackColor = System.Drawing.Color.White;
            this.whiteLvTextBox.Location = new System.Drawing.Point(0, 0);
            this.whiteLvTextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.whiteLvTextBox.Name = "whiteLvTextBox";
            this.whiteLvTextBox.OnlyDigit = false;
            this.whiteLvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.whiteLvTextBox.Size = new System.Drawing.Size(119, 28);
            this.whiteLvTextBox.TabIndex = 25;
            this.whiteLvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label44
            // 
            label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label44.Location = new System.Drawing.Point(0, 0);
            label44.Margin = new System.Windows.Forms.Padding(0);
            label44.Name = "label44";
            label44.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label44.Size = new System.Drawing.Size(131, 32);
            label44.TabIndex = 0;
            label44.Text = "RGB ΔE";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rgbDeltaETextBox
            // 
            this.rgbDeltaETextBox.AvailableValue = false;
            this.rgbDeltaETextBox.BackColor = System.Drawing.Color.White;
            this.rgbDeltaETextBox.Location = new System.Drawing.Point(0, 0);
            this.rgbDeltaETextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.rgbDeltaETextBox.Name = "rgbDeltaETextBox";
            this.rgbDeltaETextBox.OnlyDigit = false;
            this.rgbDeltaETextBox.Padding = new System.Windows.Forms.Padding(1);
            this.rgbDeltaETextBox.Size = new System.Drawing.Size(119, 28);
            this.rgbDeltaETextBox.TabIndex = 26;
            this.rgbDeltaETextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label45
            // 
            label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label45.Location = new System.Drawing.Point(0, 0);
            label45.Margin = new System.Windows.Forms.Padding(0);
            label45.Name = "label45";
            label45.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label45.Size = new System.Drawing.Size(131, 32);
            label45.TabIndex = 0;
            label45.Text = "RGB Δuv";
            label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rgbDeltauvTextBox
            // 
            this.rgbDeltauvTextBox.AvailableValue = false;
            this.rgbDeltauvTextBox.BackColor = System.Drawing.Color.White;
            this.rgbDeltauvTextBox.Location = new System.Drawing.Point(0, 0);
            this.rgbDeltauvTextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.rgbDeltauvTextBox.Name = "rgbDeltauvTextBox";
            this.rgbDeltauvTextBox.OnlyDigit = false;
            this.rgbDeltauvTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.rgbDeltauvTextBox.Size = new System.Drawing.Size(119, 28);
            this.rgbDeltauvTextBox.TabIndex = 27;
            this.rgbDeltauvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label46
            // 
            label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label46.Location = new System.Drawing.Point(0, 0);
            label46.Margin = new System.Windows.Forms.Padding(0);
            label46.Name = "label46";
            label46.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            label46.Size = new System.Drawing.Size(131, 32);
            label46.TabIndex = 0;
            label46.Text = "RGB Lv ratio";
            label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rgbLvRatioTextBox
            // 
            this.rgbLvRatioTextBox.AvailableValue = false;
            this.rgbLvRatioTextBox.BackColor = System.Drawing.Color.White;
            this.rgbLvRatioTextBox.Location = new System.Drawing.Point(0, 0);
            this.rgbLvRatioTextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.rgbLvRatioTextBox.Name = "rgbLvRatioTextBox";
            this.rgbLvRatioTextBox.OnlyDigit = false;
            this.rgbLvRatioTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.rgbLvRatioTextBox.Size = new System.Drawing.Size(119, 28);
            this.rgbLvRatioTextBox.TabIndex = 28;
            this.rgbLvRatioTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // thresholdTableLayoutPanel
            // 
            thresholdTableLayoutPanel.ColumnCount = 2;
            thresholdTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            thresholdTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            thresholdTableLayoutPanel.Controls.Add(label40, 0, 0);
            thresholdTableLayoutPanel.Controls.Add(this.whiteDeltaETextBox, 1, 0);
            thresholdTableLayoutPanel.Controls.Add(label41, 0, 1);
            thresholdTableLayoutPanel.Controls.Add(this.whiteDeltauvTextBox, 1, 1);
            thresholdTableLayoutPanel.Controls.Add(label42, 0, 2);
            thresholdTableLayoutPanel.Controls.Add(this.whiteLvRatioTextBox, 1, 2);
            thresholdTableLayoutPanel.Controls.Add(label43, 0, 3);
            thresholdTableLayoutPanel.Controls.Add(this.whiteLvTextBox, 1, 3);
            thresholdTableLayoutPanel.Controls.Add(label44, 0, 4);
            thresholdTableLayoutPanel.Controls.Add(this.rgbDeltaETextBox, 1, 4);
            thresholdTableLayoutPanel.Controls.Add(label45, 0, 5);
            thresholdTableLayoutPanel.Controls.Add(this.rgbDeltauvTextBox, 1, 5);
            thresholdTableLayoutPanel.Controls.Add(label46, 0, 6);
            thresholdTableLayoutPanel.Controls.Add(this.rgbLvRatioTextBox, 1, 6);
            thresholdTableLayoutPanel.Location = new System.Drawing.Point(28, 0);
            thresholdTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            thresholdTableLayoutPanel.Name = "thresholdTableLayoutPanel";
            thresholdTableLayoutPanel.RowCount = 7;
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            thresholdTableLayoutPanel.Size = new System.Drawing.Size(250, 224);
            thresholdTableLayoutPanel.TabIndex = 29;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.Controls.Add(label6);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel4);
            this.flowLayoutPanel3.Controls.Add(this.flowLayoutPanel12);
            this.flowLayoutPanel3.Controls.Add(label7);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel5);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel8);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel11);
            this.flowLayoutPanel3.Controls.Add(label17);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel14);
            this.flowLayoutPanel3.Controls.Add(flowLayoutPanel9);
            this.flowLayoutPanel3.Controls.Add(label18);
            this.flowLayoutPanel3.Controls.Add(targetTableLayoutPanel);
            this.flowLayoutPanel3.Controls.Add(label22);
            this.flowLayoutPanel3.Controls.Add(thresholdTableLayoutPanel);
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Padding = new System.Windows.Forms.Padding(28, 36, 0, 36);
            this.flowLayoutPanel3.Size = new System.Drawing.Size(280, 898);
            this.flowLayoutPanel3.TabIndex = 0;
            this.flowLayoutPanel3.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel3_MouseWheel);
            // 
            // scrollAblePanelControl1
            // 
            this.scrollAblePanelControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.scrollAblePanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollAblePanelControl1.EditablePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.scrollAblePanelControl1.EditablePanel.Controls.Add(this.flowLayoutPanel3);
            this.scrollAblePanelControl1.EditablePanel.Location = new System.Drawing.Point(-1, -1);
            this.scrollAblePanelControl1.EditablePanel.Name = "EditablePanel";
            this.scrollAblePanelControl1.EditablePanel.Size = new System.Drawing.Size(289, 657);
            this.scrollAblePanelControl1.Location = new System.Drawing.Point(0, 0);
            this.scrollAblePanelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.scrollAblePanelControl1.Name = "scrollAblePanelControl1";
            this.scrollAblePanelControl1.ScrollBarSize = 15;
            this.scrollAblePanelControl1.Size = new System.Drawing.Size(311, 656);
            this.scrollAblePanelControl1.TabIndex = 1;
            // 
            // startButton
            // 
            this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startButton.ButtonText = "Start";
            this.startButton.DimColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(217)))));
            this.startButton.DimTextColor = System.Drawing.Color.White;
            this.startButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.startButton.ForeColor = System.Drawing.Color.White;
            this.startButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(182)))), ((int)(((byte)(255)))));
            this.startButton.Location = new System.Drawing.Point(1030, 17);
            this.startButton.Margin = new System.Windows.Forms.Padding(0);
            this.startButton.Name = "startButton";
            this.startButton.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.startButton.NormalTextColor = System.Drawing.Color.White;
            this.startButton.OutLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(204)))), ((int)(((byte)(213)))));
            this.startButton.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(128)))), ((int)(((byte)(220)))));
            this.startButton.Size = new System.Drawing.Size(208, 44);
            this.startButton.TabIndex = 0;
            this.startButton.TextSize = 13F;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.startButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 656);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1270, 78);
            this.panel3.TabIndex = 1;
            // 
            // ColorimeterPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Controls.Add(this.panel3);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ColorimeterPage";
            this.Size = new System.Drawing.Size(1270, 734);
            this.VisibleChanged += new System.EventHandler(this.ColorimeterPage_VisibleChanged);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            this.scrollAblePanelControl1.EditablePanel.ResumeLayout(false);
            this.scrollAblePanelControl1.EditablePanel.PerformLayout();
            this.scrollAblePanelControl1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel12.ResumeLayout(false);
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel8.ResumeLayout(false);
            flowLayoutPanel11.ResumeLayout(false);
            flowLayoutPanel14.ResumeLayout(false);
            flowLayoutPanel9.ResumeLayout(false);
            targetTableLayoutPanel.ResumeLayout(false);
            thresholdTableLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView measureListView;
        private System.Windows.Forms.ListView ccMatrixListView;
        private System.Windows.Forms.Label resultFileLabel;
        private System.Windows.Forms.Label deviceNameLabel;
        private ColorExpertLED.Controls.CustomButton connectButton;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.ComboBox controlBoxList;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.ComboBox groupComboBox;
        private System.Windows.Forms.ComboBox cabinetComboBox;
        private System.Windows.Forms.ComboBox moduleComboBox;
        private System.Windows.Forms.ComboBox modeComboBox;
        private ColorExpertLED.CustomTextBox maxIterationTextBox;
        private ColorExpertLED.CustomTextBox whtXTextBox;
        private ColorExpertLED.CustomTextBox whtYTextBox;
        private ColorExpertLED.CustomTextBox whtLvTextBox;
        private ColorExpertLED.CustomTextBox redXTextBox;
        private ColorExpertLED.CustomTextBox redYTextBox;
        private ColorExpertLED.CustomTextBox redLvTextBox;
        private ColorExpertLED.CustomTextBox grnXTextBox;
        private ColorExpertLED.CustomTextBox grnYTextBox;
        private ColorExpertLED.CustomTextBox grnLvTextBox;
        private ColorExpertLED.CustomTextBox bluXTextBox;
        private ColorExpertLED.CustomTextBox bluYTextBox;
        private ColorExpertLED.CustomTextBox bluLvTextBox;
        private ColorExpertLED.CustomTextBox whiteDeltaETextBox;
        private ColorExpertLED.CustomTextBox whiteDeltauvTextBox;
        private ColorExpertLED.CustomTextBox whiteLvRatioTextBox;
        private ColorExpertLED.CustomTextBox whiteLvTextBox;
        private ColorExpertLED.CustomTextBox rgbDeltaETextBox;
        private ColorExpertLED.CustomTextBox rgbDeltauvTextBox;
        private ColorExpertLED.CustomTextBox rgbLvRatioTextBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private ScrollAblePanel.ScrollAblePanelControl scrollAblePanelControl1;
        private ColorExpertLED.Controls.CustomButton startButton;
        private System.Windows.Forms.Panel panel3;
    }
}
