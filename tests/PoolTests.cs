/*
 * Tests the object pool and the level's ambience scripts by running frames through the World
 * helper and reading script state by reflection. The pool test loads Level1, takes objects from
 * its queues, then lets each one's timer send it back, and checks one manual return, an unknown
 * prefab and a foreign object. The ambience test builds Level1, creates the music, lights, planet
 * and target entities by hand, and wakes them with one AwakeScript call. It then checks 100 frames
 * of light intensities, console output and the planet's approach. The helpers at the end reach the
 * pool's queues and its GetObject and ReturnObject methods by reflection.
 */
using OffalEngine;
using OffalScriptAPI;
using Xunit;

/// <summary>
/// Jobs 15 and 16: the object pool, and the level's ambience (music, lights, planet, target).
/// </summary>
public unsafe class PoolTests
{
    [Fact]
    public void PoolHandsOutObjectsAndTakesThemBackAfterTheirTimers()
    {
        World.Level("Level1");
        World.Frames(1);
        object pool = World.Script(World.Id("ObjectPool"), "ObjectPool");
        // After one frame the engine has had exactly one model request.
        Assert.Equal(1, Engine.ModelRequests);
        int spark = World.Id("Sparks0");
        Assert.False(Native.Active(spark));
        // An idle pooled object is inactive and parked at z -9999.
        Assert.Equal(-9999f, Position(spark).z);
        Assert.Equal(10, Count(pool, "SparksPool"));

        GameObject sparks = Get(pool, new Vector3(1f, 2f, 3f), "Sparks");
        GameObject shell = Get(pool, new Vector3(4f, 5f, 6f), "Shotgun Shell");
        GameObject part = Get(pool, new Vector3(7f, 8f, 9f), "Part 3");
        Assert.Equal(spark, sparks.GetEntityID());
        Assert.True(Native.Active(spark));
        Assert.Equal(new Vector3(1f, 2f, 3f), Position(spark));
        Assert.Equal("Shotgun Shell0", shell.name);
        Assert.Equal(new Vector3(4f, 5f, 6f), Position(shell.GetEntityID()));
        Assert.False(Engine.Get<OffalLib.BoxColliderComponent>(shell.GetEntityID())->m_Static);
        Assert.Equal(9, Count(pool, "SparksPool"));

        // Sparks last 0.17 s and shrink from 0.05 s to the end: at 0.12 s, 7/12 of the way down.
        // Each goes back on the frame after.
        World.Frames(7);
        // A spark starts at scale 0.01. At 0.12 s it is 0.07 s into a 0.12 s shrink, which leaves
        // 5/12 of its size, about 0.00417.
        Assert.Equal(0.01f * (1f - 0.07f / 0.12f), new GameObject(spark).GetComponent<OffalTransform>().scale.x, 1e-4);
        World.Frames(2);
        // At 0.17 s the spark is still out; it goes back only on the following frame.
        Assert.True(Native.Active(spark));
        World.Frames(1);
        Assert.False(Native.Active(spark));
        Assert.Equal(-9999f, Position(spark).z);
        Assert.Equal(10, Count(pool, "SparksPool"));

        // Shells and parts (DestroyAfterDelay) wait 3 s, then sink one unit a second for 3 s.
        World.Frames(215);
        Assert.True(Native.Active(shell.GetEntityID()));
        Assert.True(Native.Active(part.GetEntityID()));
        // The shell started at y 5 and the part at y 8. Halfway through the 3 s sink, each is 1.5
        // units lower.
        Assert.Equal(5f - 1.5f, Position(shell.GetEntityID()).y, 0.05);
        Assert.Equal(8f - 1.5f, Position(part.GetEntityID()).y, 0.05);
        // These frames finish the sink, and both objects return to their queues.
        World.Frames(80);
        Assert.False(Native.Active(shell.GetEntityID()));
        Assert.True(Engine.Get<OffalLib.BoxColliderComponent>(shell.GetEntityID())->m_Static);
        Assert.Equal(10, Count(pool, "ShotgunShellspool"));
        Assert.False(Native.Active(part.GetEntityID()));
        // PartPools keys its queues by prefab name, and the "Part 3" queue is full again at 5.
        Assert.Equal(5, ((System.Collections.ICollection)World.Field<System.Collections.IDictionary>(pool, "PartPools")["Part 3"]).Count);

        GameObject casing = Get(pool, new Vector3(), "Hand Cannon Casing");
        // The casing queue holds 40, so one casing out leaves 39.
        Assert.Equal(39, Count(pool, "HandCannonCasingPool"));
        Return(pool, casing);
        Assert.False(Native.Active(casing.GetEntityID()));
        Assert.Equal(40, Count(pool, "HandCannonCasingPool"));

        // Harmless mistakes: a prefab no pool holds, and returning an object that belongs to no pool.
        Assert.Null(Get(pool, new Vector3(), "Rocket"));
        int crate = Engine.CreateEntity("Crate");
        Engine.AddComponent<OffalBoxCollider>(crate);
        // ReturnObject still deactivates and parks an object that no pool holds, but it adds it to
        // no queue.
        Return(pool, new GameObject(crate));
        Assert.False(Native.Active(crate));
        Assert.Equal(-9999f, Position(crate).z);
        Assert.Equal(40, Count(pool, "HandCannonCasingPool"));
    }

