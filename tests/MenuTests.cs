using OffalEngine;
using OffalScriptAPI;
using Xunit;

/// <summary>
/// Jobs 12 to 14: menus and options, the HUD and screen effects, and the scripted sequences.
/// </summary>
public class MenuTests
{
    [Fact]
    public void MainMenuOptionsQuitStartAndPause()
    {
        World.Level("Main Menu");
        // Logo intro (1 s fade, 2 s hold, 1 s rise), then D fades the buttons in over 1 s.
        World.Frames(50, 0.1f, KeyCode.KEY_W);
        Assert.False(Native.Active(World.Id("Button_Start")));
        World.Frames(12, 0.1f, KeyCode.KEY_D);
        Assert.True(Native.Active(World.Id("Button_Start")));
        Assert.Equal(100f, UI("Button_Options").Alpha);
        Assert.True(Engine.CursorShown);

        Click("Button_Options");
        Assert.True(Native.Active(World.Id("Options Screen")));
        Assert.False(Native.Active(World.Id("UI_Logo")));
        Assert.Equal("100", Native.FontText(World.Id("UI_SFX")));
        Assert.Equal("Right_Max.png", Native.Image(World.Id("Right_SFX")));
        Click("Left_SFX");
        Assert.Equal(0.99f, GameObject.Find("UIManager").GetComponent<OffalAudioSource>().GetBusVolume("bus:/SFX"), 4);
        Assert.Equal("99", Native.FontText(World.Id("UI_SFX")));
        Assert.Equal("Right_Default.png", Native.Image(World.Id("Right_SFX")));
        World.Frames(1, 0.1f);
        Click("Right_Mouse");
        Assert.Equal(0.51f, PlayerPrefs.GetFloat("MouseSensitivity", 0f), 4);
        Assert.Equal("51", Native.FontText(World.Id("UI_MouseSens")));
        Click("Button_Back");
        Assert.False(Native.Active(World.Id("Options Screen")));

        // An unknown button name does nothing.
        int stray = Make("Button_Nowhere", "OffalUI OffalAudioSource", "UIButton");
        EngineInterface.AwakeSpecificScript(stray);
        EngineInterface.OnMouseClickScript(stray);
        Assert.Null(Engine.RequestedScene);
        Assert.False(Native.Active(World.Id("Options Screen")));

        Click("Button_Controls");
        Assert.True(Native.Active(World.Id("Controls Screen")));
        Assert.False(Native.Active(World.Id("Button_Start")));
        Click("Button_Back");
        Assert.False(Native.Active(World.Id("Controls Screen")));
        Assert.True(Native.Active(World.Id("Button_Start")));

        Click("Button_Quit");
        Assert.True(Native.Active(World.Id("Quit Header")));
        Click("Button_No");
        Assert.True(Engine.QuitRequested);

        Click("Button_Start");
        World.Frames(5, 0.1f);
        Assert.Equal(50f, UI("BlackScreen").Alpha, 3);
        Assert.Null(Engine.RequestedScene);
        World.Frames(6, 0.1f);
        Assert.Equal("TutorialNEW", Engine.RequestedScene);
        Click("Button_Credits");
        Assert.Equal("Credits", Engine.RequestedScene);

        // In a level, Escape pauses and Button_Resume resumes.
        World.Level("Level1");
        World.Frames(5);
        World.Frames(1, 0.02f, KeyCode.KEY_ESCAPE);
        Assert.True(World.Field<bool>(World.Script(World.Id("Player"), "PlayerScript"), "isPaused"));
        Assert.Equal(0f, Physics.GetTimeScale());
        Click("Button_Resume");
        Assert.Equal(1f, Physics.GetTimeScale());
        Assert.False(Native.Active(World.Id("Paused Header")));
        World.Frames(1);
        World.Frames(1, 0.02f, KeyCode.KEY_ESCAPE);
        Assert.True(Native.Active(World.Id("Paused Header")));
        Assert.True(Native.Active(World.Id("Button_Resume")));
    }

