/*
 * Implements a three-component float vector backed by a fixed array, with arithmetic operators
 * that return new instances and helpers for squared and plain length, distances, dot and cross
 * products. Besides the indexer setter, Normalize is the only member that changes a vector in
 * place.
 */
using System;

namespace Visualisierung_BSP2
{
    public class Vec3
    {

        float[] v;
        
        // Konstruktoren
        public Vec3()
        {
            v = new float[3];
            v[0] = v[1] = v[2] = 0;
        }

        public Vec3(float x, float y, float z)
        {
            v = new float[3];
            v[0] = x;
            v[1] = y;
            v[2] = z;
        }

        /// <summary>
        /// Sets z to 0, so Length2D and Length agree for vectors built this way.
        /// </summary>
        public Vec3(float x, float y)
        {
            v = new float[3];
            v[0] = x;
            v[1] = y;
            v[2] = 0;
        }

        /// <summary>
        /// Copies only the first three entries, so extra elements are ignored; a shorter array
        /// throws before the backing array is created.
        /// </summary>
        public Vec3(float[] u)
        {
            if(u.Length >= 3)
            {
                v = new float[3];
                for (int i = 0; i < 3; i++)
                {
                    v[i] = u[i];
                }
            }
            else
            {
                throw new IndexOutOfRangeException();
            }
        }
        
        //
        // Indexer und arithmetische Operatoren
        //

        public float this[int i]
        {
            // There is no range check here, so an index outside 0 to 2 throws from the array
            // access.
            get { return v[i]; }
            set { v[i] = value; }
        }

        public static Vec3 operator+(Vec3 _first, Vec3 _second)
        {
            Vec3 _result = new Vec3();

            for (int i = 0; i < 3; i++)
                _result[i] = _first[i] + _second[i];

            return _result;
        }
        

        public static Vec3 operator-(Vec3 _first, Vec3 _second)
        {
            Vec3 _result = new Vec3();

            for (int i = 0; i < 3; i++)
                _result[i] = _first[i] - _second[i];

            return _result;
        }
        

        public static Vec3 operator *(Vec3 _vec, float _scalar)
        {
            Vec3 _result = new Vec3();

            for (int i = 0; i < 3; i++)
                _result[i] = _vec[i] * _scalar;

            return _result;
        }
        

        /// <summary>
        /// Dividing by 0 follows float rules and gives infinity or NaN rather than throwing.
        /// </summary>
        public static Vec3 operator /(Vec3 _vec, float _scalar)
        {
            Vec3 _result = new Vec3();

            for (int i = 0; i < 3; i++)
                _result[i] = _vec[i] / _scalar;

            return _result;
        }


        /// <summary>
        /// Compares exact float values component by component; a null operand throws when it is
        /// indexed.
        /// </summary>
        public static bool operator ==(Vec3 _first, Vec3 _second)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_first[i] != _second[i])
                {
                    return false;
                }
            }
            return true;
        }


        public static bool operator !=(Vec3 _first, Vec3 _second)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_first[i] != _second[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reuses scalar multiplication by -1.
        /// </summary>
        public static Vec3 operator -(Vec3 _vec)
        {
            return _vec * -1;
        }
        
        //
        // Vektoroperationen
        //

        public float Norm()
        {
            // Returns the squared length, e.g. 9 for (1, 2, 2); dist2 uses this to get a squared
            // distance without a root.
            return (v[0] * v[0]) + (v[1] * v[1]) + (v[2] * v[2]);
        }

        public float Length()
        {
            // (1, 2, 2) gives sqrt(9) = 3.
            return (float)Math.Sqrt(Norm());
        }

        public float Length2D()
        {
            // Ignores z, so (3, 4, 5) gives 5.
            return (float)Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
        }
        
        public void Normalize()
        {
            // Length is read once before the loop so every component is divided by the same value;
            // a zero vector ends up with NaN components.
            float length = this.Length();
            for (int i = 0; i < 3; i++)
            {
                this[i] /= length;
            }
        }


        public float dist2(Vec3 _vec)
        {
            // Builds a temporary difference vector and returns its squared length.
            return (this-_vec).Norm();
        }

        public float dist(Vec3 _vec)
        {
            return (this-_vec).Length();
        }
        
        // Skalarprodukt
        public float Dot(Vec3 _vec)
        {
            return v[0] * _vec[0] + v[1] * _vec[1] + v[2] * _vec[2];
        }
        
        // Kreuzprodukt
        public Vec3 Cross(Vec3 _vec)
        {
            // Uses the standard component formula, e.g. (1,0,0) x (0,1,0) = (0,0,1).
            return new Vec3(v[1] * _vec[2] - v[2] * _vec[1],
                            v[2] * _vec[0] - v[0] * _vec[2],
                            v[0] * _vec[1] - v[1] * _vec[0]);
        }
        

        public override string ToString()
        {
            return "[" + v[0] + ", " + v[1] + ", " + v[2] + "]";
        }

        public void Print()
        {
            // Console.WriteLine goes through ToString and prints e.g. [1, 2, 3].
            Console.WriteLine(this);
        }
    }
}
