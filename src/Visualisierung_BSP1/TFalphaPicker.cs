/*
 * Draws, hit-tests and drags one alpha control point of a TransferFunction. The point is an 8×8
 * square placed horizontally by its histogram position and vertically by its alpha value, and it
 * is filled with the transfer colour at that position. All screen mapping goes through the owning
 * TransferFunction, so the picker keeps only normalized HistPos and AlphaValue, both in 0..1. A
 * drag clamps both values to that range and reports every move through OnAlpherPickerChange, then
 * reports the release through OnAlpherPickerChangeComplete. Dragging far past the histogram area
 * removes the picker from its set.
 */
using System.Drawing;

namespace Visualisierung_BSP1
{
    public class TFalphaPicker : TFcomparablePicker<TFalphaPicker>
    {
        /// <summary>
        /// Index of the owning alpha set in the TransferFunction, kept so that a drag-out removal
        /// targets the right list.
        /// </summary>
        private int _AlphaPickerSetIndex;
        private float _AlphaValue;
        private int _Width = 8;
        private int _Height = 8;

        public float AlphaValue
        {
            get { return _AlphaValue; }
        }

        public TFalphaPicker(TransferFunction yTFcontrol, int yAlphaPickerSetIndex, float yHistPos, float yAlphaValue)
            : base(yTFcontrol, yHistPos)
        {
            _AlphaPickerSetIndex = yAlphaPickerSetIndex;
            _AlphaValue = yAlphaValue;
        }

        public override void paint(Graphics yG)
        {
            Point p = drawingPoint();

            SolidBrush b = new SolidBrush(TFcontrol.getColor4HistIndex(HistPos));
            yG.FillRectangle(b, p.X, p.Y, _Width, _Height);
            Pen f = new Pen(Color.Black);
            f.Width = 1;
            // The outline is drawn one pixel smaller because DrawRectangle covers width + 1
            // pixels; this keeps the border inside the 8×8 fill.
            yG.DrawRectangle(f, p.X, p.Y, _Width - 1, _Height - 1);
            b.Dispose();
            f.Dispose();
        }

        public override bool mousHit(int yLeft, int yTop)
        {
            Point p = drawingPoint();
            if (yLeft >= p.X && yLeft < p.X + _Width &&
                yTop >= p.Y && yTop < p.Y + _Height)
                return true;
            return false;
        }

        public override void mouseDragFinished(System.Windows.Forms.MouseEventArgs e)
        {
            TFcontrol.OnAlpherPickerChangeComplete();
        }

        public override void mouseDrag(System.Windows.Forms.MouseEventArgs e)
        {
            Point histStart = TFcontrol.histPos();
            Point histEnd = new Point(histStart.X + TFcontrol.histWidth() - 1, 
                                        histStart.Y + TFcontrol.histHeight() - 1);
            // Leaving the histogram rectangle by more than PixelsOut4Remove pixels on any side
            // deletes the picker instead of moving it.
            if (e.X < histStart.X - PixelsOut4Remove || e.X > histEnd.X + PixelsOut4Remove ||
                e.Y < histStart.Y - PixelsOut4Remove || e.Y > histEnd.Y + PixelsOut4Remove)
            {
                TFcontrol.removeAlphaPicker(_AlphaPickerSetIndex, this);
            }
            else
            {
                float histPos = TFcontrol.screen2normalzedHistIndex(e.X);
                if (histPos < 0)
                    histPos = 0;
                else if (histPos > 1)
                    histPos = 1;
                HistPos = histPos;

                float alphaPos = TFcontrol.screen2normalzedAlpha(e.Y);
                if (alphaPos < 0)
                    alphaPos = 0;
                else if (alphaPos > 1)
                    alphaPos = 1;
                _AlphaValue = alphaPos;
                TFcontrol.OnAlpherPickerChange();
            }
        }

        public override void mouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private Point drawingPoint()
        {
            // Subtracting half the size centres the square on the mapped point; for 8×8 the square
            // spans 4 pixels left and up of the point and 3 right and down.
            return new Point(TFcontrol.histIndex2screen(HistPos) - centerOffsetX(),
                         TFcontrol.alpha2screen(_AlphaValue) - centerOffsetY());
        }

        private int centerOffsetX()
        {
            return _Width / 2;
        }
        private int centerOffsetY()
        {
            return _Height / 2;
        }

    }
}
