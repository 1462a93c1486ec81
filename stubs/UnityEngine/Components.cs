// Stand-in for the Unity engine (UnityEngine): the components the scripts use. Transform (nothing
// rotates), Animation (the clip last played), AudioSource (logs its sound), a box Collider and a
// CharacterController on the ground plane y = 0, Renderer and Material.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Only the parents' positions are added; unlike Unity, neither their rotation nor
            // localScale affects the world position.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        // The world position stays, as in Unity.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            Detach();
            Adopt(p);
            position = world;
        }

        internal void Adopt(Transform p)
        {
            parentTransform = p;
            if (p is null) Host.roots.Add(gameObject);
            else p.children.Add(this);
        }

        internal void Detach()
        {
            if (parentTransform is null) Host.roots.Remove(gameObject);
            else parentTransform.children.Remove(this);
        }

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Returns the direction unchanged, where Unity rotates it by the transform's rotation.
        /// </summary>
        public Vector3 TransformDirection(Vector3 direction) { return direction; }

        internal override Component Copy()
        {
            var t = (Transform)base.Copy();
            t.children = new List<Transform>();
            t.parentTransform = null;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Animation : Behaviour
    {
        internal string clip;
        public void Play(string animation) { clip = animation; }
        /// <summary>
        /// True for the last clip passed to Play, with no end; in Unity, IsPlaying becomes false
        /// once a clip that plays only once has finished.
        /// </summary>
        public bool IsPlaying(string animation) { return clip == animation; }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { Debug.Log("(sound) " + name); }
    }

    public class ParticleSystem : Component
    {
        // Nothing is drawn, so there is nothing to stop.
        public void Stop() { }
    }

    public class Material
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 v) ? v : default(Vector4); }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
    }

    // A box of the given size, centred on its object.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position, s = (size + other.size) * 0.5f;
            return Mathf.Abs(d.x) < s.x && Mathf.Abs(d.y) < s.y && Mathf.Abs(d.z) < s.z;
        }
    }

    public class CharacterController : Collider
    {
        internal HashSet<Collider> touching = new HashSet<Collider>();
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }

        internal override Component Copy()
        {
            var c = (CharacterController)base.Copy();
            c.touching = new HashSet<Collider>();
            return c;
        }
    }
}
