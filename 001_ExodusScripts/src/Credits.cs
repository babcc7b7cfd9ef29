/*
 * Plays the credits scene. The camera slowly yaws while the credits image fades in over about two
 * seconds, then scrolls upward over thirty seconds. Two seconds after the image reaches its end
 * position, the main menu loads. Pressing D skips to the menu, but only after the first half
 * second.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class Credits : OffalBehaviour
    {
        OffalCamera _camera;
        float cameraYaw;
        OffalUI creditsImg;
        public float fadeTimer;
        public float scrollTimer;
        public float elapsedTimer;
        public bool fadedIn;
        float skipDelay;
        FadeInOut fade;
        public override void Awake()
        {
            _camera = GetComponent<OffalCamera>();
            cameraYaw = _camera.YawAngle;
            creditsImg = GameObject.Find("UI_Credits").GetComponent<OffalUI>();
            creditsImg.Position = new Vector2(50.0f, -165.5f);
        }
        public override void Start()
        {
            fade = GameObject.Find("BlackScreen").GetComponent<FadeInOut>();
            fade.FadeOut(1.0f);
            creditsImg.Alpha = 0.0f;
            Input.CursorOff();
        }
        public override void Update()
        {
            skipDelay += Time.deltaTime;
            if(skipDelay >= 0.5f && Input.GetKeyDown(KeyCode.KEY_D))
            {
                LoadScene("Main Menu");
                Input.CursorOn();
            }
            cameraYaw += 2.0f * Time.deltaTime;
            _camera.YawAngle = cameraYaw;
            fadeTimer += Time.deltaTime;
            if(!fadedIn)
            {
                // Alpha uses a 0–100 scale. fadeTimer / 2 reaches 1 at two seconds and keeps
                // growing, so the check below clamps Alpha to 100 and ends the fade.
                creditsImg.Alpha = Lerp(0.0f, 100.0f, fadeTimer / 2.0f);
            }
            if(creditsImg.Alpha >= 100.0f)
            {
                fadedIn = true;
                creditsImg.Alpha = 100.0f;
            }
            if(fadedIn)
            {
                // The y position runs from -165.5 to 348.3 as scrollTimer goes from 0 to 30 s. The
                // last step can land a little past 348.3, and that stops further scrolling.
                if(creditsImg.Position.y <= 348.3f)
                {
                    scrollTimer += Time.deltaTime;
                    creditsImg.Position = new Vector2(creditsImg.Position.x, Lerp(-165.5f, 348.3f, scrollTimer / 30.0f));
                }
            }
            // Once the end position is reached, elapsedTimer counts two seconds before leaving for
            // the menu.
            if(creditsImg.Position.y >= 348.3f)
            {
                elapsedTimer += Time.deltaTime;
                if(elapsedTimer >= 2.0f)
                {
                    LoadScene("Main Menu");
                    Input.CursorOn();
                }
            }
        }
        private float Lerp(float start, float end, float t)
        {
            return start + (end - start) * t;
        }
    }
}
