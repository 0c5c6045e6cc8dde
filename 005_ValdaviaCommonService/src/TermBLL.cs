/*
 * Reads terminology entries from the SQLite database at ConnectionString (table maintable) and
 * maintains a term-library catalogue (table TermDBInfo) in TermLibInfo.db3 under the work path.
 * All queries run through one static SQLiteHelper whose connectionString each method sets just
 * before use, because the methods alternate between the two database files. RefrushTermLibTable
 * reloads the catalogue into the static TermLibInfoTable, which the catalogue methods re-read
 * after refreshing. initTermLib rebuilds the catalogue by registering each distinct document and
 * project found in the main data file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Valdavia.Framework.Log;
using Valdavia.Framework.Utility;
using Valdavia.Common.Data;
using System.Linq;
using System.Text;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 工作台术语业务 
    /// </summary>
    public class TermBLL
    {

        /// <summary>
        /// 连接字符串
        /// </summary>
        private static string _ConnectionString;
        public static string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }
        /// <summary>
        /// Shared by every method. Its connectionString is overwritten per call, so each query must
        /// set it immediately before running.
        /// </summary>
        private static SQLiteHelper SQLiteHelper = new SQLiteHelper();

        /// <summary>
        /// 术语详细信息库路径
        /// </summary>
        public static string TermLibDBConnString { get; set; }

        /// <summary>
        /// Catalogue rows ordered by TermDBID descending. It stays null until RefrushTermLibTable
        /// first loads it.
        /// </summary>
        private static DataTable TermLibInfoTable { get; set; }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        ///  软件左侧边栏下的术语库
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="pageIndexStart"></param>
        /// <param name="pageSize"></param>
        /// <param name="srcLanID"></param>
        /// <param name="tarLanID"></param>
        /// <returns></returns>
        public static DataSet GetTremForFireTerm(string projectID, int pageIndexStart, int pageSize, int srcLanID, int tarLanID)
        {
            DataSet valResult = null;
            try
            {
                System.Text.StringBuilder sqlCmd = new System.Text.StringBuilder();

                sqlCmd.Append(@"select source,target,LID,Speciality,ProjectID from maintable where datatype=0 and subdatatype=0 and deletetime=0.0 and SourceLanguageID=" + srcLanID + " and TargetLanguageID=" + tarLanID);
                // A null or empty projectID leaves the project unfiltered.
                if (projectID != null && (projectID.Length) > 0)
                {
                    sqlCmd.Append(@" and projectID='" + EscapeSql(projectID) + @"' ");
                }

                // Page numbers start at 1, and pageIndexStart of 0 or less returns every row.
                // Example: page 3 with size 20 gives Limit 20 Offset 40.
                if (pageIndexStart > 0)
                {
                    sqlCmd.Append(@" Limit " + pageSize + @" Offset " + ((pageIndexStart) - 1) * pageSize + @" ");
                }

                SQLiteHelper.connectionString = ConnectionString;
                valResult = SQLiteHelper.Query(sqlCmd.ToString());

            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(ex);
                return null;
            }
            return valResult;
        }

        /// <summary>
        /// 获取术语表单中的数据
        /// </summary>
        /// <param name="srcTxt"></param>
        /// <param name="chooseType"></param>
        /// <param name="srcLanID"></param>
        /// <param name="tarLanID"></param>
        /// <returns></returns>
        public static List<MatchTerm> GetTermForPicForm(string srcTxt,List<string> chooseType, int srcLanID, int tarLanID)
        {
            List<MatchTerm> termListResult = new List<MatchTerm>();
            if (chooseType.Count < 1)
            {
                return termListResult;
            }
            // Builds a quoted IN list. For example, [a, b] becomes 'a','b' once the trailing comma
            // is cut.
            string idStr = "";
            foreach (var item in chooseType)
            {
                idStr += "'"+EscapeSql(item) +"'" + ",";
            }
            if(idStr.EndsWith(","))
            {
                idStr = idStr.Substring(0, idStr.Length - 1);
            }
            try
            {
                DataSet termSet = null;
                    System.Text.StringBuilder sqlCmd = new System.Text.StringBuilder();

                    MatchTerm match = new MatchTerm();

                    sqlCmd.Append(@"select Addtime,AuditTag, source,target,LID,Speciality,ProjectID from maintable where datatype=0 and subdatatype=0 and deletetime=0.0 and SourceLanguageID=" + srcLanID + " and TargetLanguageID=" + tarLanID);
                    sqlCmd.Append(@" and ProjectID in (" + idStr + @") ");

                    SQLiteHelper.connectionString = ConnectionString;
                    termSet = SQLiteHelper.Query(sqlCmd.ToString());

                    match = new MatchTerm();
                    if (termSet.Tables.Count > 0 && termSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (var item in termSet.Tables[0].Rows)
                        {
                            match = new MatchTerm();
                            // Any row that fails to parse is skipped silently. Examples are an
                            // AuditTag that is not True/False, or a column that is not a byte
                            // array, since decoding null throws.
                            try
                            {
                                //是否已审核
                                match.AuditTag = bool.Parse((item as DataRow)["AuditTag"].ToString());

                                match.Source = Encoding.UTF8.GetString((item as DataRow)["source"] as byte[]).Trim();//原文
                                // Rows whose source text does not appear in srcTxt are dropped
                                // before the remaining columns are read.
                                if (srcTxt.IndexOf(match.Source) == -1)
                                {
                                    continue;
                                }
                                match.Comefrom = Encoding.UTF8.GetString((item as DataRow)["ProjectID"] as byte[]).Trim();//术语库ID
                                match.Target = Encoding.UTF8.GetString((item as DataRow)["target"] as byte[]).Trim();//译文                                                                                                                 
                                termListResult.Add(match);//将内容存入结果集
                            }
                            catch
                            {
                            }
                        }
                    }
            }
            //如果出错，那么默认排除该术语库
            catch (Exception ex)
            {
                LogHelper.ErrorLog(ex);
                return termListResult;
            }
            // Second pass, in query order: when a term's source still occurs in the remaining
            // text, all of its occurrences are removed and every match sharing that source is
            // kept. Terms inside text already consumed then drop out. For example, with "red apple
            // tree" and matches "red apple" then "apple", only "red apple" survives. Same-source
            // duplicates are added once, through FindAll.
            string srcTxtTemp = srcTxt;
            List<MatchTerm> termListResultTemm = new List<MatchTerm>();
            foreach (var item in termListResult)
            {
                if (srcTxtTemp.IndexOf(item.Source) != -1)
                {
                    srcTxtTemp = srcTxtTemp.Replace(item.Source, "");
                    var txt = item.Source;
                    List<MatchTerm> liss = termListResult.FindAll(c => c.Source == txt);
                    termListResultTemm.AddRange(liss);
                }
            }
            return termListResultTemm;
        }
        

        /// <summary>
        /// 添加术语表后,判断术语库 数据库文件中有没有关联该数据库
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool HasSameLib(string dbName, out List<TermLibInfo> result)
        {
            RefrushTermLibTable();

            DataRow[] rows = TermLibInfoTable.Select(string.Format("TermDBName ='{0}'", EscapeSql(dbName)));
            if (rows.Count() > 0)
            {
                result = new List<TermLibInfo>();
                TermLibInfo temp = new TermLibInfo();

                foreach (DataRow row in rows)
                {
                    temp.Description = row["DBDescription"].ToString();
                    temp.Sign = row["DBSign"].ToString();
                    temp.SourceLID = row["SourceLID"].ToString();
                    temp.TargetLID = row["TargetLID"].ToString();
                    temp.TermCloudID = row["TermCloudID"].ToString();
                    temp.TermLibDBID = row["TermDBID"].ToString();
                    temp.TermLibName = row["TermDBName"].ToString();
                    result.Add(temp);
                    // A fresh object for each row keeps the list entries distinct.
                    temp = new TermLibInfo();
                }
                return true;
            }
            result = new List<TermLibInfo>();
            return false;
        }

        /// <summary>
        /// 术语添加后，在术语库数据库文件中添加记录
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="cloudID"></param>
        /// <param name="sourceLID"></param>
        /// <param name="targetLID"></param>
        /// <param name="sign"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public static int AddTermLibInfo(string dbName,  string cloudID,string sourceLID, string targetLID, string sign, string description)
        {
            List<TermLibInfo> blRst = new List<TermLibInfo>();
            if (HasSameLib(dbName, out blRst))
            {
                LogHelper.ErrorLog(new ApplicationException("存在一个重名的术语库，术语库添加失败"));
                return -1;
            }
            TermLibDBConnString = string.Format(@"Data Source={0}\data\TermLibInfo.db3", ConfigEnvironment.WorkPath);
            int valResult = 0;
            try
            {
                string sqlCmd = string.Format(@"INSERT INTO TermDBInfo(TermDBName,TermCloudID,SourceLID,TargetLID,DBSign,DBDescription) VALUES('{0}','{1}','{2}','{3}','{4}','{5}')",
                    EscapeSql(dbName), EscapeSql(cloudID), EscapeSql(sourceLID), EscapeSql(targetLID), EscapeSql(sign), EscapeSql(description));
                SQLiteHelper.connectionString = TermLibDBConnString;
                valResult = SQLiteHelper.ExecuteSql(sqlCmd);

                if (valResult == 1)
                {
                    RefrushTermLibTable();
                    // Rows[0] holds the highest TermDBID because of the descending sort, and that
                    // row is taken as the one just inserted.
                    valResult = int.Parse(TermLibInfoTable.Rows[0]["TermDBID"].ToString());
                }
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(ex);
                return -1;
            }
            return valResult;
        }

        /// <summary>
        /// 判断术语库数据库中是否有数据
        /// </summary>
        /// <returns></returns>
        public static bool HasTermLibData()
        {
            // Counts as having data only with two or more catalogue rows; one row returns false.
            RefrushTermLibTable();

            return TermLibInfoTable.Rows.Count > 1;
        }

        /// <summary>
        /// 获取术语库数据表 
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTermLibTable()
        {
            DataTable table;
            RefrushTermLibTable();
            // Clone copies only the schema. Each row is then copied column by column into a new
            // row, so the caller gets a table separate from the cached one.
            table = TermLibInfoTable.Clone();
            DataRow row = table.NewRow();
            foreach (DataRow item in TermLibInfoTable.Rows)
            {
                row["TermDBID"] = item["TermDBID"];
                row["TermDBName"] = item["TermDBName"];
                row["TermCloudID"] = item["TermCloudID"];

                row["SourceLID"] = item["SourceLID"];
                row["TargetLID"] = item["TargetLID"];
                row["DBSign"] = item["DBSign"];
                row["DBDescription"] = item["DBDescription"];
                table.Rows.Add(row);
                row = table.NewRow();
            }
            return table;
        }

        /// <summary>
        /// 修复术语库数据
        /// </summary>
        public static void FixTermLibData()
        {
            // Rebuilds the catalogue from the main data whenever fewer than two catalogue rows
            // exist.
            if (!HasTermLibData())
            {
                initTermLib();
            }
        }

        /// <summary>
        /// 刷新术语库数据表
        /// </summary>
        private static void RefrushTermLibTable()
        {
            TermLibDBConnString = string.Format(@"Data Source={0}\data\TermLibInfo.db3", ConfigEnvironment.WorkPath);
            if (TermLibDBConnString == "")
            {
                return;
            }
            string sqlCmd = @"SELECT TermDBID,TermDBName,TermCloudID,SourceLID,TargetLID,DBSign,DBDescription FROM TermDBInfo ORDER BY TermDBID DESC";
            SQLiteHelper.connectionString = TermLibDBConnString;
            // If the query yields no table, the previously cached TermLibInfoTable is kept.
            DataSet DS = SQLiteHelper.Query(sqlCmd);
            if (DS.Tables.Count > 0)
            {
                TermLibInfoTable = DS.Tables[0];
            }
        }

        /// <summary>
        /// 删除术语表
        /// </summary>
        /// <param name="libID"></param>
        /// <returns></returns>
        public static int DeleteTermLibInfo(string libID)
        {
            // Deletes the catalogue row by TermDBID. Errors are logged and 0 is returned, and the
            // cached table is updated only on the next refresh.
            TermLibDBConnString = string.Format(@"Data Source={0}\data\TermLibInfo.db3", ConfigEnvironment.WorkPath);
            if (TermLibDBConnString == "")
            {
                return -1;
            }
            int valResult = 0;
            try
            {
                string sqlCmd = string.Format(@"DELETE FROM TermDBInfo WHERE TermDBID ='{0}'", EscapeSql(libID));
                SQLiteHelper.connectionString = TermLibDBConnString;
                valResult = SQLiteHelper.ExecuteSql(sqlCmd);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(ex);
            }
            return valResult;
        }

        /// <summary>
        /// 初始化术语表
        /// </summary>
        public static void initTermLib()
        {
            // Sets both connection strings and then registers each distinct DocID/project/language
            // row through AddTermLibInfo. That call refreshes the catalogue per row and rejects
            // names already present.
            TermLibDBConnString = string.Format(@"Data Source={0}\data\TermLibInfo.db3", ConfigEnvironment.WorkPath);
            ConnectionString = string.Format(@"Data Source={0}\data\WSTDB.dat", ConfigEnvironment.WorkPath);
            string sqlCmd = @"Select distinct DocID,projectID,SourceLanguageID,TargetLanguageID FROM mainTable WHERE DocID IS NOT NULL";
            SQLiteHelper.connectionString = ConnectionString;
            DataSet ds = SQLiteHelper.Query(sqlCmd);
            List<string> lis = new List<string>();
            // Assumes the query returned at least one table.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string projectID, sourceLID, targetLID, cloudID;
                int ji;
                projectID = Encoding.UTF8.GetString(row["projectID"] as byte[]).Trim();//术语库名称~实名
                sourceLID = row["SourceLanguageID"].ToString();//源语言
                targetLID = row["TargetLanguageID"].ToString();//目标语言
                cloudID = Encoding.UTF8.GetString(row["DocID"] as byte[]).Trim();//云ID                               
                // AddTermLibInfo returns the new TermDBID on success, so ji equals 1 only when
                // that ID is 1.
                ji = AddTermLibInfo(projectID, cloudID, sourceLID, targetLID, "", "");
                if (ji == 1)
                {
                    lis.Add(projectID);
                }
            }
        }
    }
}
