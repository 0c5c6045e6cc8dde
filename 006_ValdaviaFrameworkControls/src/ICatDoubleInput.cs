/*
 * Exposes DotNetBar's DoubleInput unchanged; its constructor adds no setup.
 */
using DevComponents.Editors;

namespace Valdavia.Framework.Controls
{
    public class ICatDoubleInput : DoubleInput
    {
        public ICatDoubleInput()
        {
        }
    }
}
