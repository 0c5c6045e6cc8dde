/*
 * Exposes DotNetBar's PanelEx unchanged; its constructor adds no setup.
 */
using DevComponents.DotNetBar;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// Panel
    /// </summary>
    public class ICatPanel : PanelEx
    {
        public ICatPanel()
        {
        }
    }
}
