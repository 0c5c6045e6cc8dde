/*
 * Exposes DotNetBar's GroupPanel unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// Panel
    /// </summary>
    public class ICatGroupPanel : GroupPanel
    {
        public ICatGroupPanel()
        {
        }
    }
}
