/*
 * Drives one ranged enemy through a per-frame state machine. It wanders near its spawn point,
 * turns toward the player once a raycast reaches them, and chases them with its navigation agent.
 * It then fires timed bursts of projectiles and moves to a random spot while a delayed task resets
 * its next shot. Update runs HandleStates unless the player's script reports a pause, and the
 * states hand control to each other through currentState, readyToShoot and isShooting. Damage,
 * death and lava death run outside that loop: they spawn pooled debris and unregister the enemy
 * from the shutter door whose number is parsed from its name.
 */
using OffalScriptAPI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Math = System.Math;

namespace ExodusScripts
{
    [Serializable]
    public class EnemyScript : OffalBehaviour
    {
        public required OffalTransform _transform;
        public required OffalCapsuleCollider _rbc;
        public required OffalAudioSource _audioSource;
        public required OffalAgent _agent;
        public required GameObject PLAYER = new GameObject(0);
        OffalTransform? PLAYERTRANSFORM;
        PlayerScript playerScript;
        Vector3 Up = new Vector3(0, 1, 0);
        const float PI = 3.14159265359f;

        /// <summary>
        /// Static registry from entity ID to script, shared by every enemy. Awake adds the entry
        /// and ScriptUnload removes it, so other scripts can look an enemy up by ID.
        /// </summary>
        public static Dictionary<int, EnemyScript> container_Enemy = new Dictionary<int, EnemyScript>();

        public int maxHealth = 90;
        public float currentHealth;
        public int gibCount = 6;
        public float weaponRange = 1000f;
        public bool readyToShoot = true;
        public bool isShooting;
        public int pelletCount = 3;
        public int projectileSpeed = 150;
        public float damage = 10.0f;
        public float fireRate = 1.0f;
        public float spread = 0.05f;
        /// <summary>
        /// Counts pellets fired in the current burst. The ATTACKING branch sets it back to zero
        /// once it reaches pelletCount.
        /// </summary>
        int pelletShot = 0;
        /// <summary>
        /// Per-instance list that Die adds this enemy to on its first run, so a second Die call on
        /// the same enemy returns early.
        /// </summary>
        List<EnemyScript> preventShotgunList = new List<EnemyScript>();

        // State Control
        public enum ENEMY_STATE { PACING, MOVING, ATTACKING, DODGING, DEAD }
        /// <summary>
        /// Defaults to PACING, the enum's first value, unless set elsewhere.
        /// </summary>
        public ENEMY_STATE currentState;

        float paceDuration = 2f;
        float paceTimer = 0f;
        /// <summary>
        /// Accumulates only while alerted and is not reset anywhere in this class.
        /// </summary>
        float alertTimer = 0f;
        const float alertDuration = 1.5f;
        bool alerted = false;

        Vector3 target;
        Vector3 initialPosition;

        float chargingTimer = 0f;
        /// <summary>
        /// blastReady marks the end of the one-second charge. shotDelayTimer below spaces pellets
        /// 0.1 s apart.
        /// </summary>
        bool blastReady = false;
        float shotDelayTimer = 0f;

        /// <summary>
        /// Shutter door this enemy is tied to, parsed from the name in Awake. It is -1 when the
        /// name has no door tag, and any value not above zero skips door registration and removal.
        /// </summary>
        int doorNumber;
        /// <summary>
        /// Keeps Start from adding the enemy to its door more than once; ScriptUnload clears it.
        /// </summary>
        bool addedToDoor = false;

        public override void ScriptUnload()
        {
            addedToDoor = false;
            container_Enemy.Remove(GetEntityID());
        }

