using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;
using Valdavia.VstoAddin.Vsto;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>Documents in the Word stand-in, and the add-in started on them.</summary>
    internal static class WordTestHelper
    {
        /// <summary>Opens text (one paragraph a line) as a document, Chinese to English; in a new file unless a path is given.</summary>
        public static Word.Document Open(string text, Word.Application app = null, string path = null)
        {
            path = path ?? Path.Combine(TestEnvironment.Home, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, text);
            object file = path, missing = Type.Missing;
            Word.Document doc = (app ?? new Word.Application()).Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            doc.ActiveWindow.View.ShowHiddenText = true;
            doc.ActiveWindow.Hwnd = TestEnvironment.HostWindow.Handle.ToInt32();
            if (ConfigFactory.DocumentConfig == null) ConfigFactory.DocumentConfig = new DocumentConfigBase();
            ConfigFactory.DocumentConfig.SrcLanID = 2052;
            ConfigFactory.DocumentConfig.TarLanID = 1033;
            return doc;
        }

        /// <summary>Connects the add-in to Word as WordHost does and starts translating the active document (the options dialog answered OK).</summary>
        public static void StartTranslating(Connect addin, Word.Application app)
        {
            Array custom = new object[0];
            addin.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            addin.CTPFactoryAvailable(new CTPFactory { ControlFactory = id => new SideBar() });
            TestEnvironment.Answer(DialogResult.OK, () => addin.OnToggle(new RibbonControl("btnStartTran", null), true), "FrmSetOption");
        }

        /// <summary>Opens 今天天气很好。我们明天开会。, starts translating it and translates both sentences under bookmark pairs (the second first, so the first's offsets hold).</summary>
        public static Word.Document StartTranslatingTwoTranslated(Connect addin, Word.Application app)
        {
            Word.Document doc = Open("今天天气很好。我们明天开会。", app);
            StartTranslating(addin, app);
            object[] spans = { 7, 14, 0, 7 };
            WordManager.AddTCloudRangeAndBookmarks(doc.Range(ref spans[0], ref spans[1]), "We meet tomorrow.");
            WordManager.AddTCloudRangeAndBookmarks(doc.Range(ref spans[2], ref spans[3]), "Fine weather today.");
            return doc;
        }
    }
}
