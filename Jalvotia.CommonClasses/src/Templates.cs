/*
 * Connects a CAD add-in to the server and packages exported models for upload. The static
 * Application class holds the active CAD interface and checks the add-in's version against the
 * server. It also runs the login and project dialogs that pick an export's destination.
 * cRootPartOrAssembly is an export's root: AddRootVersion registers version entries by versionId,
 * and later lookups for children, scaling and clean-up depend on them. ToZip merges the structure
 * into chosen projects and zips each result, or zips JSON with .drc mesh files and uploads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Jalvotia.CommonClasses.APIClasses;
using Newtonsoft.Json;
using System.Windows.Forms;


namespace Jalvotia.CommonClasses
{
    public class Application
    {
        /// <summary>
        /// Static and shared by every caller in the process; GetCadInterface returns null until
        /// SetCadInterface has been called.
        /// </summary>
        private static iCADInterface cadInterface;

        public static void SetCadInterface(iCADInterface cadInterface)
        {
            Application.cadInterface = cadInterface;
        }

        public static iCADInterface GetCadInterface()
        {
            return cadInterface;
        }

        /// <summary>
        /// Returns true only when the new-version dialog is shown and the user closes it with OK.
        /// The dialog appears when the installed version is older than the server's, or whenever
        /// debugMode is set.
        /// </summary>
        public static bool CheckVersion(Assembly cadAssembly, CadSystem cadSystem, Server server, bool debugMode = false)
        {
            string serverVersion = "";
            Version v = cadAssembly.GetName().Version;
            // Revision is padded to three digits, as the version is shown and sent.
            string assemblyVersion = v.ToString(3) + "." + v.Revision.ToString("D3"); 
            if (server == null)
            {
                server = new Server();
            }
            server.SetAddinType(cadSystem, assemblyVersion);
            // CadSystem.None matches no case, so serverVersion stays "" and the method returns
            // false without a dialog.
            switch (cadSystem)
            {
                case CadSystem.Inventor:
                    serverVersion = server.GetInventorVersion();
                    break;

                case CadSystem.SolidEdge:
                    serverVersion = server.GetSolidEdgeVersion();
                    break;

                case CadSystem.SolidWorks:
                    serverVersion = server.GetSolidWorksVersion();
                    break;

            }
            if (serverVersion != "" && assemblyVersion != "")
            {
                // Compared part by part, so 1.0.10 is newer than 1.0.9.
                Version sVersion;
                Version.TryParse(serverVersion, out sVersion);
                Version aVersion;
                Version.TryParse(assemblyVersion, out aVersion);
                if (aVersion < sVersion || debugMode)
                {
                    frmNewVersion frmVersion = new frmNewVersion(cadSystem, assemblyVersion, serverVersion);
                    if (frmVersion.ShowDialog() == DialogResult.OK)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null options argument triggers JalvotiaOptions.Load, which reads or seeds
        /// options.json; a null server is replaced by a new Server before the lookup by CAD id.
        /// </summary>
        public static List<cProject> GetProjectsByCadId(string id, JalvotiaOptions options, Server server)
        {
            if (options == null)
            {
                options = JalvotiaOptions.Load();
            }
            if (server == null)
            {
                server = new Server();
            }
            return server.GetProjectsByCadId(id);
        }

        public static cRootPartOrAssembly GetLatestAssembly(string id, string projectId, JalvotiaOptions options, Server server)
        {
            if (options == null)
            {
                options = JalvotiaOptions.Load();
            }
            if (server == null)
            {
                server = new Server();
            }
            return server.GetLatestAssembly(id, projectId, true);
        }

        /// <summary>
        /// Runs the whole selection flow: an optional first-run dialog, a fresh login, an optional
        /// prompt when projects already exist for the CAD id, then the project form. It returns
        /// null on Cancel at the prompt. Otherwise the result is read from options after the form
        /// closes: Project when it is non-null, else ToolboxItem, which may also be null.
        /// </summary>
        public static object GetProjectOrToolbox(JalvotiaOptions options, Server server, cRootPartOrAssembly assembly, List<cProject> projectsToUpdate)
        {
            if (options == null)
            {
                options = JalvotiaOptions.Load();
            }
            if (server == null)
            {
                server = new Server();
            }
            // Any exception from the dialog or the save is swallowed. Save also encrypts General's
            // credentials in place, which is why the reads below go through the Get methods.
            if (options.General.firstTimeRun)
            {
                try
                {
                    frmFirstTime frmFirst = new frmFirstTime();
                    frmFirst.ShowDialog();
                    options.General.firstTimeRun = false;
                    options.Save();
                }
                catch { }
            }
            // An existing session is ended first, so the login below uses the server type and
            // credentials from these options.
            if (server.IsLoggedIn())
            {
                server.Logout();
            }
            server.SetServerType(options.General.serverType);
            // Key login takes precedence when useKey is set and a key is stored; otherwise a
            // stored user name leads to a name and password login.
            if (options.General.useKey && options.General.GetAccessKey(false) != "")
            {
                server.LoginWithKey(options.General.GetAccessKey(false));
            }
            else if (options.General.GetUserName(false) != "" && !server.IsLoggedIn())
            {
                // Clears the flag in memory only; it reaches options.json at the next Save.
                options.General.useKey = false; 
                server.Login(options.General.GetUserName(false), options.General.GetPassword(false));
            }
            // assembly must be non-null here, because its id is read for the lookup.
            List <cProject> projects = server.GetProjectsByCadId(assembly.id);
            bool viewBOM = false;
            // When projects already exist, the first form decides the flow: Cancel aborts, Yes
            // sets viewBOM for the second form, and any other result continues with viewBOM false.
            if (projects != null && projects.Count > 0)
            {
                frmProjects frmBOM = new frmProjects();
                DialogResult res = frmBOM.ShowDialog();
                if (res == DialogResult.Cancel)
                {
                    return null;
                }
                else if (res == DialogResult.Yes)
                {
                    viewBOM = true;
                }
            }

            frmProjects2 frm = new frmProjects2(options, server, projects, assembly, projectsToUpdate, viewBOM);
            frm.ShowDialog();
            if (options.Project != null)
                return options.Project;
            return options.ToolboxItem;
        }
    }

    public class cRootPartOrAssembly : cPartOrAssembly
    {
            /// <summary>
            /// Being private, this map is not written by Json.NET by default, so instances from
            /// Copy or FromFile start with it empty until AddRootChildren fills it again.
            /// </summary>
            private Dictionary<cRootVersion, List<cPartOrAssembly>> rootChildren = new Dictionary<cRootVersion, List<cPartOrAssembly>>();
            /// <summary>
            /// Keyed by versionId and null until AddRootVersion first runs; the lookups below
            /// iterate or index it without a null check.
            /// </summary>
            public Dictionary<string, cRootVersion> rootVersions;
            public Dictionary<string, string> versionProperties;
        public Dictionary<string, string> instanceProperties;
            public string upAxis;
        public object createdDate = DateTime.Now;
        public string comments = "";
        public double scaleFactor = 1;
        public int version = 1;
        /// <summary>
        /// Each new instance gets a fresh UUID; deserialization overwrites it with the stored id.
        /// </summary>
        public string id = cBase.GenerateUUID("");
        public string originalId = "";
        public string checksum;
        public string projectId;

        /// <summary>
        /// Replaces "." with "_" and "$" with "#" in a property name.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string FormatPropertyName(string propertyName)
        {
            if (propertyName == "")
            {
                return propertyName;
            }
            else
            {
                if (propertyName.Contains(".") || propertyName.Contains("$"))
                {
                    return propertyName.Replace(".", "_").Replace("$", "#");
                }
            }
            return propertyName;
        }

        /// <summary>
        /// Builds a new dictionary rather than changing props, and returns null for null input.
        /// Values are carried across unchanged.
        /// </summary>
        public static Dictionary<string, object> FormatPropertyNames(Dictionary<string, object> props)
        {
            if (props == null)
            {
                return null;
            }
            Dictionary<string, object> newProps = new Dictionary<string, object> ();
            foreach(KeyValuePair<string, object> prop in props)
            {
                string propName = FormatPropertyName(prop.Key);
                // Empty names are dropped; of two names that format to the same key, the first is kept.
                if (propName != "" && !newProps.ContainsKey(propName))
                {
                    newProps.Add(propName, prop.Value);
                }
            }
            return newProps;
        }

        /// <summary>
        /// The name is formatted before lookup, and the target dictionary is created on first use.
        /// The first type registered for a name is kept, and later calls with the same formatted
        /// name are ignored.
        /// </summary>
        public void AddCustomProperty(string propertyName, string propertyType, bool isVersion)
        {
            Dictionary<string, string> properties = null;
            propertyName = FormatPropertyName(propertyName);
            if (isVersion)
            {
                if (versionProperties == null)
                {
                    versionProperties = new Dictionary<string, string>();
                }
                properties = versionProperties;
            }
            else
            {
                if (instanceProperties == null)
                {
                    instanceProperties = new Dictionary<string, string>();
                }
                properties = instanceProperties;
            }
            if (!properties.ContainsKey(propertyName))
            {
                properties.Add(propertyName, propertyType);
            }
        }

        public void SetChecksum(string checksum)
        {
            this.checksum = checksum;
        }

        /// <summary>
        /// Indexing rootVersions throws if the root reference's childVersionId is not a key. A
        /// known version without children stored by AddRootChildren returns null.
        /// </summary>
        public List<cPartOrAssembly> GetRootChildren(cPartOrAssembly assembly)
        {
            cRootVersion version =rootVersions[assembly.rootReference.childVersionId];
            if(version != null)
            {
                if(rootChildren.ContainsKey(version))
                {
                    return rootChildren[version];
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the axis with the largest positive component, with ties going to y, then x, then
        /// z. Only when no component is positive does the most negative one decide. For example,
        /// (0.5, -0.9, 0.5) gives "+x" despite the larger negative y, while (0, 0, -1) gives "-z".
        /// All zeros fall back to "+y".
        /// </summary>
        public void SetUpAxis(double axisX, double axisY, double axisZ)
        {
            double maxVal = Math.Max(Math.Max(axisX, axisY), axisZ);
            double minVal = Math.Min(Math.Min(axisX, axisY), axisZ);
            if (axisY > 0 && axisY == maxVal)
            {
                upAxis = "+y";
            }
            else if (axisX > 0 && axisX == maxVal)
            {
                upAxis = "+x";
            }
            else if (axisZ > 0 && axisZ == maxVal)
            {
                upAxis = "+z";
            }
            else if (axisY < 0 && axisY == minVal)
            {
                upAxis = "-y";
            }
            else if (axisX < 0 && axisX == minVal)
            {
                upAxis = "-x";
            }
            else if (axisZ < 0 && axisZ == minVal)
            {
                upAxis = "-z";
            }
            else
                upAxis = "+y";
        }

        /// <summary>
        /// Deep copy by a JSON round trip: only members Json.NET serializes are copied, so the
        /// private rootChildren map is not carried over.
        /// </summary>
        public cRootPartOrAssembly Copy()
        {
            string json = JsonConvert.SerializeObject(this, Formatting.Indented);
            return (cRootPartOrAssembly)JsonConvert.DeserializeObject<cRootPartOrAssembly>(json);
        }

        /// <summary>
        /// From version 2 on, the stored scaleFactor is returned unchanged. For a first version, a
        /// root whose largest bounding-box side exceeds largestDimension is scaled down, and its
        /// root version's box is scaled in place. Example: a 250 wide box with largestDimension 100
        /// gives 0.4 and a box now 100 wide. A second call then finds 100, not above 100, and
        /// returns 1 while scaleFactor keeps 0.4.
        /// </summary>
        public double GetScaleFactor(double largestDimension = 10)
        {
            if (version > 1)
            {
                return scaleFactor;
            }
            if (isRoot())
            {
                string id = rootReference.childVersionId;
                if (rootVersions.ContainsKey(id))
                {
                    double xDim = rootVersions[id].versionMaxX - rootVersions[id].versionMinX;
                    double yDim = rootVersions[id].versionMaxY - rootVersions[id].versionMinY;
                    double zDim = rootVersions[id].versionMaxZ - rootVersions[id].versionMinZ;
                    double maxDim = Math.Max(xDim, zDim);
                    maxDim = Math.Max(maxDim, yDim);

                    if(maxDim > largestDimension)
                    {
                        scaleFactor = largestDimension / maxDim;
                        rootVersions[id].versionMinX *= scaleFactor;
                        rootVersions[id].versionMaxX *= scaleFactor;
                        rootVersions[id].versionMinY *= scaleFactor;
                        rootVersions[id].versionMaxY *= scaleFactor;
                        rootVersions[id].versionMinZ *= scaleFactor;
                        rootVersions[id].versionMaxZ *= scaleFactor;
                        return scaleFactor;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Deletes the .drc mesh file of each root version from dataFolder when it exists;
        /// rootVersions must be non-null.
        /// </summary>
        public void CleanUp(string dataFolder)
        {
            foreach(KeyValuePair <string, cRootVersion> kvp in rootVersions)
            {
                string fileName = kvp.Value.versionId + ".drc";
                string path = dataFolder + @"\" + fileName;
                if (File.Exists(path))
                    File.Delete(path);
            }
        }

        /// <summary>
        /// Compare this assembly with those in the project, if there are differences a comparison screen
        /// is displayed.
        /// </summary>
        /// <param name="projectsToUpdate"></param>
        /// <returns></returns>
        public bool CompareProjects(List<cProject> projectsToUpdate, bool autoMatch, int allowedDifference)
        {
            List<cPartOrAssembly> newAssemblies = new List<cPartOrAssembly>();
            List<cPartOrAssembly> existingAssemblies = new List<cPartOrAssembly>();
            if (projectsToUpdate == null || projectsToUpdate.Count == 0)
                return true;
            foreach (cProject p in projectsToUpdate)
            {
                cRootPartOrAssembly assembly = p.getAssemblyStructure();
                if (assembly != null)
                {
                    cRootPartOrAssembly copyOfThis = this.Copy();
                    copyOfThis.MatchComponents(assembly, false, autoMatch, true, false, false, true, newAssemblies, existingAssemblies, true, true);
                    // Copied onto the stored structure before it is handed to the comparison form,
                    // so that form receives this export's comments and date.
                    assembly.comments = this.comments;
                    assembly.createdDate = this.createdDate;

                    //show comparison
                    if (newAssemblies.Count > 0)
                    {
                        frmAssemblyCompare2 frmCompare = new frmAssemblyCompare2(copyOfThis, assembly, p, autoMatch, allowedDifference);
                        if (frmCompare.ShowDialog() == DialogResult.OK)
                        {
                            p.setAssemblyStructure(frmCompare.GetMergedAssembly());
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        copyOfThis.MergeWithMatched(true);
                        p.setAssemblyStructure(copyOfThis);
                    }
                    // The lists are passed into MatchComponents, so they are cleared here to keep
                    // one project's results out of the next.
                    newAssemblies.Clear();
                    existingAssemblies.Clear();
                }
            }
            return true;
        }

        /// <summary>
        /// Works in one of two modes. With projects to update, it merges through CompareProjects
        /// and calls ToZip on each project's structure under that project's id. Without them, it
        /// writes this structure's JSON, zips it with the extra files and the .drc mesh files, and
        /// uploads when a server is given. The zip is named id_version.zip, e.g. "abc_2.zip" for id
        /// "abc" at version 2.
        /// </summary>
        public bool ToZip(string dataFolder, Server server, bool deleteDataFiles, string projectId, 
            List<string> otherFiles = null, bool deleteZipFiles = false, bool setStatus = true, 
            List<cProject> projectsToUpdate = null, bool autoMatch = true, int allowedDifference = 0)
        {
            bool zipped = false;
            //create file names
            string jsonFileName = this.id + ".json";
            string jsonPath = dataFolder + @"\" + jsonFileName;
            string zipFileName = id + "_" + version + ".zip";
            string zipPath = dataFolder + @"\" + zipFileName;

            // ZipArchiveMode.Update opens an existing archive and adds to it, so a leftover zip is
            // removed first to keep old entries out of the new one.
            if(File.Exists(zipPath))
            {
                File.Delete(zipPath);
            }
            bool deleteFiles = deleteDataFiles;
            if (projectsToUpdate != null && projectsToUpdate.Count > 0)
            {
                if (!CompareProjects(projectsToUpdate, autoMatch, allowedDifference))
                    return false;
                int count = 0;
                zipped = true;
                foreach (cProject p in projectsToUpdate)
                {
                    count++;
                    // Data files are deleted only on the last project, because every project's zip
                    // needs them. With three projects and deleteDataFiles true, the flag runs
                    // false, false, true. If the last project has no structure, nothing is
                    // deleted.
                    deleteFiles = deleteDataFiles && count == projectsToUpdate.Count;
                    cRootPartOrAssembly assembly = p.getAssemblyStructure();
                    if (assembly != null)
                    {
                        // The project's CAD version replaces the structure's version, and so
                        // changes that zip's file name.
                        if (p.cadVersion.HasValue) assembly.version = p.cadVersion.Value;
                        // The recursive call comes first in the expression, so a failed project
                        // does not skip the ones after it. One failure leaves the combined result
                        // false.
                        zipped = assembly.ToZip(dataFolder, server, deleteFiles, p.id, otherFiles, deleteZipFiles, setStatus) && zipped;
                    }
                }
                return zipped;
            }

            //use full paths
            if (ToFile(jsonPath, null, "", "", true))
            {
                //create zip file
                if (rootVersions != null)
                {
                    using (var zip = System.IO.Compression.ZipFile.Open(zipPath, System.IO.Compression.ZipArchiveMode.Update))
                    {
                        if (otherFiles != null)
                        {
                            foreach (string otherFile in otherFiles)
                            {
                                zip.CreateEntryFromFile(otherFile, Path.GetFileName(otherFile), System.IO.Compression.CompressionLevel.Fastest);
                                if (deleteFiles)
                                    File.Delete(otherFile);
                            }
                        }
                        zip.CreateEntryFromFile(jsonPath, jsonFileName, System.IO.Compression.CompressionLevel.Fastest);
                        //delete json file
                        if (deleteFiles)
                            File.Delete(jsonPath);

                        //add mesh files
                        foreach (KeyValuePair<string, cRootVersion> kvp in rootVersions)
                        {
                            string fileName = kvp.Value.versionId + ".drc";
                            string path = dataFolder + @"\" + fileName;
                            if (File.Exists(path))
                            {
                                zip.CreateEntryFromFile(path, fileName, System.IO.Compression.CompressionLevel.Fastest);
                                if (deleteFiles)
                                    File.Delete(path);
                            }
                        }
                    }

                    // Reports success once the zip is built and, when a server is given, uploaded.
                    zipped = true;
                    if (server != null)
                    {
                        zipped = server.Upload(projectId, "", zipPath, setStatus);
                        // The zip is removed only when a server was given and deleteZipFiles is
                        // set; otherwise it stays in dataFolder.
                        if (deleteZipFiles && File.Exists(zipPath))
                            File.Delete(zipPath);
                    }
                }
            }
            return zipped;
        }

        /// <summary>
        /// Indexing throws if childVersionId is not a key in rootVersions. The first children list
        /// stored for a version is kept, and null lists are not stored.
        /// </summary>
        public void AddRootChildren(cPartOrAssembly assembly)
        {
            cRootVersion version = rootVersions[assembly.rootReference.childVersionId];
            if(version != null)
            {
                if (!rootChildren.ContainsKey(version) && assembly.children != null)
                    rootChildren.Add(version, assembly.children);
            }
        }

        /// <summary>
        /// Json.NET fills only public members, so the private children map starts empty and has to
        /// be rebuilt through AddRootChildren.
        /// </summary>
        public static cRootPartOrAssembly FromFile(string fileName)
        {

            string json = File.ReadAllText(fileName);
            return (cRootPartOrAssembly)JsonConvert.DeserializeObject<cRootPartOrAssembly>(json);
        }

        /// <summary>
        /// Reuses an entry whose versionId equals cadId. Otherwise it builds a new version and
        /// stores it under that version's own versionId. If that key is already taken, it returns
        /// null without adding anything.
        /// </summary>
        public cRootVersion AddRootVersion(string name, double[] boundingBox, string cadId = "", string checksum = "", 
                                            bool isAssembly = false, string cadSystem = "",
                                            double surfaceArea = 0, double volume = 0, string centreOfMass = "")
        {
            if (rootVersions == null)
            {
                rootVersions = new Dictionary<string, cRootVersion>();
            }
            cRootVersion version = GetVersionFromId(cadId);
            if (version == null)
            {
                version = new cRootVersion(name, 1, boundingBox, cadId, checksum, isAssembly, cadSystem, surfaceArea, volume, centreOfMass);
                if (rootVersions.ContainsKey(version.versionId))
                {
                    return null;
                }
                rootVersions.Add(version.versionId, version);
            }
            return version;
        }

        /// <summary>
        /// Linear scan returning the first entry whose versionId equals id, or null when there is
        /// none.
        /// </summary>
        public cRootVersion GetVersionFromId(string id)
        {
            foreach (KeyValuePair<string, cRootVersion> kvp in rootVersions)
            {
                if (kvp.Value.versionId == id)
                {
                    return kvp.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Linear scan on versionComponentName; with duplicate names the first entry found is
        /// returned, and null when none matches.
        /// </summary>
        public cRootVersion GetVersionFromName(string name)
        {
            foreach (KeyValuePair<string, cRootVersion> kvp in rootVersions)
            {
                if (kvp.Value.versionComponentName == name)
                {
                    return kvp.Value;
                }
            }
            return null;
        }
    }
}
