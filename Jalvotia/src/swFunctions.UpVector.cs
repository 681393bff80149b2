/*
 * Two static SolidWorks helpers: one returns the active view camera's up vector as a math point,
 * the other builds a cMaterial from a body's material values, and both return null when those
 * values are absent.
 */
using SolidWorks.Interop.sldworks;
using Jalvotia.CommonClasses;

namespace Jalvotia
{
    partial class swFunctions
    {

        public static SolidWorks.Interop.sldworks.IMathPoint GetUpVector(SolidWorks.Interop.sldworks.ModelDoc2 doc)
        {
            if (doc == null) return null;

            SolidWorks.Interop.sldworks.ModelView view = doc.ActiveView;
            // A document with no active view, or a view without a camera, yields null rather than
            // an exception.
            if (view == null || view.Camera == null)
                return null;

            // ConvertToPoint turns the camera's up vector into an IMathPoint to match the declared
            // return type.
            return view.Camera.GetUpVector().ConvertToPoint();
        }

        /// <summary>
        /// Returns the body's SolidWorks material values as a cMaterial.
        /// </summary>
        /// <param name="swBody">Solidworks.Interop.sldworks.Body2 </param>
        /// <param name="configName">Not used.</param>
        public static cMaterial GetMaterialFromBody(SolidWorks.Interop.sldworks.Body2 swBody, string configName)
        {
            // The values are read as dynamic and handed unchanged to
            // cMaterial.FromSolidWorksProperties; if they are null, the result stays null.
            dynamic materialPropertyValues = swBody.MaterialPropertyValues2;
            cMaterial material = null;
            if (materialPropertyValues != null)
                material = cMaterial.FromSolidWorksProperties(materialPropertyValues);
            return material;
        }
    }
}
