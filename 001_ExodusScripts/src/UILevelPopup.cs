using OffalScriptAPI;
namespace ExodusScripts;

/// <summary>
/// Level title image that fades in over 2 s, stays for 2 s, then fades out over 2 s, so 6 s in
/// total.
/// </summary>
public class UILevelPopup : OffalBehaviour
{
    public string? levelName;
    public OffalUI? _ui;

    float fadeTimer;
    float delayTimer;
    bool isFadingIn = true;
    bool isWaitingForDelay = false;
    bool isFadingOut = false;

    private float fadeDuration = 2f; // Time for fading in/out
    private float delayDuration = 2f; // Delay before fade-out

    PlayerScript player;
    UIManager manager;

    public override void Awake()
    {
        levelName = name;
        _ui = GetComponent<OffalUI>();
        // The image file is the object name plus ".png", for example "Level1.png".
        _ui.SetImage($"{levelName}.png");
        _ui.Width = 50f;
        _ui.Height = 10f;
        _ui.Position = new Vector2(50.0f, 72.1f);
        _ui.Alpha = 0f;
        player = GameObject.Find("Player").GetComponent<PlayerScript>();
        manager = GameObject.Find("UIManager").GetComponent<UIManager>();
    }
    public override void Update()
    {
        // Timers stop while paused, so the popup picks up where it left off.
        if (player.isPaused) return;

        // The timers also stop while the HUD is hidden, so the popup plays in full once the HUD
        // comes back.
        if (!manager.HudActive) { _ui!.Alpha = 0f; return; }//So if it's enabled while in game,
                                                           // it doesn't show

        if (isFadingIn)
        {
            // Mathf.Lerp is taken to clamp, so the final frame, where fadeTimer passes 2, still
            // ends at exactly 100.
            fadeTimer += Time.deltaTime;
            // Smoothly interpolate alpha from 0 to 1
            _ui!.Alpha = Mathf.Lerp(0f, 100f, fadeTimer / fadeDuration);

            if (fadeTimer >= fadeDuration)
            {
                // fadeTimer is reset so the fade-out can use the same timer from zero.
                fadeTimer = 0f;
                isFadingIn = false;
                isWaitingForDelay = true; // After fade-in is complete, begin delay
            }
        }

        // Step 2: Delay before fade-out
        if (isWaitingForDelay)
        {
            delayTimer += Time.deltaTime;

            if (delayTimer >= delayDuration)
            {
                delayTimer = 0f;
                isWaitingForDelay = false;
                isFadingOut = true; // Start fading out after delay
            }
        }

        // Step 3: Fade-out
        if (isFadingOut)
        {
            fadeTimer += Time.deltaTime;

            // Smoothly interpolate alpha from 1 to 0
            _ui!.Alpha = Mathf.Lerp(100f, 0f, fadeTimer / fadeDuration);

            if (fadeTimer >= fadeDuration)
            {
                fadeTimer = 0f;
                // No flag is left set, so the popup stays at alpha 0 and cannot replay without a
                // new instance.
                isFadingOut = false; // Stop fading when it's done
            }
        }

    }
}
