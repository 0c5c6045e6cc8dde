namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 语言改变事件
    /// </summary>
    public delegate void LanguageChangedDelegate<srcLangID, tarLangID>(int sourceLanguageId, int targetLanguageId);
}
