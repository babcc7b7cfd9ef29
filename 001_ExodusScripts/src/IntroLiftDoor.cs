/*
 * Plays a level's opening lift sequence inside one Update. Start hides the HUD and starts the
 * elevator and voice clips; Update then waits about 3 s and shakes the player camera for 0.5 s
 * with the stop sound. After a 1 s pause it slides the door along +X, then starts the background
 * music and shows the HUD. Each phase is gated by its own timer or flag, so the order is fixed.
 */
using OffalScriptAPI;
using System;
using System.Linq;

namespace ExodusScripts
{
    [Serializable]
    public class IntroLiftDoor : OffalBehaviour
    {
        OffalTransform _transform;
        OffalBoxCollider _rbc;
        OffalAudioSource _audioSource;

        float delayTime = 3f; 

        Vector3 initialPos;
        float elapsedTime = 0f;

        bool isOpened = false;
        bool hasLanded = false; 

        OffalAudioSource _bgmSource;

        public bool hasPlayedOpen;

        OffalCamera playerCam; 
        Vector3 originalCamPos;
        float shakeTimer = 0f;
        float shakeDuration = 0.5f;
        float shakeMagnitude = 0.3f; 
        bool isShaking = false;
        float postShakeTimer = 0f; 
        float postShakeDelay = 1f;

        public override void Awake()
        {
            _transform = GetComponent<OffalTransform>();
            _rbc = GetComponent<OffalBoxCollider>();
            _audioSource = GetComponent<OffalAudioSource>();

            initialPos = _transform.position;
            // The background music source is found by the object name "BGM Audio" and is played
            // only once the door is open.
            _bgmSource = GameObject.Find("BGM Audio").GetComponent<OffalAudioSource>();
        }

        public override void Start()
        {
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].HideHUD();
            _audioSource.PlayOneShot("3D SFX/Elevator Moving", 1f, 1f);
            // The voice clip path is the scene name under "VO/", so each scene needs a clip with
            // its own name.
            _audioSource.PlayOneShot("VO/" + GetSceneName(), 1f, 1f);
        }

        public override void Update()
        {
            // Counts down while delayTime is still zero or above, so this phase ends on the frame
            // after it drops below zero.
            if(delayTime >= 0)
            {
                delayTime -= Time.deltaTime;
                return;
            }

            if (!hasLanded)
            {
                hasLanded = true;
                _audioSource.clip = "3D SFX/Elevator Stopped";
                _audioSource.Play();
                // The camera is found through the object named "Player" and its position is stored
                // once. The shake writes offsets around that stored point and restores it exactly
                // when it ends.
                playerCam = GameObject.Find("Player").GetComponent<PlayerScript>()._camera;
                originalCamPos = playerCam.GetComponent<OffalTransform>().position; 
                shakeTimer = shakeDuration; 
                isShaking = true;
            }

            if (isShaking)
            {
                if (shakeTimer > 0)
                {
                    shakeTimer -= Time.deltaTime;

                    // Each axis gets a random offset of up to ±0.3 units (±1 scaled by
                    // shakeMagnitude).
                    Vector3 shakeOffset = new Vector3(
                        OffalRandom.Range(-1f, 1f), 
                        OffalRandom.Range(-1f, 1f),
                        OffalRandom.Range(-1f, 1f)
                    ) * shakeMagnitude;
                    playerCam.GetComponent<OffalTransform>().position = originalCamPos + shakeOffset;
                }
                else
                {
                    isShaking = false;
                    playerCam.GetComponent<OffalTransform>().position = originalCamPos;
                }
            }
            else
            {
                if (postShakeTimer < postShakeDelay)
                {
                    postShakeTimer += Time.deltaTime;
                }
                else
                {
                    // Once opened, Update returns here every frame, so the music and HUD are
                    // triggered only once.
                    if (isOpened) return;

                    elapsedTime += Time.deltaTime;
                    // Lerp starts from the current position, so each frame moves elapsedTime/3 of
                    // the remaining gap toward the point 25 units along +X. At 0.5 s, that frame
                    // covers one sixth of the gap.
                    _transform.position = Lerp(_transform.position, initialPos + new Vector3(25f, 0f, 0f), elapsedTime / 3f);

                    if (!hasPlayedOpen)
                    {
                        _audioSource.PlayOneShot("3D SFX/Elevator Door Open", 1f, 1f);
                        hasPlayedOpen = true;
                    }

                    // Sliding stops once elapsedTime reaches 1 s, whatever distance remains.
                    if (elapsedTime >= 1)
                    {
                        isOpened = true;
                        _bgmSource.Play();
                        UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ShowHUD();
                    }
                }
            }
        }

        Vector3 Lerp(Vector3 start, Vector3 end, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            return start + (end - start) * t;
        }
    }
}