    [Fact]
    public void HudTextsPopupFadeCrosshairAndHitmarker()
    {
        World.Fresh("Level1");
        OffalHost.Level.Build("Level1");
        int acid = Make("Acid", "OffalAudioSource", "Acid");
        EngineInterface.AwakeScript();
        int player = World.Id("Player");
        object enemy = World.Script(World.Id("Enemy 1"), "EnemyRagdollScript");

        // The fade's step is capped at 0.1 s, so a long first frame takes 10% off, not 50%.
        Play(1, 0.5f);
        Assert.Equal(90f, UI("BlackScreen").Alpha, 3);
        // The cutscene shows the HUD; the crosshair then rests on the enemy.
        Play(50);
        Assert.Equal(100f, UI("HUD_HP").Alpha);
        Assert.Equal("100%", Native.FontText(World.Id("HUD_HP")));
        Assert.Equal("Crosshair_Enemy.png", Native.Image(World.Id("Crosshair")));

        // The level popup fades in over 2 s while the HUD shows.
        int popup = Make("Level1", "OffalUI", "UILevelPopup");
        EngineInterface.AwakeSpecificScript(popup);
        Play(50);
        Assert.Equal("Level1.png", Native.Image(popup));
        Assert.Equal(50f, UI("Level1").Alpha, 3);

        Play(1, 0.02f, false, KeyCode.KEY_2);
        Assert.Equal("10", Native.FontText(World.Id("HUD_Ammo")));
        Shoot(() => Native.FontText(World.Id("HUD_Ammo")) != "10");
        Assert.Equal("9", Native.FontText(World.Id("HUD_DeagleAmmo")));
        Assert.Equal(55f, World.Field<float>(enemy, "currentHealth"));
        // The hitmarker shows at 255 and fades over 0.3 s, from the shot's own frame on.
        Assert.Equal(255f * (1f - 0.02f / 0.3f), UI("Hitmarker").Alpha, 3);
        Play(1, 0.13f);
        Assert.Equal(255f * (1f - 0.15f / 0.3f), UI("Hitmarker").Alpha, 3);

        Shoot(() => World.Field<float>(enemy, "currentHealth") <= 0f);
        Assert.Equal("10%", Native.FontText(World.Id("HUD_BulletTime")));
        Assert.Equal("7", Native.FontText(World.Id("HUD_Ammo")));
        Play(1);
        Assert.Equal("Crosshair2.png", Native.Image(World.Id("Crosshair")));

        // Entity 0 in the lava trigger is ignored; the player in it dies, and the HUD never goes below 0.
        EngineInterface.OnTriggerEnterScript(acid, 0);
        Assert.Equal("100%", Native.FontText(World.Id("HUD_HP")));
        EngineInterface.OnTriggerEnterScript(acid, player);
        Assert.Equal("0%", Native.FontText(World.Id("HUD_HP")));
    }

