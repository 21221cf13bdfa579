// Stand-in for Unity's physics types: Rigidbody, Collider kinds, Collision, Physics.gravity (engine not available here).
// Bodies move by their velocity each frame; there is no collision detection (Engine.Contact raises contacts).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;

        internal static void Step(List<Rigidbody> bodies)
        {
            float dt = Time.deltaTime;
            foreach (var b in bodies)
            {
                if (b.useGravity) b.velocity += Physics.gravity * dt;
                b.transform.position += b.velocity * dt;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshCollider : Collider { }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }
}
