using System;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 后台任务结果：how work started by DoAsync ended: cancelled, failed with Error, or done with
    /// its Result.
    /// </summary>
    public class AsyncCompletedResult<TResult>
    {
        public AsyncCompletedResult(bool cancelled, Exception error, TResult result)
        {
            Cancelled = cancelled;
            Error = error;
            Result = result;
        }

        public bool Cancelled { get; private set; }
        public Exception Error { get; private set; }
        public TResult Result { get; private set; }
    }
}
