// Stand-in for the Unity engine's Component and the plain components the project uses: only the
// members it calls. Nothing is drawn: renderers, materials, cameras and animators hold their values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
        // This object's and every descendant's, depth first.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> Found = gameObject.g_Components.OfType<T>().ToList();
            foreach (Transform Child in transform.g_Children) Found.AddRange(Child.GetComponentsInChildren<T>());
            return Found.ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = null;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Material
    {
        private Dictionary<string, Color> g_Colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value)
        {
            g_Colors[name] = value;
        }
        public Color GetColor(string name)
        {
            Color Col;
            g_Colors.TryGetValue(name, out Col);
            return Col;
        }
    }

    public class Animator : Component
    {
        public float speed = 1f;
    }
}
