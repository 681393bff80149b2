/*
 * Builds a description of the active part or assembly document, asks which project or toolbox item
 * it belongs to, and uploads it as a zip. TraverseActive resets the shared static state (swApp,
 * Options, error list, visited documents, texture paths, DocsToSave) before it walks the model, so
 * each run starts empty. The material helpers turn property values into cMaterial objects and
 * return null when none are found. GetTexture records each texture file in texturePaths, which
 * ToZip later receives. GetTexturePath reads the static swApp, so it relies on TraverseActive
 * having set it first.
 */
using Jalvotia.CommonClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Security.Cryptography;
using System.Reflection;
using System.IO;
using Application = SolidWorks.Interop.sldworks.SldWorks;
using System.Configuration;
using Jalvotia.CommonClasses.APIClasses;
using JalvotiaSWsrc;

namespace Jalvotia
{
    partial class swFunctions
    {
        /// <summary>
        /// Returns null if a newer add-in must be installed, no project or toolbox is chosen, the
        /// assembly is view-only, the user cancels, or the send fails. Otherwise it returns the
        /// built object, even when the user declines to send it.
        /// </summary>
        public static cRootPartOrAssembly TraverseActive(ISldWorks swApp)
        {
            // These static fields are set before the version check so that every later helper in
            // this run sees the current application and freshly loaded options.
            cRootPartOrAssembly jalvotiaObject = new cRootPartOrAssembly();
            swFunctions.swApp = swApp;
            Options = JalvotiaOptions.Load();
            ModelDoc2 activeDoc = (ModelDoc2)swApp.ActiveDoc;
            SolidWorks.Interop.sldworks.Configuration activeConfig = activeDoc.ConfigurationManager.ActiveConfiguration;
            Component2 root = (Component2)activeConfig.GetRootComponent();
            errors.Clear();
            doneDocumentIdsToFilename.Clear();
            // A true result ends the run here, before any prompt or traversal, and the caller gets
            // null.
            if (Jalvotia.CommonClasses.Application.CheckVersion(Assembly.GetCallingAssembly(), Jalvotia.CommonClasses.CadSystem.SolidWorks, server, Options.General.debugMode))
            {
                Log("Upload Latest");
                return null;
            }
            Log("Started [TraverseActive]");
            Log("[TraverseActive]- Component Title = " + activeDoc.GetTitle());
            string partDocId = GetDocumentGUID(activeDoc, activeConfig.Name);
            jalvotiaObject.id = partDocId;
            Log("[TraverseActive]- GetProjectOrToolbox");
            List<cProject> projects = new List<cProject>();
            // The projects list is filled by this call and passed on to ToZip, so the same list is
            // used both for the choice and for the upload.
            object projectOrToolbox = Jalvotia.CommonClasses.Application.GetProjectOrToolbox(Options, server,jalvotiaObject, projects);
            string projectId = "";
            string toolboxId = "";
            // Cleared before the null check, so a cancelled choice still leaves no texture paths
            // from an earlier run.
            texturePaths.Clear();
            if (projectOrToolbox == null)
            {
                return null;
            }
            // Exactly one of projectId and toolboxId is filled. Any result that is not a cProject
            // is cast as a toolbox item.
            if (projectOrToolbox is cProject)
            {
                projectId = ((cProject)projectOrToolbox).id;
            }
            else
            {
                toolboxId = ((cToolboxItem)projectOrToolbox).id;
            }
            Log("[TraverseActive]- ProjectId=" + projectId);
            Log("[TraverseActive]- ToolboxId=" + toolboxId);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DocsToSave.Clear();
                string pathName = "";
                IMathPoint upVector = GetUpVector(activeDoc);
                if (upVector != null)
                {
                    // The first three entries of the point's array are passed as the x, y and z of
                    // the up axis. When no vector is found, the axis is left unchanged.
                    jalvotiaObject.SetUpAxis(upVector.ArrayData[0], upVector.ArrayData[1], upVector.ArrayData[2]);
                }
                System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Start();
                // A part has no root component, so the document title is used as the reference
                // path instead.
                if (root != null)
                {
                    pathName = root.Name2;
                }
                else
                {
                    pathName = activeDoc.GetTitle();
                }
                TraverseModelFeatures(activeDoc, 1);
                cRootVersion active = jalvotiaObject.AddRootVersion(GetNameFromModel(activeConfig.Name, activeDoc), GetBoundingBox(activeDoc, 1000.0, null), partDocId, "", false, "", 0.0, 0.0, "");
                // The checksum and the figures that come with it are computed only when the new
                // version has no checksum yet. Otherwise the existing values are kept.
                if (active != null && string.IsNullOrEmpty(active.versionCadChecksum))
                {
                    Checksum check = Checksum(activeDoc);
                    active.versionCadChecksum = check.ToChecksumString(6, 6, 6);
                    jalvotiaObject.SetChecksum(active.versionCadChecksum);
                    active.versionCadSystem = CadSystem(swApp);
                    active.versionCentreOfMass = check.CentreOfMassToString();
                    active.versionSurfaceArea = check.SurfaceArea;
                    active.versionVolume = check.Volume;
                    if (Options.General.includeProperties)
                    {
                        active.versionProperties = GetCustomPropertiesWithDefault(activeDoc, activeDoc.ConfigurationManager.ActiveConfiguration.Name, jalvotiaObject);
                    }
                }
                // The sixteen values form a 4×4 identity transform, so the root reference is
                // placed without rotation or offset.
                jalvotiaObject.rootReference = new cReference("", active.versionId, "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1", pathName, 0, "", false, "");
                scale = (jalvotiaObject.GetScaleFactor((double)Options.MeshQuality.LargestDimension) * 1000);
                // Only assembly and part documents are traversed. Any other document type skips
                // both branches and goes straight on to the cancel and send steps.
                if (activeDoc.GetType() == (int)swDocumentTypes_e.swDocASSEMBLY)
                {
                    // The view-only check comes before any component is traversed, so no mesh work
                    // is done for an assembly that cannot be fully resolved.
                    if (isViewOnly(activeDoc, root))
                    {
                        MessageBox.Show("Assembly is opened in Large Design Review mode. Please open again in fully resolved mode to send to Jalvotia.", "Assembly View Only", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return null;
                    }
                    else
                    {
                        active.versionIsAssembly = true;
                        TraverseComponent(swApp, root, jalvotiaObject, jalvotiaObject, 1, "");
                    }
                }
                else if (activeDoc.GetType() == (int)swDocumentTypes_e.swDocPART)
                {
                    active.versionIsAssembly = false;
                    ObjectFromPart(swApp, activeDoc, jalvotiaObject);
                }
                // Cancellation is checked only after the whole traversal has finished. The mesh
                // folder is then cleaned up, so no partial output is left.
                if (IsCancelled())
                {
                    SetStatusText(swApp, "Cancelled send to jalvotia.");
                    CloseProgress();
                    jalvotiaObject.CleanUp(Options.General.meshFolder);
                    return null;
                }
                else
                {
                    // For a toolbox item, the toolbox id replaces the document GUID set earlier as
                    // the object's id, so the upload is filed under the toolbox item.
                    if (toolboxId != "")
                    { 
                        jalvotiaObject.id = toolboxId; 
                    }
                    string errorText = getErrors(3);
                    if (errorText != "")
                    {
                        CloseProgress();
                        // Answering No returns the built object without calling ToZip. Answering
                        // Yes goes on to send it even though some components failed.
                        if (System.Windows.Forms.MessageBox.Show("There were errors in the conversion. Any component that failed to convert will not appear in your jalvotia project. Would you like to send to jalvotia anyway?\n" + errorText, "File Errors", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            return jalvotiaObject;                            
                        }
                    }
                    SetProgress("Zipping and sending data...", 0, 1, null, null);
                    // The progress window is closed right after it is updated. From here on,
                    // progress is shown only through the status bar.
                    CloseProgress();
                    SetStatusText(swApp, "Zipping and sending data...");
                    // When ToZip returns false, no message is shown and the object is still
                    // returned. Only an exception leads to null from this point.
                    bool sent = jalvotiaObject.ToZip(Options.General.meshFolder, server, true, projectId, texturePaths, Options.General.deleteTempFiles, true, projects, true);
                    stopWatch.Stop();
                    TimeSpan ts = stopWatch.Elapsed;
                    // The elapsed time covers traversal, any error dialog and the upload. For
                    // example, 12.5 seconds gives "Time Taken = 12.5 sec".
                    string timetaken = "Time Taken = " + ts.TotalSeconds.ToString() + " sec";
                    SetStatusText(swApp, "Done. " + timetaken);
                    if (sent)
                    {
                        if (Options.General.viewInJalvotia)
                        {
                            if (System.Windows.Forms.MessageBox.Show("Component successfully sent to jalvotia.example. Would you like to open it in a browser?", "Browse to component", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The editor opens for the project saved in the options, not for
                                // projectId chosen above. When no project is saved, the dashboard
                                // opens instead.
                                if (Options.Project != null)
                                {
                                    Jalvotia.CommonClasses.WebClient.GotoEditor(Options.General.serverType, Options.Project.id);
                                }
                                else
                                {
                                    Jalvotia.CommonClasses.WebClient.GotoDashboard(Options.General.serverType, "");
                                }
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Component successfully sent. Please go to https://www.jalvotia.example to see your project.", "Success", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The user is told that the send failed, and null is returned, as nothing was sent.
                System.Console.Write(ex.ToString());
                CloseProgress();
                System.Windows.Forms.MessageBox.Show("Sending to Jalvotia failed:\n" + ex.Message, "Send failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Setting the object to null makes the final return report failure, and the cursor
                // is still reset below.
                jalvotiaObject = null;
            }
            Cursor.Current = Cursors.Default;
            return jalvotiaObject;
        }
        
        /// <summary>
        /// Reads the material values stored on the component rather than on its model document.
        /// When no values are returned, the result is null.
        /// </summary>
        public static cMaterial GetMaterialFromComponent(Component2 comp)
        {
            dynamic values = comp.GetMaterialPropertyValues2(1, null);
            cMaterial material = null;
            if (values != null)
            {
                material = cMaterial.FromSolidWorksProperties(values);
            }
            return material;
        }
        /// <summary>
        /// Reads the material values of the whole document. configName plays no part in the lookup.
        /// </summary>
        public static cMaterial GetMaterialFromModelDoc(ModelDoc2 swModelDoc, string configName)
        {
            dynamic values = swModelDoc.MaterialPropertyValues;
            cMaterial material = null;
            if (values != null)
            {
                material = cMaterial.FromSolidWorksProperties(values);
            }
            return material;
        }
        /// <summary>
        /// Reads the material values set on the face itself, so a face without its own material
        /// gives null.
        /// </summary>
        public static cMaterial GetMaterialFromFace(Face2 swFace, string configName)
        {
            dynamic values = swFace.MaterialPropertyValues;
            cMaterial material = null;
            if (values != null)
            {
                material = cMaterial.FromSolidWorksProperties(values);
            }
            return material;
        }

        /// <summary>
        /// Used by GetTexturePath to replace the system texture placeholder with a real folder.
        /// </summary>
        public static string GetDataPath(ISldWorks app)
        {
            return app.GetDataFolder(false);
        }
        /// <summary>
        /// Returns null for a null texture. Otherwise the file is copied into the mesh folder and
        /// its path is added to texturePaths at most once.
        /// </summary>
        public static cTexture GetTexture(Texture texture, string materialName)
        {
            if (texture != null)
            {
                // The scale stored is the inverse of the texture's ScaleFactor. For example, a
                // ScaleFactor of 2 gives 0.5. The translation's z is always 0.
                cTexture materialTexture = new cTexture(GetTexturePath(texture), materialName, new cVertex(texture.TransX, texture.TransY, 0.0, (int)cVertexType.Position), null, null, 1.0 / texture.ScaleFactor, texture.DecalType);
                materialTexture.Copy(Options.General.meshFolder);
                // Checked after Copy, so a second texture with the same path adds no second entry
                // to the list ToZip receives.
                if (!texturePaths.Contains(materialTexture.path))
                {
                    texturePaths.Add(materialTexture.path);
                }
                return materialTexture;
            }
            return null;
        }
        public static string GetTexturePath(Texture texture)
        {
            // swApp is the static field set by TraverseActive, not a parameter, so this needs a
            // prior TraverseActive call in the same session.
            string dataPath = GetDataPath(swApp);
            string text = "";
            if (texture != null)
            {
                text = texture.MaterialName;
                if (text != "")
                {
                    // Only the placeholder token is replaced. For example, "<SystemTexture>/x.png"
                    // becomes the data folder followed by "/x.png". Paths without the token are
                    // returned unchanged, and a null texture gives an empty string.
                    text = text.Replace("<SystemTexture>", dataPath);
                }
            }
            return text;
        }
    }

}
