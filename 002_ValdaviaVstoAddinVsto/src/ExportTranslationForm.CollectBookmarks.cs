using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    public partial class ExportTranslationForm
    {
        private readonly object collectLock = new object();

        /// <summary>
        /// The working copy's bookmarks [startIndex, startIndex + preMissionCount), each handed to
        /// collect: source pairs, translations, or (any other bookmark) to be deleted. Ends the
        /// worker by lowering thCount.
        /// </summary>
        private void CollectBookmarks(object startIndex, System.Action<Bookmark, bool> collect)
        {
            List<Bookmark> bookmarks = wordExportForm.wordDocument.Bookmarks.Cast<Bookmark>().OrderBy(b => b.Start).ToList();
            int num = (int)startIndex;
            for (int i = 0; i < preMissionCount && !needStop && num < bookmarks.Count; i++, num++)
            {
                Bookmark bookmark = bookmarks[num];
                lock (collectLock)
                {
                    if (bookmark.Name.StartsWith("myBookMark_Src")) collect(bookmark, true);
                    else if (bookmark.Name.StartsWith("myBookMark_Tar")) collect(bookmark, false);
                    else markDeleteList.Add(bookmark);
                    ProgressBarValue++;
                }
            }
            System.Threading.Interlocked.Decrement(ref thCount);
        }

        private static BookmarkInfo Info(Bookmark bookmark)
        {
            return new BookmarkInfo { BookmarkName = bookmark.Name, bkStartIndex = bookmark.Start, Text = bookmark.Range.Text ?? string.Empty };
        }

        /// <summary>
        /// Worker for paragraph pairs: the source bookmarks, and the translations with the
        /// paragraph (its start) they stand in, so a paragraph's translations go out together.
        /// </summary>
        private void GetAllBookmarksForPara(object startIndex)
        {
            CollectBookmarks(startIndex, (bookmark, isSource) =>
            {
                if (isSource)
                {
                    srcBookMarkList.Add(bookmark);
                    return;
                }
                tarBookMarkList.Add(bookmark);
                BookmarkInfo info = Info(bookmark);
                info.ParaID = bookmark.Range.Paragraphs.First.Range.Start.ToString("D10");
                tarBookInfoList.Add(info);
            });
        }

        /// <summary>Worker for sentence pairs: the text of each source and translation, whose bookmarks then go.</summary>
        private void GetAllBookmarksForSent(object startIndex)
        {
            CollectBookmarks(startIndex, (bookmark, isSource) =>
            {
                (isSource ? srcBookInfoList : tarBookInfoList).Add(Info(bookmark));
                allBks.Add(bookmark);
            });
        }

        /// <summary>Worker for translation only: the source and translation bookmarks.</summary>
        private void GetAllBookmarksForTar(object startIndex)
        {
            CollectBookmarks(startIndex, (bookmark, isSource) => (isSource ? srcBookMarkList : tarBookMarkList).Add(bookmark));
        }

        /// <summary>
        /// Closed: the export stops, the hidden copy is closed unsaved, its Word quit and the working
        /// file removed.
        /// </summary>
        private void ExportTranslation_Closed(object sender, FormClosedEventArgs e)
        {
            needStop = true;
            if (wordExportForm == null) return;
            wordExportForm.isClose = true;
            if (copyApplication != null)
            {
                CloseWordApp(copyApplication);
                copyApplication = null;
            }
            try
            {
                if (!string.IsNullOrEmpty(wordExportForm.workFilePath) && File.Exists(wordExportForm.workFilePath))
                {
                    File.SetAttributes(wordExportForm.workFilePath, FileAttributes.Normal);
                    File.Delete(wordExportForm.workFilePath);
                }
            }
            catch (IOException ex)
            {
                LogHelper.ErrorLog("删除导出工作稿出错", ex);
            }
        }
    }
}
