using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Excel = Microsoft.Office.Interop.Excel;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 自动翻译：translates the active sheet's cells in the background, all of them, from the current
    /// cell on, or the selected cells, filling each from the corpus (exact matches) or by machine
    /// translation. The sheet is protected while it runs; progress shows and 取消 stops it.
    /// </summary>
    public class AutoTranslationForm : Form
    {
        private readonly ICatRadioButton rbFullText = new ICatRadioButton { Text = "全部翻译", Checked = true, Location = new Point(10, 8), Size = new Size(130, 23) };
        private readonly ICatRadioButton rbFromCurrentCell = new ICatRadioButton { Text = "从当前单元格翻译", Location = new Point(145, 8), Size = new Size(150, 23) };
        private readonly ICatRadioButton rbChoosing = new ICatRadioButton { Text = "选择翻译", Location = new Point(300, 8), Size = new Size(120, 23) };
        private readonly ICatRadioButton rbCorpus = new ICatRadioButton { Text = "查找语料库译文", Checked = true, Location = new Point(10, 8), Size = new Size(130, 23) };
        private readonly ICatRadioButton rbMachine = new ICatRadioButton { Text = "机器翻译", Location = new Point(145, 8), Size = new Size(150, 23) };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(10, 100), Size = new Size(370, 18) };
        private readonly Label lblProgress = new Label { Text = "0%", Location = new Point(388, 102), AutoSize = true };
        private readonly Label lblMessage = new Label { Location = new Point(10, 126), Size = new Size(420, 18) };
        private readonly QQButton btnStart = new QQButton { Text = "开始翻译", Location = new Point(250, 150), Size = new Size(85, 26) };
        private readonly QQButton btnCancel = new QQButton { Text = "取消", Location = new Point(345, 150), Size = new Size(85, 26) };
        private BackgroundWorker worker;

        public AutoTranslationForm()
        {
            Text = "自动翻译";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(440, 186);
            Panel ways = new Panel { Location = new Point(0, 8), Size = new Size(440, 38) };
            ways.Controls.AddRange(new Control[] { rbFullText, rbFromCurrentCell, rbChoosing });
            Panel fills = new Panel { Location = new Point(0, 50), Size = new Size(440, 38) };
            fills.Controls.AddRange(new Control[] { rbCorpus, rbMachine });
            Controls.AddRange(new Control[] { ways, fills, progressBar, lblProgress, lblMessage, btnStart, btnCancel });
            btnStart.Click += (s, e) => Translate();
            // While the worker runs, this button only requests cancellation and the completion
            // handler closes the form; otherwise it closes the form.
            btnCancel.Click += (s, e) => { if (worker != null && worker.IsBusy) worker.CancelAsync(); else Close(); };
            // Closing is refused while the worker is busy and a cancellation is requested instead,
            // so the sheet is unprotected and selection events are resumed before the form goes.
            FormClosing += (s, e) => { if (worker != null && worker.IsBusy) { worker.CancelAsync(); e.Cancel = true; } };
        }

        private AutoTransWay Way
        {
            // 选择翻译 wins over 从当前单元格翻译; with neither checked, the whole used range is translated.
            get { return rbChoosing.Checked ? AutoTransWay.ChoosingRange : rbFromCurrentCell.Checked ? AutoTransWay.Auto : AutoTransWay.UsedRange; }
        }

        /// <summary>开始翻译：divides the sheet for the chosen way and translates the blocks in the background.</summary>
        public void Translate()
        {
            AddinDocument doc = Globals.DocmentObj;
            Excel.Workbook workbook = doc.Doc;
            Excel.Worksheet ws = (Excel.Worksheet)workbook.ActiveSheet;
            if (!AutoTransManager.ValidateWorksheetCanTrans(ws))
            {
                Msg.ShowInfo("数据工作表不能翻译，请选择要翻译的工作表！", this);
                return;
            }
            Excel.Range selection = Globals.Application.Selection as Excel.Range;
            // The start is the top-left cell of the selection only when the selection lies on the
            // active sheet; otherwise it is the sheet's first cell.
            Excel.Range current = selection != null && selection.Worksheet == ws ? (Excel.Range)selection.Cells[1, 1] : (Excel.Range)ws.Cells[1, 1];
            List<Excel.Range> blocks = AutoTransManager.GetDivisionBlocks(current, ws, Way);
            // A null list is reported as no cells selected; nothing has been protected or changed
            // yet.
            if (blocks == null)
            {
                Msg.ShowInfo("请先选择要翻译的单元格！", this);
                return;
            }
            AutoTransManager.LogUsedDivisionBlock(blocks, "自动翻译");
            DocumentConfig config = doc.DocConfig;
            // The fill choice goes into the document's config, which the background work is given.
            config.HowFilledWithCorpus = rbMachine.Checked ? AutoTransFilledWithCorpus.FilledWithMachineTrans : AutoTransFilledWithCorpus.FilledWithCorpus;
            // The options stay locked for the rest of the form's life, because the form closes
            // when the work ends.
            btnStart.Enabled = rbFullText.Enabled = rbFromCurrentCell.Enabled = rbChoosing.Enabled = rbCorpus.Enabled = rbMachine.Enabled = false;
            lblMessage.Text = "正在翻译，请稍候...";
            // the add-in walks the cells itself: the selection events wait, and the user cannot change the sheet meanwhile
            doc.OnSuspendSelectionEvent();
            AutoTransManager.ProtectAndDisableSelection(ws);
            worker = this.DoAsync<BackgroundWorker, DoWorkEventArgs, bool>(
                (w, e) => AutoTransManager.AutoTrans(blocks, config, workbook, w, e),
                result =>
                {
                    // Whether the run was cancelled, failed or finished, the sheet is unprotected
                    // and selection events resume, undoing the two steps before the work started.
                    AutoTransManager.UnProtectSheet(ws);
                    doc.OnResumeSelectionEvent();
                    if (result.Cancelled)
                    {
                        Msg.ShowInfo("自动翻译已取消！", this);
                    }
                    else
                    {
                        SetProgress(100);
                        // A run that was not cancelled ends at 100% even when it failed; only the
                        // message differs.
                        Msg.ShowInfo(result.Error == null && result.Result ? "自动翻译完成！" : "自动翻译出错！", this);
                    }
                    Close();
                });
            worker.ProgressChanged += (s, e) => SetProgress(e.ProgressPercentage);
        }

        private void SetProgress(int value)
        {
            // ProgressBar.Value throws outside 0..100, so the value is clamped first: 120 shows
            // 100%, -5 shows 0%.
            progressBar.Value = Math.Max(0, Math.Min(100, value));
            lblProgress.Text = progressBar.Value + "%";
        }
    }
}
