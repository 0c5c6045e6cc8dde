/*
 * Holds a flag for whether the cursor is in a bookmark, shared through one lazily created instance
 * so all callers read and write the same value.
 */
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Data
{
    public class CursorInfo
    {
        private static CursorInfo _instance;
        private bool _isInBookmark;

        public static CursorInfo Instance
        {
            get
            {
                // The shared instance is created on first access, and later reads return that same
                // object.
                if (_instance == null)
                {
                    _instance = new CursorInfo();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Because this is public, new CursorInfo() gives a separate object whose flag is not
        /// shared with Instance.
        /// </summary>
        public CursorInfo()
        {

        }

        public bool IsInBookmark
        {
            get
            {
                return _isInBookmark;
            }
            set
            {
                _isInBookmark = value;
            }
        }

        static CursorInfo()
        {

        }
    }
}
