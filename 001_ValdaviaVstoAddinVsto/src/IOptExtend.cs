/*
 * Exposes an event that carries a boolean and follows a successful login.
 */
using System;

namespace Valdavia.VstoAddin.Vsto
{
    public interface IOptExtend
    {
        event Action<bool> AfterSuccessfulLoginEvent;
    }
}
