/*
 * Makes a trigger volume lethal. When the player enters, a burn sound plays and the player's
 * PlayerScript entry takes 9999 damage. When an enemy's lower-torso part enters, its ragdoll
 * script's LavaDeath runs.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class Acid : OffalBehaviour
    {
        OffalAudioSource _audioSource;
        public required GameObject PLAYER = new GameObject(0);
        public override void Awake()
        {
            PLAYER = PLAYER.GetPlayer();
            _audioSource = GetComponent<OffalAudioSource>();
        }
        public override void OnTriggerEnter(int entity)
        {
            // Entity 0 is ignored here. It is also the placeholder id PLAYER holds until Awake
            // replaces it with GetPlayer.
            if(entity == 0)
                return;
            GameObject e = new GameObject(entity);
            if(e.GetEntityID() == PLAYER.GetEntityID())
            {
                _audioSource.PlayOneShot("2D SFX/Burn", 1.0f, 1.0f);
                PlayerScript.container_Player[e.GetEntityID()].TakeDamage(9999.0f, e.GetComponent<OffalTransform>());
            }
            else
            {
                if (e.name.Contains("Enemy") && !e.name.Contains("Bullet") && e.tag.Contains("LowerTorso"))
                {
                    e.GetComponent<EnemyRagdollScript>().LavaDeath();
                }
            }
        }
    }
}
