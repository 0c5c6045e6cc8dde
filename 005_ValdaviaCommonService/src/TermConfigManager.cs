/*
 * Holds one process-wide set of static settings, loaded from SysConfig.ini and PeConfig.ini under
 * ConfigEnvironment.WorkPath and from the custom document properties of an open Excel workbook or
 * Word document. ConfigInit loads the split configuration and the language type list, then reads
 * login, export and startup values from the two INI files. PeTeamConfigInit decides whether the
 * team-work state recorded in PeConfig.ini belongs to the file passed in; if not, it falls back to
 * the properties stored inside that file, and ReSetTeamConfig then writes the resulting state back
 * to both places. SaveConfig persists the login settings again. Because every member is static,
 * all callers share one state, and the file processed last determines it.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Framework.Log;
using Valdavia.Framework.Module;
using Valdavia.Framework.Utility;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 术语管理配置类
    /// </summary>
    public class TermConfigManager
    {


        /// <summary>
        /// Backing fields for the static properties below; PeCommonConfigInit fills them from the
        /// TCloudTerm section of SysConfig.ini and SaveConfig writes them back to the same keys.
        /// </summary>
        private static string userName;
        private static string password;
        private static string hostUrl;
        private static string registerUrl;

        /// <summary>
        /// Exposed through two properties: IsLoggedInTermCloud can read and write it, while
        /// HasLogedIn only reads it and is the value SaveConfig stores.
        /// </summary>
        private static bool isLoggedInTermCloud;
        private static bool autoLogin;
        private static bool isRecord;
        private static string token;

        public static object Wb;

        public static string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public static string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Set by each PeTeamConfigInit call from UserManager.GetUserID. ReadPeConfigFromDoc
        /// compares it with the user id stored in the file, and ReSetTeamConfig writes it into the
        /// file when the working state holds.
        /// </summary>
        public static string UserID { get; set; }

        public static string HostUrl
        {
            get { return hostUrl; }
            set { hostUrl = value; }
        }

        public static string RegisterUrl
        {
            get { return registerUrl; }
            set { registerUrl = value; }
        }

        public static bool IsLoggedInTermCloud
        {
            get { return isLoggedInTermCloud; }
            set { isLoggedInTermCloud = value; }
        }

        /// <summary>
        /// Read-only alias of isLoggedInTermCloud, so it always reports the same value as
        /// IsLoggedInTermCloud.
        /// </summary>
        public static bool HasLogedIn
        {
            get { return isLoggedInTermCloud; }
        }

        public static bool AutoLogin
        {
            get { return autoLogin; }
            set { autoLogin = value; }
        }

        public static bool IsRecord
        {
            get { return isRecord; }
            set { isRecord = value; }
        }

        public static string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// 设置配置项
        /// </summary>
        public static void ConfigInit()
        {
            // The split configuration and the language type list are loaded before
            // PeCommonConfigInit, which converts the language ids it reads through the same
            // LanguageTypeTurner.
            SplitManager.LoadConfig(ConfigEnvironment.WorkPath);

            LanguageTypeTurner.InitLanguageTypeList();

            // Runs last. It reads both INI files and sets the login, export path, auto-start,
            // start document and language values.
            PeCommonConfigInit();

        }

        /// <summary>
        /// Pe配置初始化
        /// </summary>
        private static void PeCommonConfigInit()
        {
            // The path is built by plain concatenation, so WorkPath must already end with a
            // directory separator; otherwise the file name is glued onto the last folder name.
            string filepath = ConfigEnvironment.WorkPath + "SysConfig.ini";
            //读取iCAT-TCloud配置
            IniFile tcloudini = new IniFile(filepath);
            UserName = tcloudini.IniReadValue("TCloudTerm", "UserName");
            Password = tcloudini.IniReadValue("TCloudTerm", "Password");
            HostUrl = tcloudini.IniReadValue("TCloudTerm", "HostUrl");
            Token = tcloudini.IniReadValue("TCloudTerm", "Token");
            RegisterUrl = tcloudini.IniReadValue("TCloudTerm", "RegisterUrl");
            try
            {
                // bool.Parse accepts only "True" or "False" (case-insensitive, surrounding
                // whitespace allowed). An empty, missing or differently spelled value such as "1"
                // throws, and the catch turns it into false. SaveConfig writes these keys with
                // bool.ToString, which produces exactly the form accepted here, so values
                // round-trip.
                IsRecord = bool.Parse(tcloudini.IniReadValue("TCloudTerm", "IsRecord"));
            }
            catch
            {
                IsRecord = false;
            }

            // Same parse-or-false rule as IsRecord above.
            try
            {
                AutoLogin = bool.Parse(tcloudini.IniReadValue("TCloudTerm", "AutoLogin"));
            }
            catch
            {
                AutoLogin = false;
            }

            // Same parse-or-false rule. The value loaded here is also what HasLogedIn reports
            // until something sets IsLoggedInTermCloud again.
            try
            {
                IsLoggedInTermCloud = bool.Parse(tcloudini.IniReadValue("TCloudTerm", "IsLoggedInTermCloud"));
            }
            catch
            {
                IsLoggedInTermCloud = false;
            }
            // Unlike the three keys above, this flag uses "1"/"0": only the exact text "1" gives
            // true, and SaveConfig writes it back in the same form.
            NeedUper = tcloudini.IniReadValue("TCloudTerm", "NeedUper") == "1";

             // The path is kept only if it names a directory that exists at load time. Otherwise
             // it becomes an empty string, so readers of ExportTranslationPath see either an
             // existing folder or "".
             ExportTranslationPath = tcloudini.IniReadValue("TCloudTerm", "ExportTranslationPath");
            try
            {
                // An empty or malformed path makes the DirectoryInfo constructor throw, for
                // example ArgumentException for "", and the catch below clears the value the same
                // way a missing folder does.
                DirectoryInfo dir = new DirectoryInfo(ExportTranslationPath);

                if (!dir.Exists)
                {
                    ExportTranslationPath = "";


                }

            }
            catch
            {
                ExportTranslationPath = "";

            }

            //PE配置文件路径
            filepath = ConfigEnvironment.WorkPath + "PeConfig.ini";
            //PE配置文件对象
            IniFile PeFileInifile = new IniFile(filepath);
            //是否是初次运行
            AutoStart = PeFileInifile.IniReadValue("WorkTeam", "AutoStart") == "1";

            // Expected form is two integers joined by '_', source first. For example "3_5" splits
            // into ["3","5"], the ids become 3 and 5, and each is then replaced by
            // LanguageTypeTurner.GetTcloudTypeID of itself.
            string languageinfo = PeFileInifile.IniReadValue("WorkTeam", "LanguageInfo");
            // Failures are swallowed part way. With no '_' the source id has already been set to
            // the raw parsed number when temp[1] throws, and the target id keeps its earlier value
            // (0 on first run, since these are static ints). A non-numeric first part leaves both
            // ids unchanged.
            try
            {
                string[] temp = languageinfo.Split('_');
                PeSrcLanguageID = int.Parse(temp[0]);
                PeTarLanguageID = int.Parse(temp[1]);
                PeSrcLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeSrcLanguageID);
                PeTarLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeTarLanguageID);
            }
            catch
            {
            }
            // This is the same WorkFileFullName key that PeTeamConfigInit reads into DocFullName
            // to match against the open file.
            StartDocName = PeFileInifile.IniReadValue("WorkTeam", "WorkFileFullName");
        }

        /// <summary>
        /// 加载工作组配置
        /// </summary>
        public static void PeTeamConfigInit(Workbook wb)
        {
            // Everything runs inside one try, so a null workbook or a failed read is logged below
            // and the method returns without writing any configuration back.
            try
            {
                // The status and language ids are reset first so every early exit leaves
                // IsWorkStatus false and the ids at -1. The library lists, main library ids and
                // team values are not reset; they keep whatever an earlier call stored until they
                // are overwritten.
                IsWorkStatus = false;
                PeSrcLanguageID = -1;
                PeTarLanguageID = -1;
                bool isNotExist = false;                

                // Refreshed on every call, because ReadPeConfigFromDoc compares the stored user
                // against it and ReSetTeamConfig writes it into the workbook.
                UserID = UserManager.GetUserID();
                      //PE配置文件路径
                string filepath = ConfigEnvironment.WorkPath + "PeConfig.ini";
                       //文件是否存在
                FileInfo pefileinfo = new FileInfo(filepath);
                
                // The IniFile object is created before the existence check, but it is only read
                // when the file exists.
                IniFile PeFileInifile = new IniFile(filepath);

                //如果文件是否存在
                if (!pefileinfo.Exists)
                {
                    isNotExist = true;
                }
                else
                {
                    //判断文档
                    IsWorkStatus = PeFileInifile.IniReadValue("WorkTeam", "IsWorkStatus") == "1";
                    // The INI state applies only when it says "1" and names the same file. The
                    // comparison ignores case and surrounding spaces: " C:\Work\Book.xlsx" matches
                    // "c:\work\book.xlsx".
                    DocFullName = PeFileInifile.IniReadValue("WorkTeam", "WorkFileFullName");
                    //如果是工作状态，且打开文档一致
                    if (IsWorkStatus && DocFullName.ToLower().Trim() == wb.FullName.ToLower().Trim())
                    {
                        isNotExist = false;
                    }
                    else
                    {
                        // A stale or foreign INI entry is ignored rather than trusted; the
                        // workbook's own properties decide the state instead.
                        IsWorkStatus = false;
                        isNotExist = true;
                    }
                }

                //配置文件不存在
                if (isNotExist)
                {
                    // ReadPeConfigFromDoc sets IsWorkStatus itself and, on success, also sets the
                    // library lists, main ids, team fields and language ids.
                    ReadPeConfigFromDoc(wb);
                }
                else
                {
                    // Both lists come from comma-separated integers; entries that are blank or not
                    // integers are dropped, and an empty value yields an empty list.
                    PeSentenceLibList = GetListFromString(PeFileInifile.IniReadValue("WorkTeam", "SentenceLibList"), ",");
                    PeTermLibList = GetListFromString(PeFileInifile.IniReadValue("WorkTeam", "TermLibList"), ",");

                    try
                    {
                        // The main sentence library must be a member of the parsed list. Otherwise
                        // the method returns here with IsWorkStatus false, and this return also
                        // skips ReSetTeamConfig, so neither the INI nor the workbook is updated on
                        // this path.
                        MainSentenceLibID = int.Parse(PeFileInifile.IniReadValue("WorkTeam", "MainSentenceLib"));
                        if (!PeSentenceLibList.Contains(MainSentenceLibID))
                        {
                            IsWorkStatus = false;
                            return;
                        }
                    }
                    catch
                    {
                        // An empty or non-numeric value makes int.Parse throw; the id becomes -1
                        // and the method returns early, again without the write-back below.
                        MainSentenceLibID = -1;
                        IsWorkStatus = false;
                        return;
                    }
                    try
                    {
                        // Same membership rule and early return as for the main sentence library,
                        // applied to the term library list.
                        MainTermLibID = int.Parse(PeFileInifile.IniReadValue("WorkTeam", "MainTermLib"));
                        if (!PeTermLibList.Contains(MainTermLibID))
                        {
                            IsWorkStatus = false;
                            return;
                        }

                    }
                    catch
                    {
                        MainTermLibID = -1;
                        IsWorkStatus = false;
                        return;
                    }

                    // Team values are copied verbatim from the INI; no check is made that they are
                    // non-empty.
                    TeamName = PeFileInifile.IniReadValue("WorkTeam", "TeamName");
                    TeamLeaderName = PeFileInifile.IniReadValue("WorkTeam", "TeamLeaderName");
                    TeamID = PeFileInifile.IniReadValue("WorkTeam", "TeamID");
                    TeamLeaderID = PeFileInifile.IniReadValue("WorkTeam", "TeamLeaderID");



                    // Parsed and converted exactly as in PeCommonConfigInit, but the ids were
                    // reset to -1 above, so a malformed value leaves -1 instead of an older value.
                    string languageinfo = PeFileInifile.IniReadValue("WorkTeam", "LanguageInfo");
                    try
                    {
                        string[] temp = languageinfo.Split('_');
                        PeSrcLanguageID = int.Parse(temp[0]);
                        PeTarLanguageID = int.Parse(temp[1]);
                        PeSrcLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeSrcLanguageID);
                        PeTarLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeTarLanguageID);

                    }
                    catch
                    {

                    }

                }
                // Reached after a fully valid INI read and after every ReadPeConfigFromDoc call,
                // because that method returns normally even when it clears IsWorkStatus. So the
                // workbook and the INI always receive the state just decided, including a "0"
                // status.
                ReSetTeamConfig(wb);

            }
            catch (System.Exception ex)
            {
                // Any exception, such as a null workbook or a COM failure inside
                // ReadPeConfigFromDoc(Workbook), which has no catch of its own, ends up here. The
                // state stays as far as it was set, and nothing is written back.
                LogHelper.ErrorLog("读取工作组配置出错", ex);
            }
        }

        /// <summary>
        /// 加载工作组配置
        /// </summary>
        public static void PeTeamConfigInit(Document doc)
        {
            // Step-for-step counterpart of the Workbook overload. It matches against doc.FullName
            // and calls the Document overloads of ReadPeConfigFromDoc and ReSetTeamConfig; a
            // change to one overload needs the same change in the other.
            try
            {
                // Same reset as in the Workbook overload: every early exit leaves the status false
                // and the language ids at -1, while the library lists and team values keep older
                // values.
                IsWorkStatus = false;
                PeSrcLanguageID = -1;
                PeTarLanguageID = -1;
                bool isNotExist = false;

                UserID = UserManager.GetUserID();
                //PE配置文件路径
                string filepath = ConfigEnvironment.WorkPath + "PeConfig.ini";
                //文件是否存在
                FileInfo pefileinfo = new FileInfo(filepath);

                IniFile PeFileInifile = new IniFile(filepath);
                //如果文件是否存在
                if (!pefileinfo.Exists)
                {
                    isNotExist = true;
                }
                else
                {
                    //判断文档 
                    IsWorkStatus = PeFileInifile.IniReadValue("WorkTeam", "IsWorkStatus") == "1";
                    // Matched against doc.FullName with the same case-insensitive, trimmed
                    // comparison as the Workbook overload.
                    DocFullName = PeFileInifile.IniReadValue("WorkTeam", "WorkFileFullName");
                    //如果是工作状态，且打开文档一致
                    if (IsWorkStatus && DocFullName.ToLower().Trim() == doc.FullName.ToLower().Trim())
                    {
                        isNotExist = false;
                    }
                    else
                    {
                        IsWorkStatus = false;
                        isNotExist = true;
                    }
                }

                //配置文件不存在
                if (isNotExist)
                {
                    // Unlike its Workbook counterpart, this overload catches its own exceptions
                    // and clears IsWorkStatus. A failure therefore still reaches
                    // ReSetTeamConfig(doc) below, which records status "0".
                    ReadPeConfigFromDoc(doc);
                }
                else
                {
                    PeSentenceLibList = GetListFromString(PeFileInifile.IniReadValue("WorkTeam", "SentenceLibList"), ",");
                    PeTermLibList = GetListFromString(PeFileInifile.IniReadValue("WorkTeam", "TermLibList"), ",");

                    try
                    {
                        // Same rules as the Workbook overload: the main id must be in its list,
                        // and a failed parse gives -1. Both cases return without reaching
                        // ReSetTeamConfig.
                        MainSentenceLibID = int.Parse(PeFileInifile.IniReadValue("WorkTeam", "MainSentenceLib"));
                        if (!PeSentenceLibList.Contains(MainSentenceLibID))
                        {
                            IsWorkStatus = false;
                            return;
                        }
                    }
                    catch
                    {
                        MainSentenceLibID = -1;
                        IsWorkStatus = false;
                        return;
                    }
                    try
                    {
                        MainTermLibID = int.Parse(PeFileInifile.IniReadValue("WorkTeam", "MainTermLib"));
                        if (!PeTermLibList.Contains(MainTermLibID))
                        {
                            IsWorkStatus = false;
                            return;
                        }

                    }
                    catch
                    {
                        MainTermLibID = -1;
                        IsWorkStatus = false;
                        return;
                    }

                    TeamName = PeFileInifile.IniReadValue("WorkTeam", "TeamName");
                    TeamLeaderName = PeFileInifile.IniReadValue("WorkTeam", "TeamLeaderName");
                    TeamID = PeFileInifile.IniReadValue("WorkTeam", "TeamID");
                    TeamLeaderID = PeFileInifile.IniReadValue("WorkTeam", "TeamLeaderID");



                    // Parsed as "source_target" and converted through GetTcloudTypeID; a malformed
                    // value leaves the ids at -1.
                    string languageinfo = PeFileInifile.IniReadValue("WorkTeam", "LanguageInfo");
                    try
                    {
                        string[] temp = languageinfo.Split('_');
                        PeSrcLanguageID = int.Parse(temp[0]);
                        PeTarLanguageID = int.Parse(temp[1]);
                        PeSrcLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeSrcLanguageID);
                        PeTarLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeTarLanguageID);

                    }
                    catch
                    {

                    }

                }
                // Reached on every path that does not return early, including after a failed read
                // from the document properties.
                ReSetTeamConfig(doc);

            }
            catch (System.Exception ex)
            {
                LogHelper.ErrorLog("读取工作组配置出错", ex);
            }
        }
        /// <summary>
        /// 从文档中读取配置
        /// </summary>
        /// <param name="wb"></param>
        private static void ReadPeConfigFromDoc(Workbook wb)
        {
            //文档属性
            DocumentProperties aProps = wb.CustomDocumentProperties as DocumentProperties;
            //属性列表

            List<string> keylist = new List<string>();
            // These twelve property names are handed to the list form of ExistDocumentProperty, so
            // a single pass over the workbook's custom properties collects every one that is
            // present. ReSetTeamConfig writes the same twelve names.
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_MainTermLib");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TermLibList");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamName");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamID");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo");
            keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_UserID");
            //Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus
            string _IsWorkStatus = "";
            //Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib
            string _MainSentenceLib = "";
            //Valdavia_iCAT_PeConfig_TeamWork_MainTermLib
            string _mainTermLib = "";
            //Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName
            string _workFileFullName = "";
            //Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList
            string _sentenceLibList = "";
            //Valdavia_iCAT_PeConfig_TeamWork_TermLibList
            string _termLibList = "";
            //Valdavia_iCAT_PeConfig_TeamWork_TeamName
            string _teamName = "";
            //Valdavia_iCAT_PeConfig_TeamWork_TeamID
            string _teamID = "";
            //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName
            string _teamLeaderName = "";
            //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID
            string _teamLeaderID = "";
            //Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo
            string _languageInfo = "";
            //Valdavia_iCAT_PeConfig_TeamWork_UserID
            string _userID = "";


            // dic is only assigned inside ExistDocumentProperty. When aProps is null the && skips
            // that call and dic is never read. When none of the names are found the call returns
            // false, all locals stay "", and the status check below fails.
            Dictionary<string, DocumentProperty> dic;
            //获取到了属性 
            if (aProps!=null&& ExistDocumentProperty(aProps, keylist, out dic))
            {
                //Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus"))
                {
                    _IsWorkStatus = dic["Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib"))
                {
                    _MainSentenceLib = dic["Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_MainTermLib
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_MainTermLib"))
                {
                    _mainTermLib = dic["Valdavia_iCAT_PeConfig_TeamWork_MainTermLib"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName"))
                {
                    _workFileFullName = dic["Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList"))
                {
                    _sentenceLibList = dic["Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_TermLibList
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TermLibList"))
                {
                    _termLibList = dic["Valdavia_iCAT_PeConfig_TeamWork_TermLibList"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_TeamName
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamName"))
                {
                    _teamName = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamName"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_TeamName
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamName"))
                {
                    _teamID = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamID"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName"))
                {
                    _teamLeaderName = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName"))
                {
                    _teamLeaderID = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo"))
                {
                    _languageInfo = dic["Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo"].ToString();
                }
                //Valdavia_iCAT_PeConfig_TeamWork_UserID
                if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_UserID"))
                {
                    _userID = dic["Valdavia_iCAT_PeConfig_TeamWork_UserID"].ToString();
                }
            }
            // The stored state is accepted only when the flag is exactly "1" and the stored user
            // id equals the current UserID. A file saved by another user, or one with no
            // properties at all, ends here with IsWorkStatus false and every other value
            // untouched.
            if (_IsWorkStatus != "1"||UserID!=_userID)
            {
                IsWorkStatus = false;
                return;
            }
            // Set to true before validation; each failed check below sets it back to false, so
            // true survives only when both main libraries are valid.
            IsWorkStatus = true;
            // The lists are replaced only once the status and user checks have passed, so a
            // rejected file leaves the previous lists in place.
            PeSentenceLibList = GetListFromString(_sentenceLibList, ",");
            PeTermLibList = GetListFromString(_termLibList, ",");
            try
            {
                // The main sentence library must be an integer that also appears in the stored
                // list; for example "12" with list "4,12," passes, while "" or "x" throws and
                // yields -1.
                MainSentenceLibID = int.Parse(_MainSentenceLib);
                if (!PeSentenceLibList.Contains(MainSentenceLibID))
                {
                    IsWorkStatus = false;
                    return;
                }
            }
            catch
            {
                MainSentenceLibID = -1;
                IsWorkStatus = false;
                return;
            }
            try
            {
                // Same rule for the term library: parse failure gives -1, and an id missing from
                // the list clears the status.
                MainTermLibID = int.Parse(_mainTermLib);
                if (!PeTermLibList.Contains(MainTermLibID))
                {
                    IsWorkStatus = false;
                    return;
                }
            }
            catch
            {
                MainTermLibID = -1;
                IsWorkStatus = false;
                return;
            }

            // Team values are copied as read; any that were not found stay as empty strings.
            TeamName = _teamName;
            TeamLeaderName = _teamLeaderName;
            TeamID = _teamID;
            TeamLeaderID = _teamLeaderID;



            // Same "source_target" parse and GetTcloudTypeID conversion as above; on a malformed
            // value the ids keep the -1 set by PeTeamConfigInit, or a raw source id if only the
            // second part is missing.
            string languageinfo = _languageInfo;
            try
            {
                string[] temp = languageinfo.Split('_');
                PeSrcLanguageID = int.Parse(temp[0]);
                PeTarLanguageID = int.Parse(temp[1]);
                PeSrcLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeSrcLanguageID);
                PeTarLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeTarLanguageID);

            }
            catch
            {

            }

        }

        /// <summary>
        /// 从文档中读取配置
        /// </summary>
        /// <param name="Doc"></param>
        private static void ReadPeConfigFromDoc(Document Doc)
        {
            // Unlike the Workbook overload, the whole read is wrapped in a try, so any COM or
            // parse failure is logged and forces IsWorkStatus false instead of reaching the
            // caller.
            try
            {
                //文档属性
                DocumentProperties aProps = Doc.CustomDocumentProperties as DocumentProperties;
                //属性列表

                List<string> keylist = new List<string>();
                // The same twelve names as the Workbook overload, collected in one pass by
                // ExistDocumentProperty.
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_MainTermLib");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TermLibList");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamName");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamID");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo");
                keylist.Add("Valdavia_iCAT_PeConfig_TeamWork_UserID");
                //Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus
                string _IsWorkStatus = "";
                //Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib
                string _MainSentenceLib = "";
                //Valdavia_iCAT_PeConfig_TeamWork_MainTermLib
                string _mainTermLib = "";
                //Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName
                string _workFileFullName = "";
                //Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList
                string _sentenceLibList = "";
                //Valdavia_iCAT_PeConfig_TeamWork_TermLibList
                string _termLibList = "";
                //Valdavia_iCAT_PeConfig_TeamWork_TeamName
                string _teamName = "";
                //Valdavia_iCAT_PeConfig_TeamWork_TeamID
                string _teamID = "";
                //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName
                string _teamLeaderName = "";
                //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID
                string _teamLeaderID = "";
                //Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo
                string _languageInfo = "";
                //Valdavia_iCAT_PeConfig_TeamWork_UserID
                string _userID = "";


                // As in the Workbook overload, dic is only read after ExistDocumentProperty has
                // assigned it and reported at least one match.
                Dictionary<string, DocumentProperty> dic;
                //获取到了属性 
                if (aProps!=null&& ExistDocumentProperty(aProps, keylist, out dic))
                {
                    //Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus"))
                    {
                        _IsWorkStatus = dic["Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib"))
                    {
                        _MainSentenceLib = dic["Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_MainTermLib
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_MainTermLib"))
                    {
                        _mainTermLib = dic["Valdavia_iCAT_PeConfig_TeamWork_MainTermLib"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName"))
                    {
                        _workFileFullName = dic["Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList"))
                    {
                        _sentenceLibList = dic["Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_TermLibList
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TermLibList"))
                    {
                        _termLibList = dic["Valdavia_iCAT_PeConfig_TeamWork_TermLibList"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_TeamName
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamName"))
                    {
                        _teamName = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamName"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_TeamName
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamName"))
                    {
                        _teamID = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamID"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName"))
                    {
                        _teamLeaderName = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName"))
                    {
                        _teamLeaderID = dic["Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo"))
                    {
                        _languageInfo = dic["Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo"].ToString();
                    }
                    //Valdavia_iCAT_PeConfig_TeamWork_UserID
                    if (dic.ContainsKey("Valdavia_iCAT_PeConfig_TeamWork_UserID"))
                    {
                        _userID = dic["Valdavia_iCAT_PeConfig_TeamWork_UserID"].ToString();
                    }
                }
                // Accepts the stored state only for flag "1" and a matching user id; otherwise the
                // status is cleared and nothing else changes.
                if (_IsWorkStatus != "1" || UserID != _userID)
                {
                    IsWorkStatus = false;
                    return;
                }
                // Provisionally true; the library checks below clear it again on failure.
                IsWorkStatus = true;
                PeSentenceLibList = GetListFromString(_sentenceLibList, ",");
                PeTermLibList = GetListFromString(_termLibList, ",");
                try
                {
                    // Parse failure or an id missing from the list ends the read with IsWorkStatus
                    // false, leaving the team and language values from before.
                    MainSentenceLibID = int.Parse(_MainSentenceLib);
                    if (!PeSentenceLibList.Contains(MainSentenceLibID))
                    {
                        IsWorkStatus = false;
                        return;
                    }
                }
                catch
                {
                    MainSentenceLibID = -1;
                    IsWorkStatus = false;
                    return;
                }
                try
                {
                    MainTermLibID = int.Parse(_mainTermLib);
                    if (!PeTermLibList.Contains(MainTermLibID))
                    {
                        IsWorkStatus = false;
                        return;
                    }
                }
                catch
                {
                    MainTermLibID = -1;
                    IsWorkStatus = false;
                    return;
                }

                // Team values are copied verbatim from the properties that were found.
                TeamName = _teamName;
                TeamLeaderName = _teamLeaderName;
                TeamID = _teamID;
                TeamLeaderID = _teamLeaderID;



                // Same split-and-convert as the Workbook overload, with the same partial-failure
                // behaviour.
                string languageinfo = _languageInfo;
                try
                {
                    string[] temp = languageinfo.Split('_');
                    PeSrcLanguageID = int.Parse(temp[0]);
                    PeTarLanguageID = int.Parse(temp[1]);
                    PeSrcLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeSrcLanguageID);
                    PeTarLanguageID = LanguageTypeTurner.GetTcloudTypeID(PeTarLanguageID);

                }
                catch
                {

                }
            }
            catch (System.Exception ex)
            {
                // Logged without rethrowing, so PeTeamConfigInit continues to ReSetTeamConfig(doc)
                // with the status now false.
                LogHelper.ErrorLog(ex);
                IsWorkStatus = false;
            }
        }

        #region  合作翻译相关 开始
        /// <summary>
        /// 是否自动启动
        /// </summary>
        public static bool AutoStart { get; set; }
        /// <summary>
        /// 自启动文件名
        /// </summary>
        public static string StartDocName { get; set; }
        /// <summary>
        /// 是否是工作状态
        /// </summary>
        public static bool IsWorkStatus { get; set; }
        /// <summary>
        /// 文档全名
        /// </summary>
        public static string DocFullName { get; set; }

        /// <summary>
        /// 源语言类型
        /// </summary>
        public static int PeSrcLanguageID { get; set; }

        /// <summary>
        /// 目标语言类型
        /// </summary>
        public static int PeTarLanguageID { get; set; }
        /// <summary>
        /// 最后一次选择的句库
        /// </summary>
        public static List<int> PeSentenceLibList { get; set; }
        /// <summary>
        /// 默认句库
        /// </summary>
        public static int MainSentenceLibID { get; set; }
        /// <summary>
        /// 最后一次选择的术语库
        /// </summary>
        public static List<int> PeTermLibList { get; set; }

        /// <summary>
        /// 主导术语库
        /// </summary>
        public static int MainTermLibID { get; set; }
        /// <summary>
        /// 团队名
        /// </summary>
        public static string TeamName { get; set; }
        /// <summary>
        /// 团队ID
        /// </summary>
        public static string TeamID { get; set; }

        /// <summary>
        /// 负责人姓名
        /// </summary>
        public static string TeamLeaderName { get; set; }

        /// <summary>
        /// 负责人ID
        /// </summary>
        public static string TeamLeaderID { get; set; }

        #region
        /// <summary>
        /// 修改配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static void WriteTermPathToDoc(string key, string value, Workbook wb)
        {
            // Updates the named custom property if it exists, otherwise adds a new string
            // property. Every failure is swallowed: with a null property collection the lookup
            // returns false, the Add call throws, and the catch hides it, so callers cannot tell
            // whether the write happened.
            try
            {
                //文档属性
                DocumentProperties aProps = wb.CustomDocumentProperties as DocumentProperties;
                //属性
                DocumentProperty rProp = null;
                //是否有
                bool exist = ExistDocumentProperty(aProps, key, out rProp);
                //获取到了属性
                if (exist && rProp != null)
                {
                    // Reuses the property that already has this name instead of adding another
                    // entry under the same name.
                    rProp.Value = value;
                }
                else
                {
                    //添加
                    object oMissing = System.Reflection.Missing.Value;
                    // Added as a plain string property that is not linked to content;
                    // Missing.Value fills the optional link-source argument of the COM call.
                    aProps.Add(key, false, MsoDocProperties.msoPropertyTypeString, value, oMissing);
                }
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// 修改配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static void WriteTermPathToDoc(string key, string value, Document aDoc)
        {
            // Same find-then-update-or-add logic as the Workbook overload, applied to the Word
            // document's custom properties, and with failures swallowed in the same way.
            try
            {
                //文档属性
                DocumentProperties aProps = aDoc.CustomDocumentProperties as DocumentProperties;
                //属性
                DocumentProperty rProp = null;
                //是否有
                bool exist = ExistDocumentProperty(aProps, key, out rProp);
                //获取到了属性
                if (exist && rProp != null)
                {
                    rProp.Value = value;
                }
                else
                {
                    //添加
                    object oMissing = System.Reflection.Missing.Value;
                    // Added as an unlinked string property, with Missing.Value for the optional
                    // link source.
                    aProps.Add(key, false, MsoDocProperties.msoPropertyTypeString, value, oMissing);
                }
            }
            catch
            {
                
            }
        }
 
        /// <summary>
        /// 字符串转整数列表
        /// </summary>
        /// <param name="data"></param>
        /// <param name="splitSign"></param>
        /// <returns></returns>
        private static List<int> GetListFromString(string data, string splitSign)
        {
            // Never returns null; any failure gives an empty or partial list. For example "3,7,,x,
            // 9" splits into ["3","7","x"," 9"] because empty entries are removed; "x" fails to
            // parse and is skipped, and int.Parse allows the surrounding space, so the result is
            // [3,7,9].
            List<int> outlist = new List<int>();
            try
            {
                // A null data string makes Split throw NullReferenceException, which the outer
                // catch absorbs, so the empty list is returned.
                string[] strs = data.Split(new string[] { splitSign }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in strs)
                {
                    try
                    {
                        outlist.Add(int.Parse(item));
                    }
                    catch
                    {
                        // Non-numeric or overflowing entries, such as "99999999999", are skipped
                        // one by one rather than failing the whole list.
                        continue;
                    }
                }
            }
            catch
            {
            }
            return outlist;
        }


        /// <summary>
        /// 整数列表转字符串
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="splitSign"></param>
        /// <returns></returns>
        private static string GetStringFronList(List<int> dataList, string splitSign)
        {
            // Every item is followed by the separator, so [3,7] becomes "3,7," and an empty list
            // becomes "". GetListFromString drops the trailing empty entry, so the two round-trip.
            // A null list throws here, and ReSetTeamConfig's catch logs it.
            System.Text.StringBuilder restr = new System.Text.StringBuilder();
            foreach (int item in dataList)
            {
                restr.Append(item.ToString()).Append(splitSign);
            }
            return restr.ToString();
        }

        /// <summary>
        /// 是否存在指定属性
        /// </summary> 
        /// <param name="aProps"></param>
        /// <param name="key"></param>
        /// <param name="rProp"></param> 
        /// <returns></returns>
        private static bool ExistDocumentProperty(DocumentProperties aProps, string key, out DocumentProperty rProp)
        {
            // Linear scan over the collection with a case-sensitive name comparison; the first
            // property with that exact name wins. A null collection returns false with rProp null.
            bool res = false;
            rProp = null;
            try
            {
                if (aProps != null)
                {
                    foreach (DocumentProperty aProp in aProps)
                    {
                        if (aProp.Name == key)
                        {
                            rProp = aProp;
                            res = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A COM failure during enumeration is logged and the method reports false with
                // rProp null, because a match breaks out of the loop before anything else can
                // throw.
                LogHelper.ErrorLog(ex);
            }
            return res;
        }
        /// <summary>
        /// 是否存在指定属性
        /// </summary> 
        /// <param name="aProps"></param>
        /// <param name="keyList"></param>
        /// <param name="rPropDic"></param> 
        /// <returns></returns>
        private static bool ExistDocumentProperty(DocumentProperties aProps, List<string> keyList, out Dictionary<string, DocumentProperty> rPropDic)
        {
            // Returns true if at least one listed name was found. After the call rPropDic is a
            // dictionary holding only the names that were found (built first inside the try), or
            // null if the dictionary could not be built.
            bool res = false;
            rPropDic = null;

            try
            {
                rPropDic = new Dictionary<string, DocumentProperty>();
                if (aProps != null)
                {
                    int index = -1;
                    string key;
                    foreach (DocumentProperty aProp in aProps)
                    {
                        // FindIndex compares each property name against the key list with
                        // case-sensitive equality; properties whose names are not listed are
                        // ignored.
                        index = keyList.FindIndex(c => c == aProp.Name);
                        if (index != -1)
                        {
                            key = keyList[index];
                            // If the collection holds two properties with the same listed name,
                            // the later one replaces the earlier one in the dictionary.
                            if (rPropDic.ContainsKey(key))
                            {
                                rPropDic[key] = aProp;
                            }
                            else
                            {
                                rPropDic.Add(key, aProp);
                            }
                            res = true;
                        }

                        // Stops scanning once every listed name has been found. If the key list
                        // contains a duplicate name, the counts never match and the whole
                        // collection is scanned.
                        if (keyList.Count == rPropDic.Count)
                        {
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On an enumeration error the method still returns whatever it matched before the
                // failure, so res can be true with a partial dictionary.
                LogHelper.ErrorLog(ex);
            }
            return res;
        }

        /// <summary>
        /// 记录工作组配置
        /// </summary>
        public static void ReSetTeamConfig(Workbook wb)
        {
            // Records the current state. PeConfig.ini always receives AutoStart "0" and the status
            // flag, and the workbook always receives the status flag. The other eleven properties
            // are written only while IsWorkStatus is true; when it is false they stay in the
            // workbook unchanged, but the "0" flag makes ReadPeConfigFromDoc reject them.
            try
            {
                string filepath = ConfigEnvironment.WorkPath + "PeConfig.ini";
                IniFile SpFileInifile = new IniFile(filepath);
                SpFileInifile.IniWriteValue("WorkTeam", "AutoStart", "0");
                SpFileInifile.IniWriteValue("WorkTeam", "IsWorkStatus", IsWorkStatus ? "1" : "0");
                // Written even when false, so a workbook whose state was rejected records "0" and
                // will not be accepted again by ReadPeConfigFromDoc.
                WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus", IsWorkStatus ? "1" : "0", wb);
                if (IsWorkStatus)
                {
                    // Stores the current user, so ReadPeConfigFromDoc accepts this state again
                    // only for the same user.
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_UserID", UserID, wb);

                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib", MainSentenceLibID.ToString(), wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_MainTermLib", MainTermLibID.ToString(), wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName", wb.FullName, wb);
                    // Lists are stored with a trailing comma, for example "4,12,", which
                    // GetListFromString reads back as [4,12].
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList", GetStringFronList(PeSentenceLibList, ","), wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TermLibList", GetStringFronList(PeTermLibList, ","), wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamName", TeamName, wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamID", TeamID, wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName", TeamLeaderName, wb);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID", TeamLeaderID, wb);
                    // In memory the language ids hold values returned by GetTcloudTypeID. Here
                    // each one is passed through GetTermVersionTypeID and the two are joined as
                    // "source_target", the form that the readers split on '_' and convert with
                    // GetTcloudTypeID again.
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo", string.Format("{0}_{1}",
                                             LanguageTypeTurner.GetTermVersionTypeID(PeSrcLanguageID),
                                             LanguageTypeTurner.GetTermVersionTypeID(PeTarLanguageID)), wb);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged after any writes that already succeeded, so the INI and the
                // workbook may hold only part of the new state.
                LogHelper.ErrorLog("记录工作组配置出错", ex);
            }
        }

        /// <summary>
        /// 记录工作组配置
        /// </summary>
        public static void ReSetTeamConfig(Document doc)
        {
            // Same write-back as the Workbook overload, into PeConfig.ini and the Word document's
            // custom properties; the remaining eleven properties are written only while
            // IsWorkStatus is true.
            try
            {
                string filepath = ConfigEnvironment.WorkPath + "PeConfig.ini";
                IniFile SpFileInifile = new IniFile(filepath);
                SpFileInifile.IniWriteValue("WorkTeam", "AutoStart", "0");
                SpFileInifile.IniWriteValue("WorkTeam", "IsWorkStatus", IsWorkStatus ? "1" : "0");
                // Written even when false, so the document records a rejected state as "0".
                WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_IsWorkStatus", IsWorkStatus ? "1" : "0", doc);
                if (IsWorkStatus)
                {
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_UserID", UserID, doc);

                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_MainSentenceLib", MainSentenceLibID.ToString(), doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_MainTermLib", MainTermLibID.ToString(), doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_WorkFileFullName", doc.FullName, doc);
                    // Library lists are stored with a trailing separator, which GetListFromString
                    // ignores when reading them back.
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_SentenceLibList", GetStringFronList(PeSentenceLibList, ","), doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TermLibList", GetStringFronList(PeTermLibList, ","), doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamName", TeamName, doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamID", TeamID, doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderName", TeamLeaderName, doc);
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_TeamLeaderID", TeamLeaderID, doc);
                    // Stored as GetTermVersionTypeID of each id, joined by '_';
                    // ReadPeConfigFromDoc converts the parts back with GetTcloudTypeID.
                    WriteTermPathToDoc("Valdavia_iCAT_PeConfig_TeamWork_LanguageInfo", string.Format("{0}_{1}",
                                             LanguageTypeTurner.GetTermVersionTypeID(PeSrcLanguageID),
                                             LanguageTypeTurner.GetTermVersionTypeID(PeTarLanguageID)), doc);
                }
            }
            catch (System.Exception ex)
            {
                // Logged only; any properties written before the failure remain in the document.
                LogHelper.ErrorLog("记录工作组配置出错", ex);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Loaded as true only when SysConfig.ini holds "1", and saved as "1" or "0" by SaveConfig.
        /// </summary>
        public static bool NeedUper { get; set; }

        /// <summary>
        /// Holds either a folder that existed when PeCommonConfigInit ran or an empty string.
        /// SaveConfig writes it back as it stands.
        /// </summary>
        public static string ExportTranslationPath { get; set; }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static void SaveConfig()
        {
            // Writes the current static values back to the TCloudTerm section, using the same path
            // rule as PeCommonConfigInit (WorkPath must end with a separator).
            string filepath = ConfigEnvironment.WorkPath + "SysConfig.ini";
            IniFile tcloudini = new IniFile(filepath);
            tcloudini.IniWriteValue("TCloudTerm", "UserName", UserName);
            tcloudini.IniWriteValue("TCloudTerm", "Password", Password);
            tcloudini.IniWriteValue("TCloudTerm", "UserID", StartDocName);
            tcloudini.IniWriteValue("TCloudTerm", "HostUrl", HostUrl);
            // HasLogedIn.ToString gives "True" or "False", which bool.Parse in PeCommonConfigInit
            // reads back; the same holds for AutoLogin and IsRecord below.
            tcloudini.IniWriteValue("TCloudTerm", "IsLoggedInTermCloud", HasLogedIn.ToString());
            tcloudini.IniWriteValue("TCloudTerm", "AutoLogin", AutoLogin.ToString());
            tcloudini.IniWriteValue("TCloudTerm", "Token", Token);
            tcloudini.IniWriteValue("TCloudTerm", "RegisterUrl", RegisterUrl);
            tcloudini.IniWriteValue("TCloudTerm", "IsRecord", IsRecord.ToString());
            tcloudini.IniWriteValue("TCloudTerm", "DocFilename", StartDocName);
            // Stored as "1"/"0" because PeCommonConfigInit treats only "1" as true.
            tcloudini.IniWriteValue("TCloudTerm", "NeedUper", NeedUper ? "1" : "0");
            tcloudini.IniWriteValue("TCloudTerm", "ExportTranslationPath", ExportTranslationPath);

            //PE配置文件路径
            filepath = ConfigEnvironment.WorkPath + "PeConfig.ini";
            IniFile PeFileInifile = new IniFile(filepath);
            // Clears AutoStart in PeConfig.ini, so the next PeCommonConfigInit reads AutoStart as
            // false unless something sets the key back to "1" in between. ReSetTeamConfig clears
            // the same key.
            PeFileInifile.IniWriteValue("WorkTeam", "AutoStart", "0");
        }
    }
}
