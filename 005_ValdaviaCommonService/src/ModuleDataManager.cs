/*
 * Serves through the static Instance as the single entry point for translation aids: machine
 * translation, term and sentence matches, online word meanings and examples, and sentence
 * splitting. Most calls pass through to ModuleDataAssist, and overloads without a config use
 * ConfigFactory.DocumentConfig. Online lookups are checked first in per-instance caches keyed by
 * engine, language pair and text. Machine-translation state per source string lives in
 * MTTranslateCache: the target, the language pair it was made for, attempt and error counts, and
 * an in-progress flag.
 */
using System;
using System.Collections.Generic;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;
using Valdavia.Framework.Module;
using Valdavia.Framework.Log;
using Valdavia.Framework.Business;
using System.Windows.Forms;

namespace Valdavia.Common.Service
{
    #region ModuleDataManager

    public class ModuleDataManager
    {
        /// <summary>
        /// Created once by the private constructor and used for every lookup that the caches do not
        /// answer.
        /// </summary>
        internal ModuleDataAssist ModuleAssist;

        /// <summary>
        /// The sentence and word caches live as long as the singleton, so their entries are kept
        /// for the life of the process.
        /// </summary>
        private NetSentenceCache NetSentenceCacheDict = new NetSentenceCache();
        private NetWordMeaningCache NetWordMeaningCacheDict = new NetWordMeaningCache();
        private MTEngineCache MTEngineCacheDict = new MTEngineCache();

        private ModuleDataManager()
        {
            this.ModuleAssist = new ModuleDataAssist();
        }

         #region 设置项目文档信息

        public void SetPrjInfo(DocumentConfigBase aDocConfig)
        {
            this.ModuleAssist.SetPrjInfo(aDocConfig);
        }

        #endregion

        /// <summary>
        /// Read from ConfigFactory on each access, so the overloads without a config parameter
        /// follow the currently open document.
        /// </summary>
        public DocumentConfigBase DocumentConfig
        {
            get
            {
                return ConfigFactory.DocumentConfig;
            }
        }

        #region 储存项目信息到配置文件

        /// <summary>
        /// 储存项目信息到配置文件
        /// </summary>
        /// <param name="aDocConfig"></param>
        public static void MakeTeamWorkParams(DocumentConfigBase aDocConfig)
        {

            // Each field is written under the TeamWorkParams section of SyncParamFile.ini, with
            // UserType fixed to "TR"; any failure, a null config included, is ignored and may
            // leave the file partly written.
            String iniFilePath = ConfigEnvironment.WorkPath + "SyncParamFile.ini";
            try
            {
                IniFile oIni = new IniFile(iniFilePath);
                oIni.IniWriteValue("TeamWorkParams", "ProjectID", aDocConfig.ProjectID);
                oIni.IniWriteValue("TeamWorkParams", "OwnDocID", aDocConfig.OwnDocID);
                oIni.IniWriteValue("TeamWorkParams", "CurDocName", aDocConfig.CurDocName);
                oIni.IniWriteValue("TeamWorkParams", "SrcLanguageID", aDocConfig.SrcLanID.ToString());
                oIni.IniWriteValue("TeamWorkParams", "TarLanguageID", aDocConfig.TarLanID.ToString());
                oIni.IniWriteValue("TeamWorkParams", "HangYeID", aDocConfig.HangYeID.ToString());
                oIni.IniWriteValue("TeamWorkParams", "UserType", "TR");
            }
            catch
            {
            }
        }

        #endregion

        #region 获取本地匹配信息

        /// <summary>
        /// 本地参考项目比较信息
        /// </summary>
        /// <param name="SrcText"></param>
        /// <param name="rate"></param>
        /// <returns></returns>
        public List<MatchSent> GetLocalMatchSentTrans(String SrcText, int rate)
        {
            return GetLocalMatchSentTrans(SrcText, this.DocumentConfig, rate);
        }

        public List<MatchSent> GetLocalMatchSentTrans(String SrcText, DocumentConfigBase aDocConfig, int rate)
        {
            List<MatchSent> mList = ModuleAssist.GetLocalMatchSentTrans(SrcText, aDocConfig, rate);
            return mList;
        }
        #endregion

        #region 获取网络信息方法

