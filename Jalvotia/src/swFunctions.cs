/*
 * Helpers for a SOLIDWORKS export: logging and error collection, progress labels, document
 * identifiers, size-based checksums, component state tests and merged custom properties.
 * GetDocumentId records each identifier and its file path in the shared doneDocumentIdsToFilename
 * map, and GetDocumentGUID hashes that identifier. The three Checksum overloads fill the same
 * Checksum type from a bounding box, body mass properties or document mass properties.
 */
using SolidWorks.Interop.swconst;
using System;
using System.Collections.Generic;
using System.IO;
using SolidWorks.Interop.sldworks;
using Jalvotia.CommonClasses;

namespace Jalvotia
{
    partial class swFunctions
    {	
        public static void AddError(string error)
        {
            errors.Add(error);
        }

        /// <summary>
        /// Returns an empty prefix when the maximum is zero or progress has passed it; progress 3
        /// of 10 gives "[3/10] ".
        /// </summary>
        public static string GetProgress(int progress, int maxProgress)
        {
            if (maxProgress == 0 || progress > maxProgress) return "";
            return "[" + progress.ToString() + "/" + maxProgress.ToString() + "] ";
        }

        public static string CadSystem(ISldWorks application)
        {
            string major, minor;
            // Only the major build number appears in the returned label; the minor one is read and
            // dropped.
            application.GetBuildNumbers(out major, out minor);
            return "SOLIDWORKS [" + major + "]";
        }

        public static cAssemblyDifferences CompareAssembly(ISldWorks swApp)
        {
            return null;
        }

        /// <summary>
        /// A passed exception always goes to the error log. Non-debug messages are always logged,
        /// and debug messages only when debug mode is on.
        /// </summary>
        public static void Log(string msg, bool debug = false, Exception ex = null)
        {
            if (ex != null)
            {
                cLog.LogError(Options.General.meshFolder, msg, ex);
                return;
            }
            if (!debug || (debug && Options.General.debugMode))
                cLog.Log(Options.General.meshFolder, msg);            
        }

        public static string GetDocumentGUID(ModelDoc2 modDoc, string configName)
        {
            // Calls GetDocumentId with no component, so it also records the document's path in the
            // shared map before the identifier is hashed.
            if (modDoc != null)
                return cHash.HashString(GetDocumentId(modDoc, configName, null), true);
            else
                return "";
        }

        public static string GetDocumentId(ModelDoc2 modDoc, string configName, Component2 comp) //in case documents are shared between assemblies, this won't be unique anymore	
        {
            string id = "";
            // The component name is kept only when modDoc is null, because the document branch
            // below overwrites id.
            if (comp != null)
                id = Path.GetFileNameWithoutExtension(comp.GetPathName()) + configName;

            if (modDoc != null)
            {
                // The identifier is file name plus configuration, e.g. "Bracket" with "Default"
                // gives "BracketDefault", plus creation-date ticks when a date parses.
                id = Path.GetFileNameWithoutExtension(modDoc.GetPathName()) + configName;

                string dDate = modDoc.get_SummaryInfo((int)swSummInfoField_e.swSumInfoCreateDate2);
                // Falls back to the older creation-date field when the newer one is empty.
                if (string.IsNullOrEmpty(dDate))
                    dDate = modDoc.get_SummaryInfo((int)swSummInfoField_e.swSumInfoCreateDate);
                if (!string.IsNullOrEmpty(dDate))
                {
                    DateTime cdDate = new DateTime();
                    if (DateTime.TryParse(dDate, out cdDate))
                        id += cdDate.Ticks.ToString();
                }

                string path = modDoc.GetPathName();
                // The same identifier from the same path is returned unchanged. One from a
                // different path gets "-2" appended and is not recorded. A new identifier is
                // stored with its path.
                if (doneDocumentIdsToFilename.ContainsKey(id))
                {
                    if (path == doneDocumentIdsToFilename[id])
                        return id;
                    else
                        id += "-2";
                }
                else
                    doneDocumentIdsToFilename.Add(id, path);
            }
            return id;
        }

