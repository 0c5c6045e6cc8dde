/*
 * Holds the add-in's shared static state: the Word application and document handles, the ribbon, a
 * registry of AddinDocument objects and a cache of custom task panes, both keyed by the document's
 * full name. The collections are created on first read, so callers never see them as null.
 * CurrentCustomTaskPane finds or creates the pane for the active document. It needs Application
 * and IctpFactory to be set first, and it returns null on any failure. QueryInTheSideBar goes
 * through that getter, so running a query can create the pane. RegisterDocument builds one
 * AddinDocument per full name and rechecks its state on every call.
 */
using Microsoft.Office.Core;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using WindForms = System.Windows.Forms;

namespace Valdavia.VstoAddin.Vsto
{
    class Globals
    {
        public static Word.Application Application
        {
            get { return _Application; }
            set { _Application = value; }
        }
        private static Word.Application _Application;

        public static Word.Document ThisDocument
        {
            get { return _ThisDocument; }
            set { _ThisDocument = value; }
        }
        private static Word.Document _ThisDocument;

        public static Office.ICTPFactory IctpFactory { get; set; }
        public static Office.IRibbonUI RibbonUI { get; set; }
        public static string ExcuteName
        {
            get { return excuteName; }
            set { excuteName = value; }
        }
        private static string excuteName;
        public static string WorkDocName { get; set; }
        public static bool IsTranslating { get; set; }
        public static bool IsReady { get; set; }

        private static IWin32Window _win32Window = null;

        private static bool HasInitStyle;

        /// <summary>
        /// 当前所有打开的Document集合
        /// </summary>
        public static Dictionary<string, AddinDocument> DocmentObjList
        {
            get
            {
                // The dictionary is created on first read and has no setter, so every caller
                // shares the same instance for the life of the add-in.
                if (_DocmentObjList == null)
                {
                    _DocmentObjList = new Dictionary<string, AddinDocument>();
                }
                return _DocmentObjList;
            }
        }
        private static Dictionary<string, AddinDocument> _DocmentObjList = null;


        /// <summary>
        /// This is a single default AddinDocument, separate from the entries in DocmentObjList. It
        /// is created on first read, and setting it to null makes the next read create a fresh one.
        /// </summary>
        public static AddinDocument DocmentObj
        {
            get
            {
                if (_DocmentObj == null)
                {
                    _DocmentObj = new AddinDocument();
                }
                return _DocmentObj;
            }
            set
            {
                _DocmentObj = value;
            }
        }
        private static AddinDocument _DocmentObj = null;

        public static Ribbon Ribbon { get; set; }

        /// <summary>
        /// 当前打开的文档和TaskPane的字典集合
        /// </summary>
        public static Dictionary<string, Office.CustomTaskPane> CurrentCustomTaskPaneList
        {
            get
            {
                if (_CurrentCustomTaskPaneList == null)
                {
                    _CurrentCustomTaskPaneList = new Dictionary<string, Office.CustomTaskPane>();
                }
                return _CurrentCustomTaskPaneList;
            }
        }
        private static Dictionary<string, Office.CustomTaskPane> _CurrentCustomTaskPaneList;

