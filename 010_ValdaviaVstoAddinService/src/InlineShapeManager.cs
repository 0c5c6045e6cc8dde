/*
 * Answers whether a Word range is, starts with, ends with or contains an inline picture or
 * embedded OLE object by asking a ShapePictureManager and a ShapeEmbeddedOLEManager and OR-ing
 * their answers. It also strips such objects, blanks and line breaks from the ends of a range's
 * text. Shape checks on single characters take a regex hit's index in Range.Text and look up the
 * same position in the list from WordManager.ConvertCharacters, so every such lookup relies on the
 * text and that list lining up one to one. The Range-returning methods hand the trimmed text to
 * WordManager or to a Word find to get the narrowed range.
 */
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Service
{
    public class InlineShapeManager
    {
        private ShapePictureManager shPicture = new ShapePictureManager();
        private ShapeEmbeddedOLEManager shEmbOLE = new ShapeEmbeddedOLEManager();

        /// <summary>
        /// Created on the first read of Instance and then reused, so every caller that goes through
        /// Instance shares the same two helper managers.
        /// </summary>
        private static InlineShapeManager _instance;
        public static InlineShapeManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InlineShapeManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Both checks always run because their results are stored before the OR. The embedded-OLE
        /// side is true only when the range holds exactly one inline shape, so this suits
        /// single-character ranges.
        /// </summary>
        public bool IsInlineShape(Range range)
        {
            bool isPicture = false;
            bool isEmbOLE = false;
            isPicture = this.shPicture.IsPicture(range);
            isEmbOLE = this.shEmbOLE.IsEmbeddedOLE(range);
            return isPicture || isEmbOLE;
        }

        public bool StartWithInlineShape(Range range)
        {
            bool startWithPicture = false;
            bool startWithEmbOLE = false;
            startWithPicture = this.shPicture.StartWithPicture(range);
            startWithEmbOLE = this.shEmbOLE.StartWithEmbeddedOLE(range);
            return startWithPicture || startWithEmbOLE;
        }

        public bool EndWithInlineShape(Range range)
        {
            bool endWithPicture = false;
            bool endWithEmbOLE = false;
            endWithPicture = this.shPicture.EndWithPicture(range);
            endWithEmbOLE = this.shEmbOLE.EndWithEmbeddedOLE(range);
            return endWithPicture || endWithEmbOLE;
        }

        public bool ContainInlineShape(Range range)
        {
            bool containPicture = false;
            bool containEmbOLE = false;
            containPicture = this.shPicture.ContainPicture(range);
            containEmbOLE = this.shEmbOLE.ContainEmbeddedOLE(range);
            return containPicture || containEmbOLE;
        }

        /// <summary>
        /// Each '/' or U+0001 whose matching character is accepted by IsPicture or IsEmbeddedOLE
        /// becomes replacement, and any other hit is kept. Example: text "a/b" with a picture at
        /// index 1 and replacement "[img]" gives "a[img]b".
        /// </summary>
        public string ReplaceWithInlineShape(Range range, string replacement)
        {
            string replacedString = range.Text;
            Range dupRange = range.Duplicate;
            var crList = WordManager.ConvertCharacters(dupRange.Characters);
            replacedString = Regex.Replace(replacedString, "/|\u0001", d =>
            {
                Range crCurr = crList[d.Index];
                if (this.shPicture.IsPicture(crCurr) || this.shEmbOLE.IsEmbeddedOLE(crCurr))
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
        /// Removes blanks, line breaks and leading or trailing U+0001 from the range text. A '/' is
        /// dropped only when its character is a picture or OLE object lying outside the content
        /// core. A null range gives an empty string.
        /// </summary>
        public string TrimBlanksAndInlineShapes(Range range)
        {
            string text = string.Empty;

            if (range != null)
            {
                text = range.Text;
                int offset = 0;
                if (!string.IsNullOrEmpty(text))
                {
                    string rawText = text;
                    text = text.Trim();
                    text = text.Trim(new char[] { '\r', '\n', '\v', ' ', '\u0001' });
                    // offset counts the characters cut from the front, so an index in the trimmed
                    // text plus offset points back to the same character in the range. Example:
                    // raw " /ab/" trims to "/ab/" with offset 1.
                    offset = rawText.Length - rawText.TrimStart().TrimStart(new char[] { '\r', '\n', '\v', ' ', '\u0001' }).Length;
                }

                Match matchSentenceContent = null;
                int idxStart = 0;
                int idxEnd = 0;
                try
                {
                    //需要排除\r\n后续可能会导致错误的情况，\r\n在Word中有特殊含义
                    var regex = new Regex("^(/|\u0001|(\\\\r\\\\n|\\\\r|\\\\n)|\\\\v|\\s)*(.*?)(/|\u0001|(\\\\r\\\\n|\\\\r|\\\\n)|\\\\v|\\s)*$", RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline);
                    // Group 3 is the lazy core left after the leading and trailing runs of '/',
                    // U+0001, whitespace and the backslash-escaped break alternatives. idxStart
                    // and idxEnd are its inclusive bounds in the trimmed text; for "/ab/" they are
                    // 1 and 2. An empty core makes idxEnd one less than idxStart, so no shape '/'
                    // is kept.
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
                if (text.StartsWith("/") || text.EndsWith("/"))
                {
                    var crList = WordManager.ConvertCharacters(dupRange.Characters);
                    text = Regex.Replace(text, @"/|(\\r\\n)|\\r|\\n", d =>
                    {
                        // Match indexes refer to the trimmed text, hence the offset. Continuing
                        // the example, the '/' at 0 maps to character 1 and the one at 3 maps to
                        // character 4. If both are pictures they lie outside 1..2 and are removed,
                        // giving "ab".
                        Range crCurr = crList[d.Index + offset];
                        if (this.shPicture.IsPicture(crCurr) || this.shEmbOLE.IsEmbeddedOLE(crCurr))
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
            return text.Trim(new char[] { '\r', '\n', '\v', ' ' });
        }

        /// <summary>
        /// trimmedText always receives the one-argument overload's string. The raw text is read
        /// first, and both strings go to WordManager.GetTrimmedRange, whose range is returned.
        /// </summary>
        public Range TrimBlanksAndInlineShapes(Range range,out string trimmedText)
        {
            //去除空格和回车，左右两边的/忽略
            string orignalText = range.Text;
            
            trimmedText = TrimBlanksAndInlineShapes(range);

            return WordManager.GetTrimmedRange(range, orignalText, trimmedText);
        }

        /// <summary>
        /// Only pictures are considered here, not OLE objects. Each picture '/' becomes Word's ^g
        /// find code, so the trimmed text can serve directly as a find pattern.
        /// </summary>
        public Range GetRangeExcludeInlineShapeOnHeadAndTail(Range range) 
        {
            //去除空格和回车，左右两边的/忽略
            string orignalText = range.Text;
            string trimmedText = string.Empty;


            Range dupRange = range.Duplicate;
            if (orignalText.StartsWith("/") || orignalText.EndsWith("/"))
            {
                var crList = WordManager.ConvertCharacters(dupRange.Characters);
                orignalText = Regex.Replace(orignalText, @"/|(\\r\\n)|\\r|\\n", d =>
                {
                    LogHelper.TestMsg(string.Format("【{0}】：{1} - {2}", d.Value, d.Index,  d.Length));
                    // No offset is needed because the text is still untrimmed, so match indexes
                    // equal character positions in the range.
                    Range crCurr = crList[d.Index];
                    if (this.shPicture.IsPicture(crCurr))
                    {

                        return "^g";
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


            Match matchSentenceContent = null;
            try
            {
                // 去除头尾的回车，表格符号，空格, 还有路径
                //需要排除\r\n后续可能会导致错误的情况，\r\n在Word中有特殊含义
                var regex = new Regex("^(\\^g|\u0001|(\\\\r\\\\n|\\\\r|\\\\n)|\\\\v|\\s)*(.*?)(\\^g|\u0001|(\\\\r\\\\n|\\\\r|\\\\n)|\\\\v|\\s)*$", RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline);
                matchSentenceContent = regex.Match(orignalText);
                if (matchSentenceContent.Success)
                {
                    // Group 3 is the text between the leading and trailing runs of ^g, U+0001,
                    // whitespace and escaped breaks, and any U+0001 left inside is turned into ^g.
                    // Example: "^gab^g" gives "ab".
                    trimmedText = matchSentenceContent.Groups[3].Value;

                    // 对\u0001做解析处理
                    if(trimmedText.Contains("\u0001"))
                    {
                        trimmedText = trimmedText.Replace("\u0001", "^g");
                    }
                }
            }
            catch (System.ArgumentException)
            {
            }

            // rangeExinline is the same object as range, not a copy, so whatever the find does to
            // range also shows in the returned value.
            Range rangeExinline = range;
            object findWrap = WdFindWrap.wdFindStop;
            object replaceLoop = true;

            string findText = trimmedText;
            // Word's Find text accepts at most 255 characters, so longer text is cut and only its
            // first 255 characters are searched for.
            if (!string.IsNullOrEmpty(findText) && (findText.Length > 255))
            {
                findText = findText.Substring(0, 255);
            }
            bool b = WordManager.ExecuteFind(range.Find, findText, findWrap, replaceLoop);
            if(b)
            {
                rangeExinline.SetRange(range.Start, range.End);
            }
            return rangeExinline;
        }
    }
}
