// Stand-in for the engine's native entity, scene and renderer calls that the API makes: they
// answer from the entity registry in Engine.cs.

using OffalEngine;

internal unsafe partial class Module1
{
    internal static T* Entity_GetComponent<T>(int entity) where T : unmanaged
    {
        return Engine.Get<T>(entity);
    }

    internal static int Entity_Find(string name)
    {
        return Engine.Find(name);
    }

    internal static string Entity_GetName(int entity)
    {
        OffalLib.NameComponent* name = Engine.Get<OffalLib.NameComponent>(entity);
        return name == null ? null : Engine.Text(name->m_Name);
    }

    internal static void Entity_SetName(int entity, string name)
    {
        Engine.Get<OffalLib.NameComponent>(entity)->m_Name = Engine.Intern(name);
    }

    internal static string Entity_GetTag(int entity)
    {
        OffalLib.TagComponent* tag = Engine.Get<OffalLib.TagComponent>(entity);
        return tag == null ? null : Engine.Text(tag->m_Tag);
    }

    internal static int Entity_GetPlayer()
    {
        return Engine.Player;
    }

    internal static int Entity_GetGunCamera()
    {
        return Engine.GunCamera;
    }

    internal static int Entity_Instantiate(string prefabName)
    {
        return Engine.Instantiate(prefabName);
    }

    internal static void Entity_Destroy(int entity)
    {
        Engine.Destroy(entity);
    }

    internal static string Scene_GetName()
    {
        return Engine.SceneName;
    }

    internal static void Scene_Load(string sceneName)
    {
        Engine.RequestedScene = sceneName;
    }

    internal static void Application_Quit()
    {
        Engine.QuitRequested = true;
    }

    internal static void Renderer_InitModels()
    {
        Engine.ModelRequests++;
    }
}
