/*
 * Component contract: check, initialize and save state on AddinDocument<T>.
 */
namespace Valdavia.Common.Service
{
	public interface IAddinComponent<T>
	{
		void CheckState(AddinDocument<T> obj);
		void InitState(AddinDocument<T> obj);
		void SaveState(AddinDocument<T> obj);
	}
}
