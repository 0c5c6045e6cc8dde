/*
 * Read-only view of a translation record: an ID, a source text and a target text.
 */
namespace Valdavia.Common.Data
{
    public interface ITransRecord
    {
        string RecordId
        {
            get;
        }
        string SourceText
        {
            get;
        }
        string TargetText
        {
            get;
        }
    }
}
