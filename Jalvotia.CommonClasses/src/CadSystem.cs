namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// CAD systems
    /// </summary>
    public enum CadSystem
    {
        /// <summary>
        /// SOLIDWORKS
        /// </summary>
        SolidWorks = 0,

        /// <summary>
        /// SOLIDEDGE
        /// </summary>
        SolidEdge = 1,

        /// <summary>
        /// Inventor
        /// </summary>
        Inventor = 2
    };
}
