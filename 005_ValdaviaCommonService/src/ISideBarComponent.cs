/*
 * Extends the side-bar function with a Visible flag and a VisibleChanged event.
 */
using System;

namespace Valdavia.Common.Service
{
	public interface ISideBarComponent : ISideBarFunction
	{
		bool Visible { get; set; }

		event Action<bool> VisibleChanged;
	}
}
