/*
 * Borderless splash form that runs the add-in's startup steps and shows progress text and a bar.
 * Load queues six steps through TaskStart: configuration, language and service init; starting the
 * term client service; a readiness and login check that also starts a background data-service
 * thread; then finishing through CloseEvent or Close. Load also starts a background thread that
 * checks for updates and passes any newer version to UpdateIcat, which moves the call onto the UI
 * thread. Progress values rise from 0 to 100 across the steps.
 */
namespace Valdavia.VstoAddin.Vsto
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using Valdavia.Common.Data;
    using Valdavia.Common.Service;
    using Valdavia.Framework.Business;
    using Valdavia.Framework.Utility;

    public class TCloudStart : Form
    {
        private IContainer components = null;
        private Label lbText;
        /// <summary>
        /// When set, the last step calls this instead of closing the form, so the caller decides
        /// when the splash goes away.
        /// </summary>
        public Action CloseEvent;
        private ProgressBar progressBar1;

        public TCloudStart()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The steps run inside one callback on the UI thread, so DoEvents pumps messages to
        /// repaint the label and bar between steps. It can also let other queued UI events run
        /// mid-step. Each call adds a 10 ms sleep. The progress value must lie within the bar's
        /// range (0–100 by default) or setting it throws.
        /// </summary>
        protected void Notify(string txt, int progress)
        {
            this.lbText.Text = txt;
            this.progressBar1.Value = progress;
            Application.DoEvents();
            Thread.Sleep(10);
        }

        /// <summary>
        /// BeginInvoke posts the work, so a call from Load runs after Load returns. The actions run
        /// in order on the UI thread. An exception in one action is only logged and the rest still
        /// run, including the last one that closes the form.
        /// </summary>
        public void TaskStart(params Action[] ps)
        {
            base.BeginInvoke(new Action(() =>
            {
                try
                {
                    this.Notify("iCAT正在初始化...", 0);
                    foreach (Action action in ps)
                    {
                        if (action != null)
                        {
                            try
                            {
                                action();
                            }
                            catch (Exception actionException)
                            {
                                LogHelper.ErrorLog(actionException);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    LogHelper.ErrorLog(exception);
                }
            }));
        }

        /// <summary>
        /// Runs on the background thread started in Load. The host URL passed on is read from the
        /// Update section of SysConfig.ini in the work path, not taken from the hostUrl out value.
        /// Any failure, including a missing version service, is only logged.
        /// </summary>
        public void CheckUpdate()
        {
            try
            {
                string cfgFilePath = ConfigEnvironment.WorkPath + "SysConfig.ini";
                IniFile ini = new IniFile(cfgFilePath);
                string serverVersion = "";
                string hostUrl = "";
                bool bUpdate = UpdateManager.FindNewVersion(out serverVersion, out hostUrl);
                if (bUpdate == true)
                {
                    string versionDes = UpdateManager.GetVersionDescription(serverVersion);
                    this.UpdateIcat(serverVersion, ini.IniReadValue("Update", "UpdateHostUrl"), versionDes);
                }
            }
            catch (Exception exception)
            {
                LogHelper.ErrorLog("检查更新时出错", exception);
            }
        }

        /// <summary>
        /// When called from a thread other than the UI thread, it invokes itself again through
        /// UpdateConfirm with the same arguments, blocking that thread until the UI thread runs the
        /// call.
        /// </summary>
        public void UpdateIcat(string serverVersion, string hostUrl, string versionDes)
        {
            if (base.InvokeRequired)
            {
                UpdateConfirm method = new UpdateConfirm(this.UpdateIcat);
                base.Invoke(method, new object[] { serverVersion, hostUrl, versionDes });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TCloudStart));
            this.lbText = new Label();
            this.progressBar1 = new ProgressBar();
            base.SuspendLayout();
            this.lbText.BackColor = Color.Transparent;
            this.lbText.ForeColor = SystemColors.Control;
            this.lbText.Location = new Point(20, 0xa3);
            this.lbText.Margin = new Padding(0);
            this.lbText.Name = "lbText";
            this.lbText.Size = new Size(0x12d, 0x18);
            this.lbText.TabIndex = 0;
            this.lbText.Text = "iCAT正在初始化...";
            this.lbText.TextAlign = ContentAlignment.BottomLeft;
            this.progressBar1.Location = new Point(0x15, 0xbc);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(0x13b, 10);
            this.progressBar1.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            base.ClientSize = new Size(350, 210);
            base.Controls.Add(this.lbText);
            base.Controls.Add(this.progressBar1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "TCloudStart";
            base.Opacity = 0.95;
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TCloudStart";
            base.Load += new EventHandler(this.TCloudStart_Load);
            base.ResumeLayout(false);
        }

        private void TCloudStart_Load(object sender, EventArgs e)
        {
            // Each step is guarded on its own, so a failure in configuration init does not stop
            // later steps or the final close.
            this.TaskStart(new Action[] 
            {
                () => 
                {
                    this.Notify("界面初始化...", 10);
                    this.Notify("界面初始化完成...", 30);
                },
                () => 
                {
                    this.Notify("设置初始化...", 35);
                    ConfigFactory.InitConfig(Globals.DocmentObj.DocConfig);
                    LanguageManager.InitData();
                    ServiceManager.initService();
                    this.Notify("设置初始化完成...", 40);
                },
                () => 
                {
                    this.Notify("辅助翻译初始化...", 45);
                    this.Notify("辅助翻译初始化完成...", 55);
                },
                () => 
                {
                    this.Notify("正在启动火云译客...", 65);
                    // Failures in InitPtService or SyncStartService are logged here, and progress
                    // still moves on to 80.
                    try
                    {
                        PtTermManager.InitPtService();

                        this.Notify("正在启动火云译客...", 70);
                        PtTermManager.SyncStartService();
                        this.Notify("正在启动火云译客...", 75);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.ErrorLog("初始化火云译客接口对象", ex);
                    }
                    this.Notify("正在启动火云译客...", 80);
                },
                () => 
                {
                    this.Notify("正在初始化火云译客...", 85);
                    // The login state is fetched only when the client reports ready.
                    // CallDataService starts either way on a background thread, so it does not
                    // hold the UI thread or keep the process alive.
                    bool bReady = PtTermManager.PeReady();
                    if (bReady == true)
                    {
                        UserManager.GetLoginState();
                    }
                    ThreadStart ts = new ThreadStart(PtTermManager.CallDataService);
                    Thread th = new Thread(ts);
                    th.IsBackground = true;
                    th.Start();
                    this.Notify("用户信息初始化完成...", 100);
                },
                () => 
                {
                    if (this.CloseEvent != null)
                    {
                        this.Notify("正在启动...", 100);
                        this.CloseEvent();
                    }
                    else
                    {
                        base.Close();
                    }
                }
            });

            // Because TaskStart only posts its work, this thread starts before the first step
            // runs, and the update check overlaps the startup steps.
            ThreadStart threadStart = new ThreadStart(CheckUpdate);
            Thread thread = new Thread(threadStart);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Matches UpdateIcat's signature so it can be passed to Invoke.
        /// </summary>
        private delegate void UpdateConfirm(string serverVersion, string hostUrl, string versionDes);
    }
}
