/*
 * Declares small enums used as tags: content control kinds, term underline modes, where a text
 * came from, bookmark direction, priority, and the state reached when searching for the next
 * sentence.
 */
namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// contentControl的类型
    /// </summary>
    public enum ContentCtrlType
    {
        RichTxt = 1,
        ComboBox = 2,
    }

    /// <summary>
    /// 术语是否有下划线类型的枚举
    /// </summary>
    public enum TermFlagType
    {
        Unknow = 0,
        IsPageMode = 2,
        IsSelectMode = 3,
    }

    public enum WordObjectFrom
    {
        /// <summary>
        /// InlineShape is 0, so a default WordObjectFrom value reads as InlineShape, as in a
        /// TextEntity built with the parameterless constructor.
        /// </summary>
        InlineShape = 0,
        Shape = 1,
        Paragraph = 2,
        Header = 3,
        Footer = 4,
    }

    public enum BookmarkOrientation
    { 
        Up = 0,
        Down = 1,
    }

    public enum PriorityType
    {
        Immediately = 1,
        Delay = 2,
    }

    /// <summary>
    /// 查找下一个句子时的状态
    /// </summary>
    public enum FindedNextState
    {
        /// <summary>
        /// 正常部位找到
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 推动至文末
        /// </summary>
        EndOfDocument = 1,

        /// <summary>
        /// 回推到初始位置
        /// </summary>
        BackToTheStartingPosition = 2
    }
}
