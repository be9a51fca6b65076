// Stand-in for the game engine (not the engine itself): objects, components and their lifetime.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>A destroyed or missing object reads as false.</summary>
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>
        /// With t = 0 the object is destroyed at once and reads false immediately, unlike Unity,
        /// which destroys it after the current update loop.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0f) => EngineHost.Destroy(obj, t);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is always active, unlike Unity, where a clone of an inactive object is
            // inactive too.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
                if (component is not Transform)
                    copy.Add(component.CopyFor(copy));
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awoken, started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            copy.Copied();
            return copy;
        }

        /// <summary>Lets a copied component stop sharing its original's mutable state.</summary>
        internal virtual void Copied() { }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// Always world right whatever the rotation, unlike Unity, which turns it with the
        /// transform's rotation.
        /// </summary>
        public Vector3 right => Vector3.right;

        public void Translate(Vector3 translation) => position += translation;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>A disabled behaviour gets no updates; its invokes and coroutines go on.</summary>
        public bool enabled { get; set; } = true;

        public void Invoke(string methodName, float time) =>
            EngineHost.After(this, time, () => EngineHost.Call(this, methodName));

        public void StartCoroutine(IEnumerator routine) => EngineHost.Step(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
