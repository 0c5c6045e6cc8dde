/*
 * Carries a result flag, an integer time and a message as plain properties.
 */
namespace Valdavia.Common.Data
{
    public class ReturnValue
    {
        public bool Result { get; set; }

        public int Time { get; set; }

        public string Msg { get; set; }
    }
}