        public NetSentenceExample GetNetSentence(String srcText)
        {
            return GetNetSentence(srcText,this.DocumentConfig);
        }

        #endregion

        #region 获取本地术语库术语

        /// <summary>
        /// 获取本地工作库术语
        /// </summary>
        /// <param name="srcText"></param>
        public List<MatchTerm> GetTermAll(String srcText)
        {
            return GetTermAll(srcText, this.DocumentConfig);
        }

        #endregion
        #region 获取网络信息方法

        public NetSentenceExample GetNetSentence(String srcText,DocumentConfigBase aDocConfig)
        {
            Valdavia.Common.Data.NetSentenceExample aNetSentenceExample = null;
            // 优先从缓存中读取数据 
            bool hasCache = this.NetSentenceCacheDict.GetObject((NetSentence.NetSentenceType)ConfigFactory.SysConfig.TranslationEngine.ReferenceExample, aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText, out aNetSentenceExample);
            if (!hasCache)
            {
                aNetSentenceExample = this.ModuleAssist.GetNetSentence(srcText, aDocConfig);
                // The fetched example is passed to AddObject even when the lookup returned null.
                this.NetSentenceCacheDict.AddObject((NetSentence.NetSentenceType)ConfigFactory.SysConfig.TranslationEngine.ReferenceExample, aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText, aNetSentenceExample);
            }

            return aNetSentenceExample;
        }

        #endregion

        public List<MatchTerm> GetTermAll(String srcText, DocumentConfigBase aDocConfig)
        {
            // The minimum match rate comes from the system translation options, not from the
            // caller.
            return ModuleAssist.GetAllTerm(srcText, aDocConfig, ConfigFactory.SysConfig.TranslationOption.MatchRate);
        }

        public NetWordMeaning GetNetWord(String srcText, DocumentConfigBase aDocConfig)
        {
            Valdavia.Common.Data.NetWordMeaning aWordMeaning = null;
            // 优先从缓存中读取数据
            bool hasCache = this.NetWordMeaningCacheDict.GetObject((NetWord.NetWordType)ConfigFactory.SysConfig.TranslationEngine.NetworkMeaning, aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText, out aWordMeaning);
            if (!hasCache)
            {
                aWordMeaning = this.ModuleAssist.GetNetWord(srcText, aDocConfig);
                this.NetWordMeaningCacheDict.AddObject((NetWord.NetWordType)ConfigFactory.SysConfig.TranslationEngine.NetworkMeaning, aDocConfig.SrcLanID, aDocConfig.TarLanID, srcText, aWordMeaning);
            }

            return aWordMeaning;
        }


        #region 获取匹配文本
        public String TranslateSentence(int srcLanID, int tarLanID, String src)
        {
            // Trimming first makes "  Hello " and "Hello" share one cache entry.
            src = src.Trim();
            TraslateData v = MTTranslateCache.GetMtValue(src);
            // Translates when the entry was never attempted (TranslateCount 0) or was made for a
            // language pair other than the current document's. For example, an entry made for 1→2
            // is redone when the document becomes 1→3. The engine call itself uses the srcLanID
            // and tarLanID arguments.
            if (v.TranslateCount == 0 || (v.SrcID != ConfigFactory.DocumentConfig.SrcLanID || v.TarID != ConfigFactory.DocumentConfig.TarLanID ))
            {
                v.IsTranslateing = true;
                String result = "";
                result = MTEngine_Factory.Instance.TranslateBy(ConfigFactory.SysConfig.TranslationEngine.MachineTranslation, srcLanID, tarLanID, src);
                // An empty engine result leaves Tar and the stored languages unchanged and counts
                // an error. TranslateCount rises either way, so a failure whose stored languages
                // already match is not retried here, and the old Tar is returned.
                if (result != string.Empty)
                {
                    v.Tar = result;
                    v.SrcID = ConfigFactory.DocumentConfig.SrcLanID;
                    v.TarID = ConfigFactory.DocumentConfig.TarLanID;
                }
                else
                {
                    v.ErrorCount++;
                }
                v.IsTranslateing = false;
                v.TranslateCount++;
                MTTranslateCache.AddNewMtValue(src, v);
            }
            return v.Tar;
        }

