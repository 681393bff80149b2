/*
 * Reads each edge bounding a SolidWorks face and turns it into a cEdge, multiplying lengths by
 * 1000 because SolidWorks reports metres, so the results are in millimetres. Edges without circle
 * parameters become plain two-point edges, while circular ones also carry centre, axis, parameter
 * range and radius.
 */
using Jalvotia.CommonClasses;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;

namespace Jalvotia
{
    partial class swFunctions      
    {
            public static List<cEdge> GetEdgesFromFace(Face2 swFace)
            {
                var edgeList = new List<cEdge>();

                dynamic vEdges = swFace.GetEdges();

                Curve swCurve;
                CurveParamData swCurveParam;
                cVertex vertex1, vertex2, vertex3, vertex4;
                double uMin, uMax, radius;
                dynamic vCircleParam;

                // Edges are added in the order GetEdges returns them.
                foreach (Edge swEdge in vEdges)
                {
                    swCurve = (Curve)swEdge.GetCurve();
                    swCurveParam = swEdge.GetCurveParams3();
                    vertex1 = new cVertex(
                        swCurveParam.StartPoint[0] * 1000,
                        swCurveParam.StartPoint[1] * 1000,
                        swCurveParam.StartPoint[2] * 1000);
                    vertex2 = new cVertex(
                        swCurveParam.EndPoint[0] * 1000,
                        swCurveParam.EndPoint[1] * 1000,
                        swCurveParam.EndPoint[2] * 1000);
                    vCircleParam = swCurve.CircleParams;
                    // CircleParams is DBNull for curves that are not circles, so lines and other
                    // curves land here and keep only their endpoints.
                    if (vCircleParam is DBNull)
                    {
                        edgeList.Add(new cEdge(vertex1, vertex2));
                    }
                    else
                    {
                        vertex3 = new cVertex(
                        vCircleParam[0] * 1000,
                        vCircleParam[1] * 1000,
                        vCircleParam[2] * 1000);
                        // Elements 3 to 5 are the axis direction rather than a position, so they
                        // are not scaled.
                        vertex4 = new cVertex(
                        vCircleParam[3],
                        vCircleParam[4],
                        vCircleParam[5]);

                        // The curve parameter range is passed through unscaled as the start and
                        // end angle.
                        uMin = swCurveParam.UMinValue;
                        uMax = swCurveParam.UMaxValue;
                        // Radius is a length, so it gets the same factor: 0.025 becomes 25.
                        radius = vCircleParam[6] * 1000;
                        
                        edgeList.Add(new cEdge(vertex3, vertex4,
                            vertex1, vertex2,
                            startAngle: uMin, endAngle: uMax,
                            radius: radius));
                    }

                }
                return edgeList;
            }
    }
}
