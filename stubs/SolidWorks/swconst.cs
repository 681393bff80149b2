// Stand-in for the SolidWorks host: the constants the add-in names, numbered here.
namespace SolidWorks.Interop.swconst
{
    public enum swDocumentTypes_e { swDocPART = 1, swDocASSEMBLY = 2 }
    public enum swBodyType_e { swAllBodies = -1, swSolidBody = 0, swSheetBody = 1 }
    public enum swComponentSuppressionState_e { swComponentSuppressed = 0, swComponentLightweight = 1, swComponentFullyResolved = 2, swComponentFullyLightweight = 4 }
    public enum swCustomPropertyAddOption_e { swCustomPropertyDeleteAndAdd = 2 }
    public enum swMessageBoxBtn_e { swMbYesNo = 4 }
    public enum swMessageBoxIcon_e { swMbQuestion = 3 }
    public enum swMessageBoxResult_e { swMbHitOk = 2, swMbHitYes = 6, swMbHitNo = 7 }
    public enum swOpenDocOptions_e { swOpenDocOptions_Silent = 1 }
    public enum swSummInfoField_e { swSumInfoCreateDate = 6, swSumInfoCreateDate2 = 9 }
    public enum swTessMatchType_e { swTessMatchNone = 0 }
}
