/*
 * Exposes DotNetBar's ProgressBarX unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 进度条
    /// </summary>
    public class ICatProgressBar : ProgressBarX
    {
        public ICatProgressBar()
        {
        }
    }
}
