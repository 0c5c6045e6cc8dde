/*
 * Extension methods that shut Word down and save a document to a path through COM interop.
 * Optional COM parameters are filled with Type.Missing so Word applies its defaults.
 */
namespace Valdavia.VstoAddin.Service
{
    using Microsoft.Office.Interop.Word;
    using System;
    using Valdavia.Framework.Log;

    public static class WordExtensions
    {
        public static void CloseWordApp(this Microsoft.Office.Interop.Word.Application application)
        {
            try
            {
                if (application != null)
                {
                    // save=false makes Quit discard unsaved changes in every open document; the
                    // cast to _Application selects the Quit method, which the Application
                    // interface also exposes as an event.
                    object save = false;
                    object originalFormat = Type.Missing;
                    object routeDocument = Type.Missing;
                    ((Microsoft.Office.Interop.Word._Application)application).Quit(ref save, ref originalFormat, ref routeDocument);
                }
            }
            catch (Exception exception)
            {
                // A null application does nothing, and errors while quitting are logged rather
                // than raised.
                LogHelper.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Returns true after SaveAs completes; any failure is rethrown to the caller, so false is
        /// never returned.
        /// </summary>
        public static bool SaveFile(this Microsoft.Office.Interop.Word.Application application, string savePath, Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                string str = savePath;
                object fileName = str;
                object fileFormat = Type.Missing;
                object lockComments = Type.Missing;
                object password = Type.Missing;
                object addToRecentFiles = Type.Missing;
                object writePassword = Type.Missing;
                object readOnlyRecommended = Type.Missing;
                object embedTrueTypeFonts = Type.Missing;
                object saveNativePictureFormat = Type.Missing;
                object saveFormsData = Type.Missing;
                object saveAsAOCELetter = Type.Missing;
                object encoding = Type.Missing;
                object insertLineBreaks = Type.Missing;
                object allowSubstitutions = Type.Missing;
                object lineEnding = Type.Missing;
                object addBiDiMarks = Type.Missing;
                // Only the file name is given, so Word picks the format and every other save
                // option itself.
                doc.SaveAs(ref fileName, ref fileFormat, ref lockComments, ref password, ref addToRecentFiles, ref writePassword, ref readOnlyRecommended, ref embedTrueTypeFonts, ref saveNativePictureFormat, ref saveFormsData, ref saveAsAOCELetter, ref encoding, ref insertLineBreaks, ref allowSubstitutions, ref lineEnding, ref addBiDiMarks);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return true;
        }
    }
}
