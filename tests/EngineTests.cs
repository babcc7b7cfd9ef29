/*
 * Each test starts from World.Fresh with a scene name and builds its entities by hand with
 * Engine.CreateEntity, AddComponent and AttachScript. EngineInterface.AwakeScript is called only
 * after all of a test's scripts are attached. Time then moves on through World.Frames, and
 * physics, trigger and mouse events go straight through EngineInterface to the receiving entity's
 * scripts. The asserts read the results back from transforms, UI alpha, audio clips, button
 * images, PlayerPrefs and the scripts' shared dictionary.
 */
using OffalEngine;
using OffalScriptAPI;
using Xunit;

/// <summary>
/// Jobs 1 to 4: the engine's side of the scripts, through EngineInterface and the real scripts.
/// </summary>
public class EngineTests
{
    [Fact]
    public void ScriptsAttachByNameAwakeAndStartOnceBeforeUpdate()
    {
        World.Fresh("Level1");
        // Engine.Player is set because Planet moves toward the player, and putting the player 100
        // units out along z makes one step measurable.
        int player = Engine.CreateEntity("Player");
        Engine.Player = player;
        new GameObject(player).GetComponent<OffalTransform>().position = new Vector3(0f, 0f, 100f);
        int planet = Engine.CreateEntity("Planet");
        int screen = Engine.CreateEntity("BlackScreen");
        OffalUI ui = Engine.AddComponent<OffalUI>(screen);

        // AttachScript accepts a namespace-qualified name and a name padded with spaces, and it
        // reports an unknown name by returning false instead of throwing.
        Assert.True(Engine.AttachScript(planet, "ExodusScripts.Planet"));
        Assert.True(Engine.AttachScript(screen, " FadeInOut "));
        Assert.False(Engine.AttachScript(screen, "NoSuchScript"));
        EngineInterface.AwakeScript();

        // FadeInOut.Start fades out over one second in a level; Planet moves 5% of dt toward the player.
        World.Frames(1, 0.1f);
        // A one-second fade checked after one 0.1 s frame leaves 90, so alpha drops by 10 per such
        // frame. The planet's z follows from 100 × 0.05 × 0.1 = 0.5.
        Assert.Equal(90f, ui.Alpha, 3);
        Assert.Equal(0.5f, new GameObject(planet).GetComponent<OffalTransform>().position.z, 3);
        // Eleven frames make 1.1 s, which is past the one-second fade. Because alpha is expected
        // at exactly 0, the fade must stop at zero rather than go negative.
        World.Frames(10, 0.1f);
        Assert.Equal(0f, ui.Alpha, 3);
    }

    [Fact]
    public void EventsReachOnlyTheEntitysScripts()
    {
        World.Fresh("Level1");
        int player = Engine.CreateEntity("Player");
        Engine.Player = player;
        int door = Engine.CreateEntity("Proximity Door 4");
        int trigger = Engine.CreateEntity("Proximity Door Trigger 4");
        int casing = Engine.CreateEntity("Hand Cannon Casing");
        Engine.AddComponent<OffalAudioSource>(door);
        Engine.AddComponent<OffalAudioSource>(casing);
        Engine.AddComponent<OffalBoxCollider>(casing);
        int button = Engine.CreateEntity("Button_Fullscreen");
        Engine.AddComponent<OffalUI>(button);
        Engine.AddComponent<OffalAudioSource>(button);
        Engine.AttachScript(door, "ProximityDoor");
        Engine.AttachScript(trigger, "ProximityDoorTrigger");
        Engine.AttachScript(casing, "HandCannonCasings");
        Engine.AttachScript(button, "UIButton");
        EngineInterface.AwakeScript();

        // The first call has no other entity (0), and the second sends the event to the player,
        // which carries no script. Both must pass without throwing. After the third, with the
        // player entering the trigger, the door has to rise above 21 within 20 frames and then
        // sink below 1 within 20 frames after the exit.
        EngineInterface.OnTriggerEnterScript(trigger, 0);
        EngineInterface.OnTriggerEnterScript(player, trigger);
        EngineInterface.OnTriggerEnterScript(trigger, player);
        World.Frames(20);
        Assert.True(new GameObject(door).GetComponent<OffalTransform>().position.y > 21f);
        EngineInterface.OnTriggerExitScript(trigger, player);
        World.Frames(20);
        Assert.True(new GameObject(door).GetComponent<OffalTransform>().position.y < 1f);

        // In this sequence, touching the player, staying on it and leaving the door play nothing
        // after a frame. The collide with the door then sets the casing's drop clip.
        EngineInterface.OnCollideScript(casing, player);
        EngineInterface.OnCollideStayScript(casing, player);
        EngineInterface.OnCollideExitScript(casing, door);
        World.Frames(1);
        Assert.False(Native.Playing(casing));
        EngineInterface.OnCollideScript(casing, door);
        World.Frames(1);
        Assert.Equal("3D SFX/Hand Cannon Casing Drop", Native.Clip(casing));

        // Hover shows the hover image. Hold then click turns the setting on, stores Fullscreen as
        // true in PlayerPrefs and shows the On image. Hover exit keeps the On image, and hovering
        // again shows the hover image over it.
        EngineInterface.OnMouseHoverScript(button);
        Assert.Equal("Fullscreen_Hover.png", Native.Image(button));
        EngineInterface.OnMouseHoldScript(button);
        EngineInterface.OnMouseClickScript(button);
        Assert.True(PlayerPrefs.GetBool("Fullscreen", false));
        Assert.Equal("Fullscreen_On.png", Native.Image(button));
        EngineInterface.OnMouseHoverExitScript(button);
        Assert.Equal("Fullscreen_On.png", Native.Image(button));
        EngineInterface.OnMouseHoverScript(button);
        Assert.Equal("Fullscreen_Hover.png", Native.Image(button));
    }

