using OffalEngine;
using OffalScriptAPI;
using Xunit;

/// <summary>
/// Jobs 9 to 11: enemies, pickups, doors and triggers, on the host's Level1 slice with the real scripts.
/// </summary>
public unsafe class WorldTests
{
    [Fact]
    public void EnemySpotsAndShootsLosesALegDiesAndDiesInLava()
    {
        World.Fresh("Level1");
        OffalHost.Level.Build("Level1");
        int enemy = World.Id("Enemy 1");
        int upperLeg = Engine.CreateEntity("Enemy 1 UpperLLeg", "UpperLLeg");
        int lowerLeg = Engine.CreateEntity("Enemy 1 LowerLLeg", "LowerLLeg");
        int head = Engine.CreateEntity("Enemy 1 Head", "Head");
        OffalLib.RagdollComponent* ragdoll = Ragdoll(enemy, upperLeg, lowerLeg, head);
        // Out of sight; Acid looks for the script on an "Enemy" entity tagged LowerTorso.
        int swimmer = Enemy("Enemy 2", new Vector3(-500f, 0f, 0f), "LowerTorso");
        int acid = Engine.CreateEntity("Acid");
        Engine.AddComponent<OffalAudioSource>(acid);
        Engine.AttachScript(acid, "Acid");
        EngineInterface.AwakeScript();
        object script = World.Script(enemy, "EnemyRagdollScript");

        // Sees the player (0.5 s alert), closes in, charges 1 s and fires a pooled bullet at it.
        List<int> bullets = new List<int>();
        for (int frame = 0; frame < 200 && bullets.Count == 0; frame++)
        {
            World.Frames(1);
            bullets = Pooled("EnemyBullet", 10);
        }
        Assert.Equal("ATTACKING", World.Field<object>(script, "currentState").ToString());
        // Meanwhile it has turned its front to the direction it is given, away from the player.
        Vector3 away = new GameObject(enemy).GetComponent<OffalTransform>().position - new GameObject(Engine.Player).GetComponent<OffalTransform>().position;
        away.y = 0f;
        Assert.True(Vector3.Dot(new GameObject(enemy).GetComponent<OffalTransform>().GetFrontDirection(), away.Normalized) > 0.99f);
        Vector3 velocity = new GameObject(bullets[0]).GetComponent<OffalBoxCollider>().velocity;
        Assert.Equal(100f, velocity.Magnitude, 2);
        Assert.True(velocity.x < -90f);
        EngineInterface.OnCollideScript(bullets[0], Engine.Player);
        Assert.Equal(93f, World.Field<float>(World.Script(Engine.Player, "PlayerScript"), "currentHealth"));
        Assert.Equal("PACING", World.Field<object>(World.Script(swimmer, "EnemyRagdollScript"), "currentState").ToString());
        Assert.Null(Call(World.Script(World.Id("ObjectPool"), "ObjectPool"), "GetObject", new Vector3(), "No Such Prefab"));

        // An upper-leg hit of 25 also takes the lower leg's 25: it comes off and the enemy falls,
        // then crawls 0.4 s later.
        Call(script, "TakeDamage", upperLeg, 25f, new Vector3(60f, 2f, 0f));
        Assert.Equal("RAGDOLL", World.Field<object>(script, "currentState").ToString());
        Assert.True(ragdoll->m_Active);
        Assert.Equal(2, ragdoll->m_PartCount);
        Assert.Contains(lowerLeg, World.Field<HashSet<int>>(script, "detachedBodyParts"));
        Assert.Equal(75f, World.Field<float>(script, "currentHealth"));
        Assert.Equal(3, Enumerable.Range(1, 7).Sum(part => Pooled($"Part {part}", 5).Count));
        World.Frames(25);
        Assert.Equal("CRAWLING", World.Field<object>(script, "currentState").ToString());
        Assert.False(ragdoll->m_Active);

        // A head hit counts 1.8 times: 45 becomes 81, past the 75 left.
        Call(script, "TakeDamage", head, 45f, new Vector3(60f, 14f, 0f));
        Assert.Equal("DEAD", World.Field<object>(script, "currentState").ToString());
        Assert.Equal(0f, World.Field<float>(script, "currentHealth"));
        Assert.True(ragdoll->m_Active);
        Assert.True(Engine.Get<OffalLib.CapsuleCollider>(enemy)->m_Destroyed);
        Assert.Equal("2D SFX/Eliminate", Native.LastOneShot(enemy));
        Assert.Equal(10f, World.Field<float>(World.Script(Engine.Player, "PlayerScript"), "bulletTimeMeter"));
        Assert.Equal("10%", Native.FontText(World.Id("HUD_BulletTime")));

        // Bullet time tints the living enemy red, and the tint holds from one frame to the next.
        World.Frames(2, 0.02f, KeyCode.KEY_LSHIFT);
        Assert.True(new GameObject(swimmer).GetComponent<OffalModel>().GetTint() == new Vector4(1f, 0f, 0f, 1f));
        World.Frames(1, 0.02f, KeyCode.KEY_LSHIFT);
        Assert.True(new GameObject(swimmer).GetComponent<OffalModel>().GetTint() == new Vector4(1f, 0f, 0f, 1f));
        float meter = World.Field<float>(World.Script(Engine.Player, "PlayerScript"), "bulletTimeMeter");

        // Lava kills without the bullet-time reward or the ragdoll.
        EngineInterface.OnTriggerEnterScript(acid, 0);
        EngineInterface.OnTriggerEnterScript(acid, swimmer);
        object swimming = World.Script(swimmer, "EnemyRagdollScript");
        Assert.Equal("DEAD", World.Field<object>(swimming, "currentState").ToString());
        Assert.Equal(0f, World.Field<float>(swimming, "currentHealth"));
        Assert.False(Engine.Get<OffalLib.RagdollComponent>(swimmer)->m_Active);
        Assert.Equal(meter, World.Field<float>(World.Script(Engine.Player, "PlayerScript"), "bulletTimeMeter"));
    }

