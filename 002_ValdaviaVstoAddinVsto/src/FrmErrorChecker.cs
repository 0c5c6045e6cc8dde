/*
 * Runs an error check over the active Word document on a background worker, keeps the full result,
 * and shows a filtered view of it twenty rows per page in a grid with first/previous/next/last
 * buttons and an Excel export. The check button starts worker, whose DoWork calls ErrorCheck; that
 * stores the unfiltered list in _listWordTranslateUnitsAll and hands the filtered list back as
 * e.Result. The completion handler assigns it to CurrentObjectList, whose setter recomputes the
 * page count and shows page 1 through GoToPage. Ticking or unticking a check box re-filters the
 * stored full list without scanning again. Closing only hides the form, so the single Instance
 * keeps its results and worker wiring between showings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.Framework.Utility;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using ProgressControls;

namespace Valdavia.VstoAddin.Vsto
{
    public partial class FrmErrorChecker : ICatWindowEx
    {
        /// <summary>
        /// Created once in the constructor and reused for every check; its DoWork runs off the UI
        /// thread, while its progress and completion events are raised back on the thread that
        /// started it.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Null until the first confirmed export; each export replaces it with a fresh worker,
        /// which is why CloseExport checks for null first.
        /// </summary>
        private BackgroundWorker exportWorker;
        private Document _curWordDoc;
        /// <summary>
        /// Page count of CurrentObjectList, computed in RaisePropertyChanged; zero when the list is
        /// empty.
        /// </summary>
        private int totalPageOfError;
        /// <summary>
        /// One-based page currently shown; the navigation handlers keep it between 1 and
        /// totalPageOfError before calling GoToPage.
        /// </summary>
        private int currentPageOfError;
        /// <summary>
        /// Rows per page, e.g. 45 results give 3 pages, the last holding 5 rows.
        /// </summary>
        private int pageSize = 20;
        private static FrmErrorChecker _instance;
        /// <summary>
        /// One checker instance is handed to every scan made by ErrorCheck.
        /// </summary>
        private ErrorChecker errorChecker = new ErrorChecker();

        /// <summary>
        /// Unfiltered result of the last scan; type_checkedChanged filters from it so that changing
        /// the error types does not rescan the document.
        /// </summary>
        private List<WordTranslateUnitEx> _listWordTranslateUnitsAll = new List<WordTranslateUnitEx>();

        /// <summary>
        /// The worker handlers are attached only here; since the form is hidden instead of closed,
        /// they stay attached for the life of the single instance.
        /// </summary>
        public FrmErrorChecker()
        {

            this.InitializeComponent();
            this.VisibleChanged += FrmErrorChecker_VisibleChanged;

            worker = new BackgroundWorker();
            // Needed for CloseAnalyze: BackgroundWorker.CancelAsync throws
            // InvalidOperationException unless cancellation is supported.
            worker.WorkerSupportsCancellation = true;
            // Needed so that code holding the worker can call ReportProgress, which otherwise
            // throws, and so worker_ProgressChanged receives updates.
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        /// <summary>
        /// 获取错误检查窗体实例
        /// </summary>
        public static FrmErrorChecker Instance
        {
            // The first access builds the form; every later access returns the same object, which
            // stays usable because FormClosing hides it rather than closing it.
            get { return _instance ?? (_instance = new FrmErrorChecker()); }
        }

        /// <summary>
        /// Backing field of the list being paged; null until the first assignment, and handed
        /// unchanged to the page buttons and the export.
        /// </summary>
        private List<WordTranslateUnitEx> _CurrentObjectList;

        /// <summary>
        /// 当前页面显示数据
        /// </summary>
        public List<WordTranslateUnitEx> CurrentObjectList
        {
            get { return _CurrentObjectList; }
            // Every assignment, even of the same list, recomputes the page count and jumps back to
            // page 1.
            set
            {
                _CurrentObjectList = value;
                RaisePropertyChanged(value);

            }
        }

        private bool _IsBusy;

        public bool IsBusy
        {
            get { return _IsBusy; }
            // Only drives the spinner: true makes it visible and starts it, false hides and stops
            // it; the state of either worker is not touched.
            set
            {
                _IsBusy = value;
                if (value)
                {
                    progressIndicator1.Visible = true;
                    progressIndicator1.Start();

                }
                else
                {

                    progressIndicator1.Visible = false;
                    progressIndicator1.Stop();
                }
            }
        }

        #region Overrided Method

        /// <summary>
        /// 窗体加载后的逻辑处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmErrorCheck_Load(object sender, EventArgs e)
        {
            // Fill mode makes the FillWeight values set in GenerateRows share the grid width, and
            // AllCells rows grow to fit the wrapped text.
            dgvCheckResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCheckResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            //设置文本自动换行
            dgvCheckResult.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvCheckResult.BorderStyle = BorderStyle.None;

            dgvCheckResult.ReadOnly = true;//单元格不可编辑
            dgvCheckResult.MultiSelect = false;
            dgvCheckResult.RowHeadersVisible = false;//是否显示前面的标题列
            // The spinner is moved from the panel into the grid, so its designer location is now
            // taken relative to the grid.
            progressIndicator1.Parent = dgvCheckResult;
            // Returns without effect while ckbTerm is unchecked, as it is by default; that box is
            // also hidden and has AutoCheck off.
            SetBackupfileTermPath();
            IsBusy = false;
        }

        /// <summary>
        /// 检查按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Also runs from commandCheck.Executed. If the worker is still busy, RunWorkerAsync
            // throws, the empty catch swallows it and the UI lines below are skipped, so a
            // repeated request while a scan runs changes nothing.
            try
            {
                // The scan is started before the UI is changed, so a failed start does not leave
                // the controls disabled with the spinner running.
                worker.RunWorkerAsync();
                IsBusy = true;
                btnSearch.Text = "重新检查";
                // Everything is disabled here; completion re-enables only the search button and
                // check boxes, while the page buttons and export come back through GoToPage once
                // results are shown.
                EnabledAll(false);
                // Shows "0/0" until the new results arrive.
                SetCurrentPageInfo(0, 0);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 后台处理错误检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; ErrorCheck reaches the progress indicator only through
            // its Invoke paths.
            ErrorCheck(sender, e);
        }

        /// <summary>
        /// 后台处理运行完成后执行的逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Only the search side is re-enabled here; navigation and export depend on the results
            // and are set by GoToPage.
            IsBusy = false;
            this.btnSearch.Enabled = true;
            this.ckbTerm.Enabled = true;
            this.ckbDateTime.Enabled = true;
            this.ckbPunctuation.Enabled = true;
            // On failure the message is shown and the previously displayed results stay in the
            // grid.
            if (e.Error != null)
            {
                SafeShow("错误检查失败!", this);
                return;
            }

            // The Cancelled test comes first because reading Result on a cancelled run throws
            // InvalidOperationException; a cancelled scan leaves the grid as it was.
            if (!e.Cancelled && e.Result != null)
            {
                // The setter turns the list into pages and displays page 1.
                CurrentObjectList = (List<WordTranslateUnitEx>)e.Result;
            }
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            progressIndicator1.Percentage = e.ProgressPercentage;
            // With UserState "A" and 40 percent the spinner text becomes "A 40%"; a null UserState
            // gives " 40%".
            progressIndicator1.Text = (e.UserState != null ? e.UserState.ToString() : "") + " " + e.ProgressPercentage + "%";
        }

        /// <summary>
        /// 导出检查结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // Exports the whole filtered list, not only the page on screen.
            ExportToExcel(CurrentObjectList);
        }

        /// <summary>
        /// 检查类型发生变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void type_checkedChanged(object sender, EventArgs e)
        {
            // Rebuilds the view from the stored full scan with the types now ticked; before any
            // scan, or after one with no results, nothing changes. Any exception is swallowed.
            try
            {
                var errorCheckTypes = this.GetErrorCheckType();
                if (_listWordTranslateUnitsAll != null && _listWordTranslateUnitsAll.Count > 0)
                {
                    var listWordTranslateUnitsFiltered = ErrorCheckManager.Filter(_listWordTranslateUnitsAll,
                        errorCheckTypes);
                    CurrentObjectList = listWordTranslateUnitsFiltered;

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 关闭检查线程
        /// </summary>
        private void CloseAnalyze()
        {
            // Only requests cancellation and returns at once; the scan stops only where the code
            // it runs checks CancellationPending. The pending test avoids a second request.
            if (worker != null && worker.IsBusy && !worker.CancellationPending)
            {
                worker.CancelAsync();
            }
        }

        /// <summary>
        /// 关闭导出线程
        /// </summary>
        private void CloseExport()
        {
            try
            {
                // Same pattern for the export worker, which is null before the first export.
                if (exportWorker != null && exportWorker.IsBusy && !exportWorker.CancellationPending)
                {
                    exportWorker.CancelAsync();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 关闭窗口时做相应的逻辑处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmErrorCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps the instance alive, so the next Instance
            // access reuses it with its last results; both workers are asked to stop first.
            try
            {
                this.CloseAnalyze();
                CloseExport();
                e.Cancel = true;
                this.Hide();
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region Private method
        /// <summary>
        /// 窗体显示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmErrorChecker_VisibleChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 控件使能
        /// </summary>
        /// <param name="bEnabled"></param>
        private void EnabledAll(bool bEnabled)
        {
            // Applies one state to both the search group and the result group.
            EnabledRelatedSearch(bEnabled);
            EnabledRelatedResult(bEnabled);
        }

        /// <summary>
        /// 视图相关
        /// </summary>
        /// <param name="bEnabled"></param>
        private void EnabledRelatedResult(bool bEnabled)
        {
            // Result group: export plus the four page buttons.
            if (btnExportExcel.Enabled != bEnabled)
            {
                btnExportExcel.Enabled = bEnabled;
            }
            if (btnFirst.Enabled != bEnabled)
            {
                btnFirst.Enabled = bEnabled;
            }
            if (btnPrevious.Enabled != bEnabled)
            {
                btnPrevious.Enabled = bEnabled;
            }
            if (btnNext.Enabled != bEnabled)
            {
                btnNext.Enabled = bEnabled;
            }
            if (btnLast.Enabled != bEnabled)
            {
                btnLast.Enabled = bEnabled;
            }
        }
        /// <summary>
        /// 搜索相关
        /// </summary>
        /// <param name="bEnabled"></param>
        private void EnabledRelatedSearch(bool bEnabled)
        {
            // Search group: the check button and the three type check boxes.
            if (btnSearch.Enabled != bEnabled)
            {
                btnSearch.Enabled = bEnabled;
            }
            if (ckbTerm.Enabled != bEnabled)
            {
                ckbTerm.Enabled = bEnabled;
            }
            if (ckbDateTime.Enabled != bEnabled)
            {
                ckbDateTime.Enabled = bEnabled;
            }
            if (ckbPunctuation.Enabled != bEnabled)
            {
                ckbPunctuation.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// 显示提示框
        /// </summary>
        /// <param name="msg">消息文本</param>
        /// <param name="form">父窗体</param>
        private void SafeShow(string msg, Form form)
        {
            // A null form shows nothing. From a background thread the message is queued with
            // BeginInvoke, so this returns before the box appears.
            if (form != null)
            {
                if (form.InvokeRequired)
                {
                    form.BeginInvoke(new Action(() => { Msg.ShowInfo(msg); }));
                }
                else
                {
                    Msg.ShowInfo(msg);
                }
            }
        }

        /// <summary>
        /// 导出检查结果到Excel
        /// </summary>
        /// <param name="currentList">要导出的数据</param>
        private void ExportToExcel(List<WordTranslateUnitEx> currentList)
        {

            saveFileDialog.Filter = "Execl files (*.xls)|*.xls";
            //默认筛选选择
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;

            saveFileDialog.Title = "Export Excel File";
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.AddExtension = true;
            // Choosing cancel in the dialog ends the export with nothing changed.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The table is built on the UI thread from the list passed in, before the worker
                // starts, so the worker only works with dt and saveFileName.
                DataTable dt = ErrorCheckManager.ListToDataTable(currentList);

                string saveFileName = saveFileDialog.FileName;
                // The test is case-sensitive: "report" becomes "report.xls", and "report.XLS"
                // becomes "report.XLS.xls".
                if (!saveFileName.EndsWith(".xls"))
                {
                    saveFileName = saveFileName + ".xls";
                }
                // A new worker is built for every export, so its handlers never pile up on one
                // object.
                exportWorker = new BackgroundWorker();
                exportWorker.WorkerSupportsCancellation = true;
                exportWorker.WorkerReportsProgress = true;
                // The exporter is given the worker itself, through which it can report progress
                // while it writes dt to saveFileName.
                exportWorker.DoWork += (sender, e) =>
                {
                    BackgroundWorker bgWorker = (BackgroundWorker)sender;
                    OfficeExporterExtend exporter = new OfficeExporterExtend();
                    exporter.DataTabletoExcel(bgWorker, dt, saveFileName);
                };
                // Raised on the UI thread; each progress report disables the controls again and
                // updates the spinner text as worker_ProgressChanged does.
                this.exportWorker.ProgressChanged +=
                    ((o, e) =>
                    {
                        EnabledAll(false);
                        this.progressIndicator1.Percentage = e.ProgressPercentage;
                        this.progressIndicator1.Text = (e.UserState != null ? e.UserState.ToString() : "") + " " + e.ProgressPercentage + "%";
                    });

                // Success needs both no error and the file present on disk; the spinner is then
                // stopped and Explorer opens with the new file selected.
                this.exportWorker.RunWorkerCompleted +=
                    (o, e) =>
                    {
                        EnabledAll(true);
                        if (e.Error == null)
                        {
                            if (File.Exists(saveFileName))
                            {
                                IsBusy = false;
                                SafeShow("导出成功!", this);
                                System.Diagnostics.Process.Start("Explorer", "/select," + saveFileName);
                            }
                        }
                        else
                        {
                            IsBusy = false;
                            // An ApplicationException carrying exactly the message compared here
                            // is taken as the user stopping the export and gets no failure
                            // message; any other error does.
                            ApplicationException exception = e.Error as ApplicationException;
                            if (exception == null || exception.Message != "用户取消")
                            {
                                SafeShow("导出失败!", this);
                            }
                        }

                    };
                // Started before IsBusy so the spinner is shown while the file is written.
                exportWorker.RunWorkerAsync();
                IsBusy = true;
            }
        }

        /// <summary>
        /// 将检查结果显示到DataGrid
        /// </summary>
        /// <param name="listWordTranslateUnits">要显示结果</param>
        private void FillDataGrid(List<WordTranslateUnitEx> listWordTranslateUnits)
        {
            // When called off the UI thread the rows are built later through BeginInvoke, so this
            // try only covers the marshalling, not GenerateRows itself.
            try
            {

                if (this.dgvCheckResult.InvokeRequired)
                {
                    this.dgvCheckResult.BeginInvoke(new MethodInvoker(() =>
                    {
                        GenerateRows(listWordTranslateUnits);
                    }));
                }
                else
                {

                    GenerateRows(listWordTranslateUnits);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 生成行
        /// </summary>
        /// <param name="listWordTranslateUnits">行数据源</param>
        private void GenerateRows(List<WordTranslateUnitEx> listWordTranslateUnits)
        {
            // A data-bound grid throws InvalidOperationException on Rows.Clear, so the binding is
            // removed before the columns and rows are cleared.
            if (dgvCheckResult.DataSource != null)
            {
                dgvCheckResult.DataSource = null;
            }
            dgvCheckResult.Columns.Clear();
            dgvCheckResult.Rows.Clear();
            // Columns are rebuilt on every page; each binds by DataPropertyName to the property of
            // the same name on WordTranslateUnitEx.
            dgvCheckResult.Columns.Add("OrderNo", "序号");
            dgvCheckResult.Columns[0].DataPropertyName = "OrderNo";

            dgvCheckResult.Columns.Add("OriginalText", "原文");
            dgvCheckResult.Columns[1].DataPropertyName = "OriginalText";

            dgvCheckResult.Columns.Add("TargetText", "译文");
            dgvCheckResult.Columns[2].DataPropertyName = "TargetText";

            dgvCheckResult.Columns.Add("CheckResult", "结果");
            dgvCheckResult.Columns[3].DataPropertyName = "CheckResult";

            dgvCheckResult.Columns.Add("SrcBookmark", "原文标签");
            dgvCheckResult.Columns[4].DataPropertyName = "SrcBookmark";
            // SrcBookmark is hidden but read by the double-click and link-click handlers to jump
            // to the source text.
            dgvCheckResult.Columns[4].Visible = false;

            dgvCheckResult.Columns.Add("DictResult", "结果字典");
            dgvCheckResult.Columns[5].DataPropertyName = "DictResult";
            dgvCheckResult.Columns[5].Visible = false;

            dgvCheckResult.DataSource = listWordTranslateUnits;

            //超链接
            DataGridViewLinkColumn col0 = new DataGridViewLinkColumn();
            //定义名字
            col0.Name = "Operate";
            //定义链接文本
            col0.Text = "翻译";
            col0.HeaderText = "操作";
            //定义属性，定义后显示的文本将为链接文本，省略则可做个性化设置
            col0.UseColumnTextForLinkValue = true;
            col0.LinkColor = Color.FromArgb(0, 102, 153);
            col0.VisitedLinkColor = Color.FromArgb(74, 107, 130);
            col0.ActiveLinkColor = Color.Red;
            //设置未访问和访问过的链接为统一颜色
            col0.TrackVisitedState = false;
            // The link column is unbound and inserted at position 0 after binding, which shifts
            // every other column by one; code below therefore looks columns up by name, not index.
            dgvCheckResult.Columns.Insert(0, col0);

            dgvCheckResult.AllowUserToAddRows = false;
            dgvCheckResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvCheckResult.ColumnHeadersHeight = 18;

            // Visible fill weights add to 100 (8+8+28+28+28); on a grid about 576 wide the number
            // column would get about 46 and is raised to its minimum of 60.
            dgvCheckResult.Columns["Operate"].FillWeight = 8;
            dgvCheckResult.Columns["Operate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dgvCheckResult.Columns["Operate"].DefaultCellStyle.Padding = new Padding(0, 5, 0, 0);
            dgvCheckResult.Columns["Operate"].MinimumWidth = 40;
            dgvCheckResult.Columns["OrderNo"].FillWeight = 8;
            dgvCheckResult.Columns["OrderNo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            dgvCheckResult.Columns["OrderNo"].DefaultCellStyle.Padding = new Padding(5, 5, 5, 5);
            dgvCheckResult.Columns["OrderNo"].MinimumWidth = 60;

            dgvCheckResult.Columns["OriginalText"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvCheckResult.Columns["OriginalText"].DefaultCellStyle.Padding = new Padding(5, 5, 5, 5);
            dgvCheckResult.Columns["OriginalText"].FillWeight = 28;
            dgvCheckResult.Columns["OriginalText"].MinimumWidth = 130;


            dgvCheckResult.Columns["TargetText"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvCheckResult.Columns["TargetText"].DefaultCellStyle.Padding = new Padding(5, 5, 5, 5);
            dgvCheckResult.Columns["TargetText"].FillWeight = 28;
            dgvCheckResult.Columns["TargetText"].MinimumWidth = 130;

            dgvCheckResult.Columns["CheckResult"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dgvCheckResult.Columns["CheckResult"].DefaultCellStyle.Padding = new Padding(5, 5, 5, 5);
            dgvCheckResult.Columns["CheckResult"].FillWeight = 28;
            dgvCheckResult.Columns["CheckResult"].MinimumWidth = 130;
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="page">要翻到的页码</param>
        private void GoToPage(int page, List<WordTranslateUnitEx> listWordTranslateUnitsClone)
        {
            try
            {
                // Page 3 gives startNum 41 and endNum 60. With at least 60 items it takes
                // GetRange(40, 20); with 45 it instead keeps items whose OrderNo is 41 or more,
                // which relies on OrderNo matching the one-based position in the list.
                int startNum = (page - 1) * pageSize + 1;
                int endNum = startNum + (pageSize - 1);
                List<WordTranslateUnitEx> listWordTranslateUnitsPaged;

                if (listWordTranslateUnitsClone.Count >= endNum)
                {
                    listWordTranslateUnitsPaged = listWordTranslateUnitsClone.GetRange(startNum - 1, pageSize);
                }
                else
                {
                    listWordTranslateUnitsPaged = listWordTranslateUnitsClone.FindAll(wtu => wtu.OrderNo >= startNum);
                }
                //界面赋值操作
                FillDataGrid(listWordTranslateUnitsPaged);

                    // The bottom bar with paging and export is hidden when the page has no rows,
                    // e.g. after a scan with no errors.
                    if (pnlBottom.InvokeRequired)
                    {
                        pnlBottom.BeginInvoke(new MethodInvoker(() => 
                        {

                            if (listWordTranslateUnitsPaged != null && listWordTranslateUnitsPaged.Count > 0)
                            {
                                pnlBottom.Visible = true;
                            }
                            else
                            {
                                pnlBottom.Visible = false;
                            }
                        }));
                    }
                    else
                    {
                        if (listWordTranslateUnitsPaged != null && listWordTranslateUnitsPaged.Count > 0)
                        {
                            pnlBottom.Visible = true;
                        }
                        else
                        {
                            pnlBottom.Visible = false;
                        }
                    }

                //分页操作
                SetCurrentPageInfo(currentPageOfError, totalPageOfError);

                    // Page 1 of 1 disables all four buttons, 1 of 3 disables first and previous, 2
                    // of 3 enables all, 3 of 3 disables next and last. For an empty list, page 1
                    // of 0 takes the first branch, but the bar is already hidden.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (currentPageOfError == 1)
                            {
                                btnFirst.Enabled = false;
                                btnPrevious.Enabled = false;
                                btnNext.Enabled = true;
                                btnLast.Enabled = true;
                                if (totalPageOfError == 1)
                                {
                                    btnNext.Enabled = false;
                                    btnLast.Enabled = false;
                                }
                                return;
                            }
                            if (currentPageOfError > 1 && currentPageOfError < totalPageOfError)
                            {
                                btnFirst.Enabled = true;
                                btnPrevious.Enabled = true;
                                btnNext.Enabled = true;
                                btnLast.Enabled = true;
                                return;
                            }
                            if (currentPageOfError == totalPageOfError)
                            {
                                btnFirst.Enabled = true;
                                btnPrevious.Enabled = true;
                                btnNext.Enabled = false;
                                btnLast.Enabled = false;
                            }
                        }));
                    }
                    else
                    {
                        if (currentPageOfError == 1)
                        {
                            btnFirst.Enabled = false;
                            btnPrevious.Enabled = false;
                            btnNext.Enabled = true;
                            btnLast.Enabled = true;
                            if (totalPageOfError == 1)
                            {
                                btnNext.Enabled = false;
                                btnLast.Enabled = false;
                            }
                        }
                        else if (currentPageOfError > 1 && currentPageOfError < totalPageOfError)
                        {
                            btnFirst.Enabled = true;
                            btnPrevious.Enabled = true;
                            btnNext.Enabled = true;
                            btnLast.Enabled = true;
                        }
                        else if (currentPageOfError == totalPageOfError)
                        {
                            btnFirst.Enabled = true;
                            btnPrevious.Enabled = true;
                            btnNext.Enabled = false;
                            btnLast.Enabled = false;
                        }

                    }

                // Export stays disabled after EnabledAll(false) unless the page has rows.
                if (listWordTranslateUnitsPaged != null && listWordTranslateUnitsPaged.Count > 0)
                {

                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (!btnExportExcel.Enabled)
                            {
                                btnExportExcel.Enabled = true;
                            }
                        }));
                    }
                    else
                    {
                        if (!btnExportExcel.Enabled)
                        {
                            btnExportExcel.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 设置当前页码和总页数
        /// </summary>
        /// <param name="curPage">当前页码</param>
        /// <param name="totalPage">总页数</param>
        private void SetCurrentPageInfo(int curPage, int totalPage)
        {
            // Shows current and total pages, e.g. "2/3".
            if (lblCurrentInfo.InvokeRequired)
            {
                lblCurrentInfo.BeginInvoke(new MethodInvoker(() =>
                {
                    this.lblCurrentInfo.Text = curPage + "/" + totalPage;
                }));
            }
            else
            {
                this.lblCurrentInfo.Text = curPage + "/" + totalPage;
            }
        }

        /// <summary>
        /// 线求DataSource时刷新dataGridView
        /// </summary>
        /// <param name="currentObjectList">datagridview的数据源</param>
        private void RaisePropertyChanged(List<WordTranslateUnitEx> currentObjectList)
        {

            // Rounds up: 40 results give 2 pages, 41 give 3, none give 0. The current page is
            // always reset to 1.
            if (currentObjectList.Count % pageSize == 0)
            {
                totalPageOfError = currentObjectList.Count / pageSize;
            }
            else
            {
                totalPageOfError = currentObjectList.Count / pageSize + 1;
            }
            currentPageOfError = 1;
            this.GoToPage(1, currentObjectList);
        }

        /// <summary>
        /// 进行错误检查过程
        /// </summary>
        /// <param name="sender">传入参数,执行检查的后台线程</param>
        /// <param name="e">传入参数,后台线程参数对象</param>
        private void ErrorCheck(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; progress text and percentage reach the indicator through
            // NotifyProgressIndicator.
            NotifyProgressIndicator(0, "错误检查开始");
            BackgroundWorker worker = sender as BackgroundWorker;
            //看看是不是显示隐藏了的文本
            bool isHiden = Globals.Application.ActiveWindow.View.ShowHiddenText;
            if (!isHiden)
            {
                Globals.Application.ActiveWindow.View.ShowHiddenText = true;
            }
            try
            {

                _curWordDoc = Globals.ThisDocument;
                DocumentConfig docConfig = Globals.DocmentObj.DocConfig;


                // If the scan throws, the hidden-text setting is restored and the exception is
                // passed on to RunWorkerCompleted as e.Error.
                _listWordTranslateUnitsAll = ErrorCheckManager.GetTextSurroundByBookmarkNative(_curWordDoc, docConfig,
                    this.errorChecker, worker, e);

            }
            catch (Exception)
            {
                if (!isHiden)
                {
                    Globals.Application.ActiveWindow.View.ShowHiddenText = isHiden;
                }
                throw;
            }
            // Two ticked types is every type this form offers, so the full list is returned
            // unfiltered; otherwise a non-empty list is filtered and an empty or null one yields a
            // new empty list.
            var errorCheckTypes = this.GetErrorCheckType();
            if (errorCheckTypes.Count == 2)
            {
                e.Result = _listWordTranslateUnitsAll;
            }
            else
            {
                if (_listWordTranslateUnitsAll != null && _listWordTranslateUnitsAll.Count > 0)
                {
                    //筛选
                    var listWordTranslateUnitsFiltered = ErrorCheckManager.Filter(_listWordTranslateUnitsAll,
                        errorCheckTypes);
                    e.Result = listWordTranslateUnitsFiltered;
                }
                else
                {
                    e.Result = new List<WordTranslateUnitEx>();
                }
            }
            //还原
            if (!isHiden)
            {
                Globals.Application.ActiveWindow.View.ShowHiddenText = isHiden;
            }
            NotifyProgressIndicator(100, "错误检查结束");
        }

        /// <summary>
        /// 判断是否进行术语检查，如果进行，判断是否有配置术语文档有，没有进行配置初始化
        /// </summary>
        private void SetBackupfileTermPath()
        {
            if (ckbTerm.Checked)
            {
                DocumentConfig docConfig = Globals.DocmentObj.DocConfig;
                if (string.IsNullOrEmpty(docConfig.BackupfileTermPath))
                {
                    docConfig.BackupfileTermPath = UsedTermManager.CheckAndGetTermFile(Globals.DocmentObj.Doc);
                }
            }
        }

        /// <summary>
        /// 获取检查类型
        /// </summary>
        /// <returns></returns>
        private List<ErrorCheckType> GetErrorCheckType()
        {
            // Only the date/number and punctuation boxes are read, so the list has at most two
            // entries and is empty when neither is ticked.
            List<ErrorCheckType> list = new List<ErrorCheckType>();
            if (ckbDateTime.Checked == true)
                list.Add(ErrorCheckType.Number);
            if (ckbPunctuation.Checked == true)
                list.Add(ErrorCheckType.Punctuation);
            return list;
        }

        /// <summary>
        /// 控制进度显示
        /// </summary>
        /// <param name="p">进度百分比</param>
        /// <param name="text">进度显示文本</param>
        private void NotifyProgressIndicator(int p, string text)
        {
            // An empty text keeps the previous label and only moves the percentage; off the UI
            // thread both changes are posted with BeginInvoke.
            if (this.progressIndicator1.InvokeRequired)
            {
                this.progressIndicator1.BeginInvoke(new MethodInvoker(() =>
                {
                    if (text != "")
                    {
                        this.progressIndicator1.Text = text;
                    }
                    this.progressIndicator1.Percentage = p;
                }));
            }
            else
            {
                if (text != "")
                {
                    this.progressIndicator1.Text = text;
                }
                this.progressIndicator1.Percentage = p;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Places the PicWord form from GetLocationBottom and shows it if hidden, then puts this
        /// window against its right edge with bottoms aligned: PicWord Right 900 and Bottom 700
        /// with this form 410 high give Location (900, 290). With a zero handle PicWord is made
        /// TopMost and shown without moving; a null DocConfig exits first. Exceptions are
        /// swallowed.
        /// </summary>
        private void ReLocate()
        {
            DocumentConfig docConfig = Globals.DocmentObj.DocConfig;
            if (docConfig == null)
            {
                return;
            }

            try
            {
                PicWordForm picWord = Globals.PicWord;
                IntPtr docHandle = Globals.DocmentObj.DocHandle;

                IWin32Window ow = new WordWin32Window(docHandle);
                if (docHandle != IntPtr.Zero)
                {
                    picWord.StartPosition = FormStartPosition.Manual;

                    Win32Helper.POINT point = GetLocationBottom(docHandle);
                    picWord.Left = point.X;
                    picWord.Top = point.Y;

                    if (picWord.IsHidden)
                    {
                        picWord.ShowSelf(ow);
                    }


                }
                else
                {
                    picWord.TopMost = true;
                    if (picWord.IsHidden)
                    {
                        picWord.ShowSelf(Globals.ThisWin32Window);
                    }

                }

                int resultX = picWord.Right;
                int resultY = picWord.Bottom - this.Height;
                this.Location = new Point(resultX, resultY);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 定位操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCheckResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double clicks (row -1) are ignored; on any other column the bookmark comes
            // from CurrentRow and the link column is left to the content-click handler.
            if (e.RowIndex == -1)
            {
                return;
            }
            else
            {


                if (this.dgvCheckResult.Columns[e.ColumnIndex].Name != "Operate")
                {
                    String bookmark = this.dgvCheckResult.CurrentRow.Cells["SrcBookmark"].Value.ToString();
                    this.GotoBookmarkOptimized(bookmark);
                }
            }
        }

        /// <summary>
        /// The clicked link turns white; dgvCheckResult_CellLeave restores the colour set on the
        /// column in GenerateRows.
        /// </summary>
        private void dgvCheckResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            if (this.dgvCheckResult.Columns[e.ColumnIndex].Name == "Operate")
            {
                DataGridViewLinkCell cell = this.dgvCheckResult.Rows[e.RowIndex].Cells["Operate"] as DataGridViewLinkCell;
                cell.LinkColor = Color.White;
            }
        }

        /// <summary>
        /// Unlike the double-click path, the bookmark is read from the clicked row, then ReLocate
        /// repositions the windows.
        /// </summary>
        private void dgvCheckResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            if (this.dgvCheckResult.Columns[e.ColumnIndex].Name == "Operate")
            {
                DataGridViewLinkCell cell = this.dgvCheckResult.Rows[e.RowIndex].Cells["Operate"] as DataGridViewLinkCell;
                cell.LinkColor = Color.White;

                String bookmark = this.dgvCheckResult.Rows[e.RowIndex].Cells["SrcBookmark"].Value.ToString();
                GotoBookmarkOptimized(bookmark);
                // 使之和Word窗口一起移动
                ReLocate();

            }
        }

        /// <summary>
        /// Restores the same link colour as the column default set in GenerateRows.
        /// </summary>
        private void dgvCheckResult_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            else
            {


                if (this.dgvCheckResult.Columns[e.ColumnIndex].Name == "Operate")
                {
                    DataGridViewLinkCell cell = this.dgvCheckResult.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
                    cell.LinkColor = Color.FromArgb(0, 102, 153);
                }
            }
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            currentPageOfError = 1;
            GoToPage(currentPageOfError, CurrentObjectList);
        }

        /// <summary>
        /// Clamped at 1, so previous on page 1 stays on page 1.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            currentPageOfError--;
            if (currentPageOfError <= 1)
            {
                currentPageOfError = 1;
            }
            GoToPage(currentPageOfError, CurrentObjectList);
        }

        /// <summary>
        /// Clamped at the last page, so next on page 3 of 3 stays on page 3.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            currentPageOfError++;
            if (currentPageOfError >= totalPageOfError)
            {
                currentPageOfError = totalPageOfError;
            }
            GoToPage(currentPageOfError, CurrentObjectList);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            currentPageOfError = totalPageOfError;
            GoToPage(currentPageOfError, CurrentObjectList);
        }


        /// <summary>
        /// 获取窗体底部位置
        /// </summary>
        /// <param name="wHand"></param>
        /// <returns></returns>
        public Win32Helper.POINT GetLocationBottom(IntPtr wHand)
        {
            // Measures the window with GetWindowRect and returns a point based on this form's own
            // size. With Left 0, Right 1279 and a 304-wide side bar, width is 1280 and, for this
            // form 600 wide, X = 0 + 488 - 300 = 188; Top 0, Bottom 799 and height 410 give Y =
            // 800 - 410 - 24 = 366. Without a side bar the fixed 304 takes its place.
            Win32Helper.Rect rc;
            Win32Helper.GetWindowRect(wHand, out rc);

            int x = rc.Left;
            int y = rc.Top;
            int width = (rc.Right - rc.Left) + 1;
            int height = (rc.Bottom - rc.Top) + 1;

            Win32Helper.POINT point = new Win32Helper.POINT();

            SideBar sideBar = Globals.DocmentObj.customTaskPaneComponent.SideBarView;
            if (sideBar != null)
            {
                point.X = x + (width - sideBar.Width) / 2 - this.Width / 2;
            }
            else
            {
                point.X = x + (width - 304) / 2 - this.Width / 2;
            }
            point.Y = y + height - this.Height - 24;

            return point;
        }
    }
    #endregion
}
