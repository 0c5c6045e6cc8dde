namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 填充行为的条件
    /// </summary>
    public enum AutoTransFilledWithCorpus
    {
        /// <summary>
        /// 有译文存在；则使用该译文
        /// </summary>
        FilledWithCorpus = 0,
        /// <summary>
        /// 总是使用机器译文；该状态下不对是否存在语料进行判别
        /// </summary>
        FilledWithMachineTrans = 1
    }

    /// <summary>
    /// 区域自动翻译时的方式
    /// </summary>
    public enum AutoTransWay
    {
        /// <summary>
        /// 全部翻译
        /// </summary>
        UsedRange = 0,
        /// <summary>
        /// 从当前单元格翻译
        /// </summary>
        Auto,
        /// <summary>
        /// 选择翻译
        /// </summary>
        ChoosingRange
    }

    /// <summary>
    /// 信息框按钮的显示状态
    /// </summary>
    public enum ButtonVisible
    {
        /// <summary>
        /// 确定按钮不显示
        /// </summary>
        ConfirmButtonNotVisible = 1,
        /// <summary>
        /// 关闭按钮不显示
        /// </summary>
        CloseButtonNotVisible
    }

    /// <summary>
    /// 文件的路径是否正确
    /// </summary>
    public enum FilePathValidateType
    {
        /// <summary>
        /// 文件路径ok
        /// </summary>
        VALID = 0,
        /// <summary>
        /// 文件路径为空或者不存在
        /// </summary>
        EMPTY,
        /// <summary>
        /// 文件路径不合法，比如‘+’,‘？’
        /// </summary>
        INVALID_FILE,
        /// <summary>
        /// 已经打开了一个相同文件名；用于Word等软件
        /// </summary>
        SAMED_FILE,
        /// <summary>
        /// 请先选择一种导出文件的类型
        /// </summary>
        EMPTY_EXT
    }

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MsgType
    {
        /// <summary>
        /// 成功；确定按钮不显示
        /// </summary>
        MsgSuccess = 1,
        /// <summary>
        /// 警告;确定按钮不显示
        /// </summary>
        MsgWarning = 2,
        /// <summary>
        /// 信息；确定按钮不显示
        /// </summary>
        MsgInfo = 3,
        /// <summary>
        /// 应用程序错误；信息框的关闭按钮不显示
        /// </summary>
        MsgAppErr = 4,
        /// <summary>
        /// 系统错误；确定、关闭按钮不显示
        /// </summary>
        MsgSysErr = 5,
        /// <summary>
        /// 提示语
        /// </summary>
        MsgSpecialTips = 6,
        /// <summary>
        /// 确认消息
        /// </summary>
        MsgConfirm = 7
    }

    /// <summary>
    /// 翻译状态
    /// </summary>
    public enum TranslateState
    {
        /// <summary>
        /// 其他情况
        /// </summary>
        Other = 0,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause,
        /// <summary>
        /// 中断
        /// </summary>
        Abort,
        /// <summary>
        /// 翻译完成
        /// </summary>
        Over
    }

    /// <summary>
    /// 翻译运行方向
    /// </summary>
    public enum TranslationRunningDirection
    {
        /// <summary>
        /// 从左到右
        /// </summary>
        FromLeftToRight = 0,
        /// <summary>
        /// 从上到下
        /// </summary>
        FromTopToDown,
        /// <summary>
        /// 先左右、再跳到上下
        /// </summary>
        FirstLeftRightAgainFromTopDown
    }


    /// <summary>
    /// 输入区翻译时的入口
    /// </summary>
    public enum WalkInCell
    {
        /// <summary>
        /// 进入选区翻译
        /// </summary>
        EnterCell = 0,
        /// <summary>
        /// 段与段之间翻译（列数没有发生变化）
        /// </summary>
        BetweenCell,
        /// <summary>
        /// 从左到右进入下一个单元格
        /// </summary>
        LeftToRightNext
    }

    /// <summary>
    /// 写入目标行为模式
    /// </summary>
    public enum WriteCellMode
    {
        /// <summary>
        /// 译文会覆盖原有原文
        /// </summary>
        PureTarget = 0,

        /// <summary>
        /// 展开模式；就是原文译文成对出现
        /// </summary>
        Bilingual = 1
    }
}
