/*
 * Holds the Excel add-in's shared state in static members: the application, workbook, ribbon,
 * task-pane factory, forms, and two per-workbook caches keyed by the workbook's FullName.
 * RegisterDocument fills the AddinDocument cache, and CurrentCustomTaskPane fills the task-pane
 * cache on demand for the active workbook. Application and IctpFactory must be assigned before a
 * pane can be created; until then CurrentCustomTaskPane yields null. QueryInTheSideBar passes
 * search text to the active workbook's pane content.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

using Valdavia.VstoAddin.Vsto;
using Valdavia.Common.Data;
using Valdavia.VstoAddin.Service;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    internal class Globals
    {
        private static Microsoft.Office.Interop.Excel.Application _Application;

        public static Microsoft.Office.Interop.Excel.Application Application
        {
            get { return Globals._Application; }
            set { Globals._Application = value; }
        }

        private static Excel.Workbook _ThisWorkbook;

        public static Excel.Workbook ThisWorkbook
        {
            get { return Globals._ThisWorkbook; }
            set { Globals._ThisWorkbook = value; }
        }

        /// <summary>
        /// 获取当前操作文档为Office 的程序中 文档的命名
        /// </summary>
        public static Excel.Workbook ThisDocument
        {
            // Returns the same workbook as ThisWorkbook under a second name.
            get { return ThisWorkbook; }
        }

        /// <summary>
        /// 设置自定义窗体的程序集用于实例化窗体对象
        /// <para>通过AppDomain.CurrentDomain.GetAssemblies();可以获取的窗口类</para>
        /// </summary>
        public static Microsoft.Office.Core.ICTPFactory IctpFactory { get; set; }

        public static Microsoft.Office.Core.IRibbonUI RibbonUI { get; set; }

        private static string excuteName;

        public static string ExcuteName
        {
            get { return excuteName; }
            set { excuteName = value; }
        }

        private static Dictionary<string, AddinDocument> _DocmentObjList;

        public static Dictionary<string, AddinDocument> DocmentObjList
        {
            get
            {
                // Created on first read, so callers always get a dictionary and never null.
                if (_DocmentObjList == null)
                {
                    _DocmentObjList = new Dictionary<string, Valdavia.VstoAddin.Vsto.AddinDocument>();
                }
                return _DocmentObjList;
            }
        }

        private static AddinDocument _DocmentObj;        

        public static AddinDocument DocmentObj
        {
            get
            {
                // A new AddinDocument made here is not passed to InitDocument and is not added to
                // DocmentObjList.
                if (_DocmentObj == null)
                {
                    _DocmentObj = new AddinDocument();
                }
                return _DocmentObj;
            }
            set { _DocmentObj = value; }
        }

        /// <summary>
        /// Keyed by workbook FullName, one pane per workbook; this class only adds entries.
        /// </summary>
        private static Dictionary<string, Microsoft.Office.Core.CustomTaskPane> _CurrentCustomTaskPaneList = new Dictionary<string, Microsoft.Office.Core.CustomTaskPane>();

        public static Ribbon Ribbon { get; set; }

        public static Dictionary<string, Microsoft.Office.Core.CustomTaskPane> CurrentCustomTaskPaneList
        {
            get { return _CurrentCustomTaskPaneList; }
        }

        public static bool IsReady { get; set; }

        /// <summary>
        /// 获取当前活动文档的CustomTaskPane对象，如果不存在则使用默认设置创建一个返回
        /// </summary>
        public static Microsoft.Office.Core.CustomTaskPane CurrentCustomTaskPane
        {
            get
            {
                try
                {
                    // With no application or no active workbook there is nothing to key a pane on,
                    // so the getter returns null.
                    if (Globals.Application != null && Globals.Application.ActiveWorkbook != null)
                    {
                        // The lookup uses FullName, so a workbook whose FullName changes misses
                        // its cached pane and gets a new one.
                        if (CurrentCustomTaskPaneList.ContainsKey(Globals.Application.ActiveWorkbook.FullName))
                        {
                            return CurrentCustomTaskPaneList[Globals.Application.ActiveWorkbook.FullName];
                        }
                        else
                        {
                            object missing = System.Type.Missing;
                            // Needs IctpFactory; if it is null or creation throws, the catch below
                            // turns the failure into a null result.
                            Microsoft.Office.Core.CustomTaskPane samplePane = Globals.IctpFactory.CreateCTP
                                 ("iCAT.Excel.TaskPaneUI", "iCAT", missing);
                            // A new pane starts hidden, 270 wide and docked right, and is cached
                            // so later reads for this workbook return the same pane.
                            samplePane.Width = 270;
                            samplePane.Visible = false;
                            samplePane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionRight;
                            CurrentCustomTaskPaneList.Add(Globals.Application.ActiveWorkbook.FullName, samplePane);
                            return samplePane;
                        }
                    }
                    return null;
                }
                catch
                {
                    // Every failure becomes null, so callers must null-check the result.
                    return null;
                }
            }
        }

        public static PicWordForm PicWord { get; set; }

        public static TermLoginForm LoginForm { get; set; }

        private static FrmSetOption _SetOptionForm;

        private static bool HasInitStyle;

        public static FrmSetOption SetOptionForm
        {
            get
            {
                if (_SetOptionForm == null)
                {
                    // Built once from ConfigFactory.DocumentConfig; assigning null through the
                    // setter makes the next read build a fresh form.
                    _SetOptionForm = new FrmSetOption(ConfigFactory.DocumentConfig);
                }
                return _SetOptionForm;
            }
            set { _SetOptionForm = value; }
        }

        public static IWin32Window ThisWin32Window
        {
            get 
            {
                // Each read wraps ThisWorkbook in a new ExcelWin32Window object.
                return new ExcelWin32Window(ThisWorkbook);
            }
        }

        /// <summary>
        /// Created when the class loads; no interval or handler is set in this class.
        /// </summary>
        public static System.Windows.Forms.Timer TranslateCounter = new System.Windows.Forms.Timer();

        #region 初始化 Office 架构中的 Office 应用程序
        private static void InitEnvironment()
        {
        }
        #endregion

        #region 注册每一个文档对象
        /// <summary>
        /// 文档注册方法，对 Office 程序已打开文档保存至内存缓存
        /// </summary>
        /// <param name="doc">Excel工作簿</param>
        public static void RegisterDocument(Excel.Workbook doc)
        {
            // Registration is deduplicated by FullName, so registering the same workbook twice
            // keeps the first AddinDocument.
            if (!Valdavia.VstoAddin.Vsto.Globals.DocmentObjList.ContainsKey(doc.FullName))
            {
                Valdavia.VstoAddin.Vsto.AddinDocument addInDoc = new Valdavia.VstoAddin.Vsto.AddinDocument();
                // InitDocument runs before the add, so the dictionary only receives documents that
                // have been initialized.
                addInDoc.InitDocument(doc);

                Valdavia.VstoAddin.Vsto.Globals.DocmentObjList.Add(doc.FullName, addInDoc);
            }
            // CheckState runs on every call, whether the entry was just created or already cached.
            Valdavia.VstoAddin.Vsto.Globals.DocmentObjList[doc.FullName].CheckState();
        }
        #endregion

        #region 初始化自定义样式
        public static void InitStyle()
        {
        }
        #endregion

        #region 初始化自定义事件
        private static void InitEvent()
        {

        }

        #endregion

        private static IWin32Window _win32Window = null;

        public static void QueryInTheSideBar(string inputSearchText)
        {
            // The first read may create and cache a hidden pane for the active workbook; the later
            // read in this method returns that same cached pane.
            if (CurrentCustomTaskPane != null)
            {
                SideBar curSideBar = CurrentCustomTaskPane.ContentControl as SideBar;
                curSideBar.SetSearchText(inputSearchText);
            }
        }
    }
}
