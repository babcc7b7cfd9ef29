using OffalEngine;
using OffalScriptAPI;
using Xunit;

/// <summary>
/// Jobs 6 to 8: the player's movement and look, combat, and health, in the host's "Level1" slice.
/// </summary>
public class PlayerTests
{
    const float Dt = 0.02f;
    const float EnemyAhead = 300f;
    static HashSet<int> touching = new HashSet<int>();

    [Fact]
    public void PlayerLooksWalksSlidesJumpsAndWallRuns()
    {
        int player = Start();
        OffalPlayerCollider body = new GameObject(player).GetComponent<OffalPlayerCollider>();
        OffalCamera camera = new GameObject(player).GetComponent<OffalCamera>();

        // Look: yaw grows by delta x MouseSensitivity x 1.5.
        PlayerPrefs.SetFloat("MouseSensitivity", 0.2f);
        Step(1, dx: 30f);
        Assert.Equal(9f, camera.YawAngle, 3);

        // Walk: on the ground the velocity closes 1/6 of the way to camera front x 40 each step,
        // and the weapon bobs from side to side (in the air it would only rise).
        OffalTransform weapon = GameObject.Find("Weapon").GetComponent<OffalTransform>();
        float weaponRest = weapon.position.x;
        Step(10, new[] { KeyCode.KEY_W });
        Vector3 front = camera.GetFrontDirection();
        float speed = 40f * (1f - MathF.Pow(1f - 0.016666668f * 10f, 10));
        Assert.Equal(front.x * speed, body.velocity.x, 2);
        Assert.Equal(front.z * speed, body.velocity.z, 2);
        Assert.NotEqual(weaponRest, weapon.position.x, 3);

        // Ctrl above speed 23 slides, and the capsule shrinks to the crouch size over 0.2 s.
        Step(1, new[] { KeyCode.KEY_W, KeyCode.KEY_LCTRL });
        Assert.True(World.Field<bool>(Script(player), "isSliding"));
        Assert.Equal("2D SFX/Player Slide", Native.LastOneShot(player));
        Step(10, new[] { KeyCode.KEY_W, KeyCode.KEY_LCTRL });
        Assert.Equal(1f, body.CapsuleSize.x, 4);
        Assert.Equal(0.75f, body.CapsuleSize.y, 4);
        Step(12);
        Assert.Equal(4f, body.CapsuleSize.x, 4);

        // Ctrl at walking speed on the ground crouches.
        Step(1, new[] { KeyCode.KEY_W, KeyCode.KEY_LCTRL });
        Assert.True(body.velocity.Magnitude <= 23f);
        Assert.True(World.Field<bool>(Script(player), "isCrouching"));
        Assert.False(World.Field<bool>(Script(player), "isSliding"));
        Step(12);

        // Space jumps only on a step after a floor contact came in; entity 0 is no contact.
        Step(1, ground: 0);
        Step(1, new[] { KeyCode.KEY_SPACE });
        Assert.Equal(0f, body.velocity.y);
        Step(1, new[] { KeyCode.KEY_SPACE });
        Assert.Equal(90f, body.velocity.y);

        // Wall run: after the jump's 0.3 s, a vertical contact along the view, felt from the next
        // step on, runs at double speed, pulled 5 into the wall and sinking at 7 x 1.01.
        Step(16);
        Engine.SetContactNormal(World.Id("LEVEL"), new Vector3(0f, 0f, 1f));
        Step(2, new[] { KeyCode.KEY_W });
        Assert.Equal(80f, body.velocity.x, 3);
        Assert.Equal(-7.07f, body.velocity.y, 3);
        Assert.Equal(-5f, body.velocity.z, 3);
    }

