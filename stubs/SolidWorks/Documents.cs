// Stand-in for the SolidWorks host: part and assembly documents read from model files (the README
// gives their format), with configurations, custom properties and computed mass properties.
using System;
using System.Collections.Generic;
using System.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public interface IModelDoc2
    {
        /// <summary>
        /// The document type, a swDocumentTypes_e value.
        /// </summary>
        int GetType();
    }

    public abstract class ModelDoc2 : IModelDoc2
    {
        internal string path;
        internal string created = "";
        internal string activeConfiguration;
        // Custom properties by configuration name; "" holds the document's own.
        internal Dictionary<string, Dictionary<string, string>> properties = new Dictionary<string, Dictionary<string, string>>();
        internal double[] upVector = { 0, 1, 0 };

        protected ModelDoc2()
        {
            Extension = new ModelDocExtension(this);
            ConfigurationManager = new ConfigurationManager(this);
        }

        public abstract new int GetType();

        public string GetPathName()
        {
            return path;
        }

        public string GetTitle()
        {
            return System.IO.Path.GetFileName(path);
        }

        public Configuration GetActiveConfiguration()
        {
            return ConfigurationManager.ActiveConfiguration;
        }

        public ModelDocExtension Extension { get; private set; }
        public ConfigurationManager ConfigurationManager { get; private set; }

        /// <summary>
        /// The document's material values, or null when it has none.
        /// </summary>
        public double[] MaterialPropertyValues { get; internal set; }

        public ModelView ActiveView
        {
            get { return new ModelView(upVector); }
        }

        public string get_SummaryInfo(int field)
        {
            // Only the creation date is answered; every other summary field gives "", whereas
            // SolidWorks returns the document's title, author, keywords and the like.
            return field == (int)swSummInfoField_e.swSumInfoCreateDate2 ? created : "";
        }

        public bool ShowConfiguration2(string configurationName)
        {
            if (!properties.ContainsKey(configurationName) || configurationName == "")
            {
                return false;
            }
            activeConfiguration = configurationName;
            return true;
        }

        public bool IsOpenedViewOnly()
        {
            // Always false, whereas SolidWorks reports true for documents opened view-only.
            return false;
        }

        public int Save2(bool silent)
        {
            // Writes nothing to disk yet returns 0, the no-error result SolidWorks gives after a
            // successful save.
            return 0;
        }

        public Feature FirstFeature()
        {
            return new Feature();
        }

        public string[] GetCustomInfoNames2(string configurationName)
        {
            Dictionary<string, string> props;
            return properties.TryGetValue(configurationName, out props) && props.Count > 0 ? props.Keys.ToArray() : null;
        }

        public string GetCustomInfoValue(string configurationName, string propertyName)
        {
            Dictionary<string, string> props;
            string value;
            return properties.TryGetValue(configurationName, out props) && props.TryGetValue(propertyName, out value) ? value : "";
        }

        /// <summary>
        /// The triangles of the solid bodies, in the document's space.
        /// </summary>
        internal abstract IEnumerable<double[]> Triangles();
    }

    public class PartDoc : ModelDoc2
    {
        internal List<Body2> bodies = new List<Body2>();

        public override int GetType()
        {
            return (int)swDocumentTypes_e.swDocPART;
        }

        public object GetBodies2(int bodyType, bool visibleOnly)
        {
            return bodies.Where(b => (bodyType == (int)swBodyType_e.swAllBodies || b.GetType() == bodyType) && (b.Visible || !visibleOnly)).ToArray();
        }

        internal override IEnumerable<double[]> Triangles()
        {
            return bodies.Where(b => !b.sheet).SelectMany(b => b.Triangles());
        }
    }

    public class AssemblyDoc : ModelDoc2
    {
        internal Component2 root;

        public override int GetType()
        {
            return (int)swDocumentTypes_e.swDocASSEMBLY;
        }

        public object GetBox(int options)
        {
            return Mesh.Box(Triangles());
        }

        internal override IEnumerable<double[]> Triangles()
        {
            return root.Triangles();
        }
    }

    public class Configuration
    {
        private readonly ModelDoc2 doc;

        internal Configuration(ModelDoc2 doc)
        {
            this.doc = doc;
        }

        public string Name
        {
            get { return doc.activeConfiguration; }
        }

        /// <summary>
        /// The assembly's root component; parts have none.
        /// </summary>
        public object GetRootComponent()
        {
            AssemblyDoc assembly = doc as AssemblyDoc;
            return assembly == null ? null : assembly.root;
        }
    }

    public class ConfigurationManager
    {
        private readonly ModelDoc2 doc;

        internal ConfigurationManager(ModelDoc2 doc)
        {
            this.doc = doc;
        }

        public Configuration ActiveConfiguration
        {
            get { return new Configuration(doc); }
        }
    }

    public class ModelDocExtension
    {
        private readonly ModelDoc2 doc;

        internal ModelDocExtension(ModelDoc2 doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// The custom properties of a configuration, or of the document for "".
        /// </summary>
        public CustomPropertyManager this[string configurationName]
        {
            get
            {
                if (!doc.properties.ContainsKey(configurationName))
                {
                    doc.properties[configurationName] = new Dictionary<string, string>();
                }
                return new CustomPropertyManager(doc.properties[configurationName]);
            }
        }

        public MassProperty CreateMassProperty()
        {
            return new MassProperty(Mesh.MassProperties(doc.Triangles()));
        }
    }

    public class CustomPropertyManager
    {
        private readonly Dictionary<string, string> properties;

        internal CustomPropertyManager(Dictionary<string, string> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// Fills names, types, values, resolved values and links; names stays null when there are
        /// no properties. Returns the count.
        /// </summary>
        public int GetAll3(ref object names, ref object types, ref object values, ref object resolved, ref object links)
        {
            if (properties.Count == 0)
            {
                names = null;
                return 0;
            }
            names = properties.Keys.Cast<object>().ToArray();
            values = properties.Values.Cast<object>().ToArray();
            resolved = properties.Values.Cast<object>().ToArray();
            // Every property gets the same type and no link, and resolved values repeat the raw
            // text, whereas SolidWorks evaluates expressions for the resolved values.
            types = properties.Keys.Select(k => (object)30).ToArray();
            links = properties.Keys.Select(k => (object)false).ToArray();
            return properties.Count;
        }

        public int Add3(string name, int type, string value, int option)
        {
            // Type and option are ignored and an existing value is always replaced, whereas
            // SolidWorks' add options can leave an existing property unchanged.
            properties[name] = value;
            return 0;
        }
    }

    /// <summary>
    /// Volume (m³), surface area (m²) and centre of mass (m) of the solid bodies.
    /// </summary>
    public class MassProperty
    {
        internal MassProperty(double[] mass)
        {
            Volume = mass[0];
            SurfaceArea = mass[1];
            CenterOfMass = new double[] { mass[2], mass[3], mass[4] };
        }

        /// <summary>
        /// Ignored here: values are always in metres, whereas in SolidWorks setting it false gives
        /// document units.
        /// </summary>
        public bool UseSystemUnits { get; set; }
        public double Volume { get; private set; }
        public double SurfaceArea { get; private set; }
        public double[] CenterOfMass { get; private set; }
    }

    public class ModelView
    {
        internal ModelView(double[] upVector)
        {
            Camera = new Camera(upVector);
        }

        public Camera Camera { get; private set; }
    }

    public class Camera
    {
        private readonly double[] upVector;

        internal Camera(double[] upVector)
        {
            this.upVector = upVector;
        }

        public MathVector GetUpVector()
        {
            return new MathVector((double[])upVector.Clone());
        }
    }

    /// <summary>
    /// The feature tree holds one feature, the origin.
    /// </summary>
    public class Feature
    {
        public Feature GetFirstSubFeature()
        {
            return null;
        }

        public Feature GetNextSubFeature()
        {
            return null;
        }

        public Feature GetNextFeature()
        {
            return null;
        }

        public int GetUpdateStamp()
        {
            // A fixed stamp, whereas SolidWorks changes a feature's update stamp when it is
            // rebuilt.
            return 1;
        }
    }

    public class Texture
    {
        public string MaterialName { get; set; }
        public double TransX { get; set; }
        public double TransY { get; set; }
        public double ScaleFactor { get; set; }
        public bool DecalType { get; set; }
    }
}
