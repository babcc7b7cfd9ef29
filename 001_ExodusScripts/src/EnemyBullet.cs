/*
 * Drives a pooled plasma projectile. Init launches it as an enemy shot on collision layer 4.
 * Deflected sends it along the player's camera view on layer 7, 1.5 times faster and tinted green.
 * OnCollide either damages the player, queues damage for an enemy hit by a deflected shot, or ends
 * the shot on LEVEL or Shutter objects, each time starting a short countdown. Update keeps the
 * particle trail behind the shot, applies the queued enemy hit, and returns the shot to ObjectPool
 * once the countdown ends.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class EnemyBullet : OffalBehaviour
    {
        public static Dictionary<int, EnemyBullet> container_EnemyBullet = new Dictionary<int, EnemyBullet>();
        OffalBoxCollider _rbc;
        OffalAudioSource _audioSource;
        public Vector3 direction;
        public float projectileSpeed;
        public float damage;
        /// <summary>
        /// This is the damage source passed to PlayerScript.TakeDamage; after a deflection it
        /// becomes the player's own transform.
        /// </summary>
        public OffalTransform fromTarget;
        float delay;
        float time;
        public bool startDelay;
        PlayerScript player;
        /// <summary>
        /// Decides between green and red effects, and whether the shot hurts enemies instead of the
        /// player.
        /// </summary>
        public bool isDeflected;
        /// <summary>
        /// These record an enemy hit in OnCollide so the next Update can apply it; -1 means no
        /// entity is queued.
        /// </summary>
        private Vector3 pendingHitPoint;
        private bool hasPendingHit;
        private int pendingHitEntity = -1;
        OffalModel _model;
        OffalLight _light;
        OffalParticle _particle;
        OffalTransform _transform;
        private float _flickerTimeRemaining;

        public override void ScriptUnload()
        {
            container_EnemyBullet.Remove(GetEntityID());
        }
        public override void Awake()
        {
            container_EnemyBullet[GetEntityID()] = this;
            _rbc = GetComponent<OffalBoxCollider>();
            _audioSource = GetComponent<OffalAudioSource>();
            // Sets the loop clip that Init starts and that StartDestroyAfterDelay and the pool
            // return stop.
            _audioSource.clip = "3D SFX/Plasma Loop";
            player = GameObject.Find("Player").GetComponent<PlayerScript>();
            _model = GetComponent<OffalModel>();
            _light = GetComponent<OffalLight>();
            _transform = GetComponent<OffalTransform>();

            _particle = GetComponent<OffalParticle>();

            // Enemy shots use a red tint at alpha 0.3 and a red light.
            _model.SetTint(new Vector4(4.0f,1.0f,1.0f, 0.3f));
            _light.Colour = new Vector3(1.0f, 0.0f, 0.0f);

            _particle.SetEmissionModeByIndex(1);
            _particle.ColorStart = new Vector4(2.8f, 2.8f, 3f, 0.85f);
            _particle.ColorEnd = new Vector4(1.3f, 1.3f, 1.6f, 0f);
            _particle.Lifetime = 0.01f;
            _particle.SizeStart = 0.1f;
            _particle.SizeEnd = 0.0f;
            _particle.SizeVariance = 0.2f;
            _particle.ParticlesToEmitOnEvent = 5.0f;
            _particle.VelocityVariance = new Vector3(0.2f, 0.2f, 0.2f);
            _particle.Velocity = new Vector3(0.0f, 0.0f, 0.0f);
            _particle.SpawnPosition = _transform.position;
            _particle.BeginEmission = true;
        }
        public override void Start()
        {

        }
        /// <summary>
        /// Must run after Awake, because it uses the collider and audio source fetched there.
        /// Velocity is the normalized direction times speed, so direction (0,0,2) with speed 20
        /// gives (0,0,20).
        /// </summary>
        public void Init(Vector3 direction, float projectileSpeed, float damage, OffalTransform fromTarget)
        {
            this.direction = direction;
            this.projectileSpeed = projectileSpeed;
            this.damage = damage;
            this.fromTarget = fromTarget;
            _rbc.SetLayer(4);
            Vector3 normalizedDirection = direction.Normalized;
            _rbc.velocity = normalizedDirection * projectileSpeed;
            _audioSource.Play();
        }
        /// <summary>
        /// Uses the PlayerScript found in Awake for the camera's facing and the new source
        /// transform. For example, a speed of 20 becomes 30.
        /// </summary>
        public void Deflected()
        {
            _rbc.SetLayer(7);
            direction = player._camera.GetFrontDirection();
            projectileSpeed *= 1.5f;
            fromTarget = player._transform;
            Vector3 normalizedDirection = direction.Normalized;
            _rbc.velocity = normalizedDirection * projectileSpeed;
            isDeflected = true;
            _model.SetTint(new Vector4(0.0f, 3.0f, 0.0f, 0.5f));
            _light.Colour = new Vector3(0.0f, 1.0f, 0.0f);
        }
        public override void Update()
        {
            // While paused, nothing below runs, including the return countdown.
            if(player.isPaused)
                return;
            // Particle settings are rewritten every frame, so the impact lifetime and colours set
            // in OnCollide last only until the next Update.
            _particle.SetEmissionModeByIndex(1);
            _particle.ColorStart = new Vector4(2.8f, 2.8f, 3f, 0.85f);
            _particle.ColorEnd = new Vector4(1.3f, 1.3f, 1.6f, 0.0f);
            _particle.Lifetime = 0.1f;
            _particle.SizeStart = 0.05f;
            _particle.SizeEnd = 0.0f;
            _particle.SizeVariance = 0.2f;
            _particle.ParticlesToEmitOnEvent = 5.0f;
            _particle.VelocityVariance = new Vector3(0.2f, 0.2f, 0.2f);
            _particle.Velocity = new Vector3(0.0f, 0.0f, 0.0f);
            _particle.SpawnPosition = _transform.position;
            _particle.BeginEmission = true;
            // An enemy-owned shot is kept red each frame; a deflected one keeps the green that
            // Deflected set.
            if (!isDeflected)
            {
                _model.SetTint(new Vector4(4.0f,1.0f,1.0f, 0.3f));
                _light.Colour = new Vector3(1.0f, 0.0f, 0.0f);
            }
            // The queued enemy hit lands one frame after the collision. If that enemy is no longer
            // registered, the hit is dropped without effect.
            if (hasPendingHit)
            {
                if (EnemyRagdollScript.container_EnemyRagdoll.ContainsKey(pendingHitEntity))
                {
                    EnemyRagdollScript.container_EnemyRagdoll[pendingHitEntity].TakeDamage(pendingHitEntity, damage, pendingHitPoint);
                    // Shows the first registered Hitmarker.
                    Hitmarker.container_Hitmarker[Hitmarker.container_Hitmarker.First().Key].ShowHitmarker();
                    _audioSource.PlayOneShot("3D SFX/Plasma Impact", 1.0f, 1.0f);
                    _audioSource.PlayOneShot("2D SFX/Hitmarker", 1.0f, 1.0f);
                }
                hasPendingHit = false;
                pendingHitEntity = -1;
            }
            _particle.SpawnPosition = _transform.position;
            Vector3 _vel = _rbc.velocity;
            // The threshold avoids normalizing a near-zero velocity.
            if (_vel.Magnitude > 0.01f)
            {
                // Trail emits opposite to movement direction
                _particle.Velocity = -_vel.Normalized * 2.5f;
            }
            else
            {
                _particle.Velocity = new Vector3(0.0f, 0.0f, 0.0f);
            }
            if (startDelay)
            {
                if (delay > 0.0f)
                {
                    delay -= Time.deltaTime;
                }
                else
                {
                    // delay is zero or below by this point, so with delay 0.01 one frame pushes it
                    // negative and the next frame returns the shot.
                    if(time < delay)
                    {
                        time += Time.deltaTime;
                    }
                    else
                    {
                        // Resets the shot to the undeflected red look at full alpha and stops the
                        // loop, so it is ready for reuse.
                        ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
                        isDeflected = false;
                        startDelay = false;
                        _model.SetTint(new Vector4(4.0f,1.0f,1.0f, 1.0f));
                        _light.Colour = new Vector3(1.0f, 0.0f, 0.0f);
                        _audioSource.Stop();
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the DestroyAfterDelay method of the same name, this sets startDelay itself and
        /// stops the plasma loop.
        /// </summary>
        public void StartDestroyAfterDelay(float delay)
        {
            startDelay = true;
            this.delay = delay;
            time = 0.0f;
            _audioSource.Stop();
        }
        /// <summary>
        /// Branches are checked in order. A deflected shot passes through the player, and a name
        /// containing both "Enemy" and "Bullet" reaches the Bullet case and is ignored.
        /// </summary>
        public override void OnCollide(int otherEntity)
        {
            if (otherEntity == 0)
                return;
            GameObject e = new GameObject(otherEntity);
            if (e.name == "Player")
            {
                if (isDeflected)
                {
                    return;

                }
                // Applies the damage given to Init, with fromTarget as the source.
                PlayerScript.container_Player[e.GetEntityID()].TakeDamage(damage, fromTarget);
                _audioSource.PlayOneShot("3D SFX/Plasma Impact", 1.0f, 1.0f);
                StartDestroyAfterDelay(0.01f);
                _particle.Lifetime = 0.31f;
                _particle.SpawnPosition = _transform.position;
                _particle.ColorStart = new Vector4(4.0f, 1.0f, 1.0f, 1.0f);
                _particle.ColorEnd = new Vector4(0.6f, 0.2f, 0.0f, 0.0f);
                _particle.BeginEmission = true;
            }
            else if(isDeflected && e.name.Contains("Enemy") && !e.name.Contains("Bullet"))
            {
                // Enemy damage is deferred to Update, and the impact point is the shot's position
                // at contact.
                pendingHitEntity = e.GetEntityID();
                pendingHitPoint = GetComponent<OffalTransform>().position;
                hasPendingHit = true;
                StartDestroyAfterDelay(0.01f);
                _particle.Lifetime = 0.31f;
                _particle.SpawnPosition = _transform.position;
                _particle.ColorStart = new Vector4(1.0f, 4.0f, 1.0f, 1.0f);
                _particle.ColorEnd = new Vector4(0.2f, 0.6f, 0.0f, 0.0f);
                _particle.BeginEmission = true;
            }
            else if(e.name.Contains("Bullet"))
            {
                return;
            }
            else if(e.name.Contains("LEVEL"))
            {
                // The LEVEL object's mesh-collider normal becomes the burst velocity.
                Vector3 hit = e.GetComponent<OffalMeshCollider>().normal;
                _audioSource.PlayOneShot("3D SFX/Plasma Impact", 1.0f, 1.0f);
                StartDestroyAfterDelay(0.0001f);
                _particle.SpawnPosition = _transform.position;
                _particle.Velocity = hit;
                if(isDeflected)
                {
                    _particle.Lifetime = 0.31f;
                    _particle.ColorStart = new Vector4(1.0f, 4.0f, 1.0f, 1.0f);
                    _particle.ColorEnd = new Vector4(0.2f, 0.6f, 0.0f, 0.0f);
                    _particle.BeginEmission = true;
                }
                else
                {
                    _particle.Lifetime = 0.31f;
                    _particle.ColorStart = new Vector4(4.0f, 1.0f, 1.0f, 1.0f);
                    _particle.ColorEnd = new Vector4(0.6f, 0.2f, 0.0f, 0.0f);
                    _particle.BeginEmission = true;
                }
            }
            else if(e.name.Contains("Shutter"))
            {
                // Same as the LEVEL case, except the particle velocity stays at the trail value
                // from the last Update.
                _audioSource.PlayOneShot("3D SFX/Plasma Impact", 1.0f, 1.0f);
                StartDestroyAfterDelay(0.0001f);
                _particle.SpawnPosition = _transform.position;
                if(isDeflected)
                {
                    _particle.Lifetime = 0.31f;
                    _particle.ColorStart = new Vector4(1.0f, 4.0f, 1.0f, 1.0f);
                    _particle.ColorEnd = new Vector4(0.2f, 0.6f, 0.0f, 0.0f);
                    _particle.BeginEmission = true;
                }
                else
                {
                    _particle.Lifetime = 0.31f;
                    _particle.ColorStart = new Vector4(4.0f, 1.0f, 1.0f, 1.0f);
                    _particle.ColorEnd = new Vector4(0.6f, 0.2f, 0.0f, 0.0f);
                    _particle.BeginEmission = true;
                }
            }
        }
    }
}
