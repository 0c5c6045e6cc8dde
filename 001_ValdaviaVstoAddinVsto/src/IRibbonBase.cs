/*
 * Contract for a ribbon wrapper that looks up items by string id and requests redraws.
 */
namespace Valdavia.VstoAddin.Vsto
{
    public interface IRibbonBase
    {
        bool ContainsId(string id);

        IRibbonItem GetRibbonItem(string id);

        void Invalidate();

        void InvalidateControl(string ControlID);

        object RibbonUI { get; set; }
    }
}