    [Fact]
    public void MusicLightsPlanetAndTargetRunThroughFrames()
    {
        World.Fresh("Level1");
        OffalHost.Level.Build("Level1");
        int music = Engine.CreateEntity("BGM Audio");
        Engine.AddComponent<OffalAudioSource>(music).clip = "BGM/Level1";
        int bomb = Engine.CreateEntity("Bomb Light");
        int warning = Engine.CreateEntity("Warning Light");
        OffalLight bombLight = Engine.AddComponent<OffalLight>(bomb);
        OffalLight warningLight = Engine.AddComponent<OffalLight>(warning);
        int planet = Engine.CreateEntity("Planet");
        OffalHost.Level.Place("Planet", new Vector3(1000f, 0f, 0f));
        int target = Engine.CreateEntity("Target");
        Engine.AttachScript(music, "LevelBGM");
        Engine.AttachScript(bomb, "BombLightFlicker");
        Engine.AttachScript(warning, "WarningLightFlicker");
        Engine.AttachScript(planet, "Planet");
        Engine.AttachScript(target, "Target");
        // The lights start at their start values, 4 and 100, before any frame runs.
        EngineInterface.AwakeScript();
        Assert.Equal(4f, bombLight.Intensity);
        Assert.Equal(100f, warningLight.Intensity);

        object bgm = World.Script(music, "LevelBGM");
        // PlayBGM and LowerVol are called directly by reflection; LowerVol leaves the volume at
        // 0.3.
        bgm.GetType().GetMethod("PlayBGM").Invoke(bgm, null);
        bgm.GetType().GetMethod("LowerVol").Invoke(bgm, null);
        Assert.True(Native.Playing(music));
        Assert.Equal("BGM/Level1", Native.Clip(music));
        Assert.Equal(0.3f, Engine.Get<OffalLib.AudioSourceComponent>(music)->m_Volume);

        // Intensity = Lerp(start, end, (sin(t * speed) + 1) / 2): bomb 4..1 at speed 1.5, warning 100..10 at speed 5.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        float bombLow = 4f, bombHigh = 1f, warningLow = 100f, warningHigh = 10f;
        try
        {
            for (int frame = 1; frame <= 100; frame++)
            {
                World.Frames(1, 0.05f);
                // At frame 1, t = 0.05 s: sin(0.075) ≈ 0.075, so the bomb light is 4 - 3 × 0.5375
                // ≈ 2.39.
                Assert.Equal(4f - 3f * (MathF.Sin(frame * 0.05f * 1.5f) + 1f) / 2f, bombLight.Intensity, 1e-3);
                Assert.Equal(100f - 90f * (MathF.Sin(frame * 0.05f * 5f) + 1f) / 2f, warningLight.Intensity, 1e-2);
                bombLow = Math.Min(bombLow, bombLight.Intensity);
                bombHigh = Math.Max(bombHigh, bombLight.Intensity);
                warningLow = Math.Min(warningLow, warningLight.Intensity);
                warningHigh = Math.Max(warningHigh, warningLight.Intensity);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        // Over 5 s the bomb's phase reaches 7.5 rad and the warning's 25 rad, so both lights sweep
        // a full cycle and come near both ends. The low trackers start at the top of each range
        // and the high trackers at the bottom, so any real value replaces them.
        Assert.InRange(bombLow, 1f, 1.05f);
        Assert.InRange(bombHigh, 3.95f, 4f);
        Assert.InRange(warningLow, 10f, 10.5f);
        Assert.InRange(warningHigh, 99.5f, 100f);
        // A running script prints "Lol" once per frame, which gives 100 lines.
        Assert.Equal(100, printed.ToString().Split(Environment.NewLine).Count(line => line == "Lol"));

        // Each frame the planet closes 5% of dt of the way from where it is toward the player.
        Vector3 player = Position(Engine.Player);
        // Each frame keeps 1 - 0.05 × 0.05 = 0.9975 of the gap to the player. After 100 frames
        // that is about 0.779 of the gap.
        Assert.Equal(player.x + (1000f - player.x) * MathF.Pow(1f - 0.05f * 0.05f, 100), Position(planet).x, 1e-2);
    }

    static Vector3 Position(int entity) => new GameObject(entity).GetComponent<OffalTransform>().position;

    static int Count(object pool, string queue) => ((System.Collections.ICollection)World.Field<object>(pool, queue)).Count;

    static GameObject Get(object pool, Vector3 position, string prefab)
    {
        // GetObject returns null for a prefab that no pool holds.
        return (GameObject)pool.GetType().GetMethod("GetObject").Invoke(pool, new object[] { position, prefab });
    }

    static void Return(object pool, GameObject obj)
    {
        pool.GetType().GetMethod("ReturnObject").Invoke(pool, new object[] { obj });
    }
}
