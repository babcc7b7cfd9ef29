/*
 * Fades a UI element's alpha between 0 and 100 over a set duration using unscaled time, then
 * invokes OnFadeComplete once. FadeOut and FadeIn only set the duration and direction and restart
 * the timer, while Update does the interpolation. Scenes whose name contains "Level" begin with a
 * one-second FadeOut.
 */
using OffalScriptAPI;
using System;

namespace ExodusScripts
{
    [Serializable]
    public class FadeInOut : OffalBehaviour
    {
        public required Action OnFadeComplete;

        public float fadeTimer;
        public float scrollTimer;
        public float elapsedTimer;

        public bool fadedIn = false;
        public bool fading = false;

        public OffalUI _ui;

        public override void Awake()
        {
            _ui = GetComponent<OffalUI>();
            elapsedTimer = 0;
        }

        public override void Start()
        {
            if (GetSceneName().Contains("Level"))
            {
                FadeOut(1f);
            }
        }

        public override void Update()
        {
            if (fading)
            {
                // Unscaled time keeps fades independent of the time scale. Capping a frame at 0.1
                // s keeps one long frame from finishing the fade at once.
                float deltaTime = Time.unscaledDeltaTime;
                if (deltaTime > 0.1f) deltaTime = 0.1f;

                elapsedTimer += deltaTime; 


                float t = elapsedTimer / fadeTimer;
                if (t > 1.0f) t = 1.0f;


                float startAlpha = fadedIn ? 0 : 100; 
                float endAlpha = fadedIn ? 100 : 0;  


                // Lerp runs from endAlpha to startAlpha, so FadeOut (fadedIn true) goes from 100
                // to 0 and FadeIn from 0 to 100. FadeOut(1) at 0.25 s gives alpha 75.
                _ui.Alpha = Lerp(endAlpha, startAlpha, t);

                if (t >= 1.0f)
                {
                    OnFadeComplete?.Invoke(); 
                    fading = false;
                }
            }
        }

        public void FadeOut (float duration)
        {
            fadeTimer = duration;
            fadedIn = true;
            fading = true;
            elapsedTimer = 0f;
        }

        public void FadeIn(float duration)
        {
            fadeTimer = duration;
            fadedIn = false;
            fading = true;
            elapsedTimer = 0f;
        }

        static float Lerp(float start, float end, float t)
        {
            return start + (end - start) * t;
        }
    }
}
