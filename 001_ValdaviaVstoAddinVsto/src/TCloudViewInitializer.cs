/*
 * Runs an action after the startup splash. Only the first call shows the splash and runs the
 * action from its final step. Later calls run the action at once.
 */
using System;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Log;
using Valdavia.VstoAddin.Vsto;
namespace Valdavia.VstoAddin.Vsto
{
	public class TCloudViewInitializer
	{
		private static bool IsStarted;

		public static void Start(Action action)
		{
			bool flag = !TCloudViewInitializer.IsStarted;
			if (flag)
			{
				// The flag is set before the dialog opens, so a call made while the splash is
				// showing runs its action directly.
				TCloudViewInitializer.IsStarted = true;
				TCloudStart tCloudStart = new TCloudStart();
                tCloudStart.CloseEvent = delegate
				{
					action();
					// Close is posted rather than called directly, so it runs after the startup
					// callback that raised CloseEvent has returned.
					tCloudStart.BeginInvoke(new Action(delegate
					{
						tCloudStart.Close();
					}));
				};
                // ShowDialog blocks until the splash closes, so Start returns only after the
                // action has run.
                tCloudStart.ShowDialog();
			}
			else
			{
				action();
			}
		}
	}
}
