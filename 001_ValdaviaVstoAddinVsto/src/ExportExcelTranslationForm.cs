/*
 * Lets the user choose an Excel save path and a cell-write mode, then writes the active workbook's
 * translation to that file on a background worker. btnSelectPath_Click fills CurrDocumentConfig
 * and RequireFileExt from Globals.DocmentObj, and btnExport_Click later passes both, with
 * FileName, to ExportManager.ValidateFilePath; if no path was picked through the dialog, those two
 * still hold their initial values. A VALID result starts ExportManager.RunExport through DoAsync,
 * and any other result goes to Alert. The worker's progress drives the bar and labels, the input
 * controls are disabled until the run completes, and closing the form cancels a running worker.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;
using System.Web;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Log;
using Excel = Microsoft.Office.Interop.Excel;
using Valdavia.Framework.Controls;

#endregion

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 导出Excel译文
    /// </summary>
    public partial class ExportExcelTranslationForm : Form
    {
        #region Constructor
        /// <summary>
        /// Designer setup must run first, because the FormClosing handler and every property below
        /// use the controls it creates.
        /// </summary>
        public ExportExcelTranslationForm()
        {
            this.InitializeComponent();

            this.FormClosing += ExportExcelTranslationForm_FormClosing;
        }
        #endregion

        #region Fields
        /// <summary>
        /// 当前后台线程
        /// </summary>
        BackgroundWorker _currentBackgroundWorker;
       
        /// <summary>
        /// Holds the extension with no leading dot, since it is compared with "xlsx" and "xls"; it
        /// stays empty until the path dialog has been used.
        /// </summary>
        string _requireFileExt = string.Empty;

        /// <summary>
        /// Kept equal to the path text box through the FileName setter.
        /// </summary>
        string _fileName = string.Empty;

        /// <summary>
        /// Null until btnSelectPath_Click copies Globals.DocmentObj.DocConfig into it.
        /// </summary>
        DocumentConfig _currDocumentConfig;

        /// <summary>
        /// These three flags mirror the Enabled state of the path box, the path button and the
        /// export button; the export run clears them and its completion handler sets them again.
        /// </summary>
        bool _IsFileNameEnabled = true;

        bool _IsChooseFileEnabled = true;

        bool _IsExportEnabled = true;
        #endregion

        #region Public Props
        /// <summary>
        /// 待导出的文档的配置对象
        /// </summary>
        public DocumentConfig CurrDocumentConfig
        {
            get
            {
                return _currDocumentConfig;
            }
            set
            {
                _currDocumentConfig = value;
            }
        }

        /// <summary>
        /// 文档需要保存的后缀名
        /// </summary>
        public string RequireFileExt
        {
            get
            {
                return _requireFileExt;
            }
            set
            {
                _requireFileExt = value;
            }
        }

        /// <summary>
        /// 保存的文件名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            // Writes only on a real change, so setting the same path again leaves the text box
            // untouched; SafeSetText lets this run from the worker thread.
            set
            {
                if (value != _fileName)
                {
                    _fileName = value;
                    SafeSetText(this.txtFilePath, value);
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread with the blocking Invoke and clamps values above Maximum, so
        /// 120 with a Maximum of 100 is shown as 100.
        /// </summary>
        private int MyProBarValue
        {
            get
            {
                return this.myProBar.Value;
            }
            set
            {
                if (this.myProBar.InvokeRequired)
                {
                    MyCommandForInt myFun = new MyCommandForInt((s) =>
                    {
                        if (s > this.myProBar.Maximum)
                            s = myProBar.Maximum;

                        this.myProBar.Value = s;
                    });

                    this.Invoke(myFun, new object[] { value });
                }
                else
                {
                    if (value > this.myProBar.Maximum)
                        value = myProBar.Maximum;

                    this.myProBar.Value = value;
                }
            }
        }

        /// <summary>
        /// Same thread marshalling as MyProBarValue, applied to the bar's visibility.
        /// </summary>
        private bool MyProBarVisibly
        {
            get
            {
                return this.myProBar.Visible;
            }
            set
            {
                if (this.myProBar.InvokeRequired)
                {
                    MyCommandForBool myFun = new MyCommandForBool((s) =>
                    {
                        this.myProBar.Visible = s;
                    });

                    this.Invoke(myFun, new object[] { value });
                }
                else
                {
                    this.myProBar.Visible = value;
                }
            }
        }

        /// <summary>
        /// 文件名输入框是否可用
        /// </summary>
        public bool IsFileNameEnabled
        {
            get
            {
                return _IsFileNameEnabled;
            }
            // The export's DoWork lambda uses these setters from the worker thread, so the Enabled
            // change goes through SafeEnabled rather than straight to the control.
            set
            {
                _IsFileNameEnabled = value;
                SafeEnabled(this.txtFilePath, value);
            }
        }

        /// <summary>
        /// 文件选取对话框是否可用
        /// </summary>
        public bool IsChooseFileEnabled
        {
            get
            {
                return _IsChooseFileEnabled;
            }
            set
            {
                _IsChooseFileEnabled = value;
                SafeEnabled(this.btnSelectPath, value);
            }
        }

        /// <summary>
        /// 导出按钮是否可用
        /// </summary>
        public bool IsExportEnabled
        {
            get
            {
                return _IsExportEnabled;
            }
            set
            {
                _IsExportEnabled = value;
                SafeEnabled(this.btnExport, value);
            }
        }
        #endregion

        #region SafeMethod

        /// <summary>
        /// 安全地设置Control的Enabled属性
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="enabled"></param>
        void SafeEnabled(Control ctrl, bool enabled)
        {
            // Invoke blocks the calling thread until the UI thread has applied the value, so the
            // control is already disabled when the export work continues.
            if (ctrl.InvokeRequired)
                ctrl.Invoke(new MethodInvoker(() =>
                   {
                       ctrl.Enabled = enabled;
                   }));
            else
                ctrl.Enabled = enabled;
        }

        /// <summary>
        /// Same pattern as SafeEnabled, applied to the Text property.
        /// </summary>
        void SafeSetText(Control ctrl, string txt)
        {
            if (ctrl.InvokeRequired)
                ctrl.Invoke(new MethodInvoker(() =>
                {
                    ctrl.Text = txt;
                }));
            else
                ctrl.Text = txt;
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 获取写单元格的方式：双语还是纯译文
        /// </summary>
        /// <returns></returns>
        WriteCellMode GetWriteCellMode()
        {
            // This runs inside DoWork, so it reads the radio buttons from the worker thread at the
            // moment the export starts.
            if (this.rbSrcTar.Checked)
            {
                return WriteCellMode.Bilingual;
            }
            else if (this.rbPureSrc.Checked)
            {
                return WriteCellMode.PureTarget;
            }

            // If neither button is checked, it falls back to bilingual output, the same as
            // choosing rbSrcTar.
            return WriteCellMode.Bilingual;
        }

        /// <summary>
        /// Turns a failed path check into a message box owned by this form; values not listed here,
        /// VALID included, show nothing.
        /// </summary>
        void Alert(FilePathValidateType fpvType)
        {
            switch (fpvType)
            {
                case FilePathValidateType.EMPTY_EXT:
                    {
                        Msg.ShowInfo(@"请先选取一个Excel文件", this);
                        break;
                    }
                case FilePathValidateType.EMPTY:
                    {
                        Msg.ShowInfo(@"文件名不能为空，请输入文件名！", this);
                        break;
                    }
                case FilePathValidateType.INVALID_FILE:
                    {
                        Msg.ShowInfo(@"文件名不正确，请核对文件名！", this);
                        break;
                    }
                case FilePathValidateType.SAMED_FILE:
                    {
                        Msg.ShowInfo(@"该文件名已经存在且正在操作中，请重新命名文件！", this);
                        break;
                    }
            }
        }

        /// <summary>
        /// Uses the non-blocking BeginInvoke, so the worker does not wait for the labels to redraw;
        /// a null UserState clears the message label.
        /// </summary>
        private void ReportProgress(ProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.lblProgressValue.Text = e.ProgressPercentage + "%";
                    this.lblMsgInfo.Text = e.UserState != null ? e.UserState.ToString() : "";
                }));
            }
            else
            {
                this.lblProgressValue.Text = e.ProgressPercentage + "%";
                this.lblMsgInfo.Text = e.UserState != null ? e.UserState.ToString() : "";
            }
        }
        #endregion

        /// <summary>
        /// Close this form and background process.
        /// </summary>
        public void CloseExport()
        {
            // CancelAsync only sets CancellationPending, and RunExport must check that flag to
            // stop. The busy and pending checks avoid a second request, and the empty catch lets
            // the form keep closing if cancelling throws.
            try
            {
                //显式地取消后台线程                                    
                if (_currentBackgroundWorker != null && _currentBackgroundWorker.IsBusy &&
                    !_currentBackgroundWorker.CancellationPending)
                {
                    _currentBackgroundWorker.CancelAsync();
                }
            }
            catch (Exception)
            {
            }
        }

        #region Event Handles
        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            // A fresh dialog is made on every click; RestoreDirectory puts the process working
            // directory back after the dialog closes.
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = "译稿导出";
            saveDialog.RestoreDirectory = true;
            saveDialog.AddExtension = true;
            saveDialog.CheckPathExists = true;
            
            DocumentConfig docConfig = Globals.DocmentObj.DocConfig;
            this.CurrDocumentConfig = docConfig;

            // The extension comes from the current document's config, so the dialog filter follows
            // the source file: "xlsx" offers both formats, "xls" offers only .xls, and any other
            // value leaves the filter unset.
            this.RequireFileExt = ExportManager.GetExt(docConfig);
            if (this.RequireFileExt == "xlsx")
            {
                saveDialog.Filter = "Excel Files(*.xlsx)|*.xlsx|Excel Files(*.xls)|*.xls";
            }
            else if (this.RequireFileExt == "xls")
            {
                saveDialog.Filter = "Excel Files(*.xls)|*.xls";
            }
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is normalized against the required extension and also saved on
                // the shared config as its export path.
                this.FileName = ExportManager.SwallowSuffix(saveDialog.FileName,this.RequireFileExt);
                docConfig.ExportFilePath = this.FileName;
            };
        }

        /// <summary>
        /// 开始导出翻译结果
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // A path typed or edited by hand replaces the one from the dialog; surrounding spaces
            // are trimmed before validation.
            if (this.FileName != this.txtFilePath.Text.Trim())
            {
                this.FileName = this.txtFilePath.Text.Trim();
            }

            FilePathValidateType fpvType = ExportManager.ValidateFilePath(this.FileName,
                                                                          this.RequireFileExt, this.CurrDocumentConfig);

            switch (fpvType)
            {
                case FilePathValidateType.VALID:
                    {
                        // The worker fills this list through RunExport's out parameter, and the
                        // completion lambda reads it afterwards, because both lambdas capture the
                        // same variable.
                        List<string> monitorCellInfor = null;
                        _currentBackgroundWorker = this.DoAsync<BackgroundWorker, DoWorkEventArgs, bool>(
                                                    (sender2, eventArgs) =>
                                                    {
                                                        // Locking the inputs stops a second export or a path
                                                        // change while the workbook is written; the setters
                                                        // marshal to the UI thread.
                                                        IsFileNameEnabled = false;
                                                        IsChooseFileEnabled =false;
                                                        IsExportEnabled = false;

                                                        // Selection events are suspended while the workbook
                                                        // is written and resumed in finally, also when the
                                                        // export throws. The resume call is wrapped in
                                                        // try/catch so a failure there does not replace the
                                                        // export result.
                                                        Globals.DocmentObj.OnSuspendSelectionEvent();
                                                        // The config and workbook are read once here and
                                                        // handed to RunExport with the sender and event
                                                        // args, through which it can report progress and see
                                                        // cancellation.
                                                        DocumentConfig documentInfo = this.CurrDocumentConfig;
                                                        Excel.Workbook excelDoc = Globals.DocmentObj.Doc;
                                                        bool result;
                                                        try
                                                        {
                                                            result = ExportManager.RunExport(sender2,
                                                                               eventArgs,
                                                                               documentInfo,
                                                                               FileName,
                                                                               this.GetWriteCellMode(),
                                                                               excelDoc,
                                                                               out monitorCellInfor);
                                                        }
                                                        finally
                                                        {
                                                            try
                                                            {
                                                                Globals.DocmentObj.OnResumeSelectionEvent();
                                                            }
                                                            catch (Exception)
                                                            {

                                                            }
                                                        }

                                                        return result;
                                                    }
                                                    ,
                                                    args =>
                                                    {

                                                        // A cancelled run can leave a partly written file at
                                                        // the target path, so it is deleted; a failed delete
                                                        // is ignored.
                                                        if (args.Cancelled)
                                                        {
                                                            //若用户手动取消了，则删除生成的文件
                                                            try
                                                            {
                                                                if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
                                                                {
                                                                    File.Delete(FileName);
                                                                }
                                                            }
                                                            catch { }
                                                        }
                                                        else if (args.Error == null && args.Result == true)
                                                        {
                                                            // Cells RunExport could not write are listed in one
                                                            // message, so a list of A1 and B2 appears as
                                                            // "A1、B2".
                                                            if (monitorCellInfor != null && monitorCellInfor.Count > 0)
                                                            {
                                                                Msg.ShowInfo(string.Format("导出完成！注意：导出稿 {0} 有如下单元格 {1} 没有正确写入内容，请手动更正！",
                                                                    FileName, string.Join("、", monitorCellInfor.ToArray()))
                                                                    , this);
                                                            }
                                                            else
                                                                Msg.ShowInfo(@"导出成功！", this);

                                                            // Only a successful export closes the form; a
                                                            // failure keeps it open with the chosen path so the
                                                            // user can retry.
                                                            this.Close();
                                                        }
                                                        else
                                                        {
                                                            Msg.ShowInfo(@"导出失败！", this);
                                                        }

                                                        // These run after every outcome, cancel and failure
                                                        // included, so the inputs are always available
                                                        // again.
                                                        IsFileNameEnabled = true;
                                                        IsChooseFileEnabled =true;
                                                        IsExportEnabled = true;
                                                    });

                        // CancelAsync throws unless WorkerSupportsCancellation is true, and
                        // ReportProgress needs WorkerReportsProgress; without the ProgressChanged
                        // handler the bar and labels would never move.
                        _currentBackgroundWorker.WorkerReportsProgress = true;
                        _currentBackgroundWorker.WorkerSupportsCancellation = true;
                        _currentBackgroundWorker.ProgressChanged += worker_ProgressChanged;

                        break;
                    }
                // Every result other than VALID comes here. Alert shows nothing for values it does
                // not list.
                default:
                    {

                        Alert(fpvType);
                        break;
                    }
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClosed_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The bar is moved first through the clamping property, then the percent and message
        /// labels are updated from the same event.
        /// </summary>
        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.MyProBarValue = e.ProgressPercentage;
            ReportProgress(e);
        }

        /// <summary>
        /// Closing the form by any route, including the header close button and Cancel, requests
        /// cancellation of a running export.
        /// </summary>
        private void ExportExcelTranslationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭窗体时，取消后台进程
            this.CloseExport();
        }


        /// <summary>
        /// The form has no border style, so the outer panel draws a 1-pixel solid gray line on all
        /// four sides itself.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics,
            this.panel1.ClientRectangle,
            Color.FromArgb(137, 145, 150),
            1,
            ButtonBorderStyle.Solid,
            Color.FromArgb(137, 145, 150),
            1,
            ButtonBorderStyle.Solid,
            Color.FromArgb(137, 145, 150),
            1,
            ButtonBorderStyle.Solid,
            Color.FromArgb(137, 145, 150),
            1,
            ButtonBorderStyle.Solid);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// On a mouse-down in the header panel, the mouse capture is released and the fixed message
        /// values are sent to this form's handle.
        /// </summary>
        private void iCatPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            ExportExcelTranslationForm.ReleaseCapture();
            ExportExcelTranslationForm.SendMessage(this.Handle, 274, 61458, 0);
        }
        #endregion

        /// <summary>
        /// These delegates type the lambdas that the progress-bar properties pass to Invoke.
        /// </summary>
        private delegate void MyCommandForBool(bool param);

        private delegate void MyCommandForInt(int param);
    }
}
