/*
 * Walks a SolidWorks assembly tree and turns each component into cPartOrAssembly objects
 * registered on a cRootPartOrAssembly. TraverseComponent recurses depth-first through child
 * components and passes each unsuppressed one to ObjectFromComponent. That method looks up or
 * creates a version, fills its checksum and properties once, and then either builds a sub-assembly
 * node or tessellates the part, reusing stored mesh data when the version already has it. Model
 * documents met along the way are gathered in DocsToSave, which Save later writes out or discards
 * after asking the user. Conversion failures are recorded through AddError and summarised by
 * getErrors.
 */
using System;
using Jalvotia.CommonClasses;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Windows.Forms;
using System.Linq;

namespace Jalvotia
{
    /// <summary>
    ///  This class handles the traversel of the currently opened model and all of it's children
    /// </summary>
    internal partial class swFunctions
    {

        /// <summary>
        ///  Returns the component name without the path
        /// </summary>
        /// <param name="compName"></param>
        /// <returns></returns>
        public static string GetComponentNameWithoutPath(string compName)
        {
            // Keeps only the text after the last '/', so "Sub1-1/Bolt-2" gives "Bolt-2"; a name
            // with no '/' comes back whole.
            var path = compName.Split('/');
            return path[path.Length - 1];
        }


        /// <summary>
        ///  Returns true if the Component is a Part
        /// </summary>
        /// <param name="swComp"></param>
        /// <returns></returns>
        public static bool IsPart(Component2 swComp)
        {
            ModelDoc2 mdoc = swComp.GetModelDoc2();
            // The interop GetType returns the document type as an int, which is then compared
            // against the swDocumentTypes_e values.
            var mdType = ((IModelDoc2)mdoc).GetType();
            return mdType == (int)swDocumentTypes_e.swDocPART;
        }

        /// <summary>
        ///  Returns true if the transforms should have offsets applied.
        /// </summary>
        public static bool OffsetTransformToCentre(Component2 swComp)
        {
            // Centring applies only to parts, and only when the centrePartOrigins option is on.
            var result = Options.General.centrePartOrigins && IsPart(swComp);
            var returnMultiBodyasSingle = Options.MeshQuality.MultiBodyAsAssembly && IsMultiBody(swComp);
            // A multi-body part that is being exported as an assembly keeps its untouched
            // transform even when centring is enabled; for example, a centred multi-body part with
            // MultiBodyAsAssembly on returns false.
            return result && !returnMultiBodyasSingle;
        }


