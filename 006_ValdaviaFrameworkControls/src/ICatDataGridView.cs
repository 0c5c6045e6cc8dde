/*
 * Exposes DotNetBar's DataGridViewX unchanged; its constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    public class ICatDataGridView : DataGridViewX
    {
        public ICatDataGridView()
        {
        }
    }
}
