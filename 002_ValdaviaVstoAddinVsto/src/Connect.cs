using System;
using System.Drawing;
using Extensibility;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 插件入口：the COM add-in Office creates. On connection it makes the ribbon and the document
    /// container and hands the application to the flavour's half, which keeps it, registers the open
    /// documents and follows the application's events; it hands Office the ribbon (its XML and
    /// callbacks) and takes the task pane factory.
    /// </summary>
    public partial class Connect : IDTExtensibility2, Office.IRibbonExtensibility, Office.ICustomTaskPaneConsumer
    {
        private AddinDocumentContainer container;

        public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            Globals.Ribbon = new Ribbon();
            container = new AddinDocumentContainer();
            ConfigFactory.Container = container;
            Attach(Application);
        }

        private AddinDocument Find(string fullName)
        {
            AddinDocument addinDoc;
            return fullName != null && Globals.DocmentObjList.TryGetValue(fullName, out addinDoc) ? addinDoc : null;
        }

        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            PtTermManager.ClosePt();
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>Starts translation on the document the team work names, when it asks to start by itself.</summary>
        public void OnStartupComplete(ref Array custom)
        {
            TermConfigManager.ConfigInit();
            if (TermConfigManager.AutoStart && string.Equals(ActiveDocumentName(), TermConfigManager.StartDocName, StringComparison.OrdinalIgnoreCase))
            {
                Globals.Ribbon.btnStartTran_Click(null);
            }
        }

        public void OnBeginShutdown(ref Array custom)
        {
            TermConfigManager.SaveConfig();
            PtTermManager.UnRelatePt();
        }

        public void CTPFactoryAvailable(Office.ICTPFactory CTPFactoryInst)
        {
            Globals.IctpFactory = CTPFactoryInst;
        }

        public string GetCustomUI(string RibbonID)
        {
            return Globals.Ribbon.GetCustomUI(RibbonID);
        }

        #region 功能区回调（the ribbon XML's callbacks, handed to the ribbon）

        public void Ribbon_Load(Office.IRibbonUI ribbonUI) { Globals.Ribbon.Ribbon_Load(ribbonUI); }
        public void OnAction(Office.IRibbonControl control) { Globals.Ribbon.OnAction(control); }
        public void OnToggle(Office.IRibbonControl control, bool pressed) { Globals.Ribbon.OnToggle(control, pressed); }
        public bool GetPressed(Office.IRibbonControl control) { return Globals.Ribbon.GetPressed(control); }
        public bool GetEnabled(Office.IRibbonControl control) { return Globals.Ribbon.GetEnabled(control); }
        public string GetLabel(Office.IRibbonControl control) { return Globals.Ribbon.GetLabel(control); }
        public Bitmap GetImage(Office.IRibbonControl control) { return Globals.Ribbon.GetImage(control); }

        #endregion
    }
}
