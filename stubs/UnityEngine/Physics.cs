// Stand-in for UnityEngine's physics types: colliders, bodies and callbacks hold state; no simulation runs (Host delivers the callbacks), written for this project.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
        public PhysicMaterial material { get; set; }
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; public Vector3 center { get; set; } }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; }
    public class MeshCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Collider2D : Behaviour { public bool isTrigger { get; set; } }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public bool freezeRotation { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float maxAngularVelocity { get; set; } = 7;
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 f, ForceMode m = ForceMode.Force) => velocity += m == ForceMode.Impulse || m == ForceMode.VelocityChange ? f / (m == ForceMode.Impulse ? mass : 1) : f * Time.fixedDeltaTime / mass;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        /// <summary>
        /// The force mode is ignored, so every mode is scaled as a Force over one fixed step;
        /// AddRelativeTorque inherits this.
        /// </summary>
        public void AddTorque(Vector3 t, ForceMode m = ForceMode.Force) => angularVelocity += t * Time.fixedDeltaTime / mass;
        public void AddRelativeTorque(Vector3 t, ForceMode m = ForceMode.Force) => AddTorque(rotation * t, m);
        public void AddRelativeForce(Vector3 f, ForceMode m = ForceMode.Force) => AddForce(rotation * f, m);
        public void MovePosition(Vector3 p) => position = p;
        public void MoveRotation(Quaternion q) => rotation = q;
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
    }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public float gravityScale { get; set; } = 1;
        /// <summary>
        /// Mode and mass are ignored and the force goes straight onto velocity, unlike Unity, where
        /// it is divided by mass.
        /// </summary>
        public void AddForce(Vector2 f, ForceMode2D m = ForceMode2D.Force) => velocity += f;
    }

    public class HingeJoint : Component
    {
        public bool useMotor { get; set; }
        public JointMotor motor { get; set; }
    }
    public struct JointMotor { public float targetVelocity, force; public bool freeSpin; }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        public Vector3 relativeVelocity { get; set; }
        public ContactPoint[] contacts => collider == null ? new ContactPoint[0] : new[] { new ContactPoint { point = collider.transform.position } };
    }
    public class Collision2D
    {
        public Collider2D collider { get; set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }

    public struct ContactPoint { public Vector3 point { get; set; } }
    public struct RaycastHit2D { public Collider2D collider { get; set; } }
    // As Physics: a ray at the mouse hits the 2D collider the player points at (Host's `click`), else nothing.
    public static class Physics2D
    {
        public static Collider2D Pointed;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = Pointed ? Pointed : null };
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; set; }
    }

    // Nothing is simulated: a ray from the camera hits the collider the player points at (Host's `click`), else nothing.
    public static class Physics
    {
        public static Collider Pointed;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = new RaycastHit { collider = Pointed ? Pointed : null }; return Pointed; }
        /// <summary>
        /// This overload, and the one below it, always misses and never looks at Pointed, unlike
        /// the Ray overload above.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float max) { hit = default; return false; }
        public static bool Raycast(Vector3 origin, Vector3 dir, out RaycastHit hit, float max) { hit = default; return false; }
    }
}
