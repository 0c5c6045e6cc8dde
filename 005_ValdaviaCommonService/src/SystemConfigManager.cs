using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Valdavia.Common.Data;
using Valdavia.Framework.Log;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 系统配置：SysConfig.ini in the work folder. Each section of SystemConfigData marked
    /// [LoadConfig] is the ini section of its name, each of its properties a key; saving writes the
    /// sections and keys marked [SaveConfig].
    /// </summary>
    public class SystemConfigManager
    {
        private static readonly SystemConfigManager instance = new SystemConfigManager();

        public static SystemConfigManager Instance
        {
            get { return instance; }
        }

        private SystemConfigManager()
        {
            try
            {
                SystemConfig = Load(FileName);
            }
            catch (Exception ex)
            {
                InitError = true;
                LogHelper.ErrorLog("SysConfig.ini 加载失败", ex);
            }
        }

        private static string FileName
        {
            get { return ConfigEnvironment.WorkPath + "SysConfig.ini"; }
        }

        /// <summary>配置加载失败</summary>
        public bool InitError { get; private set; }

        public SystemConfigData SystemConfig { get; private set; }

        private static SystemConfigData Load(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("SysConfig.ini", fileName);
            IniFile ini = new IniFile(fileName);
            SystemConfigData data = new SystemConfigData();
            foreach (PropertyInfo section in typeof(SystemConfigData).GetProperties())
            {
                if (!section.IsDefined(typeof(SystemConfigData.LoadConfigAttribute), true)) continue;
                object target = section.GetValue(data, null);
                foreach (PropertyInfo key in section.PropertyType.GetProperties())
                {
                    if (key.GetSetMethod() == null) continue;
                    string value = ini.IniReadValue(section.Name, key.Name);
                    if (value.Length == 0) continue;
                    key.SetValue(target, TypeDescriptor.GetConverter(key.PropertyType).ConvertFromInvariantString(value), null);
                }
            }
            return data;
        }

        /// <summary>
        /// 保存：writes the config's [SaveConfig] sections and keys to SysConfig.ini and makes it the
        /// current one.
        /// </summary>
        public void SaveConfig(SystemConfigData config)
        {
            IniFile ini = new IniFile(FileName);
            foreach (PropertyInfo section in typeof(SystemConfigData).GetProperties())
            {
                if (!section.IsDefined(typeof(SystemConfigData.SaveConfigAttribute), true)) continue;
                object source = section.GetValue(config, null);
                foreach (PropertyInfo key in section.PropertyType.GetProperties())
                {
                    if (!key.IsDefined(typeof(SystemConfigData.SaveConfigAttribute), true)) continue;
                    object value = key.GetValue(source, null);
                    ini.IniWriteValue(section.Name, key.Name, TypeDescriptor.GetConverter(key.PropertyType).ConvertToInvariantString(value) ?? "");
                }
            }
            SystemConfig = config;
            InitError = false;
        }

        /// <summary>A deep copy of the current config, to edit before saving.</summary>
        public SystemConfigData GetCloneSystemConfig()
        {
            return SystemConfig.Clone();
        }

        /// <summary>语言名称：the language's name for its id, as LanguageTypeTurner holds it.</summary>
        public string GetLanTextFromID(int lanID)
        {
            LanguageTypeTurner.InitLanguageTypeList();
            return LanguageTypeTurner.GetLangName(lanID);
        }
    }
}
