using System;
using System.Drawing;
using System.Windows.Forms;
using CSGL12;
using Visualisierung_BSP1;

namespace Visualisierung_BSP2
{
    /// <summary>
    /// Main window: loads a dataset into a FlowViewer and joins the side panel's channel choice and
    /// the three transfer function editors (magnitude, scalar 1, scalar 2) to it.
    /// </summary>
    public partial class MainWindow : Form
    {
        internal FlowViewer viewer;
        private Point lastMousePosition;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                openDataset(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Loads the dataset and replaces the viewer; on failure the current view stays.
        /// </summary>
        internal void openDataset(string filename)
        {
            FlowData fd = new FlowData();
            bool loaded;
            try
            {
                loaded = fd.loadDataset(filename);
            }
            catch (Exception)
            {
                loaded = false;
            }
            if (!loaded)
            {
                MessageBox.Show("The file could not be read as a flow dataset: " + filename);
                return;
            }
            // The 2D speed becomes channel 7, the magnitude the viewer draws.
            fd.createChannelVectorLength(0, 1, -1);

            if (viewer != null)
            {
                viewer.Delete();
                viewer.Dispose();
            }
            viewer = new FlowViewer(fd);
            viewer.Dock = DockStyle.Fill;
            applyViewerSettings();
            viewer.OnLoadReady += viewer_OnLoadReady;
            viewer.MouseDown += viewer_MouseDown;
            viewer.MouseMove += viewer_MouseMove;
            viewPanel.Controls.Add(viewer);
        }

        /// <summary>
        /// Hands the side panel's current settings to the viewer.
        /// </summary>
        private void applyViewerSettings()
        {
            viewer.ShowMagnitude = magnitudeRadio.Checked;
            viewer.ShowScalar1 = scalar1Radio.Checked;
            viewer.ShowScalar2 = scalar2Radio.Checked;
            viewer.ShowArrows = arrowsCheck.Checked;
            viewer.ArrowResolution = (int)arrowResolution.Value;
            viewer.ArrowSize = (int)arrowSize.Value;
            viewer.ArrowColor = arrowColorButton.BackColor;
            viewer.ShowLines = linesCheck.Checked;
            viewer.LineCount = (int)lineCount.Value;
            viewer.LineLength = (int)lineLength.Value;
            viewer.LineDT = (float)lineStep.Value;
            viewer.LineColor = lineColorButton.BackColor;
            viewer.LineMethod = rungeKuttaRadio.Checked;
            viewer.EvenlySpaced = evenlySpacedCheck.Checked;
            viewer.Dsep = (float)dsep.Value;
            viewer.Dtest = (float)dtest.Value;
        }

        private void viewer_OnLoadReady(object sender, EventArgs e)
        {
            magTF.setHistogram(viewer.GetMagHistogram(256));
            s1TF.setHistogram(viewer.GetS1Histogram(256));
            s2TF.setHistogram(viewer.GetS2Histogram(256));
            applyTransferFunction(magTF);
            applyTransferFunction(s1TF);
            applyTransferFunction(s2TF);
        }

        private void transferFunction_OnChange(object sender, EventArgs e)
        {
            applyTransferFunction((TransferFunction)sender);
        }

        /// <summary>
        /// Uploads the editor's colours into its channel's transfer texture and redraws its legend.
        /// </summary>
        private void applyTransferFunction(TransferFunction tf)
        {
            if (viewer == null)
            {
                return;
            }
            int texture = viewer.TransferTextureMag;
            int channel = 7;
            if (tf == s1TF)
            {
                texture = viewer.TransferTextureS1;
                channel = 3;
            }
            else if (tf == s2TF)
            {
                texture = viewer.TransferTextureS2;
                channel = 4;
            }

            float[] texels = tf.getTranferTex();
            GL gl = viewer.GetGL();
            gl.glBindTexture(GL.GL_TEXTURE_1D, texture);
            gl.glTexImage1D(GL.GL_TEXTURE_1D, 0, GL.GL_RGB, texels.Length / 3, 0, GL.GL_RGB, GL.GL_FLOAT, texels);
            viewer.CreateLegendTexture(channel, tf);
            viewer.Invalidate();
        }

        private void channelRadio_CheckedChanged(object sender, EventArgs e)
        {
            magTF.Visible = magnitudeRadio.Checked;
            s1TF.Visible = scalar1Radio.Checked;
            s2TF.Visible = scalar2Radio.Checked;
            arrowSetting_Changed(sender, e);
        }

        private void arrowSetting_Changed(object sender, EventArgs e)
        {
            if (viewer != null)
            {
                applyViewerSettings();
                viewer.Invalidate();
            }
        }

        /// <summary>
        /// The streamlines are traced again with the new settings.
        /// </summary>
        private void lineSetting_Changed(object sender, EventArgs e)
        {
            if (viewer != null)
            {
                applyViewerSettings();
                viewer.CreateStreamlines();
                viewer.Invalidate();
            }
        }

        private void arrowColorButton_Click(object sender, EventArgs e)
        {
            if (chooseColor(arrowColorButton))
            {
                arrowSetting_Changed(sender, e);
            }
        }

        private void lineColorButton_Click(object sender, EventArgs e)
        {
            if (chooseColor(lineColorButton))
            {
                lineSetting_Changed(sender, e);
            }
        }

        /// <summary>
        /// Lets the user pick the colour that the button shows.
        /// </summary>
        private bool chooseColor(Button button)
        {
            colorDialog.Color = button.BackColor;
            if (colorDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            button.BackColor = colorDialog.Color;
            return true;
        }

        private void zoomInButton_Click(object sender, EventArgs e)
        {
            if (viewer != null)
            {
                viewer.ZoomIn();
                viewer.Invalidate();
            }
        }

        private void zoomOutButton_Click(object sender, EventArgs e)
        {
            if (viewer != null)
            {
                viewer.ZoomOut();
                viewer.Invalidate();
            }
        }

        private void viewer_MouseDown(object sender, MouseEventArgs e)
        {
            lastMousePosition = e.Location;
        }

        /// <summary>
        /// Dragging with the left button pans the view by the mouse's movement in pixels.
        /// </summary>
        private void viewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                viewer.Translation = new Point(viewer.Translation.X + e.X - lastMousePosition.X, viewer.Translation.Y + e.Y - lastMousePosition.Y);
                lastMousePosition = e.Location;
                viewer.Invalidate();
            }
        }
    }
}
