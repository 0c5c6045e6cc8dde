/*
 * Exposes a document's handle, an IDisposable from DocProtect, and keyboard and mouse events.
 */
using System;
using System.Windows.Forms;

namespace Valdavia.Common.Service
{
	public interface IAddinDocument
	{
		IntPtr DocHandle { get; }
		IDisposable DocProtect();

		event KeyEventHandler OnKeyDownEvent;
		event MouseEventHandler OnMouseActivity;
	}
}
