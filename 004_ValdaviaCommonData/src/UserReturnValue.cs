/*
 * Adds a string Data payload to ReturnValue's result flag, time and message.
 */
namespace Valdavia.Common.Data
{
    public class UserReturnValue : ReturnValue
    {
        public string Data { get; set; }
    }
}
