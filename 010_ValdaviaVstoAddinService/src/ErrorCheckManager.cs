/*
 * Builds an error report from checked segments. Filter keeps the segments that have a non-empty
 * result for any selected check type. It then joins those results into CheckResult and numbers the
 * kept segments from 1. ListToDataTable copies a list of segments into a four-column table, one
 * row per segment.
 */
using System.Collections.Generic;
using System.Data;

using Valdavia.VstoAddin.Data;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// 出错句段管理
    /// 负责列出、过滤出错句段
    /// </summary>
    /// <CreateTime>2014-01-13</CreateTime>
    public partial class ErrorCheckManager
    {
        /// <summary>
        /// 列出错句段-来自文本（字符串）方式检查
        /// </summary>
        /// <param name="listError">错误句段列表</param>
        /// <returns>句段列表</returns>
        /// <CreateTime>2014-01-13</CreateTime>
        public static DataTable ListToDataTable(List<WordTranslateUnitEx> listError)
        {
            DataTable dtError = new DataTable();
            // These columns are created without a type, so each one is a string column and OrderNo
            // is stored as text.
            dtError.Columns.AddRange(new DataColumn[] { new DataColumn("序号"), new DataColumn("原文"), new DataColumn("译文"), new DataColumn("检查结果") });

            DataRow drError;
            foreach (WordTranslateUnitEx wtu in listError)
            {
                drError = dtError.NewRow();
                drError["序号"] = wtu.OrderNo;
                drError["原文"] = wtu.OriginalText;
                drError["译文"] = wtu.TargetText;
                drError["检查结果"] = wtu.CheckResult;
                // Rows keep the list's order, and an empty list gives a table with columns but no
                // rows.
                dtError.Rows.Add(drError);
            }

            return dtError;
        }

        /// <summary>
        /// 根据选择的检查项、检查报告类型，过滤出错句段
        /// 过滤结果重新编号
        /// </summary>
        /// <param name="listWordTranslateUnitsAll">全部句段列表</param>
        /// <param name="errorTypes">错误检查类型</param>
        /// <CreateTime>2014-01-13</CreateTime>
        public static List<WordTranslateUnitEx>
            Filter(List<WordTranslateUnitEx> listWordTranslateUnitsAll, List<ErrorCheckType> errorTypes)
        {
            List<WordTranslateUnitEx> listError;
            // 1、过滤   
            listError = listWordTranslateUnitsAll;
            // One non-empty entry for any selected type is enough to keep a segment, so an empty
            // errorTypes list keeps nothing.
            listError = listError.FindAll(wtu =>
                {
                    bool error = false;
                    foreach (ErrorCheckType ec in errorTypes)
                    {
                        if (!string.IsNullOrEmpty(wtu.DictResult[ec]))
                        {
                            error = true;
                            break;
                        }
                    }

                    return error;
                });

            // 2、组合错误信息，重新编号
            int no = 0;
            // The lambda captures the counter no, so numbering follows the filtered order: the
            // first kept segment gets 1, the second gets 2, and so on.
            listError = listError.ConvertAll<WordTranslateUnitEx>
                (transUnit =>
                    {
                        string strCheckResult = "";
                        foreach (ErrorCheckType ec in errorTypes)
                        {
                            if (!string.IsNullOrEmpty(transUnit.DictResult[ec]))
                            {
                                // Messages follow the order of errorTypes and each ends with a
                                // newline. For example, a segment with results "x" and "y" gets
                                // "x\ny\n".
                                strCheckResult = strCheckResult + transUnit.DictResult[ec] + "\n";
                            }
                        }
                        transUnit.CheckResult = strCheckResult;
                        transUnit.OrderNo = ++no;
                        return transUnit;
                    });

            return listError;
        }
    }
}
