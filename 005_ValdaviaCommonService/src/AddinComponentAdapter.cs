using System.Collections.Generic;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 组件适配器：the components (ribbon, task pane, ...) that follow one document's state.
    /// </summary>
    public class AddinComponentAdapter<T>
    {
        /// <summary>
        /// Components are called in the order they were added.
        /// </summary>
        private readonly List<IAddinComponent<T>> components = new List<IAddinComponent<T>>();

        public void AddComponent(IAddinComponent<T> component)
        {
            // Null and duplicate components are ignored, so each one is called once per state
            // change.
            if (component != null && !components.Contains(component)) components.Add(component);
        }

        public void CheckState(AddinDocument<T> doc)
        {
            // An exception from one component stops the calls to the ones after it.
            components.ForEach(c => c.CheckState(doc));
        }

        public void InitState(AddinDocument<T> doc)
        {
            components.ForEach(c => c.InitState(doc));
        }

        public void SaveState(AddinDocument<T> doc)
        {
            components.ForEach(c => c.SaveState(doc));
        }
    }
}
