/*
 * Holds the result of comparing two assembly trees: versions added or changed, keyed by versionId,
 * and the child references that were added, removed or moved.
 */
using System.Collections.Generic;

namespace Jalvotia.CommonClasses
{
    public class cAssemblyDifferences
    {
        public Dictionary<string, cRootVersion> addedVersions = new Dictionary<string, cRootVersion>();
        public Dictionary<string, cRootVersion> changedVersions = new Dictionary<string, cRootVersion>();
        public List<cReference> addedChildren = new List<cReference>();
        public List<cReference> removedChildren = new List<cReference>();
        public List<cReference> movedChildren = new List<cReference>();
    }
}