    [Fact]
    public void PlayerSwapsShootsTheEnemyAndSlowsTime()
    {
        Start(EnemyAhead);
        int enemy = World.Id("Enemy 1");
        object weapon = World.Script(World.Id("Weapon"), "Weapon");

        // KEY_1 holds the shotgun already: no swap. KEY_2 swaps to the hand cannon (10 rounds).
        Step(1, new[] { KeyCode.KEY_1 });
        Assert.False(World.Field<bool>(weapon, "isSwitching"));
        Step(1, new[] { KeyCode.KEY_2 });
        Assert.True(World.Field<bool>(weapon, "isSwitching"));
        Assert.Equal("10", Native.FontText(World.Id("HUD_Ammo")));
        Step(25);
        Assert.False(World.Field<bool>(weapon, "isSwitching"));

        // A hand-cannon round does 45 at any range, spends one round and shows the hitmarker
        // (alpha 255, fading over 0.3 s from the same frame).
        Shoot();
        object enemyScript = World.Script(enemy, "EnemyRagdollScript");
        Assert.Equal(55f, World.Field<float>(enemyScript, "currentHealth"));
        Assert.Equal("9", Native.FontText(World.Id("HUD_Ammo")));
        Assert.Equal("9", Native.FontText(World.Id("HUD_DeagleAmmo")));
        Assert.Equal(255f * (1f - Dt / 0.3f), new GameObject(World.Id("Hitmarker")).GetComponent<OffalUI>().Alpha, 2);

        // Two more rounds, a second apart, kill it: 10 bullet time.
        Step(55);
        Shoot();
        Step(55);
        Shoot();
        Assert.Equal(0f, World.Field<float>(enemyScript, "currentHealth"));
        Assert.Equal("7", Native.FontText(World.Id("HUD_Ammo")));
        Assert.Equal("10%", Native.FontText(World.Id("HUD_BulletTime")));

        // A shot on an EnemyScript enemy (out of its sight of 150) damages it; the second kills it,
        // with six gibs and a hand or a leg around it.
        int other = OffalHost.Level.Add("Enemy 2 | OffalCapsuleCollider OffalAgent OffalAudioSource | EnemyScript");
        new GameObject(other).GetComponent<OffalCapsuleCollider>().Height = 16f;
        new GameObject(other).GetComponent<OffalCapsuleCollider>().Radius = 2f;
        EngineInterface.AwakeSpecificScript(other);
        object otherScript = World.Script(other, "EnemyScript");
        Step(55);
        OffalHost.Level.Place("Enemy 2", new Vector3(200f, 0f, 0f));
        Shoot();
        Assert.Equal(45f, World.Field<float>(otherScript, "currentHealth"));
        Step(55);
        OffalHost.Level.Place("Enemy 2", new Vector3(200f, 0f, 0f));
        Shoot();
        Assert.False(Engine.Exists(other));
        Assert.Equal(7, Physics.OverlapSphere(new Vector3(200f, 0f, 0f), 10f).Count(id => new GameObject(id).name.StartsWith("Gib")));

        // A shot on a kick door breaks it: the level music starts, parts fly out of the pool, and
        // the door is gone.
        OffalHost.Level.Add("*DoorParts | OffalBoxCollider | DestroyAfterDelay");
        int music = OffalHost.Level.Add("LevelBGM | OffalAudioSource | LevelBGM");
        int door = OffalHost.Level.Add("Kick Door | OffalBoxCollider | KickDoor");
        new GameObject(door).GetComponent<OffalTransform>().scale = new Vector3(2f, 10f, 10f);
        OffalHost.Level.Place("Kick Door", new Vector3(100f, 0f, 0f));
        EngineInterface.AwakeSpecificScript(music);
        EngineInterface.AwakeSpecificScript(door);
        Step(55);
        Shoot();
        Assert.False(Engine.Exists(door));
        Assert.True(Native.Playing(music));
        Assert.True(new GameObject(World.Id("DoorParts")).GetComponent<OffalBoxCollider>().velocity.Magnitude > 0f);

        // Shift: the time scale eases toward 0.2 over a second, SFX pitch halves.
        Step(1, new[] { KeyCode.KEY_LSHIFT });
        Assert.Equal(1f + (0.2f - 1f) * Dt, Physics.GetTimeScale(), 4);
        Assert.Equal(0.5f, Engine.BusPitches["SFX"]);
    }

