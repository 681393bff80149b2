/*
 * Enumerates the CAD systems the add-ins target; None, left unnumbered, takes the value 3.
 */
namespace CommonClasses
{
    public enum CadSystem : uint
    {
        Inventor = 0,
        SolidEdge = 1,
        SolidWorks = 2,
        None
    }
}
