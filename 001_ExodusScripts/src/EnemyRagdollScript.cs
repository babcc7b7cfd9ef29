/*
 * Runs one enemy's behaviour: Update drives a state machine in HandleStates that paces, chases,
 * shoots, dodges, crawls, headbutts or waits out death. Sight and range to the player are tested
 * by raycasts from a point 8 units above the enemy. Other code calls TakeDamage with the id of the
 * entity that was hit. It lowers that body part's health, detaches parts, switches to ragdoll,
 * crawling or armless states, and lowers overall health until Die. A shared static dictionary maps
 * the enemy id and each tagged body-part id to this script, so a hit on any part reaches its
 * owner. Async delays for shot reset and reload change readyToShoot, isShooting and currentState
 * outside the frame loop.
 */
using OffalScriptAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;

namespace ExodusScripts
{
    public class EnemyRagdollScript : OffalBehaviour
    {
        /// <summary>
        /// Health per body-part entity id, filled in Awake from part tags. A detached part's entry
        /// is removed, so a missing key means the part is gone or was never tagged.
        /// </summary>
        private Dictionary<int, float> bodyPartHealth = new Dictionary<int, float>();
        /// <summary>
        /// Starting health for torso parts, the head and any tag not named in Awake's switch, such
        /// as hands and feet.
        /// </summary>
        private const float bodyPartMaxHealth = 100f;

        /// <summary>
        /// Ids of parts already torn off. A hit on one of these only pushes it; TakeDamage then
        /// returns before any health changes.
        /// </summary>
        public HashSet<int> detachedBodyParts = new HashSet<int>();
        /// <summary>
        /// Checked and filled by Die so its death effects run once. Only this instance is ever
        /// added.
        /// </summary>
        private List<EnemyRagdollScript> preventShotgunList = new List<EnemyRagdollScript>();
        /// <summary>
        /// Shared by all enemies and keyed by enemy entity id and by each tagged body-part id, so a
        /// hit part can be traced to its owner. A part id keeps the first owner that registered it.
        /// ScriptUnload clears the whole dictionary.
        /// </summary>
        public static Dictionary<int, EnemyRagdollScript> container_EnemyRagdoll = new Dictionary<int, EnemyRagdollScript>();

        public required OffalTransform _transform;
        public required OffalCapsuleCollider _rbc;
        public required OffalAudioSource _audioSource;
        public required OffalAgent _agent;
        public required OffalRagdoll _ragdoll;

        /// <summary>
        /// Replaced in Awake with the entity returned by GetPlayer.
        /// </summary>
        public required GameObject PLAYER = new GameObject(0);
        private OffalTransform PLAYERTRANSFORM;
        private OffalAnimation _anim;
        private PlayerScript playerScript;
        private OffalModel _model;
        private OffalParticle _particle;

        private Vector3 Up = new Vector3(0, 1, 0);

        /// <summary>
        /// Set in Awake when the entity name contains "Machine".
        /// </summary>
        public bool isMachineGunner;
        /// <summary>
        /// Single-precision pi, used by GetRandomPosition for its angle ranges.
        /// </summary>
        const float PI = 3.14159274f;
        public int maxHealth = 100;
        public float currentHealth;
        public int gibCount = 6;
        /// <summary>
        /// Raycast length for IsInAttackRange. HasLineOfSight and IsBlockedByOtherEnemies cast 30
        /// units further, so the enemy can spot the player before it can attack: 160 against 130,
        /// or 230 against 200 for machine gunners.
        /// </summary>
        public float weaponRange = 130f;
        /// <summary>
        /// Cleared when a charge or a shot starts. Only StartCoroutineResetShot sets it back to
        /// true.
        /// </summary>
        public bool readyToShoot = true;
        public bool isShooting = false;
        /// <summary>
        /// Shots per burst in the ATTACKING state.
        /// </summary>
        public int pelletCount = 3;
        /// <summary>
        /// Shots fired in the current burst. The machine-gun states count to 20 instead of
        /// pelletCount.
        /// </summary>
        private int pelletShot;
        public int projectileSpeed = 100;
        public float damage = 7f;
        /// <summary>
        /// Base wait in seconds before the next burst is allowed. StartCoroutineResetShot adds a
        /// random 0 to 1.5 s.
        /// </summary>
        public float fireRate = 1f;
        /// <summary>
        /// While pacing, a new wander target is chosen after 2 s even if the old one was not
        /// reached.
        /// </summary>
        private float paceDuration = 2f;
        /// <summary>
        /// Random offset between -spread and +spread added to the x and y of the normalized aim
        /// direction. Machine gunners set it to 0.
        /// </summary>
        public float spread = 0.05f;

        /// <summary>
        /// Regular enemies start in PACING and machine gunners in MACHINE_IDLE. Both kinds can fall
        /// into RAGDOLL, CRAWLING, ARMLESS and DEAD once damaged.
        /// </summary>
        public enum ENEMY_STATE
        {
            PACING,
            MOVING,
            ATTACKING,
            DODGING,
            CRAWLING,
            ARMLESS,
            WALKAROUND,
            RAGDOLL,
            DEAD,
            MACHINE_IDLE,
            MACHINE_SHOOTING,
            MACHINE_RELOADING,
            MACHINE_MOVING,
            MACHINE_WALKAROUND,
        }

        /// <summary>
        /// Awake switches machine gunners to MACHINE_IDLE.
        /// </summary>
        public ENEMY_STATE currentState = ENEMY_STATE.PACING;

        private float paceTimer = 0f;


        /// <summary>
        /// Counts time since the player was first seen. At alertDuration (0.5 s) the enemy leaves
        /// idle or pacing. Nothing in this class sets alerted back to false.
        /// </summary>
        private float alertTimer = 0f;
        private const float alertDuration = 0.5f;
        private bool alerted = false;
        /// <summary>
        /// Set to 0.3 s by TakeDamage. While it is positive, the pacing, moving, walkaround and
        /// dodging states skip their looping clip so the hurt clip is not replaced.
        /// </summary>
        private float damageTakenTimer = 0f;

        /// <summary>
        /// The DEAD state counts destroyDelayTimer only while this is true. It becomes false once
        /// the entity is deactivated.
        /// </summary>
        private bool startDestroyDelay = true;
        /// <summary>
        /// Set when a leg loss starts a ragdoll. RAGDOLL waits ragdollTimer (0.4 s) and then turns
        /// the ragdoll off and moves to CRAWLING.
        /// </summary>
        private bool shouldDeactivateRagdoll = false;
        private float ragdollTimer = 0f;

