/*
 * Plays a video chosen by scene name and moves on when it finishes. The splash screen leads to the
 * main menu, the CutScene scene leads to PreLevel1, and a level scene gets its player, weapon and
 * HUD shown. Awake stores the current gamma, which is lowered to 0.58 while a video plays and
 * restored before the scene changes. Instances register by entity id in a static dictionary that
 * is cleared on unload.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class Cutscene : OffalBehaviour
    {
        OffalVideoComponent _cutscene;
        public static Dictionary<int, Cutscene> container_Cutscene = new Dictionary<int, Cutscene>();
        public bool hasEnded;
        public float skipDelay;
        private bool hasStartedEndFade;
        public float delayTimer = 0.5f;
        public FadeInOut fade;
        public override void ScriptUnload()
        {
            container_Cutscene.Clear();
        }
        private float tempGamma;
        public override void Awake()
        {
            container_Cutscene[GetEntityID()] = this;
            hasEnded = false;
            tempGamma = Effects.GetGamma();
        }
        public override void Start()
        {
            _cutscene = GameObject.Find("Cutscene").GetComponent<OffalVideoComponent>();
            
            if(GetSceneName() == "SplashScreen")
            {
                // Reads the fullscreen preference with a default of false and writes it back, so
                // the key is stored afterwards.
                bool isFullscreen = PlayerPrefs.GetBool("Fullscreen", false);
                PlayerPrefs.SetBool("Fullscreen", isFullscreen);
                _cutscene.Play("SplashScreen.mpg");
                Effects.SetGamma(0.58f);
                Input.CursorOff();
            }
            else if(GetSceneName() == "CutScene")
            {
                _cutscene.Play("PreLevel1.mpg");
                Effects.SetGamma(0.58f);
            }
            else if(GetSceneName().Contains("PreLevel1"))
            {
                GameObject.Find("Player").GetComponent<OffalActiveComponent>().SetActive(true);
                GameObject.Find("Weapon").GetComponent<OffalActiveComponent>().SetActive(true);
                GameObject.Find("UIManager").GetComponent<UIManager>().ShowHUD();
            }
        }
        public override void Update()
        {
            skipDelay += Time.deltaTime;
            // Skipping is ignored during the first half second of the scene.
            if(skipDelay >= 0.5f)
            {
                if(Input.GetKeyDown(KeyCode.KEY_D))
                {
                    _cutscene.Skip();
                }
            }
            if (!_cutscene.HasEnded()) 
                return;

            // delayTimer counts down only after the video has ended, which gives a 0.5 s pause
            // before switching. hasEnded makes the switch run only once.
            delayTimer -= Time.deltaTime;
            if (hasEnded || !(delayTimer <= 0.0f)) 
                return;

            if(GetSceneName() == "SplashScreen")
            {
                LoadScene("Main Menu");
                Effects.SetGamma(tempGamma);
            }
            else if(GetSceneName() == "CutScene")
            {
                LoadScene("PreLevel1");
                Effects.SetGamma(tempGamma);
            }
            else if(GetSceneName().Contains("Level"))
            {
                GameObject.Find("UIManager").GetComponent<UIManager>().ShowHUD();
                GameObject.Find("Player").GetComponent<OffalActiveComponent>().SetActive(true);
                GameObject.Find("Weapon").GetComponent<OffalActiveComponent>().SetActive(true);
            }
            hasEnded = true;
        }
    }
}
