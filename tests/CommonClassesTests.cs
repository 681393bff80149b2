/*
 * Unit tests for the shared model classes and two of the add-in's dialogs. They cover mesh export
 * to Draco and OBJ text, the per-user folder and its temp fallback, options saved with their
 * credentials encrypted, item numbering schemas, assembly comparison and checksums, OBJ and MTL
 * lines, component matching and dialog options written to disk. Small builders create fixture
 * trees through TestHelpers. Numbers and Matches flatten a result into one string, so that a
 * single Assert.Equal checks a whole tree. Several tests read and write files under
 * CADFileIO.GetJalvotiaFolder, and one resets the static folderWriteable cache, so these tests
 * share that state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvotia.CommonClasses;
using Jalvotia.CommonControls;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jalvotia.Tests
{
    public class CommonClassesTests
    {
        /// <summary>
        /// Builds four vertices and two triangles, each under its own material and face group. The
        /// triangles share vertices 1 and 2, so both groups must be written against one vertex
        /// list. The indexes are written out as given: the test below finds "f 1 2 3" in the OBJ.
        /// </summary>
        static cObj TwoMaterialObj()
        {
            cObj obj = new cObj("Body", new double[] { 0, 0, 0, 10, 10, 10 }, new Checksum(), false);
            obj.geometry.AddVertex(new cVertex(0, 0, 0));
            obj.geometry.AddVertex(new cVertex(10, 0, 0));
            obj.geometry.AddVertex(new cVertex(0, 10, 0));
            obj.geometry.AddVertex(new cVertex(0, 0, 10));
            // AddFaceSplit comes before AddFace, so that the face lands in the named group; the
            // OBJ is expected to read "usemtl", then "g", then "f", in that order.
            cMaterial red = obj.materials.AddMaterial(new cMaterial("Red", new cColour(1.0, 0, 0, 1)), false, false);
            red.AddFaceSplit("Face_0");
            red.AddFace(new cTriangularFace(new List<int> { 1, 2, 3 }));
            cMaterial green = obj.materials.AddMaterial(new cMaterial("Green", new cColour(0, 1.0, 0, 1)), false, false);
            green.AddFaceSplit("Face_1");
            green.AddFace(new cTriangularFace(new List<int> { 1, 2, 4 }));
            return obj;
        }

        [Fact]
        public void ToDracoWritesADracoFileForAnObjWithTwoMaterials()
        {
            string folder = CADFileIO.GetTempFolder();
            cRootVersion version = new cRootVersion();
            // The folder given here receives the files; the version object gets the names and the
            // size, which the asserts below read back.
            Assert.True(CADFileIO.ToDraco(folder, TwoMaterialObj(), version, 0, 0, 0, 0, 3, false));

            Assert.Equal("DRACO", version.versionDataType);
            Assert.Equal(version.versionId + ".drc", version.versionDracoData);
            Assert.True(version.versionDracoDataSize > 0);
            // The recorded size has to equal the length of the .drc file on disk, so the stored
            // size cannot drift from the file.
            Assert.Equal(version.versionDracoDataSize, (int)new FileInfo(Path.Combine(folder, version.versionDracoData)).Length);
            // This overload leaves the intermediate .obj in the folder under the version id. The
            // text overload below leaves none.
            string obj = File.ReadAllText(Path.Combine(folder, version.versionId + ".obj"));
            Assert.Contains("usemtl Red\ng Face_0\nf 1 2 3", obj);
            Assert.Contains("usemtl Green\ng Face_1\nf 1 2 4", obj);
            // The material library is not checked in a file but in versionMtlData, where a Green
            // material gets a diffuse colour of 0 1 0.
            Assert.Contains("newmtl Green\nKd 0 1 0", version.versionMtlData);
        }

        [Fact]
        public void ToDracoFromTextOrAVersionAndToDracoTestEncode()
        {
            // The same two-material object, written out as OBJ text, feeds the text overload. The
            // .drc is then expected in the per-user folder, not in the temp folder.
            string objText = TwoMaterialObj().ToObj(false, false, false);
            cRootVersion version = new cRootVersion();
            Assert.True(CADFileIO.ToDraco(objText, version));
            string drc = Path.Combine(CADFileIO.GetJalvotiaFolder(), version.versionId + ".drc");
            Assert.True(File.Exists(drc));
            Assert.False(File.Exists(Path.ChangeExtension(drc, ".obj")));

            string objFile = Path.Combine(CADFileIO.GetTempFolder(), "test.obj");
            string drcFile = Path.Combine(CADFileIO.GetTempFolder(), "test.drc");
            File.WriteAllText(objFile, objText);
            // Deleting the target first means the existence check proves that ToDracoTest wrote
            // it, not an earlier run.
            File.Delete(drcFile);
            CADFileIO.ToDracoTest(objFile, drcFile);
            Assert.True(File.Exists(drcFile));

            // After conversion, data is null and dataType is DRACO. The converted bytes are not
            // kept on the object, and a second call on the same object is refused.
            cVersion objVersion = new cVersion { id = "", dataType = "OBJ", data = System.Text.Encoding.UTF8.GetBytes(objText) };
            Assert.True(CADFileIO.ToDraco(CADFileIO.GetTempFolder(), objVersion));
            Assert.Equal("DRACO", objVersion.dataType);
            Assert.Null(objVersion.data);
            Assert.Equal(objVersion.id + ".drc", objVersion.dracoData);
            // Only OBJ data is converted.
            Assert.False(CADFileIO.ToDraco(CADFileIO.GetTempFolder(), objVersion));
        }

        [Fact]
        public void JalvotiaFolderFallsBackToTempWhenItCannotBeMade()
        {
            // Any real folder is moved aside, and a plain file takes its path, so that creating
            // the folder must fail. CreateDirectory first gives Move a folder to move even when
            // none existed.
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string folder = Path.Combine(home, "Jalvotia");
            string moved = folder + ".moved";
            Directory.CreateDirectory(folder);
            Directory.Move(folder, moved);
            File.WriteAllText(folder, "a file where the folder should be");
            // Clearing the cached result forces GetJalvotiaFolder to test the folder again; the
            // assert then expects the cache to hold false.
            CADFileIO.folderWriteable = null;
            try
            {
                Assert.Equal(CADFileIO.GetTempFolder(), CADFileIO.GetJalvotiaFolder());
                Assert.False(CADFileIO.folderWriteable);
            }
            finally
            {
                // The finally block puts the real folder back and clears the cache again, so that
                // later tests detect a writeable folder.
                File.Delete(folder);
                Directory.Move(moved, folder);
                CADFileIO.folderWriteable = null;
            }
            // Backslashes are turned into forward slashes so that the comparison holds whichever
            // separator the returned path uses.
            Assert.Equal(folder, CADFileIO.GetJalvotiaFolder().Replace('\\', '/'));
        }

        [Fact]
        public void OptionsSaveAndLoadKeepCredentialsEncrypted()
        {
            JalvotiaOptions options = new JalvotiaOptions();
            options.General.userName = "user@example.com";
            options.General.password = "secret";
            options.General.accessKey = "0f8fad5b-d9cb-469f-a165-70867728950e";
            options.Save();
            // A second save, as every options change in the dialogs makes, leaves them readable.
            options.Save();

            // Only fragments of each value are searched for, so any form that leaves the plain
            // text in the file fails the test.
            string json = File.ReadAllText(Path.Combine(CADFileIO.GetJalvotiaFolder(), "options.json"));
            Assert.DoesNotContain("user@example.com", json);
            Assert.DoesNotContain("secret", json);
            Assert.DoesNotContain("0f8fad5b", json);

            JalvotiaOptions loaded = JalvotiaOptions.Load();
            // Load reads the same options.json, and the Get methods must return the original plain
            // values.
            Assert.Equal("user@example.com", loaded.General.GetUserName());
            Assert.Equal("secret", loaded.General.GetPassword());
            Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", loaded.General.GetAccessKey());
        }

        /// <summary>
        /// Builds R with top-level children A, B and E, where B holds C and D; every transform is
        /// the identity. Numbers then lists them as Root, A, B, C, D, E.
        /// </summary>
        static cRootPartOrAssembly NumberedAssembly()
        {
            cRootPartOrAssembly root = TestHelpers.Assembly("R", "A");
            cPartOrAssembly sub = TestHelpers.AddPart(root, root, "B", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            TestHelpers.AddPart(root, sub, "C", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            TestHelpers.AddPart(root, sub, "D", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            TestHelpers.AddPart(root, root, "E", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            return root;
        }

        /// <summary>
        /// Visits depth-first, parent before children, and writes name=itemNumber pairs separated
        /// by spaces. A null children list counts as a leaf.
        /// </summary>
        static string Numbers(cPartOrAssembly node)
        {
            string numbers = node.rootReference.name + "=" + node.rootReference.itemNumber;
            if (node.children != null)
            {
                foreach (cPartOrAssembly child in node.children)
                {
                    numbers += " " + Numbers(child);
                }
            }
            return numbers;
        }

        [Fact]
        public void GenerateIdsNumbersFlatAndNested()
        {
            cRootPartOrAssembly flat = NumberedAssembly();
            // With these arguments the root takes 1, and one counter then runs 1 to 5 through A,
            // B, C, D and E, nested parts included.
            flat.GenerateIds("[1]", "", ".", true);
            Assert.Equal("Root=1 A=1 B=2 C=3 D=4 E=5", Numbers(flat));

            cRootPartOrAssembly nested = NumberedAssembly();
            // Here the root and the sub-assembly B each take A from the letter schema. The
            // top-level parts A and E count 01 and 02, skipping B. C and D take B's value, the
            // separator and a count restarting at 01, which gives A-01 and A-02.
            nested.GenerateIds("[01]", "[A]", "-", false);
            Assert.Equal("Root=A A=01 B=A C=A-01 D=A-02 E=02", Numbers(nested));
        }

        [Fact]
        public void SchemaCountsNumbersWithTheirWidthAndLettersPastZ()
        {
            // The bracketed part is the counter and the text around it is kept. The first call
            // returns the start value itself. Digits keep their width, so 008 becomes 009 and then
            // 010.
            cSchema numbers = new cSchema("P-[008]-X");
            Assert.Equal("P-008-X", numbers.GetNextValue());
            Assert.Equal("P-009-X", numbers.GetNextValue());
            Assert.Equal("P-010-X", numbers.GetNextValue());

            cSchema letters = new cSchema("[Y]");
            Assert.Equal("Y", letters.GetNextValue());
            Assert.Equal("Z", letters.GetNextValue());
            // Counting past Z appends a letter, giving ZA, rather than rolling over.
            Assert.Equal("ZA", letters.GetNextValue());
        }

        [Fact]
        public void CompareAssemblyFindsAddedRemovedAndMovedChildren()
        {
            // Stored holds Bolt, Nut and Plate; sent holds Bolt, Nut and Washer. Sent's Nut
            // transform differs from the identity in one entry, and Bolt's checksum is changed.
            // The version keys such as RBolt are those the helper created.
            cRootPartOrAssembly stored = TestHelpers.Assembly("R", "Bolt", "Nut", "Plate");
            cRootPartOrAssembly sent = TestHelpers.Assembly("R", "Bolt", "Nut", "Washer");
            sent.children[1].rootReference.transform = "1,0,0,0,0,1,0,0,0,0,1,0,5,0,0,1";
            sent.rootVersions["RBolt"].versionCadChecksum = "changed";

            cAssemblyDifferences differences = sent.compareAssembly(stored, null);

            Assert.Equal(new[] { "Washer" }, differences.addedChildren.Select(r => r.name));
            Assert.Equal(new[] { "Plate" }, differences.removedChildren.Select(r => r.name));
            Assert.Equal(new[] { "Nut" }, differences.movedChildren.Select(r => r.name));
            Assert.Equal(new[] { "RBolt" }, differences.changedVersions.Keys);
            // compareAssembly writes into the sent tree: the changed Bolt version is renumbered to
            // 2 there.
            Assert.Equal(2, sent.rootVersions["RBolt"].versionNumber);
            Assert.Equal(new[] { "RWasher" }, differences.addedVersions.Keys);
            // Versions that did not change point at the stored ones; the others keep their own.
            Assert.Equal(new[] { "RBolt", "RNut", "RWasher" }, sent.children.Select(c => c.rootReference.childVersionId));
        }

        [Fact]
        public void CompareAssemblyRecordsASubAssemblysChangesInItsOwnDifferences()
        {
            const string at0 = "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1", at5 = "1,0,0,0,0,1,0,0,0,0,1,0,5,0,0,1";
            // Builds R with one sub-assembly, Frame, which holds Rail, Nut and a last part. Sent
            // moves Rail and has Washer where stored has Plate.
            Func<string, string, cRootPartOrAssembly> withFrame = (railTransform, lastPart) =>
            {
                cRootPartOrAssembly root = TestHelpers.Assembly("R");
                cPartOrAssembly frame = TestHelpers.AddPart(root, root, "Frame", at0);
                TestHelpers.AddPart(root, frame, "Rail", railTransform);
                TestHelpers.AddPart(root, frame, "Nut", at0);
                TestHelpers.AddPart(root, frame, lastPart, at0);
                return root;
            };
            cRootPartOrAssembly sent = withFrame(at5, "Washer");

            cAssemblyDifferences differences = sent.compareAssembly(withFrame(at0, "Plate"), null);

            // The sub-assembly's changes are recorded on that child's own differences. The root's
            // lists stay empty because Frame itself neither moved nor was added or removed.
            cAssemblyDifferences frameDifferences = sent.children[0].differences;
            Assert.Equal(new[] { "Washer" }, frameDifferences.addedChildren.Select(r => r.name));
            Assert.Equal(new[] { "Plate" }, frameDifferences.removedChildren.Select(r => r.name));
            Assert.Equal(new[] { "Rail" }, frameDifferences.movedChildren.Select(r => r.name));
            Assert.Empty(differences.addedChildren);
            Assert.Empty(differences.removedChildren);
            Assert.Empty(differences.movedChildren);
        }

        [Fact]
        public void ChecksumScalesByUnitAndAddsStrings()
        {
            // With every precision argument at 6, each field is the value in millimetre units
            // times 10^6. For example, 0.000001 m³ is 1000 mm³, which gives 1000000000, and 0.0006
            // m² is 600 mm², which gives 600000000.
            Checksum metres = new Checksum();
            metres.SetValues(0.000001, 0.0006, new double[] { 0.001, 0.002, 0.003 }, eUnits.m);
            Assert.Equal("1000000000|600000000|1000000|2000000|3000000", metres.ToChecksumString(6, 6, 6));

            // 1 cm³ is 1000 mm³, giving 10^9; 1 cm² is 100 mm², giving 10^8; 1 cm is 10 mm, giving
            // 10^7.
            Checksum centimetres = new Checksum();
            centimetres.SetValues(1, 1, new double[] { 1, 0, 0 }, eUnits.cm);
            Assert.Equal("1000000000|100000000|10000000|0|0", centimetres.ToChecksumString(6, 6, 6));

            // 1000 thou is 25.4 mm, giving 25400000. 10000 thou² is 6.4516 mm², giving 6451600.
            // 1000 thou³ is 0.016387 mm³, giving 16387.
            Checksum thou = new Checksum();
            thou.SetValues(1000, 10000, new double[] { 1000, 0, 0 }, eUnits.thou);
            Assert.Equal("16387|6451600|25400000|0|0", thou.ToChecksumString(6, 6, 6));

            Checksum millimetres = new Checksum();
            millimetres.SetValues(2, 3, new double[] { 4, 5, 6 }, eUnits.mm);
            // In millimetres the centre of mass is printed as the raw values separated by spaces,
            // with no scaling. In the AddChecksumStrings case that follows, the volume field is 1
            // + 10 plus the transform sum 3 times 10^6, which gives 3000011; the other fields just
            // add, 22 and 33.
            Assert.Equal("4 5 6", millimetres.CentreOfMassToString());

            // The transform's sum is added to the volume field only.
            Assert.Equal("3000011|22|33", Checksum.AddChecksumStrings("1|2|3", "10|20|30", "1,2"));

            // An assembly's checksum adds each child's placement: moving a part or a
            // sub-assembly changes it, and a sub-assembly counts the same rebuilt or stored.
            cRootPartOrAssembly assembly = TestHelpers.Assembly("R");
            cPartOrAssembly frame = TestHelpers.AddPart(assembly, assembly, "Frame", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            cPartOrAssembly rail = TestHelpers.AddPart(assembly, frame, "Rail", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            // Frame gets the checksum of an empty Checksum and Rail a fixed one. Two calls in a
            // row must give the same result.
            assembly.rootVersions["RFrame"].versionCadChecksum = new Checksum().ToChecksumString(6, 6, 6);
            assembly.rootVersions["RRail"].versionCadChecksum = "1|1|1|1|1";
            string rebuilt = assembly.CalculateChecksum();
            Assert.Equal(rebuilt, assembly.CalculateChecksum());
            rail.rootReference.transform = "1,0,0,0,0,1,0,0,0,0,1,0,5,0,0,1";
            // Frame's checksum is reset to the same default it had before the first call, so that
            // the only difference from the first result is Rail's new placement.
            assembly.rootVersions["RFrame"].versionCadChecksum = new Checksum().ToChecksumString(6, 6, 6);
            string railMoved = assembly.CalculateChecksum();
            Assert.NotEqual(rebuilt, railMoved);
            // Moving the sub-assembly itself has to change the root's checksum again.
            frame.rootReference.transform = "1,0,0,0,0,1,0,0,0,0,1,0,5,0,0,1";
            Assert.NotEqual(railMoved, assembly.CalculateChecksum());
        }

        [Fact]
        public void FacesAndTexturesAreWrittenAsObjAndMtlReadersExpect()
        {
            // The arguments come out as v/vt/vn, the OBJ face syntax: the third array fills the
            // texture slot and the second fills the normal slot. Without texture, the middle slot
            // is left empty, giving 1//7.
            cTriangularFace face = new cTriangularFace();
            face.AddIndexes(new[] { 1, 2, 3 }, new[] { 7, 8, 9 }, new[] { 4, 5, 6 });
            Assert.Equal("f 1/4/7 2/5/8 3/6/9", face.ToObj(true, true));
            Assert.Equal("f 1//7 2//8 3//9", face.ToObj(true, false));

            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is a comma, so the expected 1.5 and 0.25 prove that
            // ToMtl formats numbers with dots. The scale is written twice, and the file name loses
            // its extension.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("map_Kd -s 1.5 1.5 -o 0.25 0 0 wood", new cTexture("", "wood.png", new cVertex(0.25, 0, 0), null, null, 1.5).ToMtl());
            }
            finally
            {
                // The thread's culture is restored in finally so that the tests which follow are
                // not affected.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AssemblyCompareDialogMatchesAutomaticallyAndBySelection()
        {
            // Bolt and Nut match by name. Washer in sent and Plate in stored are left, which gives
            // 3 matched and 1 unmatched.
            cRootPartOrAssembly sent = TestHelpers.Assembly("SENT", "Bolt-1", "Nut-1", "Washer-1");
            cRootPartOrAssembly stored = TestHelpers.Assembly("STORED", "Bolt-1", "Nut-1", "Plate-1");
            using (frmAssemblyCompare2 form = new frmAssemblyCompare2(sent, stored, new Jalvotia.CommonClasses.APIClasses.cProject { name = "P" }, true, 0))
            {
                form.Show();
                MultiSelectTreeview left = TestHelpers.Field<MultiSelectTreeview>(form, "treeView1");
                MultiSelectTreeview right = TestHelpers.Field<MultiSelectTreeview>(form, "treeView2");
                Assert.Equal("MATCHED COMPS: 3\nUNMATCHED COMPS: 1", TestHelpers.Field<RichTextBox>(form, "rtAssy1").Text);
                TreeNode washer = left.Nodes[0].Nodes[2];
                TreeNode plate = right.Nodes[0].Nodes[1];
                // A matched node is coloured LightGreen, and the unmatched Washer carries no
                // matchedComponent.
                Assert.Equal(System.Drawing.Color.LightGreen, left.Nodes[0].Nodes[0].BackColor);
                Assert.Null(((cPartOrAssembly)washer.Tag).matchedComponent);

                // Tracking selects a node's partner in the other tree.
                left.SelectNode(left.Nodes[0].Nodes[0]);
                Assert.Same(right.Nodes[0].Nodes[0], Assert.Single(right.SelectedNodes));
                CheckBox unmatchedOnly = TestHelpers.Field<CheckBox>(form, "chkShowUnmatchedOnly");
                unmatchedOnly.Checked = true;
                // With the filter on, the sent tree shows only Washer, its text being the name
                // followed by a bracketed number.
                Assert.Equal("Washer-1[0]", Assert.Single(left.Nodes[0].Nodes.Cast<TreeNode>()).Text);
                unmatchedOnly.Checked = false;
                // Nodes are looked up again because toggling the filter rebuilds both trees. In
                // the rebuilt stored tree, Plate is at index 2.
                washer = left.Nodes[0].Nodes[2];
                plate = right.Nodes[0].Nodes[2];
                TreeNode nut = left.Nodes[0].Nodes[1], storedNut = right.Nodes[0].Nodes[1];
                RichTextBox status = TestHelpers.Field<RichTextBox>(form, "rtAssy1");

                left.SelectedNodes = new List<TreeNode> { washer };
                right.SelectedNodes = new List<TreeNode> { plate };
                TestHelpers.Field<Button>(form, "btnMatchSelected").PerformClick();
                // Matching the two selected nodes links the sent part to the stored part's Tag,
                // and the status text moves to 4 matched.
                Assert.Same(plate.Tag, ((cPartOrAssembly)washer.Tag).matchedComponent);
                Assert.Equal("MATCHED COMPS: 4\nUNMATCHED COMPS: 0", status.Text);

                TestHelpers.Field<Button>(form, "btnUnmatch").PerformClick();
                // Unmatching clears both sides of the pair.
                Assert.Null(((cPartOrAssembly)washer.Tag).matchedComponent);
                Assert.Null(((cPartOrAssembly)plate.Tag).matchedComponent);
                Assert.Equal("MATCHED COMPS: 3\nUNMATCHED COMPS: 1", status.Text);
                // Deselected, the node gets back the default colour of an unmatched node.
                left.ClearSelectedNodes();
                Assert.Equal(new TreeNode().BackColor, washer.BackColor);

                // Matched to the washer, the stored nut lets go of the nut, which is unmatched now.
                left.SelectedNodes = new List<TreeNode> { washer };
                right.SelectedNodes = new List<TreeNode> { storedNut };
                TestHelpers.Field<Button>(form, "btnMatchSelected").PerformClick();
                // Taking the stored Nut for Washer leaves the sent Nut unmatched and uncoloured,
                // so the counts stay at 3 and 1.
                Assert.Null(((cPartOrAssembly)nut.Tag).matchedComponent);
                Assert.Equal(new TreeNode().BackColor, nut.BackColor);
                Assert.Equal("MATCHED COMPS: 3\nUNMATCHED COMPS: 1", status.Text);

                // The two lists are selected in the same order, pairing Nut with the stored Nut
                // and Washer with Plate.
                left.SelectedNodes = new List<TreeNode> { nut, washer };
                right.SelectedNodes = new List<TreeNode> { storedNut, plate };
                TestHelpers.Field<Button>(form, "btnMatchSelected").PerformClick();
                // The merged assembly keeps the stored root's id, and its three children carry the
                // stored children's ids in stored order.
                cRootPartOrAssembly merged = form.GetMergedAssembly();
                Assert.Equal(stored.id, merged.id);
                Assert.Equal(new[] { 0, 1, 2 }.Select(i => stored.children[i].rootReference.id), merged.children.Select(c => c.rootReference.id));
                form.Close();
            }

            // With "Show Unmatched Only", a node whose partner is left out is selected alone.
            cRootPartOrAssembly sentFrame = TestHelpers.Assembly("SENT"), storedFrame = TestHelpers.Assembly("STORED");
            // Sent's Frame holds Rail and Pin, while stored's Frame holds only Rail. The dialog is
            // built with a null project.
            TestHelpers.AddPart(sentFrame, TestHelpers.AddPart(sentFrame, sentFrame, "Frame-1", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1"), "Rail-1", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            TestHelpers.AddPart(sentFrame, sentFrame.children[0], "Pin-1", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            TestHelpers.AddPart(storedFrame, TestHelpers.AddPart(storedFrame, storedFrame, "Frame-1", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1"), "Rail-1", "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1");
            using (frmAssemblyCompare2 form = new frmAssemblyCompare2(sentFrame, storedFrame, null, true, 0))
            {
                form.Show();
                TestHelpers.Field<CheckBox>(form, "chkShowUnmatchedOnly").Checked = true;
                MultiSelectTreeview left = TestHelpers.Field<MultiSelectTreeview>(form, "treeView1");
                TreeNode frame = left.Nodes[0].Nodes[0];
                // With the filter on, the stored tree shows nothing under its root. Selecting
                // Frame must still select exactly that node in the sent tree.
                Assert.Empty(TestHelpers.Field<MultiSelectTreeview>(form, "treeView2").Nodes[0].Nodes);
                left.SelectNode(frame);
                Assert.Same(frame, Assert.Single(left.SelectedNodes));
                form.Close();
            }
        }

        /// <summary>
        /// Names and transforms alternate in the arguments. Each part's idx is its position from 1:
        /// i = 0 gives 1, i = 2 gives 2.
        /// </summary>
        static cRootPartOrAssembly Placed(string rootVersionId, params string[] namesAndTransforms)
        {
            cRootPartOrAssembly root = TestHelpers.Assembly(rootVersionId);
            for (int i = 0; i < namesAndTransforms.Length; i += 2)
            {
                TestHelpers.AddPart(root, root, namesAndTransforms[i], namesAndTransforms[i + 1]).rootReference.idx = i / 2 + 1;
            }
            return root;
        }

        /// <summary>
        /// One token per sent child: the name of its matched stored part, or "-" when it has none.
        /// </summary>
        static string Matches(cRootPartOrAssembly sent)
        {
            return string.Join(" ", sent.children.Select(c => c.matchedComponent == null ? "-" : c.matchedComponent.rootReference.name));
        }

        [Fact]
        public void ComponentsMatchByIndexTransformClosestPlaceOrANearlyEqualName()
        {
            // The four transforms differ from one another only in a single entry: 0, 10, 12 or 50.
            const string at0 = "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1", at10 = "1,0,0,0,0,1,0,0,0,0,1,0,10,0,0,1", at12 = "1,0,0,0,0,1,0,0,0,0,1,0,12,0,0,1", at50 = "1,0,0,0,0,1,0,0,0,0,1,0,50,0,0,1";
            Func<cRootPartOrAssembly> stored = () => Placed("STORED", "Bolt-1", at0, "Nut-1", at10, "Plate-1", at50);

            // Every sent part sits at at50. Only the index flag is on, so the parts match stored
            // parts by idx 1, 2 and 3 whatever their placement.
            cRootPartOrAssembly byIndex = Placed("SENT", "A-1", at50, "B-1", at50, "C-1", at50);
            byIndex.MatchComponents(stored(), true, false, false, false, false);
            Assert.Equal("Bolt-1 Nut-1 Plate-1", Matches(byIndex));

            cRootPartOrAssembly byTransform = Placed("SENT", "A-1", at10, "B-1", at12);
            // A at at10 equals Nut's transform. B at at12 equals none, so it stays unmatched.
            byTransform.MatchComponents(stored(), false, false, false, true, false);
            Assert.Equal("Nut-1 -", Matches(byTransform));

            cRootPartOrAssembly byClosest = Placed("SENT", "A-1", at12, "B-1", at50);
            // Nearest placement wins: A at 12 is closer to Nut at 10 than to Bolt at 0, and B at
            // 50 falls on Plate.
            byClosest.MatchComponents(stored(), false, false, false, false, true);
            Assert.Equal("Nut-1 Plate-1", Matches(byClosest));

            // Without a full path, a name one edit away with the same instance number matches.
            cRootPartOrAssembly byName = Placed("SENT", "Bolt-1", at0, "Nutt-1", at0, "Plat-2", at0);
            // Setting idx to 0 rules out index matching. Nutt-1 is one edit from Nut-1 with the
            // same instance number, so it matches. Plat-2 has instance 2 while Plate-1 has 1, so
            // it does not.
            byName.children.ForEach(c => c.rootReference.idx = 0);
            byName.MatchComponents(stored(), false, true, false, false, false, true, null, null, true, false, 1);
            Assert.Equal("Bolt-1 Nut-1 -", Matches(byName));
        }

        [Fact]
        public void AdvancedOptionsOfTheProjectDialogAreSaved()
        {
            JalvotiaOptions options = new JalvotiaOptions();
            using (frmProjects2 form = new frmProjects2(options, new Server(), null, null, null, false))
            {
                form.Show();
                TestHelpers.Field<CheckBox>(form, "chkUseScreen").Checked = false;
                TestHelpers.Field<CheckBox>(form, "chkSurface").Checked = true;
                TestHelpers.Field<CheckBox>(form, "chkIncludeProperties").Checked = true;
                TestHelpers.Field<CheckBox>(form, "chkViewInJalvotia").Checked = false;
                form.Close();
            }
            // options.json is read straight after Close, so the four checkbox values must already
            // be on disk, under the MeshQuality and General keys.
            JObject saved = JObject.Parse(File.ReadAllText(Path.Combine(CADFileIO.GetJalvotiaFolder(), "options.json")));
            Assert.False((bool)saved["MeshQuality"]["UseScreenQuality"]);
            Assert.True((bool)saved["MeshQuality"]["IncludeSurfaceBodies"]);
            Assert.True((bool)saved["General"]["includeProperties"]);
            Assert.False((bool)saved["General"]["viewInJalvotia"]);
        }
    }
}
