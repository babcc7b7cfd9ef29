/*
 * Latches a flag the first time the player enters this trigger, and returns early on every later
 * entry. It also parses a door number from the first digits in its name, giving -1 when the name
 * has none.
 */
using System.Text.RegularExpressions;
using OffalScriptAPI;

namespace ExodusScripts;
public class TutorialDoorCollider : OffalBehaviour
{
    public required GameObject PLAYER = new GameObject(0);

    int doorNumber;
    private bool triggered = false;
    public override void Awake()
    {
        doorNumber = GetDoorNumber(name);
        PLAYER = PLAYER.GetPlayer();
    }
    int GetDoorNumber(string input)
    {
        Regex r = new Regex(@"\d+");
        Match m = r.Match(input);
        if (m.Success)
        {
            return int.Parse(m.Value);
        }
        return -1;
    }
    public override void OnTriggerEnter(int entity)
    {
        if (entity == 0) return;//don't want to allow non-valid objects into method

        GameObject entitygameObject = new GameObject(entity);

        // Because triggered is never reset, only the player's first entry changes state.
        if (triggered) return;//only triggers once

        if (entitygameObject.GetEntityID() == PLAYER.GetEntityID())
        {
            triggered = true;
        }
    }
}
