using System.Collections.Generic;
using System.Reflection;
using Jalvotia.CommonClasses;
using Xunit;

// The tests share static state (the Jalvotia folder, the add-in's options), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalvotia.Tests
{
    static class TestHelpers
    {
        /// <summary>
        /// A private field of a form or object, e.g. a designer control.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// A root assembly whose version is rootVersionId, with one part child per name.
        /// </summary>
        public static cRootPartOrAssembly Assembly(string rootVersionId, params string[] childNames)
        {
            cRootPartOrAssembly root = new cRootPartOrAssembly();
            cRootVersion rootVersion = root.AddRootVersion("Root", null, rootVersionId, "", true);
            root.rootReference = new cReference("", rootVersion.versionId, "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1", "Root", 0);
            foreach (string name in childNames)
            {
                AddPart(root, root, name, "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            }
            return root;
        }

        public static cPartOrAssembly AddPart(cRootPartOrAssembly root, cPartOrAssembly parent, string name, string transform)
        {
            cRootVersion version = root.AddRootVersion(name, null, root.rootReference.childVersionId + name, name + "-checksum");
            version.versionCadId = name;
            cPartOrAssembly part = new cPartOrAssembly();
            part.rootReference = new cReference(parent.rootReference.childVersionId, version.versionId, transform, name, 0);
            return parent.AddChild(part);
        }
    }
}