    [Fact]
    public void MachineGunnerKilledWhileReloadingStaysDead()
    {
        World.Fresh("Level1");
        OffalHost.Level.Build("Level1");
        OffalHost.Level.Place("Enemy 1", new Vector3(60f, 0f, 2000f));
        int gunner = Enemy("Enemy 3 Machine", new Vector3(60f, 0f, 0f));
        int leg = Engine.CreateEntity("Enemy 3 LowerLLeg", "LowerLLeg");
        int head = Engine.CreateEntity("Enemy 3 Head", "Head");
        Ragdoll(gunner, leg, head);
        EngineInterface.AwakeScript();
        object script = World.Script(gunner, "EnemyRagdollScript");

        // It fires its belt of 20 and starts the reload, 3 s on the wall clock; meanwhile it loses a
        // leg and dies, and once the reload is over it is still dead.
        for (int frame = 0; frame < 500 && World.Field<object>(script, "currentState").ToString() != "MACHINE_RELOADING"; frame++)
        {
            World.Frames(1);
        }
        Assert.Equal("MACHINE_RELOADING", World.Field<object>(script, "currentState").ToString());
        Call(script, "TakeDamage", leg, 25f, new Vector3(60f, 2f, 0f));
        Assert.Equal("RAGDOLL", World.Field<object>(script, "currentState").ToString());
        Call(script, "TakeDamage", head, 45f, new Vector3(60f, 14f, 0f));
        Assert.Equal("DEAD", World.Field<object>(script, "currentState").ToString());
        Thread.Sleep(3500);
        Assert.Equal("DEAD", World.Field<object>(script, "currentState").ToString());
    }

