// Stand-in for the game engine (not the engine itself): scene objects, lookups and messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeInHierarchy { get; private set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeInHierarchy = value;

        /// <summary>Host side: builds the scene. The component wakes at the next frame.</summary>
        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            EngineHost.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        /// <summary>Host side: delivers a contact or a clip event to each component that has the method.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!this || !activeInHierarchy) return;
            foreach (Component component in components.ToArray())
                if (component) EngineHost.Call(component, methodName, value);
        }

        public static GameObject Find(string name) => EngineHost.objects.Find(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineHost.objects.Find(o => o.activeInHierarchy && o.tag == tag);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }
}