        /// <summary>
        /// Meaning depends on the state: a wander point, the player's position, the enemy's own
        /// position while standing to shoot, or a dodge or walkaround point.
        /// </summary>
        Vector3 target;
        /// <summary>
        /// Centre of the pacing wander area, captured in Awake.
        /// </summary>
        Vector3 initialPosition;
        /// <summary>
        /// Cleared at the start of each unpaused Update. PlayAnimation honours only the first
        /// request after that, so the first clip asked for in a frame wins.
        /// </summary>
        private bool animationPlayedThisFrame = false;
        /// <summary>
        /// Clears the shared registry for every enemy, not just this one. It also resets
        /// addedToDoor so Start registers with the door again.
        /// </summary>
        public override void ScriptUnload()
        {
            container_EnemyRagdoll.Clear();
            addedToDoor = false;
        }
        /// <summary>
        /// The "Machine" check runs before registration and component lookup, so the machine-gun
        /// settings are in place before any other setup. playerScript is fetched last, and Update
        /// reads it on its first line.
        /// </summary>
        public override void Awake()
        {
            if (new GameObject(GetEntityID()).name.Contains("Machine"))
            {
                isMachineGunner = true;
                currentState = ENEMY_STATE.MACHINE_IDLE;
                weaponRange = 200;
                spread = 0;
            }
            // The enemy's own entity id always maps to this script, overwriting any earlier entry.
            container_EnemyRagdoll[GetEntityID()] = this;

            _transform = GetComponent<OffalTransform>();
            _rbc = GetComponent<OffalCapsuleCollider>();
            _agent = GetComponent<OffalAgent>();
            _audioSource = GetComponent<OffalAudioSource>();
            _ragdoll = GetComponent<OffalRagdoll>();
            _anim = GetComponent<OffalAnimation>();
            _model = GetComponent<OffalModel>();
            _particle = GetComponent<OffalParticle>();

            PLAYER = PLAYER.GetPlayer();
            // -1 when the name has no "[Shutter Door N]" marker.
            doorNumber = GetDoorNumber(name);

            // An empty or null list leaves bodyPartHealth empty, so every hit goes straight to
            // overall health.
            var bodyPartIDs = _ragdoll.GetBodyPartIDs();
            if (bodyPartIDs != null && bodyPartIDs.Count > 0)
            {
                foreach (var bodyPartID in bodyPartIDs)
                {
                    GameObject obj = new GameObject(bodyPartID);
                    string tag = obj.tag;

                    // Untagged parts get no health entry and no registry mapping.
                    if (tag != null && tag != "")
                    {
                        if (!container_EnemyRagdoll.ContainsKey(bodyPartID))
                        {
                            container_EnemyRagdoll[bodyPartID] = this;
                        }

                        if (!bodyPartHealth.ContainsKey(bodyPartID))
                        {
                            // Arms start at 20 and legs at 25; everything else starts at 100. For
                            // example, a 7-damage hit on a lower arm leaves 13, then 6, then -1,
                            // so the third hit breaks it off.
                            bodyPartHealth[bodyPartID] = tag switch
                            {
                                "LowerTorso" or "UpperTorso" or "MidTorso" => bodyPartMaxHealth,
                                "UpperLLeg" or "UpperRLeg" or "LowerLLeg" or "LowerRLeg" => 25f,
                                "UpperLArm" or "UpperRArm" or "LowerLArm" or "LowerRArm" => 20f,
                                "Head" => bodyPartMaxHealth,
                                _ => bodyPartMaxHealth
                            };
                        }
                    }
                }
            }


            // Zero friction and gravity 1 on the capsule collider.
            _rbc.SetFriction(0);
            _rbc.gravity = 1;

            // Aiming the agent at its own position keeps it still until pacing picks a wander
            // target.
            target = _transform.position;
            _agent.SetDestination(target);
            initialPosition = _transform.position;
            PLAYERTRANSFORM = PLAYER.GetComponent<OffalTransform>();

            currentHealth = maxHealth;
            playerScript = PLAYER.GetComponent<PlayerScript>();

        }
        /// <summary>
        /// Guards Start so the enemy is added to its door only once per load.
        /// </summary>
        bool addedToDoor = false;
        /// <summary>
        /// Door registration waits for Start. The indexer expects door doorNumber to be in
        /// container_ShutterDoors by then and throws KeyNotFoundException if it is not.
        /// </summary>
        public override void Start()
        {
            if (!addedToDoor)
            {
                addedToDoor = true;
                if (doorNumber > 0)
                {
                    ShutterDoor.container_ShutterDoors[doorNumber].AddEnemy(GetEntityID());
                }
            }
        }

        public override void Update()
        {
            // While paused nothing runs, so every timer here, including the damage flash, stops.
            if (playerScript.isPaused)
            {
                return;
            }
            // The timer may go slightly negative. All readers test "<= 0".
            if (damageTakenTimer > 0)
            {
                damageTakenTimer -= Time.deltaTime;
            }
            animationPlayedThisFrame = false;

            // During bullet time, an untinted model is tinted red. Outside bullet time, with no
            // flash running, any tint is cleared. A model flashed during bullet time keeps the
            // flash tint until the flash ends and is set to zero. The next Update then sees zero
            // and turns it red again.
            if (playerScript.pushBulletTime && _model.GetTint() == new Vector4(0, 0, 0, 0))
            {
                _model.SetTint(new Vector4(1, 0, 0, 1));
            }
            else if (!playerScript.pushBulletTime && !damageFlashing && _model.GetTint() != new Vector4(0, 0, 0, 0))
            {
                _model.SetTint(new Vector4(0, 0, 0, 0));
            }
            // States run before the flash timer, so a flash started by TakeDamage in the previous
            // frame is still shown during this frame's state logic.
            HandleStates();

            // The flash lasts until 0.1 s of frame time has built up. It then resets the tint to
            // zero.
            if (damageFlashing)
            {
                damageFlashTimer += Time.deltaTime;
                if (damageFlashTimer >= damageFlashDuration)
                {
                    damageFlashing = false;
                    damageFlashTimer = 0f;
                    _model.SetTint(new Vector4(0, 0, 0, 0));
                }
            }

        }

        /// <summary>
        /// Appends the package suffix, so "Moving" plays "Moving.OffalAnimPckg". Requests after the
        /// first in a frame are dropped.
        /// </summary>
        private void PlayAnimation(string clip)
        {
            if (animationPlayedThisFrame) return;
            clip += ".OffalAnimPckg";
            _anim.Play(clip);
            animationPlayedThisFrame = true;
        }
        private bool damageFlashing = false;
        private float damageFlashTimer = 0f;
        /// <summary>
        /// Seconds the DEAD state waits before deactivating the entity. StartDestroyAfterDelay
        /// overwrites it.
        /// </summary>
        private float destroyDelay = 20f;
        private float damageFlashDuration = 0.1f;
        private float destroyDelayTimer = 0f;
        /// <summary>
        /// Cooldown after a crawling melee hit. It is set to 0.8 s only when the hit lands.
        /// </summary>
        private float crawlingHitTimer = 0f;

        /// <summary>
        /// headButting is true from HeadButtPlayer until headButtTimer runs out. hasHeadButted
        /// makes sure one headbutt deals damage once.
        /// </summary>
        private bool headButting = false;
        private bool hasHeadButted = false;
        private float headButtTimer = 0;
        /// <summary>
        /// Counts arms lost, whether they break off directly or through damage passed on from a
        /// linked part.
        /// </summary>
        private int armDetached = 0;
        /// <summary>
        /// Set when a machine gunner loses a leg. StartCoroutineReload reads it to choose CRAWLING
        /// over MACHINE_MOVING.
        /// </summary>
        private bool becomeMatthew = false;
        /// <summary>
        /// Set when a machine gunner loses its right arm. StartCoroutineReload reads it to choose
        /// ARMLESS.
        /// </summary>
        private bool noWeapon = false;
        private int doorNumber;

