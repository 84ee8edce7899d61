/*
 * Computes base-2 logarithms through a native export, either for one value or element by element
 * into a new array of the same length; an empty input gives an empty array.
 */
using System;
using System.Runtime.InteropServices;

namespace RALDAREN.Math
{
    /// <summary>
    /// Summary description for Common.
    /// </summary>
    public sealed class Common
    {
        [DllImport("MathLib.dll")]
        public static extern double Log2(double x);

        public static double [] Log2(double[] x)
        {
            double[] value = new double[x.Length];

            for (int i = 0; i <= (x.Length - 1); i++)
            {
                value[i] = Log2(x[i]);
            }

            return value;
        }
    }
}
