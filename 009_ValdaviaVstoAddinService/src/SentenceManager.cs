/*
 * Splits a translation record's source text into numbered clauses and merges them back, with
 * ModuleDataManager doing the sentence splitting. SplitSentence(record) changes the record in
 * place and hands back the same object through its out parameter, returning its JSON from
 * ExcelManager.GetJson. CombineSentence collapses several clauses into one, joining parts with a
 * space only for English-like languages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.VstoAddin.Service
{
    public class SentenceManager
    {
        public static List<string> SplitSentence(string srcTxt)
        {
            return ModuleDataManager.Instance.SplitSentence(srcTxt);
        }

        /// <summary>
        /// Builds clauses only when the record has none, or has one whose source splits into more
        /// than one part; a record with several clauses keeps them. New clauses are numbered from 1
        /// with empty targets. The clause whose number equals IsTranslating then supplies the
        /// record's SourceText and TargetText. Example: three parts with IsTranslating 2 leave part
        /// two as SourceText and an empty TargetText.
        /// </summary>
        public static string SplitSentence(TransRecordExt tRecord, out TransRecordExt rRecord)
        {
            string sJson = string.Empty;
            if (tRecord.Clauses == null || tRecord.Clauses.Count == 0)
            {
                List<string> l = SplitSentence(tRecord.SourceText);
                List<Clause> lClauses = new List<Clause>();
                if (l.Count > 0)
                {
                    for (int i = 0; i < l.Count; i++)
                    {
                        int aClauseNo = i + 1;
                        lClauses.Add(new Clause(l[i], "", aClauseNo));
                    }
                }
                tRecord.Clauses = lClauses;
                Clause aClause = lClauses.Find(delegate(Clause c) { return c.ClauseNo == tRecord.IsTranslating; });
                if (aClause != null) { tRecord.SourceText = aClause.ClauseSource; tRecord.TargetText = aClause.ClauseTarget; }
            }
            else if (tRecord.Clauses.Count == 1)
            {
                string ss = tRecord.SourceText;
                List<string> l = SplitSentence(ss);
                if (l != null && l.Count > 1)//Only split when result greater than 1
                {
                    string targetsText = tRecord.TargetText;
                    List<string> lTargets = SplitSentence(targetsText);

                    List<Clause> lClauses = new List<Clause>();
                    for (int i = 0; i < l.Count; i++)
                    {
                        int aClauseNo = i + 1;
                        lClauses.Add(new Clause(l[i], "", aClauseNo));
                    }
                    // Targets are assigned by position only when both splits have the same length;
                    // otherwise every clause keeps an empty target.
                    if (lTargets != null && lTargets.Count > 0 && l.Count == lTargets.Count)
                    {
                        for (int r = 0; r < lTargets.Count; r++)
                        {
                            lClauses[r].ClauseTarget = lTargets[r];
                        }
                    }
                    tRecord.Clauses = lClauses;
                    Clause aClause = lClauses.Find(delegate(Clause c) { return c.ClauseNo == tRecord.IsTranslating; });
                    if (aClause != null) { tRecord.SourceText = aClause.ClauseSource; tRecord.TargetText = aClause.ClauseTarget; }
                }
            }

            // Only '\n' is removed from each end; spaces and '\r' stay.
            if (tRecord.SourceText.EndsWith("\n") || tRecord.SourceText.StartsWith("\n"))
            {
                tRecord.SourceText = tRecord.SourceText.Trim(new char[] { '\n' });
            }

            bool isExistsLineBreak = tRecord.Clauses.Exists(delegate(Clause c) { return c.ClauseSource.EndsWith("\n") || c.ClauseSource.StartsWith("\n"); });
            if (isExistsLineBreak)//Remove the '\n' 
            {
                tRecord.Clauses = tRecord.Clauses.ConvertAll<Clause>(
                    delegate(Clause cl)
                    {
                        // clClean is the same Clause object as cl, so the trim changes the clauses
                        // already in the list, not copies.
                        Clause clClean = cl;
                        cl.ClauseSource = cl.ClauseSource.Trim(new char[] { '\n' });
                        return clClean;
                    });
            }
            sJson = ExcelManager.GetJson(tRecord);
            rRecord = tRecord;
            return sJson;
        }

        /// <summary>
        /// Returns the same record object. With no clauses, a non-blank source becomes a single
        /// clause numbered 1 with an empty target, while a blank source leaves Clauses as it was.
        /// One clause leaves the record unchanged. With several clauses, sources and targets are
        /// joined separately into one clause, and IsTranslating resets to 1 and Time to now.
        /// </summary>
        public static TransRecordExt CombineSentence(TransRecordExt tRecord)
        {
            TransRecordExt rRecord = tRecord;
            if (tRecord.Clauses == null || tRecord.Clauses.Count == 0)
            {
                if (!IsNullOrWhiteSpace(tRecord.SourceText))
                {
                    rRecord.Clauses = new List<Clause>() {
                        new Clause(tRecord.SourceText,string.Empty,1)
                    };
                }
            }
            else if (tRecord.Clauses.Count > 1)
            {
                string sources = string.Empty;
                string targets = string.Empty;
                DocumentConfigBase docConfig = ConfigFactory.DocumentConfig;
                bool isSimilarEngSourceLan = docConfig.SrcLanID.IsSimilarEnglishLanguage();
                bool isSimilarEngTargetLan = docConfig.TarLanID.IsSimilarEnglishLanguage();

                // Blank parts become empty strings but stay in the join, so English-like parts
                // "A", " ", "C" give "A  C" with two spaces.
                List<string> lSources = tRecord.Clauses.ConvertAll<string>(delegate(Clause c) { return (IsNullOrWhiteSpace(c.ClauseSource)) ? "" : c.ClauseSource; });
                if (lSources != null && lSources.Count > 0)
                {
                    if (isSimilarEngSourceLan)//English use space instead of null
                    {
                        sources = string.Join(" ", lSources.ToArray());
                    }
                    else
                    {
                        sources = string.Join("", lSources.ToArray());
                    }
                }

                List<string> lTargets = tRecord.Clauses.ConvertAll<string>(delegate(Clause c) { return (IsNullOrWhiteSpace(c.ClauseTarget)) ? "" : c.ClauseTarget; });
                if (lTargets != null && lTargets.Count > 0)
                {
                    if (isSimilarEngTargetLan) //English use space instead of null
                    {
                        targets = string.Join(" ", lTargets.ToArray());
                    }
                    else
                    {
                        targets = string.Join("", lTargets.ToArray());
                    }
                }

                rRecord.Clauses = new List<Clause>() { new Clause(sources, targets, 1) };

                rRecord.SourceText = sources;
                rRecord.TargetText = targets;
                rRecord.IsTranslating = 1;//The first clause id
                rRecord.Time = DateTime.Now;
            }
            return rRecord;
        }

        /// <summary>
        /// The same blank test as in ExportManager: null, or nothing left after trimming.
        /// </summary>
        private static bool IsNullOrWhiteSpace(string str)
        {
            if (str == null) { return true; }
            str = str.Trim();
            if (str == string.Empty) { return true; }
            return false;
        }

    }
}
