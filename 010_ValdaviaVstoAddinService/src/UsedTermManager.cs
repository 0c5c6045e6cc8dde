/*
 * Keeps a per-document text file of source=target term pairs used in replacements.
 * CheckAndGetTermFile finds or creates the file whose path is tied to the document's TermFile
 * property. GetUsedTerm parses that file, and the CollectTerms overloads merge new pairs into the
 * parsed list. WriteCacheTermsToFile then rewrites the file sorted by source. After a successful
 * call, both overloads also hand the path and the merged list to the DocumentConfigBase, so it
 * holds the same list as the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// 在文档中已使用的替换术语管理
    /// </summary>
    public class UsedTermManager
    {
        #region CollectTerms
        /// <summary>
        /// 收集在doc文档中执行过替换的术语
        /// </summary>
        public static void CollectTerms(Document doc, TRecord CurrentRecord, DocumentConfigBase documentConfig)
        {
            // Any failure is logged and swallowed, so documentConfig is updated only if every step
            // before the assignments succeeds.
            try
            {
                var matchTerms = CurrentRecord.MatchTerms;
                string termFile = CheckAndGetTermFile(doc);
                var hasUsedTerm = GetUsedTerm(termFile);
                List<MatchTerm> cacheTerms = new List<MatchTerm>();
                // The merged list starts as a copy of the stored pairs, so existing terms keep
                // their order and new ones are appended.
                cacheTerms.AddRange(hasUsedTerm);

                #region 同步术语到本地缓存
                // GetUsedTerm returns an empty list rather than null, so the else branch runs when
                // the file had no lines or could not be read.
                if (hasUsedTerm != null && hasUsedTerm.Count > 0)
                {
                    // A pair is added only if no stored term has the same Source and Target.
                    // Repeats within matchTerms are not checked against each other, so two
                    // identical new pairs both end up in the list.
                    matchTerms.ForEach(ct =>
                    {                        
                        var uT = hasUsedTerm.Exists(lt => ct.Source == lt.Source && ct.Target == lt.Target);
                        if (!uT)
                        {
                            cacheTerms.Add(ct);
                        }
                    });
                }
                else
                {
                    cacheTerms.AddRange(matchTerms);
                }
                #endregion

                documentConfig.BackupfileTermPath = termFile;
                documentConfig.UsedTerms = cacheTerms;
                WriteCacheTermsToFile(cacheTerms, termFile);
            }
            catch (Exception ex)
            {
                LogHelper.TestMsg(ex);
            }

        }

        /// <summary>
        /// 收集在doc文档中执行过替换的术语
        /// </summary>
        public static void CollectTerms(Document doc, string srcText, string tarText, DocumentConfigBase documentConfig)
        {
            // Unlike the other overload, this one has no try/catch, so exceptions from the file
            // helpers reach the caller.
            string termFile = CheckAndGetTermFile(doc);
            var hasUsedTerm = GetUsedTerm(termFile);
            List<MatchTerm> cacheTerms = new List<MatchTerm>();
            cacheTerms.AddRange(hasUsedTerm);

            #region 同步术语到本地缓存
            if (hasUsedTerm != null && hasUsedTerm.Count > 0)
            {
                // The pair is appended only when no stored term matches both Source and Target
                // with case-sensitive string equality.
                var uT = hasUsedTerm.Exists(lt => srcText == lt.Source && tarText == lt.Target);
                if (!uT)
                {
                    MatchTerm matchTerm = new MatchTerm();
                    matchTerm.Source = srcText;
                    matchTerm.Target = tarText;
                    cacheTerms.Add(matchTerm);                     
                }
            }
            else
            {
                MatchTerm matchTerm = new MatchTerm();
                matchTerm.Source = srcText;
                matchTerm.Target = tarText;
                cacheTerms.Add(matchTerm); 
            }
            
            #endregion

            documentConfig.BackupfileTermPath = termFile;
            documentConfig.UsedTerms = cacheTerms;
            WriteCacheTermsToFile(cacheTerms, termFile);
        }
        #endregion

        #region CheckAndGetTermFile
        public static string CheckAndGetTermFile(Document doc)
        {
            // Stays empty if an exception occurs before a path is chosen, and that empty string is
            // then returned.
            string termFile = string.Empty;
            string termDir = string.Concat(ConfigEnvironment.WorkPath, @"WorkTemp\backupfile\");
            try
            {
                Microsoft.Office.Core.DocumentProperty documentProperty;
                var existProperty = DocConfigHelper.ExistDocumentProperty(doc, "TermFile", out documentProperty);
                // A missing TermFile property means no path is assigned yet, so a new GUID-named
                // .txt path under termDir is made and passed to WriteTermPathToDoc.
                if (!existProperty)
                {
                    if (!Directory.Exists(termDir))
                    {
                        Directory.CreateDirectory(termDir);
                    }
                    termFile = termDir + Guid.NewGuid().ToString() + ".txt";
                    DocConfigHelper.WriteTermPathToDoc(termFile, doc);
                }
                else
                {
                    termFile = DocConfigHelper.ReadTermPathFromDoc(doc);
                    // A stored path that does not resolve inside termDir is discarded and replaced
                    // by a new GUID-named file in that directory.
                    if (!IsPathUnderDirectory(termFile, termDir))
                    {
                        if (!Directory.Exists(termDir))
                        {
                            Directory.CreateDirectory(termDir);
                        }
                        termFile = termDir + Guid.NewGuid().ToString() + ".txt";
                        DocConfigHelper.WriteTermPathToDoc(termFile, doc);
                    }

                }

                // Creates an empty file when needed, because WriteCacheTermsToFile writes only to
                // a file that already exists.
                if (!File.Exists(termFile))
                {
                    if (!Directory.Exists(termDir))
                    {
                        Directory.CreateDirectory(termDir);
                    }
                    using (var file = File.Create(termFile))
                    {
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                LogHelper.TestMsg(string.Format("文件路径 {0} 不存在！", termDir));
            }
            catch (IOException)
            {
            }
            catch (Exception ex)
            {
                LogHelper.TestMsg(ex);
            }
            return termFile;
        }

        private static bool IsPathUnderDirectory(string path, string dir)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                string fullDir = Path.GetFullPath(dir);
                // The trailing separator stops a sibling such as ...\backupfile2\a.txt from
                // matching ...\backupfile\ as a plain prefix.
                if (!fullDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    fullDir += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A path that GetFullPath rejects counts as outside, which makes the caller assign
                // a fresh file.
                return false;
            }
        }
        #endregion

        #region GetUsedTerm

        public static List<MatchTerm> GetUsedTerm(string termFile)
        {
            // This list is returned unchanged on a missing file or on error, so callers always get
            // a non-null list.
            List<MatchTerm> mterms = new List<MatchTerm>();
            try
            {
                if (!string.IsNullOrEmpty(termFile) && File.Exists(termFile))
                {
                    // The file is read as UTF-16 (Encoding.Unicode), the same encoding
                    // WriteCacheTermsToFile uses.
                    string[] records = File.ReadAllLines(termFile, System.Text.Encoding.Unicode);
                    mterms = records.ToList().ConvertAll(s =>
                    {
                        MatchTerm mt = new MatchTerm();
                        // Each line is split on '=' with empty parts removed, and only exactly two
                        // parts fill the term. For example, 'a=b' gives Source a and Target b. A
                        // line like '=b' or 'a=b=c' still yields an entry, but with Source and
                        // Target left at their defaults.
                        var sArr = s.Split(new string[1] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                        if (sArr != null && sArr.Length == 2)
                        {
                            mt.Source = sArr[0];
                            mt.Target = sArr[1];
                        }
                        return mt;
                    });
                }
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog(ex);
            }
            return mterms;
        }
        #endregion

        #region writeCacheTermsToFile
        public static void WriteCacheTermsToFile(List<MatchTerm> cacheTerms, string termFile)
        {
            // Nothing is written if the file is missing; CheckAndGetTermFile is what creates it.
            if (File.Exists(termFile))
            {
                List<string> records = new List<string>();
                if (cacheTerms != null && cacheTerms.Count > 0)
                {
                    // Lines are written in Source order as Source=Target, the form GetUsedTerm
                    // parses. A null or empty list truncates the file to nothing.
                    records = cacheTerms.OrderBy(m => m.Source).ToList().ConvertAll(mt => string.Format("{0}={1}", mt.Source, mt.Target));
                }
                File.WriteAllLines(termFile, records.ToArray(), System.Text.Encoding.Unicode);
            }
        }
        #endregion
    }
}
