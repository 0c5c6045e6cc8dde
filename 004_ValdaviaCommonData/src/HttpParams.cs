/*
 * Wraps a single long RequestTime value, zero until a caller sets it.
 */
namespace Valdavia.Common.Data
{
    public class HttpParams
    {
        public long RequestTime { get; set; }
    }
}
