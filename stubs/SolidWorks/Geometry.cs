// Stand-in for the SolidWorks host: bodies made of triangulated faces. Boxes, mass properties and
// tessellation are computed from the triangles (metres).
using System;
using System.Collections.Generic;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public class Face2
    {
        internal Body2 body;
        internal List<double[]> triangles = new List<double[]>();

        /// <summary>
        /// The face's colour as material values, or null when it has none.
        /// </summary>
        public double[] MaterialPropertyValues { get; internal set; }

        public Face2 GetNextFace()
        {
            int index = body.faces.IndexOf(this) + 1;
            return index < body.faces.Count ? body.faces[index] : null;
        }

        /// <summary>
        /// The edges of the face's outline: triangle sides that no other triangle of the face shares.
        /// </summary>
        public object[] GetEdges()
        {
            List<object> edges = new List<object>();
            foreach (double[] t in triangles)
            {
                for (int corner = 0; corner < 3; corner++)
                {
                    double[] start = { t[corner * 3], t[corner * 3 + 1], t[corner * 3 + 2] };
                    int next = (corner + 1) % 3;
                    double[] end = { t[next * 3], t[next * 3 + 1], t[next * 3 + 2] };
                    int uses = 0;
                    foreach (double[] other in triangles)
                    {
                        for (int c = 0; c < 3; c++)
                        {
                            if (Same(other, c, start) && Same(other, (c + 2) % 3, end) || Same(other, c, start) && Same(other, (c + 1) % 3, end))
                            {
                                uses++;
                            }
                        }
                    }
                    if (uses == 1)
                    {
                        edges.Add(new Edge(start, end));
                    }
                }
            }
            return edges.ToArray();
        }

        private static bool Same(double[] triangle, int corner, double[] point)
        {
            return triangle[corner * 3] == point[0] && triangle[corner * 3 + 1] == point[1] && triangle[corner * 3 + 2] == point[2];
        }
    }

    public class Edge
    {
        private readonly double[] start;
        private readonly double[] end;

        internal Edge(double[] start, double[] end)
        {
            this.start = start;
            this.end = end;
        }

        public Curve GetCurve()
        {
            return new Curve();
        }

        public CurveParamData GetCurveParams3()
        {
            double length = Math.Sqrt(Math.Pow(end[0] - start[0], 2) + Math.Pow(end[1] - start[1], 2) + Math.Pow(end[2] - start[2], 2));
            return new CurveParamData { StartPoint = start, EndPoint = end, UMinValue = 0, UMaxValue = length };
        }
    }

    /// <summary>
    /// Every edge here is straight: it has no circle parameters.
    /// </summary>
    public class Curve
    {
        public object CircleParams
        {
            get { return DBNull.Value; }
        }
    }

    public class CurveParamData
    {
        public double[] StartPoint { get; set; }
        public double[] EndPoint { get; set; }
        public double UMinValue { get; set; }
        public double UMaxValue { get; set; }
    }

    public class Body2
    {
        internal List<Face2> faces = new List<Face2>();
        internal bool sheet;

        public string Name { get; internal set; }
        public bool Visible { get; internal set; }

        /// <summary>
        /// The body's own material values, or null when it has none.
        /// </summary>
        public double[] MaterialPropertyValues2 { get; internal set; }

        public new int GetType()
        {
            return (int)(sheet ? swBodyType_e.swSheetBody : swBodyType_e.swSolidBody);
        }

        internal IEnumerable<double[]> Triangles()
        {
            foreach (Face2 face in faces)
            {
                foreach (double[] triangle in face.triangles)
                {
                    yield return triangle;
                }
            }
        }

        public Face2 GetFirstFace()
        {
            return faces.Count > 0 ? faces[0] : null;
        }

        public double[] GetBodyBox()
        {
            return Mesh.Box(Triangles());
        }

        /// <summary>
        /// Centre of mass x, y, z, then volume, surface area and mass (density x volume).
        /// </summary>
        public double[] GetMassProperties(double density)
        {
            // SolidWorks returns further values after these six (the moments of inertia and an
            // accuracy). This stub stops at the mass.
            double[] mass = Mesh.MassProperties(Triangles());
            return new double[] { mass[2], mass[3], mass[4], mass[0], mass[1], density * mass[0] };
        }

        /// <summary>
        /// The faceList argument is ignored and every face of the body is tessellated. SolidWorks
        /// tessellates only the listed faces, and all faces when the list is null.
        /// </summary>
        public Tessellation GetTessellation(object faceList)
        {
            return new Tessellation(this);
        }
    }

    /// <summary>
    /// Facets are the body's triangles, each with three vertices of its own; fin i of a facet runs
    /// from its vertex i to vertex i + 1.
    /// </summary>
    public class Tessellation
    {
        private readonly Body2 body;
        private readonly List<double[]> vertices = new List<double[]>();
        private readonly List<double[]> normals = new List<double[]>();
        private readonly List<double[]> parameters = new List<double[]>();
        private readonly Dictionary<Face2, int[]> faceFacets = new Dictionary<Face2, int[]>();

        internal Tessellation(Body2 body)
        {
            this.body = body;
        }

        public bool NeedFaceFacetMap { get; set; }
        public bool NeedVertexParams { get; set; }
        public bool NeedVertexNormal { get; set; }
        public bool NeedErrorList { get; set; }
        public double CurveChordAngleTolerance { get; set; }
        public double MaxFacetWidth { get; set; }
        public double MinFacetWidth { get; set; }
        public double CurveChordTolerance { get; set; }
        public bool ImprovedQuality { get; set; }
        public int MatchType { get; set; }

        /// <summary>
        /// The tolerance, width, quality and match settings above are never read, and the result is
        /// always true. Facets are the stored triangles exactly as they are, whereas SolidWorks
        /// builds facets from the surfaces according to these settings.
        /// </summary>
        public bool Tessellate()
        {
            foreach (Face2 face in body.faces)
            {
                List<int> facets = new List<int>();
                foreach (double[] t in face.triangles)
                {
                    double[] normal = Mesh.Normal(t);
                    facets.Add(vertices.Count / 3);
                    for (int corner = 0; corner < 3; corner++)
                    {
                        double[] point = { t[corner * 3], t[corner * 3 + 1], t[corner * 3 + 2] };
                        vertices.Add(point);
                        normals.Add(normal);
                        parameters.Add(Mesh.PlaneParameters(point, normal));
                    }
                }
                faceFacets[face] = facets.ToArray();
            }
            return true;
        }

        public int GetVertexCount()
        {
            return vertices.Count;
        }

        public int GetFacetCount()
        {
            return vertices.Count / 3;
        }

        public double[] GetVertexPoint(int vertex)
        {
            return vertices[vertex];
        }

        public double[] GetVertexNormal(int vertex)
        {
            return normals[vertex];
        }

        public double[] GetVertexParams(int vertex)
        {
            return parameters[vertex];
        }

        public object GetFaceFacets(Face2 face)
        {
            int[] facets;
            return faceFacets.TryGetValue(face, out facets) ? facets : null;
        }

        public object GetFacetFins(int facet)
        {
            return new int[] { facet * 3, facet * 3 + 1, facet * 3 + 2 };
        }

        public object GetFinVertices(int fin)
        {
            int facet = fin / 3;
            return new int[] { fin, facet * 3 + (fin - facet * 3 + 1) % 3 };
        }
    }

    static class Mesh
    {
        /// <summary>
        /// The triangles moved by the transform; null leaves them as they are.
        /// </summary>
        public static IEnumerable<double[]> Transformed(IEnumerable<double[]> triangles, MathTransform transform)
        {
            foreach (double[] t in triangles)
            {
                if (transform == null)
                {
                    yield return t;
                    continue;
                }
                double[] moved = new double[9];
                for (int corner = 0; corner < 3; corner++)
                {
                    Array.Copy(transform.TransformPoint(t[corner * 3], t[corner * 3 + 1], t[corner * 3 + 2]), 0, moved, corner * 3, 3);
                }
                yield return moved;
            }
        }

        /// <summary>
        /// Minimum x, y, z then maximum x, y, z; all zero when there are no triangles.
        /// </summary>
        public static double[] Box(IEnumerable<double[]> triangles)
        {
            double[] box = null;
            foreach (double[] t in triangles)
            {
                for (int corner = 0; corner < 9; corner += 3)
                {
                    double[] p = { t[corner], t[corner + 1], t[corner + 2] };
                    if (box == null)
                    {
                        box = new double[] { p[0], p[1], p[2], p[0], p[1], p[2] };
                    }
                    for (int axis = 0; axis < 3; axis++)
                    {
                        box[axis] = Math.Min(box[axis], p[axis]);
                        box[axis + 3] = Math.Max(box[axis + 3], p[axis]);
                    }
                }
            }
            return box ?? new double[6];
        }

        public static double[] Normal(double[] t)
        {
            double[] a = { t[3] - t[0], t[4] - t[1], t[5] - t[2] };
            double[] b = { t[6] - t[0], t[7] - t[1], t[8] - t[2] };
            double[] n = { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
            double length = Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
            return length == 0 ? n : new double[] { n[0] / length, n[1] / length, n[2] / length };
        }

        /// <summary>
        /// The point projected on the coordinate plane the normal is closest to.
        /// </summary>
        public static double[] PlaneParameters(double[] point, double[] normal)
        {
            double x = Math.Abs(normal[0]), y = Math.Abs(normal[1]), z = Math.Abs(normal[2]);
            if (x >= y && x >= z)
            {
                return new double[] { point[1], point[2] };
            }
            if (y >= z)
            {
                return new double[] { point[0], point[2] };
            }
            return new double[] { point[0], point[1] };
        }

        /// <summary>
        /// Volume, area, then the centre of mass x, y, z: of the enclosed volume for a closed
        /// mesh, of the surface when it encloses none.
        /// </summary>
        public static double[] MassProperties(IEnumerable<double[]> triangles)
        {
            double volume = 0, area = 0;
            double[] volumeMoment = new double[3], areaMoment = new double[3];
            foreach (double[] t in triangles)
            {
                double[] p1 = { t[0], t[1], t[2] }, p2 = { t[3], t[4], t[5] }, p3 = { t[6], t[7], t[8] };
                double v = (p1[0] * (p2[1] * p3[2] - p2[2] * p3[1]) - p1[1] * (p2[0] * p3[2] - p2[2] * p3[0]) + p1[2] * (p2[0] * p3[1] - p2[1] * p3[0])) / 6;
                double[] a = { p2[0] - p1[0], p2[1] - p1[1], p2[2] - p1[2] };
                double[] b = { p3[0] - p1[0], p3[1] - p1[1], p3[2] - p1[2] };
                double s = Math.Sqrt(Math.Pow(a[1] * b[2] - a[2] * b[1], 2) + Math.Pow(a[2] * b[0] - a[0] * b[2], 2) + Math.Pow(a[0] * b[1] - a[1] * b[0], 2)) / 2;
                volume += v;
                area += s;
                for (int axis = 0; axis < 3; axis++)
                {
                    volumeMoment[axis] += v * (p1[axis] + p2[axis] + p3[axis]) / 4;
                    areaMoment[axis] += s * (p1[axis] + p2[axis] + p3[axis]) / 3;
                }
            }
            double[] moment = Math.Abs(volume) > 1e-15 ? volumeMoment : areaMoment;
            double weight = Math.Abs(volume) > 1e-15 ? volume : area;
            double[] centre = new double[3];
            for (int axis = 0; axis < 3 && weight != 0; axis++)
            {
                centre[axis] = moment[axis] / weight;
            }
            return new double[] { Math.Abs(volume), area, centre[0], centre[1], centre[2] };
        }
    }
}
