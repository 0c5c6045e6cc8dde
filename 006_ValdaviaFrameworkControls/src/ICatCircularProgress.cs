/*
 * Exposes DotNetBar's CircularProgress unchanged; the empty constructor adds no setup over the
 * base.
 */
using DevComponents.DotNetBar.Controls;
namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 圆圈进度条
    /// </summary>
    public class ICatCircularProgress : CircularProgress
    {
        public ICatCircularProgress()
        {
        }
    }
}
