/*
 * Runs a pooled casing's lifecycle. It plays a drop sound after touching anything but the player,
 * and once StartDestroyAfterDelay is called it waits, sinks and returns itself to ObjectPool.
 * Instances sit in a static registry keyed by entity ID so other scripts can reach them.
 */
using OffalScriptAPI;
using System;
using System.Collections.Generic;

namespace ExodusScripts
{
    [Serializable]
    public class HandCannonCasings : OffalBehaviour
    {
        public required GameObject PLAYER = new GameObject(0);
        OffalTransform _transform;
        OffalBoxCollider _rbc;
        float delay = 0f;
        float time = 0f;
        float sinkTime = 0f;
        OffalAudioSource _audioSource;
        public bool startDelay;
        OffalCamera _camera;

        Vector3 Down = new Vector3(0, -1, 0);

        /// <summary>
        /// Set in OnCollide and consumed in the next Update, so several collisions in one frame
        /// play the sound once.
        /// </summary>
        bool shouldPlayDropSound;

        public static Dictionary<int, HandCannonCasings> container_HandCannonCasings = new Dictionary<int, HandCannonCasings>();

        public override void ScriptUnload()
        {
            container_HandCannonCasings.Remove(GetEntityID());
        }

        public override void Awake()
        {
            _transform = GetComponent<OffalTransform>();
            _rbc = GetComponent<OffalBoxCollider>();
            _audioSource = GetComponent<OffalAudioSource>();
            container_HandCannonCasings[GetEntityID()] = this;
            PLAYER = PLAYER.GetPlayer();
            _camera = PLAYER.GetComponent<OffalCamera>();
        }

        public override void Update()
        {
            if (shouldPlayDropSound)
            {
                _audioSource.clip = "3D SFX/Hand Cannon Casing Drop";
                _audioSource.Play();
                shouldPlayDropSound = false;
            }

            if (startDelay)
            {
                // Waits out the delay first, then sinks for as long as it waited, then goes back
                // to the pool.
                if (delay > 0f)
                {
                    delay -= Time.deltaTime;
                    return;
                }

                if (time < sinkTime)
                {
                    // Sinks at one unit per second of scaled time.
                    _transform.position += Down * Time.deltaTime;
                    time += Time.deltaTime;
                    return;
                }

                ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
                startDelay = false;
            }
        }

        /// <summary>
        /// The same value sets both the wait and the sink time: with delay 2, the casing rests 2 s,
        /// sinks about 2 units over 2 s, then goes back to the pool. Calling again restarts the
        /// sequence.
        /// </summary>
        public void StartDestroyAfterDelay(float delay)
        {
            this.delay = delay;
            sinkTime = delay;
            startDelay = true;
            time = 0f;
        }

        public override void OnCollide(int otherEntity)
        {
            // Entity 0 never triggers the drop sound.
            if (otherEntity == 0)
            {
                return;
            }

            if (new GameObject(otherEntity).name != "Player")
            {
                shouldPlayDropSound = true;
            }
        }
    }
}