        public static Checksum Checksum(Component2 comp)
        {
            Checksum sum = new Checksum();
            double[] bBox = swFunctions.GetBoundingBox((ModelDoc2)null, swFunctions.scale, comp);
            if (bBox != null)
            {
                // Box extents come from max minus min per axis; a box from 0,0,0 to 2,3,4 gives
                // volume 24, surface 2·(6+8+12)=52 and half-extents 1, 1.5, 2, tagged as
                // millimetres.
                double[] dims = new double[] { bBox[3] - bBox[0], bBox[4] - bBox[1], bBox[5] - bBox[2] };
                double volume = dims[0] * dims[1] * dims[2];
                double surface = (dims[0] * dims[1] * 2) + (dims[0] * dims[2] * 2) + (dims[1] * dims[2] * 2);
                sum.SetValues(volume, surface, new double[] { dims[0] / 2, dims[1] / 2, dims[2] / 2 }, eUnits.mm);
            }
            return sum;
        }

        public static Checksum Checksum(Body2 body)
        {
            Checksum sum = new Checksum();
            // Passes 1 as the density. Entries 0–2 (centre of mass) become the vector, entry 3 the
            // volume and entry 4 the surface area.
            double[] mass = body.GetMassProperties(1);
            if (mass != null)
            {
                double[] dims = new double[] { mass[0], mass[1], mass[2] };
                double volume = mass[3];
                double surface = mass[4];
                sum.SetValues(volume, surface, dims, eUnits.m);
            }
            return sum;
        }

        public static Checksum Checksum(ModelDoc2 modDoc)
        {
            Checksum sum = new Checksum();
            if (modDoc != null)
            {
                MassProperty mass = modDoc.Extension.CreateMassProperty();
                // System units keep the values in metres, matching the eUnits.m tag.
                mass.UseSystemUnits = true;
                sum.SetValues(mass.Volume, mass.SurfaceArea, mass.CenterOfMass, eUnits.m);
            }
            return sum;
        }

        public static void Logout()
        {
            if (server != null)
                server.Logout();
        }

        public static bool isSuppressed(Component2 comp)
        {
            // Suppressed components always count as suppressed. Hidden ones count too, but only
            // while hidden items are excluded from meshing.
            if (comp.GetSuppression() == (int)swComponentSuppressionState_e.swComponentSuppressed)
                return true;
            if (!Options.MeshQuality.IncludeHiddenItems)
                return comp.IsHidden(false);
            return false;
        }

        public static bool isLightWeight(Component2 comp)
        {
            swComponentSuppressionState_e state = (swComponentSuppressionState_e)comp.GetSuppression();
            return (state == swComponentSuppressionState_e.swComponentLightweight || state == swComponentSuppressionState_e.swComponentFullyLightweight);
        }

        public static bool isViewOnly(ModelDoc2 modDoc, Component2 rootComp)
        {
            // True only for a view-only document whose root component has no children.
            return (modDoc.IsOpenedViewOnly() && (rootComp.GetChildren().Length == 0));
        }

        public static void resolveComponent(Component2 comp)
        {
            comp.SetSuppression2((int)swComponentSuppressionState_e.swComponentFullyResolved);
        }

        public static Dictionary<string, object> GetCustomPropertiesWithDefault(ModelDoc2 modDoc, string configName, cRootPartOrAssembly rootAssembly)
        {
            // Properties of the named configuration are merged over the document-level ones read
            // with an empty configuration name.
            Dictionary<string, object> result1 = GetCustomProperties(modDoc, configName, rootAssembly);
            Dictionary<string, object> result2 = GetCustomProperties(modDoc, "", rootAssembly);

            // The older reader is tried only when neither current call returned anything.
            if (result2 == null && result1 == null)
            {
                result1 = GetCustomPropertiesOld(modDoc, configName, rootAssembly);
                result2 = GetCustomPropertiesOld(modDoc, "", rootAssembly);
            }

            if (result2 == null)
                return result1;
            if (result1 == null)
                return result2;

            // Configuration values override document-level ones with the same key, e.g. Material
            // "Steel" at document level and "Aluminium" in the configuration yields "Aluminium".
            foreach (var prop in result1)
            {
                if (result2.ContainsKey(prop.Key))
                    result2[prop.Key] = prop.Value;
                else
                    result2.Add(prop.Key, prop.Value);
            }

            return result2;
        }
    }
}
