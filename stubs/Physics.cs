// Engine stand-in (UnityEngine.Collider, BoxCollider, Collision, ControllerColliderHit,
// CharacterController, Physics): boxes the player loop tests for contact, and a character that
// moves over the ground plane y = 0.
namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision { }

    public class ControllerColliderHit { }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public Vector3 velocity { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            isGrounded = to.y <= 0;
            if (isGrounded) to.y = 0;
            transform.position = to;
            velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }
}
