/*
 * Holds the static state shared by every swFunctions instance: the SolidWorks application handle,
 * a numeric scale, a fixed culture, options, a server object, and lists and maps that collect
 * texture paths, errors, processed documents and documents to save; the empty constructor resets
 * none of it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using Jalvotia.CommonClasses;
using System.IO.Compression;
using System.Globalization;
using System.Xml.Schema;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Security;
namespace Jalvotia
{
    partial class swFunctions
    {
        public swFunctions()
        {

        }

        public static CommonClasses.frmProgress progressForm = null;
        /// <summary>
        /// A fixed en-GB culture keeps formatting independent of the machine's locale.
        /// </summary>
        public static CultureInfo cultureInfo = new CultureInfo("en-GB");
        public static ISldWorks swApp = null;
        public static double scale = 1000D;
        public static List<string> texturePaths = new List<string>();
        public static List<string> errors = new List<string>();
        /// <summary>
        /// Maps a document id to a filename.
        /// </summary>
        public static Dictionary<string, string> doneDocumentIdsToFilename = new Dictionary<string, string>();
        /// <summary>
        /// Keys are strings, so adding a document under an existing key throws.
        /// </summary>
        public static Dictionary<string, ModelDoc2> DocsToSave = new Dictionary<string, ModelDoc2>();
        public static CommonClasses.JalvotiaOptions Options = null;
        public static Server server = new Server();
    }
}
