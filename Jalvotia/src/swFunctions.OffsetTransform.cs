/*
 * Moves a transform's translation to the centre of a bounding box when the centring option is on,
 * and otherwise returns the transform unchanged. The box midpoint is divided by scale, then
 * rotated by the transform's rotation and added to its translation.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Jalvotia
{
    partial class swFunctions
    {
        public static MathTransform OffsetTransform(double[] boundingBox, MathTransform localTransform, double scale)
        {
            if (!Options .General.centrePartOrigins)
            {
                return localTransform;
            }
            // Midpoint per axis, with indices 0–2 as one corner and 3–5 as the opposite; x from 2
            // to 6 gives 4.
            double[] offset = { boundingBox[0] + ((boundingBox[3] - boundingBox[0]) / 2), boundingBox[1] + ((boundingBox[4] - boundingBox[1]) / 2), boundingBox[2] + ((boundingBox[5] - boundingBox[2]) / 2) };
            offset[0] = offset[0] / scale;
            offset[1] = offset[1] / scale;
            offset[2] = offset[2] / scale;
            MathUtility mathUtility = swApp.GetMathUtility();

            dynamic arrayData = localTransform.ArrayData;

            double translationX = arrayData[9];
            double translationY = arrayData[10];
            double translationZ = arrayData[11];

            // With translation cleared, newMatrix only turns the offset into the transform's
            // frame.
            arrayData[9] = 0;
            arrayData[10] = 0;
            arrayData[11] = 0;

            MathTransform newMatrix = mathUtility.CreateTransform(arrayData);

            MathVector point = mathUtility.CreateVector(offset);

            point = point.MultiplyTransform(newMatrix);

            // The old translation plus the rotated offset.
            arrayData[9] = translationX + point.ArrayData[0];
            arrayData[10] = translationY + point.ArrayData[1];
            arrayData[11] = translationZ + point.ArrayData[2];


            MathTransform outputTransform = mathUtility.CreateTransform(arrayData);

            return outputTransform;
        }
    }
}
