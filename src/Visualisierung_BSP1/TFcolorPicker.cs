/*
 * Implements a draggable color marker drawn beneath the transfer function's gradient. The
 * TransferFunction control converts its histogram position to a screen x, and the marker is drawn
 * as a small pentagon centered on that x in the picker row. Dragging moves it along the histogram
 * and reports each move. Dragging far outside the gradient area removes it, and a double click
 * edits its color through the control's shared color dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Visualisierung_BSP1
{  
  public class TFcolorPicker : TFcomparablePicker<TFcolorPicker>
    {
        //Variablen+++++++++++++++++++++++++++++++++++++++++++++++++
        public Color Color { get { return _Color; } }
        private Color _Color = Color.White;
        private int _Width   = 7;
        private int _Height  = 13;
        

        //Konstruktor+++++++++++++++++++++++++++++++++++++++++++++++++

        public TFcolorPicker(TransferFunction yTFcontrol, float yHistPos, Color yColor) : base(yTFcontrol, yHistPos)
        {
            _Color = yColor;
        }


        //Methoden+++++++++++++++++++++++++++++++++++++++++++++++++

        public override void paint(Graphics yG)
        {
            Point topLeft = drawingPoint();
            int offsetBot = _Width/2;

            Point[] points = new Point[5];
            // With width 7 and height 13, offsetBot is 3, so the apex sits at x+3 and the
            // shoulders 3 pixels lower; the -1 keeps the outline inside the 7 by 13 box that
            // mousHit tests.
            points[0] = new Point(topLeft.X+_Width/2,     topLeft.Y);            //#0
            points[1] = new Point(topLeft.X,              topLeft.Y+offsetBot);  //#1
            points[2] = new Point(topLeft.X,              topLeft.Y+_Height-1);  //#2
            points[3] = new Point(topLeft.X+_Width-1,     topLeft.Y+_Height-1);  //#3
            points[4] = new Point(topLeft.X+_Width-1,     topLeft.Y+offsetBot);  //#4

            SolidBrush brush = new SolidBrush(Color);
            yG.FillPolygon(brush,points);

            Pen pen  = new Pen(Color.Black);
            pen.Width = 1;
            yG.DrawPolygon(pen,points);
            brush.Dispose();
            pen.Dispose();
            

        }


        /// <summary>
        /// Bounds are half-open, so with topLeft (100, 40) the hit box spans x 100..106 and y
        /// 40..52.
        /// </summary>
        public override bool mousHit(int yLeft, int yTop)
        {
            Point topLeft = drawingPoint();
 
            if (yLeft >= topLeft.X                   && 
                yLeft < topLeft.X+_Width             &&
                yTop >= topLeft.Y                    && 
                yTop < topLeft.Y+_Height)
            {
                return true;
            }
            else
            {
                return false;
            }          
        }

        public override void mouseDragFinished(MouseEventArgs e)
        {
            TFcontrol.OnColorPickerChangeComplete();
        }

        public override void mouseDrag(MouseEventArgs e)
        {
            Point gradientPos     = TFcontrol.gradientPos();
            // The bottom-right corner of the gradient together with the picker row under it.
            Point gradBottomRight = new Point(gradientPos.X+TFcontrol.gradientWidth()-1, 
                                              gradientPos.Y+TFcontrol.GradientImageHeight+TFcontrol.Border+TFcontrol.ColorPickerHeight-1);
            
            // A cursor more than PixelsOut4Remove pixels beyond the gradient-plus-picker-row
            // rectangle on any side deletes this picker instead of moving it.
            if (e.X < gradientPos.X-PixelsOut4Remove || e.X > gradBottomRight.X+PixelsOut4Remove || 
                e.Y < gradientPos.Y-PixelsOut4Remove || e.Y > gradBottomRight.Y+PixelsOut4Remove)
            {
                TFcontrol.removeColorPicker(this);
                return;
            }
            else
            {
                float newHistPos = TFcontrol.screen2normalzedHistIndex(e.X);
                // The screen-to-histogram conversion can fall outside [0, 1] near the edges, and
                // the base HistPos setter does not clamp.
                if (newHistPos < 0.0f) newHistPos = 0.0f;
                else if (newHistPos > 1.0f) newHistPos = 1.0f;

                HistPos = newHistPos;

                TFcontrol.OnColorPickerChange();
                return;
            }
        }

        public override void mouseDoubleClick(object sender, MouseEventArgs e)
        {
            TFcontrol.ColorDialog.Color = Color;
            // On OK the change and change-complete notifications are both raised at once;
            // cancelling leaves the color untouched.
            if (TFcontrol.ColorDialog.ShowDialog() == DialogResult.OK)
            {
                _Color = TFcontrol.ColorDialog.Color;
                TFcontrol.OnColorPickerChange();
                TFcontrol.OnColorPickerChangeComplete();
            }
        }


        //Hilfsfunktionen+++++++++++++++++++++++++++++++++++++++++++++++++

        private Point drawingPoint()
        {
            // Centers the marker on the histogram position by shifting it left by half its width;
            // the top comes from the control's picker row.
            Point point = new Point(TFcontrol.histIndex2screen(HistPos)-centerOffsetX(),TFcontrol.getTop4ColorPickers());
            return point;
        }

        private int centerOffsetX()
        {
            return _Width/2;
        }
       
    }
}
