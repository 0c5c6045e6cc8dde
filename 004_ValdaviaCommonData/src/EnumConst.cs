using Valdavia.Framework.Utility;

namespace Valdavia.Common.Data
{
    public enum TermComeFrom
    {
        Local,
        WTM,
        E7
    }

    /// <summary>
    /// 错误检测类型
    /// </summary>
    public enum ErrorCheckType
    {
        /// <summary>
        /// Bit flags for checks; Default is 0, so it cannot be tested with a bitwise AND and has to
        /// be compared for equality.
        /// </summary>
        Default = 0x0,
        /// <summary>
        /// Values are separate bits and can be combined, for example 0x4 | 0x8 = 0xC for number and
        /// punctuation checks.
        /// </summary>
        Term = 0x2,
        Number = 0x4,
        Punctuation = 0x8,
        ErrUnit = 0x10
    }
    /// <summary>
    /// 错误在鼠标移动时显示颜色
    /// </summary>
    public enum ErrorDisplayType
    {
        /// <summary>
        /// 鼠标悬停在缺失字符上
        /// </summary>
        Source,
        /// <summary>
        /// 鼠标悬停在错误词汇上
        /// </summary>
        Target
    }

    /// <summary>
    /// PR and TR role modes, with UNDEFINE when neither applies.
    /// </summary>
    public enum RoleVisitorMode
    {
        PR,
        TR,
        UNDEFINE
    }
    public enum TUseTranslate
    {
        /// <summary>
        /// The AttachData text is the display label of each value.
        /// </summary>
        [AttachData("无")]
        utNone,
        /// <summary>
        /// 用户词库
        /// </summary>
        [AttachData("用户库")]
        Corpus,
        [AttachData("机器")]
        Google,
        /// <summary>
        /// 网络语料库[使用公共语料的翻译结果和已使用译文库翻译的译文完全一样的记录]
        /// </summary>
        [AttachData("网络库")]
        Client,
        [AttachData("自定义")]
        Document,
        /// <summary>
        /// Has no AttachData label, unlike the others.
        /// </summary>
        History
    }

    /// <summary>
    /// Starts at 1, so the default value 0 is not a named window.
    /// </summary>
    public enum PtWindowType
    {
        Term = 1,
        Sentence = 2,
        Show = 3,
        Regist = 4,
        Forgot = 5
    }

    /// <summary>
    /// 工具快捷键方式
    /// </summary>
    public enum KeyboardShortcuts
    {
        EnterKey,
        CtrlEnterKey
    }
    /// <summary>
    /// The values 3 and 4 are fixed in the source and must not be renumbered.
    /// </summary>
    public enum TransMode
    {
        BySent = 3,
        ByParagraph = 4
    }
}
