/*
 * Detects, locates and strips embedded OLE objects in Word ranges. Position checks take an index
 * of U+0001 in Range.Text, look up the same position in the list from
 * WordManager.ConvertCharacters, and test that single character with IsEmbeddedOLE. The trimming
 * overloads clean blanks and line breaks from the range text, and the Range-returning one passes
 * the raw and cleaned text to WordManager.GetTrimmedRange.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;


namespace Valdavia.VstoAddin.Service
{
    public class ShapeEmbeddedOLEManager
    {
        /// <summary>
        /// True only when the range holds exactly one inline shape and that shape is an embedded
        /// OLE object, so a range with two such objects gives false. InlineShapes is 1-based, hence
        /// index 1.
        /// </summary>
        public bool IsEmbeddedOLE(Range range)
        {
            if (range.InlineShapes != null && range.InlineShapes.Count == 1)
            {
                InlineShape shp = range.InlineShapes[1];
                if (shp.Type == WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
                {
                    return true;
                }
            }
            return false;
        }

        public bool StartWithEmbeddedOLE(Range range)
        {
            string text = range.Text;
            // The index comes from the untrimmed text and is used as a position in the range's
            // characters; the Count check keeps it inside the list.
            text = text.Trim(new char[] { '\r', '\n', '\v', ' ' });

            Range dupRange = range.Duplicate;
            // Leading breaks and spaces are ignored, but the first non-blank character must be
            // U+0001 and its character must be an OLE object. A picture in front gives false.
            if (text.StartsWith("\u0001"))
            {
                var crList = WordManager.ConvertCharacters(dupRange.Characters);
                int idxFirstInlineShape = range.Text.IndexOf("\u0001");
                if (idxFirstInlineShape != -1 && idxFirstInlineShape < crList.Count)
                {
                    Range crCurr = crList[idxFirstInlineShape];
                    if (IsEmbeddedOLE(crCurr))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Mirrors StartWithEmbeddedOLE: trailing breaks and spaces are ignored, and the last
        /// U+0001 in the raw text must be an OLE object.
        /// </summary>
        public bool EndWithEmbeddedOLE(Range range)
        {
            string text = range.Text;
            text = text.Trim(new char[] { '\r', '\n', '\v', ' ' });

            Range dupRange = range.Duplicate;
            if (text.EndsWith("\u0001"))
            {
                var crList = WordManager.ConvertCharacters(dupRange.Characters);
                int idxLastInlineShape = range.Text.LastIndexOf("\u0001");
                if (idxLastInlineShape != -1 && idxLastInlineShape < crList.Count)
                {
                    Range crCurr = crList[idxLastInlineShape];
                    if (IsEmbeddedOLE(crCurr))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Each U+0001 whose character is an embedded OLE object becomes replacement, and a U+0001
        /// belonging to another kind of shape stays in place. Example: "x", U+0001, "y" with an OLE
        /// object and replacement "[obj]" gives "x[obj]y".
        /// </summary>
        public string ReplaceWithEmbeddedOLE(Range range, string replacement)
        {
            string replacedString = range.Text;
            Range dupRange = range.Duplicate;
            var crList = WordManager.ConvertCharacters(dupRange.Characters);
            replacedString = Regex.Replace(replacedString, "\u0001", d =>
            {
                Range crCurr = crList[d.Index];
                if (IsEmbeddedOLE(crCurr))
                {
                    return replacement;
                }
                else
                {
                    return d.Value;
                }

            }, RegexOptions.Multiline);
            return replacedString;
        }

        /// <summary>
        /// Walks the inline shapes and stops at the first OLE object. A range with no inline shapes
        /// returns false.
        /// </summary>
        public bool ContainEmbeddedOLE(Range range)
        {
            bool containEmbeddedObject = false;
            InlineShapes listInlineShape = range.InlineShapes;
            foreach (InlineShape shp in listInlineShape)
            {
                if (shp.Type == WdInlineShapeType.wdInlineShapeEmbeddedOLEObject)
                {
                    containEmbeddedObject = true;
                    break;
                }
            }

            return containEmbeddedObject;
        }

        /// <summary>
        /// Trims standard whitespace, then line breaks, spaces and U+0001, from both ends of the
        /// range text. A null range gives an empty string.
        /// </summary>
        public string TrimBlanksAndEmbeddedOLE(Range range)
        {
            string text = string.Empty;

            if (range != null)
            {
                text = range.Text;
                if (!string.IsNullOrEmpty(text))
                {
                    text = text.Trim();
                    text = text.Trim(new char[] { '\r', '\n', '\v', ' ', '\u0001' });
                }

                Match matchSentenceContent = null;
                int idxStart = 0;
                int idxEnd = 0;
                try
                {
                    // Group 3 is the lazy core between the leading and trailing runs of '/',
                    // whitespace and escaped-break alternatives, and idxStart and idxEnd are its
                    // inclusive bounds. For "/ab/" they are 1 and 2. If the pattern throws
                    // ArgumentException, both bounds stay 0.
                    var regex = new Regex("^(/|(\\\\r\\\\n|\\\\r|\\\\n)|\\\\v|\\s)*(.*?)(/|(\\\\r\\\\n|\\\\r|\\\\n)|\\\\v|\\s)*$", RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline);
                    matchSentenceContent = regex.Match(text);
                    if (matchSentenceContent.Success)
                    {
                        idxStart = matchSentenceContent.Groups[3].Index;
                        idxEnd = idxStart + matchSentenceContent.Groups[3].Length - 1;
                    }
                }
                catch (System.ArgumentException)
                {
                }

                Range dupRange = range.Duplicate;
                if (text.StartsWith("\u0001") || text.EndsWith("\u0001"))
                {
                    var crList = WordManager.ConvertCharacters(dupRange.Characters);
                    text = Regex.Replace(text, @"/|(\\r\\n)|\\r|\\n", d =>
                    {
                        LogHelper.TestMsg(string.Format("【{0}】：{1} - {2}", d.Value, d.Index, d.Length));
                        Range crCurr = crList[d.Index];
                        if (this.IsEmbeddedOLE(crCurr))
                        {
                            //判断/路径 /取得需要替换的范围 忽略范围外的/和图片 把范围内的/保留
                            //判断图片、只保留范围内的
                            if (d.Index >= idxStart && d.Index <= idxEnd)
                            {
                                return d.Value;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else
                        {
                            //判断换行
                            if (d.Value == "\\r\\n" ||
                                d.Value == "\\r" ||
                                d.Value == "\\n")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return d.Value;
                            }
                        }

                    }, RegexOptions.CultureInvariant | RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline);
                }
            }
            // This final trim removes only line breaks and spaces, because U+0001 was already cut
            // from the ends.
            return text.Trim(new char[] { '\r', '\n', '\v', ' ' });
        }

        /// <summary>
        /// trimmedText gets the one-argument result. The raw text, read before trimming, and the
        /// trimmed text go to WordManager.GetTrimmedRange, whose range is returned.
        /// </summary>
        public Range TrimBlanksAndEmbeddedOLE(Range range, out string trimmedText)
        {
            //去除空格和回车，左右两边的/忽略
            string orignalText = range.Text;
            trimmedText = TrimBlanksAndEmbeddedOLE(range);
            return WordManager.GetTrimmedRange(range, orignalText, trimmedText);
        }

    }
}
