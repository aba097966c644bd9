// Engine stand-in (UnityEngine.Camera): an orthographic camera's screen-to-world mapping (the
// view is orthographicSize high on each side of the camera) and the field of view.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public float fieldOfView = 60;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(
                centre.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                centre.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
                centre.z + position.z);
        }
    }
}
