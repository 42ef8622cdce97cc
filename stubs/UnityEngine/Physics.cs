// Stands in for the Unity engine: plain 2D physics with boxes. Bodies fall and move by their
// velocity; the Engine's step finds contacts and sends the collision and trigger messages.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public float mass = 1;

        // Unity's default force mode: the force acts over one fixed step of 0.02 s.
        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x * 0.02f / mass, velocity.y + force.y * 0.02f / mass);
    }

    // A box centred on its object, size times the object's scale.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal Rect Box()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = size.x * Mathf.Abs(s.x), h = size.y * Mathf.Abs(s.y);
            return new Rect(p.x - w / 2, p.y - h / 2, w, h);
        }

        // A box scaled to nothing touches nothing.
        internal bool Empty => Box().width == 0 || Box().height == 0;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
