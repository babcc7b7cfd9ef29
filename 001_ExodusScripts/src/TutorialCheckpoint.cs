using System;
using OffalScriptAPI;
using System.Linq;

namespace ExodusScripts;
/// <summary>
/// One-shot tutorial trigger. The text after the first "_" in the object name picks which subtitle
/// to show.
/// </summary>
public class TutorialCheckpoint : OffalBehaviour
{

    public required GameObject PLAYER = new GameObject(0);
    private string? checkPointName;
    private bool triggered = false;

    public override void Awake()//gets the checkpoint name from the GameObject name
    {
        string[] splitString = name.Split('_');
        // Determine checkPointName
        checkPointName = splitString.Length > 1 ? splitString[1] : "";
        PLAYER = PLAYER.GetPlayer();
    }

    public override void OnTriggerEnter(int entity)
    {
        if (entity == 0) return;//don't want to allow non-valid objects into method

        GameObject entitygameObject = new GameObject(entity);

        if (triggered) return;//only triggers once
        if (entitygameObject.GetEntityID() == PLAYER.GetEntityID())
        {
            triggered = true;
            // Throws if no TutorialManager has registered, since the default key 0 is not in the
            // container.
            TutorialManager.container_Tutorial[TutorialManager.container_Tutorial.FirstOrDefault().Key].PlaySubtitle(checkPointName);
        }
    }
}