        public override void Awake()
        {
            container_Enemy[GetEntityID()] = this;
            _transform = GetComponent<OffalTransform>();
            _rbc = GetComponent<OffalCapsuleCollider>();
            _agent = GetComponent<OffalAgent>();
            _audioSource = GetComponent<OffalAudioSource>();

            // PLAYER is replaced by the engine's player object here. Its transform and
            // PlayerScript are cached below for the state machine and the pause check.
            PLAYER = PLAYER.GetPlayer();

            _rbc.SetFriction(0f);
            _rbc.gravity = 1f;

            // The first target is the spawn point, so the first PACING frame already counts as
            // arrived and picks a random wander point.
            target = _transform.position;
            _agent.SetDestination(target);
            initialPosition = _transform.position;

            PLAYERTRANSFORM = PLAYER.GetComponent<OffalTransform>();

            currentHealth = maxHealth;

            doorNumber = GetDoorNumber(name);

            playerScript = PLAYER.GetComponent<PlayerScript>();
        }

        public override void Start()
        {
            if (!addedToDoor)
            {
                addedToDoor = true;
                if (doorNumber > 0)
                {
                    // Adds this enemy's entity ID to its door's list; Die and LavaDeath remove it
                    // again.
                    ShutterDoor.container_ShutterDoors[doorNumber].AddEnemy(GetEntityID());
                }
            }
        }

        public override void Update()
        {
            // While the player's pause flag is set no state logic runs, so the timers in
            // HandleStates stop advancing. The reset task started by EndShot keeps counting
            // regardless.
            if (playerScript.isPaused)
            {
                return;
            }
            HandleStates();
        }

        void HandleStates()
        {
            // Flow is PACING → MOVING → ATTACKING → DODGING → ATTACKING, with ATTACKING falling
            // back to MOVING when the player leaves sight or range between bursts. DEAD does
            // nothing.
            switch (currentState)
            {
                case ENEMY_STATE.PACING:

                    // Wandering runs only until the first sighting; after that the enemy stays
                    // alerted.
                    if (!alerted)
                    {
                        paceTimer += Time.deltaTime;

                        // A new wander point within 80 units of the spawn point is chosen when the
                        // enemy is within 2 units of the current one on every axis, or after 2
                        // seconds regardless.
                        if (IsAtPosition(_transform.position, target) || paceTimer >= paceDuration)
                        {
                            target = GetRandomPosition(initialPosition, 80f);
                            _agent.SetDestination(target);

                            paceTimer = 0f;
                        }

                        // The direction passed to RotateTowardsDirection is negated, so the
                        // transform's front direction is turned away from the target. The same
                        // holds for every call below.
                        RotateTowardsDirection(_transform, -(target - _transform.position).Normalized);
                    }

                    if (HasLineOfSight(PLAYERTRANSFORM))
                    {
                        alerted = true;
                    }

                    if (alerted)
                    {
                        target = PLAYERTRANSFORM.position;
                        RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized);

                        alertTimer += Time.deltaTime;
                        paceTimer = 0f;

                        // From 0.5 s after the sighting the agent holds its current spot, and at
                        // 1.5 s the enemy switches to MOVING. At 60 frames per second the hold
                        // starts around frame 30 and the chase around frame 90.
                        if (alertTimer >= 0.5f)
                        {
                            _agent.SetDestination(_transform.position);
                        }

                        if (alertTimer >= alertDuration)
                        {
                            currentState = ENEMY_STATE.MOVING;
                        }
                    }
                    break;

                case ENEMY_STATE.MOVING:

                    target = PLAYERTRANSFORM.position;
                    // The destination is refreshed every frame to follow the player.
                    _agent.SetDestination(target);

                    // Both raycasts must hit the player first. With the default 1000-unit
                    // weaponRange, the shorter 150-unit line-of-sight check is the one that limits
                    // distance.
                    if (HasLineOfSight(PLAYERTRANSFORM) && IsInAttackRange(PLAYERTRANSFORM))
                    {
                        currentState = ENEMY_STATE.ATTACKING;
                    }

                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized);
                    break;

                case ENEMY_STATE.ATTACKING:

                    // The enemy stands still while attacking.
                    target = _transform.position;
                    _agent.SetDestination(target);

                    // Between bursts, the charge bookkeeping is cleared and the enemy gives up the
                    // attack if the player is out of sight or range. During a burst these checks
                    // are skipped, so the burst completes.
                    if (!isShooting)
                    {
                        chargingTimer = 0f;
                        blastReady = false;
                        shotDelayTimer = 0f;

                        if (!IsInAttackRange(PLAYERTRANSFORM) || !HasLineOfSight(PLAYERTRANSFORM))
                        {
                            currentState = ENEMY_STATE.MOVING;
                            break;
                        }
                    }

