// Stand-in for the SolidWorks host: the components of an assembly, each placing a part or a
// sub-assembly. Transform2 places the component in the top assembly, through its sub-assemblies.
using System.Collections.Generic;
using System.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public class Component2
    {
        internal ModelDoc2 model;
        internal string path;
        internal Component2 parent;
        internal List<Component2> children = new List<Component2>();
        internal MathTransform placement = MathTransform.Identity();
        internal string name;
        internal int id;
        internal int suppression = (int)swComponentSuppressionState_e.swComponentFullyResolved;
        internal bool hidden;
        internal double[] materialValues;

        /// <summary>
        /// Within a sub-assembly the name carries its path, e.g. "Frame-1/Bolt-2".
        /// </summary>
        public string Name2
        {
            get { return parent == null || parent.IsRoot() ? name : parent.Name2 + "/" + name; }
        }

        public string Name
        {
            get { return name; }
        }

        public string ReferencedConfiguration { get; internal set; }

        public bool IsRoot()
        {
            return parent == null;
        }

        public int GetID()
        {
            return id;
        }

        public string GetPathName()
        {
            return path;
        }

        public MathTransform Transform2
        {
            get { return parent == null ? placement : placement.Multiply(parent.Transform2); }
        }

        public object[] GetChildren()
        {
            return children.ToArray();
        }

        /// <summary>
        /// Suppressed and lightweight components have no model loaded, nor have components whose
        /// file is missing.
        /// </summary>
        public ModelDoc2 GetModelDoc2()
        {
            if (suppression == (int)swComponentSuppressionState_e.swComponentSuppressed || suppression == (int)swComponentSuppressionState_e.swComponentLightweight
                || suppression == (int)swComponentSuppressionState_e.swComponentFullyLightweight)
            {
                return null;
            }
            return model;
        }

        public int GetSuppression()
        {
            return suppression;
        }

        public int SetSuppression2(int state)
        {
            suppression = state;
            return 1;
        }

        public bool IsHidden(bool considerSuppressed)
        {
            return hidden || (considerSuppressed && suppression == (int)swComponentSuppressionState_e.swComponentSuppressed);
        }

        public object GetBodies2(int bodyType)
        {
            PartDoc part = GetModelDoc2() as PartDoc;
            return part == null ? null : part.GetBodies2(bodyType, false);
        }

        /// <summary>
        /// The component's box in the top assembly's space.
        /// </summary>
        public object GetBox(bool includeRefPlanes, bool tight)
        {
            return Mesh.Box(Triangles());
        }

        /// <summary>
        /// The component's colour as material values, or null when it has none.
        /// </summary>
        public object GetMaterialPropertyValues2(int configurationOption, object configurationNames)
        {
            return materialValues;
        }

        /// <summary>
        /// The corners of the component's triangles in the top assembly's space, nine numbers each.
        /// </summary>
        public double[] GetTessTriangles(bool noConversion)
        {
            return Triangles().SelectMany(t => t).ToArray();
        }

        /// <summary>
        /// The normal at each corner of GetTessTriangles, nine numbers a triangle.
        /// </summary>
        public double[] GetTessNorms()
        {
            return Triangles().SelectMany(t => Mesh.Normal(t).Concat(Mesh.Normal(t)).Concat(Mesh.Normal(t))).ToArray();
        }

        public Feature FirstFeature()
        {
            return new Feature();
        }

        internal IEnumerable<double[]> Triangles()
        {
            if (suppression == (int)swComponentSuppressionState_e.swComponentSuppressed || model == null)
            {
                return Enumerable.Empty<double[]>();
            }
            if (model is PartDoc)
            {
                return Mesh.Transformed(model.Triangles(), Transform2);
            }
            return children.SelectMany(c => c.Triangles());
        }
    }
}
