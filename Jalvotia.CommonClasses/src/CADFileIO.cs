/*
 * Chooses a writable working folder for exported files and converts OBJ geometry into
 * Draco-compressed files through the dracoWrapper encoder. GetJalvotiaFolder keeps the result of
 * its write check in the shared static folderWriteable, so the folder is probed only once and
 * later calls fall back straight to the temp folder. Each ToDraco overload writes OBJ text to
 * disk, has Encode produce a .drc beside it, and counts the conversion as done only if that file
 * then exists. On success it records the .drc file name and size on the version object and
 * switches its data type to "DRACO".
 */
using dracoWrapper;
using System;
using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    public class CADFileIO
    {
        // See if we can get a written file
        public static bool? folderWriteable = null;
        /// <summary>
        /// Probes by really creating a file rather than reading permissions. A missing directory
        /// returns false even when throwIfFails is set, because that case never throws.
        /// </summary>
        public static bool IsFolderWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                if (!System.IO.Directory.Exists(dirPath))
                    return false;
                // A random name avoids clashing with existing files, and DeleteOnClose removes the
                // probe file when the empty using block disposes it.
                using (var fs = System.IO.File.Create(
                    System.IO.Path.Combine(
                        dirPath,
                        System.IO.Path.GetRandomFileName()
                    ),
                    1,
                    System.IO.FileOptions.DeleteOnClose)
                ) { }

                return true;
            }
            catch
            {
                if (throwIfFails)
                    throw;
                else
                    return false;
            }
        }

        public static string GetTempFolder()
        {
            // GetTempPath already ends with a separator, so plain concatenation yields a Jalvotia
            // subfolder; a CreateDirectory failure here reaches the caller.
            var dirJalvotia = System.IO.Path.GetTempPath() + "Jalvotia";
            if (!System.IO.Directory.Exists(dirJalvotia))
            {
                System.IO.Directory.CreateDirectory(dirJalvotia);
            }

            return dirJalvotia;
        }
        public static string GetJalvotiaFolder()
        {
            if (folderWriteable == false)
                return GetTempFolder();

            // Is there a Jalvotia directory in MyDocuments
            string dirJalvotia = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + "Jalvotia";
            // If creation fails the folder is marked unwritable without showing any message,
            // unlike a failed write probe.
            if (!System.IO.Directory.Exists(dirJalvotia))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(dirJalvotia);
                }
                catch
                {
                    folderWriteable = false;
                    return GetTempFolder();
                }
            }

            // Can we actually write
            if (folderWriteable == null)
            {
                // Runs only on the first call that reaches here. The message box is therefore
                // shown at most once per process.
                bool dirWriteable = IsFolderWritable(dirJalvotia);
                folderWriteable = dirWriteable;

                if (folderWriteable == false)
                {
                    var x = MessageBox.Show($"Cannot write to '{dirJalvotia}'. Trying TEMP directory.");
                    return GetTempFolder();
                }
            }

            return dirJalvotia;
        }

        /// <summary>
        /// Stores the MTL and edge text on rootVersion before any file is written, so those fields
        /// change even when encoding fails and false is returned.
        /// </summary>
        public static bool ToDraco(string folder, cObj objFile, cRootVersion rootVersion, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3, bool deleteTempFiles = true, bool centreOrigins = false)
        {
            // The draco process needs to produce an obj
            objFile.name = rootVersion.versionId;
            string objString = objFile.ToObj(true, true, true, centreOrigins);
            string mtlString = objFile.ToMtl(true, false);
            rootVersion.versionMtlData = mtlString;

            rootVersion.versionOtherData = objFile.ToEdges(true);

            // Save the obj and mtl files

            var objPath = $@"{folder}\{rootVersion.versionId}.obj";
            var mtlPath = $@"{folder}\{rootVersion.versionId}.mtl";
            var dracoPath = $@"{folder}\{rootVersion.versionId}.drc";
            try
            {
                // The && short-circuits, so the MTL file is written only after the OBJ write
                // succeeded.
                if (ToFile(objPath, objString) && ToFile(mtlPath, mtlString))
                {
                    // Call this to encode them
                    Encode encode = new Encode();
                    encode.ConvertObjToDraco(objPath, dracoPath, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);

                    // Success is judged only by the .drc file existing after the encoder returns.
                    if (System.IO.File.Exists(dracoPath))
                    {
                        if (deleteTempFiles)
                        {
                            System.IO.File.Delete(objPath);
                            System.IO.File.Delete(mtlPath);
                        }
                        rootVersion.versionData = null;
                        rootVersion.versionDataType = "DRACO";
                        // Only the file name is kept, so readers must combine it with the folder
                        // this call was given.
                        rootVersion.versionDracoData = $"{rootVersion.versionId}.drc";
                        // The length is cast to int, so sizes above int.MaxValue bytes would not
                        // fit.
                        rootVersion.versionDracoDataSize = (int)new System.IO.FileInfo(dracoPath).Length;

                        return true;
                    }
                }
            }
            catch
            {
            }

            // Reached after any caught exception or a missing output. The OBJ and MTL files are
            // then left on disk.
            return false;
        }

        /// <summary>
        /// Encodes an existing OBJ file straight to the given path without touching any version
        /// record, and swallows encoder exceptions.
        /// </summary>
        public static bool ToDracoTest(string objFile, string dracoFile, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3)
        {
            Encode encode = new Encode();
            try
            {
                encode.ConvertObjToDraco(objFile, dracoFile, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool ToDraco(string objString, cRootVersion rootVersion, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3)
        {
            // GetJalvotiaFolder is called twice, but it returns the same folder after the first
            // call has cached the writable check.
            var objPath = $@"{GetJalvotiaFolder()}\{rootVersion.versionId}.obj";
            var dracoPath = $@"{GetJalvotiaFolder()}\{rootVersion.versionId}.drc";
            
            // Save the obj file
            if (ToFile(objPath, objString))
            {
                // Call this to encode it
                Encode encode = new Encode();
                try
                {
                    encode.ConvertObjToDraco(objPath, dracoPath, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);

                    // The OBJ file is deleted only once the .drc exists. On an exception it is
                    // left in the working folder.
                    if (System.IO.File.Exists(dracoPath))
                    {
                        System.IO.File.Delete(objPath);
                        rootVersion.versionData = null;
                        rootVersion.versionDataType = "DRACO";
                        rootVersion.versionDracoData = $"{rootVersion.versionId}.drc";
                        rootVersion.versionDracoDataSize = (int)new System.IO.FileInfo(dracoPath).Length;

                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;

        }
        public static bool ToDraco(string folder, cVersion version, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3)
        {
            // An empty id is replaced before the paths are built, so the files never get names
            // like ".obj".
            if (version.id == "")
                version.id = Jalvotia.CommonClasses.cBase.GenerateUUID("");

            var objPath = $@"{folder}\{ version.id }.obj";
            var dracoPath = $@"{folder}\{ version.id }.drc";

            // Only do it if the verion is currently OBJ with data to convert
            if (version.dataType == "OBJ" && version.data != null)
            {
                // Save the obj file
                if (ToFile(objPath, version.data))
                {
                    // Call this to encode it
                    Encode encode = new Encode();
                    // This overload has no try/catch, so encoder and file-deletion exceptions
                    // reach the caller.
                    encode.ConvertObjToDraco(objPath, dracoPath, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);

                    if (System.IO.File.Exists(dracoPath))
                    {
                        System.IO.File.Delete(objPath);
                        version.data = null;
                        version.dataType = "DRACO";
                        version.dracoData = $"{version.id}.drc";
                        version.dracoDataSize = (int)new System.IO.FileInfo(dracoPath).Length;

                        return true;
                    }
                }
            }

            // Also returned without writing anything when the version is not OBJ or has no data.
            return false;
        }
        public static string ToOBJ(cVersion version, System.Collections.Generic.List<Int32> indexes, System.Collections.Generic.List<double> vertices, System.Collections.Generic.List<double> normals, System.Collections.Generic.List<double> uvs)
        {
            return "";
        }
        public static string ToMtl(cPartOrAssembly part, cMaterial material)
        {
            return "";
        }
        /// <summary>
        /// Any write exception is turned into false, so callers see only success or failure.
        /// </summary>
        public static bool ToFile(string fileName, byte[] contents)
        {
            try
            {
                System.IO.File.WriteAllBytes(fileName, contents);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool ToFile(string fileName, string contents)
        {
            try
            {
                System.IO.File.WriteAllText(fileName, contents);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// An empty string is returned for both an unreadable and an empty file, so callers cannot
        /// tell them apart.
        /// </summary>
        public static string FromFile(string fileName)
        {
            try
            {
                return System.IO.File.ReadAllText(fileName);
            }
            catch
            {
                return "";
            }
        }
    }
}
