using OffalScriptAPI;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ExodusScripts;
/// <summary>
/// Door that rises 22 units while the player stands in its trigger and sinks back when they leave.
/// Doors are looked up by the number taken from their object name.
/// </summary>
public class ProximityDoor : OffalBehaviour
{
    public static Dictionary<int, ProximityDoor> container_ProxiDoors = new Dictionary<int, ProximityDoor>();
    public int doorNumber;
    bool isOpening = false;//used to move the door to screen

    OffalTransform _transform;
    Vector3 initialPos;
    OffalAudioSource _audioSource;
    public override void ScriptUnload()
	{
		// Removes the entry so a later scene does not reach a door from the unloaded one.
		container_ProxiDoors.Remove(doorNumber);
	}
    public override void Awake()
    {
        _transform = GetComponent<OffalTransform>();
        _audioSource = GetComponent<OffalAudioSource>();

        // This finds and sets the Door Number
        doorNumber = GetDoorNumber(name);

        //always gotten at the start as all doors spawn at a fixed location
        initialPos = _transform.position;

        //Set to Dictionary
        container_ProxiDoors[doorNumber] = this;
    }
    public override void Update()
    {
        if (isOpening)
        {//Lerps up the door
            // Moving a fixed 0.2 of the remaining gap each frame slows near the target and never
            // quite reaches it, and the speed depends on frame rate.
            _transform.position = Lerp(_transform.position, initialPos + new Vector3(0f, 22f, 0f), 0.2f);
        }
        else
        {//Lerps down the door
            _transform.position = Lerp(_transform.position, initialPos, 0.2f);
        }
    }

    //Manual Lerp function
    Vector3 Lerp(Vector3 start, Vector3 end, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return start + (end - start) * t;
    }
    int GetDoorNumber(string input)
    {
        // Only the first run of digits counts, so "Door 3 B2" gives 3.
        Regex r = new Regex(@"\d+");
        Match m = r.Match(input);
        if (m.Success)
        {
            return int.Parse(m.Value);
        }
        return -1;
    }
    public void SetDoorOpen(bool state)
    {
        isOpening = state;
        if (isOpening)
        {
            _audioSource.clip = "3D SFX/Proximity Door Open";

        }
        else
        {
            _audioSource.clip = "3D SFX/Proximity Door Close";

        }

        // Plays on every call, so repeated calls restart the sound.
        _audioSource.Play();
    }
}
