// Stand-in for the SolidWorks host: transforms and vectors. A transform's ArrayData holds a 3x3
// rotation (rows 0-2, 3-5, 6-8), the translation (9-11) and the scale (12); a point p maps to
// p * R * scale + T, and a vector v to v * R * scale.
using System;

namespace SolidWorks.Interop.sldworks
{
    public class MathTransform
    {
        private readonly double[] data;

        public MathTransform(double[] arrayData)
        {
            data = new double[16];
            Array.Copy(arrayData, data, Math.Min(arrayData.Length, 16));
            if (arrayData.Length < 13 || data[12] == 0)
            {
                data[12] = 1;
            }
        }

        public static MathTransform Identity()
        {
            return new MathTransform(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1 });
        }

        /// <summary>
        /// A copy: changing it does not change the transform.
        /// </summary>
        public double[] ArrayData
        {
            get { return (double[])data.Clone(); }
        }

        public double[] TransformPoint(double x, double y, double z)
        {
            double[] v = TransformVector(x, y, z);
            return new double[] { v[0] + data[9], v[1] + data[10], v[2] + data[11] };
        }

        public double[] TransformVector(double x, double y, double z)
        {
            double s = data[12];
            return new double[]
            {
                (x * data[0] + y * data[3] + z * data[6]) * s,
                (x * data[1] + y * data[4] + z * data[7]) * s,
                (x * data[2] + y * data[5] + z * data[8]) * s
            };
        }

        /// <summary>
        /// This transform followed by the other one.
        /// </summary>
        public MathTransform Multiply(MathTransform other)
        {
            double[] r = new double[16];
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    r[row * 3 + col] = data[row * 3] * other.data[col] + data[row * 3 + 1] * other.data[3 + col] + data[row * 3 + 2] * other.data[6 + col];
                }
            }
            double[] t = other.TransformPoint(data[9], data[10], data[11]);
            r[9] = t[0];
            r[10] = t[1];
            r[11] = t[2];
            r[12] = data[12] * other.data[12];
            return new MathTransform(r);
        }

        public MathTransform Inverse()
        {
            double[] m = data;
            double det = m[0] * (m[4] * m[8] - m[5] * m[7]) - m[1] * (m[3] * m[8] - m[5] * m[6]) + m[2] * (m[3] * m[7] - m[4] * m[6]);
            double[] r = new double[16];
            r[0] = (m[4] * m[8] - m[5] * m[7]) / det;
            r[1] = (m[2] * m[7] - m[1] * m[8]) / det;
            r[2] = (m[1] * m[5] - m[2] * m[4]) / det;
            r[3] = (m[5] * m[6] - m[3] * m[8]) / det;
            r[4] = (m[0] * m[8] - m[2] * m[6]) / det;
            r[5] = (m[2] * m[3] - m[0] * m[5]) / det;
            r[6] = (m[3] * m[7] - m[4] * m[6]) / det;
            r[7] = (m[1] * m[6] - m[0] * m[7]) / det;
            r[8] = (m[0] * m[4] - m[1] * m[3]) / det;
            r[12] = 1 / m[12];
            MathTransform inverse = new MathTransform(r);
            double[] t = inverse.TransformVector(-m[9], -m[10], -m[11]);
            r[9] = t[0];
            r[10] = t[1];
            r[11] = t[2];
            return new MathTransform(r);
        }
    }

    public interface IMathPoint
    {
        double[] ArrayData { get; }
    }

    public class MathPoint : IMathPoint
    {
        public MathPoint(double[] arrayData)
        {
            ArrayData = arrayData;
        }

        public double[] ArrayData { get; private set; }
    }

    public class MathVector
    {
        public MathVector(double[] arrayData)
        {
            ArrayData = arrayData;
        }

        public double[] ArrayData { get; private set; }

        public MathVector MultiplyTransform(MathTransform transform)
        {
            return new MathVector(transform.TransformVector(ArrayData[0], ArrayData[1], ArrayData[2]));
        }

        public MathPoint ConvertToPoint()
        {
            return new MathPoint((double[])ArrayData.Clone());
        }
    }

    public class MathUtility
    {
        public MathTransform CreateTransform(object arrayData)
        {
            return new MathTransform((double[])arrayData);
        }

        public MathVector CreateVector(object arrayData)
        {
            return new MathVector((double[])((double[])arrayData).Clone());
        }
    }
}
