/*
 * Runs a button on the options screen, such as a left or right arrow for one setting. The object's
 * name is split at its first two underscore-separated parts: the first part picks the hover and
 * default images and the step direction, and the second names the setting. Start, clicks and held
 * presses all forward the setting name and a step to the first UIManager in its static container.
 */
namespace ExodusScripts;

using OffalScriptAPI;

public class UIOptionsButton : OffalBehaviour
{
    /// <summary>
    /// Starting at 0.5 means presses in the first half second are ignored. After each accepted
    /// press it is reset to 0.1, so holding the button repeats about every 0.1 s of unscaled time.
    /// </summary>
    private float clickTimer = 0.5f;
    public string? buttonName;
    public string? buttonType;

    public OffalUI? _ui;
    public OffalAudioSource? _audioSource;
    public bool isHovering;
    /// <summary>
    /// Blocks hover, press and hover-exit handling while true. Nothing in this class sets it.
    /// </summary>
    public bool isMax;

    bool firstTimePress;
    
    public override void Awake()
    {
        // For example, "Left_X" gives type "Left" and name "X". A name with no underscore leaves
        // both fields null.
        string[] strings = (name).Split('_');
        if(strings.Length >= 2)
        {
            buttonType = strings[0];
            buttonName = strings[1];
        }

        _ui = GetComponent<OffalUI>();
        _audioSource = GetComponent<OffalAudioSource>();

    }

    public override void Start()
    {
        var firstIndex = UIManager.container_UIManager.FirstOrDefault().Key;
        // Sends a step of 0 for this setting. At least one UIManager must be registered, because
        // on an empty container the default key 0 is looked up.
        UIManager.container_UIManager[firstIndex].HandleOptions(buttonName, 0);
    }

    public override void Update()
    {
        clickTimer -= Time.unscaledDeltaTime;
    }

    public override void OnMouseHover()
    {
        if (isMax)
            return;

        // The flag makes the hover image and sound happen once per entry, until OnMouseHoverExit
        // clears it.
        if (!isHovering)
        {
            _ui.SetImage(buttonType + "_Hover.png");
            isHovering = true;
                
            _audioSource.PlayOneShot("2d SFX/Button Hover", 1f, 1f);
        }
    }

    public override void OnMouseHold()
    {
        if (isMax)
            return;

        if (clickTimer > 0)
            return;

        clickTimer = 0.1f;

        HandleClick();

        _audioSource.PlayOneShot("2D SFX/Button Press", 1f, 1f);


    }

    public override void OnMouseHoverExit()
    {
        if(isMax) 
            return;

        _ui.SetImage(buttonType + "_Default.png");
        isHovering = false;
    }

    public override void OnMouseClick()
    {
        if (isMax)
            return;

        if (clickTimer > 0)
            return;

        clickTimer = 0.1f;

        HandleClick();

        _audioSource.PlayOneShot("2D SFX/Button Press", 1f, 1f);



    }

    void HandleClick()
    {
        // "Left" steps by -0.01 and "Right" by +0.01. Any other type still forwards a step of 0.
        float value = 0;

        switch (buttonType)
        {
            case ("Left"):
                value = -0.01f;
                break;
            case ("Right"):
                value = 0.01f;
                break;
            default:
                break;
        }

        var firstIndex = UIManager.container_UIManager.FirstOrDefault().Key;
        UIManager.container_UIManager[firstIndex].HandleOptions(buttonName, value);
    }
}
