/*
 * Prepares a document when the add-in starts, branching on the startup mode stored in its
 * configuration. Stand-alone documents get their cloud term and corpus selections, primary corpus
 * and an id filled in, and show an options dialog the first time. They are saved, and a background
 * thread then decides whether match ids must be refreshed. Team documents take their settings from
 * a parameter file that another ini file points to, accepted only while that pointer's timestamp
 * lies within one minute of now. Both paths then queue an optional backup of the document file on
 * the thread pool.
 */
using System;
using System.Collections.Generic;

using Valdavia.Framework.Utility;
using System.IO;
using System.Threading;

using Valdavia.VstoAddin.Service;
using Valdavia.Common.Service;

using System.Windows.Forms;

using Valdavia.Framework.Controls;
using Valdavia.Common.Data;
using System.Linq;
using Valdavia.VstoAddin.Data;


namespace Valdavia.VstoAddin.Vsto
{
    public class TCloudStartManager
    {

        /// <summary>
        /// One shared instance; IsAddInStarted and the cached team-work flag live on it.
        /// </summary>
        public static readonly TCloudStartManager Instance = new TCloudStartManager();
        public bool IsAddInStarted;
        public void Initialize(AddinDocument addinDocument)
        {
            LogHelper.DebugLog("TCloudStartManager Initialize Start");

            DocumentConfig tmpConfig = addinDocument.DocConfig;


            // A startup mode other than StandAlone or Team skips configuration and only queues the
            // backup.
            if (tmpConfig.StartupMode == ManuscriptStartupMode.StandAlone)
            {
                InitStandAloneDocumentConfig(addinDocument);
            }
            else if (tmpConfig.StartupMode == ManuscriptStartupMode.Team)
            {
                // Team settings are written into the document's own config object and saved right
                // after, since the reading method does not save.
                InitTeamDocumentConfig(addinDocument, ref tmpConfig);
                addinDocument.SaveConfig();
            }

            ThreadStartOtherWorkItems(addinDocument);
            // Set once after the first document is initialized; later documents leave it true.
            if (!(this.IsAddInStarted))
            {
                this.IsAddInStarted = true;

            }
            LogHelper.DebugLog("TCloudStartManager Initialize End");
            LogHelper.DebugLog(tmpConfig.ToString());


        }
        public void InitStandAloneDocumentConfig(AddinDocument addinDocument)
        {

            DocumentConfig tmpConfig = addinDocument.DocConfig;
            tmpConfig.CloudTermCheckedList = UcOptTermLib.ReadUsedCloudTerm(tmpConfig.SrcLanID, tmpConfig.TarLanID);
            tmpConfig.CloudCorpusCheckedList = UcOptCorpusLib.ReadUsedCloudCorpus(tmpConfig.SrcLanID, tmpConfig.TarLanID);

            string primaryLibId = DocConfigHelper.ReadPrimaryCorpusLibIDFromDoc();
            if (!string.IsNullOrEmpty(primaryLibId))
            {
                // A matching library id picks the primary corpus. SingleOrDefault gives null when
                // no checked corpus matches and throws if more than one does. int.Parse throws on
                // a non-numeric stored id.
                tmpConfig.PrimaryCorpusChecked = tmpConfig.CloudCorpusCheckedList.SingleOrDefault(c => c.LibraryId == int.Parse(primaryLibId));
            }
            else
            {
                tmpConfig.PrimaryCorpusChecked = null;
            }


            FrmSetOption setOptionForm = new FrmSetOption(tmpConfig);
            Globals.SetOptionForm = setOptionForm;
            // Only a document that has never saved its properties shows the options dialog, with
            // skip-translated switched on beforehand.
            if (!DocConfigHelper.HasSavedProperty(addinDocument.Doc))////没有保存过，弹出设置窗口
            {
                if (ConfigFactory.SysConfig != null)
                {
                    ConfigFactory.SysConfig.IsSkipTranslated = true;
                }
                // Prefers the host window as dialog owner when one is known.
                if (Globals.ThisWin32Window != null)
                {
                    setOptionForm.ShowDialog(Globals.ThisWin32Window);
                }
                else
                {
                    setOptionForm.ShowDialog();
                }
            }
            // An existing document id is kept, so the id stays stable across sessions; a new GUID
            // is made only when none is stored.
            if (string.IsNullOrEmpty(tmpConfig.OwnDocID))
            {
                tmpConfig.OwnDocID = Guid.NewGuid().ToString();
            }
            addinDocument.SaveConfig();
            // Match-id preparation runs on a background thread after the save, so startup does not
            // wait on it and it will not keep the process alive.
            Thread tdStatisMatch = new Thread(PrepareMatchID);
            tdStatisMatch.IsBackground = true;
            tdStatisMatch.Start(tmpConfig);
        }
        /// <summary>
        /// Fills aDocConfig from the file named by GetCooperativeWorkParamFile; nothing changes
        /// when that returns null.
        /// </summary>
        public void InitTeamDocumentConfig(AddinDocument addinDocument, ref DocumentConfig aDocConfig)
        {
            IniFile ini = null;

            string cooperativeFile = GetCooperativeWorkParamFile();
            if (cooperativeFile != null)
            {
                try
                {
                    // Team work is flagged as soon as a parameter file is named, even if that file
                    // turns out not to exist.
                    aDocConfig.IsTeamWork = true;

                    if (File.Exists(cooperativeFile))
                    {
                        ini = new IniFile(cooperativeFile);
                        aDocConfig.ProjectID = ini.IniReadValue("TeamWorkParams", "ProjectID");
                        aDocConfig.OwnDocID = ini.IniReadValue("TeamWorkParams", "OwnDocID");
                        aDocConfig.CurDocName = ini.IniReadValue("TeamWorkParams", "CurDocName");
                        // A failed number conversion throws into the catch, which logs it and
                        // leaves fields read before it already assigned.
                        aDocConfig.SrcLanID = Convert.ToInt32(ini.IniReadValue("TeamWorkParams", "SrcLanguageID"));
                        aDocConfig.TarLanID = Convert.ToInt32(ini.IniReadValue("TeamWorkParams", "TarLanguageID"));
                        aDocConfig.HangYeID = Convert.ToInt32(ini.IniReadValue("TeamWorkParams", "HangYeID"));
                        aDocConfig.UserID = ini.IniReadValue("TeamWorkParams", "UserID");
                        aDocConfig.UserType = ini.IniReadValue("TeamWorkParams", "UserType");
                        // A user type other than PR or TR leaves the visitor mode unchanged.
                        if (aDocConfig.UserType == "PR")
                        {
                            aDocConfig.RoleVisitorModeOfTCloud = RoleVisitorMode.PR;
                        }
                        else if (aDocConfig.UserType == "TR")
                        {
                            aDocConfig.RoleVisitorModeOfTCloud = RoleVisitorMode.TR; ;
                        }

                        aDocConfig.SessionID = ini.IniReadValue("TeamWorkParams", "SessionID");
                        aDocConfig.TaskID = ini.IniReadValue("TeamWorkParams", "TaskID");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.ErrorLog(ex);
                }
            }
        }


        private void ThreadStartOtherWorkItems(AddinDocument addinDocument)
        {
            DocumentConfig tmpConfig = addinDocument.DocConfig;
            // The backup runs on a thread-pool thread, so Initialize returns without waiting for
            // the copy; errors are only logged.
            ThreadPool.QueueUserWorkItem(r =>
            {
                try
                {
                    if (ConfigFactory.SysConfig.TranslationOption.IsAutoBackupFile)
                    {
                        string tmpFileName = addinDocument.Doc.FullName;
                        FileHelper.BackUpFile(tmpFileName);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.ErrorLog(ex);
                }

            });

        }
        /// <summary>
        /// Returns the ParamFile path from ForTeamWork.ini only when its Validity timestamp is
        /// within one minute of now, in either direction. With Validity 10:00:00, a call at
        /// 10:00:45 is 0.75 minutes off and returns the path; at 10:01:30 it returns null. A
        /// missing file, empty Validity or any exception, such as an unparsable date, gives null.
        /// </summary>
        public string GetCooperativeWorkParamFile()
        {
            try
            {
                string filename = ConfigEnvironment.WorkPath + "ForTeamWork.ini";
                if (File.Exists(filename))
                {
                    IniFile ini = new IniFile(filename);
                    if (ini != null)
                    {
                        string validity = ini.IniReadValue("ParamInfo", "Validity");
                        string paramFile = ini.IniReadValue("ParamInfo", "ParamFile");
                        if ((validity != null) && (validity.Length > 0))
                        {
                            DateTime validityDT = Convert.ToDateTime(validity);
                            TimeSpan ts = DateTime.Now.Subtract(validityDT);
                            if (Math.Abs(ts.TotalMinutes) < 1)
                                return paramFile;
                        }
                    }
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Cached result of the first team-work check; null until IsTeamWork is first read.
        /// </summary>
        private bool? _IsTeamWork = null;
        public bool IsTeamWork
        {
            get
            {
                if (!_IsTeamWork.HasValue)
                {
                    // Evaluated once, so a later expiry of the one-minute window does not change
                    // the answer.
                    _IsTeamWork = GetCooperativeWorkParamFile() != null;
                }
                return _IsTeamWork.Value;
            }
        }
        public static void StartSyncProcess()
        {
            string workPath = ConfigEnvironment.WorkPath;
            string syncParamFile = workPath + "SyncParamFile.ini";
            string syncEngineFile = workPath + "SyncEngineTPM.exe";

            // Any running sync engine is ended first, then a new one is started with the parameter
            // file path as its argument.
            ExeHelper.KillExe("SyncEngineTPM");
            ExeHelper.ShellExec(syncEngineFile, syncParamFile);
        }


        public void StatisticsTCloudSum()
        {
            try
            {
                //记录统计
                string url = ConfigFactory.SysConfig.Infomation.ShowInfoUrl;

                // Reports the host to the configured info URL as a mac query value; any failure is
                // swallowed.
                HttpWeb.RequestServer(url + "?mac=" + CommonHelper.getHostIpName());
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

        }

        /// <summary>
        /// 预先计算语言版本和获取matchID
        /// </summary>
        private void PrepareMatchID(object config)
        {
            try
            {
                DocumentConfig tmpConfig = (DocumentConfig)config;

                // Source and target language ids are mapped to term version type ids for the
                // update check, while the fetch itself uses the raw language ids.
                int mTypeSource = LanguageTypeTurner.GetTermVersionTypeID(tmpConfig.SrcLanID);
                int mTypeTarget = LanguageTypeTurner.GetTermVersionTypeID(tmpConfig.TarLanID);
                List<int> mIDs = new List<int>();
                // Term library ids are added as they come; corpus ids below are added only when
                // not already present, so a library chosen for both appears once.
                foreach (var item in tmpConfig.CloudTermCheckedChoose)
                {
                    mIDs.Add(item.LibraryId);
                }

                if (tmpConfig.CloudCorpusCheckedChoose != null && tmpConfig.CloudCorpusCheckedChoose.Count > 0)
                {
                    foreach (var item in tmpConfig.CloudCorpusCheckedChoose)
                    {
                        if (!mIDs.Contains(item.LibraryId))
                        {
                            mIDs.Add(item.LibraryId);
                        }

                    }

                }
                // With no chosen libraries there is nothing to match and no call is made.
                if (mIDs.Count > 0)
                {
                    bool isTrue = PtTermManager.NeedUpdateMatchID(mTypeSource, mTypeTarget, mIDs);
                    if (isTrue)
                    {
                        PtTermManager.GetMatchID(tmpConfig.SrcLanID, tmpConfig.TarLanID);
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("启动iCAT时候，准备匹配出错", ex);

            }

        }
    }
}
