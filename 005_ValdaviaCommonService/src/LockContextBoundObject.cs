using System;
using System.Runtime.Remoting.Contexts;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 同步上下文对象：calls into an instance of a subclass run one at a time.
    /// </summary>
    [Synchronization]
    public class LockContextBoundObject : ContextBoundObject
    {
    }
}
