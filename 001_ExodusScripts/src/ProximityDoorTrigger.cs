/*
 * Opens and closes the ProximityDoor whose number matches this trigger's number when the player
 * enters or leaves the trigger volume, and ignores every other entity. Both scripts take the
 * number from the first run of digits in their object names, and the door adds itself to the
 * static container in its own Awake. That door must be registered before the player touches the
 * trigger.
 */
using System.Text.RegularExpressions;
using OffalScriptAPI;

namespace ExodusScripts;
public class ProximityDoorTrigger : OffalBehaviour
{
    public required GameObject PLAYER = new GameObject(0);

    int doorNumber;
    public override void Awake()
    {
        doorNumber = GetDoorNumber(name);
        PLAYER = PLAYER.GetPlayer();
    }
    /// <summary>
    /// Returns the first run of digits in the name as an int, so "Door 12 Trigger" gives 12; a name
    /// without digits gives -1.
    /// </summary>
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

        if (entitygameObject.GetEntityID() == PLAYER.GetEntityID())
        {//Opens door
            // Indexing the dictionary throws KeyNotFoundException if no door with this number has
            // registered.
            ProximityDoor.container_ProxiDoors[doorNumber].SetDoorOpen(true);
        }
    }
    public override void OnTriggerExit(int entity)
    {
        if (entity == 0) return;//don't want to allow non-valid objects into method

        GameObject entitygameObject = new GameObject(entity);

        if (entitygameObject.GetEntityID() == PLAYER.GetEntityID())
        {//Closes door
            ProximityDoor.container_ProxiDoors[doorNumber].SetDoorOpen(false);
        }
    }
}
