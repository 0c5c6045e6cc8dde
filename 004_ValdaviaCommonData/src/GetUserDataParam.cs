/*
 * Request parameters that carry only the user ID whose data is fetched.
 */
namespace Valdavia.Common.Data
{
    public class GetUserDataParam : HttpParams
    {
        public string UserID { get; set; }
    }
}
