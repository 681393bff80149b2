using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvotia.CommonClasses;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace Jalvotia.Tests
{
    /// <summary>
    /// swFunctions as the add-in joins it, on model files of the SolidWorks stand-in.
    /// </summary>
    public class AddinTests : IDisposable
    {
        readonly SldWorks app = new SldWorks();

        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every test.
        /// Without it, errors, options or document ids left by an earlier test would change the
        /// results of the next one.
        /// </summary>
        public AddinTests()
        {
            swFunctions.Options = new JalvotiaOptions();
            // A new GUID per test gives each test an empty mesh folder, so the File.Exists checks
            // below can only find draco files written by that test.
            swFunctions.Options.General.meshFolder = Path.Combine(CADFileIO.GetTempFolder(), "meshes-" + Guid.NewGuid());
            Directory.CreateDirectory(swFunctions.Options.General.meshFolder);
            swFunctions.swApp = app;
            swFunctions.scale = 1000;
            swFunctions.errors.Clear();
            swFunctions.doneDocumentIdsToFilename.Clear();
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test, whether the test passed or failed.
            swFunctions.CloseProgress();
        }

        /// <summary>
        /// Names may include a sub-folder, as in second/bracket.sldprt. The failing-open test also
        /// builds its expected message from this path.
        /// </summary>
        public static string DataPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        ModelDoc2 Open(string name)
        {
            // OpenDoc6 reports errors and warnings through these, but Open discards them; a failed
            // open shows up later in the assertions instead.
            int errors = 0, warnings = 0;
            return (ModelDoc2)app.OpenDoc6(DataPath(name), 0, 0, "", ref errors, ref warnings);
        }

        /// <summary>
        /// The root that TraverseActive sets up for the document.
        /// </summary>
        static cRootPartOrAssembly Root(ModelDoc2 doc)
        {
            cRootPartOrAssembly root = new cRootPartOrAssembly();
            string configuration = doc.ConfigurationManager.ActiveConfiguration.Name;
            cRootVersion active = root.AddRootVersion(swFunctions.GetNameFromModel(configuration, doc), swFunctions.GetBoundingBox(doc, 1000.0, null), swFunctions.GetDocumentGUID(doc, configuration));
            // The identity is written as 16 comma-separated values. The expected child transforms
            // below place the translation at values 12 to 14 (counting from 0), e.g. 100,0,0 for
            // Bracket-1.
            root.rootReference = new cReference("", active.versionId, "1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1", doc.GetTitle(), 0);
            return root;
        }

        [Fact]
        public void TesselateGivesOneObjectPerBodyWithItsFaceColour()
        {
            List<cObj> objs = swFunctions.Tesselate(Open("multibody.sldprt"), null, 1000);

            // The surface body is left out; the second "Body" is renamed.
            Assert.Equal(new[] { "Body", "Body2", "Hidden" }, objs.Select(o => o.name));
            Assert.Equal(new[] { false, false, true }, objs.Select(o => o.hidden));
            // 36 comes from 6 faces of 2 triangles each, with 3 vertices per triangle. The OBJ
            // text shows that each facet has vertices of its own: Face_0's two facets use vertices
            // 1-3 and 4-6.
            Assert.Equal(36, objs[0].geometry.GetCount());
            Assert.Equal(new double[] { 0, 0, 0, 10, 20, 30 }, objs[0].boundingBox);
            cMaterial red = objs[0].materials.GetLastMaterial(false);
            Assert.Equal(new[] { 1.0, 0, 0 }, new[] { red.diffuse.R, red.diffuse.G, red.diffuse.B });
            Assert.Equal(1.0, objs[1].materials.GetLastMaterial(false).diffuse.G);
            Assert.True(objs[2].materials.GetLastMaterial(false).IsDefault());
            string obj = objs[0].ToObj(false);
            Assert.Contains("g Face_0\nf 1/1/1 2/2/2 3/3/3\nf 4/4/4 5/5/5 6/6/6\ng Face_1\n", obj);
            Assert.Contains("g Face_5\n", obj);
            // The box runs 10 by 20 by 30, so the volume is 10 x 20 x 30 = 6000 and the area is 2
            // x (200 + 300 + 600) = 2200.
            Assert.Equal(6000, objs[0].checksum.Volume, 3);
            Assert.Equal(2200, objs[0].checksum.SurfaceArea, 3);
        }

        [Fact]
        public void TesselateSharesOneObjectWithoutMultiBodyAsAssembly()
        {
            swFunctions.Options.MeshQuality.MultiBodyAsAssembly = false;
            swFunctions.Options.MeshQuality.IncludeSurfaceBodies = true;
            List<cObj> objs = swFunctions.Tesselate(Open("multibody.sldprt"), null, 1000);

            // The hidden body is left out, the surface body taken in.
            cObj shared = Assert.Single(objs);
            Assert.Equal("Body", shared.name);
            // The two solid bodies give 72 vertices and the surface body's single triangle gives 3
            // more. That is why the surface facet appears as f 73 74 75 in the OBJ text.
            Assert.Equal(36 + 36 + 3, shared.geometry.GetCount());
            Assert.Equal(1, shared.materials.GetCount());
            Assert.Contains("f 73/73/73 74/74/74 75/75/75", shared.ToObj(false));
        }

        [Fact]
        public void ObjectFromPartWritesOneDracoVersionPerBody()
        {
            ModelDoc2 doc = Open("multibody.sldprt");
            cRootPartOrAssembly root = Root(doc);
            swFunctions.ObjectFromPart(app, doc, root);

            Assert.Empty(swFunctions.errors);
            // 4 versions: the part's own version made by Root, which the next line expects to have
            // become an assembly, plus one version per body for the 3 bodies.
            Assert.Equal(4, root.rootVersions.Count);
            Assert.True(root.rootVersions[root.rootReference.childVersionId].versionIsAssembly);
            Assert.Equal(3, root.children.Count);
            Assert.Equal("multibody.sldprt/multibody.sldprt-Body2", root.children[1].rootReference.name);
            Assert.True(root.children[2].rootReference.hidden);
            foreach (cPartOrAssembly child in root.children)
            {
                cRootVersion version = root.rootVersions[child.rootReference.childVersionId];
                Assert.Equal("DRACO", version.versionDataType);
                Assert.True(File.Exists(Path.Combine(swFunctions.Options.General.meshFolder, version.versionDracoData)));
            }
        }

        cRootPartOrAssembly TraverseTop()
        {
            ModelDoc2 doc = Open("top.sldasm");
            cRootPartOrAssembly root = Root(doc);
            Component2 rootComponent = (Component2)doc.ConfigurationManager.ActiveConfiguration.GetRootComponent();
            // Traversal starts at the active configuration's root component with the value 1 and
            // an empty string, and fills root's children and versions in place.
            swFunctions.TraverseComponent(app, rootComponent, root, root, 1, "");
            return root;
        }

        [Fact]
        public void TraverseComponentBuildsTheAssemblyTree()
        {
            cRootPartOrAssembly root = TraverseTop();

            Assert.Empty(swFunctions.errors);
            Assert.Equal(new[] { "Bracket-1", "Bracket-2", "Frame-1", "Cover-1" }, root.children.Select(c => c.rootReference.name));
            // A part used twice is one version with two references.
            Assert.Equal(root.children[0].rootReference.childVersionId, root.children[1].rootReference.childVersionId);
            // 5 versions: the top assembly, one shared Bracket, Frame, Rail and Cover.
            Assert.Equal(5, root.rootVersions.Count);
            Assert.Equal("1,0,0,0,0,1,0,0,0,0,1,0,100,0,0,1", root.children[0].rootReference.transform);
            Assert.True(root.children[3].rootReference.hidden);

            cPartOrAssembly frame = root.children[2];
            // The rotation rows 0,1,0 / -1,0,0 send x to y, and the frame sits 200 along z.
            Assert.Equal("0,1,0,0,-1,0,0,0,0,0,1,0,0,0,200,1", frame.rootReference.transform);
            Assert.True(root.rootVersions[frame.rootReference.childVersionId].versionIsAssembly);
            // Inside the rotated sub-assembly the rail keeps its place relative to the frame.
            cPartOrAssembly rail = Assert.Single(frame.children);
            Assert.Equal("Frame-1/Rail-1", rail.rootReference.name);
            // Under the point-times-rotation-plus-translation rule, the rail's world position
            // would be 50 x (0,1,0) + (0,0,200) = (0,50,200). The expected value keeps the local
            // 50,0,0.
            Assert.Equal("1,0,0,0,0,1,0,0,0,0,1,0,50,0,0,1", rail.rootReference.transform);
            Assert.Equal(frame.rootReference.childVersionId, rail.rootReference.parentVersionId);
            Assert.True(File.Exists(Path.Combine(swFunctions.Options.General.meshFolder, root.rootVersions[rail.rootReference.childVersionId].versionDracoData)));
        }

        [Fact]
        public void AComponentWithoutAModelIsReportedWhereItsFileFailsToOpen()
        {
            ModelDoc2 doc = Open("broken.sldasm");
            cRootPartOrAssembly root = Root(doc);
            swFunctions.TraverseComponent(app, (Component2)doc.ConfigurationManager.ActiveConfiguration.GetRootComponent(), root, root, 1, "");

            // The path in the message may be joined with backslashes; turning them into slashes
            // lets it match DataPath on systems that use slashes.
            Assert.Equal("Failed to open: " + DataPath("missing.sldprt"), Assert.Single(swFunctions.errors).Replace('\\', '/'));
            // The component whose file failed to open is still listed as a child, after the one
            // that opened.
            Assert.Equal(new[] { "Bracket-1", "Missing-1" }, root.children.Select(c => c.rootReference.name));
        }

        [Fact]
        public void HiddenComponentsAreLeftOutUnlessIncluded()
        {
            swFunctions.Options.MeshQuality.IncludeHiddenItems = false;
            cRootPartOrAssembly root = TraverseTop();
            // With hidden items excluded, only the hidden Cover-1 drops out of the list that
            // TraverseComponentBuildsTheAssemblyTree expects.
            Assert.Equal(new[] { "Bracket-1", "Bracket-2", "Frame-1" }, root.children.Select(c => c.rootReference.name));
        }

        [Fact]
        public void DocumentIdsOfASecondPathGetASuffix()
        {
            string first = swFunctions.GetDocumentId(Open("bracket.sldprt"), "Default", null);
            // The id joins the file name without its extension, the configuration name and the
            // ticks of the creation time recorded for the file.
            Assert.Equal("bracketDefault" + new DateTime(2024, 3, 1, 10, 0, 0).Ticks, first);
            Assert.Equal(first, swFunctions.GetDocumentId(Open("bracket.sldprt"), "Default", null));
            // A file with the same name in another folder gets -2. This relies on the constructor
            // clearing doneDocumentIdsToFilename, because ids from earlier tests would otherwise
            // count as already taken.
            Assert.Equal(first + "-2", swFunctions.GetDocumentId(Open("second/bracket.sldprt"), "Default", null));
        }
    }
}
