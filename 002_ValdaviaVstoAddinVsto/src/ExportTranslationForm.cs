/*
 * Exports a bookmarked Word document into one of four layouts by editing a hidden copy of it in a
 * second Word instance, driven from a small dialog. The constructor starts MyInit on a background
 * thread; MyInit starts Word and hands off to BeginInit, which saves the source, copies it beside
 * itself, opens the copy and then enables the format choices. Pressing export picks a save path,
 * resets the shared lists and dictionaries, and starts SetTar, SetPara, SetSent or SetParaInvert
 * on another thread. Each of these runs its stages in a fixed order, splitting each stage across
 * worker threads that share thCount and preMissionCount. Each stage then spins until every worker
 * has decremented thCount, and the chosen method finally saves the copy and calls ExportComplete.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework;
using Valdavia.Framework.Controls;
using Valdavia.Framework.Utility;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Valdavia.VstoAddin.Vsto
{
	public partial class ExportTranslationForm : Form
	{
		/// <summary>
		/// Delegate shapes passed to Control.Invoke so that control updates made from worker
		/// threads run on the UI thread.
		/// </summary>
		private delegate void CloseWin();

		public delegate void InitPBar(int pBarMaxValue);

		private delegate void MatchNum(int num);

		private delegate void MyCommand();

		private delegate void SetProBarVisite(bool visiteValue);

		private delegate void ShowInfo(string content);

		private delegate void wordComplete(bool bSucc);

		/// <summary>
		/// A hidden Word instance that holds the working copy, shared by every instance of this
		/// form because it is static. MyInit quits an earlier instance if it still has documents
		/// open, and ExportComplete and CheckMission quit it and set it to null.
		/// </summary>
		private static Application copyApplication;

		private bool IsWorking;

		/// <summary>
		/// Set by CancelClick once an export has begun. Each worker and each paragraph grouping
		/// loop checks it before every item and stops early, and the stage methods then end through
		/// ExportComplete(false).
		/// </summary>
		private bool needStop;

		/// <summary>
		/// Carries the working copy path, the chosen save path, the opened copy and the view
		/// settings that are restored before saving.
		/// </summary>
		private ExportForm wordExportForm;

		private Document sourceDoc;

		/// <summary>
		/// Number of workers in the current stage that have not finished. GetThreadCount sets it
		/// before the workers start, each worker lowers it once with Interlocked.Decrement, and the
		/// stage thread spins until it reaches zero.
		/// </summary>
		private int thCount;

		/// <summary>
		/// Items per worker. Worker i starts at index i * preMissionCount and handles at most this
		/// many items, stopping early at the end of its list.
		/// </summary>
		private int preMissionCount;

		private int loopCount;

		private List<int> testList = new List<int>();

		private List<string> errorName = new List<string>();

		/// <summary>
		/// Bookmarks that are deleted one by one on the stage thread right after the collection
		/// workers have finished.
		/// </summary>
		private List<Bookmark> markDeleteList = new List<Bookmark>();

		/// <summary>
		/// Bookmarks whose ranges, text included, are removed by DeleteAllBookmarks in sentence
		/// mode.
		/// </summary>
		private List<Bookmark> allBks = new List<Bookmark>();

		private List<Bookmark> srcBookMarkList = new List<Bookmark>();

		private List<Bookmark> tarBookMarkList = new List<Bookmark>();

		/// <summary>
		/// Snapshots of target bookmarks (ParaID, bkStartIndex, Text, BookmarkName). The paragraph
		/// modes sort and group them, and sentence mode copies them into tarBkContentDic.
		/// </summary>
		private List<BookmarkInfo> tarBookInfoList = new List<BookmarkInfo>();

		private ConcurrentDictionary<string, string> paraIDList = new ConcurrentDictionary<string, string>();

		/// <summary>
		/// Maps a source bookmark name to a collapsed Range where the target text will be inserted.
		/// DealSrcBookmarks or DealSrcBookmarksInvert fill it, and CompleteDDPutOut or
		/// CompleteDDPutOutInvert read it.
		/// </summary>
		private ConcurrentDictionary<string, Range> tarStringPosition = new ConcurrentDictionary<string, Range>();

		/// <summary>
		/// A copy of the keys of tarContentDic, so that workers can divide the keys between them by
		/// position.
		/// </summary>
		private List<string> traNameList = new List<string>();

		/// <summary>
		/// Maps a source bookmark name (built from the target name by swapping Tar for Src) to the
		/// joined, cleaned target text of one paragraph.
		/// </summary>
		private ConcurrentDictionary<string, string> tarContentDic = new ConcurrentDictionary<string, string>();

		private int paraCount;

		private List<Range> traRangeList = new List<Range>();

		/// <summary>
		/// The two-column table that SetSent creates at the start of the document and FillTableRows
		/// fills.
		/// </summary>
		private Table newTable;

		/// <summary>
		/// Maps a target bookmark name to its text. Only the first entry for each name is kept.
		/// </summary>
		private ConcurrentDictionary<string, string> tarBkContentDic = new ConcurrentDictionary<string, string>();

		/// <summary>
		/// Source bookmark snapshots. SetSent sorts them by bkStartIndex and gives each one its own
		/// table row.
		/// </summary>
		private List<BookmarkInfo> srcBookInfoList = new List<BookmarkInfo>();

		private bool progressBarValueVisible;

		private bool progressBarVisible = true;

		private string txtStuation = "";

		private bool progressBarIsIndeterminate;

		private int progressBarMax;

		private int progressBarValue;

		private bool isFinishInit;

		private int exportType;

		private bool isBegin;

		private int testCountOne;

		private int testCountTwo;

		private int testCountThree;

		private IContainer components;

		private ICatPanel iCatPanel1;

		private ICatButton btnClosed;

		private ICatLabel iCatLabel28;

		private ICatPanel iCatPanel2;

		private ICatRadioButton rbSetTar;

		private ICatLabel iCatLabel2;

		private ICatLabel lblState;

		private ICatRadioButton rbSetSent;

		private ICatRadioButton rbSetParaInvert;

		private ICatRadioButton rbSetPara;

		private ProgressBar myProBar;

		private Label lblCounter;

		private Panel panel1;

		private static MyCommand dm;

		private QQButton btnCancel;

		private QQButton btnOK;

		/// <summary>
		/// True gives the Marquee style (animated, with no value shown) and false gives Continuous.
		/// </summary>
		public bool ProgressBarIsIndeterminate
		{
			get
			{
				return myProBar.Style == ProgressBarStyle.Marquee;
			}
			set
			{
				progressBarIsIndeterminate = value;
				if (myProBar.InvokeRequired)
				{
					MyCommand computingStatus = delegate
					{
					};
					myProBar.Style = ((!value) ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee);
					Invoke(computingStatus);
				}
				else
				{
					myProBar.Style = ((!value) ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee);
				}
			}
		}

		/// <summary>
		/// Stages set this through InitProgressBar to match the item count of the stage. A call
		/// from a worker thread is marshalled to the control.
		/// </summary>
		public int ProgressBarMax
		{
			get
			{
				return myProBar.Maximum;
			}
			set
			{
				if (myProBar.InvokeRequired)
				{
					MatchNum c = delegate
					{
						myProBar.Maximum = value;
					};
					Invoke(c, value);
				}
				else
				{
					progressBarMax = value;
				}
			}
		}

		/// <summary>
		/// Values above ProgressBarMax are dropped without an error, so extra increments at the end
		/// of a stage do not throw. When called off the UI thread, the update also writes
		/// lblCounter as value/maximum, for example "12/40".
		/// </summary>
		public int ProgressBarValue
		{
			get
			{
				return myProBar.Value;
			}
			set
			{
				if (value <= ProgressBarMax)
				{
					if (myProBar.InvokeRequired)
					{
						MatchNum c = delegate
						{
							myProBar.Value = value;
							lblCounter.Text = string.Format("{0}/{1}", myProBar.Value.ToString(), myProBar.Maximum.ToString());
						};
						Invoke(c, value);
					}
					else
					{
						myProBar.Value = value;
					}
				}
			}
		}

		/// <summary>
		/// Text of the status label. A call from a worker thread goes through Invoke.
		/// </summary>
		public string TxtStuation
		{
			get
			{
				return lblState.Text;
			}
			set
			{
				if (lblState.InvokeRequired)
				{
					ShowInfo c = delegate
					{
						lblState.Text = value;
					};
					Invoke(c, value);
				}
				else
				{
					lblState.Text = value;
				}
			}
		}

		public bool IsFinishInit
		{
			get
			{
				return isFinishInit;
			}
			set
			{
				isFinishInit = value;
			}
		}

		public bool ProgressBarVisible
		{
			get
			{
				return myProBar.Visible;
			}
			set
			{
				if (myProBar.InvokeRequired)
				{
					SetProBarVisite c = delegate
					{
						myProBar.Visible = value;
					};
					Invoke(c, value);
				}
				else
				{
					myProBar.Visible = value;
				}
			}
		}

		public bool ProgressBarValueVisible
		{
			get
			{
				return lblCounter.Visible;
			}
			set
			{
				if (lblCounter.InvokeRequired)
				{
					SetProBarVisite c = delegate
					{
						lblCounter.Visible = value;
					};
					Invoke(c, value);
				}
				else
				{
					lblCounter.Visible = value;
				}
			}
		}

		public int ExportType
		{
			get
			{
				return exportType;
			}
			set
			{
				exportType = value;
			}
		}

		public bool IsBegin
		{
			get
			{
				return isBegin;
			}
			set
			{
				isBegin = value;
			}
		}

		/// <summary>
		/// True only after BeginInit has set IsFinishInit and while no export has begun, that is
		/// while IsBegin is false.
		/// </summary>
		public bool CanPressExprot
		{
			get
			{
				if (!isBegin)
				{
					return IsFinishInit;
				}
				return false;
			}
		}

		/// <summary>
		/// Enables or disables the cancel button and the close button together; reading it returns
		/// the state of btnCancel alone.
		/// </summary>
		private bool CanCancel
		{
			get
			{
				return btnCancel.Enabled;
			}
			set
			{
				if (btnCancel.InvokeRequired)
				{
					SetProBarVisite c = delegate(bool s)
					{
						btnCancel.Enabled = s;
						btnClosed.Enabled = s;
					};
					Invoke(c, value);
				}
				else
				{
					btnCancel.Enabled = value;
					btnClosed.Enabled = value;
				}
			}
		}

		/// <summary>
		/// The UI is put into its busy state before the init thread starts, so the format choices
		/// and the export button stay disabled until BeginInit calls SetFree. ExportType 0 matches
		/// rbSetTar, which is checked in the designer.
		/// </summary>
		public ExportTranslationForm()
		{
			InitializeComponent();
			ProgressBarIsIndeterminate = true;
			ProgressBarVisible = false;
			TxtStuation = "导出译后稿初始化中，请稍等...";
			FormClosed += ExportTranslation_Closed;
			ExportType = 0;
			SetBusy();
			new Thread(MyInit)
			{
				IsBackground = true
			}.Start();
		}

		/// <summary>
		/// Releases the mouse capture and sends a system move message, so the borderless form can
		/// be dragged by its title panel.
		/// </summary>
		private void iCatPanel1_MouseDown(object sender, MouseEventArgs e)
		{
			ReleaseCapture();
			SendMessage(base.Handle, 274, 61458, 0);
		}

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("user32.dll")]
		public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// Runs on the thread that the constructor started. Cancel and close stay disabled until
		/// BeginInit finishes. Word is started through late-bound CreateObject first, with
		/// ApplicationClass as the fallback, and is kept hidden with a blank caption.
		/// </summary>
		public void MyInit()
		{
			sourceDoc = Globals.ThisDocument;
			CanCancel = false;
			// A Word instance left over from an earlier dialog that still has documents open is
			// quit before a new one is created.
			if (copyApplication != null && copyApplication.Documents.Count > 0)
			{
				CloseWordApp(copyApplication);
			}
			IsWorking = true;
			try
			{
				copyApplication = (Application)Interaction.CreateObject(null, "Word.Application");
			}
			catch
			{
				copyApplication = new ApplicationClass();
			}
			copyApplication.Visible = false;
			copyApplication.Caption = " ";
			new Thread(BeginInit)
			{
				IsBackground = true
			}.Start();
		}

		/// <summary>
		/// Prepares the working copy that every export mode edits, so the document the user has
		/// open is never changed.
		/// </summary>
		private void BeginInit()
		{
			wordExportForm = new ExportForm();
			// Saving first makes the file copy include unsaved edits. If the save fails, the error
			// is logged and the copy is made from the file as it is on disk.
			if (!sourceDoc.Saved)
			{
				try
				{
					sourceDoc.Save();
				}
				catch (Exception ex)
				{
					if (!wordExportForm.isClose)
					{
						TxtStuation = "导出译后稿错误，保存原稿错误";
						LogHelper.ErrorLog("导出译后稿错误，保存原稿错误", ex);
					}
				}
			}
			try
			{
				wordExportForm.workFilePath = sourceDoc.FullName;
				// Inserts a suffix before the last dot, for example C:\docs\a.docx becomes
				// C:\docs\a_Transnexport.docx. A path with no dot makes Substring throw, and the
				// catch below handles it.
				wordExportForm.workFilePath = wordExportForm.workFilePath.Substring(0, wordExportForm.workFilePath.LastIndexOf('.')) + "_Transnexport" + wordExportForm.workFilePath.Substring(wordExportForm.workFilePath.LastIndexOf('.'));
				if (File.Exists(wordExportForm.workFilePath))
				{
					File.Delete(wordExportForm.workFilePath);
				}
				File.Copy(sourceDoc.FullName, wordExportForm.workFilePath);
				// Any earlier copy is deleted first because File.Copy does not overwrite. The copy
				// is then marked hidden.
				File.SetAttributes(wordExportForm.workFilePath, FileAttributes.Hidden);
			}
			catch (Exception ex2)
			{
				TxtStuation = "导出译后稿错误，处理文件生成异常";
				LogHelper.ErrorLog("导出译后稿错误，处理文件生成异常", ex2);
			}
			// OpenDocFromSteam returns null if the copy is missing or fails to open.
			wordExportForm.wordDocument = OpenDocFromSteam(wordExportForm);
			try
			{
				// When the document is null this line throws, which is logged, and the next check
				// reports the load failure.
				wordExportForm.wordDocument.Saved = true;
			}
			catch (Exception ex3)
			{
				LogHelper.ErrorLog("删除高亮线，批注时候出错", ex3);
			}
			if (wordExportForm.wordDocument == null)
			{
				TxtStuation = "导出译后稿错误，Word稿件加载失败";
				LogHelper.DebugLog("导出译后稿错误，Word稿件加载失败");
			}
			TxtStuation = "稿件初始化完成，请点击“导出”按钮。";
			// IsFinishInit makes CanPressExprot true, SetFree re-enables the format choices and
			// the export button, and CanCancel turns cancel and close back on.
			IsFinishInit = true;
			SetFree();
			CanCancel = true;
		}

		/// <summary>
		/// Nothing happens if the user cancels the save dialog.
		/// </summary>
		private void ExportClick()
		{
			needStop = false;
			IsWorking = true;
			if (GetSaveFilePath(wordExportForm))
			{
				rbSetTar.Enabled = false;
				rbSetPara.Enabled = false;
				rbSetParaInvert.Enabled = false;
				rbSetSent.Enabled = false;
				btnOK.Enabled = false;
				// Every shared collection and counter is replaced, so the stages start from empty
				// state.
				thCount = 0;
				preMissionCount = 0;
				loopCount = 0;
				srcBookMarkList = new List<Bookmark>();
				tarBookMarkList = new List<Bookmark>();
				tarBookInfoList = new List<BookmarkInfo>();
				tarStringPosition = new ConcurrentDictionary<string, Range>();
				traNameList = new List<string>();
				tarContentDic = new ConcurrentDictionary<string, string>();
				paraCount = 0;
				traRangeList = new List<Range>();
				paraIDList = new ConcurrentDictionary<string, string>();
				tarBkContentDic = new ConcurrentDictionary<string, string>();
				srcBookInfoList = new List<BookmarkInfo>();
				ProgressBarVisible = true;
				TxtStuation = "稿件预处理中，请稍候...";
				Bookmarks bks;
				try
				{
					if (wordExportForm.wordDocument == null)
					{
						IsWorking = false;
						return;
					}
					bks = wordExportForm.wordDocument.Bookmarks;
					// When there are no bookmarks, CheckMission shows a message, quits the hidden
					// Word instance and closes the form.
					if (bks.Count == 0)
					{
						IsWorking = false;
						CheckMission(bks.Count);
						return;
					}
				}
				catch (Exception ex)
				{
					// A failure here is logged and the code goes on to start the chosen worker.
					TxtStuation = "预处理失败";
					LogHelper.ErrorLog("导出译后稿预处理失败", ex);
				}
				// IsBegin is set before the worker thread starts, so that CancelClick will raise
				// needStop from this point on.
				IsBegin = true;
				ThreadStart threadStart;
				switch (ExportType)
				{
				// Values 0 to 3 are the ones the radio button handler assigns to ExportType.
				case 0:
					threadStart = SetTar;
					break;
				case 1:
					threadStart = SetPara;
					break;
				case 2:
					threadStart = SetSent;
					break;
				case 3:
				{
					// Paragraph numbering across the whole document is turned into literal text
					// before SetParaInvert moves any text.
					object WdNumberType = Microsoft.Office.Interop.Word.WdNumberType.wdNumberParagraph;
					wordExportForm.wordDocument.Content.ListFormat.ConvertNumbersToText(ref WdNumberType);
					threadStart = SetParaInvert;
					break;
				}
				default:
					threadStart = null;
					break;
				}
				ThreadStart t = threadStart;
				if (t != null)
				{
					new Thread(t)
					{
						IsBackground = true
					}.Start();
				}
			}
		}

		/// <summary>
		/// needStop is raised only if an export has begun. The form closes at once without waiting,
		/// and the workers stop at their next needStop check.
		/// </summary>
		private void CancelClick()
		{
			if (IsBegin)
			{
				needStop = true;
			}
			IsWorking = false;
			Msg.ShowInfo("译后稿导出已停止", Globals.ThisWin32Window);
			Close();
		}

		private void InitProgressBar(string strStuation)
		{
			TxtStuation = strStuation;
		}

		/// <summary>
		/// Sets the range of the bar to 0..maxValue and resets its value before the status text
		/// changes.
		/// </summary>
		private void InitProgressBar(string strStuation, int maxValue)
		{
			ProgressBarMax = maxValue;
			ProgressBarValue = 0;
			InitProgressBar(strStuation);
		}

		private void InitProgressBar(string strStuation, bool progressVisible)
		{
			ProgressBarVisible = progressVisible;
			InitProgressBar(strStuation);
		}

		/// <summary>
		/// Picks a base worker count from the item count: more than 2000 gives 8, 501 to 2000 gives
		/// 4, 201 to 500 gives 3, 4 to 200 gives 2, and 3 or fewer gives 1. singleThread set to
		/// true always gives 2.
		/// </summary>
		private int GetMissionCount(int bmsCount, bool singleThread)
		{
			if (singleThread)
			{
				return 2;
			}
			if (bmsCount > 2000)
			{
				return 8;
			}
			if (bmsCount > 1000)
			{
				return 4;
			}
			if (bmsCount > 800)
			{
				return 4;
			}
			if (bmsCount > 500)
			{
				return 4;
			}
			if (bmsCount > 300)
			{
				return 3;
			}
			if (bmsCount > 200)
			{
				return 3;
			}
			if (bmsCount > 100)
			{
				return 2;
			}
			if (bmsCount > 3)
			{
				return 2;
			}
			return 1;
		}

		/// <summary>
		/// Splits missionCount items into workers. For 250 items: base count 3, so preMissionCount
		/// = 83. The remainder of 1 adds 1/83 = 0 workers, and since 83 * 3 = 249 &lt; 250 one more
		/// worker is added, giving 4 workers that start at 0, 83, 166 and 249. A count of zero
		/// leaves thCount at 0, so no workers start and the wait loop ends at once.
		/// </summary>
		private int GetThreadCount(int missionCount)
		{
			thCount = 0;
			if (missionCount >= 1)
			{
				thCount = GetMissionCount(missionCount, false);
				preMissionCount = missionCount / thCount;
				thCount += (missionCount - preMissionCount * thCount) / preMissionCount;
				// The extra worker covers items that the integer division left over.
				thCount = ((preMissionCount * thCount < missionCount) ? (thCount + 1) : thCount);
			}
			return thCount;
		}

		/// <summary>
		/// Marks the copy as saved so that closing it does not prompt. It then closes the copy,
		/// quits the hidden Word instance and closes this form on the UI thread. The completion
		/// message is shown only when exportResult is true.
		/// </summary>
		private void ExportComplete(bool exportResult)
		{
			if (wordExportForm.wordDocument != null)
			{
				wordExportForm.wordDocument.Saved = true;
			}
			if (exportResult)
			{
				Msg.ShowInfo("稿件导出完成!");
			}
			IsBegin = false;
			object Save = Missing.Value;
			object OriginalFormat = Missing.Value;
			object RouteDocument = Missing.Value;
			wordExportForm.wordDocument.Close(ref Save, ref OriginalFormat, ref RouteDocument);
			CloseWordApp(copyApplication);
			copyApplication = null;
			InitProgressBar("导出处理已结束！", false);
			if (InvokeRequired)
			{
				CloseWin t = delegate
				{
					Close();
				};
				Invoke(t);
			}
			else
			{
				Close();
			}
		}

		/// <summary>
		/// Acts only when there is nothing to export; in that case it shows a message, quits Word
		/// and closes the form.
		/// </summary>
		private void CheckMission(int mCount)
		{
			if (mCount < 1)
			{
				Msg.ShowInfo("没有任何需要导出的内容，导出结束!", Globals.ThisWin32Window);
				CloseWordApp(copyApplication);
				copyApplication = null;
				Close();
			}
		}

		/// <summary>
		/// Asks for an output path and forces its extension to match the source. For a .docx
		/// source, typing "out" first gives "out.doc" and then "out.docx". If the source file does
		/// not exist, the extension is empty, so "out.doc" becomes "out". It returns false, with an
		/// empty saveFilePath, when the dialog is cancelled.
		/// </summary>
		private bool GetSaveFilePath(ExportForm wordExportForm)
		{
			FileInfo fileInfo = new FileInfo(sourceDoc.FullName);
			string extension = "";
			if (fileInfo.Exists)
			{
				extension = fileInfo.Extension.ToLower().Trim();
			}
			string name = sourceDoc.Name;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.RestoreDirectory = true;
			// The last export folder is offered first, and My Documents is used when none has been
			// stored.
			if (TermConfigManager.ExportTranslationPath != null && TermConfigManager.ExportTranslationPath != string.Empty)
			{
				saveFileDialog.InitialDirectory = TermConfigManager.ExportTranslationPath;
			}
			else
			{
				saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			}
			if (extension != string.Empty && extension == ".docx")
			{
				saveFileDialog.Filter = "2007及以上Word文件|*.docx";
			}
			else
			{
				saveFileDialog.Filter = "2003Word文件|*.doc";
			}
			saveFileDialog.CheckPathExists = true;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.AddExtension = true;
			saveFileDialog.FileName = name;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!saveFileDialog.FileName.ToLower().Trim().EndsWith(".doc") && !saveFileDialog.FileName.ToLower().Trim().EndsWith(".docx"))
				{
					wordExportForm.saveFilePath = saveFileDialog.FileName + ".doc";
				}
				else
				{
					wordExportForm.saveFilePath = saveFileDialog.FileName;
				}
				string text = wordExportForm.saveFilePath.Substring(wordExportForm.saveFilePath.LastIndexOf(".")).ToLower().Trim();
				if (text != extension)
				{
					wordExportForm.saveFilePath = wordExportForm.saveFilePath.Substring(0, wordExportForm.saveFilePath.Length - text.Length) + extension;
				}
				FileInfo fileInfo2 = new FileInfo(wordExportForm.saveFilePath);
				try
				{
					// Stores the chosen folder for the next export. If that fails, it is reset to
					// empty so the next dialog falls back to My Documents.
					TermConfigManager.ExportTranslationPath = fileInfo2.DirectoryName;
				}
				catch
				{
					TermConfigManager.ExportTranslationPath = "";
				}
				return true;
			}
			wordExportForm.saveFilePath = "";
			return false;
		}

		/// <summary>
		/// Opens the working copy in the hidden instance. It stores the current bookmark and
		/// hidden-text view settings in wordExportForm and then turns both on; each mode restores
		/// them before SaveFile. Revision tracking and revision display are switched off, so that
		/// edits made by the stages apply directly.
		/// </summary>
		private Document OpenDocFromSteam(ExportForm wordExportForm)
		{
			Document document = null;
			try
			{
				if (File.Exists(wordExportForm.workFilePath))
				{
					object FileName = wordExportForm.workFilePath;
					object ReadOnly = false;
					object AddToRecentFiles = true;
					object Revert = false;
					object objMissing = Missing.Value;
					object objMissing2 = Missing.Value;
					object objMissing3 = Missing.Value;
					object objMissing4 = Missing.Value;
					object objMissing5 = Missing.Value;
					object objMissing6 = Missing.Value;
					object objMissing7 = Missing.Value;
					object objMissing8 = Missing.Value;
					object objMissing9 = Missing.Value;
					object objMissing10 = Missing.Value;
					object objMissing11 = Missing.Value;
					object objMissing12 = Missing.Value;
					document = copyApplication.Documents.Open(ref FileName, ref ReadOnly, ref AddToRecentFiles, ref Revert, ref objMissing, ref objMissing2, ref objMissing3, ref objMissing4, ref objMissing5, ref objMissing6, ref objMissing7, ref objMissing8, ref objMissing9, ref objMissing10, ref objMissing11, ref objMissing12);
					copyApplication.ActiveWindow.View.ReadingLayout = false;
					wordExportForm.ShowBookmarks = copyApplication.ActiveWindow.View.ShowBookmarks;
					wordExportForm.showHiddenText = copyApplication.ActiveWindow.View.ShowHiddenText;
					copyApplication.ActiveWindow.View.ShowHiddenText = true;
					copyApplication.ActiveWindow.View.ShowBookmarks = true;
					document.TrackRevisions = false;
					document.ShowRevisions = false;
					document.Saved = true;
					document.GrammarChecked = false;
				}
			}
			catch (Exception ex)
			{
				CanCancel = true;
				TxtStuation = "导出译后稿错误，开启拷贝文档出错";
				LogHelper.ErrorLog("导出译后稿错误，开启拷贝文档出错", ex);
			}
			return document;
		}

		/// <summary>
		/// Quits the given Word instance without saving. A null instance is skipped, and errors are
		/// logged rather than thrown.
		/// </summary>
		public static void CloseWordApp(Application application)
		{
			try
			{
				object Save = false;
				object OriginalFormat = Missing.Value;
				object RouteDocument = Missing.Value;
				if (application != null)
				{
					application.Quit(ref Save, ref OriginalFormat, ref RouteDocument);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog(ex);
			}
		}

		/// <summary>
		/// Saves the document to savePath and leaves every other SaveAs option as Type.Missing.
		/// Errors are rethrown, so the catch in the calling mode ends the export with
		/// ExportComplete(false).
		/// </summary>
		public static bool SaveFile(Application application, string savePath, Document doc)
		{
			try
			{
				string fileName = savePath;
				object obj = fileName;
				object FileFormat = Type.Missing;
				object LockComments = Type.Missing;
				object Password = Type.Missing;
				object AddToRecentFiles = Type.Missing;
				object WritePassword = Type.Missing;
				object ReadOnlyRecommended = Type.Missing;
				object EmbedTrueTypeFonts = Type.Missing;
				object SaveNativePictureFormat = Type.Missing;
				object SaveFormsData = Type.Missing;
				object SaveAsAOCELetter = Type.Missing;
				object Encoding = Type.Missing;
				object InsertLineBreaks = Type.Missing;
				object AllowSubstitutions = Type.Missing;
				object LineEnding = Type.Missing;
				object AddBiDiMarks = Type.Missing;
				doc.SaveAs(ref obj, ref FileFormat, ref LockComments, ref Password, ref AddToRecentFiles, ref WritePassword, ref ReadOnlyRecommended, ref EmbedTrueTypeFonts, ref SaveNativePictureFormat, ref SaveFormsData, ref SaveAsAOCELetter, ref Encoding, ref InsertLineBreaks, ref AllowSubstitutions, ref LineEnding, ref AddBiDiMarks);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public static string GetClearupString(string oldString)
		{
			StringBuilder sb = new StringBuilder(oldString);
			sb = sb.Replace("\r", "");
			sb = sb.Replace("\n", "");
			sb = sb.Replace("\u000B", "");
			sb = sb.Replace('\u0015', '`');
			sb = sb.Replace('\u0001', '`');
			sb = sb.Replace("`", "");
			return sb.ToString();
		}

		/// <summary>
		/// Paragraph mode with the source above: collect bookmarks, group target text by paragraph,
		/// delete target text, record an insertion point at the end of each source paragraph,
		/// unhide source text, write the target text below the source, then strip bookmarks and
		/// save.
		/// </summary>
		private void SetPara()
		{
			ProgressBarValueVisible = true;
			markDeleteList = new List<Bookmark>();
			IsWorking = true;
			try
			{
				allBks = new List<Bookmark>();
				Bookmarks bookmarks = wordExportForm.wordDocument.Bookmarks;
				InitProgressBar("正在收集所有需要处理的内容...", bookmarks.Count);
				loopCount = GetThreadCount(bookmarks.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(GetAllBookmarksForPara)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				// Busy-waits until every worker has lowered thCount once. Each worker must decrement
				// exactly once on every exit path, or this loop never ends.
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				// These deletions run one at a time on this thread, after every collection worker
				// has finished.
				foreach (Bookmark markDelete in markDeleteList)
				{
					markDelete.Delete();
				}
				InitProgressBar("正在整理译文信息，请稍候...");
				BookmarkInfo bookmarkInfo = new BookmarkInfo();
				// Sorting by ParaID places entries from the same paragraph next to each other,
				// which the grouping loop below relies on. An empty list makes the [0] access
				// throw, which sends control to the outer catch.
				Reverser<BookmarkInfo> comparer = new Reverser<BookmarkInfo>(bookmarkInfo.GetType(), "ParaID", ReverserInfo.Direction.Asc);
				tarBookInfoList.Sort(comparer);
				string tempParaID = tarBookInfoList[0].ParaID;
				string tempParaContent = "";
				int setInParaCount = 0;
				List<BookmarkInfo> list = new List<BookmarkInfo>();
				// Collects runs of equal ParaID and flushes each run when the ParaID changes. For
				// ParaIDs A, A, B: A and A are collected, B flushes the A group, and because B is
				// the last entry and differs, its raw Text is added on its own. For A, B, B: B
				// flushes A, the second B makes the count reach the total and flushes the B pair.
				foreach (BookmarkInfo tarBookInfo in tarBookInfoList)
				{
					if (needStop)
					{
						break;
					}
					if (tarBookInfo.ParaID == tempParaID)
					{
						list.Add(tarBookInfo);
						setInParaCount++;
						if (setInParaCount < tarBookInfoList.Count)
						{
							continue;
						}
					}
					bookmarkInfo = new BookmarkInfo();
					Reverser<BookmarkInfo> comparer2 = new Reverser<BookmarkInfo>(bookmarkInfo.GetType(), "bkStartIndex", ReverserInfo.Direction.Asc);
					// Within a paragraph, the pieces are joined in document order of their
					// bookmark start positions.
					list.Sort(comparer2);
					foreach (BookmarkInfo item in list)
					{
						tempParaContent += item.Text;
					}
					tempParaContent = GetClearupString(tempParaContent);
					// The key is the name of the first bookmark in the group with Tar swapped for
					// Src, which is the name that DealSrcBookmarks looks up.
					tarContentDic.Add(list[0].BookmarkName.Replace("myBookMark_Tar", "myBookMark_Src"), tempParaContent);
					tempParaContent = "";
					list.Clear();
					list.Add(tarBookInfo);
					setInParaCount++;
					// Only the single trailing entry reaches this branch, and it is added with its
					// raw Text, without GetClearupString.
					if (setInParaCount == tarBookInfoList.Count && tarBookInfo.ParaID != tempParaID)
					{
						tarContentDic.Add(tarBookInfo.BookmarkName.Replace("myBookMark_Tar", "myBookMark_Src"), tarBookInfo.Text);
						break;
					}
					tempParaID = tarBookInfo.ParaID;
				}
				// The maximum covers three stages: one pass over the targets and two passes over
				// the sources.
				InitProgressBar("正在清理书签内容，请稍候...", srcBookMarkList.Count * 2 + tarBookMarkList.Count);
				loopCount = GetThreadCount(tarBookMarkList.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DeleteTarBookmarks)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				// Insertion points are recorded only after the target text has been deleted, so
				// the positions reflect the document without it.
				loopCount = GetThreadCount(srcBookMarkList.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DealSrcBookmarks)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				loopCount = GetThreadCount(srcBookMarkList.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DeleteSrcBookmarksData)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				InitProgressBar("正在生成导出文档，请稍候...", tarContentDic.Count);
				// The keys are copied into a list so that CompleteDDPutOut workers can take slices
				// of them by index.
				foreach (string key in tarContentDic.Keys)
				{
					traNameList.Add(key);
				}
				loopCount = GetThreadCount(tarContentDic.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(CompleteDDPutOut)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				InitProgressBar("正在清理导出稿书签...", false);
				// Any bookmarks that remain are removed one by one, and failures are ignored.
				foreach (Bookmark item2 in wordExportForm.wordDocument.Bookmarks)
				{
					try
					{
						item2.Delete();
					}
					catch
					{
					}
				}
				// Clears the background shading of the whole document to white.
				wordExportForm.wordDocument.Content.Shading.BackgroundPatternColor = WdColor.wdColorWhite;
				InitProgressBar("稿件导出处理完毕，文档保存中...", false);
				// The view settings saved by OpenDocFromSteam are restored before saving, so the
				// saved file does not keep the forced display options.
				if (!needStop)
				{
					copyApplication.ActiveWindow.View.ShowBookmarks = wordExportForm.ShowBookmarks;
					copyApplication.ActiveWindow.View.ShowHiddenText = wordExportForm.showHiddenText;
					SaveFile(copyApplication, wordExportForm.saveFilePath, wordExportForm.wordDocument);
					ExportComplete(true);
				}
				else
				{
					ExportComplete(false);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog("段段导出失败", ex);
				ExportComplete(false);
			}
		}

		/// <summary>
		/// Same stages as SetPara, except that DealSrcBookmarksInvert places the insertion point at
		/// the start of the source paragraph and CompleteDDPutOutInvert writes the target text
		/// followed by a paragraph mark, so the target ends up above the source. There is no
		/// document-wide white shading step here.
		/// </summary>
		private void SetParaInvert()
		{
			ProgressBarValueVisible = true;
			markDeleteList = new List<Bookmark>();
			IsWorking = true;
			try
			{
				allBks = new List<Bookmark>();
				Bookmarks bookmarks = wordExportForm.wordDocument.Bookmarks;
				InitProgressBar("正在收集所有需要处理的内容...", bookmarks.Count);
				loopCount = GetThreadCount(bookmarks.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(GetAllBookmarksForPara)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				foreach (Bookmark markDelete in markDeleteList)
				{
					markDelete.Delete();
				}
				InitProgressBar("正在整理译文信息，请稍候...");
				BookmarkInfo bookmarkInfo = new BookmarkInfo();
				Reverser<BookmarkInfo> comparer = new Reverser<BookmarkInfo>(bookmarkInfo.GetType(), "ParaID", ReverserInfo.Direction.Asc);
				tarBookInfoList.Sort(comparer);
				string tempParaID = tarBookInfoList[0].ParaID;
				string tempParaContent = "";
				int setInParaCount = 0;
				List<BookmarkInfo> list = new List<BookmarkInfo>();
				foreach (BookmarkInfo tarBookInfo in tarBookInfoList)
				{
					if (needStop)
					{
						break;
					}
					if (tarBookInfo.ParaID == tempParaID)
					{
						list.Add(tarBookInfo);
						setInParaCount++;
						if (setInParaCount < tarBookInfoList.Count)
						{
							continue;
						}
					}
					bookmarkInfo = new BookmarkInfo();
					Reverser<BookmarkInfo> comparer2 = new Reverser<BookmarkInfo>(bookmarkInfo.GetType(), "bkStartIndex", ReverserInfo.Direction.Asc);
					list.Sort(comparer2);
					foreach (BookmarkInfo item in list)
					{
						tempParaContent += item.Text;
					}
					tempParaContent = GetClearupString(tempParaContent);
					tarContentDic.Add(list[0].BookmarkName.Replace("myBookMark_Tar", "myBookMark_Src"), tempParaContent);
					tempParaContent = "";
					list.Clear();
					list.Add(tarBookInfo);
					setInParaCount++;
					if (setInParaCount == tarBookInfoList.Count && tarBookInfo.ParaID != tempParaID)
					{
						tarContentDic.Add(tarBookInfo.BookmarkName.Replace("myBookMark_Tar", "myBookMark_Src"), tarBookInfo.Text);
						break;
					}
					tempParaID = tarBookInfo.ParaID;
				}
				InitProgressBar("正在清理书签内容，请稍候...", srcBookMarkList.Count * 2 + tarBookMarkList.Count);
				try
				{
					loopCount = GetThreadCount(tarBookMarkList.Count);
					for (int i = 0; i < loopCount; i++)
					{
						new Thread(DeleteTarBookmarks)
						{
							IsBackground = true
						}.Start(i * preMissionCount);
					}
					while (thCount != 0)
					{
						Thread.Sleep(1);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString());
				}
				loopCount = GetThreadCount(srcBookMarkList.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DealSrcBookmarksInvert)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				loopCount = GetThreadCount(srcBookMarkList.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DeleteSrcBookmarksData)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				InitProgressBar("正在生成导出文档，请稍候...", tarContentDic.Count);
				foreach (string key in tarContentDic.Keys)
				{
					traNameList.Add(key);
				}
				loopCount = GetThreadCount(tarContentDic.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(CompleteDDPutOutInvert)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				InitProgressBar("正在清理导出稿书签...", false);
				foreach (Bookmark item2 in wordExportForm.wordDocument.Bookmarks)
				{
					try
					{
						item2.Delete();
					}
					catch
					{
					}
				}
				InitProgressBar("稿件导出处理完毕，文档保存中...", false);
				if (!needStop)
				{
					copyApplication.ActiveWindow.View.ShowBookmarks = wordExportForm.ShowBookmarks;
					copyApplication.ActiveWindow.View.ShowHiddenText = wordExportForm.showHiddenText;
					SaveFile(copyApplication, wordExportForm.saveFilePath, wordExportForm.wordDocument);
					ExportComplete(true);
				}
				else
				{
					ExportComplete(false);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog("段段导出失败", ex);
				ExportComplete(false);
			}
		}

		/// <summary>
		/// Sentence mode: collect bookmarks, delete all bookmarked ranges, insert a two-column
		/// table at the start of the document with one row per source entry, fill it with source
		/// and target text, format it, then save.
		/// </summary>
		public void SetSent()
		{
			ProgressBarValueVisible = true;
			markDeleteList = new List<Bookmark>();
			IsWorking = true;
			try
			{
				allBks = new List<Bookmark>();
				Bookmarks bookmarks = wordExportForm.wordDocument.Bookmarks;
				InitProgressBar("正在收集所有需要处理的内容...", bookmarks.Count);
				loopCount = GetThreadCount(bookmarks.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(GetAllBookmarksForSent)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				foreach (Bookmark markDelete in markDeleteList)
				{
					markDelete.Delete();
				}
				// DeleteAllBookmarks removes the text of every range in allBks, so only the table
				// holds the content.
				InitProgressBar("正在整理导出内容，请稍候...", allBks.Count);
				loopCount = GetThreadCount(allBks.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DeleteAllBookmarks)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				object Missing = System.Reflection.Missing.Value;
				// Duplicate gives an independent range, and SetRange(0, 0) collapses it to the
				// start of the document. When that point is inside a table, the table holding the
				// selection is split.
				Range range = wordExportForm.wordDocument.Content.Duplicate;
				range.SetRange(0, 0);
				if (range.Tables.Count > 0)
				{
					copyApplication.Selection.SplitTable();
				}
				// An empty paragraph is inserted at the start, so the new table gets its own
				// paragraph before the existing content.
				range.InsertBefore("\r");
				range = wordExportForm.wordDocument.Content.Duplicate;
				range.SetRange(0, 0);
				copyApplication.Selection.ClearFormatting();
				// One row per source snapshot.
				int num = srcBookInfoList.Count;
				newTable = wordExportForm.wordDocument.Tables.Add(range, num, 2, ref Missing, ref Missing);
				newTable.Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
				newTable.Borders.InsideLineStyle = WdLineStyle.wdLineStyleSingle;
				newTable.Columns[1].Width = 220f;
				newTable.Columns[2].Width = 220f;
				InitProgressBar("正在填充表格数据，请稍候...", num);
				// Target text is indexed by bookmark name, so that FillTableRows can find the
				// target by swapping Src for Tar in the source name.
				foreach (BookmarkInfo tarBookInfo in tarBookInfoList)
				{
					if (!tarBkContentDic.ContainsKey(tarBookInfo.BookmarkName))
					{
						tarBkContentDic.Add(tarBookInfo.BookmarkName, tarBookInfo.Text);
					}
				}
				BookmarkInfo bookmarkInfo = new BookmarkInfo();
				Reverser<BookmarkInfo> comparer = new Reverser<BookmarkInfo>(bookmarkInfo.GetType(), "bkStartIndex", ReverserInfo.Direction.Asc);
				// Sorting by bkStartIndex makes the table rows follow document order.
				srcBookInfoList.Sort(comparer);
				loopCount = GetThreadCount(newTable.Rows.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(FillTableRows)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				// Selecting the table lets the formatting calls that follow apply to every cell:
				// centered vertically, left-aligned, 8 pt, not bold, not hidden, no shading.
				newTable.Select();
				copyApplication.Selection.Cells.VerticalAlignment = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
				copyApplication.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
				copyApplication.Selection.ParagraphFormat.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
				copyApplication.Selection.Font.Size = 8f;
				copyApplication.Selection.Font.Shading.Texture = WdTextureIndex.wdTextureNone;
				copyApplication.Selection.Font.Bold = 0;
				copyApplication.Selection.Font.Hidden = 0;
				copyApplication.Selection.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
				if (needStop)
				{
					ExportComplete(false);
					return;
				}
				InitProgressBar("稿件导出处理完毕，文档保存中...", false);
				copyApplication.ActiveWindow.View.ShowBookmarks = wordExportForm.ShowBookmarks;
				copyApplication.ActiveWindow.View.ShowHiddenText = wordExportForm.showHiddenText;
				SaveFile(copyApplication, wordExportForm.saveFilePath, wordExportForm.wordDocument);
				ExportComplete(true);
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog("并列导出失败", ex);
				ExportComplete(false);
			}
		}

		/// <summary>
		/// Target-only mode: collect bookmarks, delete each source range, remove the target
		/// bookmark objects while keeping their text, strip the remaining bookmarks and save.
		/// </summary>
		public void SetTar()
		{
			ProgressBarValueVisible = true;
			IsWorking = true;
			try
			{
				Bookmarks bookmarks = wordExportForm.wordDocument.Bookmarks;
				markDeleteList = new List<Bookmark>();
				InitProgressBar("正在收集所有需要处理的内容...", bookmarks.Count);
				loopCount = GetThreadCount(bookmarks.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(GetAllBookmarksForTar)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				foreach (Bookmark markDelete in markDeleteList)
				{
					markDelete.Delete();
				}
				InitProgressBar("正在导出纯译文文档，请稍候...", srcBookMarkList.Count + tarBookMarkList.Count);
				// Source ranges are deleted one at a time on this thread. When a range contains
				// several bookmarks, the one whose name matches is found so that only its own
				// range is deleted. A failure still advances the progress bar.
				for (int i = 0; i < srcBookMarkList.Count; i++)
				{
					try
					{
						object Name = Missing.Value;
						object Name2 = Missing.Value;
						Range range;
						if (srcBookMarkList[i].Range.Bookmarks.Count == 1)
						{
							range = srcBookMarkList[i].Range.Duplicate;
							range.Delete(ref Name, ref Name2);
							ProgressBarValue++;
						}
						else
						{
							foreach (Bookmark bookmark in srcBookMarkList[i].Range.Bookmarks)
							{
								if (bookmark.Name == srcBookMarkList[i].Name)
								{
									range = bookmark.Range.Duplicate;
									range.Delete(ref Name, ref Name2);
									ProgressBarValue++;
									break;
								}
							}
						}
					}
					catch (Exception)
					{
						ProgressBarValue++;
					}
				}
				// thCount is already zero from the collection stage, so this wait returns at once.
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				// DealTarBookmarks deletes only the bookmark objects, which leaves the target text
				// in the document.
				loopCount = GetThreadCount(tarBookMarkList.Count);
				for (int i = 0; i < loopCount; i++)
				{
					new Thread(DealTarBookmarks)
					{
						IsBackground = true
					}.Start(i * preMissionCount);
				}
				while (thCount != 0)
				{
					Thread.Sleep(1);
				}
				InitProgressBar("正在清理导出稿书签...", false);
				bookmarks = wordExportForm.wordDocument.Bookmarks;
				foreach (Bookmark item in bookmarks)
				{
					try
					{
						item.Delete();
					}
					catch
					{
					}
				}
				if (needStop)
				{
					ExportComplete(false);
					return;
				}
				InitProgressBar("稿件导出处理完毕，文档保存中...", false);
				copyApplication.ActiveWindow.View.ShowBookmarks = wordExportForm.ShowBookmarks;
				copyApplication.ActiveWindow.View.ShowHiddenText = wordExportForm.showHiddenText;
				SaveFile(copyApplication, wordExportForm.saveFilePath, wordExportForm.wordDocument);
				ExportComplete(true);
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog("纯译文导出失败", ex);
				ExportComplete(false);
			}
		}

		/// <summary>
		/// Worker that deletes the text of its slice of target bookmark ranges. The finally block
		/// also runs on break, so progress can move one extra step, which the ProgressBarValue
		/// setter ignores once it passes the maximum.
		/// </summary>
		private void DeleteTarBookmarks(object startIndex)
		{
			int index = (int)startIndex;
			for (int i = 0; i < preMissionCount; i++)
			{
				try
				{
					if (needStop || index >= tarBookMarkList.Count)
					{
						break;
					}
					object unit = Type.Missing;
					object count = Type.Missing;
					Range range = tarBookMarkList[index].Range.Duplicate;
					range.Delete(ref unit, ref count);
				}
				catch (Exception)
				{
					continue;
				}
				finally
				{
					ProgressBarValue++;
					index++;
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker that records, for each source bookmark with target text, a collapsed range just
		/// before the paragraph mark of its last paragraph. For a paragraph covering 100..141 with
		/// its mark at 140, End becomes 140 and Start becomes 140, so the inserted text lands after
		/// the source text in the same paragraph.
		/// </summary>
		private void DealSrcBookmarks(object startIndex)
		{
			int index = (int)startIndex;
			int lastParagraph = 0;
			for (int i = 0; i < preMissionCount; i++)
			{
				if (needStop || index >= srcBookMarkList.Count)
				{
					break;
				}
				if (srcBookMarkList[index] != null)
				{
					try
					{
						if (tarContentDic.ContainsKey(srcBookMarkList[index].Name))
						{
							lastParagraph = srcBookMarkList[index].Range.Paragraphs.Count;
							Range range = srcBookMarkList[index].Range.Paragraphs[lastParagraph].Range.Duplicate;
							range.End -= 1;
							range.Start = range.End;
							tarStringPosition.Add(srcBookMarkList[index].Name, range);
						}
						ProgressBarValue++;
						index++;
					}
					catch (Exception ex)
					{
						// Only this exact message text counts as a deleted bookmark and skips
						// recording; any other error repeats the same lookup once, and a second
						// failure skips the bookmark.
						try
						{
							if (!(ex.Message == "对象已被删除。"))
							{
								Range retried = srcBookMarkList[index].Range.Paragraphs[lastParagraph].Range.Duplicate;
								retried.End -= 1;
								retried.Start = retried.End;
								tarStringPosition.Add(srcBookMarkList[index].Name, retried);
							}
						}
						catch
						{
						}
						ProgressBarValue++;
						index++;
						try
						{
							LogHelper.ErrorLog("段段对照处理原文书签出错" + srcBookMarkList[index - 1].Range.Text + "\r", ex);
						}
						catch
						{
							LogHelper.ErrorLog("段段对照处理原文书签出错", ex);
						}
					}
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker that records a collapsed range at the start of the last paragraph of each
		/// matching source bookmark, so the target text is inserted before that paragraph. A
		/// failure retries the lookup once and skips the bookmark if the retry also fails.
		/// </summary>
		private void DealSrcBookmarksInvert(object startIndex)
		{
			int index = (int)startIndex;
			int lastParagraph = 0;
			for (int i = 0; i < preMissionCount; i++)
			{
				if (needStop || index >= srcBookMarkList.Count)
				{
					break;
				}
				if (srcBookMarkList[index] != null)
				{
					try
					{
						if (tarContentDic.ContainsKey(srcBookMarkList[index].Name))
						{
							lastParagraph = srcBookMarkList[index].Range.Paragraphs.Count;
							Range range = srcBookMarkList[index].Range.Paragraphs[lastParagraph].Range.Duplicate;
							range.End = range.Start;
							tarStringPosition.Add(srcBookMarkList[index].Name, range);
						}
						ProgressBarValue++;
						index++;
					}
					catch (Exception ex)
					{
						try
						{
							Range retried = srcBookMarkList[index].Range.Paragraphs[lastParagraph].Range.Duplicate;
							retried.End = retried.Start;
							tarStringPosition.Add(srcBookMarkList[index].Name, retried);
							ProgressBarValue++;
							index++;
							LogHelper.ErrorLog("段段对照处理原文书签出错" + srcBookMarkList[index - 1].Range.Text + "\r", ex);
						}
						catch
						{
							ProgressBarValue++;
							index++;
						}
					}
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker that unhides its slice of source ranges, sets their shading to white and deletes
		/// the bookmark objects, leaving the text in place. A failure is logged and the index still
		/// advances.
		/// </summary>
		private void DeleteSrcBookmarksData(object startIndex)
		{
			int index = (int)startIndex;
			for (int i = 0; i < preMissionCount; i++)
			{
				if (needStop || index >= srcBookMarkList.Count)
				{
					break;
				}
				if (srcBookMarkList[index] != null)
				{
					try
					{
						srcBookMarkList[index].Range.Font.Hidden = 0;
						srcBookMarkList[index].Range.Shading.BackgroundPatternColor = WdColor.wdColorWhite;
						srcBookMarkList[index].Delete();
						ProgressBarValue++;
						index++;
					}
					catch (Exception ex)
					{
						ProgressBarValue++;
						index++;
						LogHelper.ErrorLog("段段对照删除译文书签出错", ex);
					}
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker that writes the target text at each recorded position as a new paragraph after
		/// the source. Names that are missing from either dictionary are skipped, but they still
		/// count toward progress.
		/// </summary>
		private void CompleteDDPutOut(object startIndex)
		{
			int index = (int)startIndex;
			string name = "";
			Range range = null;
			for (int i = 0; i < preMissionCount; i++)
			{
				if (needStop || index >= traNameList.Count)
				{
					break;
				}
				name = traNameList[index];
				try
				{
					if (!tarContentDic.ContainsKey(name) || !tarStringPosition.ContainsKey(name))
					{
						ProgressBarValue++;
						index++;
						continue;
					}
					range = tarStringPosition[name];
					object unit = Missing.Value;
					object count = Missing.Value;
					if (range.ListParagraphs.Count > 0)
					{
						object WdNumberType = Microsoft.Office.Interop.Word.WdNumberType.wdNumberParagraph;
						// Replacing the collapsed range with "\r" starts a new paragraph. The +=
						// then rewrites the range as "\r" plus the target text.
						range.Text = "\r";
						range.Text += tarContentDic[name];
						// When the inserted text falls inside a list, every even-numbered list
						// paragraph of the range has its number turned into text. If the
						// conversion lengthened it by 1 to 4 characters, that many characters are
						// deleted from its start. For example, End going from 200 to 203 deletes
						// the first 3 characters.
						for (int j = 1; j <= range.ListParagraphs.Count; j++)
						{
							if (j % 2 != 0)
							{
								continue;
							}
							Range listParagraph = range.ListParagraphs[j].Range.Duplicate;
							int end = listParagraph.End;
							listParagraph.ListFormat.ConvertNumbersToText(ref WdNumberType);
							int end2 = listParagraph.End;
							int added = end2 - end;
							if (added > 0 && added < 5)
							{
								listParagraph.End = listParagraph.Start + added;
								listParagraph.Delete(ref unit, ref count);
							}
						}
					}
					else
					{
						range.Text = "\r";
						range.Text += tarContentDic[name];
					}
					// Inserted text that picked up Gray10 shading from the source is reset to
					// white.
					if (range.Shading.BackgroundPatternColor == WdColor.wdColorGray10)
					{
						range.Shading.BackgroundPatternColor = WdColor.wdColorWhite;
					}
					ProgressBarValue++;
					index++;
				}
				catch (Exception)
				{
					ProgressBarValue++;
					index++;
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Same as CompleteDDPutOut, but writes the target text first and the paragraph mark after
		/// it, so the text fills a paragraph that sits before the source paragraph. Errors are
		/// logged and the index still advances.
		/// </summary>
		private void CompleteDDPutOutInvert(object startIndex)
		{
			int index = (int)startIndex;
			string name = "";
			Range range = null;
			for (int i = 0; i < preMissionCount; i++)
			{
				if (needStop || index >= traNameList.Count)
				{
					break;
				}
				name = traNameList[index];
				try
				{
					if (!tarContentDic.ContainsKey(name) || !tarStringPosition.ContainsKey(name))
					{
						ProgressBarValue++;
						index++;
						continue;
					}
					range = tarStringPosition[name];
					object unit = Missing.Value;
					object count = Missing.Value;
					if (range.ListParagraphs.Count > 0)
					{
						object WdNumberType = Microsoft.Office.Interop.Word.WdNumberType.wdNumberParagraph;
						range.Text = tarContentDic[name];
						range.Text += "\r";
						for (int j = 1; j <= range.ListParagraphs.Count; j++)
						{
							if (j % 2 != 0)
							{
								continue;
							}
							Range listParagraph = range.ListParagraphs[j].Range.Duplicate;
							int end = listParagraph.End;
							listParagraph.ListFormat.ConvertNumbersToText(ref WdNumberType);
							int end2 = listParagraph.End;
							int added = end2 - end;
							if (added > 0 && added < 5)
							{
								listParagraph.End = listParagraph.Start + added;
								listParagraph.Delete(ref unit, ref count);
							}
						}
					}
					else
					{
						range.Text = tarContentDic[name];
						range.Text += "\r";
					}
					ProgressBarValue++;
					index++;
				}
				catch (Exception ex)
				{
					LogHelper.ErrorLog(ex);
					ProgressBarValue++;
					index++;
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker that deletes the text of its slice of allBks ranges. The finally block advances
		/// the index and the progress both after a failure and on break.
		/// </summary>
		private void DeleteAllBookmarks(object startIndex)
		{
			int index = (int)startIndex;
			object unit = Type.Missing;
			object count = Type.Missing;
			for (int i = 0; i < preMissionCount; i++)
			{
				try
				{
					if (needStop || index >= allBks.Count)
					{
						break;
					}
					allBks[index].Range.Delete(ref unit, ref count);
				}
				catch (Exception ex)
				{
					LogHelper.ErrorLog("并列对照删除书签出错", ex);
					continue;
				}
				finally
				{
					index++;
					ProgressBarValue++;
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker: Word rows are 1-based, so row takes srcBookInfoList[row - 1]. Target text
		/// comes from the bookmark name with Src swapped for Tar; a missing target leaves the
		/// second cell empty. thCount is decremented on both the normal and the error path.
		/// </summary>
		private void FillTableRows(object startIndex)
		{
			try
			{
				int row = (int)startIndex;
				row++;
				string target = "";
				string source = "";
				string targetName = "";
				for (int i = 0; i < preMissionCount; i++)
				{
					// Stops at needStop, after the last table row, or when there are no more
					// source snapshots. The two size checks keep row - 1 inside srcBookInfoList
					// when the counts differ.
					if (needStop || row > newTable.Rows.Count || row - 1 >= srcBookInfoList.Count)
					{
						break;
					}
					source = srcBookInfoList[row - 1].Text;
					targetName = srcBookInfoList[row - 1].BookmarkName.Replace("myBookMark_Src", "myBookMark_Tar");
					if (tarBkContentDic.ContainsKey(targetName))
					{
						target = tarBkContentDic[targetName];
					}
					else
					{
						target = "";
					}
					// Cell indexes are 1-based: the first column gets the source text and the
					// second the target text.
					newTable.Rows[row].Cells[1].Range.Text = source;
					newTable.Rows[row].Cells[2].Range.Text = target;
					ProgressBarValue++;
					row++;
				}
				Interlocked.Decrement(ref thCount);
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog("并列对照填充表格数据时出错", ex);
				Interlocked.Decrement(ref thCount);
			}
		}

		/// <summary>
		/// Worker that deletes the text of its slice of source bookmark ranges. Null entries go
		/// through continue, and the finally block still moves past them.
		/// </summary>
		private void DeleteSrcBookmarks(object startIndex)
		{
			int index = (int)startIndex;
			object unit = Type.Missing;
			object count = Type.Missing;
			for (int i = 0; i < preMissionCount; i++)
			{
				try
				{
					if (needStop || index >= srcBookMarkList.Count)
					{
						break;
					}
					if (srcBookMarkList[index] == null)
					{
						continue;
					}
					srcBookMarkList[index].Range.Delete(ref unit, ref count);
				}
				catch (Exception ex)
				{
					LogHelper.ErrorLog("纯译文导删除所有原文书签出错", ex);
					continue;
				}
				finally
				{
					ProgressBarValue++;
					index++;
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		/// <summary>
		/// Worker that deletes its slice of target bookmark objects while keeping their text. Once
		/// it is stopping or past the end of the list, the remaining iterations do nothing and the
		/// worker decrements thCount.
		/// </summary>
		private void DealTarBookmarks(object startIndex)
		{
			int index = (int)startIndex;
			for (int i = 0; i < preMissionCount; i++)
			{
				if (!needStop && index < tarBookMarkList.Count && tarBookMarkList[index] != null)
				{
					try
					{
						tarBookMarkList[index].Delete();
					}
					catch (Exception ex)
					{
						ProgressBarValue++;
						index++;
						LogHelper.ErrorLog("纯译文导删除所有译文书签出错", ex);
						continue;
					}
					ProgressBarValue++;
					index++;
				}
			}
			Interlocked.Decrement(ref thCount);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			CancelClick();
		}

		/// <summary>
		/// Shared handler for the four radio buttons. Events from a button that is being unchecked
		/// are ignored, so only the newly checked button sets ExportType.
		/// </summary>
		private void iCatRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			ICatRadioButton iCatRadioButton = sender as ICatRadioButton;
			if (!iCatRadioButton.Checked)
			{
				return;
			}
			switch (iCatRadioButton.Name)
			{
			case "rbSetTar":
				ExportType = 0;
				break;
			case "rbSetPara":
				ExportType = 1;
				break;
			case "rbSetSent":
				ExportType = 2;
				break;
			case "rbSetParaInvert":
				ExportType = 3;
				break;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			ExportClick();
		}

		/// <summary>
		/// Draws a 1-pixel solid border in the same gray on all four sides of panel1.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid, Color.FromArgb(137, 145, 150), 1, ButtonBorderStyle.Solid);
		}

		private void iCatButton6_Click(object sender, EventArgs e)
		{
			CancelClick();
		}

		/// <summary>
		/// Shows the marquee bar and disables the format choices and the export button, marshalling
		/// to the UI thread when needed.
		/// </summary>
		private void SetBusy()
		{
			if (myProBar.InvokeRequired)
			{
				MyCommand computingStatus = delegate
				{
					myProBar.Visible = true;
					myProBar.Style = ProgressBarStyle.Marquee;
					rbSetTar.Enabled = false;
					rbSetPara.Enabled = false;
					rbSetParaInvert.Enabled = false;
					rbSetSent.Enabled = false;
					btnOK.Enabled = false;
				};
				Invoke(computingStatus);
			}
			else
			{
				myProBar.Visible = true;
				myProBar.Style = ProgressBarStyle.Marquee;
				rbSetTar.Enabled = false;
				rbSetPara.Enabled = false;
				rbSetParaInvert.Enabled = false;
				rbSetSent.Enabled = false;
				btnOK.Enabled = false;
			}
		}

		/// <summary>
		/// Hides the bar, returns it to the Continuous style and re-enables the format choices and
		/// the export button, marshalling to the UI thread when needed.
		/// </summary>
		private void SetFree()
		{
			if (myProBar.InvokeRequired)
			{
				MyCommand computingStatus = delegate
				{
					myProBar.Visible = false;
					myProBar.Style = ProgressBarStyle.Continuous;
					rbSetTar.Enabled = true;
					rbSetPara.Enabled = true;
					rbSetParaInvert.Enabled = true;
					rbSetSent.Enabled = true;
					btnOK.Enabled = true;
				};
				Invoke(computingStatus);
			}
			else
			{
				myProBar.Visible = false;
				myProBar.Style = ProgressBarStyle.Continuous;
				rbSetTar.Enabled = true;
				rbSetPara.Enabled = true;
				rbSetParaInvert.Enabled = true;
				rbSetSent.Enabled = true;
				btnOK.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the borderless 420x235 dialog: a draggable title panel with a close button, the
		/// four format radio buttons with rbSetTar checked, the status label, the progress bar with
		/// its counter, and the export and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
			this.btnClosed = new Valdavia.Framework.Controls.ICatButton();
			this.iCatLabel28 = new Valdavia.Framework.Controls.ICatLabel();
			this.iCatPanel2 = new Valdavia.Framework.Controls.ICatPanel();
			this.btnCancel = new Valdavia.Framework.Controls.QQButton();
			this.btnOK = new Valdavia.Framework.Controls.QQButton();
			this.lblCounter = new System.Windows.Forms.Label();
			this.myProBar = new System.Windows.Forms.ProgressBar();
			this.lblState = new Valdavia.Framework.Controls.ICatLabel();
			this.rbSetSent = new Valdavia.Framework.Controls.ICatRadioButton();
			this.rbSetParaInvert = new Valdavia.Framework.Controls.ICatRadioButton();
			this.rbSetPara = new Valdavia.Framework.Controls.ICatRadioButton();
			this.rbSetTar = new Valdavia.Framework.Controls.ICatRadioButton();
			this.iCatLabel2 = new Valdavia.Framework.Controls.ICatLabel();
			this.panel1.SuspendLayout();
			this.iCatPanel1.SuspendLayout();
			this.iCatPanel2.SuspendLayout();
			this.SuspendLayout();
			// panel1
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
			this.panel1.Controls.Add(this.iCatPanel1);
			this.panel1.Controls.Add(this.iCatPanel2);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(420, 235);
			this.panel1.TabIndex = 3;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// iCatPanel1
			this.iCatPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.iCatPanel1.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.iCatPanel1.Controls.Add(this.btnClosed);
			this.iCatPanel1.Controls.Add(this.iCatLabel28);
			this.iCatPanel1.Location = new System.Drawing.Point(1, 1);
			this.iCatPanel1.Name = "iCatPanel1";
			this.iCatPanel1.Size = new System.Drawing.Size(418, 29);
			this.iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
			this.iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
			this.iCatPanel1.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
			this.iCatPanel1.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			this.iCatPanel1.Style.GradientAngle = 90;
			this.iCatPanel1.TabIndex = 1;
			this.iCatPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
			// btnClosed
			this.btnClosed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClosed.BackColor = System.Drawing.Color.Transparent;
			this.btnClosed.ColorTable = (DevComponents.DotNetBar.eButtonColor)8;
			this.btnClosed.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_close;
			this.btnClosed.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.btnClosed.ImageTextSpacing = -5;
			this.btnClosed.Location = new System.Drawing.Point(392, 6);
			this.btnClosed.Name = "btnClosed";
			this.btnClosed.Size = new System.Drawing.Size(16, 16);
			this.btnClosed.Style = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.btnClosed.TabIndex = 9;
			this.btnClosed.Click += new System.EventHandler(this.iCatButton6_Click);
			// iCatLabel28
			this.iCatLabel28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iCatLabel28.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.iCatLabel28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
			this.iCatLabel28.Location = new System.Drawing.Point(10, 3);
			this.iCatLabel28.Name = "iCatLabel28";
			this.iCatLabel28.Size = new System.Drawing.Size(75, 23);
			this.iCatLabel28.TabIndex = 1;
			this.iCatLabel28.Text = "导出译后稿";
			// iCatPanel2
			this.iCatPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.iCatPanel2.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.iCatPanel2.Controls.Add(this.btnCancel);
			this.iCatPanel2.Controls.Add(this.btnOK);
			this.iCatPanel2.Controls.Add(this.lblCounter);
			this.iCatPanel2.Controls.Add(this.myProBar);
			this.iCatPanel2.Controls.Add(this.lblState);
			this.iCatPanel2.Controls.Add(this.rbSetSent);
			this.iCatPanel2.Controls.Add(this.rbSetParaInvert);
			this.iCatPanel2.Controls.Add(this.rbSetPara);
			this.iCatPanel2.Controls.Add(this.rbSetTar);
			this.iCatPanel2.Controls.Add(this.iCatLabel2);
			this.iCatPanel2.Location = new System.Drawing.Point(10, 30);
			this.iCatPanel2.Name = "iCatPanel2";
			this.iCatPanel2.Size = new System.Drawing.Size(400, 195);
			this.iCatPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.iCatPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
			this.iCatPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
			this.iCatPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.iCatPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(214)))), ((int)(((byte)(216)))));
			this.iCatPanel2.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			this.iCatPanel2.Style.GradientAngle = 90;
			this.iCatPanel2.TabIndex = 2;
			// btnCancel
			this.btnCancel.AlwaysShowBorder = true;
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
			this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
			this.btnCancel.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
			this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnCancel.Location = new System.Drawing.Point(313, 165);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 22;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// btnOK
			this.btnOK.AlwaysShowBorder = true;
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
			this.btnOK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
			this.btnOK.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
			this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnOK.Location = new System.Drawing.Point(227, 165);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 21;
			this.btnOK.Text = "导出";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// lblCounter
			this.lblCounter.AutoSize = true;
			this.lblCounter.Location = new System.Drawing.Point(335, 131);
			this.lblCounter.Name = "lblCounter";
			this.lblCounter.Size = new System.Drawing.Size(0, 12);
			this.lblCounter.TabIndex = 20;
			// myProBar
			this.myProBar.Location = new System.Drawing.Point(13, 148);
			this.myProBar.Name = "myProBar";
			this.myProBar.Size = new System.Drawing.Size(375, 12);
			this.myProBar.TabIndex = 19;
			// lblState
			this.lblState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblState.ForeColor = System.Drawing.Color.Black;
			this.lblState.Location = new System.Drawing.Point(13, 124);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(289, 23);
			this.lblState.TabIndex = 16;
			this.lblState.Text = "稿件初始化完成，请点击“导出”按钮";
			// rbSetSent
			this.rbSetSent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSetSent.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbSetSent.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbSetSent.Location = new System.Drawing.Point(139, 94);
			this.rbSetSent.Name = "rbSetSent";
			this.rbSetSent.Size = new System.Drawing.Size(100, 23);
			this.rbSetSent.Style = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.rbSetSent.TabIndex = 15;
			this.rbSetSent.Text = "句句并列对照";
			this.rbSetSent.TextColor = System.Drawing.Color.Black;
			this.rbSetSent.CheckedChanged += new System.EventHandler(this.iCatRadioButton1_CheckedChanged);
			// rbSetParaInvert
			this.rbSetParaInvert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSetParaInvert.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbSetParaInvert.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbSetParaInvert.Location = new System.Drawing.Point(139, 65);
			this.rbSetParaInvert.Name = "rbSetParaInvert";
			this.rbSetParaInvert.Size = new System.Drawing.Size(149, 23);
			this.rbSetParaInvert.Style = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.rbSetParaInvert.TabIndex = 14;
			this.rbSetParaInvert.Text = "段段对照（译文在上）";
			this.rbSetParaInvert.TextColor = System.Drawing.Color.Black;
			this.rbSetParaInvert.CheckedChanged += new System.EventHandler(this.iCatRadioButton1_CheckedChanged);
			// rbSetPara
			this.rbSetPara.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSetPara.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbSetPara.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbSetPara.Location = new System.Drawing.Point(139, 36);
			this.rbSetPara.Name = "rbSetPara";
			this.rbSetPara.Size = new System.Drawing.Size(149, 23);
			this.rbSetPara.Style = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.rbSetPara.TabIndex = 13;
			this.rbSetPara.Text = "段段对照（原文在上）";
			this.rbSetPara.TextColor = System.Drawing.Color.Black;
			this.rbSetPara.CheckedChanged += new System.EventHandler(this.iCatRadioButton1_CheckedChanged);
			// rbSetTar
			this.rbSetTar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSetTar.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbSetTar.Checked = true;
			this.rbSetTar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rbSetTar.CheckValue = "Y";
			this.rbSetTar.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rbSetTar.Location = new System.Drawing.Point(139, 7);
			this.rbSetTar.Name = "rbSetTar";
			this.rbSetTar.Size = new System.Drawing.Size(100, 23);
			this.rbSetTar.Style = (DevComponents.DotNetBar.eDotNetBarStyle)8;
			this.rbSetTar.TabIndex = 12;
			this.rbSetTar.Text = "纯译文";
			this.rbSetTar.TextColor = System.Drawing.Color.Black;
			this.rbSetTar.CheckedChanged += new System.EventHandler(this.iCatRadioButton1_CheckedChanged);
			// iCatLabel2
			this.iCatLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iCatLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.iCatLabel2.ForeColor = System.Drawing.Color.Black;
			this.iCatLabel2.Location = new System.Drawing.Point(12, 8);
			this.iCatLabel2.Name = "iCatLabel2";
			this.iCatLabel2.Size = new System.Drawing.Size(121, 23);
			this.iCatLabel2.TabIndex = 11;
			this.iCatLabel2.Text = "选择导出文件格式：";
			// ExportTranslationForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 235);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ExportTranslationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ExportTranslationForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportTranslation_Closed);
			this.panel1.ResumeLayout(false);
			this.iCatPanel1.ResumeLayout(false);
			this.iCatPanel2.ResumeLayout(false);
			this.iCatPanel2.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Same effect as the CanCancel setter but without marshalling, so it must be called on the
		/// UI thread.
		/// </summary>
		private void SetCancelEnabled(bool s)
		{
			btnCancel.Enabled = s;
			btnClosed.Enabled = s;
		}
	}
}
