/*
 * Ties one Excel workbook to the add-in's translation machinery. Its document configuration starts
 * from system language defaults plus options stored in the workbook. Once initialization starts,
 * it creates the ExcelController that walks cells, and its SheetSelectionChange handler passes the
 * user's selections to that controller. Saving writes the configuration back into the workbook,
 * and closing detaches the document from the shared task pane. The task pane and the ribbon are
 * registered as components of each document, and every instance listens to the one shared pane's
 * visibility so it can recheck its own state.
 */
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Microsoft.Office.Core;
using System;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices.ComTypes;
using Valdavia.Framework.Utility;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 所有打开的Excel文档（工作簿）的容器。
    /// </summary>
    public class AddinDocument :Valdavia.Common.Service.AddinDocument<Excel.Workbook>, Valdavia.Common.Service.IAddinDocument
    {
        #region 字段（Fields）
        /// <summary>
        /// ExcelController object
        /// </summary>
        public ExcelController excelController;

        /// <summary>
        /// CustomTaskPaneComponent
        /// </summary>
        internal CustomTaskPaneComponent customTaskPaneComponent;

        /// <summary>
        /// Set once the sheets have been copied as data, so CopySheetsAsData runs the copy at most
        /// once for this document.
        /// </summary>
        private bool IsCopyed = false;
        #endregion

        #region 构造函数（Constructors）
        /// <summary>
        /// 初始化AddinDocument对象。
        /// </summary>
        public AddinDocument()
        {
            // CustomTaskPaneComponent.Instance is one shared pane, so every AddinDocument
            // subscribes to the same VisibleChanged event. Each document still subscribed rechecks
            // its state whenever the pane is shown or hidden.
            customTaskPaneComponent = CustomTaskPaneComponent.Instance;
            customTaskPaneComponent.VisibleChanged += new Action<bool>(customTaskPaneComponent_VisibleChanged);
        }

        #endregion

        #region 方法（Methods）

        private void customTaskPaneComponent_VisibleChanged(bool obj)
        {
            this.CheckState();
        }

        /// <summary>
        /// workbook在关闭时触发
        /// </summary>
        /// <param name="Cancel"></param>
        public void VstoDoc_BeforeClose(ref bool Cancel)
        {
            // The executing name is cleared even when another handler has set Cancel, so after a
            // cancelled close IsActiveDocumentCanTranslate no longer matches this workbook's full
            // path until the name is set again.
            Globals.ExcuteName = "";
            // A workbook that closes stops following the shared pane, which would otherwise keep
            // it alive and let its state hide the pane of a workbook opened later.
            if (!Cancel)
            {
                customTaskPaneComponent.VisibleChanged -= customTaskPaneComponent_VisibleChanged;
            }
        }

        private void WordController_SelectTextChanged(ITransRecord obj)
        {
            // Does work only when machine translation is enabled; the sentence lookup and the
            // translation request then run on a thread-pool thread rather than on the thread
            // raising the event.
            if (SystemConfigManager.Instance.SystemConfig.TranslationOption.IsUseMachineTranslate)
            {
                ThreadPool.QueueUserWorkItem((b) =>
                {
                    string target = excelController.GetNextToTranslatedSentenceText();
                    // A null or empty next sentence means nothing is left to translate, so the
                    // handler detaches itself from the controller and later selection changes
                    // queue no more work.
                    if (!string.IsNullOrEmpty(target))
                    {
                        ModuleDataManager.Instance.TranslateSentence(DocConfig.SrcLanID, DocConfig.TarLanID, target);
                    }
                    else
                    {
                        excelController.SelectTextChanged -= WordController_SelectTextChanged;
                    }
                });
            }
        }

        public void VstoDoc_SheetSelectionChange(object Sh, Excel.Range Target)
        {
            // Any exception is caught and ignored, so a selection change never surfaces an error
            // in Excel; this includes the case where excelController is still null before
            // StartInitialize has run.
            try
            {
                // With no sheet argument the workbook comes from the application's active
                // workbook; otherwise it comes from the application owning the sheet.
                Excel.Workbook doc = null;
                if (Sh != null)
                    doc = ((Sh as Excel.Worksheet).Application as Excel.Application).ActiveWorkbook;
                else
                    doc = (Globals.Application as Excel.Application).ActiveWorkbook;
                // Selections inside the TRDATA worksheet are not passed to the controller.
                if (doc != null && Target != null && !Valdavia.VstoAddin.Service.ExcelManager.IsInTRDATAWorksheet(Target, doc))
                {
                    // The walk direction is reset before each forwarded selection, so every user
                    // selection restarts walking left to right from the new range.
                    DocConfig.HowToWalkInCell = WalkInCell.LeftToRightNext;
                    excelController.SetRange(Target);
                }
            }
            catch (System.Exception e)
            {

            }
        }

        public void VstoDoc_BeforeSave(bool SaveAsUI, ref bool Cancel)
        {
            // Options are written only if no earlier handler cancelled the save, and because this
            // runs before Excel saves, the written options become part of the saved file.
            if (!Cancel)
            {
                
                SaveEvent();
            }
        }

        /// <summary>
        /// Writes the document options into the current document.
        /// </summary> 
        private void SaveEvent()
        {
            Valdavia.VstoAddin.Service.DocConfigHelper.WriteOptionToDoc(this.Doc, this.DocConfig);
        }

        /// <summary>
        /// 暂停选择事件：the workbook's selection changes no longer reach the controller (while the
        /// add-in itself walks the cells), until OnResumeSelectionEvent.
        /// </summary>
        public void OnSuspendSelectionEvent()
        {
            Doc.SheetSelectionChange -= VstoDoc_SheetSelectionChange;
        }

        public void OnResumeSelectionEvent()
        {
            // Removing before adding keeps at most one subscription, so resuming twice, or
            // resuming without a prior suspend, does not make each selection reach the controller
            // twice.
            Doc.SheetSelectionChange -= VstoDoc_SheetSelectionChange;
            Doc.SheetSelectionChange += VstoDoc_SheetSelectionChange;
        }

        public void CopySheetsAsData()
        {
            if (!IsCopyed)
            {
                Valdavia.VstoAddin.Service.ExcelManager.CopySheetsAsData(this.Doc);
                // The flag is set only after the copy returns, so a copy that throws leaves it
                // false and the next call tries again.
                IsCopyed = true;
            }
        }

        /// <summary>
        /// 初始化组件。
        /// </summary>
        /// <param name="components">组件容器。</param>
        protected override void InitComponents(AddinComponentAdapter<Excel.Workbook> components)
        {
            base.InitComponents(components);
            components.AddComponent(customTaskPaneComponent);
            components.AddComponent(Globals.Ribbon);
        }

        /// <summary>
        /// 从文档中获取配置信息。
        /// </summary>
        /// <param name="doc">文档。</param>
        /// <returns>文档配置。</returns>
        protected override DocumentConfigBase ReadOptionFromDoc(Excel.Workbook doc)
        {
            // Languages start from the system-wide defaults; the workbook helper then receives the
            // config by ref, so options stored in the workbook can replace them.
            DocumentConfig docConfig = new DocumentConfig();
            if (SystemConfigManager.Instance.SystemConfig != null)
            {
                docConfig.SrcLanID = SystemConfigManager.Instance.SystemConfig.SysInfo.SrcLanID;
                docConfig.TarLanID = SystemConfigManager.Instance.SystemConfig.SysInfo.TarLanID;
            }
            // A null workbook yields a config holding only the system defaults and no document
            // name. The name is the workbook's full path: the export refuses to write over it.
            if (doc != null)
            {
                Valdavia.VstoAddin.Service.DocConfigHelper.ReadOptionFromDoc(doc, ref docConfig);
                docConfig.CurDocName = doc.FullName;
            }
            return docConfig;
        }

        protected override void StartInitialize()
        {
            // The startup mode is set before the start manager receives this document.
            // excelController exists only after this method, so SentenceController returns null
            // and selections cannot be forwarded until it has run.
            DocConfig.StartupMode = ManuscriptStartupMode.TargetDocument;
            Valdavia.VstoAddin.Vsto.TCloudStartManager.Instance.Initialize(this);
           
            excelController = new ExcelController(this);
            // The picture form is built around this document's controller and stored globally, so
            // the document initialized most recently supplies the controller it uses.
            Globals.PicWord = new PicWordForm(excelController);
        }
        #endregion

        #region 属性（Properties）
        /// <summary>
        /// Excel控制器
        /// </summary>
        public override ISentenceController SentenceController
        {
            get { return excelController; }
        }

        /// <summary>
        /// 文档配置。
        /// </summary>
        public DocumentConfig DocConfig
        {
            // The cast matches the DocumentConfig object that ReadOptionFromDoc creates.
            get { return (DocumentConfig)base.DocConfig; }
        }

        /// <summary>
        /// 获取文档的句柄。
        /// </summary>
        /// <param name="doc">文档。</param>
        /// <returns>文档句柄。</returns>
        protected override IntPtr GetDocHandle(Excel.Workbook doc)
        {
            // A new ExcelWin32Window wrapper is built for the workbook on each call, and its
            // handle is returned.
            Valdavia.VstoAddin.Service.ExcelWin32Window excelWin32Window = new Valdavia.VstoAddin.Service.ExcelWin32Window(doc);
            return excelWin32Window.Handle;
        }

        /// <summary>
        /// iCAT主窗口。
        /// </summary>
        public override ISideBarComponent SideBarComponent
        {
            get
            {
                return customTaskPaneComponent;
            }
        }

        /// <summary>
        /// 获取Excel文档
        /// </summary>
        public Excel.Workbook VstoDoc
        {
            get
            {
                return Doc;
            }
        }
        #endregion

        IDisposable IAddinDocument.DocProtect()
        {
            return new ExcelProtect();
        }

        public override bool IsEditingMode 
        {
            get 
            {
                return false;
            }
        }

        IntPtr IAddinDocument.DocHandle
        {
            get { return base.DocHandle; }
        }

        /// <summary>
        /// Both interface events forward to the base class events, so a handler attached through
        /// IAddinDocument joins the same invocation list and is removed from it the same way.
        /// </summary>
        event KeyEventHandler IAddinDocument.OnKeyDownEvent
        {
            add
            {
                base.OnKeyDownEvent += value;
            }
            remove
            {
                base.OnKeyDownEvent -= value;
            }
        }

        event MouseEventHandler IAddinDocument.OnMouseActivity
        {
            add
            {
                base.OnMouseActivity += value;
            }
            remove
            {
                base.OnMouseActivity -= value;
            }
        }
    }

    /// <summary>
    /// Excel保护活动
    /// </summary>
    public class ExcelProtect : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
