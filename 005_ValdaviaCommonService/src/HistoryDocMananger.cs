/*
 * Keeps a recent-documents list in history.txt under the work path, one tab-separated line per
 * document: full name, name, last-modified and created times as Unix seconds, term ID, and
 * optionally a user ID. Each update reads the whole file through GetHistoryRecoerd, edits the list
 * in memory and rewrites the entire file as UTF-8 with CRLF line endings. ReSetHistory also stores
 * the last reset request in ReSetSign.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 文档记录管理类
    /// </summary>
    public static class HistoryDocMananger
    {
        /// <summary>
        /// 最后一次历史文档点击时产生的用于重置记录的信息
        /// </summary>
        public static string ReSetSign { get; set; }

        /// <summary>
        /// 记录最近编辑的文档
        /// </summary>        
        public static void RecordHistoryDoc(string fullName, string docName, string termID)
        {
            //获取历史记录
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Records are matched by substring on "fullName<TAB>docName", so the first line
            // containing that pair anywhere is taken as this document's record.
            string sign = string.Format("{0}\t{1}", fullName, docName);
            string createDate = "";
            string lastModifyDate = ((int)ts.TotalSeconds).ToString();
            string newRecord = "";

            List<string> stringList = GetHistoryRecoerd();

            int index = stringList.FindIndex((string c) => { return c.IndexOf(sign) != -1; });
            if (index != -1)
            {
                string oldHistory = stringList[index];
                // Field 3 holds the creation time, carried over from the old line; a document seen
                // for the first time gets the current time for both dates. The rebuilt line has
                // five fields, so a user ID added by ReSetHistory is not carried over.
                createDate = oldHistory.Split('\t')[3];//取出创建日期
                stringList.RemoveAt(index);
            }
            if (createDate == string.Empty)
            {
                newRecord = string.Format("{0}\t{1}\t{2}\t{3}\t{4}", fullName, docName, lastModifyDate, lastModifyDate, termID);
            }
            else
            {
                newRecord = string.Format("{0}\t{1}\t{2}\t{3}\t{4}", fullName, docName, lastModifyDate, createDate, termID);
            }


            // The old line was removed above, so inserting at index 0 keeps each document once and
            // orders the list by most recent edit.
            stringList.Insert(0, newRecord);
            StringBuilder sb = new StringBuilder();
            foreach (var item in stringList)
            {
                sb.Append(item).Append("\r\n");
            }

            string path = ConfigEnvironment.WorkPath + "history.txt";
            FileInfo fi = new FileInfo(path);
            byte[] buffer = Encoding.UTF8.GetBytes(sb.ToString());
            // FileInfo.Create truncates an existing file, so this write replaces the whole history
            // rather than appending.
            FileStream fs = fi.Create();
            fs.Write(buffer, 0, buffer.Length);
            fs.Close();
        }

        /// <summary>
        /// 重置历记录中的用户id项
        /// </summary>
        public static void ReSetHistory(string fullName, string docName, string userID)
        {
            // The sign joins the three values with asterisks and is set even when no matching
            // record exists.
            ReSetSign = string.Format("{0}*{1}*{2}", fullName, docName, userID);
            string sign = string.Format("{0}\t{1}", fullName, docName);

            List<string> stringList = GetHistoryRecoerd();
            int index = stringList.FindIndex((string c) => { return c.IndexOf(sign) != -1; });
            if (index != -1)
            {
                string oldHistory = stringList[index];
                string[] arrayRecord = oldHistory.Split('\t');
                // A five-field line gains the user ID as a sixth field; a six-field line has it
                // replaced, returning without any write when it already matches; lines of other
                // lengths are written back unchanged.
                if (arrayRecord.Length == 5)
                {
                    oldHistory += "\t" + userID;
                }
                else if (arrayRecord.Length == 6)
                {
                    if (arrayRecord[5] == userID)
                    {
                        return;
                    }
                    arrayRecord[5] = userID;
                    oldHistory = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", arrayRecord[0], arrayRecord[1], arrayRecord[2], arrayRecord[3], arrayRecord[4], arrayRecord[5]);
                }

                stringList[index] = oldHistory;

                StringBuilder sb = new StringBuilder();
                foreach (var item in stringList)
                {
                    sb.Append(item).Append("\r\n");
                }

                string path = ConfigEnvironment.WorkPath + "history.txt";
                FileInfo fi = new FileInfo(path);
                byte[] buffer = Encoding.UTF8.GetBytes(sb.ToString());
                FileStream fs = fi.Create();
                fs.Write(buffer, 0, buffer.Length);
                fs.Close();
            }
        }

        /// <summary>
        /// 获取历史记录
        /// </summary>
        /// <returns> </returns>
        private static List<string> GetHistoryRecoerd()
        {
            // A missing file is created empty. A line with fewer than five tab fields, blank lines
            // included, deletes and recreates the file and stops reading; lines read before it
            // stay in the returned list and are restored by the caller's rewrite.
            List<string> stringList = new List<string>();
            string path = ConfigEnvironment.WorkPath + "history.txt";
            if (!File.Exists(path))
            {
                FileStream fs = File.Create(path);
                fs.Close();
            }
            else
            {
                string[] arry = File.ReadAllLines(path);
                foreach (var item in arry)
                {
                    if (item.Split('\t').Length < 5)
                    {
                        File.Delete(path);
                        FileStream fs = File.Create(path);
                        fs.Close();
                        break;
                    }
                    if (!string.IsNullOrEmpty(item))
                    {
                        stringList.Add(item);
                    }
                }
            }
            return stringList;
        }

    }
}
