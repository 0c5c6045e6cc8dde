/*
 * Wraps a native term and sentence-library client, held in ptTerm, behind static calls for
 * starting and attaching to the client, logging in, listing and editing libraries, and matching
 * text against them. Startup runs in order: InitPtService creates the instance and resets the
 * login flags, StartService or SyncStartService launches the client, and BeginRelatePt polls on a
 * background thread until it can attach and set IsReady. Most operations first require a non-null
 * ptTerm, IsLogined and IsOpenPitaya() returning 1, and pass the shared userID bytes to the native
 * side or to TermCache. Matching reuses one shared matchID, fetched on a background thread by
 * GetMatchID and GetMatchValue. NeedUpdateMatchID decides when the language pair or library set
 * has changed enough to fetch a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Valdavia.Common.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Valdavia.Framework.Log;
using System.Threading;
using Valdavia.Framework.Utility;
using Newtonsoft.Json;
using Valdavia.Framework.Controls;
using System.IO;
using System.Diagnostics.Contracts;
namespace Valdavia.Common.Service
{
    /// <summary>
    /// Pitaya接口 类
    /// </summary>
    public static class PtTermManager
    {

        /// <summary>
        /// 程序名
        /// </summary>
        public static string appName = "icat";

        /// <summary>
        /// Single client wrapper created by InitPtService; until then it is null, and most methods
        /// return an error value or an empty result.
        /// </summary>
        private static PtTerm ptTerm;

        /// <summary>
        /// Language pair the current matchID was requested for, set by GetMatchID(int, int) and
        /// NeedUpdateMatchID and read by GetMatchValue on its thread.
        /// </summary>
        private static int srcLanID = 0;
        private static int tarLanID = 0;
        /// <summary>
        /// Raw backing bytes for userID, stored exactly as assigned by SetUserID, LoginPt or
        /// GetPtUserData.
        /// </summary>
        private static byte[] _userID;
        /// <summary>
        /// Set only by LoginPt: the returned ID text with embedded NULs removed and one trailing
        /// NUL appended.
        /// </summary>
        private static string userIDString;
        /// <summary>
        /// Replaced on each IsInUpdate call with the libraries TermCache reports for the requested
        /// language pair.
        /// </summary>
        private static List<PtTermLibInfo> wholeLibList = new List<PtTermLibInfo>();
        /// <summary>
        /// Library IDs the current matchID was built for; NeedUpdateMatchID replaces it, and
        /// GetMatchValue passes it to TermCache.GetMatchLibList.
        /// </summary>
        private static List<int> prepareList = new List<int>();
        /// <summary>
        /// True while a GetMatchValue thread is running; GetMatchID returns -1 instead of starting
        /// a second lookup while it is set.
        /// </summary>
        private static bool busyForMatchID = false;
        /// <summary>
        /// Set whenever the client is launched so the next NeedUpdateMatchID call forces a new
        /// matchID; cleared after a successful lookup, inside NeedUpdateMatchID, or after a failed
        /// lookup.
        /// </summary>
        private static bool refreshMatchID = false;
        /// <summary>
        /// Counts consecutive StartPt failures and is reset to 0 on success; PtIsWorked shows its
        /// warning once the count passes 2, that is from the third failure.
        /// </summary>
        public static int startCount = 0;
        /// <summary>
        /// Match handle from TermCache.GetMatchID: 0 means none is available, a positive value is
        /// usable, and -1 makes GetMatchValue reset the user ID. A -4 result from GetTermData sets
        /// it back to 0.
        /// </summary>
        private static int matchID;

        /// <summary>
        /// Encodes as UTF-16 with a trailing NUL for the native side, so "ab" becomes six bytes: a,
        /// 0, b, 0, 0, 0.
        /// </summary>
        public static void SetUserID(string userid)
        {
            // Assigns through the property setter, so the terminated bytes are stored as they are
            // in _userID.
            userID = Encoding.Unicode.GetBytes(userid + '\0');
        }

        /// <summary>
        /// Decodes the stored bytes as UTF-16 and encodes them again, adding a NUL character when
        /// the text does not already end with one. Each read therefore returns a new,
        /// NUL-terminated array, including for buffers stored without a terminator.
        /// </summary>
        public static byte[] userID
        {
            get
            {
                string userid = Encoding.Unicode.GetString(_userID);
                if (!userid.EndsWith("\0"))
                {
                    userid += "\0";
                    Encoding.Unicode.GetBytes(userid);
                }
                return Encoding.Unicode.GetBytes(userid);
            }
            // The setter adds no terminator; the getter adds it on read instead.
            set { _userID = value; }
        }

        /// <summary>
        /// 当前是否正在登录Pt
        /// </summary>
        private static bool Islogining { get; set; }

        ///  <summary>
        /// 是否已经登录Pt
        /// </summary>
        private static bool IsLogined { get; set; }

        ///  <summary>
        /// 是否已经加载Pt
        /// </summary>
        private static bool IsReady { get; set; }

        /// <summary>
        /// pitaya是否可以工作了
        /// </summary>
        /// <returns></returns>
        public static bool ReadyForWork()
        {

            // Once BeginRelatePt has attached, this returns true. Until then each call starts
            // another attach thread and returns false, so callers are expected to poll it.
            if (IsReady) return true;
            // A background thread does not keep the process alive, so an unfinished attach loop
            // does not block application exit.
            Thread FormatDataThread = new Thread(BeginRelatePt);
            FormatDataThread.IsBackground = true;
            FormatDataThread.Start();
            return false;
        }

        /// <summary>
        /// pitaya启动前的初始化
        /// </summary>
        public static void InitPtService()
        {
            // Also initialises TermCache with the same appName. IsReady is left unchanged, so
            // callers such as PtIsWorked clear it themselves.
            ptTerm = PtTerm.Instance(appName);
            Islogining = false;
            IsLogined = false;
            TermCache.init(appName);
        }

        public static void SetIsLogined()
        {
            IsLogined = true;
        }

        /// <summary>
        /// 开启pitaya服务
        /// </summary>
        /// <returns>失败、成功</returns>
        public static bool StartService()
        {
            // Launches only when IsOpenPitaya reports 0. A client that is already running makes
            // this return false, and no attach thread is started.
            if (ptTerm == null)
            {
                return false;
            }
            // This method reads 0 as "not running" and 1 as "open"; other methods here test for
            // the same two values.
            int isAlive = ptTerm.IsOpenPitaya();
            if (isAlive == 0)
            {
                IsReady = false;
                {
                    // Set before launching so that a matchID from a previous client process is
                    // fetched again on the next match request.
                    refreshMatchID = true;
                    int startResult = ptTerm.StartPt(Encoding.Unicode.GetBytes(appName));
                    if (startResult == 0)
                    {
                        startCount = 0;
                        Thread FormatDataThread = new Thread(BeginRelatePt);
                        FormatDataThread.IsBackground = true;
                        FormatDataThread.Start();
                        return true;
                    }
                    // A failed launch leaves IsReady false and increments the counter that
                    // PtIsWorked checks.
                    startCount++;
                    return false;
                }
            }
            return false;
        }

        public static void SyncStartService()
        {
            // CheckVersion returns true in every case, so execution always continues to the launch
            // logic. That logic matches StartService but returns no result.
            if (!CheckVersion())
            {
                return;
            }
            if (ptTerm == null)
            {
                return;
            }
            int isAlive = ptTerm.IsOpenPitaya();
            if (isAlive == 0)
            {
                IsReady = false;
                {
                    refreshMatchID = true;
                    int startResult = ptTerm.StartPt(Encoding.Unicode.GetBytes(appName));
                    if (startResult == 0)
                    {
                        startCount = 0;
                        Thread FormatDataThread = new Thread(BeginRelatePt);
                        FormatDataThread.IsBackground = true;
                        FormatDataThread.Start();
                        return;
                    }
                    startCount++;
                }
            }
        }

        /// <summary>
        /// Tries up to 100 times, one second apart (about 100 seconds), until the client reports
        /// open and RelatePt returns 0. If every attempt fails, IsReady keeps its previous value;
        /// exceptions are logged and end the loop.
        /// </summary>
        private static void BeginRelatePt()
        {
            try
            {
                if (ptTerm == null)
                {
                    return;
                }
                // A failed RelatePt and a client that is not yet open both wait one second before
                // the next attempt.
                for (int i = 0; i < 100; i++)
                {
                    int isAlive = ptTerm.IsOpenPitaya();
                    if (isAlive == 1)
                    {
                        int relateResult = ptTerm.RelatePt(Encoding.Unicode.GetBytes(appName));
                        if (relateResult == 0)
                        {
                            // IsReady is set only here, and ReadyForWork reads it.
                            IsReady = true;
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Calls ptTerm directly, so it must follow InitPtService.
        /// </summary>
        public static void UnRelatePt()
        {
            ptTerm.UnrelatePt();
        }

        /// <summary>
        /// Returns -1 when there is no instance or the client is not open; otherwise returns the
        /// value of FinishService.
        /// </summary>
        public static int ClosePt()
        {
            if (ptTerm == null)
            {
                return -1;
            }
            int result = -1;
            if (ptTerm.IsOpenPitaya() == 1)
            {
                result = ptTerm.FinishService();
            }
            return result;
        }

        /// <summary>
        /// 判断亚译当前是否已经开启成功
        /// </summary>
        /// <returns>0-正常，-1-启动失败，-2-未登录</returns>
        public static int PtIsWorked()
        {
            // After more than two failed launches the warning is shown, but the check below still
            // runs.
            if (startCount>2)
            {
                try
                {
                    Msg.ShowInfo("您安装的火云译客客户端可能损坏0x001，无法启动。\n请重新下载火云译客并安装：\npitaya.example/");
                }
                catch (Exception ex)
                { 
                    Valdavia.Framework.Log.LogHelper.ErrorLog(ex);
                }
            }

            int ret = 0;

            // A missing instance, an unloaded library or a closed client causes a full re-init and
            // launch. This returns 0 when the launch starts and -1 when it fails or throws. Login
            // is not checked on this path. Example: if PtTermLoaded is false but IsOpenPitaya is
            // 1, StartService returns false because the client is not at 0, so the result is -1.
            if (ptTerm == null || !ptTerm.PtTermLoaded() || ptTerm.IsOpenPitaya()==0)
            {
                try
                {
                    IsReady = false;
                    InitPtService();
                    if (!StartService())
                        ret = -1;
                }
                catch
                {
                    ret = -1;
                }
                return ret;
            }

            // .Result blocks until the asynchronous login check completes; -2 means the client
            // runs but no user is logged in.
            bool LoginState =UserManager.GetLoginState().Result;
            if (!LoginState)
            {
                return -2;
            }
            return ret;
        }

        /// <summary>
        /// Returns -1 without an instance; otherwise returns the raw IsOpenPitaya value.
        /// </summary>
        public static int IsPtAlive()
        {
            if (ptTerm == null)
            {
                return -1;
            }
            return ptTerm.IsOpenPitaya();
        }

        /// <summary>
        /// Polls IsPtReady every 100 ms until it returns 1. After the first check the loop sleeps
        /// and rechecks while count is 0 through 80, then breaks, so it waits at most 81 sleeps
        /// (about 8.1 seconds).
        /// </summary>
        public static bool PeReady()
        {
            int isReady = -1;
            int count = 0;
            isReady = IsPtReady();
            while (isReady != 1)
            {
                // The count is checked before sleeping, so a ready client on the first call
                // returns at once without waiting.
                if (count > 80)
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);
                isReady = IsPtReady();
                count++;
            }
            return isReady == 1;
        }

        private static int IsPtReady()
        {
            if (ptTerm == null)
            {
                return -1;
            }
            return ptTerm.IsReadyPitaya();
        }

        /// <summary>
        /// Requires an open client and returns "" when the client is not open, when LoginToPt
        /// returns null, or when it throws. On success the raw ID buffer becomes userID and
        /// IsLogined is set.
        /// </summary>
        public static string LoginPt(string username, string pwd)
        {
            if (ptTerm == null || ptTerm.IsOpenPitaya() != 1)
            {
                return "";
            }
            Islogining = true;
            try
            {
                byte[] usernameBuffer = Encoding.Unicode.GetBytes(username);
                byte[] pwdBuffer = Encoding.Unicode.GetBytes(pwd);

                byte[] usernameIDBuffer = new byte[1000];
                // LoginToPt supplies the returned array, which replaces the 1000-byte buffer
                // allocated above.
                usernameIDBuffer = ptTerm.LoginToPt(usernameBuffer, pwdBuffer);
                if (usernameIDBuffer != null)
                {
                    // Example: a buffer decoding to "12\0\0" becomes "12", then "12\0", which is
                    // also the return value.
                    userIDString = Encoding.Unicode.GetString(usernameIDBuffer);
                    userIDString = userIDString.Replace("\0", "");
                    userIDString += '\0';
                    // The raw buffer is stored as it is; the userID getter adds a terminator when
                    // the buffer lacks one.
                    userID = usernameIDBuffer;
                    IsLogined = true;
                    return userIDString;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog("火云译客调用错误", ex);
                return "";
            }
        }

        /// <summary>
        /// Returns -100 when the client is not ready or no user is logged in. Otherwise the
        /// NUL-terminated name goes to TermCache together with the user ID.
        /// </summary>
        public static int CreateTermLib(string libName, int sid, int tid)
        {
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return -100;
            }
            // The native side reads the name as a terminated string.
            libName += '\0';
            return TermCache.CreatePtLib(libName, sid, tid, userID);
        }

        /// <summary>
        /// Needs both the local IsLogined flag and the UserManager login state before TermCache
        /// reloads the term library list.
        /// </summary>
        public static void GetTermTypeListPT()
        {
            if (!IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return;
            }
            if (UserManager.GetLoginState().Result)
            {
                TermCache.GetTermTypeListPT(userID);
            }
        }

        /// <summary>
        /// Loads the term and corpus lists only when their cached copies are null or empty, so
        /// repeated calls do not refetch. A user ID whose first byte is zero, such as an ID that is
        /// only a terminator, skips both loads.
        /// </summary>
        public static void InitPtLibList()
        {
            if (IsLogined && userID != null && userID[0] != 0)
            {
                // Each list is checked separately, so a missing term list can be loaded even when
                // the corpus list is already cached.
                if (TermCache.termLibList == null || TermCache.termLibList.Count < 1)
                {
                    TermCache.GetTermTypeListPT(userID);
                }
                if (TermCache.corpusLibList == null || TermCache.corpusLibList.Count < 1)
                {
                    TermCache.GetCorpusTypeListPT(userID);
                }
            }
        }

        /// <summary>
        /// Returns null when the client is not open. It returns an empty UserLoginInfo when the
        /// name is empty, contains the fixed marker string below, or the native call throws. Only a
        /// filled result replaces userID.
        /// </summary>
        public static UserLoginInfo GetPtUserData()
        {
            if (ptTerm == null || ptTerm.IsOpenPitaya() != 1)
            {
                return null;
            }
            try
            {
                byte[] nameBuffer = new byte[1000];
                byte[] pwdBuffer = new byte[1000];
                byte[] accountNameBuffer = new byte[1000];
                byte[] tokenBuffer = new byte[1000];
                byte[] useridBuffer = new byte[1000];
                ptTerm.GetPtUserInfo(out nameBuffer, out pwdBuffer, out accountNameBuffer, out useridBuffer, out tokenBuffer);
                string name = Encoding.Unicode.GetString(nameBuffer);
                name = name.Replace("\0", "");
                // A name containing this marker string, or an empty name, counts as no logged-in
                // user.
                if (name.IndexOf("未登录") == -1 && name != string.Empty)
                {
                    UserLoginInfo result = new UserLoginInfo();
                    result.Username = name;
                    result.Password = Encoding.Unicode.GetString(pwdBuffer).Replace("\0","");
                    result.ID = Encoding.Unicode.GetString(useridBuffer).Replace("\0", "");
                    result.Token = Encoding.Unicode.GetString(tokenBuffer).Replace("\0", "");
                    // The native ID buffer becomes the shared user ID for later library calls.
                    userID = useridBuffer;
                    return result;
                }
                return new UserLoginInfo();
            }
            catch
            {
                return new UserLoginInfo();
            }
        }

        /// <summary>
        /// Converts TermCache's TermLibInfo records into TermLibrary objects, parsing the numeric
        /// fields from strings. Result is true only when at least one library is returned. Id is
        /// the position in the list (0, 1, 2 and so on), not a database ID.
        /// </summary>
        public static TermLib GetTermTypeData()
        {
            if (!IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return new TermLib();
            }
            TermLib termLib = new TermLib();
            if (ptTerm == null || ptTerm.IsOpenPitaya() != 1)
            {
                return termLib;
            }
            List<TermLibrary> termLibList = new List<TermLibrary>();
            TermLibrary tempTermLib;
            List<TermLibInfo> libList = new List<TermLibInfo>();
            libList = TermCache.GetTermTypeListData(userID);
            // i is the position counter that becomes each Id.
            int i = 0;
            TermLibInfo tempLibInfo = new TermLibInfo();
            foreach (TermLibInfo termInfo in libList)
            {
                tempLibInfo = termInfo;
                tempTermLib = new TermLibrary();
                tempTermLib.Id = -1;
                try
                {
                    tempTermLib.Id = i++;
                }
                catch
                {
                }
                tempTermLib.LibraryId = -1;
                try
                {
                    if (!string.IsNullOrEmpty(tempLibInfo.TermLibDBID))
                    {
                        // An empty or unparsable value leaves -1; for example "abc" makes
                        // int.Parse throw, the catch skips it, and LibraryId stays -1. The
                        // language IDs below follow the same rule.
                        tempTermLib.LibraryId = int.Parse(tempLibInfo.TermLibDBID);
                    }
                }
                catch
                {
                }
                tempTermLib.LibraryName = tempLibInfo.TermLibName;
                tempTermLib.SourceLanguageId = -1;
                try
                {
                    if (tempLibInfo.SourceLID != "")
                    {
                        tempTermLib.SourceLanguageId = int.Parse(tempLibInfo.SourceLID);
                    }
                }
                catch
                {
                }
                tempTermLib.TargetLanguageId = -1;
                try
                {
                    if (tempLibInfo.TargetLID != "")
                    {
                        tempTermLib.TargetLanguageId = int.Parse(tempLibInfo.TargetLID);
                    }
                }
                catch
                {
                }
                tempTermLib.Explain = tempLibInfo.Description;
                tempTermLib.Labels = tempLibInfo.Sign;
                tempTermLib.LibType = tempLibInfo.LibType;
                tempTermLib.LibraryServerID = tempLibInfo.ServerID;
                termLibList.Add(tempTermLib);
                tempLibInfo = new TermLibInfo();
            }
            termLib.Libraries = termLibList;
            // An empty Libraries list leaves Result at its default value.
            if (termLibList.Count > 0)
            {
                termLib.Result = true;
            }
            return termLib;
        }

        /// <summary>
        /// Returns -10 when the client is not ready, -100 when the call throws, and otherwise the
        /// native AddNewTerm result.
        /// </summary>
        public static int AddTermData(int libID, string src, string tar)
        {
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return -10;
            }
            try
            {
                // Both texts are sent as NUL-terminated UTF-16 for the native side.
                byte[] srcBuffer = Encoding.Unicode.GetBytes(src + '\0');
                byte[] tarBuffer = Encoding.Unicode.GetBytes(tar + '\0');
                int result = ptTerm.AddNewTerm(userID, libID, srcBuffer, tarBuffer);
                return result;
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog("火云译客调用错误", ex);
                return -100;
            }
        }

        /// <summary>
        /// Matches srcTxt against the chosen term and sentence libraries and fills two lists. Both
        /// lists start empty and stay empty on any early return. Term matches are filtered by
        /// library and direction, and sentence matches by a minimum rate.
        /// </summary>
        public static void GetDataForPicForm(string srcTxt, List<int> chooseType,
                                    int sid, int tid,
                                    out List<MatchTerm> outTermList,
                                    out List<MatchSent> outSentList, int rate)
        {

            // The caller's language IDs are kept because sid and tid are converted below, and the
            // results report the original IDs.
            int srcLanID_Old = sid;
            int tarLanID_Old = tid;

            outTermList = new List<MatchTerm>();
            outSentList = new List<MatchSent>();
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return;
            }
            if (ptTerm.IsOpenPitaya() != 1 || userIDString == string.Empty)
            {
                return;
            }
            // NeedUpdateMatchID also updates srcLanID, tarLanID and prepareList, which the lookup
            // thread reads.
            if (matchID == 0 || NeedUpdateMatchID(sid, tid, chooseType))
            {
                int result = GetMatchID();
                if (result != 1)
                {
                    return;
                }
            }
            // GetMatchID sets matchID to 0 before it starts its thread, so the first call after a
            // change usually returns empty lists here. Later calls use the new handle once the
            // thread has stored it.
            if (matchID == 0)
            {
                return;
            }
            sid = LanguageTypeTurner.GetTermVersionTypeID(sid);
            tid = LanguageTypeTurner.GetTermVersionTypeID(tid);

            List<TermData> tempTermList = new List<TermData>();
            List<CorpusData> tempCorpusList = new List<CorpusData>();
            // A -4 result clears matchID, so the next call fetches a new one.
            int result1 = TermCache.GetTermData(userID, matchID, srcTxt, sid, 3, ref tempTermList, ref tempCorpusList);
            if (result1 == -4)
            {
                matchID = 0;
            }
            // A term is kept only if its library is in chooseType and either from is 0 and the
            // library is in libIDList, or from is 1 and it is in chooseLib, as ClassifyLibIDs
            // sorts them.
            if (tempTermList != null && tempTermList.Count > 0)
            {
                List<int> libIDList = new List<int>();
                List<int> chooseLib = new List<int>();
                TermCache.ClassifyLibIDs(sid, tid, out libIDList, out chooseLib, userID);
                try
                {
                    MatchTerm temp;
                    string source = "";
                    string libName = "";
                    int libType = -1;
                    foreach (TermData td in tempTermList)
                    {
                        temp = new MatchTerm();
                        // An out-of-range position makes Substring throw, and the outer catch then
                        // ends all remaining term processing. Terms added before that point stay
                        // in outTermList.
                        source = srcTxt.Substring(td.startPos, td.len).Trim();
                        foreach (Term tema in td.terms)
                        {
                            libName = TermCache.GetLibNameByID(tema.libId);
                            libType = TermCache.GetLibTypeByID(tema.libId);
                            // Each accepted Term becomes its own MatchTerm, so one source span can
                            // yield several results.
                            if (chooseType.Contains(tema.libId))
                            {
                                if ((libIDList.Contains(tema.libId) && tema.from == 0) || (chooseLib.Contains(tema.libId) && tema.from == 1))
                                {
                                    try
                                    {
                                        temp.AuditTag = true;
                                        temp.Comefrom = libName;
                                        temp.Source = source.Trim();
                                        temp.Target = tema.text.Trim();
                                        temp.LibraryName = libName;
                                        temp.LibraryId = tema.libId;
                                        // These use the caller's original IDs, not the converted
                                        // ones passed to TermCache.
                                        temp.SourceLanguageId = srcLanID_Old;
                                        temp.TargetLanguageId = tarLanID_Old;
                                        temp.LibraryType = libType;
                                        temp.TermLocalID = tema.termId;
                                        temp.From = tema.from;
                                        temp.Creater = tema.creater;
                                        temp.CreaterID = tema.createrID;
                                        temp.Checker = tema.checker;
                                        temp.checkerID = tema.checkerID;
                                        temp.IsChecked = tema.isChecked;
                                        outTermList.Add(temp);
                                        temp = new MatchTerm();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Valdavia.Framework.Log.LogHelper.ErrorLog(ex);
                }
            }
            // Matches below rate are skipped; for example, with rate 70 an entry at 65 is dropped.
            // When from is 1, source and target are swapped.
            if (tempCorpusList != null && tempCorpusList.Count > 0)
            {
                List<int> sentLibIDList = new List<int>();
                List<int> sentChooseLib = new List<int>();
                TermCache.ClassifySentLibIDs(sid, tid, out sentLibIDList, out sentChooseLib,userID);
                MatchSent tempSent = new MatchSent();
                try
                {
                    foreach (CorpusData cd in tempCorpusList)
                    {
                        try
                        {
                            tempSent = new MatchSent();
                            tempSent.MatchRate = cd.matchRate;
                            // MatchRate is assigned before this check, but a skipped entry is
                            // never added.
                            if (cd == null || cd.matchRate < rate)
                            {
                                continue;
                            }
                            tempSent.From = cd.from;
                            // A from value other than 0 or 1 leaves Source and Target unset.
                            if (tempSent.From == 0)
                            {
                                tempSent.Source = cd.source;
                                tempSent.Target = cd.target;
                            }
                            else if (tempSent.From == 1)
                            {
                                tempSent.Source = cd.target;
                                tempSent.Target = cd.source;
                            }
                            // A libID or sentId that is not numeric throws here, and the inner
                            // catch drops only that entry.
                            tempSent.LibID = int.Parse(cd.libID);
                            tempSent.LibName = TermCache.GetSentenceLibNameByID(tempSent.LibID);
                            tempSent.TargetID = int.Parse(cd.sentId);
                            tempSent.Creater = cd.creater;
                            tempSent.CreaterID = cd.createrID;
                            tempSent.Checker = cd.checker;
                            tempSent.checkerID = cd.checkerID;
                            tempSent.IsChecked = cd.isChecked;
                            outSentList.Add(tempSent);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns a DataTable of matches from the single library libId. It returns null when the
        /// client is not ready. It returns a table without columns when no matchID is available or
        /// nothing matches.
        /// </summary>
        public static DataTable GetTermDataPt(int libId, string contentTxt, int sid, int tid)
        {
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return null;
            }
            List<MatchTerm> outList = new List<MatchTerm>();
            if (matchID == 0 || NeedUpdateMatchID(sid, tid, libId))
            {
                int result = GetMatchID();
                if (result != 1)
                {
                    return new DataTable();
                }
            }
            if (matchID == 0)
            {
                return new DataTable();
            }

            // Text is lowercased, and CR, LF and tab become spaces, so "Foo\tBar" is matched as
            // "foo bar". Match positions index into this normalised text, and the source column
            // holds it.
            contentTxt = contentTxt.ToLower();

            sid = LanguageTypeTurner.GetTermVersionTypeID(sid);
            tid = LanguageTypeTurner.GetTermVersionTypeID(tid);
            DataTable termTable = new DataTable();
            termTable.TableName = "termTable";
            if (termTable.Columns.Count < 1)
            {
                termTable.Columns.Add("Selected");
                termTable.Columns.Add("ProjectID");
                termTable.Columns.Add("source");
                termTable.Columns.Add("target");
                termTable.Columns.Add("LID");
                termTable.Columns.Add("DataRowID", Type.GetType("System.Int32"));
            }
            DataRow tempRow = termTable.NewRow();

            contentTxt = contentTxt.Replace("\r", " ");
            contentTxt = contentTxt.Replace("\n", " ");
            contentTxt = contentTxt.Replace("\t", " ");            

            List<TermData> tempTermList = new List<TermData>();
            List<CorpusData> tempCorpusList = new List<CorpusData>();
            // A -4 result clears matchID so the next call requests a new one.
            int result1 = TermCache.GetTermData(userID, matchID, contentTxt, sid, 1, ref tempTermList,ref tempCorpusList);
            if (result1 == -4)
            {
                matchID = 0;
            }
            // A null list returns the table with its columns; an empty list returns a new table
            // without columns below.
            if (tempTermList == null)
            {
                matchID = 0;
                return termTable;
            }
            
            //pt的库数据
            int libSid = TermCache.GetSidByLibId(libId);
            // A library whose source language differs from the requested one accepts only terms
            // with from equal to 1. For example, a library source of 1 and a requested sid of 2
            // gives from = 1.
            int from = 0;
            if (libSid!=sid)
            {
                from = 1;
            }
            // This check runs after GetSidByLibId, so that lookup always happens.
            if (tempTermList == null || tempTermList.Count < 1)
            {
                return new DataTable();
            }
            int j = 0;
            string src = "";
            string projectID = "";
            List<DataRow> tempList = new List<DataRow>();
            foreach (TermData td in tempTermList)
            {
                src = contentTxt.Substring(td.startPos, td.len);
                foreach (Term tema in td.terms)
                {
                    if (tema.libId == libId && tema.from == from)
                    {
                        // Each source and target pair is added once, even when several spans or
                        // terms repeat it.
                        if (tempList.FindIndex(du => du["source"].ToString() == src && du["target"].ToString() == tema.text) == -1)
                        {
                            tempRow["Selected"] = true;
                            tempRow["source"] = src;
                            tempRow["target"] = tema.text;
                            tempRow["ProjectID"] = projectID;
                            tempRow["LID"] = tema.libId;
                            // DataRowID numbers added rows from 0 in order; Selected is true, and
                            // ProjectID is always empty.
                            tempRow["DataRowID"] = j;
                            j++;
                            termTable.Rows.Add(tempRow);
                            tempList.Add(tempRow);
                            tempRow = termTable.NewRow();
                        }
                    }
                }
            }

            // A table without rows is replaced by one without columns, the same as the other empty
            // cases.
            if (termTable.Rows.Count < 1)
            {
                return new DataTable();
            }
            return termTable;
        }

        /// <summary>
        /// Returns true in every case, so SyncStartService always continues past its check.
        /// </summary>
        public static bool CheckVersion()
        {
            return true;
        }


        /// <summary>
        /// Reads Client/Version from pitaya\sys.ini under the appdata folder, or returns "" when
        /// the file is missing.
        /// </summary>
        private static string GetCurrentPitayaVersion()
        {
            string version = string.Empty;
            string iniFilePath = Path.Combine(Environment.GetEnvironmentVariable("appdata"), "pitaya\\sys.ini");
            if (File.Exists(iniFilePath))
            {
                IniFile iniReader = new IniFile(iniFilePath);
                string iniVersion = iniReader.IniReadValue("Client", "Version");
                // TrimStart removes any leading run of 'V' and '_' characters, so "V_1.2" becomes
                // "1.2".
                version = iniVersion.TrimStart(new char[] { 'V', '_' });
            }
            return version;
        }

        public static string GetLibNameByID(int libID)
        {
            return TermCache.GetLibNameByID(libID);
        }

        /// <summary>
        /// Releases any non-zero handle, but matchID itself is not reset here; GetMatchID sets it
        /// to 0 right after this call.
        /// </summary>
        public static void ReleaseMatch()
        {
            if (matchID != 0 && userID != null)
            {
                TermCache.ReleaseMatch(userID, matchID);
            }
        }

        /// <summary>
        /// Returns -1 when the client is not ready, the user ID starts with a zero byte, or no
        /// libraries match. Otherwise it returns TermCache.IsInUpdate for the IDs of every library
        /// on the converted language pair.
        /// </summary>
        public static int IsInUpdate(int sid, int tid)
        {
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return -1;
            }
            int result = -1;
            // wholeLibList is overwritten only on this path.
            if (userID != null && userID[0] != 0)
            {
                sid = LanguageTypeTurner.GetTermVersionTypeID(sid);
                tid = LanguageTypeTurner.GetTermVersionTypeID(tid);
                Valdavia.Framework.Log.LogHelper.DebugLog("获取库列表（2）");
                wholeLibList = TermCache.GetMatchLibList(userID, sid, tid);
                if (wholeLibList.Count > 0)
                {
                    int[] libids = new int[wholeLibList.Count];
                    for (int i = 0; i < wholeLibList.Count; i++)
                    {
                        libids[i] = wholeLibList[i].libid;
                    }
                    result = TermCache.IsInUpdate(userID, libids);
                }
            }
            return result;
        }


        /// <summary>
        /// Records the pair before the request so GetMatchValue uses it.
        /// </summary>
        public static int GetMatchID(int sid, int tid)
        {
            srcLanID = sid;
            tarLanID = tid;
            return GetMatchID();
        }

        /// <summary>
        /// Returns 1 when a lookup thread has started, not when it has finished. Returns -1 when
        /// the client is not ready or a lookup is already running, and -2 when the client is not
        /// open.
        /// </summary>
        private static int GetMatchID()
        {
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return -1;
            }
            if (busyForMatchID)
            {
                return -1;
            }
            if (ptTerm.IsOpenPitaya() != 1)
            {
                return -2;
            }
            // The old handle is released before being zeroed so it is freed on the TermCache side.
            ReleaseMatch();
            matchID = 0;
            // The flag is set before the thread starts, so a concurrent second call sees it and
            // returns -1.
            busyForMatchID = true;
            Thread GetMatchIDThread = new Thread(GetMatchValue);
            GetMatchIDThread.IsBackground = true;
            GetMatchIDThread.Start();
            return 1;
        }

        /// <summary>
        /// Runs on the background thread. It converts the stored pair and asks TermCache for the
        /// libraries that match it and prepareList. It then requests a handle for them. With no
        /// matching libraries, matchID stays 0.
        /// </summary>
        private static void GetMatchValue()
        {
            try
            {
                matchID = 0;
                if (userID != null)
                {
                    int v2SrcLanID = LanguageTypeTurner.GetTermVersionTypeID(srcLanID);
                    int v2TarLanID = LanguageTypeTurner.GetTermVersionTypeID(tarLanID);
                    // prepareList is the set NeedUpdateMatchID most recently accepted.
                    List<int> librarysList = TermCache.GetMatchLibList(userID, v2SrcLanID, v2TarLanID, prepareList);
                    if (librarysList.Count > 0)
                    {
                        int[] libids = new int[librarysList.Count];
                        for (int i = 0; i < librarysList.Count; i++)
                        {
                            libids[i] = librarysList[i];
                        }
                        // A positive handle clears refreshMatchID, and -1 makes UserManager reset
                        // the user ID; any other value is stored without further action.
                        matchID = TermCache.GetMatchID(userID, libids);
                        if (matchID > 0)
                        {
                            refreshMatchID = false;
                        }
                        else if (matchID == -1)
                        {
                            UserManager.ReSetUserID();
                        }
                    }
                }
                // busyForMatchID is cleared on both the success path and the error path. GetMatchID
                // sets it to true before starting the lookup.
                busyForMatchID = false;
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog("获取MatchID出错", ex);
                busyForMatchID = false;
                // Clearing the refresh flag on failure stops NeedUpdateMatchID from forcing
                // another lookup only because of a restart.
                refreshMatchID = false;
            }
        }

        /// <summary>
        /// Wraps a single library ID in a list for the overload below.
        /// </summary>
        private static bool NeedUpdateMatchID(int sid, int tid, int libid)
        {
            List<int> libids = new List<int>();
            libids.Add(libid);
            return NeedUpdateMatchID(sid, tid, libids);
        }

        /// <summary>
        /// 判断是否需要更新MatchID
        /// </summary>
        /// <param name="sid">源语言ID</param>
        /// <param name="tid">目标语言ID</param>
        /// <param name="libIDList">库的集合</param>
        /// <returns>是、否</returns>
        public static bool NeedUpdateMatchID(int sid, int tid, List<int> libIDList)
        {
            // An empty list returns false at once, even when refreshMatchID is set, and that flag
            // is kept. Otherwise a restart, a missing handle, a changed pair or a new library ID
            // each make the result true.
            bool result = false;
            if (libIDList.Count < 1)
            {
                return false;
            }
            // A reversed pair maps back to the stored one, so if 1→2 is stored, a call with 2→1
            // does not count as a language change.
            if (sid == tarLanID && tid == srcLanID)
            {
                sid = srcLanID;
                tid = tarLanID;
            }
            if (refreshMatchID)
            {
                Valdavia.Framework.Log.LogHelper.DebugLog("Pt客户端意外重启，导致再次获取MatchID");
                refreshMatchID = false;
                result = true;
            }
            // The stored pair is updated here as a side effect, before any lookup runs.
            if (matchID == 0 || sid != srcLanID || tid != tarLanID)
            {
                srcLanID = sid;
                tarLanID = tid;
                result = true;
            }

            int tempIndex = 0;
            // If any requested ID is missing from prepareList, prepareList becomes the caller's
            // list object itself. With prepared [3, 5], a request for [5] needs nothing, while [5,
            // 7] returns true and stores [5, 7].
            foreach (int libID in libIDList)
            {
                tempIndex = prepareList.FindIndex(delegate(int id) { return id == libID; });
                if (tempIndex == -1)
                {
                    prepareList = libIDList;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns -1 when UserManager reports no login; otherwise returns the TermCache result.
        /// </summary>
        public static int InitTermLibListData()
        {
            if (UserManager.GetLoginState().Result)
            {
                return TermCache.InitTermLibList(userID);
            }
            return -1;
        }

        /// <summary>
        /// Texts are encoded before the login check; without a login, nothing is sent and -1 is
        /// returned.
        /// </summary>
        public static int ModifyTermData(int libID, int termLocalID, string src, string tar)
        {
            byte[] srcBuffer = Encoding.Unicode.GetBytes(src + '\0');
            byte[] tarBuffer = Encoding.Unicode.GetBytes(tar + '\0');
            if (UserManager.GetLoginState().Result)
            {
                return TermCache.ModifyTerm(userID, libID, termLocalID, srcBuffer, tarBuffer);
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 without a login; otherwise returns TermCache.DeleteTerm's result.
        /// </summary>
        public static int DeleteTermData(int libID, int termLocalID)
        {
            if (UserManager.GetLoginState().Result)
            {
                return TermCache.DeleteTerm(userID, libID, termLocalID);
            }
            return -1;
        }


        //-------------------------------------句库----------------

        public static void GetCorpusTypeListPT()
        {
            // Mirrors GetTermTypeListPT but loads the corpus library list into TermCache.
            if (!IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return;
            }
            if (UserManager.GetLoginState().Result)
            {
                TermCache.GetCorpusTypeListPT(userID);
            }
        }

        /// <summary>
        /// Same checks and NUL termination as CreateTermLib, creating a corpus library instead.
        /// </summary>
        public static int CreateCorpusLib(string libName, int sid, int tid)
        {
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return -100;
            }
            libName += '\0';
            return TermCache.CreateCorpusLib(libName, sid, tid, userID);
        }

        /// <summary>
        /// Same conversion as GetTermTypeData but from the corpus list, and it checks only the
        /// client, not IsLogined.
        /// </summary>
        public static TermLib GetSentenceTypeData()
        {
            if (ptTerm == null || ptTerm.IsOpenPitaya() != 1)
            {
                Valdavia.Framework.Log.LogHelper.DebugLog("IsOpenPitaya 不等于 1");
                return new TermLib();
            }
            TermLib termLib = new TermLib();
            if (ptTerm == null || ptTerm.IsOpenPitaya() != 1)
            {
                Valdavia.Framework.Log.LogHelper.DebugLog("ptTerm 等于 null");
                Valdavia.Framework.Log.LogHelper.DebugLog("IsOpenPitaya 不等于 1");
                return termLib;
            }
            List<TermLibrary> termLibList = new List<TermLibrary>();
            TermLibrary tempTermLib;
            List<TermLibInfo> libList = new List<TermLibInfo>();
            // Library Id values are positions in this list, numbered from 0.
            libList = TermCache.GetCorpusTypeListData(userID);
            int i = 0;
            TermLibInfo tempLibInfo = new TermLibInfo();
            foreach (TermLibInfo termInfo in libList)
            {
                tempLibInfo = termInfo;
                tempTermLib = new TermLibrary();
                tempTermLib.Id = -1;
                try
                {
                    tempTermLib.Id = i++;
                }
                catch
                {
                }
                tempTermLib.LibraryId = -1;
                try
                {
                    if (!string.IsNullOrEmpty(tempLibInfo.TermLibDBID))
                    {
                        tempTermLib.LibraryId = int.Parse(tempLibInfo.TermLibDBID);
                    }
                }
                catch
                {
                }
                tempTermLib.LibraryName = tempLibInfo.TermLibName;
                tempTermLib.SourceLanguageId = -1;
                try
                {
                    if (tempLibInfo.SourceLID != "")
                    {
                        tempTermLib.SourceLanguageId = int.Parse(tempLibInfo.SourceLID);
                    }
                }
                catch
                {
                }
                tempTermLib.TargetLanguageId = -1;
                try
                {
                    if (tempLibInfo.TargetLID != "")
                    {
                        tempTermLib.TargetLanguageId = int.Parse(tempLibInfo.TargetLID);
                    }
                }
                catch
                {
                }
                tempTermLib.Explain = tempLibInfo.Description;
                tempTermLib.Labels = tempLibInfo.Sign;
                tempTermLib.LibType = tempLibInfo.LibType;
                tempTermLib.LibraryServerID = tempLibInfo.ServerID;
                termLibList.Add(tempTermLib);
                tempLibInfo = new TermLibInfo();
            }
            termLib.Libraries = termLibList;
            if (termLibList.Count > 0)
            {
                termLib.Result = true;
            }
            return termLib;
        }

        /// <summary>
        /// Uses the same native AddNewTerm call and return codes as AddTermData: -10 when not
        /// ready, -100 on an exception.
        /// </summary>
        public static int AddSentenceData(int libID, string src, string tar)
        {
            Stopwatch sw2 = new Stopwatch();
            sw2.Start();
            if (ptTerm == null || !IsLogined || ptTerm.IsOpenPitaya() != 1)
            {
                return -10;
            }
            try
            {
                byte[] srcBuffer = Encoding.Unicode.GetBytes(src + '\0');
                byte[] tarBuffer = Encoding.Unicode.GetBytes(tar + '\0');
                int result = ptTerm.AddNewTerm(userID, libID, srcBuffer, tarBuffer);
                return result;
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog("火云译客调用错误", ex);
                return -100;
            }
        }

        /// <summary>
        /// Delegates the name lookup to TermCache's sentence-library table.
        /// </summary>
        public static string GetSentenceLibNameByID(int libID)
        {
            return TermCache.GetSentenceLibNameByID(libID);
        }

        /// <summary>
        /// Uses the same TermCache.DeleteTerm call as DeleteTermData, with the same -1 when no user
        /// is logged in.
        /// </summary>
        public static int DeleteSentenceData(int libID, int termLocalID)
        {
            if (UserManager.GetLoginState().Result)
            {
                return TermCache.DeleteTerm(userID, libID, termLocalID);
            }
            return -1;
        }

        /// <summary>
        /// Unlike ModifyTermData, encoding and the call are inside the try; an exception is logged,
        /// and -1 is returned.
        /// </summary>
        public static int ModifySentenceData(int libID, int termLocalID, string src, string tar)
        {
            try
            {
                byte[] srcBuffer = Encoding.Unicode.GetBytes(src + '\0');
                byte[] tarBuffer = Encoding.Unicode.GetBytes(tar + '\0');
                if (UserManager.GetLoginState().Result)
                {
                    return TermCache.ModifyTerm(userID, libID, termLocalID, srcBuffer, tarBuffer);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(ex);
            }
            return -1;
        }


        /// <summary>
        /// Needs a non-empty UserManager token and otherwise returns an empty list. It queries the
        /// term host with the converted language IDs and deserialises the JSON reply. Each result
        /// gets its library name from the reply's library dictionary.
        /// </summary>
        public static List<TermRelated> SearchWords(string wordText,DocumentConfigBase docConfig)
        {
            if (UserManager.token == null || UserManager.token == string.Empty)
            {
                return new List<TermRelated>();
            }
            List<TermRelated> collects = new List<TermRelated>();
            try
            {
                // The server receives term-version IDs, converted the same way as for the local
                // matching calls.
                int v2SrcLanID = LanguageTypeTurner.GetTermVersionTypeID(docConfig.SrcLanID);
                int v2TarLanID = LanguageTypeTurner.GetTermVersionTypeID(docConfig.TarLanID);
                // wordText is URL-encoded before it is placed in the query string.
                string searchurl = string.Format("{0}api/match/code/?token={1}&source_lang_id={2}&target_lang_id={3}&source={4}", TermConfigManager.HostUrl, UserManager.token, v2SrcLanID, v2TarLanID, Uri.EscapeDataString(wordText));
                string data = HttpWeb.GetMessage(searchurl);
                WordCheckInfo wordCheckInfo = JsonConvert.DeserializeObject<WordCheckInfo>(data);
                // An exception before this line leaves the empty list. An exception inside the
                // loop keeps the names already filled in, and the filter below keeps only those
                // entries.
                collects = wordCheckInfo.term_related;
                for (int i = 0; i < collects.Count; i++)
                {
                    if (wordCheckInfo.librarys.ContainsKey(collects[i].library_id))
                    {
                        collects[i].LibName = wordCheckInfo.librarys[collects[i].library_id].library_name;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Entries whose library_id was not in the dictionary have no LibName and are dropped.
            return collects.FindAll(c => c.LibName != null && c.LibName != string.Empty);

        }
        /// <summary>
        /// Lists chosen term library names first, then chosen corpus library names, in config
        /// order; duplicates are kept.
        /// </summary>
        public static List<string> GetChooseLibNameList()
        {
            List<string> retLibName = new List<string>();
            if (ConfigFactory.DocumentConfig.CloudTermCheckedChoose != null && ConfigFactory.DocumentConfig.CloudTermCheckedChoose.Count > 0)
            {
                foreach (var item in ConfigFactory.DocumentConfig.CloudTermCheckedChoose)
                {
                    retLibName.Add(item.LibraryName);
                }
            }
            if (ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose != null && ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose.Count > 0)
            {
                foreach (var item in ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose)
                {
                    retLibName.Add(item.LibraryName);
                }
            }
            return retLibName;
        }
        /// <summary>
        /// Builds IDs in the same order as GetChooseLibNameList, so the two lists line up when the
        /// config has not changed between calls.
        /// </summary>
        public static List<int> GetChooseLibIdList()
        {
            List<int> retLibName = new List<int>();
            if (ConfigFactory.DocumentConfig.CloudTermCheckedChoose != null && ConfigFactory.DocumentConfig.CloudTermCheckedChoose.Count > 0)
            {
                foreach (var item in ConfigFactory.DocumentConfig.CloudTermCheckedChoose)
                {
                    retLibName.Add(item.LibraryId);
                }
            }
            if (ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose != null && ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose.Count > 0)
            {
                foreach (var item in ConfigFactory.DocumentConfig.CloudCorpusCheckedChoose)
                {
                    retLibName.Add(item.LibraryId);
                }
            }
            return retLibName;
        }

        /// <summary>
        /// Maps the window type to a --goto argument and launches the client executable from the
        /// App/Path folder in Startup.ini.
        /// </summary>
        public static void CallPtWindow(PtWindowType type)
        {
            string optionType = "";
            switch (type)
            {
                case PtWindowType.Term://术语库管理
                    optionType = "--goto=term";
                    break;
                case PtWindowType.Sentence://句库管理
                    optionType = "--goto=sent";
                    break;
                case PtWindowType.Show://匹配展示
                    optionType = "--goto=show";
                    break;
                case PtWindowType.Regist://注册
                    optionType = "--goto=regist";
                    break;
                case PtWindowType.Forgot://找回密码
                    optionType = "--goto=forgot";
                    break;
                // Unknown types leave the argument empty, so the client opens without a target
                // page.
                default:
                    break;
            }
            //打开Ecloud.exe的路径，需要通过读取插件的Startup.ini的App/Path来获取
            string openPath = "";
            string ptStartupIniFilePath = string.Format(@"{0}\{1}\{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Pitaya", "Startup.ini");
            FileInfo fi = new FileInfo(ptStartupIniFilePath);
            // Without Startup.ini nothing happens: no launch and no message.
            if (fi.Exists)
            {
                IniFile ptStartupIni = new IniFile(fi.FullName);
                openPath = ptStartupIni.IniReadValue("App", "Path");
                string openEcloudPath = string.Format(@"{0}\{1}", openPath, "ECloud.exe");
                // When the executable is missing, an info message is shown and the download page
                // opens in the default browser.
                if (File.Exists(openEcloudPath))
                {
                    ExeHelper.ShellExec(openEcloudPath, optionType);
                }
                else
                {
                    //系统没有安装ECloud.exe
                    string msgBoxText = "当前未安装火云译客客户端,\n请在网站 http://pe.pitaya.example 下载安装!";
                    Valdavia.Framework.Controls.Msg.ShowInfo(msgBoxText);
                    string pitayaWorkbenchUrl = "http://pe.pitaya.example";
                    CommonHelper.OpenRegisteredDefaultBrowser(pitayaWorkbenchUrl);
                }
            }
        }
        /// <summary>
        /// Requires a synchronisation user ID. It runs the transfer executable from the client
        /// folder with a database path taken from SysConfig.ini. It does nothing unless both values
        /// are found and the executable exists.
        /// </summary>
        public static void CallDataService()
        {
            string username = UserManager.GetUserIDForSynchronous();
            if (string.IsNullOrEmpty(username))
            {
                return;
            }
            //读取Plugin路径下的SysConfig.ini
            string userConfigIniFilePath = "";
            string exeFilePath = "";
            string exeFileFullName = "";
            // TCloudTerm/OldPath from this file gives the folder of the old database.
            string userConfigIniPrivateIniFilePath = string.Format(@"{0}\{1}", ConfigEnvironment.WorkPath, "SysConfig.ini");
            FileInfo fi = new FileInfo(userConfigIniPrivateIniFilePath);
            if (fi.Exists)
            {
                IniFile sysConfigIni = new IniFile(fi.FullName);
                userConfigIniFilePath = sysConfigIni.IniReadValue("TCloudTerm", "OldPath");
            }

            //读取ECloud路径，并开启它
            string ptStartupIniFilePath = string.Format(@"{0}\{1}\{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Pitaya", "Startup.ini");
            fi = new FileInfo(ptStartupIniFilePath);
            if (fi.Exists)
            {
                IniFile ptStartupIni = new IniFile(fi.FullName);
                exeFilePath = ptStartupIni.IniReadValue("App", "Path");
                exeFileFullName = string.Format(@"{0}\{1}", exeFilePath, "SentsTransfer.exe");
            }
            // An empty OldPath skips the launch even when the executable exists.
            if (!string.IsNullOrEmpty(userConfigIniFilePath) && File.Exists(exeFileFullName))
            {
                // The relative path is appended without a separator, so OldPath must end with one:
                // "C:\Old\" gives "C:\Old\Common\Data\wstdb.db3". The arguments are this path and
                // the user ID joined by ";;;".
                userConfigIniFilePath = string.Format(@"{0}{1}\{2}", userConfigIniFilePath, @"Common\Data", "wstdb.db3");
                ExeHelper.ShellExec(exeFileFullName, string.Format("{0};;;{1}", userConfigIniFilePath,username), true, true);
            }
        }
    }
}