        public static Office.CustomTaskPane CurrentCustomTaskPane
        {
            get
            {
                try
                {
                    // Reading ActiveDocument when Word has no open document raises an error. The
                    // catch below turns that error into a null result.
                    if (Application != null && Application.ActiveDocument != null)
                    {
                        // Panes are keyed by FullName. A document saved under a new name no longer
                        // matches its old key, so the next read creates another pane for it.
                        if (CurrentCustomTaskPaneList.ContainsKey(Application.ActiveDocument.FullName))
                        {
                            return CurrentCustomTaskPaneList[Application.ActiveDocument.FullName];
                        }

                        // When there is no factory, nothing is cached, so a later read tries again
                        // once IctpFactory is set.
                        if (IctpFactory == null)
                        {
                            return null;
                        }
                        object missing = Type.Missing;
                        // The arguments to CreateCTP are the ProgID of the hosted control, the
                        // pane title, and the parent window. The pane is attached to the active
                        // window, not to ThisDocument.
                        Office.CustomTaskPane aCustomTaskPane = IctpFactory.CreateCTP(
                             "iCAT.Word.TaskPaneUI",
                             "iCAT",
                             Application.ActiveWindow);
                        // The new pane is 270 pixels wide, hidden, and docked on the right.
                        // Something else has to set Visible before the user sees it.
                        aCustomTaskPane.Width = 270;
                        aCustomTaskPane.Visible = false;
                        aCustomTaskPane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionRight;
                        // The pane is cached before it is returned, so later reads for the same
                        // document reuse it. The ContainsKey check above keeps Add from hitting a
                        // duplicate key.
                        CurrentCustomTaskPaneList.Add(Application.ActiveDocument.FullName, aCustomTaskPane);

                        return aCustomTaskPane;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch
                {
                    // Any exception yields null, including COM errors. Every caller has to check
                    // for null.
                    return null;
                }
            }
        }

        public static WindForms.IWin32Window ThisWin32Window
        {
            get
            {
                // Each read wraps ThisDocument in a new WordWin32Window. It is not cached, and it
                // does not follow the active document.
                return new WordWin32Window(Globals.ThisDocument);
            }
        }

        /// <summary>
        /// One timer is created when the type initializes and is shared by all code. Nothing in
        /// this class starts it or attaches a handler.
        /// </summary>
        public static System.Windows.Forms.Timer TranslateCounter = new System.Windows.Forms.Timer();


        public static PicWordForm PicWord { get; set; }
        /// <summary>
        /// 登录页
        /// </summary>
        public static TermLoginForm LoginForm { get; set; }
        /// <summary>
        /// 设置页
        /// </summary>
        public static FrmSetOption SetOptionForm
        {
            get
            {
                if (_SetOptionForm == null)
                {
                    // The form is built with the DocumentConfig value current at first read.
                    // Assigning null makes the next read rebuild it with the current config.
                    _SetOptionForm = new FrmSetOption(ConfigFactory.DocumentConfig);
                }
                return _SetOptionForm;
            }
            set
            {
                _SetOptionForm = value;
            }
        }
        private static FrmSetOption _SetOptionForm = null;

        #region 用户特定的方法
        /// <summary>
        /// 初始化
        /// </summary>
        internal static void InitEnvironment()
        {
            // The config comes from DocmentObj.DocConfig, so this call creates the default
            // DocmentObj if none exists yet.
            ConfigFactory.InitConfig(DocmentObj.DocConfig);

            // The statistics call runs on its own thread so startup is not blocked. The lambda
            // ignores its argument, and Start() with no argument passes null.
            Thread BackThr = new Thread(new ParameterizedThreadStart((obj) =>
            {
                TCloudStartManager.Instance.StatisticsTCloudSum();
            }));

            // A background thread does not keep the process alive when Word shuts down.
            BackThr.IsBackground = true;
            BackThr.Start();

            //设置日志的隐藏
            string log = ConfigurationManager.AppSettings["log"];

            bool _isLog;
            if ((log != null) && bool.TryParse(log, out _isLog))
            {
            }
        }

        /// <summary>
        /// 注册文档事件
        /// </summary>
        /// <param name="doc"></param>
        public static void RegisterDocument(Word.Document doc)
        {
            // The first call for a given FullName creates the AddinDocument, initializes it from
            // the Word document, and clears its translating flag. Later calls reuse that entry.
            if (!DocmentObjList.ContainsKey(doc.FullName))
            {
                AddinDocument addinDoc = new AddinDocument();
                addinDoc.InitDocument(doc);
                addinDoc.IsTranslating = false;
                DocmentObjList.Add(doc.FullName, addinDoc);
            }

            // CheckState runs on every call, for both new and existing entries.
            DocmentObjList[doc.FullName].CheckState();
        }
        #endregion


        /// <summary>
        /// 初始化Workbook样式 比如被维护块，可以单独去设定
        /// </summary>
        public static void InitStyle()
        {
        }

        /// <summary>
        /// 事件初始化
        /// </summary>
        static void InitEvent()
        {
        }

        /// <summary>
        /// 查询窗
        /// </summary>
        /// <param name="inputSearchText"></param>
        public static void QueryInTheSideBar(string inputSearchText)
        {
            // Each read of CurrentCustomTaskPane can create and cache a pane for the active
            // document. This check can therefore create a hidden pane that the next line reuses.
            // The search text is passed to the SideBar hosted as the pane's ContentControl.
            if (CurrentCustomTaskPane != null)
            {
                SideBar webBrow = CurrentCustomTaskPane.ContentControl as SideBar;
                webBrow.SetSearchText(inputSearchText);
            }
        }
    }
}
