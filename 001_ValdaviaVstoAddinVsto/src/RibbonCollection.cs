using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Service;
using Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 功能区项集合
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class RibbonCollection<T> where T : IRibbonItem, new()
    {
        /// <summary>
        /// 使整个功能区失效以刷新
        /// </summary>
        public abstract void Invalidate();

        /// <summary>
        /// 使指定按钮失效以刷新
        /// </summary>
        /// <param name="ControlID"></param>
        public abstract void InvalidateControl(string ControlID);

        /// <summary>
        /// 字典，单例字典分组
        /// </summary>
        private Dictionary<string, T> RibbonDict = new Dictionary<string, T>();

        /// <summary>
        /// 添加一个字典，单例字典分组
        /// </summary>
        /// <param name="id"></param>
        /// <param name="item"></param>
        public void AddIRibbonItem(string id, T item)
        {
            // The indexer assignment replaces any item already stored under the same id instead of
            // throwing.
            RibbonDict[id] = item;
        }

        /// <summary>
        /// 包含id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainsId(string id)
        {
            return RibbonDict.ContainsKey(id);
        }

        /// <summary>
        /// 得到字典里的项，不存在时返回新项
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T GetRibbonItem(string id)
        {
            if (RibbonDict.ContainsKey(id))
                return RibbonDict[id];
            // An unknown id returns a new item that is not stored, so each miss gives a separate
            // instance. For value types the default is returned; for reference types the default
            // is null, so new T() is used.
            return default(T) != null ? default(T) : new T();
        }

        /// <summary>
        /// 索引器，单例字典分组
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T this[string id]
        {
            get { return GetRibbonItem(id); }
        }

        /// <summary>
        /// 将字典里的项作为list输出
        /// </summary>
        public IList<T> Ribbons
        {
            // Returns a fresh copy; changing the list does not affect the stored items.
            get
            {
                List<T> rs = new List<T>();
                rs.AddRange(RibbonDict.Values);
                return rs;
            }
        }

        /// <summary>
        /// 按钮UI
        /// </summary>
        public object RibbonUI { get; set; }
    }
}
