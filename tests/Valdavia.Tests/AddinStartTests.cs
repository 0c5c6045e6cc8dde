using System;
using System.Linq;
using System.Xml.Linq;
using Extensibility;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>The add-in's start class, connected as Word (and WordHost) connects it.</summary>
    public class AddinStartTests
    {
        public AddinStartTests()
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void ConnectingRegistersTheDocumentHandsTheRibbonAndFollowsTheSelection()
        {
            Word.Application app = new Word.Application();
            Word.Document doc = WordTestHelper.Open("今天天气很好。我们明天开会。", app);
            Connect addin = new Connect();
            // OnConnection takes this array by ref, so an empty one is passed.
            Array custom = new object[0];
            addin.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);

            // Each ribbon handler named X_Click that takes an IRibbonItem must have a control with
            // id X in the ribbon XML.
            var ids = XDocument.Parse(addin.GetCustomUI("Microsoft.Word.Document")).Descendants()
                .Select(e => (string)e.Attribute("id")).Where(id => id != null).ToList();
            var handlers = typeof(Ribbon).GetMethods().Where(m => m.Name.EndsWith("_Click") && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(IRibbonItem))
                .Select(m => m.Name.Substring(0, m.Name.Length - "_Click".Length)).ToList();
            Assert.Equal(handlers.OrderBy(h => h), ids.Where(handlers.Contains).OrderBy(h => h));

            AddinDocument addinDoc = ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument;
            Assert.Same(doc, addinDoc.Doc);
            TermConfigManager.ConfigInit();
            // The selection is followed only while translating.
            addinDoc.IsTranslating = true;
            // A bare cursor at offset 3, inside the first sentence, widens to the whole sentence.
            app.UserSelect(doc, 3, 3);
            Assert.Equal("今天天气很好。", addinDoc.WordController.CurrentRange.Text);
        }
    }
}
