using System.Runtime.InteropServices;

namespace Valdavia.Common.Data
{
    /// <summary>
    /// COM dual interface; the Guid and member order make up the COM contract, so changing either
    /// breaks callers bound to it.
    /// </summary>
    [ComVisible(true)]
    [Guid("3154546C-A411-4cef-9006-95F0458B3C9B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAddinInterface
    {
        /// <summary>
        /// 启动时调用
        /// </summary>
        void OnIcatStart(IAddinInterface owner);
        /// <summary>
        /// Called on shutdown with the owning add-in.
        /// </summary>
        void OnIcatShutdown(IAddinInterface owner);
    }

    /// <summary>
    /// Core add-in services exposed to the other add-ins through COM.
    /// </summary>
    [ComVisible(true)]
    [Guid("0331D00D-358E-4361-9A55-114A1362C450")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICoreInterface : IAddinInterface
    {
        /// <summary>
        /// 获取原文语言ID
        /// </summary>
        int GetCoreSrcID();
        /// <summary>
        /// 获取译文语言ID
        /// </summary>
        int GetCoreTarID();

        /// <summary>
        /// 获取当前选中的第一个专业领域ID
        /// </summary>
        string GetHangyeID();

        /// <summary>
        /// 获取当前文档接口指针
        /// </summary>
        object GetDocmentIntPtr();

        /// <summary>
        /// 获取本地工作路径
        /// </summary>
        string GetWorkPath();

        /// <summary>
        /// 添加术语
        /// </summary>
        void AddTerm();

        /// <summary>
        /// Starts a term check.
        /// </summary>
        void CheckTerms();

        /// <summary>
        /// TransMatch插件处于授权状态
        /// </summary>
        bool IsIcatWorked { get; }
    }
}
