/*
 * Builds comparable fingerprints from a body's volume, surface area and centre of mass. SetValues
 * stores the values and converts them to millimetre-based units from centimetres, metres, thou or
 * inches. ToChecksumString then multiplies each of the five numbers by a power of ten, truncates
 * it to a whole number and joins them with "|". AddChecksumStrings adds two such strings field by
 * field and folds an optional comma-separated transform into the first field.
 */
using System;

namespace Jalvotia.CommonClasses
{
    public class Checksum
    {
        public double Volume;
        public double SurfaceArea;
        /// <summary>
        /// SetValues replaces this array with the caller's array and scales it in place, so the
        /// caller's array changes too.
        /// </summary>
        public double [] CentreOfMass = new double[3];

        public string ToChecksumString(int volAccuracy = 6, int areaAccuracy = 6, int centreOfMassAccuracy = 6)
        {
            // The cast truncates toward zero: Volume 1.2345678 at accuracy 6 gives 1234567.8 and
            // then 1234567, and -0.0000009 gives 0.
            long VolumeChecksum = (long)(Volume * Math.Pow(10, volAccuracy));
            long AreaChecksum = (long)(SurfaceArea * Math.Pow(10, areaAccuracy));
            long CofMChecksumX = (long)(CentreOfMass[0] * Math.Pow(10, centreOfMassAccuracy));
            long CofMChecksumY = (long)(CentreOfMass[1] * Math.Pow(10, centreOfMassAccuracy));
            long CofMChecksumZ = (long)(CentreOfMass[2] * Math.Pow(10, centreOfMassAccuracy));
            return VolumeChecksum.ToString() + "|" + AreaChecksum.ToString() + "|" + CofMChecksumX.ToString() + "|" + CofMChecksumY.ToString() + "|" + CofMChecksumZ.ToString();
        }

        public void SetValues(double volume, double surfaceArea, double[] centreOfMass, eUnits units)
        {
            Volume = volume;
            SurfaceArea = surfaceArea;
            CentreOfMass = centreOfMass;

            // A unit with no case below is stored exactly as given.
            switch (units)
            {
                //default inches
                case eUnits.cm:
                    // Factors are cube, square and linear of the same length scale, e.g. 10 mm per
                    // cm gives 10^3 for volume.
                    Volume = Volume * Math.Pow(10, 3);
                    SurfaceArea = SurfaceArea * Math.Pow(10, 2);
                    CentreOfMass[0] = CentreOfMass[0] * Math.Pow(10, 1);
                    CentreOfMass[1] = CentreOfMass[1] * Math.Pow(10, 1);
                    CentreOfMass[2] = CentreOfMass[2] * Math.Pow(10, 1);
                    break;

                // A metre is 1000 mm, so the factors are 10^9 for volume, 10^6 for area and 10^3
                // for position.
                case eUnits.m:
                    Volume = Volume * Math.Pow(10, 9);
                    SurfaceArea = SurfaceArea * Math.Pow(10, 6);
                    CentreOfMass[0] = CentreOfMass[0] * Math.Pow(10, 3);
                    CentreOfMass[1] = CentreOfMass[1] * Math.Pow(10, 3);
                    CentreOfMass[2] = CentreOfMass[2] * Math.Pow(10, 3);
                    break;

                case eUnits.thou:
                    // 0.0254 mm per thou; area and volume use its square (0.00064516) and
                    // cube (0.000016387064).
                    Volume = Volume * 0.000016387064;
                    SurfaceArea = SurfaceArea * 0.00064516;
                    CentreOfMass[0] = CentreOfMass[0] * 0.0254;
                    CentreOfMass[1] = CentreOfMass[1] * 0.0254;
                    CentreOfMass[2] = CentreOfMass[2] * 0.0254;
                    break;

                // An inch is 25.4 mm; area uses its square, 645.16, and volume its cube,
                // 16387.064.
                case eUnits.inch:
                    Volume = Volume * 16387.064;
                    SurfaceArea = SurfaceArea * 645.1600;
                    CentreOfMass[0] = CentreOfMass[0] * 25.4;
                    CentreOfMass[1] = CentreOfMass[1] * 25.4;
                    CentreOfMass[2] = CentreOfMass[2] * 25.4;
                    break;
            }
        }

        /// <summary>
        /// Values are joined with spaces using the current culture's number format. A null array or
        /// one without exactly three entries gives "".
        /// </summary>
        public string CentreOfMassToString()
        {
            if (CentreOfMass != null && CentreOfMass.Length == 3)
            {
                return CentreOfMass[0] + " " + CentreOfMass[1] + " " + CentreOfMass[2];
            }
            return "";
        }

        /// <summary>
        /// Parses each comma-separated value with the invariant culture, scales it by 10^accuracy,
        /// truncates it and sums the results. For example "1.5,0,-0.25" gives 1500000 + 0 - 250000
        /// = 1250000, and "" gives 0.
        /// </summary>
        public static long checksumFromTransform(string transform, int accuracy = 6)
        {
            long checksum = 0;
            if(transform != "")
            {
                foreach(string s in transform.Split(','))
                {
                    checksum += (long)(Convert.ToDouble(s, System.Globalization.CultureInfo.InvariantCulture) * Math.Pow(10, accuracy));
                }
            }
            return checksum;
        }
        /// <summary>
        /// Loops over checksum1's fields, so checksum2 needs at least as many. For example
        /// "10|20|1|2|3" plus "5|5|0|0|0" gives "15|25|1|2|3". A transform's offset is added to the
        /// first field only.
        /// </summary>
        public static string AddChecksumStrings(string checksum1, string checksum2, string transform = "")
        {
            string[] strings1 = checksum1.Split('|');
            string[] strings2 = checksum2.Split('|');
            string checksum = "";
            long offset = checksumFromTransform(transform);
            for(int i = 0; i < strings1.Length; i++)
            {
                long c = Convert.ToInt64(strings1[i]) + Convert.ToInt64(strings2[i]);
                if(i == 0) c += offset;
                checksum = checksum + c.ToString() + "|";
            }
            // Each field is written with a trailing "|", so the last one is trimmed off here.
            return checksum.TrimEnd('|');
        }
    }
}
