/*
 * Shape of a translation response handled with Newtonsoft.Json: alignment, source language,
 * translated text, and per-sentence length lists for the original and translated text. Each public
 * property maps to a JSON key of the same name and only wraps a private field, with no conversion
 * or checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// OptIn serializes only members that carry JsonProperty, so the private backing fields never
/// appear in the JSON on their own.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class BingTransedData
{
    #region ========== Properties

    [JsonProperty(PropertyName = "Alignment")]
    public string Alignment { get { return _alignment; } set { _alignment = value; } }

    [JsonProperty(PropertyName = "From")]
    public string From { get { return _from; } set { _from = value; } }

    /// <summary>
    /// When a key is absent from the input JSON, its setter is not called, so the list (or string)
    /// stays null rather than empty.
    /// </summary>
    [JsonProperty(PropertyName = "OriginalTextSentenceLengths")]
    public List<int> OriginalTextSentenceLengths { get { return _originalTextSentenceLengths; } set { _originalTextSentenceLengths = value; } }

    [JsonProperty(PropertyName = "TranslatedText")]
    public string TranslatedText { get { return _translatedText; } set { _translatedText = value; } }

    [JsonProperty(PropertyName = "TranslatedTextSentenceLengths")]
    public List<int> TranslatedTextSentenceLengths { get { return _translatedTextSentenceLengths; } set { _translatedTextSentenceLengths = value; } }

    #endregion

    #region ========== Fields

    private string _alignment;

    private string _from;

    private List<int> _originalTextSentenceLengths;

    private string _translatedText;

    private List<int> _translatedTextSentenceLengths;
    #endregion

}
