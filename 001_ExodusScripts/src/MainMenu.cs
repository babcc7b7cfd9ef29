/*
 * Title-screen camera. On Start it fades the black screen out over one second and hides the menu
 * through UIManager. Each frame it then turns the camera yaw by 5 per second, starting from the
 * angle it had on Awake.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class MainMenu : OffalBehaviour
    {
        private OffalCamera _camera;

        private float cameraYaw;
        private bool hasStarted;

        public override void Awake()
        {
            _camera = GetComponent<OffalCamera>();
            cameraYaw = _camera.YawAngle;
        }

        public override void Start()
        {
            GameObject.Find("BlackScreen").GetComponent<FadeInOut>().FadeOut(1.0f);
            GameObject.Find("UIManager").GetComponent<UIManager>().HideMainMenu();
        }

        public override void Update()
        {
            cameraYaw += 5 * Time.deltaTime;
            _camera.YawAngle = cameraYaw;
        }

        float Lerp(float start, float end, float t)
        {
            return start + (end - start) * t;
        }
    }
}