        public void AutoMtTranslate(String src)
        {
            src = src.Trim();
            TraslateData v = MTTranslateCache.GetMtValue(src);
            // Returns at once while a translation of the same string is marked in progress.
            if (v.IsTranslateing)
            {
                return;
            }

            // Translates when no target exists yet or it was made for another language pair, and
            // only while fewer than three errors are recorded.
            if (v.Tar == string.Empty || (v.SrcID != ConfigFactory.DocumentConfig.SrcLanID || v.TarID != ConfigFactory.DocumentConfig.TarLanID))
            {
                if (v.ErrorCount < 3)
                {
                    v.IsTranslateing = true;
                    String result = "";
                    result = MTEngine_Factory.Instance.TranslateBy(ConfigFactory.SysConfig.TranslationEngine.MachineTranslation, ConfigFactory.DocumentConfig.SrcLanID, ConfigFactory.DocumentConfig.TarLanID, src);
                    if (result != string.Empty)
                    {
                        v.Tar = result;
                        v.SrcID = ConfigFactory.DocumentConfig.SrcLanID;
                        v.TarID = ConfigFactory.DocumentConfig.TarLanID;
                        v.IsTranslateing = false;
                        v.TranslateCount++;
                        MTTranslateCache.AddNewMtValue(src, v);
                        return;
                    }
                    else
                    {
                        v.ErrorCount++;
                        // IsTranslateing is cleared after a failure so the recursive call can retry.
                        v.IsTranslateing = false;
                        // Each failed attempt raises ErrorCount and retries by recursion; the
                        // ErrorCount < 3 check on the entry read back from MTTranslateCache is
                        // what ends the recursion.
                        AutoMtTranslate(src);
                    }
                }
            }
        }

        public T GetTransLate<T>(String srcText,DocumentConfigBase aDocConfig, int rate) where T : TRecord, new()
        {
            return ModuleAssist.GetTransLate<T>(srcText, aDocConfig, rate);
        }

        public T GetTransLate<T>(String srcText, int rate) where T : TRecord, new()
        {
            return GetTransLate<T>(srcText, this.DocumentConfig, rate);
        }

        /// <summary>
        /// The ref forms fill a record the caller supplies instead of creating one, so here T needs
        /// no parameterless constructor.
        /// </summary>
        public void GetTransLate <T>(String srcText, ref T aTRecord, DocumentConfigBase aDocConfig, int rate) where T : TRecord
        {
            ModuleAssist.GetTransLate<T>(srcText, ref aTRecord, aDocConfig, rate);
        }

        public void GetTransLate<T>(String srcText, ref T aTRecord, int rate) where T : TRecord
        {
            GetTransLate<T>(srcText, ref aTRecord, this.DocumentConfig, rate);
        }
        #endregion

        #region 包裹分句过程，自动转换转义符

        public StringList WrapSentencePos(String src, int langID)
        {
            // Positions become 1-based "start=length" strings; e.g. a sentence at Start 0 with
            // Length 12 becomes "1=12".
            IList<ISplitRecord> output = SplitManager.SplitSentence(langID,src);
            StringList recordList = new StringList();
            foreach (ISplitRecord record in output)
            {
                // + 1 用于转换成List方式
                recordList.Add(String.Format("{0}={1}", (record.Start + 1).ToString(), record.Length.ToString()));
            }
            return recordList;
        }

        public List<String> SplitSentence(String src)
        {
            List<String> returnList = new List<string>(ModuleAssist.SplitSentence(src));
            try
            {
                // Entries that are null or only whitespace are removed first, so the Trim below
                // never sees null.
                returnList.RemoveAll(delegate(String s)
                {
                    if (s != null) { s = s.Trim(); }
                    return string.IsNullOrEmpty(s);
                });
                // Only spaces and line feeds are trimmed from the ends of kept entries; e.g. ["
                // Hello. ", "\n", null] becomes ["Hello."]. Any exception is swallowed, and the
                // list is returned as far as it got.
                returnList = returnList.ConvertAll<String>(delegate(String s)
                {
                    return s.Trim(new char[] { ' ', '\n' });
                });
            }
            catch
            {
            }
            return returnList;
        }
        #endregion
        #region 声明公共实例

        /// <summary>
        /// Created when the type is initialised; the private constructor keeps this the only
        /// instance.
        /// </summary>
        public static readonly ModuleDataManager Instance = new ModuleDataManager();

        #endregion
    }

    #endregion
}
