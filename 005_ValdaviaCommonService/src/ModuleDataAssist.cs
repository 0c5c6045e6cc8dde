/*
 * Does the lookups behind ModuleDataManager: it sets up sentence splitting for a project, gathers
 * sentence and term matches from the selected libraries through PtTermManager, calls the
 * configured online dictionary or example-sentence source, and splits text. Settings are read from
 * ConfigFactory on each call, so a change in the system configuration applies to the next lookup.
 * Term results are reduced to one entry per source/target pair, ordered by where they come from.
 * Sentence matches are sorted by match rate, highest first.
 */
using System;
using System.Collections.Generic;
using Valdavia.Common.Data;
using Word = Microsoft.Office.Interop.Word;
using Valdavia.Framework.Log;
using System.Windows.Forms;
using Valdavia.Framework.Module;
using System.Linq;
using Valdavia.Framework.Business;
using Valdavia.Framework.Utility;
using Newtonsoft.Json;

namespace Valdavia.Common.Service
{
    internal partial class ModuleDataAssist
    {
        private NetSentenceCache NetSentenceCacheDict = new NetSentenceCache();
        private NetWordMeaningCache NetWordMeaningCacheDict = new NetWordMeaningCache();

        public ModuleDataAssist()
        {
        }

         #region 系统参数

        /// <summary>
        /// Returns ConfigFactory.SysConfig on each access, so GetNetWord and GetNetSentence see the
        /// current engine choice rather than a value held by this class.
        /// </summary>
        public SystemConfigData SystemConfig
        {
            get
            {
                return ConfigFactory.SysConfig;
            }
        }

         #endregion
        #region 设置项目文档信息

        public void SetPrjInfo(DocumentConfigBase aDocConfig)
        {
            try
            {
                LogHelper.DebugLog("ModuleDataAssist SetPrjInfo Start");
                String workPath = ConfigEnvironment.WorkPath;
                // Projects that are not team work share one fixed XMID, so every single-user
                // document maps to the same project id.
                if (!aDocConfig.IsTeamWork)
                {
                    aDocConfig.XMID = "TCAT_Single_Project"; // Single
                }
                // Splitting rules are loaded for the document's source language; any exception
                // here is logged and swallowed, and the End log line is written either way.
                SplitManager.LoadConfig(workPath, aDocConfig.SrcLanID); 
            }
            catch (Exception aErr)
            {
                LogHelper.DebugLog("ModuleDataAssist SetPrjInfo Error:",aErr);
            }
            LogHelper.DebugLog("ModuleDataAssist SetPrjInfo End");
        }

        #endregion
        #region 获取本地句库参考

        /// <summary>
        /// 获取本地参考例句
        /// </summary>
        /// <param name="sWord"></param>
        /// <returns></returns>
        public String GetLocalCorpusExamples(String sWord)
        {
            String strReply = string.Empty;
            return strReply;
        }

        #endregion
        #region 获取匹配消息（句匹、废弃）

        /// <summary>
        /// 获取匹配消息
        /// </summary>
        public T GetTransLate<T>(String srcText, DocumentConfigBase aDocConfig, int rate) where T: TRecord, new()
        {
            // Creates a fresh T, which the new() constraint allows, and fills it through the ref
            // overload of GetTransLate.
            T aTRecord = new T();
            GetTransLate<T>(srcText, ref aTRecord, aDocConfig, rate);
            return aTRecord;
        }

        #endregion
 
        #region 获取机器翻译信息

        public String GetMachineTrans(String Srctext, DocumentConfigBase aDocConfig)
        {
            // Goes through the singleton's TranslateSentence, so results are read from and stored
            // in MTTranslateCache.
            return ModuleDataManager.Instance.TranslateSentence(aDocConfig.SrcLanID, aDocConfig.TarLanID, Srctext);
        }

        #endregion

        #region 获取本地匹配信息
       
