/*
 * Holds one opacity control point of a transfer function: a position on the normalized histogram
 * axis and an alpha value, both clamped into [0, 1] on every assignment.
 */
using System.Windows.Forms;

namespace Visualisierung_BSP1
{  
  public class TFalpha
    {
        private float _Alpha;
        private float _HistPos;

        public float Alpha
        {
            get { return _Alpha; }
            // Out-of-range input is clamped rather than rejected, e.g. 1.3 stores 1.0 and -0.2
            // stores 0.0.
            set
            {
                if (value > 1.0f)
                {
                    _Alpha = 1.0f;
                    return;
                }
                if (value < 0.0f)
                {
                    _Alpha = 0.0f;
                    return;
                }
                _Alpha = value;
            }
        }

        public float HistPos
        {
            get { return _HistPos; }
            set
            {
                if (value > 1.0f)
                {
                    _HistPos = 1.0f;
                    return;
                }
                if (value < 0.0f)
                {
                    _HistPos = 0.0f;
                    return;
                }
                _HistPos = value;
            }
        }

        /// <summary>
        /// Routes both arguments through the clamping setters.
        /// </summary>
        public TFalpha(float yHistPos, float yAlpha)
        {
            HistPos = yHistPos;
            Alpha = yAlpha;
        }

     }
}
