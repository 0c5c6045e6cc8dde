namespace Valdavia.VstoAddin.Service
{
    using System.Linq;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using Valdavia.Common.Data;
    using Valdavia.Common.Service;

    /// <summary>
    /// Excel-specific wrappers that hand a workbook's custom properties to the shared helper, plus
    /// the write of the corpus library IDs.
    /// </summary>
    public class DocConfigHelper : DocConfigCommonHelper
    {
        public static bool HasSavedProperty(Workbook aDoc)
        {
            return HasSavedProperty(aDoc.CustomDocumentProperties);
        }

        public static bool ReadOptionFromDoc(Workbook aDoc, ref Valdavia.VstoAddin.Data.DocumentConfig aDocConfig)
        {
            DocumentConfigBase aDocConfig2 = aDocConfig;
            return ReadOptionFromDoc(aDoc.CustomDocumentProperties, ref aDocConfig2);
        }

        public static void WriteOptionToDoc(Workbook aDoc, Valdavia.VstoAddin.Data.DocumentConfig aDocConfig)
        {
            WriteOptionToDoc(aDoc.CustomDocumentProperties, aDocConfig);
        }

        public static bool ExistDocumentProperty(Workbook aDoc, string key, out DocumentProperty rProp)
        {
            return ExistDocumentProperty(aDoc.CustomDocumentProperties as DocumentProperties, key, out rProp);
        }

        public static void WriteCloudCorpusIDToDoc(string cloudGuid, Workbook aDoc)
        {
            WriteProperty(aDoc, WordOptionNames.CloudCorpusLib, cloudGuid);
        }

        public static void WritePrimaryCorpusLibIDToDoc(string priCorpusId, Workbook aDoc)
        {
            WriteProperty(aDoc, WordOptionNames.PrimaryCorpusLibID, priCorpusId);
        }

        /// <summary>Updates the property or adds it as a string property; a failure is ignored, as the Word twin does.</summary>
        private static void WriteProperty(Workbook aDoc, string name, string value)
        {
            try
            {
                DocumentProperties props = (DocumentProperties)aDoc.CustomDocumentProperties;
                SetValue(props.OfType<DocumentProperty>().ToDictionary(r => r.Name), props, name, value);
            }
            catch
            {
            }
        }
    }
}
