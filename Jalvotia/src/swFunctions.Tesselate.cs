/*
 * Converts the bodies of a SolidWorks part into cObj meshes, made of scaled vertex positions,
 * normals, UV parameters and triangles grouped under materials. The file-based Tesselate opens the
 * part silently, hands the document to the ModelDoc2 overload and then closes the file. That
 * overload filters and tessellates each body and appends its vertices to the current cObj. It then
 * calls TesselateFaces, which walks the body's faces and turns each facet into a triangle indexed
 * into that cObj's vertex list. The state carried between these calls is the vertex count before
 * each body, the material picked for it and a per-name instance counter.
 */
using Jalvotia.CommonClasses;
using JalvotiaSWsrc;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvotia
{
    internal partial class swFunctions
    {
        /// <summary>
        /// Check all faces and extract color and materials from faces
        /// </summary>
        /// <param name="swBody"></param>
        /// <param name="swTessellation"></param>
        /// <param name="objMesh"></param>
        /// <param name="modelMaterial"></param>
        public static void TesselateFaces(Body2 swBody ,Tessellation swTessellation,  cObj objMesh, cMaterial modelMaterial, int startIndex, string configName)
        {
            Log("[TesselateFaces] - started", true);
            int[] facet;
            int x, y;
            int[] fin;
            int[] ver;
            List<int> facetVertexIds= new List<int>();;
            Face2 swFace = null;
            if (objMesh == null)
            {
                double[] boundingBox = GetBoundingBox(swBody,1000);
                objMesh = new cObj(swBody.Name, boundingBox, Checksum(swBody),!swBody.Visible );
            }
            // A material set on the body itself overwrites the contents of the material passed in,
            // before any face is looked at.
            cMaterial bodyMaterial = GetMaterialFromBody(swBody, configName);
            cMaterial colorModelMaterial = null;
            if (bodyMaterial != null)
            {
                modelMaterial.Copy(bodyMaterial);
            }

            swFace = (Face2)swBody.GetFirstFace();
           

            int faceId = 0;
            while (swFace != null)
                {
                // Each face gets its own split entry, numbered from zero in
                // GetFirstFace/GetNextFace order, e.g. Face_0, Face_1, Face_2.
                modelMaterial.AddFaceSplit("Face_" + faceId.ToString());
                    faceId++;
                    // Only the first face is ever queried for a colour or material, because both
                    // branches leave colorModelMaterial non-null. A face material replaces the
                    // body material only when FaceColourPriority is on.
                    if (colorModelMaterial == null)
                    {
                        colorModelMaterial = GetMaterialFromFace(swFace, configName);
                        if (colorModelMaterial != null && Options.MeshQuality.FaceColourPriority)
                        {
                            modelMaterial.Copy(colorModelMaterial);
                        }
                        else
                        {
                            colorModelMaterial = modelMaterial;
                        }
                    }
                    
                        // GetFaceFacets relies on NeedFaceFacetMap having been set before
                        // Tessellate in the caller. Every facet is added to modelMaterial, not to
                        // a per-face material.
                        facet = (int[])swTessellation.GetFaceFacets(swFace);

                        if (facet != null)
                        {
                            x = facet.Length;
                            for (int jx = 0; jx < x; jx++)
                            {
                                // Each triangular facet has three fins, and each fin yields its
                                // end vertex ids, so every corner id is returned twice.
                                fin = (int[])swTessellation.GetFacetFins(facet[jx]);

                                for (y = 0; y < 3; y++)
                                {
                                    ver = (int[])swTessellation.GetFinVertices(fin[y]);

                                foreach (int z in ver)
                                	{
                                    // Duplicates are dropped and first-seen order is kept, which
                                    // leaves three ids shifted by startIndex. For example, fins
                                    // (4,7), (7,9) and (9,4) with startIndex 101 give 105, 108 and
                                    // 110.
                                    if(!facetVertexIds.Contains(z+startIndex))
                                    {
                                	    facetVertexIds.Add(z+startIndex);
                                	}
                                    }
                                }

                            modelMaterial.AddFace( new cTriangularFace(facetVertexIds));
                            // The same list is reused, so it is emptied before the next facet's
                            // ids are gathered.
                            facetVertexIds.Clear();
                           
                            }
                        }

                    swFace = (Face2)swFace.GetNextFace();
                 }


            

        }


        /// <summary>
        /// Opens a part file silently in the named configuration and meshes it with the given
        /// quality and the class's scale value. It then closes the file. The boundingBox argument
        /// is passed through unchanged.
        /// </summary>
        public static List<cObj> Tesselate(ISldWorks swApp, string fileName, string configurationName, MeshQuality quality = null, double[] boundingBox = null)
        {
            Log($"[Tesselate1]-fileName: {fileName}", true);

            int numErrors = 0;
            int numWarnings = 0;
            ModelDoc2 swModel = (ModelDoc2)swApp.OpenDoc6(fileName, (int)swDocumentTypes_e.swDocPART,
                 (int)swOpenDocOptions_e.swOpenDocOptions_Silent,
                 configurationName, ref numErrors, ref numWarnings);
            // A file that does not open is reported, and it gives no meshes.
            if (swModel == null)
            {
                AddError("Failed to open: " + fileName);
                return null;
            }


            // This call passes the class's scale value, whereas the ModelDoc2 overload used on its
            // own defaults to 1000.
            List<cObj> result = Tesselate(swModel, quality, scale, configurationName, boundingBox);
            swApp.CloseDoc(fileName);

            Log("[Tesselate1]-end", true);
            return result;
        }

        /// <summary>
        /// check if model is assembly component with more than one body
        /// </summary>
        /// <param name="swComp"></param>
        /// <returns></returns>
        public static bool IsMultiBody(Component2 swComp)
        {
            try
            {
            // True only for a part component with more than one body of any type. Any exception
            // raised while reading the model or bodies gives false.
            if (((ModelDoc2)swComp.GetModelDoc2()).GetType() == (int)swDocumentTypes_e.swDocPART && ( (object[])swComp.GetBodies2((int)swBodyType_e.swAllBodies)).Length > 1)
            {
                return true;
            }
            else
            {
                return false;
            } 
            }
            catch
            {
                //Body not allowed exception from solidworks
                return false;
            }
        }


        /// <summary>
        /// Returns the stored count for the name, or 0 when the name has not been seen.
        /// </summary>
        public static int GetInstanceNumberFromDictionary(Dictionary<string, int> dict, string compName)
        {
            if (dict.ContainsKey(compName))
            {
                return dict[compName];
            }
            return 0;
        }

        /// <summary>
        /// Bumps and returns the per-name counter: the first call for a name returns 1, later calls
        /// return 2, 3 and so on. Stored counts start at 1, so a lookup of 0 means the name is
        /// absent.
        /// </summary>
        public static int AddInstanceToDictionary(Dictionary<string, int> dict, string compName)
        {
            int count = GetInstanceNumberFromDictionary(dict, compName);
            if (count == 0)
            {
                dict.Add(compName, 1);
                return 1;
            }
            else
            {
                dict[compName] = count + 1;
                return count + 1;
            }

        }

        public static List<cObj> Tesselate(ModelDoc2 swModel, MeshQuality quality = null, double scale = 1000, string configName = "", double[] boundingBox = null)
        {
            Log($"[Tesselate2] - Started", true);
            List<cObj> result = new List<cObj>();
            Dictionary<string, int> countOfInstances = new Dictionary<string, int>();

            cObj obj=null;

            if (quality == null)
            {
                // Missing arguments fall back to the global mesh quality and to the active
                // configuration's name.
                quality = swFunctions.Options.MeshQuality;
            }
            if (configName == "")
            {
                configName = swModel.ConfigurationManager.ActiveConfiguration.Name;
            }
            // Only parts are meshed; any other document type returns null rather than an empty
            // list.
            if (swModel.GetType() != (int)swDocumentTypes_e.swDocPART)
            {
                return null;
            }
            PartDoc swPartModel = (PartDoc)swModel;
            cMaterial modelMaterial = GetMaterialFromModelDoc(swModel, configName);
            cMaterial colorModelMaterial = null;
            Array vBodies = (Array)swPartModel.GetBodies2((int)swBodyType_e.swAllBodies, false);

            //SolidWorks allows to create changat geometry objects (part with many bodies)
            //We use always first face of object for color or material only if body does not have his own material overriden
            int numOfBodies = vBodies.Length;
            int swBodyCounter = 0;
            for (int j = 0; j < numOfBodies; j++)
            {
                Body2 swBody = (Body2)vBodies.GetValue(j);
                // Hidden bodies are skipped unless MultiBodyAsAssembly is on. In that mode every
                // body is meshed, and !Visible is passed to its cObj.
                if (swBody.Visible || swFunctions.Options.MeshQuality.MultiBodyAsAssembly)
                {
                    // Without MultiBodyAsAssembly, one cObj collects every body; it is named after
                    // the first visible body and uses the passed bounding box. With it, each body
                    // gets a new cObj with its own bounding box.
                    if (obj == null || swFunctions.Options.MeshQuality.MultiBodyAsAssembly)
                    {
                        if(swFunctions.Options.MeshQuality.MultiBodyAsAssembly)
                        {
                            boundingBox = GetBoundingBox(swBody, swFunctions.scale);
                        }
                        obj = new cObj(swBody.Name, boundingBox, Checksum(swBody), !swBody.Visible);
                    }

                    int typeOfBody = swBody.GetType();
                    //only: solid (0) and surfaces (1)
                    if (typeOfBody == (int)swBodyType_e.swSolidBody || (swFunctions.Options.MeshQuality.IncludeSurfaceBodies && typeOfBody == (int)swBodyType_e.swSheetBody  ))
                    {
                        // Only solid bodies are tessellated here, plus sheet bodies when
                        // IncludeSurfaceBodies is set. swBodyCounter counts just these bodies, for
                        // the log.
                        swBodyCounter++;
                        Tessellation swTess = (Tessellation)swBody.GetTessellation(null);
                        
                        // GetFaceFacets in TesselateFaces needs the face-facet map, vertex params
                        // feed the UVs and vertex normals feed the normals. All of these must be
                        // set before Tessellate runs.
                        swTess.NeedFaceFacetMap = true;
                        swTess.NeedVertexParams = true;
                        swTess.NeedVertexNormal = true;
                        swTess.NeedErrorList = false;
                        
                        // With screen quality the tessellation keeps its own defaults; otherwise
                        // the chord, angle and facet-width limits come from the quality settings.
                        if(quality != null && quality.UseScreenQuality==false)
                        {
                            swTess.CurveChordAngleTolerance = quality.getCurveChordAngleTolerance();
                            swTess.MaxFacetWidth = quality.getMaxFacetWidth();
                            swTess.MinFacetWidth = quality.getMinFacetWidth();
                            swTess.CurveChordTolerance = quality.getCurveChordTolerance();
                            swTess.ImprovedQuality = quality.ImprovedQuality;
                        }


                        swTess.MatchType = (int)swTessMatchType_e.swTessMatchNone;

                        swTess.Tessellate();
                        Log($"[Tesselate2] - Body No: {swBodyCounter.ToString()}", true);
                        Log($"[Tesselate2] - Number of vertices: {swTess.GetVertexCount().ToString()}", true);
                        Log($"[Tesselate2] - Number of facets: {swTess.GetFacetCount().ToString()}", true);
                        // The geometry count taken before this body's vertices are added.
                        // TesselateFaces shifts local vertex ids by currCount+1, giving 1-based
                        // indices into the shared list. For example, if an earlier body added 120
                        // vertices, this body's vertex 0 becomes 121.
                        int currCount = obj.geometry.GetCount();
                        
                        for (int i = 0; i < swTess.GetVertexCount(); i++)
                        {
                            double[] v = swTess.GetVertexPoint(i);
                            double[] n = swTess.GetVertexNormal(i);
                            double[] uvParams = swTess.GetVertexParams(i);

                            // Only positions are scaled; normals and UV parameters stay as
                            // returned, and each UV gets a zero third coordinate.
                            obj.geometry.AddVertex(new cVertex(scale * v[0], scale * v[1], scale * v[2], (int)cVertexType.Position),0);
                            obj.geometry.AddNormal(new cVertex(n[0], n[1], n[2], (int)cVertexType.Position));
                            obj.geometry.AddUV(new cVertex(uvParams[0], uvParams[1],0, (int)cVertexType.Position));
                        }

                        if ((obj.geometry.GetCount() > 0))
                        {
                            // When one obj is shared, it reaches this point once per body, so the
                            // Contains check adds it to the result only once.
                            if (result.Contains(obj) == false)
                            {
                                result.Add(obj);
                                // Repeated names are made distinct by appending the instance
                                // number, so three bodies called Boss become Boss, Boss2 and
                                // Boss3. The count is keyed on the name before renaming.
                                int instanceNum = AddInstanceToDictionary(countOfInstances, obj.name);
                                if(instanceNum>1)
                                {
                                    obj.name = $"{obj.name}{instanceNum.ToString()}";
                                }
                            }
                            // Each object gets a fresh copy of the part material, so body or face
                            // materials copied in by TesselateFaces change only that copy. If the
                            // object already reports a material, the one chosen for an earlier
                            // body is reused.
                            if (!obj.hasMaterial())
                            {
                                if (modelMaterial != null)
                                {
                                    colorModelMaterial = new cMaterial();
                                    colorModelMaterial.Copy(modelMaterial);
                                    obj.materials.AddMaterial(colorModelMaterial,false,true);
                                }
                                else
                                {
                                    // Without a part material, the object's last material is used
                                    // instead.
                                    colorModelMaterial = obj.materials.GetLastMaterial(true);
                                }
                            }
                            TesselateFaces(swBody, swTess, obj, colorModelMaterial, currCount+1,configName);
                        }



                    }
                }
            }

            return result;
        }


    }
}
