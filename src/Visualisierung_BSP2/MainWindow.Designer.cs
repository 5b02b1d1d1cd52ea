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
            this.sidePanel = new System.Windows.Forms.Panel();
            this.channelGroup = new System.Windows.Forms.GroupBox();
            this.magnitudeRadio = new System.Windows.Forms.RadioButton();
            this.scalar1Radio = new System.Windows.Forms.RadioButton();
            this.scalar2Radio = new System.Windows.Forms.RadioButton();
            this.noneRadio = new System.Windows.Forms.RadioButton();
            this.magTF = new Visualisierung_BSP1.TransferFunction();
            this.s1TF = new Visualisierung_BSP1.TransferFunction();
            this.s2TF = new Visualisierung_BSP1.TransferFunction();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip.SuspendLayout();
            this.sidePanel.SuspendLayout();
            this.channelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.zoomInButton,
            this.zoomOutButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1100, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // openButton
            // 
            this.openButton.Image = global::Visualisierung_BSP2.Properties.Resources.open;
            this.openButton.Name = "openButton";
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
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
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.channelGroup);
            this.sidePanel.Controls.Add(this.magTF);
            this.sidePanel.Controls.Add(this.s1TF);
            this.sidePanel.Controls.Add(this.s2TF);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.sidePanel.Location = new System.Drawing.Point(680, 25);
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
            // viewPanel
            // 
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewPanel.Location = new System.Drawing.Point(0, 25);
            this.viewPanel.Name = "viewPanel";
            this.viewPanel.Size = new System.Drawing.Size(680, 675);
            this.viewPanel.TabIndex = 2;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Flow dataset (*.gri;*.dat)|*.gri;*.dat";
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.viewPanel);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.toolStrip);
            this.Name = "MainWindow";
            this.Text = "Visualisierung";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.channelGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.GroupBox channelGroup;
        internal System.Windows.Forms.RadioButton magnitudeRadio;
        internal System.Windows.Forms.RadioButton scalar1Radio;
        internal System.Windows.Forms.RadioButton scalar2Radio;
        internal System.Windows.Forms.RadioButton noneRadio;
        internal Visualisierung_BSP1.TransferFunction magTF;
        internal Visualisierung_BSP1.TransferFunction s1TF;
        internal Visualisierung_BSP1.TransferFunction s2TF;
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
