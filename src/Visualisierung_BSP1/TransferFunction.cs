/*
 * Implements a Windows Forms control for editing a transfer function over a histogram. Colour
 * pickers sit along a gradient strip at the bottom, and when _ShowAlpha is set, one of two alpha
 * picker sets is drawn as a polyline over the histogram image. Every change handler re-sorts the
 * picker lists, rebuilds the cached gradient image where colours changed and repaints; OnChange
 * then fires, and OnChangeComplete follows once an edit finishes. The mouse handlers focus a
 * picker on press, forward moves to it and release it on mouse up. Colours and alphas are
 * interpolated linearly between neighbouring pickers and sampled into float textures sized by the
 * histogram length.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Visualisierung_BSP1
{
    public delegate void TFchangedEventHandler(object sender, EventArgs e);

    public class TransferFunction : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised after every intermediate change, including each mouse move of a drag.
        /// </summary>
        public event TFchangedEventHandler OnChange;
        /// <summary>
        /// Raised once an edit is finished: on mouse up after a drag, and directly after OnChange
        /// for the set, add and remove methods.
        /// </summary>
        public event TFchangedEventHandler OnChangeComplete;

        private System.Collections.Generic.List<TFcolorPicker> _ColorPickers = new System.Collections.Generic.List<TFcolorPicker>();
        /// <summary>
        /// Two independent alpha sets; only the one at _CurrentAlphaPickerSet is drawn and edited
        /// with the mouse, while the public methods take the set index explicitly.
        /// </summary>
        private System.Collections.Generic.List<TFalphaPicker>[] _AlphaPickers = new System.Collections.Generic.List<TFalphaPicker>[2];
        private int[] _HistogramData;
        private int _CurrentAlphaPickerSet = 0;
        /// <summary>
        /// Highest histogram index; setHistogram sets it to length − 1, and it fixes the texture
        /// size and the index normalization. The default gives 4096 entries.
        /// </summary>
        private int _MaxHistVal = 4095;
        private System.Drawing.Image _HitogramImage;
        private System.Drawing.Image _GradientImage;

        private bool _ShowAlpha = false;
        /// <summary>
        /// Picker grabbed by the last mouse press; null while nothing is being dragged.
        /// </summary>
        private TFpicker _FocusedPicker;

        /// <summary>
        /// Layout in pixels: at the designer size of 400×220 these give a 378-pixel-wide image
        /// area, a 158-pixel-high histogram at (11, 11) and the gradient strip starting at y = 176.
        /// </summary>
        private int _TopMargined = 10;
        private int _RightMargined = 10;
        private int _BottomMargined = 10;
        private int _LeftMargined = 10;
        private int _Border = 1;
        private int _ColorPickerHeight = 12;
        private int _GradientImageHeight = 20;
        private int _HistogramGradientSpac = 5;

        public int CurrentAlphaPickerSet
        {
            get { return _CurrentAlphaPickerSet; }
            // Valid values are 0 and 1, the indices of _AlphaPickers; nothing is checked here, so
            // any other value fails later when a set is accessed.
            set { _CurrentAlphaPickerSet = value; }
        }

        public TransferFunction()
        {
            for (int i = 0; i < _AlphaPickers.Length; i++)
            {
                _AlphaPickers[i]= new System.Collections.Generic.List<TFalphaPicker>();
            }

            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT keeps the repeated Refresh calls
            // during a drag from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Started blank because no histogram exists yet; both images are built here, since
            // paint relies on them and a control shown at its designer size gets no Resize.
            _HitogramImage = newEmtyHistImage();
            _GradientImage = createGradientImage();
        }

        public void OnColorPickerChangeComplete()
        {
            invokeOnChangeComplete();
        }
        public void OnAlpherPickerChangeComplete()
        {
            invokeOnChangeComplete();
        }

        public void OnColorPickerChange()
        {
            // Sorting first gives the left-to-right order that the interpolation scan and the
            // gradient rebuild depend on.
            _ColorPickers.Sort();
            // The old bitmap is disposed before it is replaced, so its GDI resources are released
            // at once.
            _GradientImage.Dispose();
            _GradientImage = createGradientImage();
            this.Refresh();

            invokeOnChange();
        }
        /// <summary>
        /// Every set is re-sorted, since setAlphas and addAlpha may change a set that is not the
        /// current one.
        /// </summary>
        public void OnAlpherPickerChange()
        {
            foreach (System.Collections.Generic.List<TFalphaPicker> alphaSet in _AlphaPickers)
                alphaSet.Sort();
            this.Refresh();

            invokeOnChange();
        }

        private void invokeOnChange()
        {
            if (OnChange != null)
            {
                OnChange.Invoke(this, EventArgs.Empty);
            }
        }
        private void invokeOnChangeComplete()
        {
            if (OnChangeComplete != null)
            {
                OnChangeComplete.Invoke(this, EventArgs.Empty);
            }
        }

        public int Border
        {
            get { return _Border; }
        }

        public int ColorPickerHeight
        {
            get { return _ColorPickerHeight; }
        }

        public int GradientImageHeight
        {
            get { return _GradientImageHeight; }
        }
        
        /// <summary>
        /// Interpolates alpha linearly between the nearest pickers on either side of yHistIndex,
        /// assuming the set ascends in HistPos. The implicit end points are alpha 0 at position 0
        /// and alpha 1 at position 1, so an empty set yields alpha equal to the index. Example:
        /// pickers (0.2, 0.4) and (0.6, 0.8) at index 0.4 give left 0.2 and right 0.6, both factors
        /// 0.5, and a result of 0.6.
        /// </summary>
        private float getAlpha4HistIndex(int yAlphaSet, float yHistIndex)
        {
            float left = 0.0f, 
                right = 1.0f,
                aLeft = 0.0f, 
                aRight = 1.0f;
            
            foreach (TFalphaPicker alpha in _AlphaPickers[yAlphaSet])
            {
                // The comparison is strict, so an index lying exactly on a picker ends the scan
                // there and that picker's value is returned.
                if (yHistIndex > alpha.HistPos)
                {
                    aLeft = alpha.AlphaValue;
                    left = alpha.HistPos;
                }
                else
                {
                    aRight = alpha.AlphaValue;
                    right = alpha.HistPos;
                    break;
                }
            }
            float range = right - left;
            // A zero range occurs at the left end, for example index 0 with a picker at 0; the
            // right value is returned instead of dividing by zero.
            if (range == 0.0f)
                return aRight;
            float factLeft = 1 - (yHistIndex - left) / range;
            float factRight = 1 - (right - yHistIndex) / range;
            return aLeft * factLeft + aRight * factRight;

        }

        public Color getColor4HistIndex(float yHistIndex)
        {
            float[] f = getColorArray4HistIndex(yHistIndex);
            // Adding 0.5 before the byte cast rounds each channel to the nearest integer instead
            // of truncating it.
            return Color.FromArgb((byte)(f[0] + 0.5f), (byte)(f[1] + 0.5f), (byte)(f[2] + 0.5f));
        }
        /// <summary>
        /// Uses the same interpolation as the alpha lookup and returns unrounded R, G and B in
        /// 0..255. The implicit ends are white at 0 and black at 1, so with no pickers the result
        /// fades from white to black.
        /// </summary>
        private float[] getColorArray4HistIndex(float yHistIndex)
        {
            Color left = Color.White,
                right = Color.Black;
            float leftPos = 0.0f,
                rightPos = 1.0f;
            if (yHistIndex > 1)
            {
                Console.WriteLine("Hindex zu groß");
            }
            foreach (TFcolorPicker color in _ColorPickers)
            {
                if (yHistIndex > color.HistPos)
                {
                    left = color.Color;
                    leftPos = color.HistPos;
                }
                else
                {
                    right = color.Color;
                    rightPos = color.HistPos;
                    break;
                }
            }
            float range = rightPos - leftPos;
            if (range == 0.0f)
                return new float[] { right.R, right.G, right.B };
            float factLeft = 1 - (yHistIndex - leftPos) / range;
            float factRight = 1 - (rightPos - yHistIndex) / range;
            // The two factors sum to 1; halfway between white and black, each channel gets 127.5.
            return new float[] { left.R * factLeft + right.R * factRight, left.G * factLeft + right.G * factRight, left.B * factLeft + right.B * factRight }; 
        }

        public TFcolor[] getColors()
        {
            TFcolor[] colors = new TFcolor[_ColorPickers.Count];
            int i = 0;
            foreach (TFcolorPicker cp in _ColorPickers)
                colors[i++] = new TFcolor(cp.HistPos, cp.Color);
            return colors;
        }
        public TFalpha[] getAlphas(int yAlphaSet)
        {
            TFalpha[] alpha = new TFalpha[_AlphaPickers[yAlphaSet].Count];
            int i = 0;
            foreach (TFalphaPicker ap in _AlphaPickers[yAlphaSet])
                alpha[i++] = new TFalpha(ap.HistPos, ap.AlphaValue);
            return alpha;
        }

        public void setColors(TFcolor[] yColors)
        {
            // Clears the list in place; the change handler then sorts it and rebuilds the gradient
            // before both events fire.
            _ColorPickers.RemoveRange(0, _ColorPickers.Count);
            foreach (TFcolor c in yColors)
                _ColorPickers.Add(new TFcolorPicker(this, c.HistPos, c.Color));
            OnColorPickerChange();
            OnColorPickerChangeComplete();
        }
        /// <summary>
        /// Replaces one alpha set; the change handler sorts it, so input order does not matter.
        /// </summary>
        public void setAlphas(int yAlphaSet, TFalpha[] yAlphas)
        {
            _AlphaPickers[yAlphaSet].RemoveRange(0, _AlphaPickers[yAlphaSet].Count);
            foreach (TFalpha a in yAlphas)
                _AlphaPickers[yAlphaSet].Add(new TFalphaPicker(this, yAlphaSet, a.HistPos, a.Alpha));
            OnAlpherPickerChange();
            OnAlpherPickerChangeComplete();
        }

        public void addColor(Color yColor, float yHistogramPosition)
        {
            // Positions are clamped to 0..1 so that the picker stays inside the gradient.
            if (yHistogramPosition < 0)
                yHistogramPosition = 0;
            if (yHistogramPosition > 1)
                yHistogramPosition = 1;
            TFcolorPicker cp = new TFcolorPicker(this, yHistogramPosition, yColor);
            _ColorPickers.Add(cp);
            OnColorPickerChange();
            OnColorPickerChangeComplete();
        }
        /// <summary>
        /// Clamps the position and alpha to 0..1 and appends the picker to the given set, which the
        /// change handler then re-sorts.
        /// </summary>
        public void addAlpha(int yAlphaSet, float yAlpha, float yHistogramPosition)
        {
            if (yHistogramPosition < 0)
                yHistogramPosition = 0;
            if (yHistogramPosition > 1)
                yHistogramPosition = 1;
            if (yAlpha < 0)
                yAlpha = 0;
            if (yAlpha > 1)
                yAlpha = 1;
            TFalphaPicker ap = new TFalphaPicker(this, yAlphaSet, yHistogramPosition, yAlpha);
            _AlphaPickers[yAlphaSet].Add(ap);
            OnAlpherPickerChange();
            OnAlpherPickerChangeComplete();
        }



        #region Events

        private void rtsHistogram_DoubleClick(object sender, EventArgs e)
        {
            if (e.GetType() == typeof(MouseEventArgs))
            {
                MouseEventArgs me = (MouseEventArgs)e;
                imgDisplay2normalzedHistIndex(me.X);
                TFalphaPicker p = new TFalphaPicker(this, _CurrentAlphaPickerSet, imgDisplay2normalzedHistIndex(me.X), imgDisplay2normalzedAlpha(me.Y));
                _AlphaPickers[_CurrentAlphaPickerSet].Add(p);
                OnAlpherPickerChange();
                OnAlpherPickerChangeComplete();
            }
        }

        public void removeColorPicker(TFcolorPicker yColorPicker)
        {
            _ColorPickers.Remove(yColorPicker);
            OnColorPickerChange();
            OnColorPickerChangeComplete();
        }
        public void removeAlphaPicker(int yAlphaSet, TFalphaPicker yAlphaPicker)
        {
            _AlphaPickers[yAlphaSet].Remove(yAlphaPicker);
            OnAlpherPickerChange();
            OnAlpherPickerChangeComplete();
        }


        /// <summary>
        /// Both cached images depend on the control size, so they are rebuilt; the histogram falls
        /// back to a blank image when no data is set. A control too small for the images keeps
        /// the old ones.
        /// </summary>
        private void TransferFunction_Resize(object sender, EventArgs e)
        {
            if (histWidth() < 1 || histHeight() < 1)
            {
                return;
            }
            // Null only when InitializeComponent resizes the control, before the constructor
            // builds the first images.
            if (_HitogramImage != null)
            {
                _HitogramImage.Dispose();
                _GradientImage.Dispose();
            }
            if (_HistogramData != null)
            {
                _HitogramImage = createHistogramImage();
            }
            else
            {
                _HitogramImage = newEmtyHistImage();
            }
            _GradientImage = createGradientImage();
            this.Refresh();
        }

        private void TransferFunction_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on a colour picker goes to that picker and ends handling, so the same
            // click never also adds a new picker.
            foreach (TFcolorPicker cp in _ColorPickers)
                if (cp.mousHit(e.X, e.Y))
                {
                    cp.mouseDoubleClick(sender, e);
                    return;
                }
            if (mousHitHistogram(e.X, e.Y))
            {if(_ShowAlpha){
                // Alpha points are added only while alpha editing is shown, at the clicked
                // position and height.
                addAlpha(_CurrentAlphaPickerSet, screen2normalzedAlpha(e.Y), screen2normalzedHistIndex(e.X));}
            }
            else if (mousHitGradient(e.X, e.Y))
            {
                float histIndex = screen2normalzedHistIndex(e.X);
                // The new stop takes the colour already interpolated at that spot, so adding it
                // leaves the gradient unchanged until the stop is edited.
                addColor(getColor4HistIndex(histIndex), histIndex);
            }
        }

        private void TransferFunction_MouseDown(object sender, MouseEventArgs e)
        {
            // Alpha pickers of the current set are tested before colour pickers, and within each
            // list the first hit wins.
            if (_ShowAlpha)
            {
                foreach (TFalphaPicker ap in _AlphaPickers[_CurrentAlphaPickerSet])
                {
                    if (ap.mousHit(e.X, e.Y))
                    {
                        _FocusedPicker = ap;
                        return;
                    }
                }
            }
            foreach (TFcolorPicker cp in _ColorPickers)
            {
                if (cp.mousHit(e.X, e.Y))
                {
                    _FocusedPicker = cp;
                    return;
                }
            }

        }

        private void TransferFunction_MouseUp(object sender, MouseEventArgs e)
        {
            if (_FocusedPicker != null)
            {
                // Finishing the drag lets the picker raise OnChangeComplete; clearing the field
                // stops later moves from reaching it.
                _FocusedPicker.mouseDragFinished(e);
                _FocusedPicker = null;
            }
        }

        private void TransferFunction_MouseMove(object sender, MouseEventArgs e)
        {
            if (_FocusedPicker != null)
            {
                _FocusedPicker.mouseDrag(e);
            }
        }
        #endregion


        private bool mousHitGradient(int yLeft, int yTop)
        {
            Point pos = gradientPos(); 

            // The hit area covers the gradient, the separating border and the colour-picker strip
            // below it.
            if (yLeft >= pos.X && yLeft < pos.X + gradientWidth() &&
                yTop >= pos.Y && yTop < pos.Y + _GradientImageHeight + _Border + _ColorPickerHeight)
                return true;
            return false;
        }
        private bool mousHitHistogram(int yLeft, int yTop)
        {
            Point pos = histPos();
            if (yLeft >= pos.X && yLeft < pos.X + histWidth() &&
                yTop >= pos.Y && yTop < pos.Y + histHeight())
                return true;
            return false;
        }

        #region Paint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The call order sets the stacking: first the histogram with its alpha polyline, then
            // the borders and the gradient, and the pickers last on top.
            paintHistogram(e.Graphics);
            paintBorders(e.Graphics);

            paintGradient(e.Graphics);

            if (_ShowAlpha)
                paintAlphaPickers(e.Graphics);
            paintColorPickers(e.Graphics);
        }

        private void paintColorPickers(Graphics yG)
        {
            foreach (TFcolorPicker cp in _ColorPickers)
            {
                cp.paint(yG);
            }
        }
        private void paintAlphaPickers(Graphics yG)
        {
            foreach (TFalphaPicker ap in _AlphaPickers[_CurrentAlphaPickerSet])
            {
                ap.paint(yG);
            }
        }


        private void paintBorders(Graphics yG)
        {
            Pen p = new Pen(Color.Black);
            p.Width = _Border;
            // With a border of 1, the outer offset is 0 and the inner offset is 1, so the frames
            // sit just outside the image areas. The histogram frame spans 10..389 horizontally
            // around the image pixels 11..388.
            int oBorderOffset = _Border / 2;
            int iBorderOffset = (int)Math.Ceiling(_Border / 2.0f);
            yG.DrawRectangle(p, _LeftMargined + oBorderOffset, _TopMargined + oBorderOffset, histWidth() + _Border, histHeight() + _Border);
            yG.DrawRectangle(p, _LeftMargined + oBorderOffset, gradientPos().Y - iBorderOffset, histWidth() + _Border, _GradientImageHeight + _Border + _ColorPickerHeight + _Border);
            // Horizontal line separating the gradient image from the colour-picker strip beneath
            // it.
            yG.DrawLine(p, _LeftMargined + oBorderOffset, gradientPos().Y + _GradientImageHeight + oBorderOffset, _LeftMargined + gradientWidth() + _Border, gradientPos().Y + _GradientImageHeight + oBorderOffset);
            p.Dispose();
        }

        private void paintHistogram(Graphics yG)
        {
            yG.DrawImage(_HitogramImage, histPos());

            if (_ShowAlpha)
            {
                Pen p = new Pen(Color.Black);
                p.Width = 1;
                // The polyline starts at position 0, alpha 0 and ends at position 1, alpha 1,
                // matching the implicit ends in getAlpha4HistIndex.
                Point apLast = new Point(histIndex2screen(0), alpha2screen(0));
                Point apCurrent;
                foreach (TFalphaPicker ap in _AlphaPickers[_CurrentAlphaPickerSet])
                {
                    apCurrent = new Point(histIndex2screen(ap.HistPos), alpha2screen(ap.AlphaValue));
                    yG.DrawLine(p, apLast, apCurrent);
                    apLast = apCurrent;
                }
                apCurrent = new Point(histIndex2screen(1), alpha2screen(1));
                yG.DrawLine(p, apLast, apCurrent);
                p.Dispose();
            }
        }

        private void paintGradient(Graphics yG)
        {
            yG.DrawImage(_GradientImage, gradientPos());
        }
        #endregion

        #region image
        private Image newEmtyHistImage()
        {
            Image histImage = new System.Drawing.Bitmap(histWidth(), histHeight());
            Graphics g = Graphics.FromImage(histImage);
            SolidBrush b = new SolidBrush(Color.White);
            g.FillRectangle(b, 0, 0, histWidth(), histHeight());
            b.Dispose();
            g.Dispose();
            return histImage;
        }
        /// <summary>
        /// Resamples the histogram to one column per pixel and draws two overlaid bar charts: log10
        /// counts in dark gray behind linear counts in gray. Each chart is scaled so that its
        /// largest bar fills the height.
        /// </summary>
        private Image createHistogramImage()
        {            

            int[] histData = new int[histWidth()];
            double[] histDataLog = new double[histWidth()];

            // alle Werte auf zielgroesse Mitteln und addieren
            int newIndex;
            for (int i = 0; i < _HistogramData.Length; i++)
            {

                float prozent = (float)i / (_HistogramData.Length - 1);
                // Each source bin maps proportionally to a column and its count is added there.
                // With 4096 bins and 378 columns, bin 4095 lands in column 377 and about 11 bins
                // share each column.
                newIndex = (int)Math.Round(prozent * (histWidth() - 1));
                histData[newIndex] += _HistogramData[i];
            }

            //hoechsten wert berechnen und logarythmus berechnen
            int max = 0;
            double maxlog = 0;
            for (int i = 0; i < histData.Length; i++)
            {
                if (histData[i] != 0)
                    histDataLog[i] = Math.Log10(histData[i]);
                else
                    histDataLog[i] = 0;
                if (histData[i] > max)
                {
                    max = histData[i];
                    maxlog = histDataLog[i];
                }
            }
            // An all-zero histogram, or one whose largest column count is 1 (log10 gives 0),
            // yields the blank image.
            if (max == 0 || maxlog == 0)
                return newEmtyHistImage();
            // Scales the bars so the maximum reaches the top row; for example, a height of 158 and
            // a maximum of 500 give 157/500 pixels per count.
            float fact = (float)(histHeight() - 1) / max;
            double factLog = (histHeight() - 1) / maxlog;

            //Image
            Image histImage = newEmtyHistImage();
            Graphics g = Graphics.FromImage(histImage);
            Pen pen = new Pen(Color.Gray);
            pen.Width = 1;
            Pen penLog = new Pen(Color.DarkGray);
            penLog.Width = 1;

            //histogramm auf Bitmap zeichnen
            int yOffset = 0;
            int xOffset = 0;
            for (int i = 0; i < histData.Length; i++)
            {
                g.DrawLine(penLog, i + xOffset, yOffset + histHeight() - 1, i + xOffset, yOffset + histHeight() - 1 - (int)((histDataLog[i]) * factLog));
                g.DrawLine(pen, i + xOffset, yOffset + histHeight() - 1, i + xOffset, yOffset + histHeight() - 1 - (int)((histData[i]) * fact));
            }
            pen.Dispose();
            penLog.Dispose();
            g.Dispose();
            return histImage;
        }

        private Image createGradientImage()
        {
            int W = gradientWidth();
            int H = _GradientImageHeight;
            int xOffset = 0;
            
            System.Drawing.Bitmap bm = new System.Drawing.Bitmap(W, H);

            Graphics g = Graphics.FromImage(bm);
            Pen pen = new Pen(Color.Black);
            pen.Width = 1;
             
            // Draws one vertical line per column, coloured by the column's normalized position;
            // column 0 samples 0 and the last column samples 1.
            for (int i = 0; i < gradientWidth(); i++)
            {
                pen.Color = getColor4HistIndex(imgDisplay2normalzedHistIndex(i));
                g.DrawLine(pen, i + xOffset, 0, i + xOffset, H - 1);
            }
            pen.Dispose();
            g.Dispose();
            return bm;
        }
        #endregion
        #region public
   
        public void setHistogram(int[] yHistogram)
        {
            // The texture length follows the histogram: n bins give n RGB or RGBA entries from
            // getTranferTex.
            _MaxHistVal = yHistogram.Length - 1;
            _HistogramData = yHistogram;
            _HitogramImage.Dispose();
            _HitogramImage = createHistogramImage();
            this.Refresh();
        }

        /// <summary>
        /// Produces RGBA floats in 0..1, four per histogram index, with alpha taken from the given
        /// set; 4096 indices give 16384 floats. Index i samples the position i / _MaxHistVal.
        /// </summary>
        public float[] getTranferTex(int yAlphaSet)
        {
            int iMax = _MaxHistVal + 1;
            float[] texture = new float[iMax *4];
            for (int i = 0; i < iMax; i++)
            {
                float nhidx = normalizeHistIndex(i);
                float[] colors = getColorArray4HistIndex(nhidx);
                texture[i * 4] = colors[0] / 255.0f;
                texture[i * 4 + 1] = colors[1] / 255.0f;
                texture[i * 4 + 2] = colors[2] / 255.0f;
                texture[i * 4 + 3] = getAlpha4HistIndex(yAlphaSet, nhidx);
            }
            return texture;
        }

        /// <summary>
        /// RGB-only variant with three floats per index, ignoring every alpha set.
        /// </summary>
        public float[] getTranferTex()
        {
            int iMax = _MaxHistVal + 1;
            float[] texture = new float[iMax * 3];
            for (int i = 0; i < iMax; i++)
            {
                float nhidx = normalizeHistIndex(i);
                float[] colors = getColorArray4HistIndex(nhidx);
                texture[i * 3] = colors[0] / 255.0f;
                texture[i * 3 + 1] = colors[1] / 255.0f;
                texture[i * 3 + 2] = colors[2] / 255.0f; 
            }
            return texture;
        }

        public int getTop4ColorPickers()
        {
            // Top of the colour-picker strip, just below the gradient and its separating border;
            // this is 197 at the designer size.
            return gradientPos().Y + _GradientImageHeight + _Border;
        }

        #endregion

        #region Position-Helper
        public int gradientWidth()
        {
            return imgWidth();
        }
        public int histWidth()
        {
            return imgWidth();
        }
        /// <summary>
        /// The height left over after the margins, borders, the 5-pixel gap, the gradient and the
        /// picker strip; 158 for a 220-pixel control.
        /// </summary>
        public int histHeight()
        {
            return this.Height - _TopMargined - 2 * _Border -
                    _HistogramGradientSpac - _Border -
                    _GradientImageHeight - _Border - _ColorPickerHeight - _Border - _BottomMargined;
        }
        public Point histPos()
        {
            return new Point(imgLeftStartPos(), _TopMargined + _Border);
        }
        public Point gradientPos()
        {
            // Measured up from the bottom, so the gradient and picker strip keep fixed heights
            // while the histogram absorbs any resizing.
            return new Point(imgLeftStartPos(), this.Height - (_BottomMargined + _Border + _ColorPickerHeight + _Border + _GradientImageHeight));
        }
        private int imgLeftStartPos()
        {
            return _LeftMargined + _Border;
        }
        private int imgWidth()
        {
            return this.Width - _LeftMargined - 2 * _Border - _RightMargined;
        }

        private int absHistIndex(float yNormalizedHistIndex)
        {
            return (int)Math.Round(yNormalizedHistIndex * _MaxHistVal);
        }

        private float normalizeHistIndex(int yAbsHistIndex)
        {
            return (float)yAbsHistIndex / _MaxHistVal;
        }

        private int histIndex2imgDisplay(int yAbsHistIndex)
        {
            return histIndex2imgDisplay(normalizeHistIndex(yAbsHistIndex));
        }
        private int histIndex2imgDisplay(float yNormalzedHistIndex)
        {
            // Maps 0..1 onto pixels 0..width − 1, so both ends land on real columns.
            return (int)Math.Round((yNormalzedHistIndex * (histWidth() - 1)));
        }
        private float imgDisplay2normalzedHistIndex(int yImgHistIndex)
        {

            return (float)yImgHistIndex / (histWidth() - 1);
        }
        private int imgDisplay2HistIndex(int yImgHistIndex)
        {
            return absHistIndex(imgDisplay2normalzedHistIndex(yImgHistIndex));
        }

        

        public int histIndex2screen(float yNormalzedHistIndex)
        {
            return histIndex2imgDisplay(yNormalzedHistIndex) + histPos().X;
        }
        public float screen2normalzedHistIndex(int yScreenHistIndex)
        {
            return imgDisplay2normalzedHistIndex(yScreenHistIndex - histPos().X);
        }
        private float imgDisplay2normalzedAlpha(int yImgAlphaIndex)
        {
            // The vertical axis is inverted: row 0 is alpha 1 and the bottom row, height − 1, is
            // alpha 0.
            return (float)(histHeight() - 1 - yImgAlphaIndex) / (histHeight() - 1);
        }
        private int alpha2imgDisplay(float yNormalzedAlpha)
        {
            // Inverse of the mapping above; with a height of 158, alpha 0.5 gives 78.5, which
            // rounds to 78, giving row 79.
            return (histHeight() - 1) - (int)Math.Round((yNormalzedAlpha * (histHeight() - 1)));
        }
        public float screen2normalzedAlpha(int yScreenAlphaIndex)
        {
            return imgDisplay2normalzedAlpha(yScreenAlphaIndex - histPos().Y);
        }
        public int alpha2screen(float yNormalzedAlpha)
        {
            // Adds the histogram origin to get control coordinates; alpha 1 maps to y = 11 at the
            // designer size.
            return alpha2imgDisplay(yNormalzedAlpha) + histPos().Y;
        }
        #endregion

        #region Designer generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._ColorDialog = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // TransferFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TransferFunction";
            this.Size = new System.Drawing.Size(400, 220);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferFunction_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TransferFunction_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransferFunction_MouseDown);
            this.Resize += new System.EventHandler(this.TransferFunction_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TransferFunction_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion 
        private ColorDialog _ColorDialog;

        public System.Windows.Forms.ColorDialog ColorDialog
        {
            get { return _ColorDialog; }
        }
        #endregion

    }

}