        /// <summary>
        /// Creator of the c# objects
        /// </summary>
        /// <param name="swApp"></param>
        /// <param name="swComp"></param>
        /// <param name="rootAssembly"></param>
        /// <param name="parent"></param>
        /// <param name="parentTransform"></param>
        /// <param name="compPath"></param>
        /// <returns></returns>
        public static cPartOrAssembly ObjectFromComponent(ISldWorks swApp, Component2 swComp, cRootPartOrAssembly rootAssembly, cPartOrAssembly parent, MathTransform parentTransform, string compPath)
        {
            Log("[ObjectFromComponent]- Started", true);
            cPartOrAssembly finalMesh = null;
            cPartOrAssembly assembly = null;
            ModelDoc2 swModel = GetModelDoc2(swComp);
            string name = GetNameFromComponent(swComp);
            string pathName = swComp.GetPathName();

            try
            {
                // The bounding box is computed before the transform because the centring offset
                // inside GetTransformAsString is taken from it.
                double[] bounding = GetBoundingBox(swModel, scale, swComp);
                bool offsetTransformToCentre = OffsetTransformToCentre(swComp);
                string transform = GetTransformAsString(swComp.Transform2, parentTransform, scale, bounding, offsetTransformToCentre);

                // The version is keyed on name, bounding box and the document GUID of the
                // referenced configuration, so several instances of the same file and
                // configuration can arrive at one version.
                cRootVersion version = rootAssembly.AddRootVersion(name, bounding, GetDocumentGUID(swModel, swComp.ReferencedConfiguration), "", false, "", 0, 0, "");

                //not an assembly by default
                bool isAssembly = false;

                // The referenced configuration is shown first so that the checksum, mass figures,
                // properties and mesh below come from this instance's configuration, not whichever
                // one was active. A component with no model document goes on to the checks below.
                swModel?.ShowConfiguration2(swComp.ReferencedConfiguration);


                Log("[ObjectFromComponent]- Version: id:" + version.versionId, true);
                Log("[ObjectFromComponent]- Version: name:" + version.versionName, true);

                SetStatusText(swApp, "Processing " + name);
                //Collect all docs for saving
                if ((!DocsToSave.ContainsKey(pathName)) && swModel != null)
                    DocsToSave.Add(pathName, swModel);

                if (version != null)
                {
                    // An empty checksum marks a version whose data has not been filled in yet.
                    // Checksum, mass figures and optional properties are computed only on this
                    // first visit.
                    if (string.IsNullOrEmpty(version.versionCadChecksum))
                    {
                        var checksum = Checksum(swModel);
                        version.versionCadChecksum = checksum.ToChecksumString(6, 6, 6);
                        version.versionCadSystem = CadSystem(swApp);
                        version.versionCentreOfMass = checksum.CentreOfMassToString();
                        version.versionVolume = checksum.Volume;
                        version.versionSurfaceArea = checksum.SurfaceArea;

                        if (Options.General.includeProperties && swModel != null)
                        {
                            version.versionProperties = GetCustomPropertiesWithDefault(swModel, swComp.ReferencedConfiguration, rootAssembly);
                        }
                    }
                    else
                    {
                        // For a version that was already filled, the assembly flag stored on it
                        // decides the branch below, because it is not recomputed.
                        isAssembly = version.versionIsAssembly;
                        //Already defined as a file
                        if (isAssembly)
                        {
                            // Fetches the node built earlier for this version id so that its
                            // children can be copied instead of being traversed again.
                            assembly = rootAssembly.GetComponentFromVersionId(version.versionId);
                        }
                    }
                }

                //Sub-Assembly
                if (swModel != null)
                {
                    // A component is handled as an assembly either by its document type or by the
                    // stored flag. In that case it returns here, before any tessellation.
                    if (swModel.GetType() == (int)swDocumentTypes_e.swDocASSEMBLY || isAssembly)
                    {
                        var thisAssembly = new cPartOrAssembly();
                        version.versionIsAssembly = true;
                        // With no parent, the node gets no reference and is returned unattached.
                        if (parent != null)
                        {
                            thisAssembly.rootReference = new cReference(
                                parent.rootReference.childVersionId,
                                version.versionId,
                                transform,
                                swComp.Name2,
                                swComp.GetID(),
                                "",
                                swComp.IsHidden(false),
                                compPath);

                            //This check is used when loading from model
                            if (assembly != null) 
                            {
                                // Children are copied under the new compPath, so a repeated
                                // sub-assembly takes on the existing structure. TraverseComponent
                                // then skips recursion because the children list is no longer
                                // empty.
                                thisAssembly.children = assembly.CopyChildren(compPath);
                            }

                            parent.AddChild(thisAssembly);

                        }
                        SetStatusText(swApp, "Done");
                        return thisAssembly;
                    }
                }

                //No data yet -> tesselate
                if (string.IsNullOrEmpty(version.versionDracoData))
                {
                    SetStatusText(swApp, "Tesselating " + name);
                    var objList = Tesselate(swApp, pathName, swComp.ReferencedConfiguration, Options.MeshQuality, bounding);
                    SetStatusText(swApp, "Converting " + name);
                    finalMesh = objListToPartAssembly(objList, parent, rootAssembly, version, transform, swComp.Name2, swComp.IsHidden(false), swComp.GetID(), compPath);
                }
                else
                {
                    //Data already exists for this version - > Create a placeholder to this version and reference it 
                    finalMesh = new cPartOrAssembly();
                    if (parent != null)
                    {
                        // The reference links the parent's version id to this version, together
                        // with this instance's transform, name, id, hidden state and path.
                        finalMesh.rootReference = new cReference(parent.rootReference.childVersionId, version.versionId, transform, swComp.Name2, swComp.GetID(), "", swComp.IsHidden(false), compPath);
                        parent.AddChild(finalMesh);
                    }
                }

                SetStatusText(swApp, "Done");
            }
            catch (Exception ex)
            {
                // The error is recorded and whatever finalMesh holds is returned, possibly null.
                // TraverseComponent skips a null sub-assembly and carries on with its siblings.
                AddError("Failed to convert: " + pathName);
                Log("Failed to convert:" + pathName, false, ex);
            }


            return finalMesh;
        }


        /// <summary>
        ///  Collects features from the passed feature
        /// </summary>
        public static void TraverseFeatureFeatures(Feature swFeat, long nLevel)
        {

            Feature swSubFeat;
            Feature swSubSubFeature;
            Feature swSubSubSubFeature;

            string sPadStr = " ";

            long i;

            for (i = 0; i <= nLevel; i++)
            {
                sPadStr += " ";
            }

            while (swFeat != null)
            {
                // Each top-level feature's sub-features are walked by
                // GetFirstSubFeature/GetNextSubFeature before moving on to the next feature in the
                // chain.
                for (swSubFeat = swFeat.GetFirstSubFeature(); swSubFeat != null; swSubFeat = swSubFeat.GetNextSubFeature())
                {
                    for (swSubSubFeature = swSubFeat.GetFirstSubFeature();
                        swSubSubFeature != null;
                        swSubSubFeature = swSubSubFeature.GetNextSubFeature())
                    {
                        for (swSubSubSubFeature = swSubFeat.GetFirstSubFeature(); swSubSubSubFeature != null; swSubSubSubFeature = swSubSubSubFeature.GetNextSubFeature())
                        {
                        }
                    }
                }

                // The outer loop ends when GetNextFeature returns null at the end of the feature
                // chain.
                swFeat = swFeat.GetNextFeature();
            }
        }


        /// <summary>
        ///  Collects features from the component object
        /// </summary>
        public static void TraverseComponentFeatures(Component2 swComp, long nLevel)
        {
            // The component's own feature tree is walked starting from its first feature.
            Feature swFirstFeature = swComp.FirstFeature();
            TraverseFeatureFeatures(swFirstFeature, nLevel);

        }