        public List<MatchSent> GetLocalMatchSentTrans(String SrcText, DocumentConfigBase aDocConfig, int rate)
        {
            List<MatchSent> mList = new List<MatchSent>();
            List<int> CorpusList = new List<int>();
            // Library ids come from the global ConfigFactory.DocumentConfig, with corpus and term
            // selections merged into one list, while the languages come from aDocConfig; with no
            // selection the empty list is still passed on.
            if (ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose != null && ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose.Count > 0)
            {
                foreach (var cl in ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose)
                {
                    CorpusList.Add(cl.LibraryId);
                }
            }
            if (ConfigFactory.DocumentConfig.CloudTermCheckedChoose != null && ConfigFactory.DocumentConfig.CloudTermCheckedChoose.Count > 0)
            {
                foreach (var cl in ConfigFactory.DocumentConfig.CloudTermCheckedChoose)
                {
                    CorpusList.Add(cl.LibraryId);
                }
            }
            {
                List<MatchTerm> mtList = new List<MatchTerm>();
                {
                    List<MatchSent> end = new List<MatchSent>();
                    // The term output of this call is discarded; only the sentence matches are
                    // used.
                    PtTermManager.GetDataForPicForm(SrcText.ToString().Trim(), CorpusList, aDocConfig.SrcLanID, aDocConfig.TarLanID, out mtList, out end, rate);
                    if (end.Count > 0)
                    {
                        foreach (MatchSent ms in end)
                        {
                            MatchSent aMatchSent = new MatchSent();
                            aMatchSent.Source = ms.Source;
                            // Targets arrive HTML-encoded, e.g. "&amp;" becomes "&" before
                            // display.
                            aMatchSent.Target = HttpWeb.HtmlDecode(ms.Target);
                            aMatchSent.MatchRate = ms.MatchRate;
                            // Every copied match is tagged as a corpus match of type "prjnew" with
                            // an empty user name.
                            aMatchSent.UseTranslateType = TUseTranslate.Corpus;
                            aMatchSent.Tmtype = "prjnew";
                            aMatchSent.Username = string.Empty;
                            aMatchSent.LibName = ms.LibName;
                            mList.Add(aMatchSent);
                        }
                    }
                    {
                        // 排序
                        MatchSent aMatchSent = new MatchSent ();
                        {
                            // Reverser finds the MatchRate property by its string name, so
                            // renaming that property breaks the sort; e.g. rates 70, 95, 80 come
                            // out as 95, 80, 70.
                            Reverser<MatchSent> rvsr = new Reverser<MatchSent>(aMatchSent.GetType(),
                                                    "MatchRate", ReverserInfo.Direction.Descending);
                            mList.Sort(rvsr);
                            return mList;
                        }
                    }
                }
            }
        }

        public List<MatchTerm> GetAllTerm(String SrcText, DocumentConfigBase aDocConfig, int rate)
        {
            List<MatchTerm> allMatchTerm = GetLocalTerm(SrcText, aDocConfig, rate);
            List<MatchTerm> diffMatchTerms = GetDistinctTermList(allMatchTerm);
            return diffMatchTerms;
        }

        /// <summary>
        /// Keeps the first term met for each "Source|Target" key after ordering by TermFrom. For
        /// example, "a|b" from TermComeFrom.Local and "a|b" from TermComeFrom.WTM leave one entry,
        /// the one whose TermFrom sorts first. Terms that differ only in target both stay.
        /// </summary>
        public List<MatchTerm> GetDistinctTermList(List<MatchTerm> matchTermList)
        {
            Dictionary<string, MatchTerm> dict = new Dictionary<string, MatchTerm>();
            //Linq的OrderBy是稳定的，此处即保证了顺序是：先工作库—>术语云，再是库中词条的匹配度和优先级
            foreach (MatchTerm aMatchTerm in matchTermList.OrderBy(r => r.TermFrom))
            {
                string tempKey = string.Format("{0}|{1}", aMatchTerm.Source, aMatchTerm.Target);
                if (!dict.ContainsKey(tempKey))
                {
                    dict.Add(tempKey, aMatchTerm);
                }
            }
            return dict.Values.ToList();
        }

