/*
 * Models a part or assembly as a tree of nodes, each holding the cReference that places it in its
 * parent and an optional child list; a node with a non-empty child list counts as an assembly.
 * MatchComponents pairs the nodes of two trees by linking them both ways through matchedComponent,
 * after which MergeWithMatched copies ids across. compareRootVersions and compareAssembly diff one
 * tree against another, reading and updating the shared rootVersions dictionary (versionLatestId,
 * version numbers), and store the result in differences. GenerateIds numbers the tree from cSchema
 * patterns, CalculateChecksum folds child checksums and transforms into each assembly's version,
 * and ToFile writes the tree as JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Numerics;

namespace Jalvotia.CommonClasses
{
    public class cPartOrAssembly
    {
        /// <summary>
        /// Placement of this node in its parent: id, parent and child version ids, transform
        /// string, name and idx; most child lookups skip children whose rootReference is null.
        /// </summary>
        public cReference rootReference;
        /// <summary>
        /// Null or empty for a part; isAssembly checks both, and most loops guard against null, but
        /// compareAssembly and CalculateChecksum iterate it directly.
        /// </summary>
        public List<cPartOrAssembly> children;
        /// <summary>
        /// Set by compareAssembly on every node it visits, so each sub-assembly keeps its own
        /// result rather than adding to its parent's.
        /// </summary>
        public cAssemblyDifferences differences = null;
        /// <summary>
        /// MatchComponents sets this link on both sides; keeping it out of the JSON stops the
        /// two-way link from forming a reference loop when ToFile serializes the tree.
        /// </summary>
        [JsonIgnore]
        public cPartOrAssembly matchedComponent;
        /// <summary>
        /// Not copied by Copy and not written by ToFile.
        /// </summary>
        [JsonIgnore]
        public object tag;

        /// <summary>
        /// Builds a new tree of plain cPartOrAssembly nodes: each reference is re-identified from
        /// compPath, and each child gets compPath plus "/" plus its own last name segment. For
        /// example, compPath "Top" and child name "sub/Bolt" give "Top/Bolt", which also becomes
        /// the copied name. differences, matchedComponent and tag are not carried over.
        /// </summary>
        public cPartOrAssembly Copy( string compPath)
        {
            cPartOrAssembly retVal = new cPartOrAssembly();
            retVal.rootReference = this.rootReference.Copy(compPath);
            retVal.children = this.CopyChildren(compPath);
            return retVal;
        }
        /// <summary>
        /// A null child list yields an empty list, so a copied part has an empty rather than null
        /// children list; isAssembly still treats it as a part.
        /// </summary>
        public List<cPartOrAssembly> CopyChildren(string compPath)
        {
            List<cPartOrAssembly> retVal = new List<cPartOrAssembly>();
            if (this.children != null)
            {
                foreach(cPartOrAssembly child in this.children)
                {
                    retVal.Add(child.Copy(compPath + "/" + child.rootReference.GetNameWithoutPath()));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Adopts the counterpart's ids. rootReference.id is always replaced, and for two root
        /// nodes the root id is replaced too, with the node's own id saved to originalId only while
        /// that is still empty, so repeated merges keep the first value. Children are merged with
        /// the default recursive=true, so the flag only decides whether this node's subtree is
        /// visited at all. The return value is this node.
        /// </summary>
        public cPartOrAssembly MergeWithMatched(bool recursive =true)
        {
            cPartOrAssembly retVal = this;
            if(this.matchedComponent != null)
            {
                if(this is cRootPartOrAssembly && this.matchedComponent is cRootPartOrAssembly)
                {
                    if(((cRootPartOrAssembly)this).originalId == "")
                    {
                        ((cRootPartOrAssembly)this).originalId = ((cRootPartOrAssembly)this).id;
                    }
                    ((cRootPartOrAssembly)this).id = ((cRootPartOrAssembly)this.matchedComponent).id;
                }
                this.rootReference.id = this.matchedComponent.rootReference.id;
            }
            if (recursive)
            {
                if(children != null)
                {
                    foreach (cPartOrAssembly child in this.children)
                    {
                        child.MergeWithMatched();
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Assigns itemNumber strings from cSchema patterns. An empty schemaString falls back to
        /// "[1]". Schemas are built only when none are passed in, and then they are prefixed with
        /// schemaStringPrefix and the separator. Assemblies use assemblySchema when one exists;
        /// parts always use schema.
        /// </summary>
        public void GenerateIds(string schemaString, string assemblySchemaString = "", string seperatorString = "", bool flat = true,bool includeAssys=true, bool overwrite = true, string schemaStringPrefix = "", cSchema schema = null, cSchema assemblySchema = null)
        {
            if(schemaString == "")
            {
                schemaString = "[1]";
            }
            if(schema == null)
            {
                if (schemaStringPrefix != "")
                {
                    schema = new cSchema(schemaStringPrefix + seperatorString + schemaString);
                    if(assemblySchemaString != "")
                    {
                        assemblySchema = new cSchema(schemaStringPrefix + seperatorString + assemblySchemaString);
                    }
                }
                else
                {
                    schema = new cSchema(schemaString);
                    if (assemblySchemaString != "")
                    {
                        assemblySchema = new cSchema(assemblySchemaString);
                    }
                }
            }

            // A root takes its schema's first value and then resets that schema's counter, so its
            // first child is numbered from the start again: with "[1]" the root gets "1" and its
            // children "1", "2", "3".
            if (this.isRoot())
            {
                if (this.isAssembly())
                {
                    if(assemblySchema != null)
                    {
                        this.rootReference.itemNumber = assemblySchema.GetNextValue(-1);
                        assemblySchema.setCount(0);
                    }
                    else
                    {
                        this.rootReference.itemNumber = schema.GetNextValue(-1);
                        schema.setCount(0);
                    }
                }
                else
                {
                    this.rootReference.itemNumber = schema.GetNextValue(-1);
                    schema.setCount(0);
                }
            }
            // Children are numbered in list order, and a child assembly takes its own number
            // before its children are visited.
            if (this.children != null)
            {
                foreach (cPartOrAssembly child in this.children)
                {
                    if (child.isAssembly())
                    {
                        if(assemblySchema != null)
                        {
                            child.rootReference.itemNumber = assemblySchema.GetNextValue(-1);
                        }
                        else
                        {
                            child.rootReference.itemNumber = schema.GetNextValue(-1);
                        }

                        // Flat numbering shares the same schema objects down the tree, so counts
                        // run on through sub-assemblies. With "[1]", a part "1", a non-root
                        // assembly "2", that assembly's children "3" and "4", then the next
                        // sibling "5".
                        if (flat)
                        {
                            child.GenerateIds(schemaString, assemblySchemaString, seperatorString, flat,includeAssys, overwrite, "",schema,assemblySchema);
                        }
                        else
                        {
                            // Nested numbering passes the child's number as prefix and no schema
                            // objects, so fresh schemas start from count zero: number "2",
                            // separator "." and "[1]" build "2.[1]", giving its children "2.1",
                            // "2.2".
                            child.GenerateIds(schemaString, assemblySchemaString, seperatorString, flat, includeAssys, overwrite, child.rootReference.itemNumber);
                        }
                    }
                    else
                    {
                        child.rootReference.itemNumber = schema.GetNextValue(-1);
                    }                    
                }
            }
        }

        /// <summary>
        /// Creates the list on first use and returns the added node so calls can be chained.
        /// </summary>
        public cPartOrAssembly AddChild(cPartOrAssembly partOrAssy)
        {
            if(children == null)
            {
                children = new List<cPartOrAssembly>();
            }
            children.Add(partOrAssy);
            return partOrAssy;
        }

        /// <summary>
        /// Rewrites childVersionId through the whole subtree to the version's versionLatestId when
        /// that is set. Every childVersionId met must be a key in rootVersions, or the lookup
        /// throws.
        /// </summary>
        public void replaceVersions(cPartOrAssembly comp, Dictionary<string,cRootVersion> rootVersions)
        {
            cRootVersion oldVersion = rootVersions[comp.rootReference.childVersionId];
            if(!string.IsNullOrEmpty(oldVersion.versionLatestId))
            {
                comp.rootReference.childVersionId = oldVersion.versionLatestId;
            }
            if(comp.children != null)
            {
                foreach (cPartOrAssembly child in comp.children)
                {
                    replaceVersions(child, rootVersions);
                }
            }                  
        }

        /// <summary>
        /// Diffs this node's rootVersions against assyToCompare's by versionCadId, and the first
        /// version with the same CAD id decides. Equal checksums point versionLatestId at the
        /// compared version's versionId, for replaceVersions to follow. Different checksums mark
        /// the version as changed and number it one past the compared one (3 becomes 4; a null
        /// number stays null). No CAD match means added. A non-root this gives an empty result.
        /// </summary>
        public cAssemblyDifferences compareRootVersions(cRootPartOrAssembly assyToCompare)
        {
            Dictionary<string, cRootVersion> otherVersions = null;
            cAssemblyDifferences retVal = new cAssemblyDifferences();
            if (this is cRootPartOrAssembly rootThis)
            {
                otherVersions = ((cRootPartOrAssembly)rootThis).rootVersions;
            }
            if(otherVersions != null)
            {
                if (assyToCompare.rootVersions != null)
                {
                    foreach (KeyValuePair<string, cRootVersion> kvpOther in otherVersions)
                    {
                        cRootVersion otherVersion = kvpOther.Value;
                        bool foundVersion = false;
                        foreach (KeyValuePair<string, cRootVersion> kvpIn in assyToCompare.rootVersions)
                        {
                            cRootVersion refVersion = kvpIn.Value;
                            if (refVersion.versionCadId == otherVersion.versionCadId)
                            {
                                foundVersion = true;

                                if (otherVersion.versionCadChecksum != refVersion.versionCadChecksum)
                                {
                                    otherVersion.versionNumber = refVersion.versionNumber + 1;
                                    retVal.changedVersions.Add(otherVersion.versionId, otherVersion);
                                    break; ;
                                }
                                else
                                {
                                    otherVersion.versionLatestId = refVersion.versionId;
                                    break;
                                }

                            }
                        }
                        if (!foundVersion)
                        {
                            retVal.addedVersions.Add(otherVersion.versionId, otherVersion);
                        }
                    }
                }
                else
                {
                    // The compared tree has no versions, so addedVersions becomes this node's own
                    // dictionary object, and later changes to either show in both.
                    retVal.addedVersions = otherVersions;
                }
            }


            return retVal;
        }

        /// <summary>
        /// Consumes assyToCompare.children: each child of this is paired with the first remaining
        /// child of the same name, which is then removed, so whatever is left afterwards is
        /// reported as removed. Both child lists must be non-null, and versions must hold every
        /// childVersionId met. The result is stored in differences as well as returned.
        /// </summary>
        public cAssemblyDifferences compareAssembly(cPartOrAssembly assyToCompare, Dictionary<string,cRootVersion> rootVersions)
        {
            if(assyToCompare is cRootPartOrAssembly rootOther)
            {
                differences = this.compareRootVersions(rootOther);
            }
            else
            {
                differences = new cAssemblyDifferences();
            }
            // An explicit dictionary wins; otherwise a root uses its own rootVersions, while a
            // non-root with none passed keeps null, which the lookup in replaceVersions cannot
            // use.
            Dictionary<string, cRootVersion> versions = rootVersions;
            if (rootVersions == null && this is cRootPartOrAssembly ownRoot)
            {
                versions = ownRoot.rootVersions;
            }

            foreach (cPartOrAssembly assyThis in this.children)
            {
                // Rewrites this child's whole subtree to the latest version ids before comparing;
                // this runs even for children that find no partner.
                replaceVersions(assyThis, versions);
                bool found = false;
                foreach (cPartOrAssembly assyOther in assyToCompare.children)
                {
                    if (assyThis.rootReference.name == assyOther.rootReference.name) 
                    {
                            // Transforms are compared as raw strings, so any textual difference
                            // counts as a move.
                            if (assyThis.rootReference.transform != assyOther.rootReference.transform)
                            {
                                differences.movedChildren.Add(assyThis.rootReference);
                            }
                            if (assyThis.isAssembly())
                            {
                                // The sub-assembly's result goes into its own differences field
                                // and is not folded into this one.
                                assyThis.compareAssembly(assyOther, versions);
                            }
                            // Removing from the list being enumerated works only because the loop
                            // breaks straight after; continuing would make the enumerator throw.
                            assyToCompare.children.Remove(assyOther);
                            found = true;
                            break;
                    }
                }
                if (!found)
                {
                    differences.addedChildren.Add(assyThis.rootReference);
                }
            }
            foreach (cPartOrAssembly assyOther in assyToCompare.children)
            {
                differences.removedChildren.Add(assyOther.rootReference);
            }

            return differences;
        }
        /// <summary>
        /// A node is a root when its reference has an empty parentVersionId; a null parentVersionId
        /// does not count.
        /// </summary>
        public bool isRoot()
        {
            return (this.rootReference.parentVersionId == "");
        }

        public bool isAssembly()
        {
            return (children != null && children.Count > 0);
        }
        /// <summary>
        /// Writes indented JSON of the whole tree and reports success as the file existing
        /// afterwards. With a server, the &amp;&amp; short-circuits, so the upload is tried only
        /// when the file exists, and its result then decides the return value.
        /// </summary>
        public bool ToFile(string fileName, Server server = null, string projectId = "", string toolboxId = "", bool setStatus = true)
        {
            bool retVal = false;
            File.WriteAllText(fileName, JsonConvert.SerializeObject(this, Formatting.Indented));
            retVal = File.Exists(fileName);
            if (server != null)
            {
                retVal = retVal && server.Upload(projectId, toolboxId, fileName, setStatus, "");
            }
            return retVal;
        }

        /// <summary>
        /// Depth-first search of the descendants, not this node, for the first whose childVersionId
        /// equals versionId; each child is tested before its own subtree, and null means none was
        /// found.
        /// </summary>
        public cPartOrAssembly GetComponentFromVersionId(string versionId)
        {
            if (children != null)
            {
                foreach (cPartOrAssembly child in children)
                {
                    if (child.rootReference.childVersionId == versionId)
                    {
                        return child;
                    }
                    else
                    {
                        cPartOrAssembly compareMatch = child.GetComponentFromVersionId(versionId);
                        if (compareMatch != null)
                        {
                            return compareMatch;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the last '/' segment, or, with matchFullName false, the part of it after the
        /// last '-': "asm/bolt-12" gives "bolt-12" or "12". Null and empty come back unchanged.
        /// </summary>
        public string splitName(string name, bool matchFullName)
        {
            if(name == "" || name == null)
            {
                return name;
            }
            string[] parts = name.Split('/');
            string retVal = parts[parts.Length - 1];
            if (!matchFullName)
            {
                if (retVal != "")
                {
                    string[] cparts = retVal.Split('-');
                    retVal = cparts[cparts.Length - 1];
                }
            }
            return retVal;
        }
        /// <summary>
        /// Searches only direct children, already matched ones included, and parentAssy receives
        /// the matching child node itself. An exact match of last path segments wins. With
        /// matchFullPath false, a second pass accepts a child whose text after the last '-' is
        /// equal and whose whole last segment is within allowedDifference edits: "bolt-3" and
        /// "nut-3" share "3" and are 3 edits apart.
        /// </summary>
        public cReference GetReferenceByName(string name, out cPartOrAssembly parentAssy, bool matchFullPath, int allowedDifference = 0)
        {
            cReference retVal = null;
            if (children != null)
            {
                foreach (cPartOrAssembly child in children)
                {
                    if (child.rootReference != null && splitName(child.rootReference.name, true) == splitName(name, true))
                    {
                        retVal = child.rootReference;
                        parentAssy = child;
                        return retVal;
                    }
                }

                if (!matchFullPath)
                {
                    foreach (cPartOrAssembly child in children)
                    {
                        if (child.rootReference != null && splitName(child.rootReference.name, false) == splitName(name, false))
                        {
                            string childString = splitName(child.rootReference.name, true);
                            string parentString = splitName(name, true);
                            if (GetLevenshteinDifference(childString,parentString)<=allowedDifference)
                            {
                                retVal = child.rootReference;
                                parentAssy = child;
                                return retVal;
                            }
                        }
                    }
                }
            }

            parentAssy = null;
            return retVal;
        }

        /// <summary>
        /// Only the rotation part of the matrix is used.
        /// </summary>
        public static Quaternion QuaternionFromMatrix(Matrix4x4 m) 
        { 
            return Quaternion.CreateFromRotationMatrix(m);
        }
        /// <summary>
        /// Parses with the invariant culture so '.' is the decimal separator on any locale; a
        /// malformed entry throws, and null gives an empty array.
        /// </summary>
        public static float[] StringArrayToFloatArray(string[] array)
        {
            List<float> retVal = new List<float>();
            if(array != null)
            {
                foreach(string value in array)
                {
                    retVal.Add(float.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// With getQuaternionDifference the score is the length of the component-wise difference of
        /// the two rotations as quaternions, 0 when identical; otherwise it is the Euclidean
        /// distance between the translations.
        /// </summary>
        public static float GetMatrixDifference(Matrix4x4 m1, Matrix4x4 m2, bool getQuaternionDifference)
        {

            if (getQuaternionDifference)
            {
                return (Quaternion.Subtract(QuaternionFromMatrix(m1), QuaternionFromMatrix(m2))).Length();
            }
            else
            {
                return Vector3.Distance(m1.Translation, m2.Translation);
            }

        }

        /// <summary>
        /// Expects at least 16 comma-separated numbers, read row by row into M11 through M44, so
        /// entries 12, 13 and 14 (counting from zero) become the translation; fewer than 16 throws.
        /// </summary>
        public static Matrix4x4 GetMatrixFromTransformString(string transform)
        {
            float[] fm = StringArrayToFloatArray(transform.Split(','));
            Matrix4x4 m = new Matrix4x4(fm[0], fm[1], fm[2], fm[3], fm[4], fm[5], fm[6], fm[7], fm[8], fm[9], fm[10], fm[11], fm[12], fm[13], fm[14], fm[15]);
            return m;
        }

        /// <summary>
        /// Picks among direct children not yet matched. With closestQuaternion it takes the
        /// smallest rotation difference, with ties broken by translation distance. Otherwise it
        /// takes the smallest translation distance, with ties broken by rotation. Returns null with
        /// no children or no unmatched candidate.
        /// </summary>
        public cReference GetClosestReference(string transform, bool closestQuaternion, out cPartOrAssembly parentAssy)
        {
            cReference retVal = null;
            parentAssy = null;
            if (children != null)
            {
                Matrix4x4 thism = GetMatrixFromTransformString(transform);
                float minPlacementDifference = (float)0;
                float minVectorDifference = (float)0;
                bool first = true;
                foreach (cPartOrAssembly child in children)
                {
                    if (child.matchedComponent == null && child.rootReference != null)
                    {             
                        float placementDifference = GetMatrixDifference(thism, GetMatrixFromTransformString(child.rootReference.transform), true);
                        float vectorDifference = GetMatrixDifference(thism, GetMatrixFromTransformString(child.rootReference.transform), false);
                        if (closestQuaternion)
                        {
                            //if we are the first part then choose this by default
                            if (first)
                            {
                                retVal = child.rootReference;
                                parentAssy = child;
                                minPlacementDifference = placementDifference;
                                minVectorDifference = vectorDifference;                                                              
                            }
                            //if the closeness of the quaternions are better then choose this one
                            else if (placementDifference < minPlacementDifference)
                            {
                                retVal = child.rootReference;
                                parentAssy = child;
                                minPlacementDifference = placementDifference;
                                minVectorDifference = vectorDifference;
                            }
                            //if the closeness of quaternions are equal then choose the one that is closes withdistance to origin
                            else if (placementDifference == minPlacementDifference)
                            {
                                if (vectorDifference < minVectorDifference)
                                {
                                    retVal = child.rootReference;
                                    parentAssy = child;
                                    minPlacementDifference = placementDifference;
                                    minVectorDifference = vectorDifference;
                                }
                            }

                        }
                        else
                        {
                            if (first || vectorDifference < minVectorDifference)
                            {
                                retVal = child.rootReference;
                                parentAssy = child;
                                minPlacementDifference = placementDifference;
                                minVectorDifference = vectorDifference;
                            }
                            else if (vectorDifference == minVectorDifference)
                            {
                                if (placementDifference < minPlacementDifference)
                                {
                                    retVal = child.rootReference;
                                    parentAssy = child;
                                    minPlacementDifference = placementDifference;
                                    minVectorDifference = vectorDifference;
                                }
                            }
                        }
                    }
                    if (child.matchedComponent == null)
                    {
                        first = false;
                    }
                }
 
            }

            return retVal;
        }

        /// <summary>
        /// Exact string equality of transforms among direct children; matched children are not
        /// skipped.
        /// </summary>
        public cReference GetReferenceByTransform(string transform, out cPartOrAssembly parentAssy)
        {
            cReference retVal = null;
            if (children != null)
            {
                foreach (cPartOrAssembly child in children)
                {
                    if (child.rootReference != null && child.rootReference.transform == transform)
                    {
                        retVal = child.rootReference;
                        parentAssy = child;
                        return retVal;
                    }
                }
            }

            parentAssy = null;
            return retVal;
        }
        /// <summary>
        /// Returns the first direct child whose reference id equals id, or null with parentAssy
        /// null.
        /// </summary>
        public cReference GetReferenceById(string id, out cPartOrAssembly parentAssy)
        {
            cReference retVal = null;
            if (children != null)
            {
                foreach (cPartOrAssembly child in children)
                {
                    if (child.rootReference != null && child.rootReference.id == id)
                    {
                        retVal = child.rootReference;
                        parentAssy = child;
                        return retVal;
                    }
                }
            }

            parentAssy = null;
            return retVal;
        }
        /// <summary>
        /// An index of 0 or below never matches, so children with the default idx of 0 cannot be
        /// found this way.
        /// </summary>
        public cReference GetReferenceByIndex(int index, out cPartOrAssembly parentAssy)
        {
            cReference retVal = null;
            if (children != null)
            {
                foreach (cPartOrAssembly child in children)
                {
                    if (child.rootReference != null && index > 0 && child.rootReference.idx == index)
                    {
                        retVal = child.rootReference;
                        parentAssy = child;
                        return retVal;
                    }
                }
            }

            parentAssy = null;
            return retVal;
        }
        /// <summary>
        /// Sorts by full reference name with a culture-sensitive string comparison. List.Sort is
        /// not stable, so equal names may swap order, and a null name throws.
        /// </summary>
        public void OrderChildrenByName(bool splitPath, bool recursive)
        {
            if(children != null)
            {
                children.Sort(delegate (cPartOrAssembly x, cPartOrAssembly y)
                {
                    return x.rootReference.name.CompareTo(y.rootReference.name);
                });
                if (recursive)
                {
                    foreach (cPartOrAssembly child in children)
                    {
                        child.OrderChildrenByName(splitPath, recursive);
                    }
                }
            }
        }

        /// <summary>
        /// Dynamic-programming edit distance: d[i, j] is the fewest single-character inserts,
        /// deletes or substitutions that turn the first i characters of s into the first j of t,
        /// e.g. "kitten" to "sitting" is 3. The empty-body loops fill row and column zero.
        /// </summary>
        static int GetLevenshteinDifference(string s, string t)
        {
            int n = s.Length;
            int m = t.Length;
            int[,] d = new int[n + 1, m + 1];
            if (n == 0)
            {
                return m;
            }
            if (m == 0)
            {
                return n;
            }
            for (int i = 0; i <= n; d[i, 0] = i++)
            {
            }

            for (int j = 0; j <= m; d[0, j] = j++)
            {
            }

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
                    d[i, j] = Math.Min(
                        Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                        d[i - 1, j - 1] + cost);
                }
            }
            return d[n, m];
        }
        /// <summary>
        /// Matches by id first and then by name, recursively, keeping earlier matches, and returns
        /// this tree's nodes at any depth that found no counterpart.
        /// </summary>
        public List<cPartOrAssembly> AutoMatch(cPartOrAssembly assyToMatch, bool matchFullName, int allowedDifference = 0)
        {
            List<cPartOrAssembly> missingChildren = new List<cPartOrAssembly>();
            List<cPartOrAssembly> matchedChildren = new List<cPartOrAssembly>();
            MatchComponents(assyToMatch, false, true, true, false, false, true, missingChildren, matchedChildren, true, matchFullName, allowedDifference);

            return missingChildren;
        }
        
        /// <summary>
        /// For each child, tries id, index, name, exact transform and closest translation in that
        /// order, stopping at the first hit, then recurses into the pair before linking them.
        /// missingChildren and matchedChildren are shared by every level, so one call yields flat
        /// lists over the whole tree, and the same missing list is returned.
        /// </summary>
        public List<cPartOrAssembly> MatchComponents(cPartOrAssembly assyToMatch, bool byIndex, bool byName, bool byId, bool byTransform, bool byClosestTransform, bool recursive=true, List<cPartOrAssembly> missingChildren = null, List<cPartOrAssembly> matchedChildren = null, bool keepPreviouslyMatched = true, bool matchFullPath = true, int allowedDifference = 0)
        {
            // Two roots are always linked to each other, whatever the flags.
            if (this is cRootPartOrAssembly && assyToMatch is cRootPartOrAssembly)
            {
                this.matchedComponent = assyToMatch;
                assyToMatch.matchedComponent = this;
            }
            if (missingChildren == null)
            {
                missingChildren = new List<cPartOrAssembly>();
            }
            if (matchedChildren == null)
            {
                matchedChildren = new List<cPartOrAssembly>();
            }

            if (this.children != null)
            {
                foreach (cPartOrAssembly child in this.children)
                {
                    cPartOrAssembly parent = null;
                    cReference refMatch = null;

                    // The single & evaluates both sides, which is harmless here. In the later
                    // tests & binds tighter than &&, so each reads (refMatch == null & flag) &&
                    // reference present.
                    if (child.rootReference != null & byId)
                    {
                        refMatch = assyToMatch.GetReferenceById(child.rootReference.id, out parent);
                    }
                    if (refMatch == null & byIndex && child.rootReference != null)
                    {
                        refMatch = assyToMatch.GetReferenceByIndex(child.rootReference.idx, out parent);
                    }
                    
                    if (refMatch == null & byName && child.rootReference != null)
                    {
                        // Fuzzy name matching is allowed only for children whose idx is 0; any
                        // other idx forces an exact last-segment match.
                        bool fullPath = matchFullPath || (child.rootReference.idx != 0);
                        refMatch = assyToMatch.GetReferenceByName(child.rootReference.name, out parent, fullPath, allowedDifference);
                    }
                    if (refMatch == null & byTransform && child.rootReference != null)
                    {
                        refMatch = assyToMatch.GetReferenceByTransform(child.rootReference.transform, out parent);
                    }
                    if (refMatch == null & byClosestTransform && child.rootReference != null)
                    {
                        // Compares translation first, and only counterparts that are already
                        // matched are skipped.
                        refMatch = assyToMatch.GetClosestReference(child.rootReference.transform, false, out parent);
                    }

                    
                    if (refMatch != null)
                    {
                        if (recursive)
                        {
                            // parent here is the matched counterpart node. The recursion runs even
                            // when this child already had a counterpart from an earlier pass.
                            child.MatchComponents(parent, byIndex, byName, byId, byTransform, byClosestTransform, recursive, missingChildren, matchedChildren, keepPreviouslyMatched,matchFullPath, allowedDifference);
                        }
                        // With keepPreviouslyMatched, a child that already has a counterpart keeps
                        // it; otherwise the new pair replaces it. A match also clears the child
                        // from missingChildren, which an earlier pass may have filled.
                        if (child.matchedComponent == null || !keepPreviouslyMatched)
                        {
                            matchedChildren.Add(child);
                            child.matchedComponent = parent;
                            parent.matchedComponent = child;
                            if (missingChildren.Contains(child))
                            {
                                missingChildren.Remove(child);
                            }
                        }
                    }
                    else
                    {
                        // Children linked in an earlier pass are not reported missing even when
                        // this pass finds nothing.
                        if (child.matchedComponent == null)
                        {
                            missingChildren.Add(child);
                        }
                    }
                }
            }
            return missingChildren;
        }

        /// <summary>
        /// Folds each direct child's stored checksum and placement transform into a running value
        /// that starts from a new Checksum's string, then stores the result on this node's own
        /// version when versions has one. Without versions, this must be a cRootPartOrAssembly or
        /// the cast throws. Every child's childVersionId must be a key, and children must be
        /// non-null.
        /// </summary>
        public string CalculateChecksum(Dictionary<string, cRootVersion> versions = null)
        {
            string cs = new Checksum().ToChecksumString(6, 6, 6);
            // blank is built the same way as the starting value, so a version whose checksum still
            // equals it has never been computed.
            string blank = new Checksum().ToChecksumString(6, 6, 6);
            if (versions == null)
            {
                versions = ((cRootPartOrAssembly)this).rootVersions;
            }
            cRootVersion version = null;
            if (versions.ContainsKey(this.rootReference.childVersionId))
            {
                version = versions[this.rootReference.childVersionId];
            }
            foreach (cPartOrAssembly assy in children)
            {
                cRootVersion iVersion = versions[assy.rootReference.childVersionId];
                if (assy.isAssembly())
                {
                    //if the childVersion still equals the blank checksum then we know it must be rebuilt
                    if (iVersion.versionCadChecksum == blank)
                    { 
                        // The recursive call also stores the rebuilt checksum in that
                        // sub-assembly's version, so later calls reuse it. Either way the child's
                        // own placement is added.
                        cs = Checksum.AddChecksumStrings(cs, assy.CalculateChecksum(versions), assy.rootReference.transform);
                    }
                    else
                    {
                        cs = Checksum.AddChecksumStrings(cs, iVersion.versionCadChecksum, assy.rootReference.transform);
                    }
                }
                else
                {                
                    cs = Checksum.AddChecksumStrings(cs, iVersion.versionCadChecksum, assy.rootReference.transform);
                }
            }
            if(version != null)
            {
                version.versionCadChecksum = cs;
            }
            return cs;
        }
    }
}