        /// <summary>
        /// Builds a summary that starts with the error count and then lists up to noLines messages.
        /// For example, 5 errors with the default 3 gives the count line plus the first three
        /// messages. An empty list gives "".
        /// </summary>
        public static string getErrors(int noLines = 3)
        {
            string result = "";
            int i = 1;

            if (errors.Count > 0)
            {
                result = "Number of errors: " + errors.Count.ToString();
                // i is 1-based here, so errors[i - 1] reads the messages from index 0 upward.
                while (i <= errors.Count && i <= noLines)
                {
                    result += "\n" + errors[i - 1];
                    i++;
                }
            }
            return result;
        }


        /// <summary>
        ///  Traverses through a component
        /// </summary>
        public static void TraverseComponent(ISldWorks swApp, Component2 swComp, cPartOrAssembly assembly, cRootPartOrAssembly rootAssembly, long nLevel, string compPath)
        {

            object[] vChildComp;
            Component2 swChildComp;
            

            var sPadStr = " ";

            int i;
            int nProgress = 0;
            int totalChildComps = 0;

            Log("[TraverseComponent]- Started - " + compPath, true);

            try
            {
                // The padding ends up nLevel + 1 spaces long, so a level-2 call indents log lines
                // by three spaces.
                for (i = 0; i <= nLevel - 1; i++)
                {
                    sPadStr += " ";
                }

                vChildComp = swComp.GetChildren();
                totalChildComps = vChildComp.Length;

                for (i = 0; i < vChildComp.Length; i++)
                {
                    nProgress = i + 1;
                    swChildComp = (Component2)vChildComp[i];


                    Log("[TraverseComponent]- Comp:" + sPadStr + "+" +
                        swChildComp.Name2 + " <" + swChildComp.ReferencedConfiguration + ">", true);


                    // On cancellation the method returns at once, so AddRootChildren below is not
                    // reached for this level.
                    if (IsCancelled())
                        return;


                    SetProgress("", nProgress, totalChildComps, swComp, swChildComp);

                    if (!isSuppressed(swChildComp))
                    {
                        // Whether to recurse depends on the component having children, not on its
                        // document type. A childless assembly still goes through
                        // ObjectFromComponent in the else branch, which may mark it as an
                        // assembly.
                        if (swChildComp.GetChildren().Length > 0)
                        {
                            
                            // The parent component's Transform2 is passed as the parent transform,
                            // and the child's Name2 becomes its component path.
                            var assemblyComp = ObjectFromComponent(swApp, swChildComp, rootAssembly, assembly, swComp.Transform2, swChildComp.Name2);
                            // One that failed to convert has its error recorded; its siblings go on.
                            if (assemblyComp == null)
                                continue;

                            //Loaded from file - already has children; otherwise they are traversed
                            if (assemblyComp.children == null || assemblyComp.children.Count == 0)
                            {
                                // Recursion goes one level deeper, and the new node becomes the
                                // assembly that the grandchildren are attached to.
                                TraverseComponent(swApp, swChildComp, assemblyComp, rootAssembly, nLevel + 1, swChildComp.Name2);
                            }
                            TraverseComponentFeatures(swChildComp, nLevel);
                        }
                        else
                        {
                            ObjectFromComponent(swApp, swChildComp, rootAssembly, assembly, swComp.Transform2, swChildComp.Name2);
                            TraverseComponentFeatures(swChildComp, nLevel);
                        }
                    }
                }
                // This runs at every recursion level, each time with that level's assembly node,
                // after all of its children have been processed.
                rootAssembly.AddRootChildren(assembly);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure in one subtree does not stop
                // the caller's loop over its siblings.
                Log("", false, ex);
            }
        }

        /// <summary>
        ///  Collect the Model Features
        /// </summary>
        public static void TraverseModelFeatures(ModelDoc2 swModel, long nLevel)
        {
            // The model's first feature is read before the walk, so a model that has no features
            // would fail on the next call.
            Feature swFirstFeature = swModel.FirstFeature();
            int updateStamp = swFirstFeature.GetUpdateStamp();
            TraverseFeatureFeatures(swFirstFeature, nLevel);
        }


        /// <summary>
        ///  Asks the user whether to save the collected documents and saves them if confirmed
        /// </summary>
        public static bool Save(ISldWorks swApp, ModelDoc2 doc)
        {
            // The message box blocks until the user answers. Only a Yes answer saves anything.
            if (swApp.SendMsgToUser2("The custom properties of the document have been updated. Do you want to save those changes now?", (int)swMessageBoxIcon_e.swMbQuestion, (int)swMessageBoxBtn_e.swMbYesNo) == (int)swMessageBoxResult_e.swMbHitYes)
            {
                foreach (var file in DocsToSave)
                    file.Value.Save2(true);
                DocsToSave.Clear();
                return true;
            }
            // The list is cleared on both answers, so the next conversion starts collecting
            // documents from scratch.
            DocsToSave.Clear();
            return false;
        }



    }
}