                    // TryAttack starts a charge only when readyToShoot is set and no burst is
                    // running. It clears readyToShoot, which enables the timing block below.
                    TryAttack();
                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized);

                    if (!readyToShoot)
                    {
                        chargingTimer += Time.deltaTime;

                        // After one second of charging, shotDelayTimer is preset to 0.1 so the
                        // first pellet leaves on that same frame; the rest follow every 0.1 s.
                        // With pelletCount 3, pellets fire about 1.0, 1.1 and 1.2 s after the
                        // charge starts.
                        if (chargingTimer >= 1 && !blastReady)
                        {
                            blastReady = true;
                            shotDelayTimer = 0.1f;
                        }

                        if (blastReady && pelletShot < pelletCount)
                        {
                            shotDelayTimer += Time.deltaTime;

                            if (shotDelayTimer >= 0.1f)
                            {
                                ShootProjectile(PLAYERTRANSFORM);
                                ++pelletShot;
                                shotDelayTimer = 0f;
                            }
                        }
                    }

                    // Once the burst is finished, the timers reset and EndShot moves to DODGING.
                    // isShooting and readyToShoot stay as they are until the delayed reset in
                    // StartCoroutineResetShot.
                    if (pelletShot >= pelletCount)
                    {
                        chargingTimer = 0f;
                        blastReady = false;
                        pelletShot = 0;
                        EndShot();
                    }
                    break;

                case ENEMY_STATE.DODGING:

                    RotateTowardsDirection(_transform, -(PLAYERTRANSFORM.position - _transform.position).Normalized);

                    // DODGING only turns toward the player while the agent travels to the point
                    // EndShot chose. It re-enters ATTACKING when the delayed reset sets
                    // readyToShoot.
                    if (readyToShoot)
                    {
                        currentState = ENEMY_STATE.ATTACKING;
                    }
                    break;

                case ENEMY_STATE.DEAD:

