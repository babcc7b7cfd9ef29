/*
 * Runs an ammo pickup that spins and bobs in place. When the player touches it, it gives ammo to
 * the player's PlayerScript, plays a sound, updates the UI pickup text and destroys itself. Awake
 * reads the weapon from the object's name, and also fixes the bob's base position and the ammo
 * amount.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class AmmoPickup : OffalBehaviour
    {
        private int ammoCount = 10;
        private string weaponName;
        private float rotationSpeed = 60.0f;
        private Vector3 startPosition;
        private float bobAmplitude = 1.0f;
        private float bobFrequency = 0.5f;
        private float bobTime;
        OffalTransform _transform;
        OffalAudioSource _audioSource;
        public required GameObject PLAYER = new GameObject(0);
        public override void Awake()
        {
            PLAYER = PLAYER.GetPlayer();
            _transform = GetComponent<OffalTransform>();
            _audioSource = GetComponent<OffalAudioSource>();
            startPosition = _transform.position;
            weaponName = GetPickupName(name);
            // Any weapon name other than these two keeps the default of 10.
            switch (weaponName)
            {
                case "Hand Cannon":
                    ammoCount = 10;
                    break;
                case "Assault Rifle":
                    ammoCount = 30;
                    break;
            }
        }
        /// <summary>
        /// Returns the second underscore-separated part, so "Pickup_Assault Rifle" gives "Assault
        /// Rifle"; a name with no underscore gives an empty string.
        /// </summary>
        public string GetPickupName(string name)
        {
            string[] parts = name.Split('_');
            if(parts.Length > 1)
                return parts[1];
            return string.Empty;
        }
        public override void Update()
        {
            _transform.Rotate(new Vector3(0.0f, rotationSpeed * Time.deltaTime, 0.0f));

            bobTime += Time.deltaTime;
            // Height swings by ±bobAmplitude around the start height. At frequency 0.5, one full
            // cycle takes 2π/0.5 ≈ 12.6 seconds.
            float newY = startPosition.y + Mathf.Sin(bobTime * bobFrequency) * bobAmplitude;
            _transform.position = new Vector3(startPosition.x, newY, startPosition.z);
        }
        public override void OnTriggerEnter(int entity)
        {
            if(entity == 0)
                return;
            GameObject e = new GameObject(entity);
            if(e.GetEntityID() == PLAYER.GetEntityID())
            {
                PlayerScript.container_Player[e.GetEntityID()].AddAmmo(weaponName ?? "", ammoCount);
                _audioSource.PlayOneShot("2D SFX/Ammo Pickup", 1.0f,1.0f); 
                // The rename comes after AddAmmo, so only the UI text sees "Deagle".
                if(weaponName == "Hand Cannon")
                    weaponName = "Deagle";
                // Updates whichever UIManager comes first in the static dictionary.
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdatePickUp(weaponName ?? "");
                OffalObject.Destroy(this);
            }
        }
    }
}
