/*
 * Places one component in its parent: the ids of the parent and child versions, a transform
 * string, a name, an item number and an index. Its id is computed by cHash.HashString from
 * parentVersionId joined with either a path string or idx.
 */
using System;
using Jalvotia.CommonClasses;
using System.Numerics; //add a reference to System.Numerics.Vectors.dll this can be found in the nugit V4.4.1
namespace Jalvotia.CommonClasses
{
	public class cReference
	{
		/// <summary>
		/// Starts as a random Guid string. The main constructor and Copy replace it through SetId,
		/// while the parameterless constructor keeps it unless deserialization sets it.
		/// </summary>
		public string id = cBase.GenerateUUID();
		public string parentVersionId;
		public string childVersionId;
		public string transform;
		public string name;
        public string itemNumber;
        public bool hidden = false;
        public int idx;

        /// <summary>
        /// Copies every field, then recomputes id with SetId(appendToId), so the source's id is not
        /// kept; a non-empty appendToId also replaces the name.
        /// </summary>
        public cReference Copy(string appendToId)
        {
            cReference retVal = new cReference();
            retVal.id = this.id;
            retVal.parentVersionId = this.parentVersionId;
            retVal.childVersionId = this.childVersionId;
            retVal.transform = this.transform;
            retVal.name = this.name;
            retVal.itemNumber = this.itemNumber;
            retVal.hidden = this.hidden;
            retVal.idx = this.idx;
            retVal.SetId(appendToId);
            if(appendToId != "") { retVal.name = appendToId; }
            return retVal;
        }

        public cReference(string parentId, string childId, string transform, string name, int idx, string itemNumber = "", bool hidden = false, string appendToId = "")
        {
            this.parentVersionId = parentId;
            this.childVersionId = childId;
            this.transform = transform;
            this.name = name;
            this.idx = idx;
            this.itemNumber = itemNumber;
            this.hidden = hidden;
            this.SetId(appendToId);
        }
        public cReference() { }  ///added for deserialise
        /// <summary>
        /// Computes the same value SetId would, without storing it: parentVersionId plus
        /// appendToId, or plus idx when appendToId is empty (parent "P" with idx 3 gives "P3").
        /// </summary>
        public string GetId(string appendToId)
        {
            string idString = parentVersionId;
            if(appendToId != "")
            {
                idString = idString + appendToId;
                return cHash.HashString(idString);
            }
            idString = idString + idx;
            return cHash.HashString(idString);
        }
        /// <summary>
        /// Returns the text after the last delimiter. An empty name is returned as is, while a null
        /// name fails in Split.
        /// </summary>
        public string GetNameWithoutPath(char delimiter='/')
        {
            if (name != "")
            {
                string[] nameparts = name.Split(delimiter);
                return nameparts[nameparts.Length - 1];
            }

            return name;
        }
        public void SetId(string appendToId)
		{
			string idString = parentVersionId;
            if (appendToId != "")
            {
                idString += appendToId;
            }
            else
            {
                idString += idx;
            }
            id = cHash.HashString(idString);
        }

        /// <summary>
        /// Sets id directly or through cHash.HashString, bypassing the parentVersionId scheme.
        /// </summary>
        public void SetId(string id, bool hash)
        {
            if (hash)
            {
                this.id = cHash.HashString(id);
            }
            else
            {
                this.id = id;
            }
        }
	}
}
