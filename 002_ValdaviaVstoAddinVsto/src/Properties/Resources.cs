/*
 * Serves the side bar's embedded text files and a set of image properties. Each text property
 * reads its manifest resource again on every access and decodes it as UTF-8. Each image property
 * builds a new Bitmap on every get, so every caller gets its own object and is responsible for
 * disposing it.
 */
namespace Valdavia.VstoAddin.Vsto.Properties
{
    using System.Drawing;
    using System.IO;
    using System.Text;

    /// <summary>
    /// 资源：the side bar's page templates and script (embedded files) and the images of the
    /// forms and the page (blank placeholders of their size).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The name is appended to the Valdavia.VstoAddin.Vsto.Resources. prefix and must match the
        /// embedded file exactly, extension included. If it does not, the returned stream is null
        /// and the StreamReader constructor throws.
        /// </summary>
        private static string Text(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Valdavia.VstoAddin.Vsto.Resources." + name))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Returns a new, fully transparent 32-bit ARGB bitmap of the given width and height in
        /// pixels.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static string HtmlTemplate { get { return Text("HtmlTemplate.html"); } }
        internal static string HtmlDefaultTemplate { get { return Text("HtmlDefaultTemplate.html"); } }
        internal static string jquery { get { return Text("jquery.js"); } }

        internal static Bitmap click { get { return Blank(16, 16); } }
        internal static Bitmap close { get { return Blank(16, 16); } }
        /// <summary>
        /// One pixel wide and 24 high, unlike the square 16 by 16 icons.
        /// </summary>
        internal static Bitmap linebg { get { return Blank(1, 24); } }
        internal static Bitmap load { get { return Blank(16, 16); } }
        internal static Bitmap open { get { return Blank(16, 16); } }

        internal static Bitmap pic_addTerm { get { return Blank(16, 16); } }
        internal static Bitmap pic_btnBk { get { return Blank(65, 23); } }
        internal static Bitmap pic_check { get { return Blank(16, 16); } }
        internal static Bitmap pic_close { get { return Blank(16, 16); } }
        internal static Bitmap pic_config { get { return Blank(16, 16); } }
        internal static Bitmap pic_copy { get { return Blank(16, 16); } }
        internal static Bitmap pic_left1 { get { return Blank(16, 16); } }
        internal static Bitmap pic_right { get { return Blank(16, 16); } }
        internal static Bitmap pic_show { get { return Blank(16, 16); } }
        internal static Bitmap pic_uiSet { get { return Blank(16, 16); } }
    }
}
