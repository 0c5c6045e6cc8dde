/*
 * Provides the current add-in document, its translating config, activation, action-based undo
 * recording and a can-translate check.
 */
using Valdavia.Common.Data;
using Valdavia.Framework.Business;

namespace Valdavia.Common.Service
{
	public interface IAddinDocumentContainer
	{
		DocumentConfigBase TranslatingDocumentConfig { get; }
		IAddinDocument CurrentAddinDocument { get; }

		void Activate();

		void CustomUndoRecord(System.Action action);

		bool IsActiveDocumentCanTranslate();
	}
}
