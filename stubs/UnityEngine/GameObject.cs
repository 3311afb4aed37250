// Stand-in for the Unity engine's GameObject: only the members the project calls. The objects made
// since the host's last NewScene() are the loaded scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        internal static List<GameObject> g_Loaded = new List<GameObject>();
        internal List<Component> g_Components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public int layer = 0;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            g_Loaded.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        // Host side: starts a fresh scene; the objects made before it are no longer found.
        public static void NewScene()
        {
            g_Loaded.Clear();
        }
        // The first active loaded object with that tag.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return g_Loaded.Find(Obj => Obj.activeSelf && Obj.tag == tag);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T Comp = new T();
            Comp.gameObject = this;
            g_Components.Add(Comp);
            return Comp;
        }
        public T GetComponent<T>() where T : Component
        {
            return g_Components.OfType<T>().FirstOrDefault();
        }
    }
}
