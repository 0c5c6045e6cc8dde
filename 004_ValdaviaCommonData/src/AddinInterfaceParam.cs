/*
 * Empty parameter type: it holds no state, and its only member is a constructor that does nothing.
 */
namespace Valdavia.Common.Data
{
    public class AddinInterfaceParam
    {
        public AddinInterfaceParam()
        {

        }
    }
}