        /// <summary>
        /// Handles the current state once per call. A state change takes effect on the next call.
        /// TakeDamage also calls this after a part breaks off, so the new state acts at once.
        /// </summary>
        private void HandleStates()
        {
            switch (currentState)
            {
                case ENEMY_STATE.MACHINE_IDLE:

                    // The idle clip plays only until the player is spotted.
                    if (!alerted)
                    {
                        _anim.SetLooping(true);
                        PlayAnimation("Machine_Idle");
                    }

                    // One sighting is enough: alerted stays true even if sight is lost later.
                    bool hasLOS = HasLineOfSight(PLAYERTRANSFORM);

                    if (hasLOS)
                    {
                        alerted = true;
                    }

                    if (alerted)
                    {
                        target = PLAYERTRANSFORM.position;
                        // Every turn in this switch passes the negated vector from enemy to
                        // player. The number caps the turn in degrees per call.
                        RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                        alertTimer += Time.deltaTime;
                        paceTimer = 0f;

                        // Both checks use the same condition, so after 0.5 s of alert the agent
                        // stops and the state changes in the same call.
                        if (alertTimer >= alertDuration) // if player in sight
                        {
                            _agent.SetDestination(_transform.position);
                        }
                        if (alertTimer >= alertDuration) // if player in sight
                        {
                            currentState = ENEMY_STATE.MACHINE_MOVING;
                            break;
                        }

                    }


                    break;
                // Chases at speed 25. IsInAttackRange also needs the player to be the first thing
                // the ray hits, so both tests need a clear shot.
                case ENEMY_STATE.MACHINE_MOVING:

                    target = PLAYERTRANSFORM.position;
                    _agent.SetDestination(target);
                    _agent.SetSpeed(25);
                    _anim.SetLooping(true);
                    PlayAnimation("Machine_Moving");

                    if (HasLineOfSight(PLAYERTRANSFORM) && IsInAttackRange(PLAYERTRANSFORM))
                    {
                        currentState = ENEMY_STATE.MACHINE_SHOOTING;
                    }
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                    break;
                // Stands still and fires one shot each time 0.3 s have built up, so 20 shots take
                // about 6 s. The state then goes to reloading.
                case ENEMY_STATE.MACHINE_SHOOTING:
                    target = _transform.position;
                    _agent.SetDestination(target);
                    _anim.SetLooping(true);
                    PlayAnimation("Machine_Shooting");
                    isShooting = true;

                    // If another enemy is the first hit on the ray, this picks a point 30 to 40
                    // units from the player and walks there. The rest of this section still runs,
                    // so it can still fire this call.
                    if (IsBlockedByOtherEnemies())
                    {
                        target = GetRandomPosition(PLAYERTRANSFORM.position, 40);
                        currentState = ENEMY_STATE.MACHINE_WALKAROUND;
                    }

                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);

                    if (isShooting)
                    {
                        if (pelletShot < 20)
                        {
                            shotDelayTimer += Time.deltaTime;
                            if (shotDelayTimer >= 0.3f)
                            {
                                ShootProjectile(PLAYERTRANSFORM);
                                pelletShot++;
                                shotDelayTimer = 0f;
                            }
                        }

                        // MachineReload sets MACHINE_RELOADING and clears isShooting. The state
                        // stays there until the 3 s reload delay ends.
                        if (pelletShot >= 20)
                        {
                            pelletShot = 0;
                            MachineReload();
                            break;
                        }
                    }


                    break;
                // Walks to the point chosen in MACHINE_SHOOTING. It returns to shooting only with
                // sight, range and no enemy in the way.
                case ENEMY_STATE.MACHINE_WALKAROUND:
                    _agent.SetDestination(target);
                    _agent.SetSpeed(25);
                    _anim.SetLooping(true);
                    PlayAnimation("Machine_Moving");

                    if (HasLineOfSight(PLAYERTRANSFORM) && IsInAttackRange(PLAYERTRANSFORM) && !IsBlockedByOtherEnemies())
                    {
                        currentState = ENEMY_STATE.MACHINE_SHOOTING;
                    }
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                    break;
                // Plays the reload clip only. StartCoroutineReload decides the next state.
                case ENEMY_STATE.MACHINE_RELOADING:
                    _anim.SetLooping(true);
                    PlayAnimation("Machine_Reloading");
                    break;
                // Before the player is seen, the enemy wanders at speed 15 around its start point
                // and turns toward the wander target at only 0.5 degrees per call.
                case ENEMY_STATE.PACING:

                    if (damageTakenTimer <= 0)
                    {
                        _anim.SetLooping(true);
                        PlayAnimation("Pacing");
                    }
                    _agent.SetSpeed(15);
                    if (!alerted)
                    {
                        paceTimer += Time.deltaTime;

                        // Reached means within 2 units on each axis, as tested by IsAtPosition.
                        // GetRandomPosition with radius 80 gives a point 30 to 80 units away in a
                        // random 3D direction.
                        if (IsAtPosition(_transform.position, target) || paceTimer >= paceDuration)
                        {
                            target = GetRandomPosition(initialPosition, 80);
                            _agent.SetDestination(target);
                            paceTimer = 0f;
                        }
                        RotateTowardsDirection(_transform, -(target - _transform.position).Normalized, .5f);

                    }

                    // hasLOS was declared in the MACHINE_IDLE section. All switch sections share
                    // one scope, so it is only assigned here.
                    hasLOS = HasLineOfSight(PLAYERTRANSFORM);

                    if (hasLOS)
                    {
                        alerted = true;
                    }

                    // Same alert handling as MACHINE_IDLE, but it ends in MOVING.
                    if (alerted)
                    {
                        target = PLAYERTRANSFORM.position;
                        RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                        alertTimer += Time.deltaTime;
                        paceTimer = 0f;

                        if (alertTimer >= alertDuration) // if player in sight
                        {
                            _agent.SetDestination(_transform.position);
                        }
                        if (alertTimer >= alertDuration) // if player in sight
                        {
                            currentState = ENEMY_STATE.MOVING;
                            break;
                        }

                    }


                    break;

                // Chases the player's current position at speed 25 and attacks once the ray
                // reaches the player within weaponRange.
                case ENEMY_STATE.MOVING:
                    target = PLAYERTRANSFORM.position;
                    _agent.SetDestination(target);
                    _agent.SetSpeed(25);
                    if (damageTakenTimer <= 0)
                    {
                        _anim.SetLooping(true);
                        PlayAnimation("Moving");
                    }

                    if (HasLineOfSight(PLAYERTRANSFORM) && IsInAttackRange(PLAYERTRANSFORM))
                    {
                        currentState = ENEMY_STATE.ATTACKING;
                    }
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                    break;

                // Stands still. Between bursts it checks sight and range and leaves for MOVING, or
                // WALKAROUND if another enemy is in the way. TryAttack still runs in this same
                // call, even after a state change.
                case ENEMY_STATE.ATTACKING:
                    target = _transform.position;
                    _agent.SetDestination(target);
                    if (!isShooting)
                    {
                        chargingTimer = 0f;
                        blastReady = false;
                        shotDelayTimer = 0f;

                        bool hasLOS2 = HasLineOfSight(PLAYERTRANSFORM);
                        bool inRange = IsInAttackRange(PLAYERTRANSFORM);

                        // Prioritize movement if out of range
                        if (!inRange || !hasLOS2)
                        {
                            if (IsBlockedByOtherEnemies())
                            {
                                target = GetRandomPosition(PLAYERTRANSFORM.position, 40f);
                                currentState = ENEMY_STATE.WALKAROUND;
                            }
                            else
                            {
                                currentState = ENEMY_STATE.MOVING;
                            }
                        }
                    }


                    // Starts a charge only when not shooting and readyToShoot is true.
                    TryAttack();

                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);



