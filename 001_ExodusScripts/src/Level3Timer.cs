/*
 * Runs a bomb countdown for the level. After a 5 second intro delay it shows the HUD and timer,
 * swaps the ambient sound for music, counts 180 seconds down and pulses the size of the timer
 * text. At zero it hides the timer, pulls screen contrast toward a white flash, plays the
 * explosion once, kills the player and then eases contrast back. Start must run first to cache the
 * UI object and audio sources that Update uses, and setting stopTimer freezes every step.
 */
using OffalScriptAPI;
using System;

namespace ExodusScripts
{
    public class Level3Timer : OffalBehaviour
    {
        private OffalAudioSource _audioSource;

        private bool hasShownTimer;
        private bool levelStart;

        /// <summary>
        /// Seconds left; 180 is three minutes and shows as 03:00:00.
        /// </summary>
        private float levelTimer = 180f;
        private float levelDelay = 5f;
        private PlayerScript _player;
        public required GameObject PLAYER = new GameObject(0);

        //UI
        private GameObject _timer;
        private OffalFont _timerText;
        private OffalUI _timerUI;

        private OffalAudioSource _bgmSource;
        private OffalAudioSource _ambient;
        private OffalAudioSource _beeping;

        private float flashWhiteTimer;
        private bool hasExploded;
        private bool hasPlayedSFX;

        private float expandTimer;
        private float decreaseTimer;

        public bool stopTimer;

        public override void Start()
        {
            PLAYER = PLAYER.GetPlayer();
            _player = PLAYER.GetComponent<PlayerScript>();
            _audioSource = GetComponent<OffalAudioSource>();
            _audioSource.PlayOneShot(@"VO/Level 3 Intro", 1, 1);

            _timer = GameObject.Find("UI_Timer");
            _timerText = _timer.GetComponent<OffalFont>();
            _timerUI = _timer.GetComponent<OffalUI>();

            _timer.GetComponent<OffalActiveComponent>().SetActive(false);

            _bgmSource = GameObject.Find("BGM Audio").GetComponent<OffalAudioSource>();
            _ambient = GameObject.Find("Ambient Audio").GetComponent<OffalAudioSource>();
            _beeping = GameObject.Find("Bomb Light").GetComponent<OffalAudioSource>();

            // The text starts at zero scale so it can grow in once the level starts.
            _timerText.Scale = 0;
        }

        public override void Update()
        {
            if (stopTimer)
            {
                return;
            }

            if(Input.GetKeyDown(KeyCode.KEY_F2))
            {
                levelTimer = 5;
            }

            // Counts the intro delay down. Once it runs out, the else branch fires a single time,
            // guarded by hasShownTimer, and sets levelStart so that this branch stops.
            if (levelDelay > 0 && !levelStart)
            {
                levelDelay -= Time.deltaTime;
            }
            else if (!hasShownTimer)
            {
                hasShownTimer = true;
                GameObject.Find("UIManager").GetComponent<UIManager>().ShowHUD();
                _timer.GetComponent<OffalActiveComponent>().SetActive(true);
                levelStart = true;

                _ambient.Stop();
                _bgmSource.Play();
            }

            if (levelStart)
            {
                expandTimer += Time.deltaTime;
                // The text grows toward scale 10, and its t reaches 1 when expandTimer hits 0.5 s.
                // After that the shrink toward 5 runs after it in the same frame over 0.3 s, so
                // the shrink's value is the one drawn.
                _timerText.Scale = Mathf.Lerp(_timerText.Scale, 10, expandTimer / 0.5f);

                if (expandTimer >= 0.5f)
                {
                    decreaseTimer += Time.deltaTime;
                    _timerText.Scale = Mathf.Lerp(_timerText.Scale, 5, decreaseTimer / 0.3f);
                }

                if (levelTimer > 0)
                {
                    // Clamped as it passes zero, so the display never shows a negative time.
                    levelTimer = Math.Max(levelTimer - Time.deltaTime, 0);
                }
                else
                {
                    levelTimer = 0;
                    FormatLevelString();

                    _timer.GetComponent<OffalActiveComponent>().SetActive(false);

                    if (!hasExploded)
                    {
                        flashWhiteTimer += Time.deltaTime;
                        // Contrast is pulled toward -0.62 from its current value. The explosion
                        // sound fires once at 0.7 s, and the lethal 999 damage fires once at 1.5
                        // s.
                        Effects.SetContrast(Mathf.Lerp(Effects.GetContrast(), -0.62f, flashWhiteTimer / 1.0f));

                        if(flashWhiteTimer >= 0.7f && !hasPlayedSFX)
                        {
                            hasPlayedSFX = true;
                            _audioSource.PlayOneShot(@"2D SFX/Explosion", 1, 1);
                            _beeping.Stop();
                        }

                        if (flashWhiteTimer >= 1.5f)
                        {
                            hasExploded = true;
                            _player.TakeDamage(999, GetComponent<OffalTransform>());
                        }
                    }

                    if(hasExploded)
                    {
                        // After the explosion, contrast eases back toward 1.045, closing deltaTime
                        // * 2 of the remaining gap each frame.
                        Effects.SetContrast(Mathf.Lerp(Effects.GetContrast(), 1.045f, Time.deltaTime * 2));
                    }
                }

                FormatLevelString();
            }
        }

        void FormatLevelString()
        {
            // Splits the time into minutes, seconds and a two-digit hundredths part, then takes
            // one hundredth off. For example, 125.5 gives 2, 5 and 50 and shows 02:05:49, while
            // 125.0 borrows a second and shows 02:04:99.
            int minutes = (int)(levelTimer / 60);
            int seconds = (int)(levelTimer % 60);
            int milliseconds = (int)((levelTimer - Math.Floor(levelTimer)) * 100);

            if (milliseconds == 0 && seconds > 0)
            {
                seconds -= 1;
                milliseconds = 99;
            }
            else if (milliseconds > 0)
            {
                milliseconds -= 1;
            }

            string formattedTime = $"{minutes:D2}:{seconds:D2}:{milliseconds:D2}";
            _timerText.Text = $"{formattedTime}";
        }
    }
}
