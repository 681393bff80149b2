using System;
using System.Collections.Generic;
using System.IO;

using dracoWrapper;

namespace CommonClasses
{
    public class CADFileIO
    {
        /// <summary>
        /// CreateDirectory does nothing when the folder already exists, so calling this every time
        /// is harmless.
        /// </summary>
        public static string GetJalvotiaFolder()
        {
            string jalvotiaFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\Jalvotia";
            Directory.CreateDirectory(jalvotiaFolder);
            return jalvotiaFolder;
        }

        /// <summary>
        /// Renames the object to the version id so that the "mtllib" line in the OBJ header names
        /// the .mtl file written beside it. The MTL and edge text are stored on the version before
        /// conversion, so they stay set even when it fails.
        /// </summary>
        public static bool ToDraco(string folder, cObj objFile, cRootVersion rootVersion, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3, bool deleteTempFiles = true, bool centreOrigins = false)
        {
            objFile.name = rootVersion.versionId;
            string objString = objFile.ToObj(true, true, true, centreOrigins);
            string mtlString = objFile.ToMtl(true);
            rootVersion.versionMtlData = mtlString;
            rootVersion.versionOtherData = objFile.ToEdges(true);
            string objFileName = folder + @"\" + rootVersion.versionId + ".obj";
            string mtlFileName = folder + @"\" + rootVersion.versionId + ".mtl";

            string dracoFileName = folder + @"\" + rootVersion.versionId + ".drc";

            try {
                if (ToFile(objFileName, objString))
                {
                    //We're going to write the mtl file here as well.
                    if (ToFile(mtlFileName, mtlString))
                    {
                        Encode encoder = new Encode();
                        //Construct the draco file.
                        encoder.ConvertObjToDraco(objFileName, dracoFileName, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);
                        if (File.Exists(dracoFileName))
                        {
                            if (deleteTempFiles)
                            {
                                File.Delete(objFileName);
                                File.Delete(mtlFileName);
                            }

                            //Files exist, so update the version information in the root version object to reflect that we have a draco file, not an obj file.
                            rootVersion.versionData = null; //no need for the obj data. We have the draco file!
                            rootVersion.versionDataType = "DRACO";
                            rootVersion.versionDracoData = rootVersion.versionId + ".drc"; //draco data in a file
                            // The file length is cast to int, so the size field holds files below
                            // 2 GB.
                            rootVersion.versionDracoDataSize = (int)new FileInfo(dracoFileName).Length;
                            return true;
                        }
                    }

                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Works in the Jalvotia folder under My Documents and writes no MTL file. The temporary OBJ
        /// is always deleted once the .drc exists.
        /// </summary>
        public static bool ToDraco(string objString, cRootVersion rootVersion, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3)
        {
            string objFileName = CADFileIO.GetJalvotiaFolder() + @"\" + rootVersion.versionId + ".obj";
            string dracoFileName = CADFileIO.GetJalvotiaFolder() + @"\" + rootVersion.versionId + ".drc";

            if (ToFile(objFileName, objString))
            {
                Encode encoder = new Encode();
                try
                {
                    //Construct the draco file.
                    encoder.ConvertObjToDraco(objFileName, dracoFileName, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);
                    if (File.Exists(dracoFileName))
                    {
                        File.Delete(objFileName);

                        //Files exist, so update the version information in the root version object to reflect that we have a draco file, not an obj file.
                        rootVersion.versionData = null; //no need for the obj data. We have the draco file!
                        rootVersion.versionDataType = "DRACO";
                        rootVersion.versionDracoData = rootVersion.versionId + ".drc"; //draco data in a file
                        rootVersion.versionDracoDataSize = (int)new FileInfo(dracoFileName).Length;
                        return true;
                    }
                }
                catch (Exception) { return false; }
            }
            return false;
        }

        /// <summary>
        /// Converts only versions whose dataType is exactly "OBJ" and whose data is present;
        /// anything else returns false untouched. There is no try/catch here, so exceptions from
        /// writing, encoding or deleting reach the caller.
        /// </summary>
        public static bool ToDraco(string folder, cVersion version, int posQuantization = 0, int textQuantization = 0, int normalQuantization = 0, int generalQuantization = 0, int speed = 3)
        {
            // The id must be filled before it is used in the file names below.
            if (version.id == "")
            {
                version.id = cBase.GenerateUUID("");
            }
            string objFileName = folder + @"\" + version.id + ".obj";
            string dracoFileName = folder + @"\" + version.id + ".drc";

            if (version.dataType == "OBJ")
            {
                if (version.data != null)
                {
                    if (ToFile(objFileName, version.data))
                    {
                        Encode encoder = new Encode();
                        //Construct the draco file.
                        encoder.ConvertObjToDraco(objFileName, dracoFileName, posQuantization, textQuantization, normalQuantization, generalQuantization, speed);
                        if (File.Exists(dracoFileName))
                        {
                            File.Delete(objFileName);

                            //Files exist, so update the version information in the root version object to reflect that we have a draco file, not an obj file.
                            version.data = null; //no need for the obj data. We have the draco file!
                            version.dataType = "DRACO";
                            version.dracoData = version.id + ".drc"; //draco data in a file
                            version.dracoDataSize = (int)new FileInfo(dracoFileName).Length;
                            return true;
                        }
                    }
                }

            }
            return false;
        }

        public static string ToOBJ(cVersion version, List<int> indexes, List<double> vertices, List<double> normals, List<double> uvs)
        {
            return "";
        }

        public static string ToMtl(cPartOrAssembly part, cMaterial material)
        {
            return "";
        }

        /// <summary>
        /// Write failures are returned as false instead of being thrown.
        /// </summary>
        public static bool ToFile(string fileName, byte[] contents)
        {
            try
            {
                File.WriteAllBytes(fileName, contents);
            }
            catch
            { return false; }

            return true;
        }

        public static bool ToFile(string fileName, string contents)
        {
            try
            {
                File.WriteAllText(fileName, contents);
            }
            catch
            { return false; }

            return true;
        }

        /// <summary>
        /// Any read failure returns an empty string, which cannot be told apart from an empty file.
        /// </summary>
        public static string FromFile(string fileName)
        {
            string contents = "";
            try
            {
                contents = File.ReadAllText(fileName);
            }
            catch
            { }

            return contents;
        }


    }
}
