/*
 * Describes one stored version of a component: identifiers, CAD id and checksum, bounding box,
 * payload data and free-form properties. The comparison code in cPartOrAssembly matches versions
 * by versionCadId, detects changes through versionCadChecksum and records the unchanged
 * counterpart in versionLatestId.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvotia.CommonClasses
{
    public class cRootVersion
    {
        private  Dictionary<string, object> _versionProperties;
        /// <summary>
        /// Defaults to a random Guid string; the full constructor replaces it with cadId when that
        /// is not empty, and SetId can set it directly or hashed.
        /// </summary>
        public string versionId = cBase.GenerateUUID();
        /// <summary>
        /// Filled by compareRootVersions with the matching version's versionId when checksums
        /// agree; replaceVersions then redirects references to it.
        /// </summary>
        public string versionLatestId;
        public string versionUserId;
        public string versionComponentId;
        /// <summary>
        /// Nullable, so adding to a missing number yields null rather than a value.
        /// </summary>
        public int? versionNumber;
        public string versionName;
        public DateTime versionUploadedAt;
        public int versionDataSize;
        public string versionDataType;
        public byte[] versionData;
        public string versionMtlData;

        public string versionOtherData;
        
        /// <summary>
        /// Every assignment, including the one AddProperty makes when the dictionary is null, runs
        /// through cRootPartOrAssembly.FormatPropertyNames.
        /// </summary>
        public Dictionary<string, object> versionProperties
        {
            get
            {
                return _versionProperties;
            }
            set
            {
                _versionProperties = cRootPartOrAssembly.FormatPropertyNames(value);
            }
        }

        /// <summary>
        /// Keys added here go straight into the stored dictionary and so are not passed through
        /// FormatPropertyNames; an existing key has its value replaced.
        /// </summary>
        public void AddProperty(string propertyName, object propertyValue)
        {
            if (this.versionProperties == null)
            {
                versionProperties = new Dictionary<string, object>();
            }
            if (versionProperties.ContainsKey(propertyName))
            {
                versionProperties[propertyName] = propertyValue;
            }
            else
            {
                versionProperties.Add(propertyName, propertyValue);
            }
        }

        public double versionMinX;
        public double versionMinY;
        public double versionMinZ;
        public double versionMaxX;
        public double versionMaxY;
        public double versionMaxZ;
        public bool versionZipped;
        public bool versionEncrypted;
        public string versionComponentName;
        public int versionIdx;
        public bool versionIsAssembly;
        public string versionDracoData;
        public int versionDracoDataSize;
        public string versionCadId;
        /// <summary>
        /// Compared by compareRootVersions, and rebuilt by CalculateChecksum for assemblies whose
        /// value still equals the blank checksum.
        /// </summary>
        public string versionCadChecksum;
        public string versionCadSystem;
        public string versionItemNumber;
        public double versionSurfaceArea;
        public double versionVolume;
        public string versionCentreOfMass;

        /// <summary>
        /// boundingBox is read as minX, minY, minZ, maxX, maxY, maxZ; null leaves them at 0, and
        /// fewer than six entries throws.
        /// </summary>
        public cRootVersion(string componentName, int number, double[] boundingBox)
        {
            this.versionComponentName = componentName;
            this.versionNumber = number;
            if (boundingBox != null)
            {
                this.versionMinX = boundingBox[0];
                this.versionMinY = boundingBox[1];
                this.versionMinZ = boundingBox[2];
                this.versionMaxX = boundingBox[3];
                this.versionMaxY = boundingBox[4];
                this.versionMaxZ = boundingBox[5];
            }
        }

        public void SetId(string id, bool hash)
        {
            if (hash)
            {
                this.versionId = cHash.HashString(id);
            }
            else
            {
                this.versionId = id;
            }
        }

        public cRootVersion(string componentName, int number, double[] boundingBox, string cadId, string checksum, bool isAssembly, string cadSystem, double surfaceArea=0, double volume=0, string centreOfMass="")
        {
            this.versionComponentName = componentName;
            this.versionNumber = number;
            if (boundingBox != null)
            {
                this.versionMinX = boundingBox[0];
                this.versionMinY = boundingBox[1];
                this.versionMinZ = boundingBox[2];
                this.versionMaxX = boundingBox[3];
                this.versionMaxY = boundingBox[4];
                this.versionMaxZ = boundingBox[5];
            }
            this.versionCadChecksum = checksum;
            this.versionCadId = cadId;
            this.versionIsAssembly = isAssembly;
            this.versionCadSystem = cadSystem;
            this.versionSurfaceArea = surfaceArea;
            this.versionVolume = volume;
            this.versionCentreOfMass = centreOfMass;
            // A null cadId also passes this check and leaves versionId null.
            if (cadId!= "")
            {
                versionId = cadId;
            }
        }

        public cRootVersion()
        {
        }
    }
}
