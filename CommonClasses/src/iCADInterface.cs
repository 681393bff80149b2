/*
 * Declares the contract for reading a part or assembly structure from a CAD system.
 */
using CommonClasses.InterApp;

namespace CommonClasses
{
    public interface iCADInterface
    {
        cPartOrAssembly GetAssemblyStructure();
    }
}
