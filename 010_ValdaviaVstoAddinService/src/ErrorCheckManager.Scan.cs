using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;

namespace Valdavia.VstoAddin.Service
{
    public partial class ErrorCheckManager
    {
        /// <summary>
        /// 检查书签对：runs the checker over each source/translation pair under the document's
        /// bookmarks, in document order, reporting progress; stops early when cancelled.
        /// </summary>
        public static List<WordTranslateUnitEx> GetTextSurroundByBookmarkNative(Document doc, DocumentConfigBase docConfig, ErrorChecker errorChecker, BackgroundWorker worker, DoWorkEventArgs e)
        {
            List<WordTranslateUnitEx> units = new List<WordTranslateUnitEx>();
            // Source bookmarks are picked by name prefix; sorting by Start puts them in document
            // order, since Word lists bookmarks alphabetically.
            List<Bookmark> sources = doc.Bookmarks.Cast<Bookmark>().Where(b => b.Name.StartsWith(BookmarkManager.SrcBookMarkName)).OrderBy(b => b.Start).ToList();
            for (int i = 0; i < sources.Count; i++)
            {
                // Cancellation is checked before each pair, so the units already checked are still
                // returned.
                if (worker != null && worker.CancellationPending)
                {
                    if (e != null) e.Cancel = true;
                    break;
                }
                Bookmark tar = WordManager.GetAnotherBookmark(sources[i], doc);
                string srcText = StringExtend.GetClearText(sources[i].Range.Text);
                // A source with no partner bookmark is checked against an empty translation.
                string tarText = tar != null ? StringExtend.GetClearText(tar.Range.Text) : string.Empty;
                errorChecker.CheckSentError(srcText, tarText, docConfig);
                // Copied so each unit keeps its own results even if the checker's dictionary
                // changes on the next call.
                Dictionary<ErrorCheckType, string> result = new Dictionary<ErrorCheckType, string>(errorChecker.DicCheckResult);
                // The Default entry must be present or the indexer throws. Units are numbered from
                // 1.
                units.Add(new WordTranslateUnitEx(i + 1, srcText, tarText, result[ErrorCheckType.Default], sources[i].Name, result));
                // Integer percent, e.g. 3 of 4 pairs gives 75; it reaches 100 only after the last
                // pair.
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((i + 1) * 100 / sources.Count);
            }
            return units;
        }
    }
}
