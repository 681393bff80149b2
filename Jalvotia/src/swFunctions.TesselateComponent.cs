/*
 * Turns one SolidWorks component into a cObj that carries its name, bounding box, checksum and
 * hidden flag, then fills that object's geometry with the component's triangle mesh. Vertex
 * positions are scaled and normals are copied unchanged, and the object is returned inside a list.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvotia.CommonClasses;
using JalvotiaSWsrc;

namespace Jalvotia
{
    partial class swFunctions
    {

        /// <summary>
        /// Positions are multiplied by scale; normals are not, since they are directions.
        /// </summary>
        public static List<cObj> Tesselate( Component2 comp, double scale = 1000)
        {
            List<cObj> ret = new List<cObj>();
            cMaterial material = GetMaterialFromComponent(comp);
            cObj result = new cObj(
                    comp.Name,
                    swFunctions.GetBoundingBox((ModelDoc2)null, scale, comp),
                    swFunctions.Checksum(comp),
                    comp.IsHidden(false));

            // Both arrays are flat, with nine doubles per triangle: x, y, z for each of its three
            // corners.
            var tess = comp.GetTessTriangles(true);
            var norms = comp.GetTessNorms();
            // With no triangles, the object is still returned, with empty geometry.
            if (tess != null)
            {
                // A step of 9 moves one triangle per pass, so the second triangle reads indices 9
                // to 17.
                for (int i = 0; i < tess.Length; i += 9)
                {
                    double x1 = tess[i];
                    double y1 = tess[i + 1];
                    double z1 = tess[i + 2];
                    double x2 = tess[i + 3];
                    double y2 = tess[i + 4];
                    double z2 = tess[i + 5];
                    double x3 = tess[i + 6];
                    double y3 = tess[i + 7];
                    double z3 = tess[i + 8];

                    // The normals are read at the same indices, one normal per corner, so norms
                    // must be at least as long as tess.
                    double n1 = norms[i];
                    double n2 = norms[i + 1];
                    double n3 = norms[i + 2];
                    double n4 = norms[i + 3];
                    double n5 = norms[i + 4];
                    double n6 = norms[i + 5];
                    double n7 = norms[i + 6];
                    double n8 = norms[i + 7];
                    double n9 = norms[i + 8];

                    result.geometry.AddVertex(new cVertex(x1 * scale, y1 * scale, z1 * scale, (int)cVertexType.Position), 0);
                    result.geometry.AddVertex(new cVertex(x2 * scale, y2 * scale, z2 * scale, (int)cVertexType.Position), 0);
                    result.geometry.AddVertex(new cVertex(x3 * scale, y3 * scale, z3 * scale, (int)cVertexType.Position), 0);

                    result.geometry.AddNormal(new cVertex(n1, n2, n3, (int)cVertexType.Position));
                    result.geometry.AddNormal(new cVertex(n4, n5, n6, (int)cVertexType.Position));
                    result.geometry.AddNormal(new cVertex(n7, n8, n9, (int)cVertexType.Position));
                }
            }

            // The list always holds exactly this one object.
            ret.Add(result);
            return ret;
        }
    }
}
