/*
 * Sinks a pooled object into the ground and then returns it to the pool. After
 * StartDestroyAfterDelay sets the times and startDelay is true, the object waits for the delay,
 * moves down at one unit per second for the same length of time, then is parked out of view and
 * handed to ObjectPool. Instances register by entity id in a static dictionary.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class DestroyAfterDelay : OffalBehaviour
    {
        public static Dictionary<int, DestroyAfterDelay> container_DelayDestroy = new Dictionary<int, DestroyAfterDelay>();
        OffalTransform _transform;
        OffalBoxCollider _rbc;
        Vector3 Down = new Vector3(0.0f, -1.0f, 0.0f);
        float delay;
        float time;
        float sinkTime;
        public bool startDelay;
        public override void Awake()
        {
            _transform = GetComponent<OffalTransform>();
            _rbc = GetComponent<OffalBoxCollider>();
            container_DelayDestroy[GetEntityID()] = this;
        }
        public override void ScriptUnload()
        {
            container_DelayDestroy.Remove(GetEntityID());
        }
        public override void Update()
        {
            if(startDelay)
            {
                if(delay > 0.0f)
                {
                    delay -= Time.deltaTime;
                }
                else
                {
                    // Sinks for as long as it waited, then goes back to the pool.
                    if(time < sinkTime)
                    {
                        // For example, a delay of 2 means 2 s of waiting and then about 2 units of
                        // sinking over the next 2 s.
                        _transform.position += Down * Time.deltaTime;
                        time += Time.deltaTime;
                    }
                    else
                    {
                        ReturnToPool();
                        startDelay = false;
                    }
                }
            }
        }
        /// <summary>
        /// This does not set startDelay; the caller has to set it before Update starts the
        /// countdown.
        /// </summary>
        public void StartDestroyAfterDelay(float delay)
        {
            this.delay = delay;
            sinkTime = delay;
            time = 0.0f;
        }
        private void ReturnToPool()
        {
            time = 0.0f;
            delay = 0.0f;
            // Moves the object to z = -9999 before it goes back to the pool.
            _transform.position = new Vector3(0.0f, 0.0f, -9999.0f);
            ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
        }
    }
}
