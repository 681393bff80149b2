/*
 * Carries the tessellation and export settings for a model and turns one SimpleQuality value into
 * concrete mesh tolerances. Each getter interpolates linearly, starting from its Min bound at
 * SimpleQuality 0 and reaching its Max bound at 1; for the chord angle, 0.5 gives 0.8 - (0.8 -
 * 0.2) * 0.5 = 0.5. The chord and facet getters return their fixed fields instead when
 * SimpleQuality is exactly 0. The Inventor and Solid Edge getters have no such fallback.
 */
namespace Jalvotia.CommonClasses
{
    public class MeshQuality
    {
        // replaced with calculated scales from SimpleQuality in CAD packages
        public double CurveChordAngleTolerance = 0.39269908169872414;  // Radians (22.5 degrees back in radians)
        public double MaxFacetWidth = 0.15; //MM
        public double MinFacetWidth = 0.002; //MM
        public double CurveChordTolerance = 0.001; //MM

        public bool ImprovedQuality = true;
        public bool UseScreenQuality = true;
        public bool IncludeSurfaceBodies = false;
        public bool MultiBodyAsAssembly = true;
        public bool FaceColourPriority = true;
        public double LargestDimension = 100;

        public double SimpleQuality = 0.5;
        public bool IncludeHiddenItems = true;
        public int FusionQuality = 13;

        /// <summary>
        /// Max bounds are the values reached at SimpleQuality 1 and are the smaller ones in every
        /// pair here, for example MaxMaxFacetWidth 0.01 against MinMaxFacetWidth 0.1. A
        /// SimpleQuality outside 0 to 1 extrapolates past them.
        /// </summary>
        public double MaxChordAngleTolerance = 0.2;
        public double MinChordAngleTolerance = 0.8;
        public double MaxMaxFacetWidth = 0.01;
        public double MinMaxFacetWidth = 0.1;
        public double MaxMinFacetWidth = 0.0002;
        public double MinMinFacetWidth = 0.002;
        public double MaxCurveChordTolerance = 0.0001;
        public double MinCurveChordTolerance = 0.01;



        public double MaxInventorTolerance = 0.001;
        public double MinInventorTolerance = 0.01;
        public double MaxSolidEdgeTolerance = 0.0001;
        public double MinSolidEdgeTolerance = 0.001;

        public double getCurveChordAngleTolerance()
        {
            // The comparison is exact: only a SimpleQuality of precisely 0 selects the stored
            // CurveChordAngleTolerance, while 0.0001 already uses the formula.
            if (SimpleQuality == 0) return CurveChordAngleTolerance;
            return MinChordAngleTolerance - (MinChordAngleTolerance - MaxChordAngleTolerance) * SimpleQuality;
        }

        public double getMaxFacetWidth()
        {
            if (SimpleQuality == 0) return MaxFacetWidth;
            return MinMaxFacetWidth - (MinMaxFacetWidth - MaxMaxFacetWidth) * SimpleQuality;
        }

        public double getMinFacetWidth()
        {
            if (SimpleQuality == 0) return MinFacetWidth;
            return MinMinFacetWidth - (MinMinFacetWidth - MaxMinFacetWidth) * SimpleQuality;
        }

        public double getCurveChordTolerance()
        {
            if (SimpleQuality == 0) return CurveChordTolerance;
            return MinCurveChordTolerance - (MinCurveChordTolerance - MaxCurveChordTolerance) * SimpleQuality;
        }

        /// <summary>
        /// There is no zero fallback here: at SimpleQuality 0 this returns MinInventorTolerance,
        /// 0.01, and at 0.5 it returns 0.01 - 0.009 * 0.5 = 0.0055.
        /// </summary>
        public double getInventorTolerance()
        {
            return MinInventorTolerance - (MinInventorTolerance - MaxInventorTolerance) * SimpleQuality;
        }

        /// <summary>
        /// The same interpolation gives 0.001 at SimpleQuality 0 and 0.001 - 0.0009 * 0.5 = 0.00055
        /// at 0.5.
        /// </summary>
        public double getSolidEdgeTolerance()
        {
            return MinSolidEdgeTolerance - (MinSolidEdgeTolerance - MaxSolidEdgeTolerance) * SimpleQuality;
        }
    }
}
