using OffalScriptAPI;
using System.Linq;

namespace ExodusScripts;
/// <summary>
/// One-shot trigger that turns on weapon-switch checking and shows the weapon subtitle when the
/// player walks in.
/// </summary>
public class Trigger : OffalBehaviour
{
    public required GameObject PLAYER = new GameObject(0);

    private bool activated = false;
    private OffalAudioSource _audioSource;
    public override void Awake()
    {
        PLAYER = PLAYER.GetPlayer();
        _audioSource = GetComponent<OffalAudioSource>();
    }

    // When the trigger hits an object
    public override void OnTriggerEnter(int entity)
    {
        if (entity == 0) return;//don't want to allow non-valid objects into method

        GameObject entitygameObject = new GameObject(entity);

        // Stays set for the rest of the scene, so walking in again does nothing.
        if (activated) return;//only triggers once
        // when the Player hits the trigger
        if (entitygameObject.GetEntityID() == PLAYER.GetEntityID())
        {
            activated = true;
            PLAYER.GetComponent<PlayerScript>().checkingForSwitch = true;
            // Uses the first UIManager in the static container. If the container is empty,
            // FirstOrDefault gives key 0 and the indexer throws.
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ShowWeaponSubtitle();
            _audioSource.PlayOneShot("VO/PreLevel1 Mid", 1f, 1f);
        }
    }
}
