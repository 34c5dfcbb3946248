// Stand-in for the Unity engine (UnityEngine): game objects, components, behaviours and their
// coroutines, transforms and the small value types that the game's scripts use. Not Unity's code:
// only the members that src/ and example/ call, run by Engine, the host loop in Engine.cs.
using System.Collections;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // A scene builds its objects with a parent, or as roots of the scene being built.
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (parent == null)
            {
                Engine.roots.Add(this);
            }
            else
            {
                transform.parent = parent.transform;
                parent.transform.children.Add(transform);
            }
        }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unlike Unity, turning an object off here sends no OnDisable; it only drops its
        /// behaviours' coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && Engine.ready)
            {
                Engine.Wake(this);
            }
            if (was && !activeInHierarchy)
            {
                // A coroutine no longer resumes once its object is inactive.
                foreach (var behaviour in Engine.Tree(this).SelectMany(g => g.components.OfType<MonoBehaviour>()))
                {
                    behaviour.routines.Clear();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>
        /// An undefined tag gives null in this stub, where Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Objects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string name => gameObject.name;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(float x, float y, float z)
        {
            Vector3 angles = rotation.eulerAngles + new Vector3(x, y, z);
            rotation.eulerAngles = new Vector3(angles.x % 360, angles.y % 360, angles.z % 360);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends neither OnEnable nor OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine) => Run(new Routine { body = routine });

        public void StartCoroutine(string methodName) => Run(new Routine { body = (IEnumerator)Engine.Send(this, methodName), name = methodName });

        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);

        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

        public static void print(object message) => Console.WriteLine(message);

        // A coroutine runs to its first yield at once.
        void Run(Routine routine)
        {
            // On an inactive object the coroutine still runs to its first yield and is then
            // dropped, whereas Unity refuses to start it.
            if (routine.Step() && gameObject.activeInHierarchy)
            {
                routines.Add(routine);
            }
        }

        internal void Resume()
        {
            foreach (var routine in routines.ToList())
            {
                if (routine.due && !routine.Step())
                {
                    routines.Remove(routine);
                }
            }
        }
    }

    // A running coroutine: yield null waits one frame, WaitForSeconds waits scaled time.
    class Routine
    {
        public IEnumerator body;
        public string name;
        int frame;
        double time;

        public bool due => Engine.frame > frame && Engine.time >= time - 1e-6;

        public bool Step()
        {
            if (!body.MoveNext())
            {
                return false;
            }
            frame = Engine.frame;
            time = Engine.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspector : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public override string ToString() => $"({x:0.#}, {y:0.#}, {z:0.#})";
    }

    // A rotation, kept as Euler angles in degrees and applied as Unity does: about z, then x, then y.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double rz = q.eulerAngles.z * Math.PI / 180, rx = q.eulerAngles.x * Math.PI / 180, ry = q.eulerAngles.y * Math.PI / 180;
            double x = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y = v.x * Math.Sin(rz) + v.y * Math.Cos(rz), z = v.z;
            (y, z) = (y * Math.Cos(rx) - z * Math.Sin(rx), y * Math.Sin(rx) + z * Math.Cos(rx));
            (x, z) = (x * Math.Cos(ry) + z * Math.Sin(ry), z * Math.Cos(ry) - x * Math.Sin(ry));
            return new Vector3((float)x, (float)y, (float)z);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }
}