                    // Burst timing: the charge takes 1.0 s. Presetting shotDelayTimer to 0.1 makes
                    // the first shot fire in the same call, and later shots follow every 0.1 s.
                    // With pelletCount 3 and a charge started at t=0, shots leave at about 1.0,
                    // 1.1 and 1.2 s.
                    if (!readyToShoot)
                    {
                        chargingTimer += Time.deltaTime;
                        if (chargingTimer >= 1.0f && !blastReady)
                        {
                            blastReady = true;
                            shotDelayTimer = 0.1f; // FIRE IMMEDIATELY first shot
                        }

                        if (blastReady && pelletShot < pelletCount)
                        {
                            shotDelayTimer += Time.deltaTime;

                            if (shotDelayTimer >= 0.1f)
                            {
                                ShootProjectile(PLAYERTRANSFORM);
                                pelletShot++;
                                shotDelayTimer = 0f;
                            }
                        }


                        // After the last shot, EndShot moves to DODGING. isShooting stays true
                        // until StartCoroutineResetShot clears it.
                        if (pelletShot >= pelletCount)
                        {
                            // Reset for next attack
                            chargingTimer = 0f;
                            blastReady = false;
                            pelletShot = 0;
                            EndShot();
                            break;
                        }
                    }
                    break;

                // Walks to the point 30 to 40 units from the player chosen in ATTACKING. It
                // returns to ATTACKING only with sight, range and no enemy in the way.
                case ENEMY_STATE.WALKAROUND:
                    _agent.SetDestination(target);
                    _agent.SetSpeed(25);
                    if (damageTakenTimer <= 0)
                    {
                        _anim.SetLooping(true);
                        if (isMachineGunner)
                        {
                            PlayAnimation("Machine_Moving");
                        }
                        else
                        {
                            PlayAnimation("Moving");
                        }
                    }
                    if (HasLineOfSight(PLAYERTRANSFORM) && IsInAttackRange(PLAYERTRANSFORM) && !IsBlockedByOtherEnemies())
                    {
                        currentState = ENEMY_STATE.ATTACKING;
                    }
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                    break;

                // The agent moves at speed 18 toward the dodge point set by EndShot. The enemy
                // keeps facing the player and goes back to ATTACKING once StartCoroutineResetShot
                // sets readyToShoot.
                case ENEMY_STATE.DODGING:
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                    if (damageTakenTimer <= 0)
                    {
                        _anim.SetLooping(true);
                        PlayAnimation("Dodging");
                    }
                    _agent.SetSpeed(18);
                    if (readyToShoot)
                    {
                        currentState = ENEMY_STATE.ATTACKING;
                        break;
                    }
                    break;
                // Counts up to destroyDelay (20 s from Die or LavaDeath), then deactivates the
                // entity. Clearing startDestroyDelay stops the count and keeps the deactivation
                // from repeating.
                case ENEMY_STATE.DEAD:
                    if (startDestroyDelay)
                    {
                        destroyDelayTimer += Time.deltaTime;

                        if (destroyDelayTimer >= destroyDelay)
                        {
                            startDestroyDelay = false;
                            GetComponent<OffalActiveComponent>().SetActive(false);
                            break;
                        }
                    }
                    break;
                // The animation is paused while the ragdoll is active. After the 0.4 s set by
                // TakeDamage, the ragdoll is switched off and the enemy crawls.
                case ENEMY_STATE.RAGDOLL:

                    if (shouldDeactivateRagdoll)
                    {
                        ragdollTimer -= Time.deltaTime;
                        if (ragdollTimer <= 0f && currentState != ENEMY_STATE.DEAD)
                        {
                            _ragdoll.DeactivateRagdoll();
                            shouldDeactivateRagdoll = false;
                            currentState = ENEMY_STATE.CRAWLING;
                        }
                    }
                    _anim.SetLooping(true);
                    _anim.SetPlaying(false);
                    break;
                // Within 7 units and in sight, it stops and swings whenever the cooldown is over.
                // Otherwise it crawls toward the player at speed 16.
                case ENEMY_STATE.CRAWLING:

                    if (crawlingHitTimer > 0)
                    {
                        crawlingHitTimer -= Time.deltaTime;
                    }

                    target = PLAYERTRANSFORM.position;
                    if ((_transform.position - PLAYERTRANSFORM.position).Magnitude <= 7 && HasLineOfSight(PLAYERTRANSFORM))
                    {
                        _agent.SetDestination(_transform.position);
                        if (crawlingHitTimer <= 0)
                        {
                            CrawlMeleePlayer();
                        }
                    }
                    else
                    {
                        _agent.SetDestination(target);
                    }
                    _agent.SetSpeed(16);
                    _anim.SetPlaying(true);
                    _anim.SetLooping(true);
                    if (isMachineGunner)
                    {
                        PlayAnimation("Machine_Crawl");
                    }
                    else
                    {
                        PlayAnimation("Crawling");
                    }
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 3f);
                    break;

                // Headbutt cycle: HeadButtPlayer sets headButtTimer to the clip length, and damage
                // lands once, when 2 s or less remain. For a 3 s clip, the hit comes about 1 s in.
                // For a clip of 2 s or less, it comes on the next call.
                case ENEMY_STATE.ARMLESS:

