/*
 * Drives a first-person player. Update runs the death and retry fades, pause, health vignettes,
 * camera flinch, crouch resizing, weapon cooldowns and bullet time. FixedUpdate reads input
 * through MyInput, builds movement in Movement, then writes the collider velocity in
 * ApplyFinalVelocity. Contact flags such as grounded, onSlope, onWall, isWallRunning and hitHead
 * are set by OnCollideStay and cleared at the end of each FixedUpdate, so they describe only the
 * latest physics step. Firing walks a three-slot inventory whose ammo lives in a dictionary keyed
 * by weapon name. Start reads state that Awake builds, so Awake must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OffalScriptAPI;

namespace ExodusScripts
{
    /// <summary>
    /// Player component. Awake registers it in container_Player by entity ID and caches its
    /// components. Its public methods TakeDamage, Heal, AddAmmo and AddBulletTime change health,
    /// ammo and charge outside the frame loop.
    /// </summary>
    public class PlayerScript : OffalBehaviour
    {
        /// <summary>
        /// _transform, _rbc, _camera, _audioSource and _particle are all replaced in Awake by
        /// GetComponent lookups on this entity, so values given before Awake are not kept.
        /// </summary>
        public required OffalTransform _transform;
        public required OffalPlayerCollider _rbc;
        public required OffalAudioSource _audioSource;
        public required OffalCamera _camera;
        /// <summary>
        /// Found by name in Awake. MyInput handles zoom and shooting input only while this object's
        /// OffalActiveComponent reports active.
        /// </summary>
        public required GameObject weapon;
        public required OffalParticle _particle;
        /// <summary>
        /// Starts as a GameObject for entity 0 only so that Awake can call GetGunCamera on it. The
        /// returned object replaces it, and its OffalCamera zoom is kept in step with _camera.
        /// </summary>
        public required GameObject _guncamera = new GameObject(0);
        /// <summary>
        /// Cached UIManager. While its HudActive is false, Update stops after the pause and
        /// level-end handling and FixedUpdate does nothing. Most other UI calls go through
        /// UIManager.container_UIManager with its first key. On an empty dictionary, FirstOrDefault
        /// yields key 0, and indexing with a missing key throws KeyNotFoundException.
        /// </summary>
        UIManager manager;

        private const float PI = 3.1415927f;
        /// <summary>
        /// Base pitch in degrees, built up from mouse delta in Look and kept within -89..89. The
        /// camera pitch is this value minus the flinch offset, so a flinch never changes the stored
        /// aim.
        /// </summary>
        private float xRotation;
        /// <summary>
        /// Camera yaw for this frame: the current YawAngle plus this frame's yaw delta, written
        /// back in Look.
        /// </summary>
        private float desiredX;
        /// <summary>
        /// Strafe and forward axes from GetInputDirection, each -1, 0 or 1. MyInput refreshes them
        /// every FixedUpdate, and movement, slide impulse and jump direction use them.
        /// </summary>
        private float x;
        private float y;
        /// <summary>
        /// True while Space is held. Jump fires only when readyToJump is also true, so holding
        /// Space jumps again once the cooldown ends and contact returns.
        /// </summary>
        private bool jumping;
        /// <summary>
        /// Seconds left on the jump cooldown. Update counts it down, and on reaching zero it
        /// restores readyToJump and clears jumpVelocity.
        /// </summary>
        private float jumpTimer;
        /// <summary>
        /// onSlope, onWall and hitHead, with grounded and isWallRunning, are set by OnCollideStay
        /// and reset to false at the end of FixedUpdate. Each physics step must therefore see a
        /// fresh contact to keep them true.
        /// </summary>
        private bool onSlope;
        private bool onWall;
        private bool hitHead;
        /// <summary>
        /// Left Ctrl state from MyInput. While it is held, wall contacts do not start a wall run.
        /// Once it is released, Update tries to stand back up.
        /// </summary>
        private bool pressingCtrl;
        /// <summary>
        /// Crouch and slide states. Update switches between them (a slow slide becomes a crouch,
        /// and Ctrl in the air becomes a slide), and StopCrouch clears both.
        /// </summary>
        private bool isCrouching;
        private bool isSliding;
        /// <summary>
        /// Capsule sizes for crouching and standing, set in Awake. StartCrouch and StopCrouch pick
        /// one as targetCrouchScale, and Update blends the capsule toward it.
        /// </summary>
        private Vector2 crouchScale;
        private Vector2 playerScale;
        /// <summary>
        /// Crouch resize in progress. Update lerps _rbc.CapsuleSize from initialCrouchScale to
        /// targetCrouchScale over crouchTransitionTime, and StartCrouch and StopCrouch both refuse
        /// to begin while this is true.
        /// </summary>
        private bool transitioningCrouch;
        private float crouchTransitionTimer;
        private Vector2 targetCrouchScale;
        private Vector2 initialCrouchScale;
        /// <summary>
        /// Set by StartWallRun. Cleared when grounded, after a wall jump and at the end of every
        /// FixedUpdate.
        /// </summary>
        public bool isWallRunning;
        /// <summary>
        /// Seconds since the last footstep sound, compared against footstepInterval while moving on
        /// the ground or a wall.
        /// </summary>
        private float footstepTimer;
        /// <summary>
        /// Which side the wall was on at the last LEVEL wall contact. Movement uses it to skip the
        /// push into the wall when the player steers away from it.
        /// </summary>
        private bool wallIsLeft;
        private bool wallIsRight;
        private bool shooting;
        /// <summary>
        /// Index 0..2 into inventory, also the slot passed to Weapon.ChangeWeapon. Slot 0 is the
        /// shotgun.
        /// </summary>
        private int currentWeapon;
        /// <summary>
        /// First Weapon script in Weapon.container_Weapon, taken in Start. It is null when that
        /// dictionary is empty, which makes MyInput stop before zoom, weapon switching and firing.
        /// Its swapState and isSwitching block shooting and pause the cooldown timers during a
        /// swap.
        /// </summary>
        public Weapon activeWeapon;
        /// <summary>
        /// True in a step where a shot or dry fire was triggered, false otherwise.
        /// ApplyFinalVelocity adds shotgun knockback only while it is true.
        /// </summary>
        private bool isFiring;
        /// <summary>
        /// shotEnded starts the post-shot cooldown counted by shotTimer. For the shotgun, the
        /// cooldown hands over to shotgunCocking, which waits a further 0.4 s before readyToShoot
        /// returns.
        /// </summary>
        private bool shotEnded;
        private float shotTimer;
        private float shotgunCockTimer;
        private bool shotgunCocking;
        /// <summary>
        /// Bullet-time charge, kept within 0..100. AddBulletTime fills it, and holding Shift drains
        /// 6 per second of Time.deltaTime, so a full meter lasts about 16.7 such seconds.
        /// </summary>
        public float bulletTimeMeter;
        private bool pressingShift;
        /// <summary>
        /// Seconds since bullet time last turned off or on. Each is the t source for the time-scale
        /// and saturation lerps and is zeroed while the other side runs.
        /// </summary>
        private float speedUpElapsedTime;
        private float slowdownElapsedTime;
        /// <summary>
        /// Tutorial flags for the scene named PreLevel1. The bullet-time subtitle is shown on the
        /// first AddBulletTime there and hidden on the first bullet-time use after that, each once.
        /// </summary>
        private bool hasPlayedBulletTime;
        private bool hasClosedBulletTime;
        private bool hasSwitchedWeapon;
        /// <summary>
        /// Edge flags for bullet time. pushBulletTime records that the activate sound has played
        /// for this hold, and releaseBulletTime that the deactivate sound has played for this
        /// release, so each plays once per press or release.
        /// </summary>
        public bool releaseBulletTime;
        public bool pushBulletTime;
        /// <summary>
        /// Read by SwapWeapon. While true, the first swap hides the weapon subtitle and sets
        /// hasSwitchedWeapon so the subtitle is not hidden again.
        /// </summary>
        public bool checkingForSwitch;
        private float zoomLevel;
        /// <summary>
        /// Whether right mouse is zooming. While true, Update leaves the camera FOV to MyInput.
        /// </summary>
        private bool isZoomed;
        /// <summary>
        /// Health from 0 to maxHealth. TakeDamage and Heal keep it in range, and a value of 30 or
        /// less switches on the heartbeat and the pulsing red vignette.
        /// </summary>
        public float currentHealth;
        /// <summary>
        /// Tracks whether the heartbeat clip is playing on _audioSource, so it is started and
        /// stopped once per crossing of the 30 HP line.
        /// </summary>
        private bool heartbeatPlaying;
        /// <summary>
        /// elapsedTime is the phase of the low-health pulse. elapsedTimeFadeOut is shared by the
        /// damage flash and the red vignette fade-out, and the flash resets it when it ends.
        /// </summary>
        private float elapsedTime;
        private float elapsedTimeFadeOut;
        /// <summary>
        /// Set by TakeDamage. Update then shows a red flash on vignette 1 for about 0.3 s, unless
        /// health is 30 or less, where the pulse takes over.
        /// </summary>
        private bool flashDamageTaken;
        /// <summary>
        /// Saturation read from Effects in Awake, plus the live value. Bullet time and the death
        /// fade lerp currentSaturation away from initialSaturation and back.
        /// </summary>
        private float initialSaturation;
        private float currentSaturation;
        /// <summary>
        /// Speed-line intensity while sliding. The rest value initialSpeedLines is 0.
        /// </summary>
        private float initialSpeedLines;
        private float currentSpeedLines;
        /// <summary>
        /// Set by ShotgunKnockback on each shotgun shot that produced a shell. ApplyFinalVelocity
        /// adds it only while isFiring and the shotgun is selected. It is never cleared, only
        /// overwritten by the next shot.
        /// </summary>
        private Vector3 shotgunKnockbackVelocity;

        /// <summary>
        /// Base ground speed, jump impulse and slide impulse. Movement scales moveSpeed by the
        /// state multipliers, and BoostedJump scales jumpForce by current speed.
        /// </summary>
        public float moveSpeed = 40f;
        public float jumpForce = 90f;
        public float slideForce = 20f;
        /// <summary>
        /// readyToJump goes false on any jump. It returns to true when jumpTimer, which is set to
        /// jumpCooldown, runs out in Update.
        /// </summary>
        private bool readyToJump = true;
        private float jumpCooldown = 0.3f;
        /// <summary>
        /// Velocity parts that ApplyFinalVelocity adds together: baseMovementVelocity from
        /// Movement, jumpVelocity from the jumps, slidingVelocity from StartCrouch, and
        /// wallRunDropVelocity for the slow slide down a wall, which is reset when grounded.
        /// </summary>
        private Vector3 baseMovementVelocity = new Vector3(0, 0, 0);
        private Vector3 jumpVelocity = new Vector3(0, 0, 0);
        private Vector3 slidingVelocity = new Vector3(0, 0, 0);
        private Vector3 wallRunDropVelocity = new Vector3(0, 0, 0);
        /// <summary>
        /// crouchTransitionTime is the capsule resize length in seconds. slideDecreaseFactor
        /// shrinks slidingVelocity each FixedUpdate on flat ground, so a 20 impulse is about 12
        /// after ten steps (0.95^10 ≈ 0.599).
        /// </summary>
        private float crouchTransitionTime = 0.2f;
        private float slideDecreaseFactor = 0.95f;
        /// <summary>
        /// Normal of the wall being run on, set by StartWallRun. Before any wall run it points up.
        /// </summary>
        private Vector3 wallNormalVector = new Vector3(0, 1, 0);
        /// <summary>
        /// Three weapon entries filled in Awake. Their weaponName strings are the keys of ammoCount
        /// and are also matched in MyInput, the SwapWeapon sound path and ApplyFinalVelocity, so a
        /// name change must be made in all of them.
        /// </summary>
        private _Weapon[] inventory = new _Weapon[3];
        /// <summary>
        /// Rounds left per weapon name. Reading a name that is not a key throws
        /// KeyNotFoundException. ScriptUnload clears it so a later Awake can Add the same keys
        /// without Dictionary.Add throwing on duplicates.
        /// </summary>
        private Dictionary<string, int> ammoCount = new Dictionary<string, int>();
        /// <summary>
        /// Cleared by ShootHitScan. Set again after the cooldown in Update, or at once by
        /// SwapWeapon.
        /// </summary>
        public bool readyToShoot = true;
        public float maxHealth = 100f;

        /// <summary>
        /// Static registry of player scripts by entity ID. Awake adds this instance and
        /// ScriptUnload removes it.
        /// </summary>
        public static Dictionary<int, PlayerScript> container_Player = new Dictionary<int, PlayerScript>();
        /// <summary>
        /// Removes the registry entry and empties ammoCount so a reload starts from the amounts set
        /// in Awake.
        /// </summary>
        public override void ScriptUnload()
        {
            Console.WriteLine("PlayerScript Unloaded");
            container_Player.Remove(GetEntityID());
            ammoCount.Clear();
        }

        /// <summary>
        /// Caches components, sets both cameras to 70 FOV with a 3-unit upward offset on the main
        /// camera, and builds the inventory and ammo table. Start depends on all of this.
        /// </summary>
        public override void Awake()
        {
            container_Player[GetEntityID()] = this;
            _transform = GetComponent<OffalTransform>();
            _rbc = GetComponent<OffalPlayerCollider>();
            _camera = GetComponent<OffalCamera>();
            _audioSource = GetComponent<OffalAudioSource>();
            _guncamera = _guncamera.GetGunCamera();
            _camera.Zoom = 70f;
            _camera.SetCameraOffset(new Vector3(0.0f, 3.0f, 0.0f));
            _particle = GetComponent<OffalParticle>();
            _guncamera.GetComponent<OffalCamera>().Zoom = 70f;
            manager = GameObject.Find("UIManager").GetComponent<UIManager>();
            weapon = GameObject.Find("Weapon");
            // Grounded gravity value. FixedUpdate sets -250 at the end of each step and floor
            // contacts put -10 back, so the stronger pull applies only off the ground.
            _rbc.gravity = -10f;
            crouchScale = new Vector2(1.0f, 0.75f);
            playerScale = new Vector2(4.0f, 1f);

            // Initialize health
            currentHealth = maxHealth;

            // Initialize inventory and dictionary
            inventory[0] = new _Weapon(
                weaponName: "Shotgun",
                damage: 25, //25 per pellet
                timeBetweenShooting: 0.7f,
                pelletCount: 3,
                spread: 0.05f,
                damageFalloffRate: 0.6f);

            // The shotgun entry above fires three pellets of 25, each falling to 15 at 200 units.
            // The Hand Cannon here has one ray, no spread and a falloff rate of 1, so it deals 45
            // at any range.
            inventory[1] = new _Weapon(
                weaponName: "Hand Cannon",
                damage: 45,
                timeBetweenShooting: 1f,
                pelletCount: 1,
                spread: 0f,
                damageFalloffRate: 1f);

            // Assault Rifle deals 15 per shot, dropping to 10.5 at 200 units. With 0.13 s between
            // shots it fires about 7.7 shots a second.
            inventory[2] = new _Weapon(
                weaponName: "Assault Rifle",
                damage: 15,
                timeBetweenShooting: 0.13f,
                pelletCount: 1,
                spread: 0f,
                damageFalloffRate: 0.7f);

            // Shotgun ammo is never decremented when firing, so its 999 changes only through
            // AddAmmo.
            ammoCount.Add(inventory[0].weaponName, 999);
            ammoCount.Add(inventory[1].weaponName, 10);
            ammoCount.Add(inventory[2].weaponName, 80);


            // Starts on the shotgun without calling SwapWeapon, so no swap sound plays and
            // Weapon.ChangeWeapon is not called here.
            currentWeapon = 0;
            //Bullet time
            bulletTimeMeter = 0f;
            // initialSaturation is the value that bullet time returns to and the death fade starts
            // from.
            initialSaturation = Effects.GetSaturation();
            currentSaturation = initialSaturation;
            initialSpeedLines = 0f;
            currentSpeedLines = initialSaturation;
        }

        /// <summary>
        /// Runs after Awake. Takes the first registered Weapon, pushes each weapon's ammo to the
        /// HUD preview, and hides the HUD in scenes whose name contains Level other than exactly
        /// PreLevel1.
        /// </summary>
        public override void Start()
        {
            // On an empty container_Weapon, FirstOrDefault gives a default pair whose Value is
            // null.
            activeWeapon = Weapon.container_Weapon.FirstOrDefault().Value;
            foreach (_Weapon ammo in inventory)
            {
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateAmmoPreview(ammo.weaponName, ammoCount[ammo.weaponName]);
            }
            if (GetSceneName().Contains("Level") &&  GetSceneName() != "PreLevel1")
            {
                GameObject.Find("UIManager").GetComponent<UIManager>().HideHUD();
            }
        }
        /// <summary>
        /// World up, used for jump impulses, wall-run direction and the floor, roof, slope and wall
        /// angle tests.
        /// </summary>
        Vector3 Up = new Vector3(0, 1, 0);
        /// <summary>
        /// Mouse look multiplier: 1.5 normally, 0.5 while right mouse zooms.
        /// </summary>
        private float sensMultiplier = 1.5f; // Adjust this value for your desired sensitivity
        public bool grounded = false;
        /// <summary>
        /// Set by either jump so that the next floor or LEVEL wall contact plays the landing sound
        /// once.
        /// </summary>
        private bool hasJumped = false;
        /// <summary>
        /// Flinch pitch kick. flinchOffset rises to flinchAngle in flinchUpDuration seconds and
        /// falls back in flinchDownDuration. Update drives it with flinchTimer, and Look reads it.
        /// </summary>
        public float flinchAngle = 3f;          // Max angle to flinch.
        public float flinchUpDuration = 0.01f;  // Time to reach max flinch.
        public float flinchDownDuration = 0.3f; // Time to recover.
        private bool isFlinching = false;
        private float flinchOffset = 0f;        // Current vertical flinch offset.
        private float flinchTimer = 0f;
        /// <summary>
        /// Per-frame work in a fixed order with early exits. The retry state, the R-hold and Escape
        /// handlers, pause, level end and a hidden HUD can each stop the frame. Otherwise it
        /// updates the vignettes, death or mouse look, flinch, crouch and slide state, jump
        /// cooldown, FOV, weapon cooldowns and bullet time.
        /// </summary>
        public override void Update()
        {
            // Once a retry has started, only the death fade and damage flash run. Input and all
            // later steps are skipped while isRetrying is true.
            if (isRetrying)
            {
                if (playerDead)
                {
                    // Death sequence: horizontal speed loses 10% each frame, and the camera
                    // pitches down 50° per second within -89..89. Saturation fades to 0 over 0.5 s
                    // of deathTimer, brightness is pulled toward 0.01, and at 0.8 s the current
                    // scene is reloaded.
                    _rbc.velocity = new Vector3(_rbc.velocity.x * 0.9f, _rbc.velocity.y, _rbc.velocity.z * 0.9f);
                    deathTimer += Time.deltaTime;
                    
                    _camera.PitchAngle -= 50.0f * Time.deltaTime;
                    _camera.PitchAngle = Mathf.Clamp(_camera.PitchAngle, -89.0f, 89.0f);
                    Effects.SetSaturation(Mathf.Lerp(currentSaturation, 0f, deathTimer / 0.5f));
                    Effects.SetBrightness(Mathf.Lerp(Effects.GetBrightness(), 0.01f, deathTimer / 0.5f));
                    // The flags are reset before LoadScene, so the reload is requested only once.
                    if(deathTimer >= 0.8f)
                    {
                        playerDead = false;
                        deathTimer = 0f;
                        LoadScene(GetSceneName());
                    }
                    
                }

                // Damage flash while retrying, the same as in the normal path. Vignette 1 is set
                // red at 0.01, and the flash ends once elapsedTimeFadeOut passes 0.3 s, when the
                // flag and timer are cleared.
                if (flashDamageTaken)
                {
                    float minValue = 0.01f, targetChange = 0.3f;
                    Effects.SetVignetteColour(1, new Vector3(255 / 255.0f, 0 / 255.0f, 0 / 255.0f));
                    Effects.SetVignette(1, minValue);
                    if (elapsedTimeFadeOut <= targetChange)
                    {
                        //Lerp to zero
                        elapsedTimeFadeOut += Time.deltaTime; // Track how long healing effect is active
                        float newValue = Mathf.Lerp(minValue, Effects.GetVignette(1), elapsedTimeFadeOut / targetChange);
                        Effects.SetVignette(1, newValue);
                                          
                    }
                    else
                    {                  
                        flashDamageTaken = false;
                        elapsedTimeFadeOut = 0f;
                    }

                }
                return;
            }
            // K flips suicide, which changes what the R-hold retry does.
            if (Input.GetKeyDown(KeyCode.KEY_K))
            {
                //Toggle
                ToggleSuicide();
            }
            Input.GetKeyUp(KeyCode.KEY_K);
            // Holding R counts up resetTimer and shows it on the HUD. The count must reach 1.5 s
            // without release, since letting go zeroes it.
            if (Input.GetKey(KeyCode.KEY_R)) 
            {
                resetTimer += Time.deltaTime;
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateRetryCount(resetTimer);
                if ((resetTimer >= 1.5f))
                {
                    //Reset level when holding R for 1.5s

                    GameObject.Find("UIManager").GetComponent<UIManager>().HideHUD();
                    // isRetrying is set before either branch, so from here Update runs only the
                    // retry block. Without suicide the scene reloads at once; with it the weapon
                    // is forced to the shotgun.
                    isRetrying = true;
                    _rbc.velocity = new Vector3(0f, 0f, 0f);
                    if (!suicide)
                    {
                        LoadScene(GetSceneName());
                        return;
                    }
                    else
                    {
                        // Already on the shotgun: there is nothing to swap, and the rest of this
                        // frame is skipped.
                        if (currentWeapon == 0)
                        {
                            return;
                        }
                        // Set to shotgun
                        currentWeapon = 0;
                        SwapWeapon();
                    }
                }
            }
            else
            {
                // Releasing R restarts the count from zero and closes the retry display.
                resetTimer = 0f;
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].CloseRetryCount();
            }

            // Escape is handled before the isPaused return so that it can also unpause.
            if (Input.GetKeyDown(KeyCode.KEY_ESCAPE))
            {
                //Toggle pause menu
                TogglePause();
            }
            Input.GetKeyUp(KeyCode.KEY_ESCAPE);
            if (isPaused)
                return;
            // After the level ends, the vignettes, time scale and SFX pitch are set back to normal
            // and the audio source is stopped every frame. Nothing else in Update runs.
            if (hasLevelEnded)
            {
                Effects.SetVignette(1, 0f); // No vignette
                Effects.SetVignette(2, 0f);
                Physics.SetTimeScale(1f);
                _audioSource.SetBusPitch("SFX", 1f);
                elapsedTime = 0f;
                elapsedTimeFadeOut += Time.deltaTime;
                heartbeatPlaying = false;
                _audioSource.Stop();
                return;
            }
            // A hidden HUD skips all gameplay updates below.
            if (!manager.HudActive)
                return;

            // Vignette
            //HP<=30% gain red vignette effect
           
            if (currentHealth <= 30)
            {
                // Low health owns vignette 1. The damage flash is cancelled, and the red vignette
                // pulses between 0.01 and 0.03.
                flashDamageTaken = false;
                elapsedTimeFadeOut = 0f;
                elapsedTime += Time.deltaTime;
                float heartbeatSpeed = 2.5f; // Controls how fast the heartbeat pulses
                float minVignette = 0.01f; // Minimum vignette size
                float maxVignette = 0.03f; // Maximum vignette size (boost effect)

                // Calculate full heartbeat effect as HP approaches 0
                float sinPulse = (Mathf.Sin((float)(elapsedTime * heartbeatSpeed * Math.PI)) + 1f) / 2f;

                // sin(elapsedTime × 2.5π) has a 0.8 s period and is mapped to 0..1. At 0.2 s it is
                // 1 (vignette 0.03), and at 0.6 s it is 0 (vignette 0.01).
                float newValue = Mathf.Lerp(minVignette, maxVignette, sinPulse);

                Effects.SetVignetteColour(1, new Vector3(255 / 255.0f, 0 / 255.0f, 0 / 255.0f));
                Effects.SetVignette(1, newValue);
            }
            
            else
            {
                // Above 30 HP the pulse phase resets, and vignette 1 eases from its current value
                // toward 0 with t = elapsedTimeFadeOut / 0.5.
                elapsedTime = 0f;
                elapsedTimeFadeOut += Time.deltaTime; // Track how long healing effect is active
                float newValue = Mathf.Lerp(Effects.GetVignette(1), 0f, elapsedTimeFadeOut / 0.5f);
                Effects.SetVignette(1, newValue);
            }
            // Damage flash in normal play. Vignette 1 is held red at 0.01 while elapsedTimeFadeOut
            // runs up to 0.3 s. Then the flag and timer reset so the next hit starts a fresh
            // window.
            if(flashDamageTaken)
            {
                float minValue = 0.01f, targetChange = 0.3f;
                Effects.SetVignetteColour(1, new Vector3(255 / 255.0f, 0 / 255.0f, 0 / 255.0f));
                Effects.SetVignette(1, minValue);
                if (elapsedTimeFadeOut <= targetChange)
                {
                    //Lerp to zero
                    elapsedTimeFadeOut += Time.deltaTime; // Track how long healing effect is active
                    float newValue = Mathf.Lerp(minValue, Effects.GetVignette(1), elapsedTimeFadeOut / targetChange);
                    Effects.SetVignette(1, newValue);
                }
                else
                {
                    flashDamageTaken = false;
                    elapsedTimeFadeOut = 0f;
                }
               
            }
            //Green flash effect if healing
            if (flashHeal)
            {
                // Heal flash. Vignette 2 turns green at 0.01 for 0.1 s after Heal. Afterwards, and
                // whenever no heal is active, vignette 2 eases toward 0 with t =
                // elapsedTimeHealFadeOut / 0.5.
                float minValue = 0.01f, highestChange = 0.1f;
                Effects.SetVignetteColour(2, new Vector3(37 / 255.0f, 255 / 255.0f, 120 / 255.0f));
                Effects.SetVignette(2, minValue);
                elapsedTimeHealFadeOut += Time.deltaTime; // Track how long healing effect is active
                if (elapsedTimeHealFadeOut >= highestChange)
                {
                    flashHeal = false;
                    elapsedTimeHealFadeOut = 0f;
                }              
            }
            else
            {
                elapsedTimeHealFadeOut += Time.deltaTime;
                float newValue = Mathf.Lerp(Effects.GetVignette(2), 0f, elapsedTimeHealFadeOut / 0.5f);
                Effects.SetVignette(2, newValue);
            }
            
            //Death time
            if (currentHealth <= 0)
            {
                // At zero health mouse look stops. The death sequence runs once Die has set
                // playerDead and ends in a scene reload after 0.8 s.
                if (playerDead)
                {
                    //Prevent any input
                    _rbc.velocity = new Vector3(_rbc.velocity.x * 0.9f, _rbc.velocity.y, _rbc.velocity.z * 0.9f);
                    deathTimer += Time.deltaTime;

                    _camera.PitchAngle -= 50.0f * Time.deltaTime;
                    _camera.PitchAngle = Mathf.Clamp(_camera.PitchAngle, -89.0f, 89.0f);
                    Effects.SetSaturation(Mathf.Lerp(currentSaturation, 0f, deathTimer / 0.5f));
                    Effects.SetBrightness(Mathf.Lerp(Effects.GetBrightness(), 0.01f, deathTimer / 0.5f));
                    if (deathTimer >= 0.8f)
                    {
                        playerDead = false;
                        deathTimer = 0f;
                        LoadScene(GetSceneName());
                    }
                }
            }
            else
            {
                // Look runs per frame in Update, while movement input is read in FixedUpdate.
                Look();
            }
            // Flinch curve with the defaults: at 0.005 s the offset is 1.5°; at 0.16 s it is 3 ×
            // (1 − 0.5) = 1.5° on the way down; after 0.31 s it returns to 0 and isFlinching
            // clears.
            if (isFlinching)
            {
                flinchTimer += Time.deltaTime;
                if (flinchTimer < flinchUpDuration)
                {
                    // Flinch up phase.
                    float t = flinchTimer / flinchUpDuration;
                    flinchOffset = Mathf.Lerp(0f, flinchAngle, t);
                }
                else if (flinchTimer < flinchUpDuration + flinchDownDuration)
                {
                    // Flinch down phase.
                    float t = (flinchTimer - flinchUpDuration) / flinchDownDuration;
                    flinchOffset = Mathf.Lerp(flinchAngle, 0f, t);
                }
                else
                {
                    flinchOffset = 0f;
                    isFlinching = false;
                }
            }
            



            // A slide that has slowed to a speed of 23 or less becomes a crouch, with the slower
            // 1.5 s footstep interval.
            if (_rbc.velocity.Magnitude <= 23 && isSliding)
            {
                isCrouching = true;
                isSliding = false;
                footstepInterval = 1.5f;
            }
            // Holding Ctrl in the air keeps the player in the slide state instead of a crouch.
            if (pressingCtrl && !grounded)
            {
                isSliding = true;
                isCrouching = false;
            }
            //Trying to uncrouch
            if (!pressingCtrl)
            {
                // Releasing Ctrl stands the player up only when CanUncrouch finds no LEVEL
                // geometry within 8 units above.
                if (isCrouching || isSliding)
                {
                    //Scale the capsule back (depending on the height if so)   
                    if (CanUncrouch())
                    {
                        StopCrouch();
                    }
                }
            }
            // Retries standing up each frame while Ctrl is up and the capsule size still differs
            // in magnitude from targetCrouchScale. StopCrouch refuses during a running transition
            // or under a ceiling, so this keeps asking until one call goes through.
            if (!pressingCtrl)
            {
                //Failed to uncrouch, try again until player uncrouch fully
                if (!isCrouching || !isSliding)
                {
                    if (CanUncrouch())
                    {
                        if (_rbc.CapsuleSize.Magnitude != targetCrouchScale.Magnitude)
                        {
                            StopCrouch();
                        }
                    }
                }

            }
            //Jump fix
            if (jumpTimer > 0)
            {
                // The cooldown runs on Time.deltaTime in Update, while Jump and BoostedJump are
                // called from FixedUpdate. jumpVelocity stays set for the whole 0.3 s and is
                // cleared here when the cooldown ends.
                jumpTimer -= Time.deltaTime; // Decrease jump cooldown

                if (jumpTimer <= 0)
                {
                    jumpTimer = 0; // Reset to avoid negative values
                    ResetJump();
                    jumpVelocity = new Vector3(0, 0, 0);
                }
            }
            // t is clamped to 0..1. Halfway through the 0.2 s resize from (4, 1) toward the crouch
            // size (1, 0.75), the capsule is (2.5, 0.875).
            if (transitioningCrouch)
            {
                crouchTransitionTimer += Time.deltaTime;
                float t = Mathf.Clamp(crouchTransitionTimer / crouchTransitionTime, 0.0f, 1.0f);
                _rbc.CapsuleSize = Lerp(initialCrouchScale, targetCrouchScale, t);

                if (t >= 1.0f)
                {
                    transitioningCrouch = false; // Transition finished
                }
            }

            // Only update the camera zoom if not zoomed in

            if (!isZoomed)
            {
                // FOV eases toward 90 while sliding and 70 otherwise, at rate Time.deltaTime × 3.
                // The gun camera follows the same target.
                float targetZoom = isSliding ? 90f : 70f; // Adjust values as needed

                _camera.Zoom = Mathf.Lerp(_camera.Zoom, targetZoom, Time.deltaTime * 3f);
                _guncamera.GetComponent<OffalCamera>().Zoom = Mathf.Lerp(_guncamera.GetComponent<OffalCamera>().Zoom, targetZoom, Time.deltaTime * 3f);
            }

            // Post-shot cooldown. shotTimer advances only while no weapon swap is running. Once it
            // reaches the weapon's timeBetweenShooting, the rifle and hand cannon are ready again;
            // the shotgun first plays its cock sound and waits 0.4 s more, 1.1 s per shot in
            // total.
            if (shotEnded)
            {
                if (activeWeapon.swapState == Weapon.SwapState.None && activeWeapon.isSwitching == false)
                {
                    shotTimer += Time.deltaTime;
                }
                if (shotTimer >= inventory[currentWeapon].timeBetweenShooting)
                {
                    shotTimer = 0f;
                    shotEnded = false;
                    if (inventory[currentWeapon].weaponName == "Shotgun")
                    {
                        _audioSource.PlayOneShot("2D SFX/Shotgun Cock", 1f, OffalRandom.Range(0.9f, 1f));
                        shotgunCocking = true;
                    }
                    else
                    {
                        readyToShoot = true;
                    }
                }
            }
            if(shotgunCocking)
            {
                if (activeWeapon.swapState == Weapon.SwapState.None && activeWeapon.isSwitching == false)
                {
                    shotgunCockTimer += Time.deltaTime;
                }
                if(shotgunCockTimer >= 0.4f)
                {
                    shotgunCockTimer = 0f;
                    shotgunCocking = false;
                    readyToShoot = true;
                }
            }

            //Bullet time

            if (pressingShift && bulletTimeMeter > 0 && !isPaused && !playerDead)
            {
                // Bullet time needs Shift held and charge left. Each frame it deflects nearby
                // enemy bullets, eases the time scale toward 0.2 and saturation toward 1 − 2.086,
                // halves SFX pitch and drains the meter. In PreLevel1, the first use after the
                // subtitle appeared hides it.
                if (GetSceneName() == "PreLevel1")
                {
                    if (hasPlayedBulletTime && !hasClosedBulletTime)
                    {
                        hasClosedBulletTime = true;
                        UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].HideBulletSubtitle();
                    }
                }
                if (!pushBulletTime)
                {
                    pushBulletTime = true;
                    _audioSource.PlayOneShot("2D SFX/Bullet Time Activate", 1.0f, 1.0f);
                    releaseBulletTime = false;
                }
                slowdownElapsedTime += Time.deltaTime;
                speedUpElapsedTime = 0f;
                DeflectProjectiles();
                // t = slowdownElapsedTime / 1, so the time-scale lerp reaches 0.2 after one second
                // of holding.
                currentTimeScale = Mathf.Lerp(currentTimeScale, 0.2f, slowdownElapsedTime / 1f);
                Physics.SetTimeScale(currentTimeScale);
                _audioSource.SetBusPitch("SFX", 0.5f); // Slow down sound
                currentSaturation = Mathf.Lerp(currentSaturation, 1f - 2.086f, slowdownElapsedTime / 1f); // Since - has 2x effect
                Effects.SetSaturation(currentSaturation);
                //Drain Meter
                bulletTimeMeter -= 6f * Time.deltaTime;
                // The clamp keeps the meter at 0 or more. At 0 the condition above fails, and the
                // else branch restores normal time.
                bulletTimeMeter = Mathf.Clamp(bulletTimeMeter, 0f, 100f);
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateBulletTime(bulletTimeMeter);
            }
            else
            {
                // Outside bullet time, the deactivate sound plays once per release, the time scale
                // eases back to 1 over 0.7 s, and SFX pitch returns to 1. While paused the scale
                // is not written, so the 0 set by TogglePause stands.
                if(!releaseBulletTime)
                {
                    if(pushBulletTime)
                    {
                        //Release only once
                        releaseBulletTime = true;
                        pushBulletTime = false;
                        _audioSource.PlayOneShot("2D SFX/Bullet Time Deactivate", 1.0f, 1.0f);
                    }
                }
                speedUpElapsedTime += Time.deltaTime;
                slowdownElapsedTime = 0f;
                currentTimeScale = Mathf.Lerp(currentTimeScale, 1f, speedUpElapsedTime / 0.7f);
                if (!isPaused)
                    Physics.SetTimeScale(currentTimeScale);
                _audioSource.SetBusPitch("SFX", 1f); // Lerp to normal sound
                // After death, saturation is left to the death fade.
                if (playerDead)
                    return;
                currentSaturation = Mathf.Lerp(currentSaturation, initialSaturation, speedUpElapsedTime / 0.7f);
                Effects.SetSaturation(currentSaturation);
            }
        }

        //SFX
        public bool isPaused = false;
        public bool isRetrying = false;
        public float resetTimer = 0f;
        /// <summary>
        /// Edge flag so that the HUD crosshair is told only when the aim moves onto or off a living
        /// enemy.
        /// </summary>
        public bool crosshairOverEnemy = false;
        /// <summary>
        /// Flipped by K. While true, the R-hold retry switches to the shotgun instead of reloading
        /// the scene.
        /// </summary>
        public bool suicide = false;
        // Input optimisation
        public override void FixedUpdate()
        {
            // Physics-step work, skipped entirely when dead, paused, retrying or with the HUD
            // hidden. It runs MyInput, Movement, crosshair feedback, speed lines, jump and
            // footstep handling, wall-run camera roll and ApplyFinalVelocity, then clears the
            // contact flags for OnCollideStay to set again.
            if (currentHealth <= 0)
                return;
            if (isPaused)
                return;
            if (isRetrying)
                return;
            if (!manager.HudActive)
                return;

            MyInput();
            Movement();
            if (IsOverEnemy() && !crosshairOverEnemy)
            {
                crosshairOverEnemy = true;
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].CrosshairOverEnemy();
            }
            else if (!IsOverEnemy() && crosshairOverEnemy)
            {
                crosshairOverEnemy = false;
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].CrosshairNotOverEnemy();
            }
            // While sliding, the speed lines ease toward 0.13, and a value above 0.4 drops back to
            // 0. Otherwise the effect is set to initialSpeedLines directly while currentSpeedLines
            // eases back toward it.
            if (isSliding)
            {
                currentSpeedLines = Mathf.Lerp(currentSpeedLines, 0.13f, Time.deltaTime * 2);
                if (currentSpeedLines > 0.4f)
                {
                    currentSpeedLines = 0f;
                }
                Effects.SetSpeedLinesIntensity(currentSpeedLines);
            }
            else
            {
                currentSpeedLines = Mathf.Lerp(currentSpeedLines, initialSpeedLines, Time.deltaTime * 0.5f);
                Effects.SetSpeedLinesIntensity(initialSpeedLines);
            }

            // ---- Handle Jumping & Wall Running & Movement Footsteps ---- //
            if (grounded)
            {
                // Ground contact ends any wall run and restores the 0.8 s footstep interval and a
                // zero wall drop.
                isWallRunning = false;
                footstepInterval = 0.8f;
                onWall = false;
                wallRunDropVelocity = new Vector3(0, 0, 0);
            }

            // Jump choice: no Ctrl gives a normal jump, Ctrl while crouching also gives a normal
            // jump, and Ctrl while sliding gives a BoostedJump when there is headroom. BoostedJump
            // checks grounded itself, so during a wall run that branch does nothing.
            if (grounded || isWallRunning)
            {
                if (readyToJump && jumping && !pressingCtrl)
                    Jump();
                else if (readyToJump && jumping && isCrouching)
                    Jump();
                else if (readyToJump && jumping && isSliding && CanUncrouch())
                    BoostedJump();

                // Footsteps play once per footstepInterval seconds of Time.deltaTime while there
                // is movement input and no slide.
                if ((x != 0 || y != 0) && !isSliding)
                {
                    footstepTimer += Time.deltaTime;
                    if (footstepTimer >= footstepInterval)
                    {
                        _audioSource.PlayOneShot("2D SFX/Footstep", 1.0f, 1.0f);
                        footstepTimer = 0f;
                    }
                }
            }
            //WallRun
            FindWallRunRotation();
            // Camera roll eases toward the wall-run tilt, or back to 0, at rate Time.deltaTime ×
            // 20.
            float currentRoll = _camera.RollAngle;
            _camera.RollAngle = Mathf.Lerp(currentRoll, wallRunRotation, Time.deltaTime * 20f);

            // ---- Final Velocity Calculation ---- //
            ApplyFinalVelocity();
            // End-of-step reset. Contacts must be reported again by OnCollideStay before the next
            // step, and the -250 gravity stays unless a floor contact sets -10.
            grounded = false;
            _rbc.gravity = -250f;
            onSlope = false;
            onWall = false;
            isWallRunning = false;
            footstepInterval = 0.8f;
            hitHead = false;
        }

        /// <summary>
        /// Maps WASD to one axis. Later checks win, so S beats W and D beats A when both are held.
        /// Any direction string other than Horizontal or Vertical returns 0.
        /// </summary>
        private float GetInputDirection(string direction)
        {
            float horizontal = 0f;
            float vertical = 0f;

            if (Input.GetKey(KeyCode.KEY_W)) vertical = 1f;
            if (Input.GetKey(KeyCode.KEY_S)) vertical = -1f;
            if (Input.GetKey(KeyCode.KEY_A)) horizontal = -1f;
            if (Input.GetKey(KeyCode.KEY_D)) horizontal = 1f;

            return direction == "Horizontal" ? horizontal : direction == "Vertical" ? vertical : 0f;
        }
        /// <summary>
        /// Time scale last applied by bullet time. TogglePause restores it on unpause.
        /// </summary>
        public float currentTimeScale = 1f;

        /// <summary>
        /// Reads the movement keys and handles cursor keys, crouch edges, zoom, weapon switching
        /// and firing. Its early returns (no active weapon, or a number key for the current slot)
        /// skip everything after them, including firing, for that step.
        /// </summary>
        private void MyInput()
        {
            x = GetInputDirection("Horizontal");
            y = GetInputDirection("Vertical");
            jumping = Input.GetKey(KeyCode.KEY_SPACE);
            pressingCtrl = Input.GetKey(KeyCode.KEY_LCTRL);
            pressingShift = Input.GetKey(KeyCode.KEY_LSHIFT);
            // Apostrophe hides the cursor; semicolon shows it.
            if (Input.GetKeyDown(KeyCode.KEY_APOSTROPHE))
            {
                Input.CursorOff();
                Input.GetKeyUp(KeyCode.KEY_APOSTROPHE);
            }
            if (Input.GetKeyDown(KeyCode.KEY_SEMICOLON))
            {
                Input.CursorOn();
                Input.GetKeyUp(KeyCode.KEY_SEMICOLON);
            }

            // A Ctrl press starts a crouch or slide. A release stands up through StopCrouch, which
            // may refuse, leaving the retry in Update to finish later.
            if (Input.GetKeyDown(KeyCode.KEY_LCTRL))
            {
                StartCrouch();
            }
            if (Input.GetKeyUp(KeyCode.KEY_LCTRL))
            {
                if (isCrouching || isSliding)
                {
                    StopCrouch();
                }
            }
            // Shooting and zoom input count only while the weapon object is active, and shooting
            // only while no swap is in progress.
            if (weapon.GetComponent<OffalActiveComponent>().IsActive())
            {
                if (activeWeapon == null)
                    return;
                if (activeWeapon.swapState == Weapon.SwapState.None && activeWeapon.isSwitching == false)
                {
                    shooting = Input.GetMouseButton(MouseCode.LEFT);
                }
                else
                {
                    shooting = false;
                }

                //Zoom in and out. NOT AFFECTING THE HITSCAN
                if (Input.GetMouseButton(MouseCode.RIGHT))
                {
                    // Right mouse zoom: FOV eases toward 35 at rate Time.deltaTime × 20, with look
                    // sensitivity 0.5. The gun camera's lerp starts from the main camera's zoom,
                    // and the zoom-in sound plays once when zoom begins.
                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ZoomHUD(isZoomed);
                    sensMultiplier = 0.5f;
                    _camera.Zoom = Mathf.Lerp(_camera.Zoom, 35f, Time.deltaTime * 20f);
                    _guncamera.GetComponent<OffalCamera>().Zoom = Mathf.Lerp(_camera.Zoom, 35f, Time.deltaTime * 20f);
                    if (!isZoomed)
                    {                 
                        isZoomed = true;
                        _audioSource.PlayOneShot("2D SFX/Weapon Zoom In", 1.0f, 1.0f);
                    }
                }
                else if (!(Input.GetMouseButton(MouseCode.RIGHT)) && isZoomed)
                {
                    // Releasing right mouse snaps both FOVs straight back to 90 or 70 without
                    // easing and restores sensitivity 1.5.
                    isZoomed = false;
                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ZoomHUD(isZoomed);
                    sensMultiplier = 1.5f;
                    float savedZoomLevel = isSliding ? 90f : 70f;
                    _camera.Zoom = savedZoomLevel;
                    _guncamera.GetComponent<OffalCamera>().Zoom = savedZoomLevel;
                    isZoomed = false;
                    _audioSource.PlayOneShot("2D SFX/Weapon Zoom Out", 1.0f, 1.0f);
                }
            }

            // Scroll cycles the three slots with wrap-around: down from 0 goes to 2, and up from 2
            // goes to 0. The scroll state is reset every step.
            if (Input.ScrollDown())
            {
                currentWeapon--;
                if (currentWeapon < 0)
                {
                    currentWeapon = inventory.Length - 1;
                }
                SwapWeapon();
            }
            else if (Input.ScrollUp())
            {
                currentWeapon++;
                if (currentWeapon > inventory.Length - 1)
                {
                    currentWeapon = 0;
                }
                SwapWeapon();
            }
            Input.ResetScroll();

            // Number keys pick a slot directly. Picking the current slot returns from MyInput, so
            // firing is not checked in that step.
            if (Input.GetKeyDown(KeyCode.KEY_1))
            {
                if (currentWeapon == 0)
                {
                    return;
                }

                currentWeapon = 0;
                SwapWeapon();
            }
            if (Input.GetKeyDown(KeyCode.KEY_2))
            {
                if (currentWeapon == 1)
                {
                    return;
                }

                currentWeapon = 1;
                SwapWeapon();
               
            }
            if (Input.GetKeyDown(KeyCode.KEY_3))
            {
                if (currentWeapon == 2)
                {
                    return;
                }

                currentWeapon = 2;
                SwapWeapon();
            }

            // A shot needs readyToShoot, the trigger held and no swap running. isFiring is set
            // even for a dry fire.
            if (readyToShoot && shooting && activeWeapon.swapState == Weapon.SwapState.None && activeWeapon.isSwitching == false)
            {
                isFiring = true;

                if (ammoCount[inventory[currentWeapon].weaponName] > 0)
                {

                    //Call Weapon class to recoil
                    KeyValuePair<int, Weapon> activeWeapon = Weapon.container_Weapon.FirstOrDefault();
                    // This local named activeWeapon hides the field inside this block. Recoil is
                    // called on the first Weapon in container_Weapon.
                    activeWeapon.Value.Recoil();


                    switch (inventory[currentWeapon].weaponName)
                    {
                        // Shotgun: a pooled muzzle flash and a shell spawned 1 right, 2.6 forward
                        // and 2.8 up from the player. The shell gets a random spin and is thrown
                        // right at 80 plus a 25 push. Knockback is queued only when the pool
                        // returned a shell.
                        case "Shotgun":
                            
                            //MuzzleFlash
                                ObjectPool.Instance.GetObject(new Vector3(504.5f, -1775.5f, 1.8863622f), "MuzzleFlash");
                            //Shell casing
                            Vector3 shellCasingPosition = _transform.position + _camera.GetRightDirection() * 1f + _camera.GetFrontDirection().Normalized * 2.6f + _camera.GetUpDirection() * 2.8f;
                            GameObject projectile = ObjectPool.Instance.GetObject(shellCasingPosition, "Shotgun Shell");
                            if (projectile != null)
                            {                         
                                ShotgunShells.container_ShotgunShells[projectile.GetEntityID()].GetComponent<OffalTransform>().Rotate(new Vector3(OffalRandom.Range(0, 360), OffalRandom.Range(0, 360), OffalRandom.Range(0, 360)));
                                // Eject the casing to the right
                                Vector3 forwardKickbackForce = _camera.GetUpDirection().Normalized * OffalRandom.Range(-0.2f, 0.5f);
                                ShotgunShells.container_ShotgunShells[projectile.GetEntityID()].GetComponent<OffalBoxCollider>().velocity = _camera.GetRightDirection().Normalized * 80f;
                                ShotgunShells.container_ShotgunShells[projectile.GetEntityID()].GetComponent<OffalBoxCollider>().AddForce((forwardKickbackForce + _camera.GetRightDirection()).Normalized * 25f);
                                //Shotgun knockback
                                ShotgunKnockback();
                            }
                            _audioSource.PlayOneShot("2D SFX/Shotgun Fire", 1.0f, OffalRandom.Range(0.9f, 1.0f));
                            break;
                        // The Assault Rifle uses the Hand Cannon Casing pool and the
                        // HandCannonCasings registry, with a lower throw of 70 and 20.
                        case "Assault Rifle":
                            //MuzzleFlash
                                ObjectPool.Instance.GetObject(new Vector3(505.397f, -1776.060f, 1.338f), "MuzzleFlash");
                            //Shell casing
                            Vector3 shellCasingPosition2 = _transform.position + _camera.GetRightDirection() * 1f + _camera.GetFrontDirection().Normalized * 3.6f + _camera.GetUpDirection() * 2.6f;
                            GameObject projectile2 = ObjectPool.Instance.GetObject(shellCasingPosition2, "Hand Cannon Casing");
                            var projectile2Script = HandCannonCasings.container_HandCannonCasings[projectile2.GetEntityID()];
                            projectile2Script.GetComponent<OffalTransform>().Rotate(new Vector3(OffalRandom.Range(0, 360), OffalRandom.Range(0, 360), OffalRandom.Range(0, 360)));
                            // Eject the casing to the right
                            Vector3 forwardKickbackForce2 = _camera.GetUpDirection().Normalized * OffalRandom.Range(-0.2f, 0.5f);
                            projectile2Script.GetComponent<OffalBoxCollider>().velocity = _camera.GetRightDirection().Normalized * 70f;
                            projectile2Script.GetComponent<OffalBoxCollider>().AddForce((forwardKickbackForce2 + _camera.GetRightDirection()).Normalized * 20f);
                            _audioSource.PlayOneShot("2D SFX/Rifle Fire", 1.0f, OffalRandom.Range(0.9f, 1.0f));
                            break;
                        // The Hand Cannon throws its casing mainly backward, with a random
                        // 0.1..0.4 sideways part and a random vertical part. It uses a force of
                        // 999999 rather than a set velocity.
                        case "Hand Cannon":
                            //MuzzleFlash
                                ObjectPool.Instance.GetObject(new Vector3(504.5f, -1775.5f, 3.48f), "MuzzleFlash");
                            //Shell casing
                            Vector3 shellCasingPosition3 = _transform.position + _camera.GetRightDirection() * 1f + _camera.GetFrontDirection().Normalized * 2.3f + _camera.GetUpDirection() * 3.2f;
                            GameObject projectile3 = ObjectPool.Instance.GetObject(shellCasingPosition3, "Hand Cannon Casing");
                            var projectile3Script = HandCannonCasings.container_HandCannonCasings[projectile3.GetEntityID()];
                            projectile3Script.GetComponent<OffalTransform>().Rotate(new Vector3(OffalRandom.Range(0, 360), OffalRandom.Range(0, 360), OffalRandom.Range(0, 360)));
                            // Eject the casing backwards and to the side
                            float sideKick3 = OffalRandom.Range(0.1f, 0.4f);
                            Vector3 ejectDirection3 = -_camera.GetFrontDirection() + _camera.GetRightDirection() * sideKick3 + _camera.GetUpDirection().Normalized * OffalRandom.Range(-0.3f, 0.8f);
                            projectile3Script.GetComponent<OffalBoxCollider>().AddForce(ejectDirection3 * 999999f);
                            _audioSource.PlayOneShot("2D SFX/Hand Cannon Fire", 1.0f, OffalRandom.Range(0.9f, 1.0f));
                            break;
                    }

                  

                    //Hitscanning
                    for (int i = 0; i < inventory[currentWeapon].pelletCount; i++)
                    {
                        // One ShootHitScan per pellet, each with its own spread and falloff, so a
                        // close shotgun blast can deal 3 × 25 = 75.
                        ShootHitScan();
                    }
                    // Only non-shotgun weapons spend ammo, one round per trigger pull regardless
                    // of pellet count.
                    if(inventory[currentWeapon].weaponName != "Shotgun")
                    {
                        ammoCount[inventory[currentWeapon].weaponName]--;
                    }
                    // Every weapon's preview and the main counter are refreshed after each shot.
                    foreach (_Weapon ammo in inventory)
                    {
                        UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateAmmoPreview(ammo.weaponName, ammoCount[ammo.weaponName]);
                    }
                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateMainAmmo(ammoCount[inventory[currentWeapon].weaponName]);
                }
                else
                {
                    // Empty magazine: the hand cannon and rifle play a dry-fire click. The shotgun
                    // has no case here.
                    switch (inventory[currentWeapon].weaponName)
                    {
                        case "Hand Cannon":
                            _audioSource.PlayOneShot("2D SFX/Hand Cannon DryFire", 1.0f, 1.0f);
                            break;
                        case "Assault Rifle":
                            _audioSource.PlayOneShot("2D SFX/Rifle DryFire", 1.0f, 1.0f);
                            break;
                    }
                }

                // EndShot runs for dry fires too, starting the cooldown timers. readyToShoot is
                // cleared only by ShootHitScan.
                EndShot();
            }
            else
            {
                isFiring = false;
            }
        }
        /// <summary>
        /// Tells the first Weapon to change to currentWeapon, then clears all cooldown state so the
        /// new weapon can fire as soon as its swap finishes. The swap sound path is built from the
        /// weapon name.
        /// </summary>
        public void SwapWeapon()
        {
            KeyValuePair<int, Weapon> activeWeapon = Weapon.container_Weapon.FirstOrDefault();
            activeWeapon.Value.ChangeWeapon(currentWeapon);
            if (checkingForSwitch)
            {
                if (!hasSwitchedWeapon)
                {
                    hasSwitchedWeapon = true;


                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].HideWeaponSubtitle();
                }
            }
            shotgunCockTimer = 0f;
            shotgunCocking = false;
            shotTimer = 0f;
            readyToShoot = true;
            _audioSource.PlayOneShot("2D SFX/Weapon Swap " + inventory[currentWeapon].weaponName, 1.0f, 1.0f);
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateMainAmmo(ammoCount[inventory[currentWeapon].weaponName]);
        }
        public bool hasLevelEnded = false;
        /// <summary>
        /// Flips pause. The BGM, game SFX and VO buses pause with it, the time scale goes to 0 and
        /// the cursor shows. Unpausing restores currentTimeScale, so bullet time resumes at its
        /// last scale.
        /// </summary>
        public void TogglePause()
        {
            // Toggle
            isPaused = !isPaused;
            _audioSource.SetBusPaused("bus:/BGM", isPaused);
            _audioSource.SetBusPaused("bus:/SFX/Game", isPaused);
            _audioSource.SetBusPaused("bus:/VO", isPaused);
            if (isPaused)
            {
                Physics.SetTimeScale(0);
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ShowPauseMenu();
                Input.CursorOn();
            }
            else
            {
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].HidePauseMenu();
                Physics.SetTimeScale(currentTimeScale);
                Input.CursorOff();
            }
        }
        public void ToggleSuicide()
        {
            suicide = !suicide;
        }
        /// <summary>
        /// Spawns a shotgun muzzle flash and shell, then applies 999 damage. TakeDamage clamps
        /// health to 0 and calls Die, starting the death sequence.
        /// </summary>
        public void ShootYourself()
        {
            //Shotgun muzzle
            ObjectPool.Instance.GetObject(new Vector3(503.660f, -1776.739f, 8.912f), "MuzzleFlash");
            //Shotgun shell
            Vector3 shellCasingPosition = _transform.position + _camera.GetRightDirection() * 1f + new Vector3(0,-2,0);
            GameObject projectile = ObjectPool.Instance.GetObject(shellCasingPosition, "Shotgun Shell");
            //Randomly rotate around
            ShotgunShells.container_ShotgunShells[projectile.GetEntityID()].GetComponent<OffalTransform>().Rotate(new Vector3(OffalRandom.Range(0, 360), OffalRandom.Range(0, 360), OffalRandom.Range(0, 360)));
            // Eject the shell to the right
            ShotgunShells.container_ShotgunShells[projectile.GetEntityID()].GetComponent<OffalBoxCollider>().AddForce(_camera.GetRightDirection() * 999999f);
            //Sound
            _audioSource.PlayOneShot("2D SFX/Shotgun Fire", 1.0f, OffalRandom.Range(0.9f, 1.0f));
            TakeDamage(999f, _transform);
        }

        //Angle clamp with flinch
        private void Look()
        {
            // Get raw mouse delta.
            Vector2 mouseDelta = Input.GetMouseDelta();

            // Retrieve the player's mouse sensitivity from preferences.
            float mouseSensitivity = PlayerPrefs.GetFloat("MouseSensitivity", 0.5f);

            // Calculate the angle adjustments.
            float yawDelta = mouseDelta.x * mouseSensitivity * sensMultiplier;
            // Mouse deltas are scaled by the saved MouseSensitivity (0.5 if unset) and
            // sensMultiplier. A horizontal delta of 10 with 0.5 and 1.5 turns the yaw by 7.5°.
            // Pitch is xRotation minus the flinch offset, clamped to ±89.
            float pitchDelta = mouseDelta.y * mouseSensitivity * sensMultiplier;

            // Update base yaw.
            desiredX = _camera.YawAngle + yawDelta;

            // Update base pitch and clamp to avoid overextension.
            xRotation += pitchDelta;
            xRotation = Mathf.Clamp(xRotation, -89.0f, 89.0f);

            // Get the flinch offset from our flinch system.
            float flinchOffset = GetFlinchOffset();
            // Compute the final pitch as the base pitch minus the flinch.
            // Negative offset makes it kick upward; positive lets it recover downward.
            float finalPitch = xRotation - flinchOffset;
            finalPitch = Mathf.Clamp(finalPitch, -89.0f, 89.0f);

            // Update yaw absolutely based on the mouse delta.
            _camera.YawAngle = desiredX;
            // Set pitch from our combined value.
            _camera.PitchAngle = finalPitch;

            // Update the player's transform for body rotation.
            Vector3 rotation = new Vector3(yawDelta, 0.0f, 0.0f);
            // The body transform turns by the yaw delta, while the camera receives the absolute
            // yaw.
            _transform.Rotate(rotation);
        }
        


        /// <summary>
        /// A hit during a flinch does not restart it, so repeated damage cannot hold the camera
        /// kicked up.
        /// </summary>
        public void Flinch()
        {
            // Only flinch if not already flinching.
            if (!isFlinching)
            {
                isFlinching = true;
                flinchTimer = 0f;
            }
        }

        /// <summary>
        /// Read by Look each frame.
        /// </summary>
        public float GetFlinchOffset()
        {
            return flinchOffset;
        }
        /// <summary>
        /// One hitscan ray. It clears readyToShoot and offsets the camera forward by a random x and
        /// y within ±spread, without renormalising the sum. The ray is cast from 3 units above the
        /// player with the player's collider ID as its last argument. A negative or zero hit entity
        /// ends the call without damage or particles.
        /// </summary>
        private void ShootHitScan()
        {
            readyToShoot = false;

            // Generate random spread within the defined boundaries.
            float randomX = OffalRandom.Range(-inventory[currentWeapon].spread, inventory[currentWeapon].spread);
            float randomY = OffalRandom.Range(-inventory[currentWeapon].spread, inventory[currentWeapon].spread);

            // Calculate the direction with the random spread.
            Vector3 direction = _camera.GetFrontDirection().Normalized + new Vector3(randomX, randomY, 0);

            // Perform the raycast.
            RayCastHit hit = Physics.Raycast(_transform.position + new Vector3(0, 3, 0), direction,
                1e+07f, _rbc.GetColliderID());
            if (hit.Entity < 0)
            {
                return;
            }
            else if (hit.Entity != 0)
            {
                // Create the hit GameObject.
                GameObject hitGameObject = new GameObject(hit.Entity);

                // Calculate the distance between the player and the hit point.
                float distance = Vector3.Distance(_transform.position, hit.HitPosition);

                // Define the damage ramping parameters.
                float maxDamage = inventory[currentWeapon].damage;
                // Damage falls linearly from damage to damage × damageFalloffRate over 200 units
                // and stays at the minimum beyond that. A rifle hit deals 12.75 at 100 units and
                // 10.5 at 300 units.
                float minDamage = inventory[currentWeapon].damage * inventory[currentWeapon].damageFalloffRate; // Damage at maximum range
                float maxDistance = 200f; // Distance at which damage reaches minimum

                // Calculate the ramped damage using Lerp.
                float rampedDamage = Mathf.Lerp(maxDamage, minDamage, distance / maxDistance);

                // Clamp the ramped damage to ensure it stays within the specified range.
                rampedDamage = Mathf.Clamp(rampedDamage, minDamage, maxDamage);

                // If the hit GameObject is an enemy, apply damage.
                if (EnemyRagdollScript.container_EnemyRagdoll.ContainsKey(hitGameObject.GetEntityID()))
                {
                    // Targets are checked in order: ragdoll enemy, enemy, kick door. Only ragdoll
                    // hits show the hitmarker, play its sound and spawn three sparks within ±0.1
                    // of the hit.
                    EnemyRagdollScript.container_EnemyRagdoll[hitGameObject.GetEntityID()].TakeDamage(hit.Entity, rampedDamage, hit.HitPosition);

                    //Reset hitmarker
                    Hitmarker.container_Hitmarker[Hitmarker.container_Hitmarker.First().Key].ShowHitmarker();
                    _audioSource.PlayOneShot("2D SFX/Hitmarker", 1.0f, 1.0f);

                    for (int i = 0; i < 3; ++i)
                    {
                        Vector3 randomDirection = new Vector3(OffalRandom.Range(-0.1f, 0.1f), OffalRandom.Range(-0.1f, 0.1f), OffalRandom.Range(-0.1f, 0.1f));
                        ObjectPool.Instance.GetObject(hit.HitPosition + randomDirection, "Sparks");
                    }

                }
                else if (EnemyScript.container_Enemy.ContainsKey(hitGameObject.GetEntityID()))
                {
                    // Enemy hits pass only the ramped damage and the hit point.
                    EnemyScript.container_Enemy[hitGameObject.GetEntityID()].TakeDamage(rampedDamage, hit.HitPosition);
                }
                else if (KickDoor.container_KickDoor.ContainsKey(hitGameObject.GetEntityID()))
                {
                    // Doors break on any hit, whatever the damage.
                    KickDoor.container_KickDoor[hitGameObject.GetEntityID()].BreakDoor(hit.HitPosition);
                }

                // Calculate direction from hit to player
                var hitDirection = -hit.HitDirection.Normalized;


                // The impact particle burst fires for every hit with a nonzero entity, level
                // geometry included, and travels along the reversed hit direction at speed 10.
                _particle.SpawnPosition = hit.HitPosition;
                _particle.Velocity = hitDirection * 10f; // Adjust speed as needed
                _particle.VelocityVariance = new Vector3(15, 15, 15); // Random spread
                _particle.ColorStart = new Vector4(1.0f, 0.9f, 0.3f, 1.0f); // Orange-red color
                _particle.ColorEnd = new Vector4(0.6f, 0.2f, 0f, 0f); // Color fading out
                _particle.Lifetime = 0.25f;
                _particle.LifetimeVariance = 0.08f;
                _particle.SizeStart = 0.12f;
                _particle.SizeEnd = 0.02f;
                _particle.SizeVariance = 0.03f;
                _particle.ParticlesToEmitOnEvent = 25 + OffalRandom.Range(5, 15); // Number of particles to emit (e.g., 25(base)+0-15 particles)
                _particle.BeginEmission = true;
            }
        }
        /// <summary>
        /// Marks the shot finished so that Update starts counting the cooldown.
        /// </summary>
        private void EndShot()
        {
            shotEnded = true;
        }

        /// <summary>
        /// Adds charge and clamps it to 0..100, so 95 + 10 gives 100, and a negative value drains
        /// it. In PreLevel1 the first call also shows the bullet-time subtitle.
        /// </summary>
        public void AddBulletTime(float value)
        {
            bulletTimeMeter += value;
            bulletTimeMeter = Mathf.Clamp(bulletTimeMeter, 0f, 100f);
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateBulletTime(bulletTimeMeter);

            if (GetSceneName() == "PreLevel1")
            {
                if (!hasPlayedBulletTime)
                {
                    hasPlayedBulletTime = true;
                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ShowBulletSubtitle();
                }
            }
        }
        /// <summary>
        /// Adds rounds with no upper cap. An unknown weaponName throws KeyNotFoundException because
        /// += reads the entry first. The main counter is updated only when the name matches the
        /// held weapon.
        /// </summary>
        public void AddAmmo(string weaponName, int count)
        {
            ammoCount[weaponName] += count;
            foreach (_Weapon ammo in inventory)
            {
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateAmmoPreview(ammo.weaponName, ammoCount[ammo.weaponName]);
            }
            if (weaponName == inventory[currentWeapon].weaponName)
            {
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateMainAmmo(ammoCount[weaponName]);
            }
        }
        /// <summary>
        /// Name of the selected slot.
        /// </summary>
        public string GetCurrentWeapon()
        {
            return inventory[currentWeapon].weaponName;
        }
        /// <summary>
        /// Same origin and range as ShootHitScan, but straight along the camera forward with no
        /// spread. Returns true only for an enemy or ragdoll enemy whose state is not DEAD.
        /// </summary>
        public bool IsOverEnemy()
        {
            RayCastHit hit = Physics.Raycast(_transform.position + new Vector3(0, 3, 0), _camera.GetFrontDirection().Normalized,
                1e+07f, _rbc.GetColliderID());
            if (hit.Entity < 0)
            {
                return false;
            }
            else if (hit.Entity != 0)
            {
                GameObject hitGameObject = new GameObject(hit.Entity);
                if (EnemyScript.container_Enemy.ContainsKey(hitGameObject.GetEntityID())
                    && EnemyScript.container_Enemy[hitGameObject.GetEntityID()].currentState != EnemyScript.ENEMY_STATE.DEAD)
                {
                    return true;
                }
                else if (EnemyRagdollScript.container_EnemyRagdoll.ContainsKey(hitGameObject.GetEntityID()) 
                    && EnemyRagdollScript.container_EnemyRagdoll[hitGameObject.GetEntityID()].currentState != EnemyRagdollScript.ENEMY_STATE.DEAD)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Sphere of radius 3 centred 1.5 above the player. Each enemy bullet inside whose
        /// isDeflected is false gets Deflected and a parry sound; bullets already marked deflected
        /// are skipped.
        /// </summary>
        public void DeflectProjectiles()
        {
            // Simple way: Get position of player, we have an AOE, find all enemy projectiles within this range
            Vector3 centerPoint = _transform.position + new Vector3(0, 1.5f, 0);
            float boundarySize = 3f;
            List<int> boundBoxObjs = Physics.OverlapSphere(centerPoint, boundarySize);
            foreach (int obj in boundBoxObjs)
            {
                GameObject entity = new GameObject(obj);

                if (EnemyBullet.container_EnemyBullet.ContainsKey(entity.GetEntityID()))
                {
                    // An already-deflected bullet is skipped; the scan goes on to the others.
                    if (entity.GetComponent<EnemyBullet>().isDeflected)
                        continue;
                    entity.GetComponent<EnemyBullet>().Deflected();
                    _audioSource.PlayOneShot("2D SFX/Parry", 1.0f, 1.0f);
                }
            }
        }
        /// <summary>
        /// Ignored once health is 0. Otherwise it flashes red, subtracts and clamps, updates the
        /// HUD, plays the hurt sound, starts or stops the heartbeat around 30 HP, flinches, and
        /// calls Die at 0. From 40 HP, a 15 hit leaves 25 and starts the heartbeat.
        /// </summary>
        public void TakeDamage(float damage, OffalTransform fromTarget)
        {
            if (currentHealth <= 0)
                return;
            flashDamageTaken = true;
            currentHealth -= damage;
            currentHealth = Mathf.Clamp(currentHealth, 0f, maxHealth);

            // Update HUD
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateHealth(currentHealth);
            //Heartbeat
            
            _audioSource.PlayOneShot("2D SFX/Player Hurt", 1.0f, 1.0f);
            if (currentHealth <= 30)
            {
                if(!heartbeatPlaying)
                {
                    heartbeatPlaying = true;
                    // Heal, the level-end branch and a later TakeDamage above 30 call Stop on this
                    // same source to end the heartbeat, and Die replaces the clip.
                    _audioSource.clip = "2D SFX/Heartbeat";
                    _audioSource.Play();
                }
            }
            else
            {
                if(heartbeatPlaying)
                {
                    heartbeatPlaying = false;
                    _audioSource.Stop();
                }
            }
            Flinch();
            if (currentHealth <= 0)
            {
                Die();
            }
        }
        /// <summary>
        /// The death sound replaces the heartbeat clip on the same source. playerDead starts the
        /// death fade and reload in Update.
        /// </summary>
        private void Die()
        {
            currentHealth = 0f;
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateHealth(currentHealth);

            _audioSource.clip = "2D SFX/Player Death";
            _audioSource.Play();
            playerDead = true;
        }
        /// <summary>
        /// flashHeal and elapsedTimeHealFadeOut drive the green vignette; playerDead and deathTimer
        /// drive the death sequence.
        /// </summary>
        private bool flashHeal = false;
        private float elapsedTimeHealFadeOut = 0f;
        private bool playerDead = false;
        private float deathTimer = 0f;
        /// <summary>
        /// Restarts the green flash, adds health capped at maxHealth, and stops the heartbeat once
        /// above 30. For example, 25 + 10 gives 35 and silences it.
        /// </summary>
        public void Heal(float heal)
        {

            elapsedTimeHealFadeOut = 0f;
            flashHeal = true;
            currentHealth += heal;
            if (currentHealth >= maxHealth)
            {
                currentHealth = maxHealth;
            }
            if (currentHealth > 30)
            {
                if (heartbeatPlaying)
                {
                    heartbeatPlaying = false;
                    _audioSource.Stop();
                }
            }
            UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].UpdateHealth(currentHealth);
        }
        /// <summary>
        /// Refused during a resize. A speed over 23 on the ground starts a slide with a sound, over
        /// 25 in the air a silent slide, and anything else a crouch. All three shrink the capsule
        /// toward crouchScale.
        /// </summary>
        void StartCrouch()
        {
            if (transitioningCrouch)
                return;

            transitioningCrouch = true;
            crouchTransitionTimer = 0f;
            initialCrouchScale = _rbc.CapsuleSize;
            targetCrouchScale = crouchScale;
            if (_rbc.velocity.Magnitude > 23 && grounded)
            {
                isSliding = true;
                // Slide impulse along the camera-relative input at slideForce. The vector is
                // normalised before y is zeroed, so when the camera pitches, the horizontal part
                // is under 20.
                Vector3 velocity = ((_camera.GetFrontDirection() * y) + (_camera.GetRightDirection() * x)).Normalized * slideForce;
                velocity.y = 0;
                slidingVelocity = velocity;
                _audioSource.PlayOneShot("2D SFX/Player Slide", 1.0f, 1.0f);
            }
            //Slide in air
            else if (_rbc.velocity.Magnitude > 25 && !grounded)
            {
                isSliding = true;
                Vector3 velocity = ((_camera.GetFrontDirection() * y) + (_camera.GetRightDirection() * x)).Normalized * slideForce;
                velocity.y = 0;
                slidingVelocity = velocity;
            }

            else
            {
                isCrouching = true;
                footstepInterval = 1.5f;
                _audioSource.PlayOneShot("2D SFX/Player Crouch", 1.0f, 1.0f);
            }
        }
        /// <summary>
        /// Stand up. Refused under LEVEL geometry or during a resize; otherwise it grows the
        /// capsule back toward playerScale, clears both crouch and slide, and drops the slide
        /// impulse.
        /// </summary>
        void StopCrouch()
        {
            if (!CanUncrouch() || transitioningCrouch)
                return;

            footstepInterval = 0.8f;

            transitioningCrouch = true;
            crouchTransitionTimer = 0f;
            initialCrouchScale = _rbc.CapsuleSize;
            targetCrouchScale = playerScale;

            isSliding = false;
            isCrouching = false;
            slidingVelocity = new Vector3(0, 0, 0);

            _audioSource.PlayOneShot("2D SFX/Player Crouch", 1.0f, 1.0f);
        }
        /// <summary>
        /// Casts 8 units along the camera up direction. No hit (-1), or a hit whose name lacks
        /// LEVEL, allows standing, so only LEVEL geometry blocks it.
        /// </summary>
        private bool CanUncrouch()
        {
            bool flag = true;

            RayCastHit hit = Physics.Raycast(_transform.position, _camera.GetUpDirection(),
                8f, _rbc.GetColliderID());
            if (hit.Entity == -1)
            {
                return flag;
            }
            else
            {
                GameObject hitGameObject = new GameObject(hit.Entity);

                // Get into the data components and check information
                if (hitGameObject.name.Contains("LEVEL"))
                {
                    flag = false;
                }
            }
            return flag;
        }
        /// <summary>
        /// Builds baseMovementVelocity from input. Multipliers: air 1.3 on both axes, which gives
        /// forward 1.69; wall run 2; ground 1, which is checked last and wins. A grounded slide or
        /// crouch lowers both axes to 0.15.
        /// </summary>
        void Movement()
        {
            //Extra sprint speed
            float multiplier = 1f, multiplierV = 1f;
            if (!grounded)
            {
                multiplier = 1.3f;
                multiplierV = 1.3f;
            }
            if (isWallRunning)
            {
                multiplier = 2f;
                multiplierV = 2f;
            }
            if(grounded)
            {
                multiplier = 1f;
                multiplierV = 1f;
            }
            if (grounded && isSliding)
            {
                multiplier = 0.15f;
            }
            if (grounded && isCrouching)
            {
                multiplier = 0.15f;
            }
            Vector3 fwd = _camera.GetFrontDirection(); fwd.y = 0;
            Vector3 rgt = _camera.GetRightDirection(); rgt.y = 0;
            // moveDir is the horizontal target. Walking forward gives 40 on the ground and 40 ×
            // 1.69 = 67.6 in the air. Its y comes from the current velocity, so vertical motion is
            // untouched.
            Vector3 moveDir = (((fwd.Normalized * y * multiplier * multiplierV) + (rgt.Normalized * x * multiplier)) * moveSpeed);
            moveDir.y = _rbc.velocity.y;
            // Determine acceleration factor based on whether the player is grounded or not.
            // For air control, use a lower acceleration factor.
            float accelerationFactor = grounded ? 10f : 5f;   // if grounded
            // Both factors are 10 on the ground and 5 in the air, so acceleration and deceleration
            // match. On the ground t = 1/60 × timeScale × 10: about 0.17 per step at normal speed
            // and 0.033 at bullet-time 0.2.
            float decelerationFactor = grounded ? 10f : 5f;   // if in air  

            if (isWallRunning)
            {
                // The run direction lies along the wall, flipped to the side nearer the camera
                // forward, and is driven only by forward input. The 30 upward value is replaced in
                // ApplyFinalVelocity.
                Vector3 wallRunDirection = Vector3.Cross(wallNormalVector, Up);
                if ((fwd - wallRunDirection).Magnitude > (fwd + wallRunDirection).Magnitude)
                {
                    wallRunDirection = -wallRunDirection;
                }

                baseMovementVelocity = new Vector3(wallRunDirection.x * y * moveSpeed * multiplier, 30, wallRunDirection.z * y * moveSpeed * multiplier);

                // Steering away from the wall skips the 5-unit push into it; the run velocity
                // above is already set.
                if (wallIsRight && x < 0)
                {
                    return;
                }
                if (wallIsLeft && x > 0)
                {
                    return;
                }
                baseMovementVelocity += -wallNormalVector * 5;

            }
            else if (grounded)
                baseMovementVelocity = Lerp(_rbc.velocity, moveDir, 0.016666668f * Physics.GetTimeScale() * (moveDir.Magnitude > _rbc.velocity.Magnitude ? accelerationFactor : decelerationFactor));
            else
            {
                // Lerp player's current velocity for air control:
                Vector3 capClassSped = new Vector3(_rbc.velocity.x, 0, _rbc.velocity.z);
                // Air control: horizontal speed over 100 is halved first, then 4.5% of moveDir is
                // added each step (about 3.04 for forward input). Vertical speed is kept.
                if ((capClassSped).Magnitude > 100)
                {
                    capClassSped *= 0.5f;
                }
                capClassSped = Lerp(capClassSped, capClassSped + moveDir, 0.045f);
                baseMovementVelocity = new Vector3(capClassSped.x, _rbc.velocity.y, capClassSped.z);
            }
        }
        private float footstepInterval = 0.8f; 
        /// <summary>
        /// Normal and wall jump. Sets jumpVelocity, which ApplyFinalVelocity adds only while
        /// grounded or wall running, and starts the 0.3 s cooldown. A wall jump combines 99 along
        /// the wall normal, 99 up and 100 along the flattened camera forward, reversed when holding
        /// S.
        /// </summary>
        void Jump()
        {
            if (grounded || isWallRunning)
            {
                if (readyToJump)
                {
                    readyToJump = false;
                    hasJumped = true;
                    _audioSource.PlayOneShot("2D SFX/Player Jump", 1.0f, 1.0f);
                    _rbc.gravity = -250f;
                    _rbc.velocity = new Vector3(_rbc.velocity.x, -10, _rbc.velocity.z);

                    // Add the jump force to the player's velocity
                    Vector3 newJumpVelocity = Up * jumpForce;
                    jumpVelocity = newJumpVelocity;
                    if (isWallRunning)
                    {
                        Vector3 wallJumpDir = wallNormalVector.Normalized * jumpForce * 1.1f;
                        Vector3 verticalVel = Up * jumpForce * 1.1f;
                        Vector3 forwardForce = _camera.GetFrontDirection() * 100f;
                        forwardForce.y = 0;
                        if (y < 0)
                        {
                            forwardForce = -forwardForce;
                        }
                        jumpVelocity = wallJumpDir + verticalVel + forwardForce;
                        isWallRunning = false;
                        footstepInterval = 0.8f;
                    }

                    // Start the jump cooldown
                    jumpTimer = jumpCooldown;
                }
            }
        }
        /// <summary>
        /// Slide jump, ground only. Jump strength is 99 × speed / 170 clamped to 90..120, so speed
        /// 100 gives 90, 200 gives about 116.5 and 300 gives 120. Forward or back input adds 50
        /// along the flattened camera forward.
        /// </summary>
        void BoostedJump()
        {
            if (grounded && readyToJump)
            {
                _audioSource.PlayOneShot("2D SFX/Player Jump", 1.0f, 1.0f);
                hasJumped = true;
                float _jumpForce = jumpForce * 1.1f * _rbc.velocity.Magnitude / 170;
                _jumpForce = Mathf.Clamp(_jumpForce, jumpForce, 120);
                Vector3 boostJumpVelocity = Up * _jumpForce;
                readyToJump = false;
                _rbc.gravity = -250f;
                _rbc.velocity = new Vector3(_rbc.velocity.x, -10, _rbc.velocity.z);
                Vector3 forwardForce = new Vector3(0, 0, 0);
                if (y != 0) //Forward or backward
                {
                    forwardForce = _camera.GetFrontDirection() * 50f;
                    forwardForce.y = 0;
                    if (y < 0)
                    {
                        forwardForce = -forwardForce;
                    }
                }
                
                jumpVelocity = boostJumpVelocity + forwardForce;
                // Start the jump cooldown
                jumpTimer = jumpCooldown;
            }
        }
        /// <summary>
        /// Pushes opposite the camera forward at 40, or 80 when neither grounded nor wall running.
        /// </summary>
        void ShotgunKnockback()
        {
            Vector3 dir = -_camera.GetFrontDirection();
            shotgunKnockbackVelocity = dir * 40;

            // Apply more knockback if player is in the air or wallrunning since there is no friction there
            if (!grounded && !isWallRunning)
            {
                shotgunKnockbackVelocity = dir * 80;
            }
        }

        /// <summary>
        /// Combines the parts into _rbc.velocity. On the ground or a wall, jumpVelocity is added, y
        /// is kept within -10..jumpVelocity.y, and x and z within ±100. On a wall with no jump, the
        /// fall starts at -7 and grows 1% per step, reaching the -20 cap after about 106 steps.
        /// Slides, crouch on slopes, head hits and shotgun knockback follow in that order.
        /// </summary>
        private void ApplyFinalVelocity()
        {
            // Start by applying your horizontal movement forces.
            Vector3 finalVel = baseMovementVelocity;

            // --- Handle Vertical Velocity ---
            if (grounded || isWallRunning)
            {
                // Add jump forces if any.
                finalVel += jumpVelocity;

                // Cap vertical movement so the player doesn't bounce off walls.
                finalVel.y = System.Math.Clamp(finalVel.y, -10f, jumpVelocity.y);

                // Clamp the horizontal speed.
                finalVel.x = System.Math.Clamp(finalVel.x, -100, 100);
                finalVel.z = System.Math.Clamp(finalVel.z, -100, 100);

                // For wall running, preserve jump velocity (for a wall jump) then let the player drop gradually.
                if (isWallRunning)
                {
                    finalVel.y = jumpVelocity.y;
                    if (jumpVelocity.y == 0)
                    {
                        if (wallRunDropVelocity.y == 0)
                        {
                            finalVel = new Vector3(finalVel.x, -7, finalVel.z);
                            wallRunDropVelocity = finalVel; // Initialize drop velocity
                        }
                        wallRunDropVelocity.y *= 1.01f; // Increase drop speed gradually
                        float adjustedVel = wallRunDropVelocity.y;
                        // Cap the maximum downward speed.
                        float minWallFallVelocity = -20f;
                        finalVel.y = System.Math.Clamp(adjustedVel, minWallFallVelocity, -7);
                    }
                }
            }

            // --- Sliding on slopes ---
            if (isSliding && grounded && onSlope && !jumping)
            {
                finalVel += slidingVelocity;
                // On slopes, sliding and crouching force y to -100 so the collider stays on the
                // surface.
                finalVel.y = -100; // Force the player to follow the slope.
            }

            // --- Apply crouch slope fix: force down force on slopes ---
            if (isCrouching && grounded && onSlope)
            {
                finalVel.y = -100f;
            }
            // --- Sliding on a flat surface ---
            if (isSliding && grounded && !onSlope)
            {
                // Gradually decrease the sliding velocity's horizontal component.
                slidingVelocity *= slideDecreaseFactor;
                // Preserve your vertical (or baseline) value.
                slidingVelocity.y = finalVel.y;
                // Then add the decayed sliding velocity.
                finalVel += slidingVelocity;
            }

            //Hit head
            if (!grounded && !isWallRunning)
            {
                if (hitHead)
                {
                    // Touching a roof in the air takes 30 off vertical speed for that step.
                    finalVel.y -= 30f;
                }
            }

            if(isFiring)
            {
                if(inventory[currentWeapon].weaponName == "Shotgun")
                {
                    // Shotgun knockback is added after the ±100 clamp, so it can push speed past
                    // that limit.
                    finalVel += shotgunKnockbackVelocity;
                }
            }

            // --- Assign the final velocity to the player ---
            _rbc.velocity = finalVel;
        }
        private void ResetJump()
        {
            readyToJump = true;
        }
        /// <summary>
        /// Does nothing while grounded is true for this step. Otherwise it stores the wall normal
        /// used by Movement and FindWallRunRotation and sets the faster 0.6 s footstep interval.
        /// </summary>
        void StartWallRun(Vector3 normal)
        {
            if (!grounded)
            {
                wallNormalVector = normal;
                isWallRunning = true;
                footstepInterval = 0.6f;
            }
        }
        /// <summary>
        /// Contact normals are tested against world up: floor under 35°, roof over 130°, slope
        /// between 10° and 85°, wall within 0.05° of 90°. A 20° normal is both floor and slope; a
        /// 60° normal is only a slope, so it neither grounds the player nor starts a wall run.
        /// </summary>
        bool IsFloor(Vector3 v)
        {
            return Vector3.Angle(Up, v) < 35;
        }
        bool IsRoof(Vector3 v)
        {
            return (Vector3.Angle(Up, v) > 130);
        }
        bool IsSlope(Vector3 v)
        {
            return Vector3.Angle(Up, v) > 10 && Vector3.Angle(Up, v) < 85;
        }
        bool IsWall(Vector3 v)
        {
            // The wall band is narrow, so only near-vertical faces count as walls.
            return (Math.Abs(90 - Vector3.Angle(Up, v)) < 0.05f);
        }
        private float wallRunRotation;
        /// <summary>
        /// Target roll is -(delta / 90) × 20, where delta is the angle to the wall measured from
        /// the current roll. With the wall at 90° and no roll, the target is -20°.
        /// </summary>
        public void FindWallRunRotation()
        {
            if (!isWallRunning)
            {
                wallRunRotation = 0;
                return;
            }
            float rot = GetAngleToWall(wallNormalVector, _camera.GetFrontDirection());
            float delta = DeltaAngle(_camera.RollAngle, rot);
            wallRunRotation = -delta / 90f * 20;
        }
        /// <summary>
        /// Flattens the stored wallNormalVector and the given forward onto the horizontal plane and
        /// returns the signed angle between them.
        /// </summary>
        public float GetAngleToWall(Vector3 wallNormal, Vector3 playerForward)
        {
            Vector3 wallNormalConverted = new Vector3(wallNormalVector.x, 0, wallNormalVector.z).Normalized;
            Vector3 playerForwardConverted = new Vector3(playerForward.x, 0, playerForward.z).Normalized;
            return SignedAngle(playerForwardConverted, wallNormalConverted, new Vector3(0, 1, 0));
        }
        /// <summary>
        /// Angle in degrees from the acos of the dot product, which assumes unit vectors. It is
        /// negative when from × to points against up.
        /// </summary>
        public float SignedAngle(Vector3 from, Vector3 to, Vector3 up)
        {
            float angle = (float)Math.Acos(Vector3.Dot(from, to)) * 57.295776f;
            if (Vector3.Dot(Vector3.Cross(from, to), up) < 0)
            {
                angle = -angle;
            }
            return angle;
        }
        /// <summary>
        /// Wraps the difference into about -180..180. From 170 to -170 the raw delta is -340,
        /// corrected to 20.
        /// </summary>
        public float DeltaAngle(float current, float target)
        {
            float delta = target - current;

            if (delta > 180.0f)
                delta -= 360.0f;
            else if (delta < -180.0f)
                delta += 360.0f;

            return delta;
        }
        // Private helper function to lerp between two Vector3s
        private Vector3 Lerp(Vector3 start, Vector3 end, float t)
        {
            // t is kept in 0..1, so the result never overshoots either end.
            t = Mathf.Clamp(t, 0f, 1f);
            return start + ((end - start) * t);
        }
        private Vector2 Lerp(Vector2 start, Vector2 end, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            return start + ((end - start) * t);
        }
        /// <summary>
        /// Any collision with an entity whose name contains Acid deals 9999 damage, which kills.
        /// </summary>
        public override void OnCollide(int otherEntity)
        {
            if (otherEntity == 0)
                return;
            GameObject test = new GameObject(otherEntity);
            if(test.name.Contains("Acid"))
            {
                TakeDamage(9999f, test.GetComponent<OffalTransform>());
            }
        }
        /// <summary>
        /// Classifies each ongoing contact by its collider normal. An entity named exactly LEVEL
        /// can ground the player, start a wall run when the dot of camera forward and wall normal
        /// lies strictly between -0.8 and 0.8, record the wall's side, and flag a roof hit. Names
        /// containing Platform do the same without the landing sound, facing test or side tracking.
        /// </summary>
        public override void OnCollideStay(int otherEntity)
        {
            // Check if we've collided with something and "what" we've collided with
            if (otherEntity == 0)
                return;
            var hitGameObject = new GameObject(otherEntity);
            // Could be a meshcollider struct
            if (hitGameObject.name == "LEVEL")
            {
                Vector3 normal = hitGameObject.GetComponent<OffalMeshCollider>().normal;
                if (IsFloor(normal))
                {
                    if (hasJumped)
                    {
                        hasJumped = false;
                        _audioSource.PlayOneShot("2D SFX/Player Jump Land", 1.0f, 1.0f);
                    }
                    grounded = true;
                    // Grounded gravity of -10 replaces the -250 that FixedUpdate sets for the air.
                    _rbc.gravity = -10f;
                    if (IsSlope(normal))
                    {
                        onSlope = true;
                    }
                }
                //If its a wall AND we are not crouching AND not slope
                else if (IsWall(normal) && !pressingCtrl)
                {
                    Vector3 playerForward = _camera.GetFrontDirection();
                    Vector3 playerRightDir = _camera.GetRightDirection();
                    Vector3 playerLeftDir = -playerRightDir;
                    float dotValue = Vector3.Dot(playerForward, normal);

                    // The facing test rejects running straight into or straight away from the
                    // wall.
                    if (dotValue > -0.8f && dotValue < 0.8f)
                    {
                        onWall = true;
                        if (hasJumped)
                        {
                            hasJumped = false;
                            _audioSource.PlayOneShot("2D SFX/Player Jump Land", 1.0f, 1.0f);
                        }
                        StartWallRun(normal);

                        // Dot product with the direction to the left wall
                        float dotProduct_Right = Vector3.Dot(playerRightDir, normal);

                        // Dot product with the direction to the right wall
                        float dotProduct_Left = Vector3.Dot(playerLeftDir, normal);

                        // Determine the closest wall based on the dot products
                        if (dotProduct_Right < 0)
                        {
                            // This wall is to the right of the player because player is on the left of it
                            wallIsRight = true;
                            // A negative dot of the right direction with the normal puts the wall
                            // on the right. The left test is its negation, so an exact 0 sets
                            // neither side.
                            wallIsLeft = false;
                        }
                        else if (dotProduct_Left < 0)
                        {
                            // This wall is to the left of the player because player is to the right of it
                            wallIsRight = false;
                            wallIsLeft = true;
                        }
                    }
                    else
                    {
                        onWall = false;
                        wallIsRight = false;
                        wallIsLeft = false;
                    }
                }
                if (IsRoof(normal) && !grounded)
                {
                    hitHead = true;
                }
            }
            //Platform/Box
            else if(hitGameObject.name.Contains("Platform"))
            {
                // Platform contacts read the box collider's normal, and wallIsLeft and wallIsRight
                // keep their last values here.
                Vector3 normal = hitGameObject.GetComponent<OffalBoxCollider>().normal;
                if (IsFloor(normal))
                {
                    grounded = true;
                    _rbc.gravity = -10f;
                    if (IsSlope(normal))
                    {
                        onSlope = true;
                    }
                }
                if (IsWall(normal) && !pressingCtrl)
                {
                    onWall = true;
                    
                    StartWallRun(normal);                  
                }
                if (IsRoof(normal) && !grounded)
                {
                    hitHead = true;
                }
            }
        }
    }
}