    [Fact]
    public void MenuCameraCutsceneCreditsTutorialAndLevel3Timer()
    {
        // Main menu: the camera turns 5 degrees a second.
        World.Level("Main Menu");
        World.Frames(20, 0.1f);
        Assert.Equal(10f, GameObject.Find("Main Camera").GetComponent<OffalCamera>().YawAngle, 3);

        // Cutscene: D is ignored for 0.5 s, an unrelated key does nothing, then D skips and the
        // next scene follows 0.5 s after the video ends, with the gamma given back.
        World.Fresh("CutScene");
        Make("Cutscene", "OffalVideoComponent", "Cutscene");
        Engine.SetClipLength("PreLevel1.mpg", 20f);
        EngineInterface.AwakeScript();
        World.Frames(5, 0.1f, KeyCode.KEY_D);
        World.Frames(5, 0.1f, KeyCode.KEY_W);
        Assert.Equal(0.58f, Effects.GetGamma());
        World.Frames(1, 0.1f, KeyCode.KEY_D);
        World.Frames(3, 0.1f);
        Assert.Null(Engine.RequestedScene);
        World.Frames(2, 0.1f);
        Assert.Equal("PreLevel1", Engine.RequestedScene);
        Assert.Equal(1f, Effects.GetGamma());

        // Credits: the image fades in over 2 s, then scrolls from -165.5 to 348.3 over 30 s; D skips.
        World.Fresh("Credits");
        Make("Credits Camera", "OffalCamera", "Credits");
        Make("UI_Credits", "OffalUI", "");
        Make("BlackScreen", "OffalUI", "FadeInOut");
        EngineInterface.AwakeScript();
        World.Frames(10, 0.1f);
        Assert.Equal(50f, UI("UI_Credits").Alpha, 3);
        World.Frames(160, 0.1f);
        // Scrolling begins on the frame the fade ends (2.0 s), so 15.1 s of it by 17 s.
        Assert.Equal(-165.5f + (348.3f + 165.5f) * 15.1f / 30f, UI("UI_Credits").Position.y, 2);
        Assert.Null(Engine.RequestedScene);
        World.Frames(1, 0.1f, KeyCode.KEY_D);
        Assert.Equal("Main Menu", Engine.RequestedScene);

        // Tutorial: after the intro video and 0.5 s the player takes over and subtitles begin;
        // checkpoints "X_<Name>" show theirs once, and "X_End" loads the cutscene 8 s later.
        World.Fresh("TutorialNEW");
        OffalHost.Level.Build("TutorialNEW");
        int tutorial = Make("Subtitles", "OffalAudioSource OffalUI", "TutorialManager");
        int crouch = Make("X_Crouch", "OffalBoxCollider", "TutorialCheckpoint");
        int end = Make("X_End", "OffalBoxCollider", "TutorialCheckpoint");
        Engine.SetClipLength("Tutorial.mpg", 1f);
        EngineInterface.AwakeScript();
        int player = World.Id("Player");
        World.Frames(7, 0.2f);
        Assert.False(Native.Active(player));
        World.Frames(1, 0.2f);
        Assert.True(Native.Active(player));
        Assert.Equal("Subtitle_Jump.png", Native.Image(tutorial));
        EngineInterface.OnTriggerEnterScript(crouch, 0);
        Assert.Equal("Subtitle_Jump.png", Native.Image(tutorial));
        EngineInterface.OnTriggerEnterScript(crouch, player);
        Assert.Equal("Subtitle_Crouch.png", Native.Image(tutorial));
        EngineInterface.OnTriggerEnterScript(end, player);
        Assert.Equal(0f, UI("Subtitles").Alpha);
        World.Frames(39, 0.2f);
        Assert.Null(Engine.RequestedScene);
        World.Frames(2, 0.2f);
        Assert.Equal("CutScene", Engine.RequestedScene);

        // Level 3: 5 s before the timer shows, then 180 s counting down, shown one hundredth
        // low; F2 cuts it to 5 s, and at 0 the blast kills the player 1.5 s later.
        World.Fresh("Level3");
        OffalHost.Level.Build("Level3");
        int timer = Make("UI_Timer", "OffalUI OffalFont", "");
        Make("BGM Audio", "OffalAudioSource", "");
        Make("Ambient Audio", "OffalAudioSource", "");
        Make("Bomb Light", "OffalAudioSource", "");
        int bomb = Make("Bomb", "OffalAudioSource", "Level3Timer");
        EngineInterface.AwakeScript();
        World.Frames(20, 0.25f);
        Assert.False(Native.Active(timer));
        World.Frames(41, 0.25f, KeyCode.KEY_W);
        Assert.True(Native.Active(timer));
        Assert.True(Native.Playing(World.Id("BGM Audio")));
        Assert.Equal("02:49:74", Native.FontText(timer));
        World.Frames(1, 0.25f, KeyCode.KEY_F2);
        Assert.Equal("00:04:74", Native.FontText(timer));
        // The readout only ever falls, down to zero.
        List<string> readouts = new List<string>();
        for (int i = 0; i < 25; i++)
        {
            World.Frames(1, 0.3f);
            readouts.Add(Native.FontText(timer));
        }
        Assert.Equal(readouts.OrderByDescending(readout => readout, StringComparer.Ordinal), readouts);
        Assert.Equal("00:00:00", readouts.Last());
        Assert.Equal("2D SFX/Explosion", Native.LastOneShot(bomb));
        Assert.Equal(0f, World.Field<float>(World.Script(World.Id("Player"), "PlayerScript"), "currentHealth"));
    }

    /// <summary>
    /// An entity built as the host's Level.Build builds one: its components and its scripts.
    /// </summary>
    static int Make(string name, string components, string scripts) => OffalHost.Level.Add($"{name} | {components} | {scripts}");

    /// <summary>
    /// Frames as the host runs them: the player stands on the level, and the enemy holds still
    /// in the line of fire.
    /// </summary>
    static void Play(int count, float dt = 0.02f, bool shooting = false, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            OffalHost.Level.Place("Enemy 1", new Vector3(60f, 0f, 0f));
            Engine.SetInput(keys, shooting);
            Engine.Tick(dt);
            EngineInterface.FixedUpdateScript();
            EngineInterface.OnCollideStayScript(Engine.Player, World.Id("LEVEL"));
            EngineInterface.UpdateScript();
        }
    }

    /// <summary>
    /// Holds the trigger until done (a few seconds at most).
    /// </summary>
    static void Shoot(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Play(1, 0.02f, true);
        }
        Assert.True(done());
    }

    static OffalUI UI(string name) => GameObject.Find(name).GetComponent<OffalUI>();

    static void Click(string name) => EngineInterface.OnMouseClickScript(World.Id(name));
}
