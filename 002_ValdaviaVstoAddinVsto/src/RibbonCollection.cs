/*
 * Binds a RibbonItem collection to the Office IRibbonUI and forwards invalidation requests to it.
 * Any exception is swallowed, including the null reference thrown when RibbonUI has not been
 * assigned yet.
 */
using System.Collections.Concurrent;

using Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    public class RibbonCollection : RibbonCollection<RibbonItem>
    {
        public IRibbonUI RibbonUI { get; internal set; }

        public override void Invalidate()
        {
            try
            {
                RibbonUI.Invalidate();
            }
            catch
            {

            }
        }

        public override void InvalidateControl(string ControlID)
        {
            try
            {
                RibbonUI.InvalidateControl(ControlID);
            }
            catch
            {

            }
        }

    }
}
