/*
 * Reads and writes settings stored in a Word document's custom document properties. The first
 * methods pass the document's CustomDocumentProperties to the same-named DocConfigCommonHelper
 * methods. The remaining methods each store or read one string under a fixed property name,
 * TermFile, CloudTermLib, CorpusFile, CloudCorpusLib or PrimaryCorpusLibID, updating the property
 * when ExistDocumentProperty finds it and adding it otherwise. Writers swallow every exception and
 * readers fall back to an empty string, so a failed or absent value looks the same as an empty
 * one.
 */
namespace Valdavia.VstoAddin.Service
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Word;
    using System;
    using Valdavia.Common.Data;
    using Valdavia.Common.Service;
    using Valdavia.VstoAddin.Data;

    public class DocConfigHelper : DocConfigCommonHelper
    {
        public static bool HasSavedProperty(Microsoft.Office.Interop.Word.Document aDoc)
        {
            return HasSavedProperty(aDoc.CustomDocumentProperties);
        }

        public static bool ReadOptionFromDoc(Microsoft.Office.Interop.Word.Document aDoc, ref Valdavia.VstoAddin.Data.DocumentConfig aDocConfig)
        {
            // The DocumentConfig reference is handed on through a local of the base type
            // DocumentConfigBase, which the base method's ref parameter needs.
            DocumentConfigBase aDocConfig2 = aDocConfig;
            return ReadOptionFromDoc(aDoc.CustomDocumentProperties, ref aDocConfig2);
        }

        public static void WriteOptionToDoc(Microsoft.Office.Interop.Word.Document aDoc, Valdavia.VstoAddin.Data.DocumentConfig aDocConfig)
        {
            WriteOptionToDoc(aDoc.CustomDocumentProperties, aDocConfig);
        }

        public static void WriteLastPositionToDoc(Microsoft.Office.Interop.Word.Document aDoc, Valdavia.VstoAddin.Data.DocumentConfig aDocConfig)
        {
            WriteLastPositionToDoc(aDoc.CustomDocumentProperties, aDocConfig);
        }

        public static bool ExistDocumentProperty(Microsoft.Office.Interop.Word.Document aDoc, string key, out DocumentProperty rProp)
        {
            // Uses as rather than a cast, so a value of another type reaches the base method as
            // null instead of throwing here.
            DocumentProperties aProps = aDoc.CustomDocumentProperties as DocumentProperties;
            return ExistDocumentProperty(aProps, key, out rProp);
        }

        public static void WriteTermPathToDoc(string termFile, Microsoft.Office.Interop.Word.Document aDoc)
        {
            // Any exception, including a failed cast of CustomDocumentProperties, is caught and
            // ignored, so a failed write leaves no trace.
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                // An existing TermFile property is overwritten in place; only when none is found
                // is a new one added.
                if (ExistDocumentProperty(customDocumentProperties, "TermFile", out rProp) && (rProp != null))
                {
                    rProp.Value = termFile;
                }
                else
                {
                    object missing = Type.Missing;
                    // Arguments are the name, not linked to content, string type, the value, and
                    // Type.Missing for the link source.
                    customDocumentProperties.Add("TermFile", false, MsoDocProperties.msoPropertyTypeString, termFile, missing);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns string.Empty when TermFile is absent or any step throws; otherwise the stored
        /// value converted with ToString.
        /// </summary>
        public static string ReadTermPathFromDoc(Microsoft.Office.Interop.Word.Document aDoc)
        {
            string str = string.Empty;
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "TermFile", out rProp) && (rProp != null))
                {
                    str = rProp.Value.ToString();
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Same update-or-add pattern as WriteTermPathToDoc, under the CloudTermLib property.
        /// </summary>
        public static void WriteCloudTermIDToDoc(string cloudGuid, Microsoft.Office.Interop.Word.Document aDoc)
        {
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "CloudTermLib", out rProp) && (rProp != null))
                {
                    rProp.Value = cloudGuid;
                }
                else
                {
                    object missing = Type.Missing;
                    customDocumentProperties.Add("CloudTermLib", false, MsoDocProperties.msoPropertyTypeString, cloudGuid, missing);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same lookup as ReadTermPathFromDoc for CloudTermLib, with string.Empty on absence or
        /// failure.
        /// </summary>
        public static string ReadCloudTermIDFromDoc(Microsoft.Office.Interop.Word.Document aDoc)
        {
            string str = string.Empty;
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "CloudTermLib", out rProp) && (rProp != null))
                {
                    str = rProp.Value.ToString();
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Same update-or-add pattern as WriteTermPathToDoc, under the CorpusFile property.
        /// </summary>
        public static void WriteCorpusPathToDoc(string corpusFile, Microsoft.Office.Interop.Word.Document aDoc)
        {
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "CorpusFile", out rProp) && (rProp != null))
                {
                    rProp.Value = corpusFile;
                }
                else
                {
                    object missing = Type.Missing;
                    customDocumentProperties.Add("CorpusFile", false, MsoDocProperties.msoPropertyTypeString, corpusFile, missing);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads CorpusFile like ReadTermPathFromDoc, returning string.Empty when absent or on
        /// failure.
        /// </summary>
        public static string ReadCorpusPathFromDoc(Microsoft.Office.Interop.Word.Document aDoc)
        {
            string str = string.Empty;
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "CorpusFile", out rProp) && (rProp != null))
                {
                    str = rProp.Value.ToString();
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Same update-or-add pattern as WriteTermPathToDoc, under the CloudCorpusLib property.
        /// </summary>
        public static void WriteCloudCorpusIDToDoc(string cloudGuid, Microsoft.Office.Interop.Word.Document aDoc)
        {
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "CloudCorpusLib", out rProp) && (rProp != null))
                {
                    rProp.Value = cloudGuid;
                }
                else
                {
                    object missing = Type.Missing;
                    customDocumentProperties.Add("CloudCorpusLib", false, MsoDocProperties.msoPropertyTypeString, cloudGuid, missing);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads CloudCorpusLib like ReadTermPathFromDoc, returning string.Empty when absent or on
        /// failure.
        /// </summary>
        public static string ReadCloudCorpusIDFromDoc(Microsoft.Office.Interop.Word.Document aDoc)
        {
            string str = string.Empty;
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "CloudCorpusLib", out rProp) && (rProp != null))
                {
                    str = rProp.Value.ToString();
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Same update-or-add pattern as WriteTermPathToDoc, under the PrimaryCorpusLibID property.
        /// </summary>
        public static void WritePrimaryCorpusLibIDToDoc(string priCorpusId, Microsoft.Office.Interop.Word.Document aDoc)
        {
            try
            {
                DocumentProperties customDocumentProperties = (DocumentProperties) aDoc.CustomDocumentProperties;
                DocumentProperty rProp = null;
                if (ExistDocumentProperty(customDocumentProperties, "PrimaryCorpusLibID", out rProp) && (rProp != null))
                {
                    rProp.Value = priCorpusId;
                }
                else
                {
                    object missing = Type.Missing;
                    customDocumentProperties.Add("PrimaryCorpusLibID", false, MsoDocProperties.msoPropertyTypeString, priCorpusId, missing);
                }
            }
            catch
            {
            }
        }
    }
}
