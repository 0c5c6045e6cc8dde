/*
 * Stores and restores a document's configuration as Office custom document properties.
 * WriteOptionToDoc stamps a marker property and writes the industry, project, team-work and
 * backup-path values. WriteLastPositionToDoc writes only the last position. Both writers go
 * through SetValue, which updates an existing property or adds a new string-typed one.
 * ReadOptionFromDoc copies the values back onto a DocumentConfigBase only when the marker property
 * exists, so it returns false until WriteOptionToDoc has run on the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Valdavia.Common.Data;
using Valdavia.Framework.Business;
using Valdavia.Framework.Log;
using Valdavia.Framework.Utility;
namespace Valdavia.Common.Service
{
    /// <summary>
    /// 文档配置信息公共父类
    /// </summary>
    public class DocConfigCommonHelper
    {
        /// <summary>
        /// Value stored under the ValdaviaFlag property on every write; reads only check that the
        /// property exists, not that it holds this value.
        /// </summary>
        private static string ValdaviaFlag = "Valdavia_TCAT20_Word";


        /// <summary>
        /// 文档选项名
        /// </summary>
        public class WordOptionNames
        {
            /// <summary>
            /// These constants are the custom property keys. The reader and writers below use
            /// ValdaviaFlag, HangYeID, XMID, IsTeamWork, LastPosition and BackupfilePath.
            /// </summary>
            public const string ValdaviaFlag = "ValdaviaFlag"; //产品标识 
            public const string SrcLanID = "SrcLanID";//源语言ID
            public const string TarLanID = "TarLanID"; //大目标语言列表
            public const string HangYeID = "HangYeID"; //行业ID
            public const string XMID = "XMID";//项目ID
            public const string IsTeamWork = "IsTeamWork";//是否协作
            public const string CloudTermLib = "CloudTermLib";//文档绑定的云端术语库,强制写入本机
            public const string CloudCorpusLib = "CloudCorpusLib";//文档绑定的云端语料库,强制写入本机
            public const string PrimaryCorpusLibID = "PrimaryCorpusLibID";//文档指定的主语料仓
            public const string LastPosition = "LastPosition";
            public const string TermFile = "TermFile";//本机术语库配置文件绝对路径
            public const string CorpusFile = "CorpusFile";//本机语料库配置文件绝对路径

            public const string BackupfilePath = "BackupfilePath";//备份路径

        }


       
        /// <summary>
        /// True only when the collection holds a property named ValdaviaFlag; any failure,
        /// including a cast failure, is logged and reported as false rather than thrown.
        /// </summary>
        public static bool HasSavedProperty(object customDocumentProperties)
        {
            try
            {

                var props = (Microsoft.Office.Core.DocumentProperties)customDocumentProperties;

                // The name match is exact and case-sensitive, so a property named "valdaviaflag"
                // does not count.
                bool has = props.OfType<Microsoft.Office.Core.DocumentProperty>().Any(r => r.Name == WordOptionNames.ValdaviaFlag);
                
                return has;
            }
            catch (Exception ex)
            {
                LogHelper.WarningLog($"HasSavedProperty 是否保存过Tcloud配置", ex);
                return false;
            }
        }



        /// <summary>
        /// 从文档对象中读取客户自定义参数
        /// </summary>
        /// <param name="customDocumentProperties">文档选项</param>
        /// <param name="aDocConfig">配置对象</param>
        /// <returns>返回是否成功</returns>
        public static bool ReadOptionFromDoc(object customDocumentProperties, ref DocumentConfigBase aDocConfig)
        {
            try
            {
                Dictionary<string, string> pros = new Dictionary<string, string>();
                // Each property is read on its own so that one bad entry is logged and skipped
                // rather than aborting the whole read.
                foreach (Microsoft.Office.Core.DocumentProperty c in (Microsoft.Office.Core.DocumentProperties)customDocumentProperties)
                {
                    string name = "";
                    string value = "";
                    try
                    {
                        // Properties whose Value is null are left out of the map, so they read as
                        // if absent.
                        if (c.Value != null)
                        {
                            name = c.Name;
                            value = c.Value.ToString();
                            // A second property with the same name makes Add throw; the inner
                            // catch logs it, and the first value is kept.
                            pros.Add(c.Name, c.Value.ToString());
                        }
                    }
                    catch (Exception errCh1)
                    {
                        LogHelper.WarningLog($"读取单项自定义配置 name:{name},value:{value}", errCh1);
                    }

                }

                // Without the marker the document is treated as never configured, and aDocConfig
                // is left untouched.
                if (!pros.ContainsKey(WordOptionNames.ValdaviaFlag)) return false;

                //项目ID
                if (pros.ContainsKey(WordOptionNames.XMID))
                {
                    aDocConfig.XMID = pros[WordOptionNames.XMID];
                }
                //是否协作

                if (pros.ContainsKey(WordOptionNames.IsTeamWork))
                {
                    bool isContain = false;
                    // TryParse accepts "True" or "false" in any letter case. This matches the text
                    // produced when the stored bool is read back through ToString. Unparsable text
                    // leaves IsTeamWork unchanged.
                    if(bool.TryParse(pros[WordOptionNames.IsTeamWork],out isContain))
                    {
                        aDocConfig.IsTeamWork = isContain;
                    }
                    
                }

                //行业
                if (pros.ContainsKey(WordOptionNames.HangYeID))
                {
                    // A non-numeric value makes int.Parse throw, and the outer catch returns
                    // false. XMID and IsTeamWork have already been assigned by then, so aDocConfig
                    // can be partly updated, for example with a value of "abc".
                    aDocConfig.HangYeID = int.Parse(pros[WordOptionNames.HangYeID]);
                }

                if (pros.ContainsKey(WordOptionNames.LastPosition))
                {
                    aDocConfig.LastPosition = pros[WordOptionNames.LastPosition];
                }


                if (pros.ContainsKey(WordOptionNames.BackupfilePath))
                {
                    aDocConfig.BackupfilePath = pros[WordOptionNames.BackupfilePath];
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("从文档中读取配置出错.", ex);
                return false;
            }
        }

        /// <summary>
        /// 写入自定义选项到当前文档
        /// </summary>
        /// <param name="customDocumentProperties">文档选项</param>
        public static void WriteOptionToDoc(object customDocumentProperties, DocumentConfigBase aDocConfig)
        {
            try
            {
                Microsoft.Office.Core.DocumentProperties customProps = (Microsoft.Office.Core.DocumentProperties)customDocumentProperties;

                // This is a snapshot of the existing properties keyed by name. If two properties
                // share a name, ToDictionary throws, and nothing is written.
                var dict = customProps.OfType<Microsoft.Office.Core.DocumentProperty>().ToDictionary(r => r.Name);

                //标识
                SetValue(dict, customProps, WordOptionNames.ValdaviaFlag, ValdaviaFlag);
                //行业
                SetValue(dict, customProps, WordOptionNames.HangYeID, aDocConfig.HangYeID);
                //项目
                SetValue(dict, customProps, WordOptionNames.XMID, aDocConfig.XMID);
                //是否协作
                SetValue(dict, customProps, WordOptionNames.IsTeamWork, aDocConfig.IsTeamWork);
                //备份路径
                SetValue(dict, customProps, WordOptionNames.BackupfilePath, aDocConfig.BackupfilePath);


            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Writes only LastPosition, without the marker, so on its own it does not make the
        /// document readable by ReadOptionFromDoc. Any exception is discarded.
        /// </summary>
        public static void WriteLastPositionToDoc(object customDocumentProperties, DocumentConfigBase aDocConfig)
        {
            try
            {

                Microsoft.Office.Core.DocumentProperties customProps = (Microsoft.Office.Core.DocumentProperties)customDocumentProperties;


                var dict = customProps.OfType<Microsoft.Office.Core.DocumentProperty>().ToDictionary(r => r.Name);

                // This branch does the same as SetValue: it updates an existing property, or adds
                // one with the string property type.
                if (dict.ContainsKey(WordOptionNames.LastPosition))
                {
                    SetValue(dict, customProps, WordOptionNames.LastPosition, aDocConfig.LastPosition);
                }
                else
                {
                    Object missing = System.Type.Missing;
                    customProps.Add(WordOptionNames.LastPosition, false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, aDocConfig.LastPosition, missing);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Chooses between update and add using the snapshot dictionary. A property added here is
        /// not put into dict, so each name should be set only once per snapshot.
        /// </summary>
        protected static void SetValue(Dictionary<string, Microsoft.Office.Core.DocumentProperty> dict, Microsoft.Office.Core.DocumentProperties aProps, string name, object value)
        {
            Object missing = System.Type.Missing;
            if (!dict.ContainsKey(name))
            {
                // The new property is not linked to content (false). Type.Missing fills the
                // optional link-source argument.
                aProps.Add(name, false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, value, missing);
            }
            else
            {
                dict[name].Value = value;
            }
        }

        /// <summary>
        /// Scans the collection in order and stops at the first exact name match. When aProps is
        /// null or no property matches, it returns false and rProp stays null.
        /// </summary>
        public static bool ExistDocumentProperty(DocumentProperties aProps, string key, out DocumentProperty rProp)
        {
            rProp = null;
            bool flag = false;
            if (aProps != null)
            {
                foreach (DocumentProperty prop2 in aProps)
                {
                    if (prop2.Name == key)
                    {
                        rProp = prop2;
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// The value comes from SystemConfigManager's system settings rather than from the document
        /// properties. On any exception the error is logged and an empty string is returned.
        /// </summary>
        public static string ReadPrimaryCorpusLibIDFromDoc()
        {
            string primaryCorpusLibID = string.Empty;
            try
            {
                primaryCorpusLibID = SystemConfigManager.Instance.SystemConfig.SysInfo.PrimaryCorpusLibID;
            }
            catch (Exception exception)
            {
                Valdavia.Common.Service.LogHelper.TestMsg(exception);
            }
            return primaryCorpusLibID;
        }
    }
}
