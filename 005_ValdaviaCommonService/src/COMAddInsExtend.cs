/*
 * Extension methods on the Office COMAddIns collection that find loaded add-ins whose Object
 * implements IAddinInterface. The list form walks the whole collection and the named form looks up
 * one entry through Item. The two generic forms narrow either result to a requested subtype and
 * return default(T) when nothing fits. Failures are logged as warnings and become empty or null
 * results instead of exceptions.
 */
using System;
using System.Collections.Generic;
using Valdavia.Common.Data;
using System.Linq;
using Microsoft.Office.Core;
using Valdavia.Framework.Log;
using Valdavia.Framework;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 自定义Addin接口的拓展
    /// </summary>
    public static class COMAddInsExtend
    {
        #region 拓展COMAddIns类的方法

        /// <summary>
        /// 获取所有Addin接口的对象
        /// </summary>
        /// <param name="COMAddIns"></param>
        /// <returns>返回IAddinInterface接口的集合</returns>
        public static List<IAddinInterface> GetAddinInterfaces(this COMAddIns COMAddIns)
        {
            // Created before the try so the catch can return whatever was gathered before an
            // enumeration error.
            List<IAddinInterface> list = new List<IAddinInterface>();
            try
            {
                foreach (COMAddIn item in COMAddIns)
                {
                    // Add-ins whose Object is null or of another type are skipped.
                    if (item.Object is IAddinInterface)
                    {
                        list.Add(item.Object as IAddinInterface);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogHelper.WarningLog("GetAddinInterfaces 获取所有Addin接口 出错", ex);
                return list;
            }
        }

        /// <summary>
        /// 通过名称获取Addin接口的对象
        /// </summary>
        /// <param name="COMAddIns"></param>
        /// <returns>返回IAddinInterface接口</returns>
        public static IAddinInterface GetAddinInterface(this COMAddIns COMAddIns, string name)
        {
            object obj = name;
            try
            {
                // Item takes its key by ref as object, which is why name is copied into obj; any
                // exception from the lookup is logged and becomes null.
                COMAddIn item = COMAddIns.Item(ref obj);
                ITermInterface ti = item.Object as ITermInterface;
                // An add-in whose Object does not implement IAddinInterface also yields null.
                return item.Object as IAddinInterface;
            }
            catch (Exception ex)
            {
                LogHelper.WarningLog("GetAddinInterface根据名字获取 Addin接口 出错", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取拓展指定名称指定类型的接口
        /// </summary>
        /// <param name="COMAddIns"></param>
        /// <param name="name"></param>
        /// <returns>返回已指定类型的对象</returns>
        public static T GetAddinInterface<T>(this COMAddIns COMAddIns, string name) where T : IAddinInterface
        {
            IAddinInterface IAddinInterface = GetAddinInterface(COMAddIns, name);
            // default(T) is returned both when the lookup gave null and when the Object found is
            // not a T.
            if (IAddinInterface != null && IAddinInterface is T)
            {
                return (T)IAddinInterface;
            }
            return default(T);
        }

        /// <summary>
        /// 获取拓展指定类型的接口
        /// </summary>
        /// <param name="COMAddIns"></param>
        /// <returns>返回已指定类型的对象</returns>
        public static T GetAddinInterface<T>(this COMAddIns COMAddIns) where T : IAddinInterface
        {
            List<IAddinInterface> list = GetAddinInterfaces(COMAddIns);

            // Takes the first match in collection order, so when several add-ins are of type T
            // only the first is ever returned.
            IAddinInterface result = list.FirstOrDefault(r => r is T);
            if (result != null)
            {
                return (T)result;
            }
            return default(T);
        }
        #endregion
    }
}
