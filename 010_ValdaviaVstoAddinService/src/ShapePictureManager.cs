using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// 图片：answers whether a range is, starts with, ends with or holds an inline picture (an inline
    /// shape of picture type, which stands in the text as '\u0001').
    /// </summary>
    public class ShapePictureManager
    {
        public bool IsPicture(Range range)
        {
            // Only a range with exactly one inline shape can count, so two pictures give false.
            // InlineShapes is indexed from 1.
            if (range.InlineShapes != null && range.InlineShapes.Count == 1)
            {
                return range.InlineShapes[1].Type == WdInlineShapeType.wdInlineShapePicture;
            }
            return false;
        }

        public bool StartWithPicture(Range range)
        {
            string text = range.Text ?? string.Empty;
            var crList = WordManager.ConvertCharacters(range.Duplicate.Characters);
            int idx = text.Length - text.TrimStart(new char[] { '\r', '\n', '\v', ' ' }).Length;
            // The character range at that index must itself be the picture.
            return idx < text.Length && text[idx] == '\u0001' && idx < crList.Count && IsPicture(crList[idx]);
        }

        public bool EndWithPicture(Range range)
        {
            string text = range.Text ?? string.Empty;
            var crList = WordManager.ConvertCharacters(range.Duplicate.Characters);
            // This is -1 when the text is empty or holds only those characters.
            int idx = text.TrimEnd(new char[] { '\r', '\n', '\v', ' ' }).Length - 1;
            return idx != -1 && text[idx] == '\u0001' && idx < crList.Count && IsPicture(crList[idx]);
        }

        public bool ContainPicture(Range range)
        {
            foreach (InlineShape shp in range.InlineShapes)
            {
                if (shp.Type == WdInlineShapeType.wdInlineShapePicture)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
