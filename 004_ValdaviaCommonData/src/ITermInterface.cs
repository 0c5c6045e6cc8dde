/*
 * Declares a COM-visible dual interface that extends IAddinInterface with term-service login,
 * login-state and auto-login queries, and the stored user name and password.
 */
using System.Runtime.InteropServices;

namespace Valdavia.Common.Data
{
    [ComVisible(true)]
    [Guid("7CAEB96B-BA7D-470f-9E21-DEA9539479C4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITermInterface : IAddinInterface
    {
        void TermLogin();
        /// <summary>
        /// 获取登录状态
        /// </summary>
        bool GetLoginState();
        bool IsAutoLogin();
        string GetUserName();
        string GetPwd();
    }
}
