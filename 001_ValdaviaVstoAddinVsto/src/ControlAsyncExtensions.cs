using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 后台执行：runs a window's long work on a BackgroundWorker and hands its end back on the
    /// window's thread.
    /// </summary>
    public static class ControlAsyncExtensions
    {
        /// <summary>
        /// Starts work(worker, e) on a new worker, which reports progress and can be cancelled from
        /// the start; done gets how it ended. Returns the running worker.
        /// </summary>
        public static TWorker DoAsync<TWorker, TArgs, TResult>(this Control control, Func<TWorker, TArgs, TResult> work, Action<AsyncCompletedResult<TResult>> done)
            where TWorker : BackgroundWorker, new()
            where TArgs : DoWorkEventArgs
        {
            TWorker worker = new TWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += (s, e) => e.Result = work(worker, (TArgs)e);
            worker.RunWorkerCompleted += (s, e) => done(new AsyncCompletedResult<TResult>(e.Cancelled, e.Error,
                e.Cancelled || e.Error != null ? default(TResult) : (TResult)e.Result));
            worker.RunWorkerAsync();
            return worker;
        }
    }
}
