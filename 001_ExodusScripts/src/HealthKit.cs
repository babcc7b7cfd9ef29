/*
 * Spinning, bobbing health pickup that heals the player by 30 on trigger contact and then destroys
 * its script. A player already at maxHealth leaves it in place.
 */
using OffalScriptAPI;
using System;
using System.Linq;

namespace ExodusScripts
{
    [Serializable]
    public class HealthKit : OffalBehaviour
    {
        public required GameObject PLAYER = new GameObject(0);

        Vector3 startPosition;
        int healthRestored = 30;
        float rotationSpeed = 60;
        float bobAmplitude = 1;
        /// <summary>
        /// The bob is sin(bobTime × 0.5) × 1 around the start height: a ±1 unit swing with a period
        /// of about 12.6 s (2π / 0.5).
        /// </summary>
        float bobFrequency = 0.5f;
        float bobTime;

        OffalTransform _transform;
        OffalAudioSource _audioSource;

        public override void Awake()
        {
            PLAYER = PLAYER.GetPlayer();

            _transform = GetComponent<OffalTransform>();

            _audioSource = GetComponent<OffalAudioSource>();

            startPosition = _transform.position;
        }

        public override void Update()
        {
            _transform.Rotate(new Vector3(0, rotationSpeed * Time.deltaTime, 0));

            bobTime += Time.deltaTime;
            float newY = startPosition.y + Mathf.Sin(bobTime * bobFrequency) * bobAmplitude;

            // X and Z are pinned to the start position each frame, so only the height changes.
            _transform.position = new Vector3(startPosition.x, newY, startPosition.z);
        }

        public override void OnTriggerEnter(int entity)
        {
            if (entity == 0)
            {
                return;
            }

            GameObject onTriggerEntity = new GameObject(entity);

            // Only the player's entity counts. Its PlayerScript is read from PlayerScript's static
            // registry under the same ID.
            if (onTriggerEntity.GetEntityID() == PLAYER.GetEntityID())
            {
                // At full health the kit stays for a later pickup.
                if (PlayerScript.container_Player[onTriggerEntity.GetEntityID()].currentHealth >= PlayerScript.container_Player[onTriggerEntity.GetEntityID()].maxHealth)
                {
                    return;
                }

                PlayerScript.container_Player[onTriggerEntity.GetEntityID()].Heal(healthRestored);
                _audioSource.PlayOneShot("2D SFX/Health Pickup", 0.7f, 1f);

                // The pickup notice goes to whichever UIManager comes first in its registry.
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdatePickUp("Health");

                OffalObject.Destroy(this);
            }
        }
    }
}
