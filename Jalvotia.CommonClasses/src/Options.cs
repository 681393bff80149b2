/*
 * Holds the user's add-in settings and persists them as JSON. GeneralOptions keeps the user name,
 * password and access key, which Save encrypts through cHash. Its Get methods return those values
 * decrypted or re-encrypted, and empty values pass through without calling cHash. JalvotiaOptions
 * bundles these settings with mesh quality and the chosen project or toolbox item. Load seeds
 * options.json in the Jalvotia folder from a copy beside the executing assembly when none exists,
 * then deserializes it.
 */
using Newtonsoft.Json;
using System.IO;
using Jalvotia.CommonClasses.APIClasses;
using System.Reflection;
using RestSharp;

namespace Jalvotia.CommonClasses
{
    public class GeneralOptions
    {
        public string userName = "";
        public string password = "";
        public bool itemFlatStructure;
        public string itemSchema = "[1]";
        public string seperator = ".";
        public bool itemNumberAssemblies;
        public bool useItemNumbering;
        public bool useAssemblySchema;
        public string assemblySchema = "[A]";
        public bool openWebsite = true;
        public bool deleteTempFiles = true;
        public bool emptyProjectsOnly = true;
        public bool viewInJalvotia = true;
        public bool debugMode = false;
        public bool centrePartOrigins = false;
        public bool centreBodyOrigins = false;
        public bool autoMatch = true;
        public bool firstTimeRun = true;
        public int allowedDifferences = 3;
        public bool includeProperties = false;
        public Server.ServerTypeEnum serverType = Server.ServerTypeEnum.PRODUCTION;
        /// <summary>
        /// Evaluated for each new instance, so the default comes from CADFileIO.GetJalvotiaFolder
        /// at construction; a value present in loaded JSON then replaces it.
        /// </summary>
        public string meshFolder = CADFileIO.GetJalvotiaFolder();
        public string accessKey = "";
        public bool useKey = false;

        public string DecryptString(string encryptedString)
        {
            // Empty input comes back unchanged, so an empty field does not reach the AES routine.
            if (encryptedString == "") return encryptedString;
            return cHash.DecryptStringFromBase64_Aes(encryptedString);
        }

        public string EncryptString(string rawstring)
        {
            if (rawstring == "") return rawstring;
            return cHash.EncryptStringToBase64_Aes(rawstring, true);
        }

        /// <summary>
        /// An empty stored name returns "" before any encryption or decryption is attempted; the
        /// password and key getters below follow the same pattern.
        /// </summary>
        public string GetUserName(bool encrypted = false)
        {
            if (userName == "") return "";
            // The encrypted flag returns the value encrypted; a stored value that is encrypted
            // already comes back as stored.
            if (encrypted) return EncryptString(userName);
            return DecryptString(userName);
        }

        public string GetPassword(bool encrypted = false)
        {
            if (password == "") return "";
            if (encrypted) return EncryptString(password);
            return DecryptString(password);
        }

        public string GetAccessKey(bool encrypted = false)
        {
            if (accessKey == "") return "";
            if (encrypted) return EncryptString(accessKey);
            return DecryptString(accessKey);
        }

        /// <summary>
        /// Fields that are encrypted already are left as they are, so calling it twice is safe.
        /// </summary>
        public void EncryptSensitiveFields()
        {
            userName = EncryptString(userName);
            password = EncryptString(password);
            // The access key is tested with IsNullOrEmpty, so a null key stays null. The user name
            // and password go straight to EncryptString, which returns "" unchanged.
            if (!string.IsNullOrEmpty(accessKey))
            {
                accessKey = EncryptString(accessKey);
            }
        }
    }

    /// <summary>
    /// Persisted as a whole to options.json in the Jalvotia folder.
    /// </summary>
    public class JalvotiaOptions
    {
        public GeneralOptions General = new GeneralOptions();
        public CommonClasses.MeshQuality MeshQuality = new CommonClasses.MeshQuality();
        public cProject Project;
        public cToolboxItem ToolboxItem;

        /// <summary>
        /// Save changes General in place: afterwards the in-memory user name, password and key hold
        /// encrypted text, so code reading them later has to use the Get methods, which decrypt.
        /// </summary>
        public void Save()
        {
            General.EncryptSensitiveFields();
            // The whole object is serialized, including Project and ToolboxItem, so a selection
            // held at save time is written along with the settings.
            CADFileIO.ToFile(CADFileIO.GetJalvotiaFolder() + "\\options.json", JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        /// <summary>
        /// Only a missing file is seeded; an existing options file is left untouched. If neither
        /// file exists, nothing is copied and Load continues with whatever FromFile returns.
        /// </summary>
        public static void CheckFilename(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // AB#10504 - don't overwrite options if they already exist in current options file.
                string executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                executingPath = Path.Combine(executingPath, "options.json");
                if (File.Exists(executingPath))
                {
                    File.Copy(executingPath, fileName);
                }
            }
        }

        public static JalvotiaOptions Load()
        {
            string fileName = CADFileIO.GetJalvotiaFolder() + "\\options.json";
            CheckFilename(fileName);
            string jsonString = CADFileIO.FromFile(fileName);
            // Empty text yields default options. JSON text replaces the defaults only for the
            // members it contains, because Json.NET leaves the initialised values of absent
            // members in place.
            if (jsonString != "")
            {
                return (JalvotiaOptions)JsonConvert.DeserializeObject<JalvotiaOptions>(jsonString);
            }
            return new JalvotiaOptions();
        }
    }
}
