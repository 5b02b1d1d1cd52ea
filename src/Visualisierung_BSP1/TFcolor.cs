/*
 * Pairs a color with a position that the setter, which the constructor also uses, clamps into the
 * range 0 to 1.
 */
using System.Drawing;

namespace Visualisierung_BSP1
{
    public class TFcolor
	{
		private float _HistPos;
		public Color Color { get; set; }
		public float HistPos
		{
			get { return _HistPos; }
			set
			{
				if (value > 1.0f) { _HistPos = 1.0f; return; }
				if (value < 0.0f) { _HistPos = 0.0f; return; }
				_HistPos = value;
			}
		}
		
		public TFcolor(float yHistPos, Color yColor) 
		{
			HistPos = yHistPos;
			Color = yColor;
		}
	}
}
