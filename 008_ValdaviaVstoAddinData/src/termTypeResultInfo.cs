/*
 * Carries the outcome of term recognition: a success flag and a list of rows, each an untyped
 * object list, for terms that could not be recognized.
 */
using System.Collections.Generic;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 术语识别后返回类型的实体
    /// </summary>
    public class termTypeResultInfo
    {
        private bool _result;
        /// <summary>
        /// 返回结果
        /// 识别失败时，result 为flase,且library为空
        /// </summary>
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Starts null, and nothing here creates the list.
        /// </summary>
        private List<List<object>> _library;
        /// <summary>
        /// 不能识别的术语列表
        /// </summary>
        public List<List<object>> Library
        {
            get { return _library; }
            set { _library = value; }
        }
    }
}
