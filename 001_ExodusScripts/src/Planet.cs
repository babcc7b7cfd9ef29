/*
 * Pulls the object toward the player every frame with a clamped linear step.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class Planet : OffalBehaviour
    {
        public required GameObject PLAYER = new GameObject(0);
        private OffalTransform _transform;

        Vector3 init;

        public override void Awake()
        {
            _transform = GetComponent<OffalTransform>();
            PLAYER = PLAYER.GetPlayer();
            init = _transform.position;
        }

        /// <summary>
        /// At 60 fps t is about 0.00083, so a planet 1000 units away moves about 0.83 units that
        /// frame. The gap shrinks by a fraction each frame and never fully closes.
        /// </summary>
        public override void Update()
        {
            // Each frame the planet closes 5% times deltaTime of the way toward the player.
            _transform.position = Lerp(_transform.position, PLAYER.GetComponent<OffalTransform>().position, 0.05f * Time.deltaTime);
        }

        Vector3 Lerp(Vector3 start, Vector3 end, float t)
        {
            t = Mathf.Clamp(t, 0.0f, 1.0f);
            return start + (end - start) * t;
        }
    }
}
