using System;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Framework.Log;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 插件文档：one open Office document as the add-in sees it, with its config, its components and
    /// whether it is being translated.
    /// </summary>
    public abstract class AddinDocument<T>
    {
        private readonly AddinComponentAdapter<T> components = new AddinComponentAdapter<T>();

        /// <summary>Office 文档</summary>
        public T Doc { get; private set; }

        /// <summary>文档配置</summary>
        public DocumentConfigBase DocConfig { get; private set; }

        /// <summary>正在翻译</summary>
        public bool IsTranslating { get; set; }

        public IntPtr DocHandle
        {
            get { return GetDocHandle(Doc); }
        }

        public event KeyEventHandler OnKeyDownEvent;
        public event MouseEventHandler OnMouseActivity;

        public abstract ISentenceController SentenceController { get; }
        public abstract ISideBarComponent SideBarComponent { get; }
        public abstract bool IsEditingMode { get; }

        protected abstract DocumentConfigBase ReadOptionFromDoc(T doc);
        protected abstract void StartInitialize();
        protected abstract IntPtr GetDocHandle(T doc);

        /// <summary>Writes the document config into the document (the Word document does).</summary>
        protected virtual void WriteOptionToDoc(T doc)
        {
        }

        protected virtual void InitComponents(AddinComponentAdapter<T> components)
        {
        }

        /// <summary>
        /// 初始化文档：keeps the document, reads its config and sets up its components.
        /// </summary>
        public void InitDocument(T doc)
        {
            Doc = doc;
            DocConfig = ReadOptionFromDoc(doc);
            InitComponents(components);
            components.InitState(this);
        }

        /// <summary>
        /// 开始翻译：runs the document's start-up; false when it failed.
        /// </summary>
        public bool Load()
        {
            try
            {
                StartInitialize();
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("AddinDocument Load", ex);
                return false;
            }
        }

        /// <summary>结束翻译：keeps the document's config and its components' state.</summary>
        public void UnLoad()
        {
            SaveConfig();
        }

        /// <summary>保存配置到文档</summary>
        public void SaveConfig()
        {
            WriteOptionToDoc(Doc);
            components.SaveState(this);
        }

        /// <summary>刷新组件状态</summary>
        public void CheckState()
        {
            components.CheckState(this);
        }
    }
}
