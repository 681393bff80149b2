/*
 * Helpers for exporting SolidWorks parts and assemblies. They turn transforms into comma-separated
 * 4x4 strings and compute scaled bounding boxes, derive display names from components, and drive a
 * shared progress form held in the static progressForm field. ObjectFromPart tessellates a
 * document and hands the mesh list to objListToPartAssembly, which attaches reference and version
 * nodes to the root tree. A single mesh is compressed into the given version; several meshes
 * become one sub-version each. CloseProgress clears the progress form, so the next SetProgress
 * call shows a new one.
 */
using Jalvotia.CommonClasses;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Jalvotia
{
    partial class swFunctions
    {
        public static string GetTransformAsString(MathTransform tfm, MathTransform parentTfm, double scale = 1000, double[] boundingBox = null, bool offsetTransform = false)
        {
            // With a parent, multiplying by the parent's inverse turns the component transform
            // into one relative to that parent rather than to the top-level assembly.
            if (parentTfm != null)
            {
                MathTransform tm = parentTfm.Inverse();
                tfm = tfm.Multiply(tm);
            }

            if (offsetTransform)
            {
                tfm = OffsetTransform(boundingBox, tfm, scale);
            }

            // ArrayData holds nine rotation values and then three translation values; these are
            // written as a row-major 4x4 matrix with a zero fourth column and translation in the
            // last row, multiplied by scale, e.g. x 0.05 with scale 1000 gives 50.
            double[] td = cBase.RoundArray(tfm.ArrayData, 6);
            return td[0].ToString(cultureInfo) + "," + td[1].ToString(cultureInfo) + "," + td[2].ToString(cultureInfo) + ",0," + td[3].ToString(cultureInfo) + "," + td[4].ToString(cultureInfo) + "," + td[5].ToString(cultureInfo) + ",0," + td[6].ToString(cultureInfo) + "," + td[7].ToString(cultureInfo) + "," + td[8].ToString(cultureInfo) + ",0," + (td[9] * scale).ToString(cultureInfo) + "," + (td[10] * scale).ToString(cultureInfo) + "," + (td[11] * scale).ToString(cultureInfo) + ",1";
        }

        public static double[] GetBoundingBox(Body2 body, double scale = 1000)
        {
            // GetBodyBox returns min x, y, z and then max x, y, z, and the same array is scaled in
            // place and returned.
            double[] box = body.GetBodyBox();
            box[0] *= scale;
            box[1] *= scale;
            box[2] *= scale;

            box[3] *= scale;
            box[4] *= scale;
            box[5] *= scale;

            return box;
        }

        /// <summary>
        /// Picks a box source: the component box when there is no model, the assembly box for
        /// assemblies, otherwise the union of all part bodies. Any failure gives an all-zero box.
        /// This includes a null model with a null component and a part with no bodies, where box
        /// stays null.
        /// </summary>
        public static double[] GetBoundingBox(ModelDoc2 swModel, double scale = 1000, Component2 comp = null)
        {
            try
            {
                if (swModel == null && comp != null)
                {
                    double[] box = (double[])comp.GetBox(false, false);
                    box[0] *= scale;
                    box[1] *= scale;
                    box[2] *= scale;

                    box[3] *= scale;
                    box[4] *= scale;
                    box[5] *= scale;

                    return box;
                }
                else
                {
                    if (swModel.GetType() == (int)swDocumentTypes_e.swDocASSEMBLY)
                    {
                        double[] box = (double[])((AssemblyDoc)swModel).GetBox(0);
                        box[0] *= scale;
                        box[1] *= scale;
                        box[2] *= scale;

                        box[3] *= scale;
                        box[4] *= scale;
                        box[5] *= scale;

                        return box;
                    }
                    else
                    {
                        System.Array bodies = (System.Array)((PartDoc)swModel).GetBodies2((int)swBodyType_e.swAllBodies, false);
                        double[] box = null;
                        // The first body's array becomes the running box, and each later body
                        // widens it by taking the lower minimums and higher maximums.
                        foreach (Body2 body in bodies)
                        {
                            double[] bodyBox = body.GetBodyBox();
                            if (box == null)
                            {
                                box = bodyBox;
                            }
                            else
                            {
                                box[0] = Math.Min(box[0], bodyBox[0]);
                                box[1] = Math.Min(box[1], bodyBox[1]);
                                box[2] = Math.Min(box[2], bodyBox[2]);

                                box[3] = Math.Max(box[3], bodyBox[3]);
                                box[4] = Math.Max(box[4], bodyBox[4]);
                                box[5] = Math.Max(box[5], bodyBox[5]);
                            }
                        }

                        // For example, bodies (0,0,0,1,1,1) and (-1,0,0,0.5,2,1) merge to
                        // (-1,0,0,1,2,1), which becomes (-1000,0,0,1000,2000,1000) with the
                        // default scale.
                        box[0] *= scale;
                        box[1] *= scale;
                        box[2] *= scale;

                        box[3] *= scale;
                        box[4] *= scale;
                        box[5] *= scale;

                        return box;
                    }
                }
            }
            catch (Exception e)
            {
                Log("", false, e);
                return new double[6] { 0, 0, 0, 0, 0, 0 };
            }
        }

        public static string GetNameFromComponent(Component2 comp)
        {
            string configuration = comp.ReferencedConfiguration;
            // For a component file Bracket.SLDPRT using configuration Default, this gives "Bracket
            // [Default]".
            return Path.GetFileNameWithoutExtension(comp.GetPathName()) + " [" + configuration + "]";
        }

        public static string GetNameFromModel(string configName, ModelDoc2 doc)
        {
            return Path.GetFileNameWithoutExtension(doc.GetPathName()) + " [" + configName + "]";
        }

        public static void SetStatusText(ISldWorks swApp, string text)
        {
            // The text goes both to the SolidWorks status bar and to the log.
            swApp.Frame().SetStatusBarText(text);

            Log(text, true);
        }

        public static bool IsCancelled()
        {
            // With no progress form there is nothing to cancel, so the result is false.
            if (progressForm != null)
            {
                return progressForm.IsCancelClicked();
            }
            return false;
        }

        public static void CloseProgress()
        {
            if (progressForm != null)
            {
                progressForm.Close();
                // Clearing the field makes a later SetProgress create and show a new form.
                progressForm = null;
            }
        }

        public static void SetProgress(string text, int progress, int maxProgress, Component2 comp, Component2 childComp)
        {
            var t = GetProgress(progress, maxProgress) + text;
            // A non-null childComp needs a non-null comp, because comp.Name2 is read here.
            if (childComp != null)
            {
                t += comp.Name2 + ": " + childComp.Name2 + " <" + childComp.ReferencedConfiguration + ">";
            }

            if (progressForm == null)
            {
                progressForm = new frmProgress();
                progressForm.Show();
            }

            // The total bar changes only for the root component, while the current bar changes on
            // every call.
            if (comp != null && comp.IsRoot())
            {
                progressForm.SetTotalProgress(t, progress, maxProgress);
            }
            progressForm.SetCurrentProgress(t, progress, maxProgress);
        }

        public static cPartOrAssembly ObjectFromPart(ISldWorks swApp, ModelDoc2 doc, cRootPartOrAssembly rootAssembly)
        {
            var name = doc.GetTitle();
            var pathName = doc.GetPathName();

            try
            {
                // The root version is found by the root reference's child version id; a missing
                // key throws and is handled by the catch below.
                var rootVersion = rootAssembly.rootVersions[rootAssembly.rootReference.childVersionId];
                if (Options.General.includeProperties)
                {
                    rootVersion.versionProperties = GetCustomPropertiesWithDefault(doc, doc.GetActiveConfiguration().Name, rootAssembly);
                }

                SetStatusText(swApp, "Processing " + name);

                SetStatusText(swApp, "Tesselating " + name);

                var objList = Tesselate(doc, Options.MeshQuality, scale);

                SetStatusText(swApp, "Converting/Uploading " + name);

                // Passing rootAssembly as the parent together with its own root version makes
                // objListToPartAssembly reuse the root node instead of adding a child.
                objListToPartAssembly(objList, rootAssembly, rootAssembly, rootVersion, "", doc.GetTitle(), false, 0, doc.GetTitle());
            }
            catch (Exception e)
            {
                // A failure is recorded both as a user-visible error and in the log; rootAssembly
                // is still returned and the status is set to "Done".
                AddError("Failed to convert:" + pathName);
                Log("Failed to convert:" + pathName, false, e);
            }

            SetStatusText(swApp, "Done");

            return rootAssembly;
        }

        public static string RemoveInstanceNumber(string componentName, bool trimPath)
        {
            if (componentName != "")
            {
                string newComponentName = "";
                int number = 0;

                var componentNameArray = componentName.Split(new char[] { '-' });

                //If no '-' in ComponentName then return
                if (componentNameArray.Length == 1)
                {
                    return componentName;
                }

                // Only a numeric last segment counts as an instance number: "Side-Plate-12"
                // becomes "Side-Plate", while "Bracket-A" and names without a dash come back
                // unchanged.
                var isNumber = int.TryParse(componentNameArray[componentNameArray.Length - 1].Trim(), out number);

                if (!isNumber)
                {
                    return componentName;
                }

                // The segments before the number are joined again with dashes, so dashes inside
                // the base name are kept; "-5" gives an empty string.
                for (int i = 0; i < componentNameArray.Length - 1; i++)
                {
                    if (newComponentName != "")
                    {
                        newComponentName += "-";
                    }
                    newComponentName += componentNameArray[i];
                }

                // Path trimming happens only when a number was stripped; every early return keeps
                // the name as given.
                if (trimPath)
                {
                    newComponentName = GetComponentNameWithoutPath(newComponentName);
                }

                return newComponentName;
            }

            return componentName;
        }

        public static cPartOrAssembly objListToPartAssembly(List<cObj> objList, cPartOrAssembly parent, cRootPartOrAssembly root, cRootVersion version, string transform, string compName, bool isHidden, int compId, string compPath)
        {
            var output = new cPartOrAssembly();
            // A new node referencing the version, with the given transform, is added under the
            // parent only when the parent does not already point at that version; otherwise the
            // parent itself collects the children.
            if (parent.rootReference.childVersionId != version.versionId)
            {
                output.rootReference = new cReference(parent.rootReference.childVersionId, version.versionId, transform, compName, compId, "", isHidden, compPath);

                parent.AddChild(output);
            }
            else
            {
                output = parent;
            }

            var tfm = "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1";
            if (objList != null)
            {
                // One mesh is compressed straight into the given version, and parts are centred by
                // centrePartOrigins.
                if (objList.Count == 1)
                {
                    objList[0].ToDraco(Options.General.meshFolder, version, 0, 0, 0, 0, (int)CompressionLimit.baseline, null, Options.General.deleteTempFiles, Options.General.centrePartOrigins);
                }
                else
                {
                    // With several meshes, or an empty list, the version is marked as an assembly;
                    // a null list adds nothing.
                    version.versionIsAssembly = true;
                    foreach (var obj in objList)
                    {
                        // The identity transform is reset for each body, so one body's centre
                        // offset does not carry over to the next.
                        tfm = "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1";

                        // For compName "Bracket-1" and body "Body1", this gives
                        // "Bracket-1/Bracket-Body1"; the path is built the same way from compPath.
                        var instanceName = compName + "/" + RemoveInstanceNumber(compName, true) + "-" + obj.name;
                        var path = compPath + "/" + RemoveInstanceNumber(compPath, true) + "-" + obj.name;

                        var childOutput = new cPartOrAssembly();

                        // The sub-version key hashes the parent CAD id with the body name, so the
                        // same body of the same part yields the same hash.
                        string versionHash = cHash.HashString(version.versionCadId + obj.name, true);

                        cRootVersion subVersion = root.AddRootVersion(instanceName, obj.boundingBox, versionHash);
                        subVersion.versionCadChecksum = obj.checksum.ToChecksumString(6, 6, 6);
                        subVersion.versionCadId = version.versionCadId;
                        subVersion.versionCadSystem = version.versionCadSystem;
                        subVersion.versionCentreOfMass = obj.checksum.CentreOfMassToString();
                        subVersion.versionVolume = obj.checksum.Volume;
                        subVersion.versionSurfaceArea = obj.checksum.SurfaceArea;

                        obj.ToDraco(Options.General.meshFolder, subVersion, 0, 0, 0, 0, (int)CompressionLimit.baseline, null, Options.General.deleteTempFiles, Options.General.centreBodyOrigins);

                        // When body origins are centred, the child reference moves the mesh back
                        // by its centre point so it stays in place within the part.
                        if (Options.General.centreBodyOrigins)
                        {
                            var centrePoint = obj.GetCentrePoint();
                            tfm = "1,0,0,0,0,1,0,0,0,0,1,0," + centrePoint.x.ToString(cultureInfo) + "," + centrePoint.y.ToString(cultureInfo) + "," + centrePoint.z.ToString(cultureInfo) + ",1";
                        }

                        childOutput.rootReference = new cReference(output.rootReference.childVersionId, subVersion.versionId, tfm, instanceName, 0, "", obj.hidden, path);

                        output.AddChild(childOutput);
                    }
                }
            }

            return output;
        }

        public static ModelDoc2 GetModelDoc2(Component2 comp)
        {
            ModelDoc2 swCompModel = comp.GetModelDoc2();
            if (swCompModel == null)
            {
                // A component that returns no model is resolved, and then the model is read again.
                resolveComponent(comp);
                swCompModel = comp.GetModelDoc2();
            }
            return swCompModel;
        }

        public static string GetComponentName(Component2 comp, bool removeParent = true)
        {
            var componentName = comp.Name2;
            if (removeParent)
            {
                // Name2 holds the parent path separated by slashes, so "SubAsm-1/Bracket-2" gives
                // "Bracket-2".
                var name = componentName.Split('/');
                return name[name.Length - 1];
            }
            else
            {
                return componentName;
            }
        }
    }
}
