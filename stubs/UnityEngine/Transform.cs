// Stand-in for the Unity engine's Transform: only the members the project calls. World position and
// rotation are worked out through the parents; localScale is held but not carried into children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> g_Children = new List<Transform>();
        private Transform g_Parent = null;
        private Quaternion g_LocalRotation = new Quaternion(0, 0, 0, 1);

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Keeps the world place, as the engine does.
        public Transform parent
        {
            get { return g_Parent; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                if (g_Parent != null) g_Parent.g_Children.Remove(this);
                g_Parent = value;
                if (g_Parent != null) g_Parent.g_Children.Add(this);
                position = pos;
                rotation = rot;
            }
        }
        // Set rotations are normalized; an all-zero one becomes the identity.
        public Quaternion localRotation
        {
            get { return g_LocalRotation; }
            set { g_LocalRotation = Quaternion.Normalized(value); }
        }
        public Vector3 position
        {
            get { return g_Parent == null ? localPosition : g_Parent.position + g_Parent.rotation * localPosition; }
            set { localPosition = g_Parent == null ? value : Quaternion.Inverse(g_Parent.rotation) * (value - g_Parent.position); }
        }
        public Quaternion rotation
        {
            get { return g_Parent == null ? g_LocalRotation : g_Parent.rotation * g_LocalRotation; }
            set { localRotation = g_Parent == null ? value : Quaternion.Inverse(g_Parent.rotation) * Quaternion.Normalized(value); }
        }
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }
        public Vector3 right
        {
            get { return rotation * new Vector3(1, 0, 0); }
        }

        // A direct child by name.
        public Transform FindChild(string name)
        {
            return g_Children.Find(Child => Child.gameObject.name == name);
        }
    }
}
