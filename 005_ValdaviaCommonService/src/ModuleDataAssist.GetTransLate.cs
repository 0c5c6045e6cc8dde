using System;
using System.Collections.Generic;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    internal partial class ModuleDataAssist
    {
        /// <summary>
        /// 获取翻译：fills the record for the source text: the terms found in it, the corpus matches
        /// of the document's libraries (best first; the best one gives the translation, its rate and
        /// its library and entry), and, with no match, the machine translation.
        /// </summary>
        public void GetTransLate<T>(String srcText, ref T aTRecord, DocumentConfigBase aDocConfig, int rate) where T : TRecord
        {
            aTRecord.SourceText = srcText;
            List<int> libIDs = new List<int>();
            if (aDocConfig.CloudCorpusCheckedChoose != null) aDocConfig.CloudCorpusCheckedChoose.ForEach(c => libIDs.Add(c.LibraryId));
            if (aDocConfig.CloudTermCheckedChoose != null) aDocConfig.CloudTermCheckedChoose.ForEach(c => libIDs.Add(c.LibraryId));
            List<MatchTerm> terms;
            List<MatchSent> sents;
            PtTermManager.GetDataForPicForm(srcText.Trim(), libIDs, aDocConfig.SrcLanID, aDocConfig.TarLanID, out terms, out sents, rate);
            aTRecord.MatchTerms = GetDistinctTermList(terms);
            foreach (MatchSent ms in sents)
            {
                ms.Target = HttpWeb.HtmlDecode(ms.Target);
                ms.UseTranslateType = TUseTranslate.Corpus;
            }
            sents.Sort(new Reverser<MatchSent>(typeof(MatchSent), "MatchRate", ReverserInfo.Direction.Descending));
            aTRecord.LocaMatchSents = sents;
            if (sents.Count > 0)
            {
                MatchSent best = sents[0];
                aTRecord.TargetText = best.Target;
                aTRecord.MatchRate = best.MatchRate;
                aTRecord.TargetLibID = best.LibID;
                aTRecord.TargetID = best.TargetID;
                aTRecord.AddUser = best.Creater;
                aTRecord.UseTranslateType = TUseTranslate.Corpus;
                return;
            }
            string machine = GetMachineTrans(srcText, aDocConfig);
            if (!string.IsNullOrEmpty(machine))
            {
                aTRecord.TargetText = machine;
                aTRecord.MatchRate = 0;
                aTRecord.UseTranslateType = TUseTranslate.Google;
            }
        }
    }
}
