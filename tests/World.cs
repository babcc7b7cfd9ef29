using OffalEngine;
using OffalScriptAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty engine with the scripts loaded once, as the engine loads them.
/// </summary>
static class World
{
    static bool loaded;

    public static void Fresh(string scene = "Level1")
    {
        if (!loaded)
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            EngineInterface.Init();
            loaded = true;
        }
        EngineInterface.UnloadScript();
        Engine.Reset();
        Engine.SceneName = scene;
    }

    /// <summary>
    /// The host's level slice of the scene, with its scripts awakened.
    /// </summary>
    public static void Level(string scene)
    {
        Fresh(scene);
        OffalHost.Level.Build(scene);
        EngineInterface.AwakeScript();
    }

    public static int Id(string name) => Engine.Find(name);

    public static void Frames(int count, float dt = 0.02f, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.SetInput(keys);
            Engine.Tick(dt);
            EngineInterface.FixedUpdateScript();
            EngineInterface.UpdateScript();
        }
    }

    public static object Script(int entity, string typeName)
    {
        return EngineInterface.GetScriptInstance(entity, ScriptType(typeName));
    }

    public static Type ScriptType(string typeName)
    {
        // The type that EngineInterface itself attaches under that name.
        var types = (IEnumerable<Type>)typeof(EngineInterface).GetField("scriptTypeList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        return types.First(type => type.Name == typeName);
    }

    public static T Field<T>(object script, string name)
    {
        return (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(script);
    }
}

/// <summary>
/// What the engine reads back from its components' native state.
/// </summary>
static unsafe class Native
{
    public static string Image(int entity) => Engine.Text(Engine.Get<OffalLib.UIComponent>(entity)->m_Image);
    public static string FontText(int entity) => Engine.Text(Engine.Get<OffalLib.UIFontComponent>(entity)->m_Text);
    public static string Clip(int entity) => Engine.Text(Engine.Get<OffalLib.AudioSourceComponent>(entity)->m_Clip);
    public static string LastOneShot(int entity) => Engine.Text(Engine.Get<OffalLib.AudioSourceComponent>(entity)->m_LastPlayed);
    public static bool Playing(int entity) => Engine.Get<OffalLib.AudioSourceComponent>(entity)->m_Playing;
    public static bool Active(int entity) => Engine.Get<OffalLib.ActiveComponent>(entity)->m_Active;
}
