/*
 * Three startup modes; their integer values follow declaration order, 0 to 2.
 */
namespace Valdavia.Common.Data
{
    public enum ManuscriptStartupMode
    {
        Team,
        StandAlone,
        TargetDocument,
    }
}
