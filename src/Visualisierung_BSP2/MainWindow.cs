/*
 * Opens a flow dataset through FlowData, adds its speed channel and puts a new FlowViewer into
 * viewPanel in place of the old one. Every side-panel change copies all settings into the viewer
 * again, then either redraws or, for streamline settings, retraces first. When the viewer reports
 * it has loaded, each of the three editors gets its channel's histogram, and its colours are
 * uploaded to that channel's 1D texture. The same upload runs again on every editor change. The
 * window also handles zoom, drag panning, borderless fullscreen, saving and loading colour markers
 * as text, and screenshots.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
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
        /// <summary>
        /// Null until the first dataset opens, so the button and setting handlers check it first;
        /// the mouse handlers don't, since they are only attached to an existing viewer.
        /// </summary>
        internal FlowViewer viewer;
        /// <summary>
        /// Updated on every move as well as on press, so each move adds only the distance since the
        /// previous event.
        /// </summary>
        private Point lastMousePosition;
        /// <summary>
        /// Set when entering fullscreen and restored when leaving it.
        /// </summary>
        private FormWindowState stateBeforeFullscreen;
        private Rectangle boundsBeforeFullscreen;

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
            // Any exception from loading, such as a grid file that ends early, takes the same path
            // as a false return.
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
                // Returning here, before the old viewer is touched, keeps the current view.
                return;
            }
            // The 2D speed becomes channel 7, the magnitude the viewer draws.
            fd.createChannelVectorLength(0, 1, -1);

            if (viewer != null)
            {
                viewer.Delete();
                // Disposing a control also removes it from its parent's Controls, so viewPanel
                // never holds two viewers.
                viewer.Dispose();
            }
            viewer = new FlowViewer(fd);
            viewer.Dock = DockStyle.Fill;
            // Settings are applied before the viewer joins the panel, so its first picture already
            // matches the side panel.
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
            // The decimal values of the numeric controls are cast, so int settings drop any
            // fraction.
            viewer.ArrowResolution = (int)arrowResolution.Value;
            viewer.ArrowSize = (int)arrowSize.Value;
            viewer.ArrowColor = arrowColorButton.BackColor;
            viewer.ShowLines = linesCheck.Checked;
            viewer.LineCount = (int)lineCount.Value;
            viewer.LineLength = (int)lineLength.Value;
            viewer.LineDT = (float)lineStep.Value;
            viewer.LineColor = lineColorButton.BackColor;
            // True selects Runge-Kutta; false selects the other method.
            viewer.LineMethod = rungeKuttaRadio.Checked;
            viewer.EvenlySpaced = evenlySpacedCheck.Checked;
            viewer.Dsep = (float)dsep.Value;
            viewer.Dtest = (float)dtest.Value;
        }

        private void viewer_OnLoadReady(object sender, EventArgs e)
        {
            // 256 classes per channel; the histograms are set before the textures are uploaded.
            magTF.setHistogram(viewer.GetMagHistogram(256));
            s1TF.setHistogram(viewer.GetS1Histogram(256));
            s2TF.setHistogram(viewer.GetS2Histogram(256));
            // Uploading all three at once means every channel has a texture before the user edits
            // anything.
            applyTransferFunction(magTF);
            applyTransferFunction(s1TF);
            applyTransferFunction(s2TF);
        }

        private void transferFunction_OnChange(object sender, EventArgs e)
        {
            // Only transfer function editors may raise this; any other sender throws an
            // InvalidCastException.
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
            // Defaults to the magnitude texture and channel 7, the speed channel from openDataset;
            // any editor other than s1TF and s2TF ends up here.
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

            // The array holds RGB triples, so Length / 3 is the texel count; for example, 768
            // floats make 256 texels.
            float[] texels = tf.getTranferTex();
            GL gl = viewer.GetGL();
            gl.glBindTexture(GL.GL_TEXTURE_1D, texture);
            gl.glTexImage1D(GL.GL_TEXTURE_1D, 0, GL.GL_RGB, texels.Length / 3, 0, GL.GL_RGB, GL.GL_FLOAT, texels);
            // The legend is rebuilt after the upload, from the same editor.
            viewer.CreateLegendTexture(channel, tf);
            viewer.Invalidate();
        }

        private void channelRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Only the editor of the checked channel is visible; with None, none of them is.
            magTF.Visible = magnitudeRadio.Checked;
            s1TF.Visible = scalar1Radio.Checked;
            s2TF.Visible = scalar2Radio.Checked;
            viewSetting_Changed(sender, e);
        }

        private void viewSetting_Changed(object sender, EventArgs e)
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
                // The lines are retraced before the redraw, so the next picture uses the new
                // settings.
                viewer.CreateStreamlines();
                viewer.Invalidate();
            }
        }

        private void arrowColorButton_Click(object sender, EventArgs e)
        {
            if (chooseColor(arrowColorButton))
            {
                // A new arrow colour only needs a redraw, while a new line colour goes through the
                // retracing path.
                viewSetting_Changed(sender, e);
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
            // The dialog starts on the button's colour; on cancel the button stays as it was and
            // false means no redraw.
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
                // For example, a Translation of (10, 0) and a move from (200, 200) to (300, 300)
                // gives (110, 100).
                viewer.Translation = new Point(viewer.Translation.X + e.X - lastMousePosition.X, viewer.Translation.Y + e.Y - lastMousePosition.Y);
                lastMousePosition = e.Location;
                viewer.Invalidate();
            }
        }

        /// <summary>
        /// Without border over the whole screen, which needs no window manager (Maximized does
        /// under X11); pressed again, the window comes back as it was.
        /// </summary>
        private void fullscreenButton_Click(object sender, EventArgs e)
        {
            // A missing border marks the fullscreen state.
            if (FormBorderStyle == FormBorderStyle.None)
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                Bounds = boundsBeforeFullscreen;
                WindowState = stateBeforeFullscreen;
                fullscreenButton.Image = Properties.Resources.fullscreen;
            }
            else
            {
                stateBeforeFullscreen = WindowState;
                // The window is made Normal before its Bounds are saved and replaced, so the saved
                // Bounds are its restored size and the new Bounds take effect. When leaving, the
                // border and Bounds are restored before the old state.
                WindowState = FormWindowState.Normal;
                boundsBeforeFullscreen = Bounds;
                FormBorderStyle = FormBorderStyle.None;
                Bounds = Screen.FromControl(this).Bounds;
                fullscreenButton.Image = Properties.Resources.no_ful;
            }
        }

        /// <summary>
        /// The editor of the shown channel; none with channel None.
        /// </summary>
        private TransferFunction shownEditor()
        {
            // Checked in this order, so the first checked radio wins.
            if (magnitudeRadio.Checked)
                return magTF;
            if (scalar1Radio.Checked)
                return s1TF;
            if (scalar2Radio.Checked)
                return s2TF;
            return null;
        }

        private void saveTransferButton_Click(object sender, EventArgs e)
        {
            // With channel None, no dialog opens.
            if (shownEditor() != null && saveTransferDialog.ShowDialog() == DialogResult.OK)
            {
                saveTransferFunction(saveTransferDialog.FileName);
            }
        }

        private void loadTransferButton_Click(object sender, EventArgs e)
        {
            if (shownEditor() != null && loadTransferDialog.ShowDialog() == DialogResult.OK)
            {
                loadTransferFunction(loadTransferDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the shown editor's colour markers, one a line: position, R, G and B.
        /// </summary>
        internal void saveTransferFunction(string filename)
        {
            List<string> lines = new List<string>();
            // Callers must have a channel shown; with None, shownEditor returns null and this line
            // throws.
            foreach (TFcolor c in shownEditor().getColors())
            {
                // InvariantCulture keeps the decimal point a dot in any locale, for example "0.5
                // 255 0 0".
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", c.HistPos, c.Color.R, c.Color.G, c.Color.B));
            }
            File.WriteAllLines(filename, lines);
        }

        /// <summary>
        /// Reads colour markers as saveTransferFunction writes them into the shown editor; a line
        /// that is not a marker leaves the editor as it was.
        /// </summary>
        internal void loadTransferFunction(string filename)
        {
            List<TFcolor> colors = new List<TFcolor>();
            foreach (string line in File.ReadAllLines(filename))
            {
                // Fields must be split by single spaces; a tab or a double space changes the count
                // and the line is rejected.
                string[] parts = line.Split(' ');
                float position;
                byte r = 0, g = 0, b = 0;
                if (parts.Length != 4 || !float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out position)
                    || !byte.TryParse(parts[1], out r) || !byte.TryParse(parts[2], out g) || !byte.TryParse(parts[3], out b))
                {
                    MessageBox.Show("Not a colour marker of a transfer function: " + line);
                    // Returning before setColors throws away every marker read so far, not just
                    // the bad line.
                    return;
                }
                colors.Add(new TFcolor(position, Color.FromArgb(r, g, b)));
            }
            // An empty file passes an empty array.
            shownEditor().setColors(colors.ToArray());
        }

        private void screenshotButton_Click(object sender, EventArgs e)
        {
            if (viewer != null && screenshotDialog.ShowDialog() == DialogResult.OK)
            {
                saveScreenshot(screenshotDialog.FileName);
            }
        }

        /// <summary>
        /// Saves the viewer's area as it stands on the screen, which holds the GL picture.
        /// </summary>
        internal void saveScreenshot(string filename)
        {
            // Refresh paints synchronously, so the screen shows the current picture before it is
            // copied; anything covering the viewer is copied with it.
            viewer.Refresh();
            using (Bitmap shot = new Bitmap(viewer.Width, viewer.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(viewer.PointToScreen(Point.Empty), Point.Empty, viewer.Size);
                }
                // Always written as PNG, whatever the file's extension.
                shot.Save(filename, ImageFormat.Png);
            }
        }
    }
}
