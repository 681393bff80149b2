// Stand-in for the SolidWorks host application: opens model files (the README gives their
// format), keeps the active document, the status bar and the add-ins' menu items. Its UI is plain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public interface ISldWorks
    {
        object ActiveDoc { get; }
        object OpenDoc6(string fileName, int type, int options, string configuration, ref int errors, ref int warnings);
        void CloseDoc(string name);
        Frame Frame();
        int SendMsgToUser2(string message, int icon, int buttons);
        MathUtility GetMathUtility();
        void GetBuildNumbers(out string baseVersion, out string currentVersion);
        string GetDataFolder(bool create);

        /// <summary>
        /// Adds a menu item that runs the public method callbackFunction of callbackTarget.
        /// </summary>
        int AddMenuItem(string menuItem, object callbackTarget, string callbackFunction);
    }

    public class Frame
    {
        public void SetStatusBarText(string text)
        {
            // Writes to the console instead of the SolidWorks status bar.
            Console.WriteLine("[status] " + text);
        }
    }

    public class SldWorks : ISldWorks
    {
        private readonly Dictionary<string, ModelDoc2> documents = new Dictionary<string, ModelDoc2>();
        private readonly Frame frame = new Frame();
        private int nextComponentId;

        /// <summary>
        /// Menu item -> the object and method it runs.
        /// </summary>
        public Dictionary<string, KeyValuePair<object, string>> MenuItems = new Dictionary<string, KeyValuePair<object, string>>();

        public object ActiveDoc { get; private set; }

        /// <summary>
        /// An open document is returned as it is. Unless opened silently, the document becomes the
        /// active one. A missing or unreadable file gives null and errors 2.
        /// </summary>
        public object OpenDoc6(string fileName, int type, int options, string configuration, ref int errors, ref int warnings)
        {
            // The type argument is ignored here: part or assembly is chosen by the file extension,
            // whereas SolidWorks needs the type to name the document's kind.
            ModelDoc2 doc;
            try
            {
                doc = Load(Path.GetFullPath(fileName));
            }
            catch (Exception)
            {
                errors = 2;
                return null;
            }
            if (!string.IsNullOrEmpty(configuration))
            {
                doc.ShowConfiguration2(configuration);
            }
            // Here a silent open also leaves the active document unchanged, whereas in SolidWorks
            // the silent option only suppresses dialogs.
            if ((options & (int)swOpenDocOptions_e.swOpenDocOptions_Silent) == 0)
            {
                ActiveDoc = doc;
            }
            return doc;
        }

        public void CloseDoc(string name)
        {
            string path = Path.GetFullPath(name);
            if (documents.ContainsKey(path) && documents[path] == ActiveDoc)
            {
                ActiveDoc = null;
            }
            documents.Remove(path);
        }

        public Frame Frame()
        {
            return frame;
        }

        public int SendMsgToUser2(string message, int icon, int buttons)
        {
            // Only the Yes/No button set is honoured and the icon is ignored: any other buttons
            // value shows a plain OK box and returns OK, whereas SolidWorks shows the requested
            // buttons and icon.
            if (buttons == (int)swMessageBoxBtn_e.swMbYesNo)
            {
                return MessageBox.Show(message, "SOLIDWORKS", MessageBoxButtons.YesNo) == DialogResult.Yes ? (int)swMessageBoxResult_e.swMbHitYes : (int)swMessageBoxResult_e.swMbHitNo;
            }
            MessageBox.Show(message, "SOLIDWORKS");
            return (int)swMessageBoxResult_e.swMbHitOk;
        }

        public MathUtility GetMathUtility()
        {
            return new MathUtility();
        }

        public void GetBuildNumbers(out string baseVersion, out string currentVersion)
        {
            // Fixed text rather than the host's real base and current build numbers.
            baseVersion = "stand-in";
            currentVersion = "stand-in";
        }

        public string GetDataFolder(bool create)
        {
            // Ignores create and returns the program's own folder, not the SolidWorks data folder
            // that SolidWorks creates on request.
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public int AddMenuItem(string menuItem, object callbackTarget, string callbackFunction)
        {
            MenuItems[menuItem] = new KeyValuePair<object, string>(callbackTarget, callbackFunction);
            return MenuItems.Count - 1;
        }

        /// <summary>
        /// What the host does when the user picks a menu item: calls the registered method by name.
        /// </summary>
        public void RunMenuItem(string menuItem)
        {
            KeyValuePair<object, string> callback = MenuItems[menuItem];
            callback.Key.GetType().GetMethod(callback.Value).Invoke(callback.Key, null);
        }

        private ModelDoc2 Load(string path)
        {
            ModelDoc2 doc;
            if (documents.TryGetValue(path, out doc))
            {
                return doc;
            }
            JObject file = JObject.Parse(File.ReadAllText(path));
            if (Path.GetExtension(path).Equals(".sldasm", StringComparison.OrdinalIgnoreCase))
            {
                AssemblyDoc assembly = new AssemblyDoc();
                doc = assembly;
                ReadDocument(doc, path, file);
                assembly.root = new Component2 { model = assembly, path = path, name = Path.GetFileNameWithoutExtension(path), ReferencedConfiguration = doc.activeConfiguration };
                nextComponentId = 0;
                AddComponents(assembly.root, file, Path.GetDirectoryName(path));
            }
            else
            {
                PartDoc part = new PartDoc();
                doc = part;
                ReadDocument(doc, path, file);
                foreach (JObject body in file["bodies"] ?? new JArray())
                {
                    part.bodies.Add(ReadBody(body));
                }
            }
            documents[path] = doc;
            return doc;
        }

        private static void ReadDocument(ModelDoc2 doc, string path, JObject file)
        {
            doc.path = path;
            doc.created = (string)file["created"] ?? "";
            doc.MaterialPropertyValues = Numbers(file["material"]);
            doc.upVector = Numbers(file["upVector"]) ?? doc.upVector;
            doc.properties[""] = Properties(file["properties"]);
            JObject configurations = (JObject)file["configurations"] ?? new JObject { { "Default", new JObject() } };
            foreach (JProperty configuration in configurations.Properties())
            {
                doc.properties[configuration.Name] = Properties(configuration.Value);
            }
            doc.activeConfiguration = configurations.Properties().First().Name;
        }

        private void AddComponents(Component2 parent, JObject file, string folder)
        {
            foreach (JObject entry in file["components"] ?? new JArray())
            {
                // A component whose file is missing stays in the tree without a model.
                string componentFile = Path.GetFullPath(Path.Combine(folder, (string)entry["file"]));
                Component2 component = new Component2
                {
                    parent = parent,
                    name = (string)entry["name"],
                    id = ++nextComponentId,
                    path = componentFile,
                    model = File.Exists(componentFile) ? Load(componentFile) : null,
                    hidden = (bool?)entry["hidden"] ?? false,
                    materialValues = Numbers(entry["colour"])
                };
                component.ReferencedConfiguration = (string)entry["configuration"] ?? (component.model == null ? "Default" : component.model.activeConfiguration);
                double[] transform = Numbers(entry["transform"]);
                if (transform != null)
                {
                    component.placement = new MathTransform(transform);
                }
                if ((bool?)entry["suppressed"] ?? false)
                {
                    component.suppression = (int)swComponentSuppressionState_e.swComponentSuppressed;
                }
                else if ((bool?)entry["lightweight"] ?? false)
                {
                    component.suppression = (int)swComponentSuppressionState_e.swComponentLightweight;
                }
                parent.children.Add(component);
                if (component.model is AssemblyDoc)
                {
                    string subPath = component.model.GetPathName();
                    AddComponents(component, JObject.Parse(File.ReadAllText(subPath)), Path.GetDirectoryName(subPath));
                }
            }
        }

        /// <summary>
        /// A body is a list of faces with triangles, or a box (min x, y, z, max x, y, z) whose six
        /// sides become its faces.
        /// </summary>
        private static Body2 ReadBody(JObject entry)
        {
            Body2 body = new Body2
            {
                Name = (string)entry["name"],
                Visible = !((bool?)entry["hidden"] ?? false),
                sheet = (bool?)entry["sheet"] ?? false,
                MaterialPropertyValues2 = Numbers(entry["material"])
            };
            double[] box = Numbers(entry["box"]);
            if (box != null)
            {
                foreach (double[][] side in BoxSides(box))
                {
                    body.faces.Add(new Face2 { body = body, triangles = side.ToList(), MaterialPropertyValues = Numbers(entry["colour"]) });
                }
            }
            foreach (JObject face in entry["faces"] ?? new JArray())
            {
                body.faces.Add(new Face2
                {
                    body = body,
                    triangles = face["triangles"].Select(t => Numbers(t)).ToList(),
                    MaterialPropertyValues = Numbers(face["colour"])
                });
            }
            return body;
        }

        private static IEnumerable<double[][]> BoxSides(double[] b)
        {
            // Corner i takes the maximum on the axes whose bit is set (x = 1, y = 2, z = 4).
            Func<int, double[]> c = i => new double[] { b[(i & 1) == 0 ? 0 : 3], b[(i & 2) == 0 ? 1 : 4], b[(i & 4) == 0 ? 2 : 5] };
            // Each side as four corners counter-clockwise seen from outside.
            int[][] sides = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
            foreach (int[] s in sides)
            {
                yield return new double[][] { c(s[0]).Concat(c(s[1])).Concat(c(s[2])).ToArray(), c(s[0]).Concat(c(s[2])).Concat(c(s[3])).ToArray() };
            }
        }

        private static double[] Numbers(JToken token)
        {
            return token == null || token.Type == JTokenType.Null ? null : token.Select(n => (double)n).ToArray();
        }

        private static Dictionary<string, string> Properties(JToken token)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            foreach (JProperty property in ((JObject)token ?? new JObject()).Properties())
            {
                properties[property.Name] = property.Value.ToString();
            }
            return properties;
        }
    }
}
