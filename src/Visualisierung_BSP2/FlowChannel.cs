using System;


namespace Visualisierung_BSP2
{
    /// <summary>
    /// Scalar values of one channel on geom's DimX*DimY grid, stored by linear vertex index, with a
    /// running minimum and maximum.
    /// </summary>
    public class FlowChannel
    {
        private FlowGeometry geom;
        private float[] values;
        private float minimum;
        private float maximum;


        public FlowChannel(FlowGeometry g)
        {
           
            geom = g;
            values = new float[geom.DimX * geom.DimY];
            // Starting at the extreme opposite bounds lets the first value set both Min and Max.
            // Until a value arrives, Range is negative.
            minimum = float.MaxValue;
            maximum = float.MinValue;
            Console.WriteLine("ok");
        }

        /// <summary>
        /// Setzt den Wert an einer bestimmten Stelle des 2D-Gitters.
        /// </summary>
        /// <param name="vtxID">Linear indiziert</param>
        /// <param name="val">Zu setzender Wert</param>
        public void setValue(int vtxID, float val)
        {
            values[vtxID] = val;
            // Min and Max only widen. Overwriting a value with a smaller one never narrows the
            // range.
            minimum = val < minimum ? val : minimum;
            maximum = val > maximum ? val : maximum;
        }

        /// <summary>
        /// Kopiert die Werte eines Kanals aus den Rohdaten in die interne Liste.
        /// </summary>
        /// <param name="rawdata">Daten eines ganzen Vektorfelds (unbestimmten Zeipunkt)</param>
        /// <param name="vtxSize">Anzahl der OpenGL-Floats pro Vertex</param>
        /// <param name="offset">Position des "eigenen" im rawdata-Array</param>
        public void copyValues(float[] rawdata, int vtxSize, int offset)
        {
            // rawdata is interleaved, with vertex i's value at i*vtxSize+offset. For example,
            // vtxSize 4 and offset 2 put vertex 3 at index 14. Min and Max are extended, not
            // reset, so earlier values still count.
            for (int i = 0; i < geom.DimX * geom.DimY; i++)
            {
                values[i] = rawdata[i * vtxSize + offset];
                minimum = values[i] < minimum ? values[i] : minimum;
                maximum = values[i] > maximum ? values[i] : maximum;
            }

            Console.WriteLine("Maximum value in channel: {0}", maximum);
            Console.WriteLine("Minimum value in channel: {0}", minimum);
        }

        /// <summary>
        /// Interpoliert einen Wert für eine Position.
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public float getValue(Vec3 pos)
        {
            int[] vtxID = new int[4];
            float[] coef = new float[4];

            // Outside the grid the result is 0.0, which may fall inside the data range.
            if (geom.getInterpolationAt(pos, vtxID, coef))
            {
                return getValue(vtxID, coef);
            }
            else
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// Interpoliert einen Wert anhand eines Interpolationsschemas in geom.
        /// </summary>
        /// <param name="vtxID">Welche Punkte werden verwendet</param>
        /// <param name="coef">Welche Gewichte haben die Punkte</param>
        /// <returns>Interpolierter Wert in diesem Kanal</returns>
        public float getValue(int[] vtxID, float[] coef)
        {
            // Weighted sum of the four vertices chosen by geom. The weights are used exactly as
            // geom supplies them.
            return values[vtxID[0]] * coef[0] + values[vtxID[1]] * coef[1] + values[vtxID[2]] * coef[2] + values[vtxID[3]] * coef[3];
            
        }

        /// <summary>
        /// Liefert den Wert an einem bestimmten Eintrag des 2D-Gitters.
        /// </summary>
        /// <param name="vtxID">Welcher Wert</param>
        /// <returns>Wert am Eintrag</returns>
        public float getValue(int vtxID)
        {
            return values[vtxID];
        }

        /// <summary>
        /// Liefert einen Wert an einer normalisierten Position im 2D-Gitter.
        /// </summary>
        /// <param name="pos">Normalisiert im Bereich [0, 1]</param>
        /// <returns></returns>
        public float getValueNormPos(Vec3 pos)
        {
            // pos in [0, 1] is mapped to grid coordinates before interpolating.
            Vec3 p = geom.unNormalizeCoords(pos);
            return getValue(p);
        }

        public float getValueNormPos(float x, float y)
        {
            return getValueNormPos(new Vec3(x, y));
        }

        /// <summary>
        /// Liefert einen auf [0, 1] normalisierten Wert, berechnet per
        ///   (v - min) / (max - min)
        /// </summary>
        /// <param name="val">Nicht normalisierter Wert</param>
        /// <returns>Normalisierter Wert</returns>
        public float normalizeValue(float val)
        {
            // Values outside [Min, Max] map outside [0, 1]. When Min equals Max, every value maps
            // to 0.
            return maximum == minimum ? 0.0f : (val - minimum) / (maximum - minimum);
        }

        public int[] getHistogram(int yClassCount)
        {
            int[] oHist = new int[yClassCount];
            for (int i = 0; i < values.Length; i++)
            {
                // Rounding to yClassCount-1 steps makes the first and last bins half as wide as
                // the others. With 10 bins, 0.05 lands in bin 0 and 0.06 in bin 1.
                int bin = (int)Math.Round(normalizeValue(values[i]) * (yClassCount - 1));
                oHist[bin]++;
            }
            return oHist;
        }

        // Wichtige Attribute +++++++++++++++++++++++++++++++++++++++++++++++++++

        public float Min { get { return minimum; } }
        public float Max { get { return maximum; } }
        public float Range { get { return maximum - minimum; } }
    }
}
