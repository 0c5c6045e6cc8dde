/*
 * Implements the add-in component contract for documents of type T with empty check, init and save
 * hooks, so calling them changes nothing.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Valdavia.Framework.Controls;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    public class OpenWindowComponent<T> : IAddinComponent<T>
    {
        #region IAddinComponent 成员

        public void CheckState(AddinDocument<T> obj)
        {
        }

        public void InitState(AddinDocument<T> obj)
        {
        }

        public void SaveState(AddinDocument<T> obj)
        {
        }

        #endregion

    }
}
