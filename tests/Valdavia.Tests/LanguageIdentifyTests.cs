using Valdavia.Framework.Module;
using Xunit;

namespace Valdavia.Tests
{
    /// <summary>Language identification (003 LanguageIdentify) from the shipped lang_info rules.</summary>
    public class LanguageIdentifyTests
    {
        [Fact]
        public void IdentifiesChineseEnglishAndJapanese()
        {
            // 2052, 1033 and 1041 are the Windows locale ids of Simplified Chinese, US English and
            // Japanese.
            Assert.Equal(2052, LanguageIdentify.GetBestMatchLangId("我们今天去北京开会。"));
            Assert.Equal(1033, LanguageIdentify.GetBestMatchLangId("the meeting is in the city today"));
            // The extra ids limit the candidates.
            Assert.Equal(1041, LanguageIdentify.GetBestMatchLangId("これはペンです", 1041, 1033));
        }

        [Fact]
        public void MixedTextPrefersTheDominantLanguageAmongThoseAllowed()
        {
            Assert.True(LanguageIdentify.IsRightLang("这是一个关于 translation 的很长的中文句子", 2052, 2052, 1033));
            // Empty text matches no language and gives 0.
            Assert.Equal(0, LanguageIdentify.GetBestMatchLangId("", 2052, 1033));
        }
    }
}
