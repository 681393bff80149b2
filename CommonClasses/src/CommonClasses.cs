/*
 * Shared enums naming the supported CAD systems, length units and name-check outcomes.
 */
using Microsoft.Win32;

namespace CommonClasses
{
    public enum CadSystem { SolidWorks, SolidEdge, Inventor };
    public enum eUnits { mm, m, cm, thou, inch };
    public enum NameCheckEnum { OK, RulesFailed, Exists };
}
