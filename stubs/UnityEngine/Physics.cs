// Plain stand-in for the Unity engine: 2D bodies and trigger boxes, moved by Runtime once a frame.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        // The default force mode over one physics step of 0.02 s, on a mass of 1.
        public void AddForce(Vector2 force)
        {
            velocity += force * 0.02f;
        }
    }

    // A box of the SpriteRenderer's sprite size times localScale, centred on the position.
    public class Collider2D : Behaviour
    {
        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Size(), b = other.Size();
            Vector3 p = transform.position, q = other.transform.position;
            return Mathf.Abs(p.x - q.x) * 2f < a.x + b.x && Mathf.Abs(p.y - q.y) * 2f < a.y + b.y;
        }

        private Vector2 Size()
        {
            var sr = GetComponent<SpriteRenderer>();
            if (sr == null || sr.sprite == null) return Vector2.zero;
            Vector3 size = sr.sprite.bounds.size, scale = transform.localScale;
            return new Vector2(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y));
        }
    }
}