        /// <summary>
        /// Treats an empty Comefrom or the label "工作库" as TermComeFrom.Local and any other origin
        /// as TermComeFrom.WTM, the value GetDistinctTermList orders by.
        /// </summary>
        private void SetTermFrom(MatchTerm mt)
        {
            if (String.IsNullOrEmpty(mt.Comefrom))
            {
                mt.TermFrom = TermComeFrom.Local;
                return;
            }
            if (mt.Comefrom == "工作库")
            {
                mt.TermFrom = TermComeFrom.Local;
                return;
            }
            mt.TermFrom = TermComeFrom.WTM;
        }

        public List<MatchTerm> GetLocalTerm(String SrcText, DocumentConfigBase aDocConfig, int rate)
        {
            List<MatchTerm> mtList = new List<MatchTerm>();
            List<int> CorpusList = new List<int>();
            // Unlike GetLocalMatchSentTrans, this reads the selection from aDocConfig and expects
            // CloudTermCheckedChoose to be non-null; only term libraries are passed.
            foreach (var cl in aDocConfig.CloudTermCheckedChoose)
            {
                CorpusList.Add(cl.LibraryId);
            }
            {
                {
                    List<MatchSent> l = new List<MatchSent>();
                    // Sentence matches from the same call are dropped; the raw term list,
                    // duplicates included, is returned.
                    PtTermManager.GetDataForPicForm(SrcText, CorpusList, aDocConfig.SrcLanID, aDocConfig.TarLanID, out mtList, out l, rate);
                    return mtList;
                }
            }
        }

        #endregion

        #region 获取网络信息
        public NetWordMeaning GetNetWord(String srcText, DocumentConfigBase aDocConfig)
        {
            Valdavia.Common.Data.NetWordMeaning aNetWord = null;
            // The configured integer is cast to NetWordType; a value that matches no case leaves
            // the result null.
            NetWord.NetWordType aType = (NetWord.NetWordType)(this.SystemConfig.TranslationEngine.NetworkMeaning);
            switch (aType)
            {
                case NetWord.NetWordType.YouDao:
                    aNetWord = Word_Youdao.GetWord(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                case NetWord.NetWordType.iciba:
                    aNetWord = Word_ICiba.GetWord(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                case NetWord.NetWordType.igimu:
                    aNetWord = Word_Igimu.GetWord(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                default:
                    break;
            }
            return aNetWord;
        }

        public NetSentenceExample GetNetSentence(String srcText, DocumentConfigBase aDocConfig)
        {
            Valdavia.Common.Data.NetSentenceExample aNetSentenceExample = null;
            // Dispatches the same way as GetNetWord, over four example-sentence providers; an
            // unmatched engine value returns null.
            NetSentence.NetSentenceType aType = (NetSentence.NetSentenceType)(this.SystemConfig.TranslationEngine.ReferenceExample);
            switch (aType)
            {
                case NetSentence.NetSentenceType.YouDaoSent:
                    aNetSentenceExample = Sentence_Youdao.GetSentence(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                case NetSentence.NetSentenceType.icibaSent:
                    aNetSentenceExample = Sentence_ICiba.GetSentence(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                case NetSentence.NetSentenceType.igimusent:
                    aNetSentenceExample = Sentence_Igimu.GetSentence(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                case NetSentence.NetSentenceType.jukuu:
                    aNetSentenceExample = Sentence_Juku.GetSentence(aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText);
                    break;
                default:
                    break;
            }
            return aNetSentenceExample;
        }
        #endregion

        #region 分句

        public String[] SplitSentence(String src)
        {
            // Returns the splitter's output as is; ModuleDataManager.SplitSentence trims it and
            // drops blank entries.
            String[] vt = SplitManager.SplitSentenceList(src).ToArray();
            return vt;
        }

        #endregion

    }
}