    [Fact]
    public void UnloadReloadAndDestroyDropTheScripts()
    {
        World.Fresh("Level1");
        int shell = Engine.CreateEntity("Hand Cannon Casing");
        int other = Engine.CreateEntity("Hand Cannon Casing");
        Engine.AttachScript(shell, "HandCannonCasings");
        Engine.AttachScript(other, "HandCannonCasings");
        EngineInterface.AwakeScript();
        // The casings share one dictionary, read by reflection from the first script, that maps
        // entity id to script instance. The two attached casings give a count of 2.
        object old = World.Script(shell, "HandCannonCasings");
        var casings = (System.Collections.IDictionary)World.Field<object>(old, "container_HandCannonCasings");
        Assert.Equal(2, casings.Count);

        // Destroying one casing drops its script, and Find by the shared name then returns the
        // remaining casing.
        OffalObject.Destroy(new GameObject(other));
        Assert.Null(World.Script(other, "HandCannonCasings"));
        Assert.Equal(shell, GameObject.Find("Hand Cannon Casing").GetEntityID());

        // The dictionary reference taken before the unload no longer holds the shell afterwards,
        // and the entity has no script left.
        EngineInterface.UnloadScript();
        Assert.False(casings.Contains(shell));
        Assert.Null(World.Script(shell, "HandCannonCasings"));

        // The old script, still referenced, keeps its assembly loaded across Reload; a script
        // attached afterwards is of the newly loaded one.
        EngineInterface.Reload();
        Assert.True(Engine.AttachScript(shell, "HandCannonCasings"));
        Assert.NotSame(old.GetType().Assembly, World.Script(shell, "HandCannonCasings").GetType().Assembly);
    }

    [Fact]
    public void ComponentsFindInstantiateAndDestroy()
    {
        World.Fresh("Level1");
        // The second argument of CreateEntity is the tag, which is read back two lines below.
        int crate = Engine.CreateEntity("Crate", "Level");
        Engine.AddComponent<OffalTransform>(crate).position = new Vector3(1f, 2f, 3f);
        Assert.Equal(2f, GameObject.Find("Crate").GetComponent<OffalTransform>().position.y);
        Assert.Equal("Level", GameObject.Find("Crate").tag);
        // For a component the entity lacks, GetComponent yields a value that tests false.
        Assert.False(GameObject.Find("Crate").GetComponent<OffalUI>());
        // Renaming through the GameObject changes what Find matches. The old name then gives a
        // GameObject with entity id 0, not null.
        GameObject.Find("Crate").name = "Box";
        Assert.Equal(0, GameObject.Find("Crate").GetEntityID());
        Assert.Equal(crate, GameObject.Find("Box").GetEntityID());

        // A prefab with a scaled transform, a collider and the casing script is not returned by
        // Find, which gives id 0 for its name.
        int prefab = Engine.CreatePrefab("Hand Cannon Casing");
        Engine.AddComponent<OffalTransform>(prefab).scale = new Vector3(2f, 2f, 2f);
        Engine.AddComponent<OffalBoxCollider>(prefab);
        Engine.AttachScript(prefab, "HandCannonCasings");
        Assert.Equal(0, GameObject.Find("Hand Cannon Casing").GetEntityID());

        // Instantiate by prefab name makes an entity that Find does return. The clone copies the
        // prefab's transform scale, gets its own collider rather than the prefab's, and has its
        // own script registered in the shared dictionary under the clone's id.
        GameObject clone = OffalObject.Instantiate("Hand Cannon Casing");
        Assert.Equal(clone.GetEntityID(), GameObject.Find("Hand Cannon Casing").GetEntityID());
        Assert.Equal(2f, clone.GetComponent<OffalTransform>().scale.x);
        Assert.NotEqual(new GameObject(prefab).GetComponent<OffalBoxCollider>().GetEntityID(), clone.GetComponent<OffalBoxCollider>().GetEntityID());
        object script = World.Script(clone.GetEntityID(), "HandCannonCasings");
        Assert.Same(script, ((System.Collections.IDictionary)World.Field<object>(script, "container_HandCannonCasings"))[clone.GetEntityID()]);
        // An unknown prefab name gives a GameObject with id 0 instead of throwing.
        Assert.Equal(0, OffalObject.Instantiate("No Such Prefab").GetEntityID());

        // Destroy removes the entity itself as well as its script.
        OffalObject.Destroy(clone);
        Assert.False(Engine.Exists(clone.GetEntityID()));
        Assert.Null(World.Script(clone.GetEntityID(), "HandCannonCasings"));
    }
}
