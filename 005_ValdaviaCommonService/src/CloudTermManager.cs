/*
 * Keeps the term-cloud state that lives outside the database. That state is a login flag in
 * SysConfig.ini under the working path, the term libraries read through TermBLL, and the JSON form
 * of the user's checked-library records. The flag is read and written through IniFile, and only
 * when the INI file already exists. Library rows are mapped one by one from a DataTable into
 * TermLibrary objects. The JSON helpers catch their own exceptions and fall back to an empty list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;
using System.IO;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 术语云管理工具
    /// </summary>
    public class CloudTermManager
    {
        #region IsLoggedInTermCloud：系统上次是否登入了术语云

        private static readonly string SYSCONFIG_FILE = ConfigEnvironment.WorkPath + "SysConfig.ini";

        /// <summary>
        /// Writes the flag as bool.ToString(), that is "True" or "False", which GetCloudTermLogged
        /// parses back; a missing INI file is not created, so the call then does nothing.
        /// </summary>
        public static void SetCloudTermLogged(bool isLogged)
        {
            if (!File.Exists(SYSCONFIG_FILE))
            {
                return;
            }
            IniFile i = new IniFile(SYSCONFIG_FILE);
            i.IniWriteValue("TCloudTerm", "IsLoggedInTermCloud", isLogged.ToString());
        }

        public static bool GetCloudTermLogged()
        {
            bool logged = false;
            if (File.Exists(SYSCONFIG_FILE))
            {
                IniFile i = new IniFile(SYSCONFIG_FILE);
                string str = i.IniReadValue("TCloudTerm", "IsLoggedInTermCloud");
                // bool.TryParse sets logged to false when the stored text is missing or not a
                // boolean, so both exits yield false in that case.
                if (bool.TryParse(str, out logged))
                {
                    return logged;
                }
            }
            return logged;
        }
        #endregion

        #region TERMCLOUDLIBINFO_FILE：存储术语云中的术语库信息
        private static readonly string TERMCLOUDLIBINFO_FILE = ConfigEnvironment.WorkPath + "TermCloudLibInfo.dat";
        /// <summary>
        /// 获取术语云词库信息
        /// </summary>
        /// <returns></returns>
        public static TermLib GetCloudTermLib()
        {
            TermLib returnCatStruct = new TermLib();
            var oTermLibTable = TermBLL.GetTermLibTable();
            var libList = new List<TermLibrary>();
            TermLibrary lib;
            // Each column must hold integer text or a string: int.Parse of an empty DBNull text or
            // a cast of DBNull to String throws, and the whole call fails.
            foreach (System.Data.DataRow oDataRow in oTermLibTable.Rows)
            {
                lib = new TermLibrary();
                lib.Id = int.Parse(oDataRow["TermDBID"].ToString());
                lib.LibraryId = int.Parse(oDataRow["TermCloudID"].ToString());
                lib.LibraryName = (String)oDataRow["TermDBName"];
                lib.SourceLanguageId = int.Parse(oDataRow["SourceLID"].ToString());
                lib.TargetLanguageId = int.Parse(oDataRow["TargetLID"].ToString());
                lib.Explain = (String)oDataRow["DBDescription"];
                lib.Labels = oDataRow["DBSign"];
                libList.Add(lib);
            }
            returnCatStruct.Libraries = libList;
            // Result becomes true only when at least one row was mapped; an empty table leaves it
            // at its initial value.
            if (libList.Count > 0)
            {
                returnCatStruct.Result = true;
            }
            return returnCatStruct;
        }
        #endregion

        #region 序列化和反序列化术语库选择记录
        public static String SerializeTermChecked(List<CloudTermChecked> cloudTermCheckedList)
        {
            try
            {
                return JsonConvert.SerializeObject(cloudTermCheckedList, Newtonsoft.Json.Formatting.Indented);
            }
            catch
            {
                // On a serialization failure the caller still gets valid JSON, that of an empty
                // list.
                return JsonConvert.SerializeObject(new List<CloudTermChecked>(), Newtonsoft.Json.Formatting.Indented);
            }
        }

        public static List<CloudTermChecked> DeserializeTermChecked(String cloudTermCkJson)
        {
            try
            {
                // Null or empty input yields an empty list, and so does malformed JSON, through
                // the catch below.
                if (cloudTermCkJson == null || cloudTermCkJson == String.Empty)
                {
                    return new List<CloudTermChecked>();
                }
                return JsonConvert.DeserializeObject<List<CloudTermChecked>>(cloudTermCkJson);
            }
            catch
            {
                return new List<CloudTermChecked>();
            }
        }

        #endregion
    }
}
