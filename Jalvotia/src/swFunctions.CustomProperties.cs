/*
 * Reads a document's custom properties for one configuration into a name-to-value dictionary and
 * writes single properties back. Both readers skip the name JalvotiaVersionId and register each
 * other name with the root part or assembly, along with the runtime type name of its value. The
 * first reader fetches values one name at a time, while the second fetches everything in one bulk
 * call.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;
using Jalvotia.CommonClasses;

namespace Jalvotia
{
	internal partial class swFunctions
	{
		// Written 5 June 2023
		// Not used, as there is no web version of GetCustomInfoValue for this function
		public static Dictionary<string, object> GetCustomPropertiesOld(ModelDoc2 modDoc, string configName, cRootPartOrAssembly rootAssembly)
		{
			Dictionary<string, object> _props = new Dictionary<string, object>();

			dynamic propNames = modDoc.GetCustomInfoNames2(configName);
			// Any result other than an array makes the method return null instead of an empty
			// dictionary, so callers must check for null.
			if (propNames is Array)
			{
				for (int idx = 0; idx < propNames.Length; idx++)
				{
					string prop = propNames[idx];
					if ((string)propNames[idx] != "JalvotiaVersionId")
					{
						// A null value is recorded with the type "None"; otherwise the type is the
						// value's runtime type name, such as "String".
						string propType = "None";
						dynamic value = modDoc.GetCustomInfoValue(configName, prop);
						if (value != null)
							propType = value.GetType().Name;

						rootAssembly.AddCustomProperty((string)propNames[idx], propType, true);

						// Dictionary.Add throws if the same name appears twice.
						_props.Add((string)propNames[idx], value);
					}
				}
				return _props;
			}

			return null;
		}

		//	25 June 2023
		public static Dictionary<string, object> GetCustomProperties(ModelDoc2 modDoc, string configName, cRootPartOrAssembly rootAssembly)
		{
			Dictionary<string, object> _props = new Dictionary<string, object>();

			object vPropNames = new object(), vPropTypes = new object(), vPropValues = new object(), vPropResolvedValues = new object(), vPropLinkToProps = new object();

			// GetAll3 fills parallel arrays by reference, and index idx refers to the same
			// property in each. Only the names and the raw values are used here, not the resolved
			// values.
			modDoc.Extension[configName].GetAll3(ref vPropNames, ref vPropTypes, ref vPropValues, ref vPropResolvedValues, ref vPropLinkToProps);
			if (vPropNames is Array)
			{
				object[] vPropNamesArr = (object[])vPropNames;
				object[] vPropValuesArr = (object[])vPropValues;

				for (int idx = 0; idx < vPropNamesArr.Length; idx++)
				{
					if ((string)vPropNamesArr[idx] != "JalvotiaVersionId")
					{
						string propType = "None";
						if (vPropValuesArr[idx] != null)
							propType = vPropValuesArr[idx].GetType().Name;

						rootAssembly.AddCustomProperty((string)vPropNamesArr[idx], propType, true);
						_props.Add((string)vPropNamesArr[idx], vPropValuesArr[idx]);
					}
				}
				return _props;
			}

			return null;
		}

		public static int SetCustomProperty(ModelDoc2 modDoc, string configName, string propertyName, string propertyValue)
		{
			int returnValue = 0;

			// The delete-and-add option replaces any existing property with the same name.
			modDoc.Extension[configName].Add3(propertyName, 30, propertyValue, (int) swCustomPropertyAddOption_e.swCustomPropertyDeleteAndAdd);

			return returnValue;
		}
	}
}