    [Fact]
    public void PickupsGiveAmmoByNameAndHealOnlyAHurtPlayer()
    {
        World.Fresh("Level1");
        OffalHost.Level.Build("Level1");
        int rifleAmmo = Engine.CreateEntity("Pickup_Assault Rifle");
        Engine.AddComponent<OffalAudioSource>(rifleAmmo);
        Engine.AttachScript(rifleAmmo, "AmmoPickup");
        EngineInterface.AwakeScript();
        World.Frames(50);
        int player = Engine.Player, ammo = World.Id("Pickup_Hand Cannon"), kit = World.Id("HealthKit");
        // The kit bobs with the time elapsed: a second in, sin(1 x 0.5) above its start.
        Assert.Equal(MathF.Sin(0.5f), new GameObject(kit).GetComponent<OffalTransform>().position.y, 3);

        EngineInterface.OnTriggerEnterScript(ammo, 0);
        EngineInterface.OnTriggerEnterScript(ammo, World.Id("Enemy 1"));
        Assert.True(Engine.Exists(ammo));
        EngineInterface.OnTriggerEnterScript(ammo, player);
        Assert.Equal("20", Native.FontText(World.Id("HUD_DeagleAmmo")));
        Assert.Equal("Pickup_Deagle.png", Native.Image(World.Id("HUD_Pickup")));
        Assert.False(Engine.Exists(ammo));
        EngineInterface.OnTriggerEnterScript(rifleAmmo, player);
        Assert.Equal("110", Native.FontText(World.Id("HUD_RifleAmmo")));
        Assert.Equal("Pickup_Assault Rifle.png", Native.Image(World.Id("HUD_Pickup")));
        Assert.False(Engine.Exists(rifleAmmo));

        // At full health the kit stays for later; hurt, the player gets 30 back and the kit goes.
        object playerScript = World.Script(player, "PlayerScript");
        EngineInterface.OnTriggerEnterScript(kit, player);
        Assert.True(Engine.Exists(kit));
        Assert.Equal("Pickup_Assault Rifle.png", Native.Image(World.Id("HUD_Pickup")));
        Call(playerScript, "TakeDamage", 50f, new GameObject(kit).GetComponent<OffalTransform>());
        EngineInterface.OnTriggerEnterScript(kit, player);
        Assert.Equal(80f, World.Field<float>(playerScript, "currentHealth"));
        Assert.Equal("Pickup_Health.png", Native.Image(World.Id("HUD_Pickup")));
        Assert.False(Engine.Exists(kit));
    }

    [Fact]
    public void DoorsOpenForThePlayerAndWhenTheirEnemiesAreDead()
    {
        World.Fresh("Level1");
        OffalHost.Level.Build("Level1");
        int shutter = Entity("Shutter Door 3", "ShutterDoor", typeof(OffalAudioSource));
        int light = Entity("Shutter Door Light 3", null, typeof(OffalLight));
        int guard = Enemy("Enemy 2 [Shutter Door 3]", new Vector3(-500f, 0f, 0f));
        int locked = Entity("Locked Door Trigger [Shutter Door 3]", "LockedDoorTrigger");
        int trigger = Entity("Trigger", "Trigger", typeof(OffalAudioSource));
        int lift = Entity("Intro Lift Door", "IntroLiftDoor", typeof(OffalBoxCollider), typeof(OffalAudioSource));
        int bgm = Entity("BGM Audio", null, typeof(OffalAudioSource));
        // The slice's enemy stays out of sight: its refire would wait on the wall clock past the test.
        OffalHost.Level.Place("Enemy 1", new Vector3(60f, 0f, 2000f));
        EngineInterface.AwakeScript();
        World.Frames(1);
        int player = Engine.Player, proximity = World.Id("Proximity Door Trigger 1"), door = World.Id("Proximity Door 1");
        int subtitle = World.Id("Subtitle_Locked");
        object shutterScript = World.Script(shutter, "ShutterDoor");
        Assert.Equal(new List<int> { guard }, World.Field<List<int>>(shutterScript, "enemies"));

        EngineInterface.OnTriggerEnterScript(proximity, 0);
        EngineInterface.OnTriggerEnterScript(proximity, World.Id("Enemy 1"));
        Assert.False(Native.Playing(door));
        EngineInterface.OnTriggerEnterScript(proximity, player);
        Assert.Equal("3D SFX/Proximity Door Open", Native.Clip(door));

        // The level trigger asks for a weapon switch; the locked door's trigger shows its subtitle while the door is shut.
        EngineInterface.OnTriggerEnterScript(trigger, player);
        Assert.True(World.Field<bool>(World.Script(player, "PlayerScript"), "checkingForSwitch"));
        Assert.Equal("Subtitle_Weapon.png", Native.Image(subtitle));
        EngineInterface.OnTriggerEnterScript(locked, 0);
        EngineInterface.OnTriggerEnterScript(locked, player);
        Assert.Equal("Subtitle_Locked.png", Native.Image(subtitle));
        Assert.Equal(100f, new GameObject(subtitle).GetComponent<OffalUI>().Alpha);

        // Killing the door's only enemy hides the subtitle, turns its light green and, 1 s later, lifts it 22 over 2 s.
        Call(World.Script(guard, "EnemyRagdollScript"), "TakeDamage", guard, 150f, new Vector3(-500f, 2f, 0f));
        Assert.Empty(World.Field<List<int>>(shutterScript, "enemies"));
        Assert.Equal(0f, new GameObject(subtitle).GetComponent<OffalUI>().Alpha);
        Assert.Equal(1f, Engine.Get<OffalLib.LightComponent>(light)->m_Colour.y);
        EngineInterface.OnTriggerEnterScript(locked, player);
        Assert.Equal(0f, new GameObject(subtitle).GetComponent<OffalUI>().Alpha);

        // The intro lift lands at 3 s, shakes 0.5 s, waits 1 s, then slides its door for 1 s and starts the music.
        World.Frames(300);
        Assert.Equal(22f, new GameObject(shutter).GetComponent<OffalTransform>().position.y, 3);
        Assert.Equal("3D SFX/Shutter Door Open", Native.Clip(shutter));
        Assert.Equal(22f, new GameObject(door).GetComponent<OffalTransform>().position.y, 2);
        Assert.True(new GameObject(lift).GetComponent<OffalTransform>().position.x > 0f);
        Assert.Equal("3D SFX/Elevator Door Open", Native.LastOneShot(lift));
        Assert.True(Native.Playing(bgm));

        EngineInterface.OnTriggerExitScript(proximity, player);
        World.Frames(40);
        Assert.Equal("3D SFX/Proximity Door Close", Native.Clip(door));
        Assert.Equal(0f, new GameObject(door).GetComponent<OffalTransform>().position.y, 2);
    }

