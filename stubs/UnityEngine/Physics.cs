// Stand-in for Unity's physics and camera (UnityEngine): not Unity's code. A Collider is a box of a
// given size around its object, a trigger or not. After each frame, two active colliders that begin
// to overlap send OnTriggerEnter, when either is a trigger, else OnCollisionEnter, to the behaviours
// on both objects. A camera sees along its forward axis, 100 screen pixels to a unit, centred on a
// 1280 x 720 screen.
namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
        }

        // The distance along the ray to the box, or null when the ray misses it.
        internal float? Distance(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] centre = { transform.position.x, transform.position.y, transform.position.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-6f)
                {
                    if (Math.Abs(origin[i] - centre[i]) > half[i])
                    {
                        return null;
                    }
                    continue;
                }
                float a = (centre[i] - half[i] - origin[i]) / direction[i], b = (centre[i] + half[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : null;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Active() => Engine.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();

        // The nearest active collider on the ray.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { collider = Active().Select(c => (c, distance: c.Distance(ray))).Where(h => h.distance != null).OrderBy(h => h.distance).FirstOrDefault().c };
            return hit.collider != null;
        }

        internal static void Step()
        {
            var colliders = Active();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            var begun = now.Where(pair => !touching.Contains(pair)).ToList();
            touching = now;
            foreach (var (a, b) in begun)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Tell(a, "OnTriggerEnter", b);
                    Tell(b, "OnTriggerEnter", a);
                }
                else
                {
                    Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
        }

        static void Tell(Collider to, string message, object about)
        {
            foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(behaviour, message, about);
            }
        }
    }

    public class Camera : Behaviour
    {
        // The active camera tagged MainCamera.
        public static Camera main => Engine.Objects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        Vector3 right => transform.rotation * new Vector3(1, 0, 0);

        Vector3 up => transform.rotation * new Vector3(0, 1, 0);

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = transform.position + right * ((position.x - 640) / 100) + up * ((position.y - 360) / 100), direction = transform.forward };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Vector3.Dot(d, right) * 100 + 640, Vector3.Dot(d, up) * 100 + 360, Vector3.Dot(d, transform.forward));
        }
    }
}
