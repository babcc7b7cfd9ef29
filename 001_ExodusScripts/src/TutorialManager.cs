using OffalScriptAPI;
using System.Collections.Generic;

namespace ExodusScripts;
    /// <summary>
    /// Drives the tutorial: plays the intro video, then hands control to the player and steps
    /// through subtitles. It loads the next scene 8 s after the "End" checkpoint.
    /// </summary>
    public class TutorialManager : OffalBehaviour
    {
        public static Dictionary<int, TutorialManager> container_Tutorial = new Dictionary<int, TutorialManager>();

        private OffalAudioSource _audioSource;
        public OffalUI? _ui;
        public OffalVideoComponent _video;
        public FadeInOut? fade;

        public float delayTimer = 0.5f;//Delay after the intro is done playing

        public float endTimer = 8f;//After the player reaches the end of the tutorial,
                                   // exit condition for the tutorial after a delay
        public bool isEnding = false;//is the player at the end of the tutorial

        public bool startedTutorial = false;//Syncs top-line VO with cutscene
        bool hasStartedEndFade = false;

        private float tempGamma = 0;

        public override void ScriptUnload()
    	{
    		// Clears the whole static container so a TutorialManager from an unloaded scene cannot
    		// be found.
    		container_Tutorial.Clear();
    	}
        public override void Awake()//Sets initial setting for the beginning of the Tutorial
        {
            _audioSource = GetComponent<OffalAudioSource>();
            _ui = GetComponent<OffalUI>();
            _video = GameObject.Find("Cutscene").GetComponent<OffalVideoComponent>();
            // Player and weapon stay off until the intro video has ended and delayTimer has run
            // out.
            GameObject.Find("Player").GetComponent<OffalActiveComponent>().SetActive(false);
            GameObject.Find("Weapon").GetComponent<OffalActiveComponent>().SetActive(false);
            fade = GameObject.Find("BlackScreen").GetComponent<FadeInOut>();
            // Saves the scene gamma before Start changes it to 0.58 for the video.
            tempGamma = Effects.GetGamma();
            container_Tutorial[GetEntityID()] = this;
        }
        public override void Start()
        {
            GameObject.Find("UIManager").GetComponent<UIManager>().HideHUD();
            _video.Play("Tutorial.mpg");
            Effects.SetGamma(0.58f);
            Input.CursorOff();

        }
        public override void Update()
        {
            // The D key skips the intro video at any time.
            if (Input.GetKeyDown(KeyCode.KEY_D))
            {
                _video.Skip();
            }

            if (!_video.HasEnded()) { return; }//until intro is over will not go further
            // Gamma is restored every frame from here on if anything changed it.
            if (tempGamma != Effects.GetGamma()){
                    Effects.SetGamma(tempGamma);
                }
            delayTimer -= Time.deltaTime;

            // Runs once, 0.5 s after the video ends.
            if (!startedTutorial && delayTimer <= 0f)//delay is up, start tutorial instructions
            {
                if (!startedTutorial)
                {
                    // This check always passes, because the outer test already needs
                    // startedTutorial to be false.
                    fade.FadeOut(1.0f);
                }

                GameObject.Find("Player").GetComponent<OffalActiveComponent>().SetActive(true);
                GameObject.Find("Weapon").GetComponent<OffalActiveComponent>().SetActive(true);
                GameObject.Find("UIManager").GetComponent<UIManager>().ShowHUD();
                _audioSource.PlayOneShot("VO/Tutorial1", 1f, 1f);
                startedTutorial = true;
                PlaySubtitle("Jump");//Starts the subtitle system
            }

            if (isEnding)//The timer is only needed by the end. Rest of GameObject only needs Start() and _video
            {
                endTimer -= Time.deltaTime;

                // The fade to black starts 2 s before the load, so with endTimer at 8 the fade
                // begins 6 s after "End".
                if (endTimer <= 2f && !hasStartedEndFade)
                {
                    hasStartedEndFade = true;
                    fade.FadeIn(1.0f);
                }

                if (endTimer <= 0f)
                {
                    // Runs every frame while endTimer is at or below zero, so LoadScene is called
                    // again until the scene changes.
                    LoadScene("CutScene");//Loads the CutScene and by extension prelevel based on level name
                }
            }
        }
        /// <summary>
        /// The name "End" starts the closing sequence; any other name shows
        /// "Subtitle_&lt;name&gt;.png", for example "Subtitle_Jump.png".
        /// </summary>
        public void PlaySubtitle(string checkPointName)//Subtitle system
        {
            if (checkPointName == "End")
            {
                // Hides the last subtitle while the closing voice-over plays.
                _ui.Alpha = 0f;
                _audioSource.PlayOneShot("VO/Tutorial2", 1f, 1f);//Starts the closing VO
                isEnding = true;//Starts the timer
            }
            else
            {
                // Alpha runs from 0 to 100 here, not 0 to 1.
                _ui.Alpha = 100f;//Shows the subtitle
                _ui.SetImage("Subtitle_" + checkPointName + ".png");
                _audioSource.PlayOneShot("2D SFX/Instruction Popup", 1f, 1f);//All subtitles affiliated with this sound
            }
        }
    }
