/*
 * GenerateUUID returns the prefix followed by a new random Guid string. RoundArray rounds each
 * element in place to the given decimals and returns the same array; a null array passes through.
 */
using System;
using System.Numerics;

namespace Jalvotia.CommonClasses
{
    public class cBase
    {
        public static string GenerateUUID(string prefix = "")
        {
            Guid guid = Guid.NewGuid();
            return prefix + guid.ToString();
        }
        public static double[] RoundArray(double[] array, int accuracy = 6)
        {
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = Math.Round(array[i], accuracy);
                }
            }
            return array;
        }
    }
}