    /// <summary>
    /// An entity with the given components and script (null for none), added before the scripts awaken.
    /// </summary>
    static int Entity(string name, string script, params Type[] components)
    {
        return OffalHost.Level.Add($"{name} | {string.Join(" ", components.Select(component => component.Name))} | {script}");
    }

    /// <summary>
    /// An enemy as the host's slice builds one, added before the scripts awaken.
    /// </summary>
    static int Enemy(string name, Vector3 position, string tag = "")
    {
        int id = Engine.CreateEntity(name, tag);
        OffalCapsuleCollider capsule = Engine.AddComponent<OffalCapsuleCollider>(id);
        capsule.Height = 16f;
        capsule.Radius = 2f;
        Engine.AddComponent<OffalAgent>(id);
        Engine.AddComponent<OffalAudioSource>(id);
        Engine.AddComponent<OffalRagdoll>(id);
        Engine.AddComponent<OffalAnimation>(id);
        Engine.AddComponent<OffalModel>(id);
        Engine.AddComponent<OffalParticle>(id);
        Engine.AttachScript(id, "EnemyRagdollScript");
        new GameObject(id).GetComponent<OffalTransform>().position = position;
        return id;
    }

    /// <summary>
    /// The enemy's ragdoll with these parts, as the engine fills them from the skeleton.
    /// </summary>
    static OffalLib.RagdollComponent* Ragdoll(int enemy, params int[] parts)
    {
        OffalLib.RagdollComponent* ragdoll = Engine.Get<OffalLib.RagdollComponent>(enemy);
        ragdoll->m_PartCount = parts.Length;
        for (int i = 0; i < parts.Length; i++)
        {
            ragdoll->m_Parts[i] = (uint)parts[i];
        }
        return ragdoll;
    }

    /// <summary>
    /// The active clones of a pooled prefab, which the pool names prefab + index.
    /// </summary>
    static List<int> Pooled(string prefab, int size)
    {
        return Enumerable.Range(0, size).Select(i => World.Id(prefab + i)).Where(id => id != 0 && Native.Active(id)).ToList();
    }

    static object Call(object script, string method, params object[] args)
    {
        return script.GetType().GetMethod(method).Invoke(script, args);
    }
}