    [Fact]
    public void PlayerIsHitHealedAndDiesIntoARetry()
    {
        int player = Start();
        int kit = World.Id("HealthKit");
        EngineInterface.OnMouseClickScript(World.Id("Right_Gamma"));
        float gamma = Effects.GetGamma();

        // The enemy sees the player, charges and fires a volley of three 7-damage shots. Held on
        // the player for three frames, each hits once.
        List<int> bullets = new List<int>();
        for (int frame = 0; frame < 200 && bullets.Count < 3; frame++)
        {
            Step(1);
            bullets = EnemyBullets();
        }
        Assert.Equal(3, bullets.Count);
        EngineInterface.OnCollideScript(bullets[0], 0);
        foreach (int bullet in bullets)
        {
            new GameObject(bullet).GetComponent<OffalTransform>().position = new GameObject(player).GetComponent<OffalTransform>().position;
            new GameObject(bullet).GetComponent<OffalBoxCollider>().velocity = new Vector3();
        }
        Step(3);
        Assert.Equal(79f, World.Field<float>(Script(player), "currentHealth"));
        Assert.Equal("79%", Native.FontText(World.Id("HUD_HP")));

        // The kit heals 30, capped at 100, and is used up.
        EngineInterface.OnTriggerEnterScript(kit, 0);
        Assert.True(Engine.Exists(kit));
        EngineInterface.OnTriggerEnterScript(kit, player);
        Assert.Equal("100%", Native.FontText(World.Id("HUD_HP")));
        Assert.False(Engine.Exists(kit));

        // Acid kills; 0.8 s later the scene reloads.
        EngineInterface.OnCollideScript(player, Engine.CreateEntity("Acid"));
        Assert.Equal("0%", Native.FontText(World.Id("HUD_HP")));
        Step(35);
        Assert.Null(Engine.RequestedScene);
        Step(10);
        Assert.Equal("Level1", Engine.RequestedScene);

        // The retry's reload starts the scene's effects afresh and keeps the options' gamma.
        OffalHost.Program.Load(Engine.RequestedScene);
        Assert.Equal(1f, Effects.GetSaturation());
        Assert.Equal(1f, Effects.GetBrightness());
        Assert.Equal(gamma, Effects.GetGamma());
    }

    /// <summary>
    /// The slice with its enemy that far ahead, run until its Cutscene has shown the HUD, which
    /// wakes the player's input.
    /// </summary>
    static int Start(float enemyAhead = 60f)
    {
        World.Level("Level1");
        touching.Clear();
        OffalHost.Level.Place("Enemy 1", new Vector3(enemyAhead, 0f, 0f));
        Step(30);
        Assert.True(World.Field<bool>(World.Script(World.Id("UIManager"), "UIManager"), "HudActive"));
        return Engine.Player;
    }

    /// <summary>
    /// Frames as the host runs them: input, clock, FixedUpdate, the host's contacts (the player
    /// on the level, or on the ground given, and enemy bullets), then Update.
    /// </summary>
    static void Step(int frames, KeyCode[] keys = null, bool fire = false, float dx = 0f, int ground = -1)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.SetInput(keys ?? new KeyCode[0], fire, false, dx, 0f);
            Engine.Tick(Dt);
            EngineInterface.FixedUpdateScript();
            touching = OffalHost.Program.ReportContacts(ground < 0 ? World.Id("LEVEL") : ground, touching);
            EngineInterface.UpdateScript();
        }
    }

    /// <summary>
    /// Puts the enemy back on the line of fire, beyond its own sight of 160 so that it never
    /// fires back, and fires one round.
    /// </summary>
    static void Shoot()
    {
        OffalHost.Level.Place("Enemy 1", new Vector3(EnemyAhead, 0f, 0f));
        Step(1, fire: true);
    }

    static object Script(int player) => World.Script(player, "PlayerScript");

    /// <summary>
    /// The pooled enemy bullets that are out and armed.
    /// </summary>
    static List<int> EnemyBullets()
    {
        var container = (System.Collections.IDictionary)World.ScriptType("EnemyBullet").GetField("container_EnemyBullet").GetValue(null);
        List<int> armed = new List<int>();
        foreach (System.Collections.DictionaryEntry bullet in container)
        {
            if (Native.Active((int)bullet.Key) && World.Field<float>(bullet.Value, "damage") > 0f) armed.Add((int)bullet.Key);
        }
        return armed;
    }
}
