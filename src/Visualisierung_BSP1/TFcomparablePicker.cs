/*
 * Lets pickers of one concrete type sort in ascending order of their histogram position.
 */
using System;

namespace Visualisierung_BSP1
{
  public abstract class TFcomparablePicker<T> : TFpicker, IComparable<T> where T : TFcomparablePicker<T>
    {
        public TFcomparablePicker(TransferFunction yTFcontrol, float yHistPos) : base (yTFcontrol, yHistPos)
        {

        }
        public int CompareTo(T yOther)
        {
            return HistPos.CompareTo(yOther.HistPos);
        }
    }
}
