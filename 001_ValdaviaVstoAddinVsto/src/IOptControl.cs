/*
 * Contract for an options page that a main options control initializes and saves.
 */
namespace Valdavia.VstoAddin.Vsto
{
    public interface IOptControl
    {
        void Save();
        void Init(IOptMainControl mainControl);

        bool CanClose { get; }
        bool CanSave { get; }
    }
}
