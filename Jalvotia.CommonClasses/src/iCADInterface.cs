namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Defines the CAD interface for converting an assembly to the JSON interface for Jalvotia.io
    /// </summary>
    public interface iCADInterface
    {
        /// <summary>
        /// Gets the assembly structure.
        /// </summary>
        /// <returns>The assembly structure</returns>
        cPartOrAssembly GetAssemblyStructure();
    }
}