                    break;
            }
        }

        /// <summary>
        /// Ignored once health is zero. Otherwise it forces a pacing enemy straight into MOVING
        /// without the alert delay, plays impact and hurt sounds, throws three pooled parts from
        /// hitPoint, and calls Die when health reaches zero.
        /// </summary>
        public void TakeDamage(float damage, Vector3 hitPoint)
        {
            if (currentHealth <= 0)
            {
                return;
            }

            if (currentState == ENEMY_STATE.PACING)
            {
                currentState = ENEMY_STATE.MOVING;
            }

            currentHealth -= damage;
            // Health is clamped to 0..maxHealth and then truncated to a whole number, so 90 health
            // minus 12.5 damage leaves 77, not 77.5.
            currentHealth = (int)Mathf.Clamp(currentHealth, 0, maxHealth);

            _audioSource.PlayOneShot("3D SFX/Metal Impact", 1f, OffalRandom.Range(0.9f, 1f));
            _audioSource.clip = "3D SFX/Enemy Hurt";
            _audioSource.Play();

            SpawnParts(3, hitPoint);

            if (currentHealth <= 0)
            {
                Die(hitPoint);
            }
        }

        /// <summary>
        /// Two guards stop a second death: the state check, and preventShotgunList already holding
        /// this enemy. Death grants the player 10 bullet time through AddBulletTime, scatters gibs
        /// at hitPoint, removes the enemy from its door and destroys the script.
        /// </summary>
        void Die(Vector3 hitPoint)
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

            _audioSource.PlayOneShot("3D SFX/Enemy Death", 1f, 1f);
            _audioSource.PlayOneShot("2D SFX/Eliminate", 1f, 1f);

            PLAYER.GetComponent<PlayerScript>().AddBulletTime(10f);
            SpawnGibs(gibCount, hitPoint);

            if (doorNumber > 0)
            {
                ShutterDoor.container_ShutterDoors[doorNumber].RemoveEnemy(GetEntityID());
            }

            OffalObject.Destroy(this);
        }

        /// <summary>
        /// Same death path as Die, but with no bullet-time reward and no gibs, and it does not use
        /// preventShotgunList.
        /// </summary>
        public void LavaDeath()
        {
            if (currentState == ENEMY_STATE.DEAD)
            {
                return;
            }

            currentState = ENEMY_STATE.DEAD;
            currentHealth = 0;

            _audioSource.PlayOneShot("3D SFX/Enemy Death", 1f, 1f);
            _audioSource.PlayOneShot("2D SFX/Eliminate", 1f, 1f);

            if (doorNumber > 0)
            {
                ShutterDoor.container_ShutterDoors[doorNumber].RemoveEnemy(GetEntityID());
            }

            OffalObject.Destroy(this);
        }

        /// <summary>
        /// Takes gibAmt pooled objects named "Gib" plus a random number and shrinks each by a
        /// random factor of 0.2–0.5. Each is placed on a random horizontal ring 3–8 units out from
        /// hitPoint with up to 1 unit of vertical offset, then pushed outward along that offset.
        /// Requests the pool answers with null are skipped.
        /// </summary>
        void SpawnGibs(int gibAmt, Vector3 hitPoint)
        {
            for (int i = 0; i < gibAmt; i++)
            {
                int ranGib = OffalRandom.Range(1, 4);

                GameObject gib = ObjectPool.Instance.GetObject(hitPoint, $"Gib {ranGib}");

                if (gib != null)
                {
                    gib.GetComponent<OffalTransform>().scale *= OffalRandom.Range(0.2f, 0.5f);

                    gib.GetComponent<OffalTransform>().position = hitPoint;

                    gib.GetComponent<OffalBoxCollider>().gravity = 3f;

                    float ranAngle = OffalRandom.Range(0, 360f) * Mathf.Deg2Rad;
                    float ranExplodeyForce = OffalRandom.Range(3f, 8f);
                    float ranVerticalOffsetTreshold = 1f;

                    Vector3 ranDirection = new Vector3(

                        Mathf.Cos(ranAngle) * ranExplodeyForce,
                        OffalRandom.Range(-ranVerticalOffsetTreshold, ranVerticalOffsetTreshold),
                        Mathf.Sin(ranAngle) * ranExplodeyForce
                    );

                    gib.GetComponent<OffalTransform>().position = hitPoint + ranDirection;

                    Vector3 directionalVector = ranDirection.Normalized;

                    float explodeyForce = OffalRandom.Range(1500000f, 2500000f);

                    gib.GetComponent<OffalBoxCollider>().AddForce(directionalVector * explodeyForce);
                }
            }

            // One extra hand or leg piece is taken for values 1 and 2; any other value spawns
            // none. This piece is not scaled, offset or pushed.
            int ranOtherGib = OffalRandom.Range(1, 3);

            switch (ranOtherGib)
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
        /// Same scatter as SpawnGibs but with "Part" objects, a 0.5–1 scale factor, a 1–4 unit
        /// ring, gravity 8, a 5000–6000 push and no extra piece.
        /// </summary>
        void SpawnParts(int partAmt, Vector3 hitPoint)
        {
            for (int i = 0; i < partAmt; i++)
            {
                int ranPart = OffalRandom.Range(1, 8);

                GameObject part = ObjectPool.Instance.GetObject(hitPoint, $"Part {ranPart}");

                if (part != null)
                {
                    part.GetComponent<OffalTransform>().scale *= OffalRandom.Range(0.5f, 1f);

                    part.GetComponent<OffalTransform>().position = hitPoint;

                    part.GetComponent<OffalBoxCollider>().gravity = 8f;

                    float ranAngle = OffalRandom.Range(0, 360f) * Mathf.Deg2Rad;
                    float ranExplodeyForce = OffalRandom.Range(1f, 4f);
                    float ranVerticalOffsetTreshold = 1f;

                    Vector3 ranDirection = new Vector3(

                        Mathf.Cos(ranAngle) * ranExplodeyForce,
                        OffalRandom.Range(-ranVerticalOffsetTreshold, ranVerticalOffsetTreshold),
                        Mathf.Sin(ranAngle) * ranExplodeyForce
                    );

                    part.GetComponent<OffalTransform>().position = hitPoint + ranDirection;

                    Vector3 directionalVector = ranDirection.Normalized;

                    float explodeyForce = OffalRandom.Range(5000f, 6000f);

                    part.GetComponent<OffalBoxCollider>().AddForce(directionalVector * explodeyForce);
                }
            }
        }

        void TryAttack()
        {
            FireWeapon();
        }

        /// <summary>
        /// Starts a charge only when no burst is active and the previous burst's reset has
        /// finished; otherwise the call does nothing.
        /// </summary>
        void FireWeapon()
        {
            if (isShooting)
            {
                return;
            }

            if (readyToShoot == true)
            {
                isShooting = true;

                ChargeAndFire();
            }
        }

        /// <summary>
        /// Clears readyToShoot so HandleStates begins counting the charge, and plays the charge
        /// sound at a pitch equal to the physics time scale. It also takes a pooled charge effect
        /// placed 3 units up and 3 units along the front direction.
        /// </summary>
        void ChargeAndFire()
        {
            readyToShoot = false;
            _audioSource.clip = "3D SFX/Enemy Plasma Charge";
            _audioSource.Pitch = Physics.GetTimeScale();
            _audioSource.Play();

            Vector3 projectilePosition = _transform.position + new Vector3(0, 3, 0);

            GameObject charge = ObjectPool.Instance.GetObject(projectilePosition + _transform.GetFrontDirection().Normalized * 3f, "Plasma Charge");
        }

        /// <summary>
        /// Sends the agent to a random point within 80 units of the current position and starts the
        /// reload timer.
        /// </summary>
        void EndShot()
        {
            currentState = ENEMY_STATE.DODGING;
            target = GetRandomPosition(_transform.position, 80f);
            _agent.SetDestination(target);

            StartCoroutineResetShot(fireRate);
        }

        /// <summary>
        /// The delay runs on its own, and when it completes it sets readyToShoot and isShooting
        /// together. fireRate gets a random 0–1 bonus and is then truncated to whole seconds, so
        /// fireRate 1 with a bonus of 0.7 waits 1000 ms.
        /// </summary>
        async void StartCoroutineResetShot(float fireRate)
        {
            fireRate += OffalRandom.Range(0f, 1f);

            await System.Threading.Tasks.Task.Delay(((int)fireRate) * 1000);
            readyToShoot = true;
            isShooting = false;
        }

        /// <summary>
        /// Fires one pellet: takes a pooled EnemyBullet from the same spot as the charge effect and
        /// initializes it through EnemyBullet's registry. Its direction runs from muzzle height
        /// toward the player, with the ±spread jitter added in world X and Y after normalizing.
        /// </summary>
        void ShootProjectile(OffalTransform player)
        {
            readyToShoot = false;

            float ranX = OffalRandom.Range(-spread, spread);
            float ranY = OffalRandom.Range(-spread, spread);

            _audioSource.clip = "3D SFX/Enemy Plasma";
            _audioSource.Play();

            Vector3 projectilePosition = _transform.position + new Vector3(0, 3, 0);

            Vector3 direction = (player.position - projectilePosition).Normalized + new Vector3(ranX, ranY, 0);
            GameObject projectileObj = ObjectPool.Instance.GetObject(projectilePosition + _transform.GetFrontDirection().Normalized * 3f, "EnemyBullet");

            EnemyBullet.container_EnemyBullet[projectileObj.GetEntityID()].Init(direction, projectileSpeed, damage, _transform);
        }

        /// <summary>
        /// Casts 150 units from the enemy toward the player, passing this enemy's collider ID.
        /// Returns true only if the first entity hit is named "Player"; returns false when nothing
        /// is hit (a negative entity) or something else is hit first.
        /// </summary>
        bool HasLineOfSight(OffalTransform player)
        {
            Vector3 origin = _transform.position;
            Vector3 directionToPlayer = (player.position - _transform.position).Normalized;

            RayCastHit hitInfo = Physics.Raycast(origin, directionToPlayer, 150f, _rbc.GetColliderID());

            if (hitInfo.Entity < 0)
            {
                return false;
            }

            if (new GameObject(hitInfo.Entity).name == "Player")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same raycast as HasLineOfSight, but with weaponRange as its length.
        /// </summary>
        bool IsInAttackRange(OffalTransform player)
        {
            Vector3 origin = _transform.position;
            Vector3 directionToPlayer = (player.position - _transform.position).Normalized;

            RayCastHit hitInfo = Physics.Raycast(origin, directionToPlayer, weaponRange, _rbc.GetColliderID());

            if (hitInfo.Entity < 0)
            {
                return false;
            }

            if (new GameObject(hitInfo.Entity).name == "Player")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks each axis separately, so it tests a cube of half-width threshold rather than a
        /// distance: with threshold 2, an offset of (1.9, 1.9, 1.9) counts as arrived.
        /// </summary>
        bool IsAtPosition(Vector3 currentPosition, Vector3 targetPosition, float threshold = 2f)
        {
            return Math.Abs(currentPosition.x - targetPosition.x) < threshold &&
                   Math.Abs(currentPosition.y - targetPosition.y) < threshold &&
                   Math.Abs(currentPosition.z - targetPosition.z) < threshold;
        }

        /// <summary>
        /// Picks two spherical angles and a radius, each at random, so the result lies within
        /// radius of center in any direction, including above or below it. z comes from cos(phi)
        /// and y from the second angle.
        /// </summary>
        Vector3 GetRandomPosition(Vector3 center, float radius)
        {
            float theta = OffalRandom.Range(0f, 2f * PI);
            float phi = OffalRandom.Range(0f, PI);
            float r = OffalRandom.Range(0f, radius);

            float x = r * Mathf.Sin(phi) * Mathf.Cos(theta);
            float y = r * Mathf.Sin(phi) * Mathf.Sin(theta);
            float z = r * Mathf.Cos(phi);

            return new Vector3(center.x + x, center.y + y, center.z + z);
        }

        /// <summary>
        /// Turns the transform about Y by at most 5 degrees per call toward targetDirection, with
        /// both vectors flattened onto the XZ plane. Nearly zero vectors or an angle under 0.001
        /// radians leave it unchanged; a 30-degree gap closes over six calls.
        /// </summary>
        void RotateTowardsDirection(OffalTransform transform, Vector3 targetDirection)
        {
            if (targetDirection.Magnitude < 0.0001f)
            {
                return;
            }

            targetDirection.y = 0;

            if (targetDirection.Magnitude < 0.0001f)
            {
                return;
            }

            targetDirection = targetDirection.Normalized;

            Vector3 currentDirection = transform.GetFrontDirection();
            currentDirection.y = 0;
            if (currentDirection.Magnitude < 0.0001f)
            {
                return;
            }

            currentDirection = currentDirection.Normalized;

            float dotProduct = Vector3.Dot(currentDirection, targetDirection);

            dotProduct = Math.Clamp(dotProduct, -1f, 1f);

            double angle = Math.Acos(dotProduct);

            if (angle < 0.001)
            {
                return;
            }

            // A 2D cross product of the flattened vectors decides the turn side; a negative value
            // flips the angle's sign before Rotate.
            float cross = currentDirection.x * targetDirection.z - currentDirection.z * targetDirection.x;

            if (cross < 0)
            {
                angle = -angle;
            }

            float angleDegrees = (float)(angle * 180 / Math.PI);

            float rotationSpeed = 5f;

            float clampedAngle = (float)Math.Clamp(angleDegrees, -rotationSpeed, rotationSpeed);

            transform.Rotate(new Vector3(0, clampedAngle, 0));
        }

        /// <summary>
        /// Extracts the number from a tag like "[Shutter Door 12]" anywhere in the name, giving 12,
        /// or returns -1 when there is no tag. A digit run too large for int makes int.Parse throw.
        /// </summary>
        int GetDoorNumber(string input)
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