                    if (headButtTimer > 0)
                    {
                        headButtTimer -= Time.deltaTime;
                        if (!hasHeadButted && headButtTimer <= 2)
                        {
                            hasHeadButted = true;

                            Vector3 dir1 = _transform.position;

                            Vector3 dir2 = (PLAYERTRANSFORM.position - dir1).Normalized;

                            // Cast from the enemy's origin rather than the raised point. The last
                            // argument is this enemy's own collider id.
                            RayCastHit hit1 = Physics.Raycast(dir1, dir2, 150F, _rbc.GetColliderID());
                            // A ray that hits nothing leaves HandleStates entirely, skipping the
                            // rest of this section for this call.
                            if (hit1.Entity < 0) return;
                            GameObject h = new GameObject(hit1.Entity);
                            if (h.name == "Player")
                            {
                                PLAYER.GetComponent<PlayerScript>().TakeDamage(10f, _transform);
                                _audioSource.PlayOneShot("2D SFX/Melee Hit");
                            }
                        }
                    }
                    else
                    {
                        // Once the timer has run out, both flags are cleared so the next headbutt
                        // can start and deal damage.
                        headButting = false;
                        hasHeadButted = false;
                    }
                    target = PLAYERTRANSFORM.position;
                    // Within 9 units and in sight, it stops and starts a headbutt whenever the
                    // previous one has ended.
                    if ((_transform.position - PLAYERTRANSFORM.position).Magnitude <= 9 && HasLineOfSight(PLAYERTRANSFORM))
                    {
                        _agent.SetDestination(_transform.position);
                        if (headButtTimer <= 0)
                        {
                            _anim.SetPlaying(true);
                            _anim.SetLooping(true);
                            hasHeadButted = false;
                            if (isMachineGunner)
                            {
                                PlayAnimation("Machine_Headbutt");
                            }
                            else
                            {
                                PlayAnimation("Headbutt");
                            }
                            HeadButtPlayer();
                        }
                    }
                    else
                    {
                        // Out of reach, it chases at speed 28 unless a headbutt is still playing.
                        // It also zeroes the timer so a new headbutt can start at once on arrival.
                        if (!headButting)
                        {
                            _agent.SetDestination(target);
                            _agent.SetSpeed(28);
                            _anim.SetPlaying(true);
                            _anim.SetLooping(true);
                            if (isMachineGunner)
                            {
                                PlayAnimation("Machine_Moving");
                            }
                            else
                            {
                                PlayAnimation("Moving");
                            }
                            headButtTimer = 0;
                            hasHeadButted = false;
                            RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized, 5f);
                        }
                       
                    }
                    break;
            }
        }

        /// <summary>
        /// chargingTimer and blastReady are used only by ATTACKING. shotDelayTimer is shared with
        /// MACHINE_SHOOTING.
        /// </summary>
        private float chargingTimer = 0f;
        private bool blastReady = false;
        private float shotDelayTimer = 0f;

        /// <summary>
        /// The length is read just after PlayAnimation asked for the headbutt clip. Setting
        /// headButting stops the chase branch from cancelling the swing.
        /// </summary>
        private void HeadButtPlayer()
        {
            headButting = true;
            headButtTimer = _anim.GetAnimationLength();
        }

        /// <summary>
        /// Deals 5 damage only if the first entity on a 150-unit ray is named "Player". The 0.8 s
        /// cooldown is set only on a hit, so a miss tries again on the next call.
        /// </summary>
        private void CrawlMeleePlayer()
        {

            Vector3 dir1 = _transform.position;

            Vector3 dir2 = (PLAYERTRANSFORM.position - dir1).Normalized;

            RayCastHit hit1 = Physics.Raycast(dir1, dir2, 150F, _rbc.GetColliderID());
            if (hit1.Entity < 0) return;
            GameObject h = new GameObject(hit1.Entity);
            if (h.name == "Player")
            {
                PLAYER.GetComponent<PlayerScript>().TakeDamage(5f,_transform);
                _audioSource.PlayOneShot("3D SFX/Crawling Melee");
                crawlingHitTimer = .8f;
            }
        }

        /// <summary>
        /// entity is the hit entity: a body part or the enemy itself. Order: a dead enemy or a
        /// detached part is only pushed; a tagged part's health is lowered, first on its linked
        /// lower segment and then on itself; finally overall health is lowered, including for
        /// untagged hits.
        /// </summary>
        public void TakeDamage(int entity, float damage, Vector3 hitPoint)
        {

            if (currentState == ENEMY_STATE.DEAD)
            {
                // After death, hits only push the ragdoll piece along the camera's front
                // direction.
                Physics.AddForceAtPosition(entity, PLAYER.GetComponent<OffalCamera>().GetFrontDirection() * 900000000, hitPoint);
                return;
            }
            if (detachedBodyParts.Contains(entity))
            {
                Physics.AddForceAtPosition(entity, PLAYER.GetComponent<OffalCamera>().GetFrontDirection() * 100000000, hitPoint);
                return;
            }
            if (bodyPartHealth.ContainsKey(entity))
            {
                string hitTag = new GameObject(entity).tag;



                if (hitTag == "Head")
                {
                    // The multiplied value is used for part damage and for overall health. For
                    // example, 7 damage becomes 12.6.
                    damage *= 1.8f;
                }
       
                // A hit on an upper limb, hand, foot or toe also damages that limb's lower
                // segment. A 7-damage hit on UpperLArm takes 7 from LowerLArm and then 7 from
                // UpperLArm.
                var limbLinks = new Dictionary<string, string>
                {
                    { "UpperLArm", "LowerLArm" },
                    { "LeftHand", "LowerLArm" },
                    { "UpperRArm", "LowerRArm" },
                    { "RightHand", "LowerRArm" },
                    { "UpperRLeg", "LowerRLeg" },
                    { "RightFoot", "LowerRLeg" },
                    { "RightToe", "LowerRLeg" },
                    { "UpperLLeg", "LowerLLeg" },
                    { "LeftFoot", "LowerLLeg" },
                    { "LeftToe", "LowerLLeg" }
                };

                int hitID = entity;

                // First, handle damaging the correct limb (Lower)
                if (limbLinks.ContainsKey(hitTag))
                {
                    string targetTag = limbLinks[hitTag];
                    // Finds the remaining part with the target tag. FirstOrDefault returns 0 when
                    // none is left, for example once the lower segment is detached. Then only the
                    // hit part takes damage.
                    int limbToDamageID = bodyPartHealth.Keys.FirstOrDefault(e => new GameObject(e).tag == targetTag);

                    if (limbToDamageID != 0 && bodyPartHealth.ContainsKey(limbToDamageID))
                    {
                        bodyPartHealth[limbToDamageID] -= damage;

                        string detachedTag = new GameObject(limbToDamageID).tag;

                        if (bodyPartHealth[limbToDamageID] <= 0)
                        {
                            if (detachedTag == "Head" || detachedTag.Contains("Lower"))
                            {
                                // Losing a leg starts the ragdoll and shoves the torso and head
                                // down and a little forward. For a front direction of (0,0,1), the
                                // direction is (0,-1,0.3), about (0,-0.958,0.287) once normalized,
                                // scaled by 5e7. It is applied 1 unit up and 0.5 back from each
                                // part.
                                if (detachedTag.Contains("Leg"))
                                {
                                    if (isMachineGunner)
                                    {
                                        becomeMatthew = true;
                                    }
                                    _audioSource.PlayOneShot("3D SFX/Enemy Dismember");
                                    _ragdoll.ActivateRagdoll();

                                    foreach (var part in bodyPartHealth)
                                    {
                                        var id = part.Key;
                                        var obj = new GameObject(id);
                                        var tag = obj.tag;

                                        if (tag == "MidTorso" || tag == "UpperTorso" || tag == "Head")
                                        {
                                            var position = obj.GetComponent<OffalTransform>().position;
                                            var frontDir = _transform.GetFrontDirection();

                                            frontDir = frontDir.Normalized * 0.3f + new Vector3(0, -1, 0);

                                            var force = frontDir.Normalized * 50000000;
                                            var hitPointLocal = position + new Vector3(0, 1, -0.5f);

                                            Physics.AddForceAtPosition(id, force, hitPointLocal);
                                        }
                                    }

                                    // RAGDOLL turns the ragdoll off after 0.4 s and then crawls.
                                    currentState = ENEMY_STATE.RAGDOLL;
                                    shouldDeactivateRagdoll = true;
                                    ragdollTimer = 0.4f;
                                }
                                else if (detachedTag.Contains("Arm"))
                                {
                                    _audioSource.PlayOneShot("3D SFX/Enemy Dismember");
                                    armDetached++;
                                    if (isMachineGunner && detachedTag.Contains("RArm"))
                                    {
                                        if (currentState != ENEMY_STATE.RAGDOLL && currentState != ENEMY_STATE.CRAWLING)
                                        {
                                            currentState = ENEMY_STATE.ARMLESS;
                                            noWeapon = true;
                                        }
                                    }
                                    else if (armDetached >= 2)
                                    {
                                        if (currentState != ENEMY_STATE.RAGDOLL && currentState != ENEMY_STATE.CRAWLING)
                                        {
                                            currentState = ENEMY_STATE.ARMLESS;
                                        }
                                    }
                                }
                                else
                                {
                        
                                    // Any other broken part is pushed along the camera's front
                                    // direction.
                                    Physics.AddForceAtPosition(limbToDamageID, PLAYER.GetComponent<OffalCamera>().GetFrontDirection() * 10000000, hitPoint);
                                }

                                _ragdoll.DetachBodypart(limbToDamageID);
                                detachedBodyParts.Add(limbToDamageID);
                                new GameObject(limbToDamageID).GetComponent<OffalTransform>();
                                SpawnSparks(hitPoint);
                                // Removing the entry keeps FirstOrDefault from finding this part
                                // again. Later hits on it are caught by detachedBodyParts.
                                bodyPartHealth.Remove(limbToDamageID);
                            }
                        }
                    }
                }

                // THEN damage the one actually hit
                bodyPartHealth[hitID] -= damage;

                // Check if the hit part should break off too
                string hitPartTag = new GameObject(hitID).tag;

                // Only the head and Lower* parts break off. Upper, torso, hand and foot parts can
                // fall to zero or below and stay attached. A limb part that stays keeps passing
                // damage to its lower segment.
                if (bodyPartHealth[hitID] <= 0)
                {
                    if (hitPartTag == "Head" || hitPartTag.Contains("Lower"))
                    {
                        // When the enemy is already ragdolling, a broken lower leg skips this
                        // branch. The final else then only pushes it and detaches it.
                        if (hitPartTag.Contains("Leg") && currentState != ENEMY_STATE.RAGDOLL)
                        {
                            if (isMachineGunner)
                            {
                                becomeMatthew = true;
                            }
                            _ragdoll.ActivateRagdoll();


                            // Apply forward force to the torso parts
                            foreach (var part in bodyPartHealth)
                            {
                                var id = part.Key;
                                var obj = new GameObject(id);
                                var tag = obj.tag;

                                if (tag == "MidTorso" || tag == "UpperTorso" || tag == "Head")
                                {
                                    var position = obj.GetComponent<OffalTransform>().position;
                                    var frontDir = _transform.GetFrontDirection();

                                    frontDir = frontDir.Normalized * 0.3f + new Vector3(0, -1, 0);

                                    var force = frontDir.Normalized * 50000000;
                                    var hitPointLocal = position + new Vector3(0, 1, -0.5f);

                                    Physics.AddForceAtPosition(id, force, hitPointLocal);
                                }
                            }
                            currentState = ENEMY_STATE.RAGDOLL;
                            shouldDeactivateRagdoll = true;
                            ragdollTimer = 0.4f;
                        }
                        else if (hitPartTag.Contains("Arm"))
                        {
                            // Same arm rules as the linked case above, without the dismember
                            // sound.
                            armDetached++;
                            if (isMachineGunner && hitPartTag.Contains("RArm"))
                            {
                                if (currentState != ENEMY_STATE.RAGDOLL && currentState != ENEMY_STATE.CRAWLING)
                                {
                                    currentState = ENEMY_STATE.ARMLESS;
                                    noWeapon = true;
                                }
                            }
                            else if (armDetached >= 2)
                            {
                                if (currentState != ENEMY_STATE.RAGDOLL && currentState != ENEMY_STATE.CRAWLING)
                                {
                                    currentState = ENEMY_STATE.ARMLESS;
                                }
                            }
                        }
                        else
                        {
                            Physics.AddForceAtPosition(hitID, PLAYER.GetComponent<OffalCamera>().GetFrontDirection() * 10000000, hitPoint);
                        }
             




                        _ragdoll.DetachBodypart(hitID);
                        detachedBodyParts.Add(hitID);

                        SpawnSparks(hitPoint);
                        bodyPartHealth.Remove(hitID);
                        // Runs the new state at once. It can take this frame's animation slot,
                        // since PlayAnimation honours only one clip per frame.
                        HandleStates();
                    }
                }
            }
            // Once overall health is zero, hits only affect part health. LavaDeath also sets
            // health to zero.
            if(currentHealth <= 0)
            {
                return;
            }
            // Health is kept between 0 and maxHealth. At 100 health, 7-damage body hits leave 2
            // after 14 hits, and the 15th kills. Head hits of 12.6 kill on the 8th.
            currentHealth -= damage;
            currentHealth = Mathf.Clamp(currentHealth, 0f, maxHealth);
            DamageFlash();
            _audioSource.PlayOneShot("3D SFX/Metal Impact", 1, OffalRandom.Range(0.9f, 1.0f));
            // The hurt clip replaces whatever clip the shared source held, such as a charge or
            // shot sound.
            _audioSource.clip = "3D SFX/Enemy Hurt";
            _audioSource.Play();

            // Every hit that gets this far scatters 3 pooled parts around the hit point.
            SpawnParts(3, hitPoint);
            if (currentHealth <= 0)
            {

                // Die switches to DEAD. The hit entity then gets a 2.5e7 push along the camera's
                // front direction.
                Die(hitPoint);
                Physics.AddForceAtPosition(entity, PLAYER.GetComponent<OffalCamera>().GetFrontDirection() * 25000000, hitPoint);

            }
            else if (currentState != ENEMY_STATE.RAGDOLL && currentState != ENEMY_STATE.CRAWLING)
            {
                // The hurt pause of 0.3 s and the DamageTaken clip apply only when standing, and
                // the clip only for regular enemies.
                damageTakenTimer = .3f;
                if (!isMachineGunner)
                {
                   
                    _anim.SetLooping(false);
                    PlayAnimation("DamageTaken" + $"{OffalRandom.Range(1, 3)}");
                }
            }


        }

        /// <summary>
        /// Sets up the shared particle component on every call, then emits a single burst of 50
        /// particles at the hit point.
        /// </summary>
        private void SpawnSparks(Vector3 position)
        {

            _particle.SpawnPosition = position;

            _particle.VelocityVariance = new Vector3(3f, 3f, 3f); // Tighter spread
            _particle.ColorStart = new Vector4(2.2f, 2.8f, 6.0f, 1);
            _particle.ColorEnd = new Vector4(0.3f, 1.6f, 3.0f, 0);
            _particle.Lifetime = .5f;

            _particle.SizeStart = .08f;
            _particle.SizeEnd = 0.0f;
            _particle.SizeVariance = .2f;

            _particle.ParticlesToEmitOnEvent = 50;
            _particle.BeginEmission = true;
        }
        /// <summary>
        /// Update clears this tint once 0.1 s have passed.
        /// </summary>
        private void DamageFlash()
        {
            damageFlashing = true;
            _model.SetTint(new Vector4(1, 0.2f, 0.2f, 0.5f));
        }
        /// <summary>
        /// Ends the enemy once. It awards the player 10 bullet time, removes the enemy from its
        /// door and fully activates the ragdoll. The entity is deactivated 20 s later through the
        /// DEAD state.
        /// </summary>
        private void Die(Vector3 hitPoint)
        {
            if (currentState == ENEMY_STATE.DEAD)
            {
                return;
            }

            if (preventShotgunList.Contains(this))
            {
                return;
            }
            preventShotgunList.Add(this);
            currentState = ENEMY_STATE.DEAD;
            currentHealth = 0;

            _audioSource.PlayOneShot("3D SFX/Enemy Death");
            _audioSource.PlayOneShot("2D SFX/Eliminate");
            PLAYER.GetComponent<PlayerScript>().AddBulletTime(10);
            if (doorNumber > 0)
            {
                // Unlike Start, this checks the door is still registered before using it.
                if (ShutterDoor.container_ShutterDoors.ContainsKey(doorNumber))
                {
                    ShutterDoor.container_ShutterDoors[doorNumber].RemoveEnemy(GetEntityID());
                }
            }

            _ragdoll.ActivateRagdoll(true);
            _anim.SetLooping(true);
            StartDestroyAfterDelay(20f);
            
        }
        /// <summary>
        /// Restarts the countdown read by the DEAD state. A second call starts the wait over.
        /// </summary>
        public void StartDestroyAfterDelay(float delay)
        {
            startDestroyDelay = true;
            destroyDelay = delay;
            destroyDelayTimer = 0;
        }

        /// <summary>
        /// A death without the ragdoll, the bullet-time reward or the preventShotgunList entry. The
        /// same 20 s deactivation applies.
        /// </summary>
        public void LavaDeath()
        {
            if (currentState == ENEMY_STATE.DEAD)
            {
                return;
            }
          
            currentState = ENEMY_STATE.DEAD;
            currentHealth = 0;

            _audioSource.PlayOneShot("3D SFX/Enemy Death");
            _audioSource.PlayOneShot("2D SFX/Eliminate");
            if (doorNumber > 0)
            {
                if (ShutterDoor.container_ShutterDoors.ContainsKey(doorNumber))
                {
                    ShutterDoor.container_ShutterDoors[doorNumber].RemoveEnemy(GetEntityID());
                }
            }

            StartDestroyAfterDelay(20f);
        }
        /// <summary>
        /// Each gib is scaled by 0.2 to 0.5 and placed 3 to 8 units out on a random ring angle,
        /// with a height offset of up to 1 unit either way. It is then pushed outward along that
        /// offset with a force of 1.5 to 2.5 million. For an angle of 90 degrees and a distance of
        /// 5, the offset is (0, y, 5).
        /// </summary>
        private void SpawnGibs(int gibAmt, Vector3 hitPoint)
        {
            for (int i = 0; i < gibAmt; i++)
            {
                int randomNumber = OffalRandom.Range(1, 4);

                GameObject g = ObjectPool.Instance.GetObject(hitPoint, "Gib" + $" {randomNumber}");
                // Gibs the pool does not return are skipped.
                if (g != null)
                {

                    g.GetComponent<OffalTransform>().scale *= OffalRandom.Range(.2f, .5f);
                    g.GetComponent<OffalTransform>().position = hitPoint;
                    g.GetComponent<OffalBoxCollider>().gravity = 3;
                    float angleX = OffalRandom.Range(0f, 360f) * Mathf.Deg2Rad;

                    float distanceXZ = OffalRandom.Range(3f, 8f);

                    float maxYSpread = 1f;
                    float offsetY = OffalRandom.Range(-maxYSpread, maxYSpread);

                    Vector3 offset = new Vector3(
                        Mathf.Cos(angleX) * distanceXZ,
                        offsetY,
                        Mathf.Sin(angleX) * distanceXZ
                    );

                    g.GetComponent<OffalTransform>().position = hitPoint + offset;

                    Vector3 dir = offset.Normalized;
                    float force = OffalRandom.Range(1500000f, 2500000f);
                    g.GetComponent<OffalBoxCollider>().AddForce(dir * force);
                }
            }
            // Cases 1 and 2 add one hand or leg gib. Any other value adds none.
            int rn = OffalRandom.Range(1, 3);
            switch (rn)
            {
                case 1:
                    ObjectPool.Instance.GetObject(hitPoint, "Gib Hand");
                    break;
                case 2:
                    ObjectPool.Instance.GetObject(hitPoint, "Gib Leg");
                    break;
            }
        }
        /// <summary>
        /// Same scatter pattern as SpawnGibs but tighter and lighter: scale 1.0 to 1.3, ring of 1
        /// to 4 units, gravity 8, force 5000 to 6000.
        /// </summary>
        private void SpawnParts(int partAmt, Vector3 hitPoint)
        {
            for (int i = 0; i < partAmt; i++)
            {
                int partNumber = OffalRandom.Range(1, 8);
                GameObject g = ObjectPool.Instance.GetObject(hitPoint, "Part" + $" {partNumber}");
                if (g != null)
                {

                    g.GetComponent<OffalTransform>().scale *= OffalRandom.Range(1.0f, 1.3f);
                    g.GetComponent<OffalTransform>().position = hitPoint;
                    g.GetComponent<OffalBoxCollider>().gravity = 8;
                    float angleX = OffalRandom.Range(0f, 360f) * Mathf.Deg2Rad;

                    float distanceXZ = OffalRandom.Range(1f, 4f);

                    float maxYSpread = 1f;
                    float offsetY = OffalRandom.Range(-maxYSpread, maxYSpread);

                    Vector3 offset = new Vector3(
                        Mathf.Cos(angleX) * distanceXZ,
                        offsetY,
                        Mathf.Sin(angleX) * distanceXZ
                    );

                    g.GetComponent<OffalTransform>().position = hitPoint + offset;

                    Vector3 dir = offset.Normalized;
                    float force = OffalRandom.Range(5000f, 6000f);
                    g.GetComponent<OffalBoxCollider>().AddForce(dir * force);
                }
            }
        }

        private void TryAttack()
        {
            FireWeapon();
        }

        /// <summary>
        /// Does nothing while a burst is in progress or before the reset delay has ended.
        /// </summary>
        private void FireWeapon()
        {
            if (isShooting)
            {
                return;
            }
            if (readyToShoot)
            {
                _anim.SetLooping(true);
                PlayAnimation("Shooting2");

                isShooting = true;
                ChargeAndFire();
            }
        }

        private void ChargeAndFire()
        {
            // Clearing readyToShoot starts the 1 s charge counted in ATTACKING.
            readyToShoot = false;
        
            _audioSource.clip = "3D SFX/Enemy Plasma Charge";
            // The pitch follows the physics time scale, so the charge sound slows with slowed
            // time.
            _audioSource.Pitch = Physics.GetTimeScale();
            _audioSource.Play();
            var offsetPos = _transform.position + new Vector3(0, 8, 0);
            // Spawned at the same muzzle point ShootProjectile uses: 8 units up and 3 along the
            // front direction.
            GameObject g = ObjectPool.Instance.GetObject(offsetPos + _transform.GetFrontDirection().Normalized * 3, "Plasma Charge");
        }

        /// <summary>
        /// Runs to a random point 30 to 100 units away. Shooting becomes possible again after the
        /// async reset.
        /// </summary>
        private void EndShot()
        {
            currentState = ENEMY_STATE.DODGING;
            target = GetRandomPosition(_transform.position, 100);
            _agent.SetDestination(target);
            StartCoroutineResetShot(fireRate);
        }

        private void MachineReload()
        {
            currentState = ENEMY_STATE.MACHINE_RELOADING;
            isShooting = false;
            StartCoroutineReload(3.0f);
        }

        /// <summary>
        /// async void, so EndShot does not wait. The flags change after fireRate plus 0 to 1.5 s of
        /// wall-clock time, which keeps running while Update is paused. A 1 s base gives 1000 to
        /// 2500 ms.
        /// </summary>
        async void StartCoroutineResetShot(float fireRate)
        {

            fireRate += OffalRandom.Range(0, 1.5f);
            await System.Threading.Tasks.Task.Delay((int)(fireRate * 1000));
            readyToShoot = true;
            isShooting = false;
        }
        /// <summary>
        /// After the reload wait, MACHINE_MOVING is the default. Leg loss, else weapon loss,
        /// overrides it, and death overrides all of them.
        /// </summary>
        async void StartCoroutineReload(float reloadSpeed)
        {
            _audioSource.PlayOneShot("3D SFX/Enemy Reload");
            // With the 3.0 passed by MachineReload, the wait is 3000 ms of wall-clock time.
            await System.Threading.Tasks.Task.Delay((int)reloadSpeed * 1000);
            isShooting = false;
            currentState = ENEMY_STATE.MACHINE_MOVING;
            if (becomeMatthew)
            {
                currentState = ENEMY_STATE.CRAWLING;
            }else if (noWeapon)
            {
                currentState = ENEMY_STATE.ARMLESS;
            }
            if (currentHealth <= 0)
                currentState = ENEMY_STATE.DEAD;
        }

        /// <summary>
        /// Aims from the raised point toward the player. The spread is added after normalizing, so
        /// with spread 0.05 each of x and y can shift by up to 0.05. The pooled bullet is set up
        /// through the EnemyBullet registry with this enemy's speed, damage and transform.
        /// </summary>
        private void ShootProjectile(OffalTransform player)
        {
            readyToShoot = false;

            float randomX = OffalRandom.Range(-spread, spread);
            float randomY = OffalRandom.Range(-spread, spread);

            if(isMachineGunner)
            {
                _audioSource.clip = "3D SFX/Enemy Plasma 2";  
            }
            else
            {
                _audioSource.clip = "3D SFX/Enemy Plasma";
            }
            _audioSource.Play();
            var offsetPos = _transform.position + new Vector3(0, 8, 0);

            Vector3 dir = (player.position - offsetPos).Normalized + new Vector3(randomX, randomY, 0);
            GameObject clone = ObjectPool.Instance.GetObject(offsetPos + _transform.GetFrontDirection().Normalized * 3, "EnemyBullet");
            EnemyBullet.container_EnemyBullet[clone.GetEntityID()].Init(dir, projectileSpeed, this.damage, _transform);
        }
        /// <summary>
        /// Casts from 8 units above the enemy for weaponRange + 30 and skips this enemy's own
        /// collider. It returns true only if the first entity hit is named exactly "Player". A
        /// negative id means nothing was hit.
        /// </summary>
        private bool HasLineOfSight(OffalTransform target)
        {
            var offsetPos = _transform.position +
                new Vector3(0, 8, 0);
            var dir = (target.position - offsetPos).Normalized;
            RayCastHit hit = Physics.Raycast(offsetPos, dir, weaponRange + 30, _rbc.GetColliderID());
            if (hit.Entity < 0) return false;
            GameObject g = new GameObject(hit.Entity);

            if (g.name == "Player")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the first entity on the same ray has a name containing "Enemy" but not
        /// "Bullet", so shots in flight do not count as blocking.
        /// </summary>
        private bool IsBlockedByOtherEnemies()
        {
            var offsetPos = _transform.position + new Vector3(0, 8, 0);
            var dir = (PLAYERTRANSFORM.position - offsetPos).Normalized;

            RayCastHit hit = Physics.Raycast(offsetPos, dir, weaponRange + 30, _rbc.GetColliderID());
            if (hit.Entity < 0) return false;

            GameObject g = new GameObject(hit.Entity);
            if (g.name.Contains("Enemy") && !g.name.Contains("Bullet"))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// The same ray as HasLineOfSight, shortened to weaponRange. It returns true only when the
        /// player is the first hit, so being in range also means having a clear line.
        /// </summary>
        private bool IsInAttackRange(OffalTransform player)
        {
            var offsetPos = _transform.position +
               new Vector3(0, 8, 0);
            var dir = (player.position - offsetPos).Normalized;
            RayCastHit hit = Physics.Raycast(offsetPos, dir, weaponRange, _rbc.GetColliderID());
            if (hit.Entity < 0) return false;
            GameObject g = new GameObject(hit.Entity);

            if (g.name == "Player")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A box test on each axis rather than a distance. With the default 2, (1.9, 0, -1.9) away
        /// counts as reached, but (2, 0, 0) does not.
        /// </summary>
        private bool IsAtPosition(Vector3 currentPosition, Vector3 targetPosition, float threshold = 2.0f)
        {
            return Math.Abs(currentPosition.x - targetPosition.x) < threshold &&
                   Math.Abs(currentPosition.y - targetPosition.y) < threshold &&
                   Math.Abs(currentPosition.z - targetPosition.z) < threshold;
        }

        /// <summary>
        /// Spherical offset with z as the pole: azimuth 0 to 2π, polar angle 0 to π, distance 30 to
        /// radius. Polar π/2, azimuth 0 and distance 50 give an offset of (50, 0, 0). The y value
        /// varies as well.
        /// </summary>
        private Vector3 GetRandomPosition(Vector3 center, float radius)
        {
            float angle = OffalRandom.Range(0, 2 * PI);
            float angle2 = OffalRandom.Range(0, PI);

            float distance = OffalRandom.Range(30, radius);
            float xO = distance * Mathf.Sin(angle2) * Mathf.Cos(angle);
            float yO = distance * Mathf.Sin(angle2) * Mathf.Sin(angle);
            float zO = distance * Mathf.Cos(angle2);

            return new Vector3(center.x + xO, center.y + yO, center.z + zO);
        }

        private void RotateTowardsDirection(OffalTransform transform, Vector3 targetDirection, float speed)
        {
            // Early validation
            if (targetDirection.Magnitude < 0.0001f)
                return;

            // Project both directions onto XZ plane (horizontal rotation only)
            targetDirection.y = 0;
            // Both vectors are flattened to the XZ plane. A vector that is vertical or near zero
            // gives no turn.
            if (targetDirection.Magnitude < 0.0001f)
                return;

            targetDirection = targetDirection.Normalized;
            Vector3 forward = transform.GetFrontDirection();
            forward.y = 0;

            if (forward.Magnitude < 0.0001f)
                return;

            forward = forward.Normalized;

            // Calculate angle between vectors
            double rad = Math.Acos(Math.Clamp(Vector3.Dot(forward, targetDirection), -1.0f, 1.0f));

            // Skip tiny rotations
            if (rad < 0.001)
                return;

            // Determine rotation direction using cross product
            var cross = forward.x * targetDirection.z - forward.z * targetDirection.x;
            // The y part of forward × target decides the sign of the turn.
            if (cross < 0) rad = -rad;

            // Convert to degrees and apply rotation
            float degrees = (float)(rad * (180 / Math.PI));
            float rotationSpeed = speed;
            // speed caps the turn in degrees per call, not per second. For directions 90 degrees
            // apart and speed 5, each call turns 5 degrees.
            float finalAngle = (float)Math.Clamp(degrees, -rotationSpeed, rotationSpeed);
            transform.Rotate(new Vector3(0, finalAngle, 0));
        }

        /// <summary>
        /// "Enemy [Shutter Door 3]" gives 3. With no match it returns -1. Callers use the door only
        /// when the number is above 0.
        /// </summary>
        private int GetDoorNumber(string input)
        {
            Regex regex = new Regex(@"\[Shutter Door (\d+)\]");
            Match match = regex.Match(input);

            if (match.Success)
            {
                return int.Parse(match.Groups[1].Value);
            }
            return -1;
        }
    }
}
