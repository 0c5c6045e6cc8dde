/*
 * Exposes DotNetBar's SuperGridControl unchanged; its constructor adds no setup.
 */
using DevComponents.DotNetBar.SuperGrid;
namespace Valdavia.Framework.Controls
{
    public class ICatSuperGridControl : SuperGridControl
    {
        public ICatSuperGridControl()
        {
        }
    }
}
