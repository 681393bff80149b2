namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Unit types for Jalvotia.io. This must match the server enum for the same name
    /// </summary>
    public enum eUnits
    {
        /// <summary>
        /// The Milimeter unit
        /// </summary>
        mm = 0,

        /// <summary>
        /// The Meter unit
        /// </summary>
        m = 1,

        /// <summary>
        /// The Centimeter
        /// </summary>
        cm = 2,

        /// <summary>
        /// The Thousandth inch
        /// </summary>
        thou = 3,

        /// <summary>
        /// The inch
        /// </summary>
        inch = 4
    };
}
