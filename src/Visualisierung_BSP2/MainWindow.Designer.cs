namespace Visualisierung_BSP2
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.saveTransferButton = new System.Windows.Forms.ToolStripButton();
            this.loadTransferButton = new System.Windows.Forms.ToolStripButton();
            this.screenshotButton = new System.Windows.Forms.ToolStripButton();
            this.fullscreenButton = new System.Windows.Forms.ToolStripButton();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.channelGroup = new System.Windows.Forms.GroupBox();
            this.magnitudeRadio = new System.Windows.Forms.RadioButton();
            this.scalar1Radio = new System.Windows.Forms.RadioButton();
            this.scalar2Radio = new System.Windows.Forms.RadioButton();
            this.noneRadio = new System.Windows.Forms.RadioButton();
            this.magTF = new Visualisierung_BSP1.TransferFunction();
            this.s1TF = new Visualisierung_BSP1.TransferFunction();
            this.s2TF = new Visualisierung_BSP1.TransferFunction();
            this.arrowGroup = new System.Windows.Forms.GroupBox();
            this.arrowsCheck = new System.Windows.Forms.CheckBox();
            this.arrowResolutionLabel = new System.Windows.Forms.Label();
            this.arrowResolution = new System.Windows.Forms.NumericUpDown();
            this.arrowSizeLabel = new System.Windows.Forms.Label();
            this.arrowSize = new System.Windows.Forms.NumericUpDown();
            this.arrowColorButton = new System.Windows.Forms.Button();
            this.lineGroup = new System.Windows.Forms.GroupBox();
            this.linesCheck = new System.Windows.Forms.CheckBox();
            this.lineCountLabel = new System.Windows.Forms.Label();
            this.lineCount = new System.Windows.Forms.NumericUpDown();
            this.lineLengthLabel = new System.Windows.Forms.Label();
            this.lineLength = new System.Windows.Forms.NumericUpDown();
            this.lineStepLabel = new System.Windows.Forms.Label();
            this.lineStep = new System.Windows.Forms.NumericUpDown();
            this.lineColorButton = new System.Windows.Forms.Button();
            this.eulerRadio = new System.Windows.Forms.RadioButton();
            this.rungeKuttaRadio = new System.Windows.Forms.RadioButton();
            this.evenlySpacedCheck = new System.Windows.Forms.CheckBox();
            this.dsepLabel = new System.Windows.Forms.Label();
            this.dsep = new System.Windows.Forms.NumericUpDown();
            this.dtestLabel = new System.Windows.Forms.Label();
            this.dtest = new System.Windows.Forms.NumericUpDown();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.saveTransferDialog = new System.Windows.Forms.SaveFileDialog();
            this.loadTransferDialog = new System.Windows.Forms.OpenFileDialog();
            this.screenshotDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip.SuspendLayout();
            this.sidePanel.SuspendLayout();
            this.channelGroup.SuspendLayout();
            this.arrowGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arrowResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowSize)).BeginInit();
            this.lineGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtest)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.saveTransferButton,
            this.loadTransferButton,
            this.screenshotButton,
            this.zoomInButton,
            this.zoomOutButton,
            this.fullscreenButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // openButton
            // 
            this.openButton.Image = global::Visualisierung_BSP2.Properties.Resources.open;
            this.openButton.Name = "openButton";
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // saveTransferButton
            // 
            this.saveTransferButton.Image = global::Visualisierung_BSP2.Properties.Resources.save_transfer;
            this.saveTransferButton.Name = "saveTransferButton";
            this.saveTransferButton.Text = "Save transfer function";
            this.saveTransferButton.Click += new System.EventHandler(this.saveTransferButton_Click);
            // 
            // loadTransferButton
            // 
            this.loadTransferButton.Image = global::Visualisierung_BSP2.Properties.Resources.load_transfer;
            this.loadTransferButton.Name = "loadTransferButton";
            this.loadTransferButton.Text = "Load transfer function";
            this.loadTransferButton.Click += new System.EventHandler(this.loadTransferButton_Click);
            // 
            // screenshotButton
            // 
            this.screenshotButton.Image = global::Visualisierung_BSP2.Properties.Resources.screenshot;
            this.screenshotButton.Name = "screenshotButton";
            this.screenshotButton.Text = "Screenshot";
            this.screenshotButton.Click += new System.EventHandler(this.screenshotButton_Click);
            // 
            // zoomInButton
            // 
            this.zoomInButton.Image = global::Visualisierung_BSP2.Properties.Resources.zoom_in;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Text = "Zoom in";
            this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.Image = global::Visualisierung_BSP2.Properties.Resources.zoom_out;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Text = "Zoom out";
            this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
            // 
            // fullscreenButton
            // 
            this.fullscreenButton.Image = global::Visualisierung_BSP2.Properties.Resources.fullscreen;
            this.fullscreenButton.Name = "fullscreenButton";
            this.fullscreenButton.Text = "Fullscreen";
            this.fullscreenButton.Click += new System.EventHandler(this.fullscreenButton_Click);
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.channelGroup);
            this.sidePanel.Controls.Add(this.magTF);
            this.sidePanel.Controls.Add(this.s1TF);
            this.sidePanel.Controls.Add(this.s2TF);
            this.sidePanel.Controls.Add(this.arrowGroup);
            this.sidePanel.Controls.Add(this.lineGroup);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.sidePanel.Location = new System.Drawing.Point(580, 25);
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(420, 675);
            this.sidePanel.TabIndex = 1;
            // 
            // channelGroup
            // 
            this.channelGroup.Controls.Add(this.magnitudeRadio);
            this.channelGroup.Controls.Add(this.scalar1Radio);
            this.channelGroup.Controls.Add(this.scalar2Radio);
            this.channelGroup.Controls.Add(this.noneRadio);
            this.channelGroup.Location = new System.Drawing.Point(10, 5);
            this.channelGroup.Name = "channelGroup";
            this.channelGroup.Size = new System.Drawing.Size(400, 45);
            this.channelGroup.TabIndex = 0;
            this.channelGroup.TabStop = false;
            this.channelGroup.Text = "Channel";
            // 
            // magnitudeRadio
            // 
            this.magnitudeRadio.Checked = true;
            this.magnitudeRadio.Location = new System.Drawing.Point(10, 18);
            this.magnitudeRadio.Name = "magnitudeRadio";
            this.magnitudeRadio.Size = new System.Drawing.Size(90, 20);
            this.magnitudeRadio.TabIndex = 0;
            this.magnitudeRadio.TabStop = true;
            this.magnitudeRadio.Text = "Magnitude";
            this.magnitudeRadio.CheckedChanged += new System.EventHandler(this.channelRadio_CheckedChanged);
            // 
            // scalar1Radio
            // 
            this.scalar1Radio.Location = new System.Drawing.Point(110, 18);
            this.scalar1Radio.Name = "scalar1Radio";
            this.scalar1Radio.Size = new System.Drawing.Size(90, 20);
            this.scalar1Radio.TabIndex = 1;
            this.scalar1Radio.Text = "Scalar 1";
            this.scalar1Radio.CheckedChanged += new System.EventHandler(this.channelRadio_CheckedChanged);
            // 
            // scalar2Radio
            // 
            this.scalar2Radio.Location = new System.Drawing.Point(210, 18);
            this.scalar2Radio.Name = "scalar2Radio";
            this.scalar2Radio.Size = new System.Drawing.Size(90, 20);
            this.scalar2Radio.TabIndex = 2;
            this.scalar2Radio.Text = "Scalar 2";
            this.scalar2Radio.CheckedChanged += new System.EventHandler(this.channelRadio_CheckedChanged);
            // 
            // noneRadio
            // 
            this.noneRadio.Location = new System.Drawing.Point(310, 18);
            this.noneRadio.Name = "noneRadio";
            this.noneRadio.Size = new System.Drawing.Size(80, 20);
            this.noneRadio.TabIndex = 3;
            this.noneRadio.Text = "None";
            this.noneRadio.CheckedChanged += new System.EventHandler(this.channelRadio_CheckedChanged);
            // 
            // magTF
            // 
            this.magTF.Location = new System.Drawing.Point(10, 55);
            this.magTF.Name = "magTF";
            this.magTF.Size = new System.Drawing.Size(400, 220);
            this.magTF.TabIndex = 1;
            this.magTF.OnChange += new Visualisierung_BSP1.TFchangedEventHandler(this.transferFunction_OnChange);
            // 
            // s1TF
            // 
            this.s1TF.Location = new System.Drawing.Point(10, 55);
            this.s1TF.Name = "s1TF";
            this.s1TF.Size = new System.Drawing.Size(400, 220);
            this.s1TF.TabIndex = 2;
            this.s1TF.Visible = false;
            this.s1TF.OnChange += new Visualisierung_BSP1.TFchangedEventHandler(this.transferFunction_OnChange);
            // 
            // s2TF
            // 
            this.s2TF.Location = new System.Drawing.Point(10, 55);
            this.s2TF.Name = "s2TF";
            this.s2TF.Size = new System.Drawing.Size(400, 220);
            this.s2TF.TabIndex = 3;
            this.s2TF.Visible = false;
            this.s2TF.OnChange += new Visualisierung_BSP1.TFchangedEventHandler(this.transferFunction_OnChange);
            // 
            // arrowGroup
            // 
            this.arrowGroup.Controls.Add(this.arrowsCheck);
            this.arrowGroup.Controls.Add(this.arrowResolutionLabel);
            this.arrowGroup.Controls.Add(this.arrowResolution);
            this.arrowGroup.Controls.Add(this.arrowSizeLabel);
            this.arrowGroup.Controls.Add(this.arrowSize);
            this.arrowGroup.Controls.Add(this.arrowColorButton);
            this.arrowGroup.Location = new System.Drawing.Point(10, 285);
            this.arrowGroup.Name = "arrowGroup";
            this.arrowGroup.Size = new System.Drawing.Size(400, 75);
            this.arrowGroup.TabIndex = 4;
            this.arrowGroup.TabStop = false;
            this.arrowGroup.Text = "Arrows";
            // 
            // arrowsCheck
            // 
            this.arrowsCheck.Location = new System.Drawing.Point(10, 20);
            this.arrowsCheck.Name = "arrowsCheck";
            this.arrowsCheck.Size = new System.Drawing.Size(100, 20);
            this.arrowsCheck.TabIndex = 0;
            this.arrowsCheck.Text = "Arrows";
            this.arrowsCheck.CheckedChanged += new System.EventHandler(this.viewSetting_Changed);
            // 
            // arrowResolutionLabel
            // 
            this.arrowResolutionLabel.Location = new System.Drawing.Point(10, 47);
            this.arrowResolutionLabel.Name = "arrowResolutionLabel";
            this.arrowResolutionLabel.Size = new System.Drawing.Size(60, 20);
            this.arrowResolutionLabel.TabIndex = 1;
            this.arrowResolutionLabel.Text = "Resolution";
            // 
            // arrowResolution
            // 
            this.arrowResolution.Location = new System.Drawing.Point(70, 45);
            this.arrowResolution.Maximum = new decimal(new int[] {200, 0, 0, 0});
            this.arrowResolution.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.arrowResolution.Name = "arrowResolution";
            this.arrowResolution.Size = new System.Drawing.Size(60, 20);
            this.arrowResolution.TabIndex = 2;
            this.arrowResolution.Value = new decimal(new int[] {20, 0, 0, 0});
            this.arrowResolution.ValueChanged += new System.EventHandler(this.viewSetting_Changed);
            // 
            // arrowSizeLabel
            // 
            this.arrowSizeLabel.Location = new System.Drawing.Point(140, 47);
            this.arrowSizeLabel.Name = "arrowSizeLabel";
            this.arrowSizeLabel.Size = new System.Drawing.Size(60, 20);
            this.arrowSizeLabel.TabIndex = 3;
            this.arrowSizeLabel.Text = "Size";
            // 
            // arrowSize
            // 
            this.arrowSize.Location = new System.Drawing.Point(200, 45);
            this.arrowSize.Maximum = new decimal(new int[] {200, 0, 0, 0});
            this.arrowSize.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.arrowSize.Name = "arrowSize";
            this.arrowSize.Size = new System.Drawing.Size(60, 20);
            this.arrowSize.TabIndex = 4;
            this.arrowSize.Value = new decimal(new int[] {20, 0, 0, 0});
            this.arrowSize.ValueChanged += new System.EventHandler(this.viewSetting_Changed);
            // 
            // arrowColorButton
            // 
            this.arrowColorButton.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
            this.arrowColorButton.Location = new System.Drawing.Point(300, 43);
            this.arrowColorButton.Name = "arrowColorButton";
            this.arrowColorButton.Size = new System.Drawing.Size(60, 22);
            this.arrowColorButton.TabIndex = 5;
            this.arrowColorButton.Text = "Colour";
            this.arrowColorButton.UseVisualStyleBackColor = false;
            this.arrowColorButton.Click += new System.EventHandler(this.arrowColorButton_Click);
            // 
            // lineGroup
            // 
            this.lineGroup.Controls.Add(this.linesCheck);
            this.lineGroup.Controls.Add(this.lineCountLabel);
            this.lineGroup.Controls.Add(this.lineCount);
            this.lineGroup.Controls.Add(this.lineLengthLabel);
            this.lineGroup.Controls.Add(this.lineLength);
            this.lineGroup.Controls.Add(this.lineStepLabel);
            this.lineGroup.Controls.Add(this.lineStep);
            this.lineGroup.Controls.Add(this.lineColorButton);
            this.lineGroup.Controls.Add(this.eulerRadio);
            this.lineGroup.Controls.Add(this.rungeKuttaRadio);
            this.lineGroup.Controls.Add(this.evenlySpacedCheck);
            this.lineGroup.Controls.Add(this.dsepLabel);
            this.lineGroup.Controls.Add(this.dsep);
            this.lineGroup.Controls.Add(this.dtestLabel);
            this.lineGroup.Controls.Add(this.dtest);
            this.lineGroup.Location = new System.Drawing.Point(10, 365);
            this.lineGroup.Name = "lineGroup";
            this.lineGroup.Size = new System.Drawing.Size(400, 130);
            this.lineGroup.TabIndex = 5;
            this.lineGroup.TabStop = false;
            this.lineGroup.Text = "Streamlines";
            // 
            // linesCheck
            // 
            this.linesCheck.Location = new System.Drawing.Point(10, 20);
            this.linesCheck.Name = "linesCheck";
            this.linesCheck.Size = new System.Drawing.Size(100, 20);
            this.linesCheck.TabIndex = 0;
            this.linesCheck.Text = "Streamlines";
            this.linesCheck.CheckedChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // lineCountLabel
            // 
            this.lineCountLabel.Location = new System.Drawing.Point(10, 47);
            this.lineCountLabel.Name = "lineCountLabel";
            this.lineCountLabel.Size = new System.Drawing.Size(60, 20);
            this.lineCountLabel.TabIndex = 1;
            this.lineCountLabel.Text = "Count";
            // 
            // lineCount
            // 
            this.lineCount.Location = new System.Drawing.Point(70, 45);
            this.lineCount.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.lineCount.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.lineCount.Name = "lineCount";
            this.lineCount.Size = new System.Drawing.Size(60, 20);
            this.lineCount.TabIndex = 2;
            this.lineCount.Value = new decimal(new int[] {100, 0, 0, 0});
            this.lineCount.ValueChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // lineLengthLabel
            // 
            this.lineLengthLabel.Location = new System.Drawing.Point(140, 47);
            this.lineLengthLabel.Name = "lineLengthLabel";
            this.lineLengthLabel.Size = new System.Drawing.Size(60, 20);
            this.lineLengthLabel.TabIndex = 3;
            this.lineLengthLabel.Text = "Length";
            // 
            // lineLength
            // 
            this.lineLength.Location = new System.Drawing.Point(200, 45);
            this.lineLength.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.lineLength.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.lineLength.Name = "lineLength";
            this.lineLength.Size = new System.Drawing.Size(60, 20);
            this.lineLength.TabIndex = 4;
            this.lineLength.Value = new decimal(new int[] {30, 0, 0, 0});
            this.lineLength.ValueChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // lineStepLabel
            // 
            this.lineStepLabel.Location = new System.Drawing.Point(270, 47);
            this.lineStepLabel.Name = "lineStepLabel";
            this.lineStepLabel.Size = new System.Drawing.Size(60, 20);
            this.lineStepLabel.TabIndex = 5;
            this.lineStepLabel.Text = "Step";
            // 
            // lineStep
            // 
            this.lineStep.DecimalPlaces = 3;
            this.lineStep.Increment = new decimal(new int[] {1, 0, 0, 196608});
            this.lineStep.Location = new System.Drawing.Point(330, 45);
            this.lineStep.Maximum = new decimal(new int[] {100, 0, 0, 0});
            this.lineStep.Minimum = new decimal(new int[] {1, 0, 0, 196608});
            this.lineStep.Name = "lineStep";
            this.lineStep.Size = new System.Drawing.Size(60, 20);
            this.lineStep.TabIndex = 6;
            this.lineStep.Value = new decimal(new int[] {1, 0, 0, 131072});
            this.lineStep.ValueChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // lineColorButton
            // 
            this.lineColorButton.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
            this.lineColorButton.Location = new System.Drawing.Point(300, 16);
            this.lineColorButton.Name = "lineColorButton";
            this.lineColorButton.Size = new System.Drawing.Size(60, 22);
            this.lineColorButton.TabIndex = 7;
            this.lineColorButton.Text = "Colour";
            this.lineColorButton.UseVisualStyleBackColor = false;
            this.lineColorButton.Click += new System.EventHandler(this.lineColorButton_Click);
            // 
            // eulerRadio
            // 
            this.eulerRadio.Checked = true;
            this.eulerRadio.Location = new System.Drawing.Point(10, 72);
            this.eulerRadio.Name = "eulerRadio";
            this.eulerRadio.Size = new System.Drawing.Size(100, 20);
            this.eulerRadio.TabIndex = 8;
            this.eulerRadio.Text = "Euler";
            this.eulerRadio.CheckedChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // rungeKuttaRadio
            // 
            this.rungeKuttaRadio.Location = new System.Drawing.Point(110, 72);
            this.rungeKuttaRadio.Name = "rungeKuttaRadio";
            this.rungeKuttaRadio.Size = new System.Drawing.Size(100, 20);
            this.rungeKuttaRadio.TabIndex = 9;
            this.rungeKuttaRadio.Text = "Runge-Kutta";
            this.rungeKuttaRadio.CheckedChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // evenlySpacedCheck
            // 
            this.evenlySpacedCheck.Location = new System.Drawing.Point(10, 99);
            this.evenlySpacedCheck.Name = "evenlySpacedCheck";
            this.evenlySpacedCheck.Size = new System.Drawing.Size(110, 20);
            this.evenlySpacedCheck.TabIndex = 10;
            this.evenlySpacedCheck.Text = "Evenly spaced";
            this.evenlySpacedCheck.CheckedChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // dsepLabel
            // 
            this.dsepLabel.Location = new System.Drawing.Point(140, 101);
            this.dsepLabel.Name = "dsepLabel";
            this.dsepLabel.Size = new System.Drawing.Size(60, 20);
            this.dsepLabel.TabIndex = 11;
            this.dsepLabel.Text = "Dsep";
            // 
            // dsep
            // 
            this.dsep.DecimalPlaces = 2;
            this.dsep.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.dsep.Location = new System.Drawing.Point(200, 99);
            this.dsep.Maximum = new decimal(new int[] {100, 0, 0, 0});
            this.dsep.Minimum = new decimal(new int[] {1, 0, 0, 131072});
            this.dsep.Name = "dsep";
            this.dsep.Size = new System.Drawing.Size(60, 20);
            this.dsep.TabIndex = 12;
            this.dsep.Value = new decimal(new int[] {1, 0, 0, 0});
            this.dsep.ValueChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // dtestLabel
            // 
            this.dtestLabel.Location = new System.Drawing.Point(270, 101);
            this.dtestLabel.Name = "dtestLabel";
            this.dtestLabel.Size = new System.Drawing.Size(60, 20);
            this.dtestLabel.TabIndex = 13;
            this.dtestLabel.Text = "Dtest";
            // 
            // dtest
            // 
            this.dtest.DecimalPlaces = 2;
            this.dtest.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.dtest.Location = new System.Drawing.Point(330, 99);
            this.dtest.Maximum = new decimal(new int[] {100, 0, 0, 0});
            this.dtest.Minimum = new decimal(new int[] {1, 0, 0, 131072});
            this.dtest.Name = "dtest";
            this.dtest.Size = new System.Drawing.Size(60, 20);
            this.dtest.TabIndex = 14;
            this.dtest.Value = new decimal(new int[] {5, 0, 0, 65536});
            this.dtest.ValueChanged += new System.EventHandler(this.lineSetting_Changed);
            // 
            // viewPanel
            // 
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewPanel.Location = new System.Drawing.Point(0, 25);
            this.viewPanel.Name = "viewPanel";
            this.viewPanel.Size = new System.Drawing.Size(580, 675);
            this.viewPanel.TabIndex = 2;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Flow dataset (*.gri;*.dat)|*.gri;*.dat";
            // 
            // saveTransferDialog
            // 
            this.saveTransferDialog.Filter = "Transfer function (*.tf)|*.tf";
            // 
            // loadTransferDialog
            // 
            this.loadTransferDialog.Filter = "Transfer function (*.tf)|*.tf";
            // 
            // screenshotDialog
            // 
            this.screenshotDialog.Filter = "PNG image (*.png)|*.png";
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.viewPanel);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.toolStrip);
            this.Name = "MainWindow";
            this.Text = "Visualisierung";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.channelGroup.ResumeLayout(false);
            this.arrowGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.arrowResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowSize)).EndInit();
            this.lineGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton openButton;
        internal System.Windows.Forms.ToolStripButton zoomInButton;
        internal System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripButton saveTransferButton;
        private System.Windows.Forms.ToolStripButton loadTransferButton;
        private System.Windows.Forms.ToolStripButton screenshotButton;
        internal System.Windows.Forms.ToolStripButton fullscreenButton;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.GroupBox channelGroup;
        internal System.Windows.Forms.RadioButton magnitudeRadio;
        internal System.Windows.Forms.RadioButton scalar1Radio;
        internal System.Windows.Forms.RadioButton scalar2Radio;
        internal System.Windows.Forms.RadioButton noneRadio;
        internal Visualisierung_BSP1.TransferFunction magTF;
        internal Visualisierung_BSP1.TransferFunction s1TF;
        internal Visualisierung_BSP1.TransferFunction s2TF;
        private System.Windows.Forms.GroupBox arrowGroup;
        internal System.Windows.Forms.CheckBox arrowsCheck;
        private System.Windows.Forms.Label arrowResolutionLabel;
        internal System.Windows.Forms.NumericUpDown arrowResolution;
        private System.Windows.Forms.Label arrowSizeLabel;
        internal System.Windows.Forms.NumericUpDown arrowSize;
        private System.Windows.Forms.Button arrowColorButton;
        private System.Windows.Forms.GroupBox lineGroup;
        internal System.Windows.Forms.CheckBox linesCheck;
        private System.Windows.Forms.Label lineCountLabel;
        internal System.Windows.Forms.NumericUpDown lineCount;
        private System.Windows.Forms.Label lineLengthLabel;
        internal System.Windows.Forms.NumericUpDown lineLength;
        private System.Windows.Forms.Label lineStepLabel;
        internal System.Windows.Forms.NumericUpDown lineStep;
        private System.Windows.Forms.Button lineColorButton;
        internal System.Windows.Forms.RadioButton eulerRadio;
        internal System.Windows.Forms.RadioButton rungeKuttaRadio;
        internal System.Windows.Forms.CheckBox evenlySpacedCheck;
        private System.Windows.Forms.Label dsepLabel;
        internal System.Windows.Forms.NumericUpDown dsep;
        private System.Windows.Forms.Label dtestLabel;
        internal System.Windows.Forms.NumericUpDown dtest;
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.SaveFileDialog saveTransferDialog;
        private System.Windows.Forms.OpenFileDialog loadTransferDialog;
        private System.Windows.Forms.SaveFileDialog screenshotDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
