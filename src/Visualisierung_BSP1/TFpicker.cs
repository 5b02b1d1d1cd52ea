/*
 * Base class for markers placed on a transfer function's histogram axis. It stores the owning
 * TransferFunction control and the normalized histogram position, while subclasses supply drawing,
 * hit testing and mouse handling. The control is fixed at construction. Only subclasses can change
 * HistPos, and neither the constructor nor the setter clamps it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Visualisierung_BSP1
{
  public abstract class TFpicker
    {
        //Variables+++++++++++++++++++++++++++++++++++++++++++++++++
        static protected int PixelsOut4Remove = 50;
        private TransferFunction _TFcontrol;
        private float _HistPos;


        //Methods+++++++++++++++++++++++++++++++++++++++++++++++++
        abstract public void paint(Graphics yG);
        abstract public bool mousHit(int yLeft, int yTop);
        abstract public void mouseDrag(MouseEventArgs e);
        abstract public void mouseDragFinished(MouseEventArgs e);

        abstract public void mouseDoubleClick(object sender, MouseEventArgs e);

        //Constructor+++++++++++++++++++++++++++++++++++++++++++++++++
        public TFpicker(TransferFunction yTFcontrol, float yHistPos)
        {
            TFcontrol = yTFcontrol;
            HistPos   = yHistPos;
        }


        //Wichtige Attribute+++++++++++++++++++++++++++++++++++++++++++++++++

        protected TransferFunction TFcontrol
        {
            get { return _TFcontrol; }
            private set { _TFcontrol = value; }
        }
        public float HistPos
        {
            get { return _HistPos; }
            protected set { _HistPos = value; }
        }
    }
}
