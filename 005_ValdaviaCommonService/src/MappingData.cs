/*
 * Pairs an integer Id with a string Value.
 */
namespace Valdavia.Common.Service
{
    public class MappingData
    {
        public int Id { get; set; }
        public string Value { get; set; }
    }
}
